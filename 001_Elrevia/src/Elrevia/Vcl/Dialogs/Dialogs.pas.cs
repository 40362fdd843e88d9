/*
 * Wraps the Windows color, open and save common dialogs as components. TColorDialog.Execute fills
 * a CHOOSECOLOR record, copies sixteen custom colours between FCustomColors (keys ColorA to
 * ColorP) and an unmanaged block, runs the dialog modally and reads the chosen colour back.
 * TOpenDialog's ExplorerHook subclasses the dialog window on WM_INITDIALOG; WndProc then turns
 * CDN_* notifications into the Do* event calls, parsing the native file buffer into Files around
 * OnCanClose. TSaveDialog inherits all of this and changes only the native call. Each dialog class
 * nests a Meta class that holds a static instance of itself and links to a parent class entry.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.StrUtils;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Dialogs
{
	#region TColorDialog
	public class TColorDialog : Elrevia.Vcl.Dialogs.TCommonDialog
	{
		#region TColorDialogMeta
		/// <summary>
		/// Class-reference object for TColorDialog: the static constructor publishes one shared
		/// instance and then forces TColorDialog's static setup, and the override returns a new
		/// TColorDialog owned by AOwner.
		/// </summary>
		[CLSCompliant(false), ComVisible(false)]
		public class TColorDialogMeta : Elrevia.Vcl.Dialogs.TCommonDialog.pz
		{
			public static TColorDialogMeta ColorDialogClass;
			static TColorDialogMeta()
			{
				ColorDialogClass = new TColorDialogMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TColorDialog).TypeHandle);
			}
			public TColorDialogMeta() : base()
			{
				this.FInstanceTypeHandle = typeof(TColorDialog).TypeHandle;
				this.FClassParent = TCommonDialog.pz.bha;
			}
			public override Object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) { return new TColorDialog(AOwner); }
		} //TColorDialogMeta
		#endregion
		
		/// <summary>
		/// Win32 CHOOSECOLOR flag bits: take the initial colour from rgbResult, enable the hook,
		/// and enable a custom dialog template.
		/// </summary>
		private const uint CC_RGBINIT = 0x0001;
		private const uint CC_ENABLEHOOK = 0x0010;
		private const uint CC_ENABLETEMPLATE = 0x0020;
		
		/// <summary>
		/// FColor carries the colour into and out of Execute; FCustomColors is an owned list of
		/// Name=hex pairs that Dispose frees.
		/// </summary>
		internal Elrevia.Vcl.TColor FColor;
		internal TColorDialogOptions FOptions;
		internal Elrevia.Vcl.TStrings FCustomColors;
		/// <summary>
		/// Makes the unit's static initialisation run before this class is used.
		/// </summary>
		static TColorDialog()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
		/// <summary>
		/// Copies the sixteen 32-bit entries the native dialog left in Data.CustomColorsArray back
		/// into FCustomColors, entry i going to key "Color" plus the letter 'A'+i; e.g. i = 3
		/// writes ColorD, and a value of 0 is stored as 000000.
		/// </summary>
		private static void StoreCustomColors(TColorDialog Self, ref dn Data)
		{
			int i = 0;
			do
			{
				int colors = Marshal.ReadInt32(Data.CustomColorsArray, i << 2);
				Self.FCustomColors.set_Values("Color" + Delphi.System.Unit.CharToString((char)((int)'A' + i)), Elrevia.Vcl.SysUtils.Unit.Format("%.6x", new Object[]{(Object)colors}));
				i++;
			} while(i != 16);
		}
		
		/// <summary>
		/// Allocates 16 × 4 = 64 bytes of unmanaged memory and fills entry i from key Color('A'+i),
		/// parsing the value as hex through the "$" prefix, e.g. ColorA=0000FF gives 255; a missing
		/// or empty value writes -1. The caller must release the block with FreeCustomColors.
		/// </summary>
		private static void PrepareCustomColors(TColorDialog Self, ref dn Data)
		{
			Data.CustomColorsArray = Marshal.AllocHGlobal(64);
			int i = 0;
			do
			{
				string s = Self.FCustomColors.get_Values("Color" + Delphi.System.Unit.CharToString((char)((int)'A' + i)));
				if (!String.IsNullOrEmpty(s))
					Marshal.WriteInt32(Data.CustomColorsArray, i << 2, Elrevia.Vcl.SysUtils.Unit.StrToInt("$" + s));
				else
					Marshal.WriteInt32(Data.CustomColorsArray, i << 2, -1);
				i++;
			} while(i != 16);
		}
		
		/// <summary>
		/// Releases the block from PrepareCustomColors; Execute calls this in a finally so the
		/// block is freed whether or not the dialog succeeds.
		/// </summary>
		private static void FreeCustomColors(ref dn Data)
		{
			Marshal.FreeHGlobal(Data.CustomColorsArray);
		}
		
		public TColorDialog(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			FCustomColors = new Elrevia.Vcl.TStringList();
		}
		
		/// <summary>
		/// Disposed_ turns repeated calls into no-ops; the owned list is freed before the base
		/// class is torn down.
		/// </summary>
		public override void Dispose()
		{
			if (!Disposed_)
			{
				FCustomColors.Free();
				base.Dispose();
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// Assigns into the existing owned list instead of replacing it, so Dispose still frees the
		/// list created in the constructor.
		/// </summary>
		internal void SetCustomColors( Elrevia.Vcl.TStrings Value)
		{
			FCustomColors.Assign(Value);
		}
		
		/// <summary>
		/// Picks the native call for this dialog: ChooseColor on the marshaled CHOOSECOLOR pointer.
		/// </summary>
		protected internal override Delphi.System.LongBool LaunchDialog(IntPtr DialogData)
		{
			Delphi.System.LongBool Result = Elrevia.Vcl.CommDlg.Unit.ChooseColor(DialogData);
			return Result;
		}
		
		[
		DefaultValue((short)0),
		Browsable(true)]
		public TColorDialogOptions Options
		{
			get { return FOptions; }
			set { FOptions = value; }
		}
		
		/// <summary>
		/// Runs the colour dialog modally. Custom colours are prepared before the outer try so its
		/// finally always has a block to free; the record is built, copied into unmanaged memory,
		/// and read back for rgbResult and the custom colours only on success.
		/// </summary>
		public override bool Execute([Elrevia.Vcl.Windows.HWND] uint ParentWnd)
		{
			bool Result = false;
			dn CC = default(dn);
			PrepareCustomColors(this, ref CC);
			try
			{
				Elrevia.Vcl.CommDlg.tagCHOOSECOLOR cc = default(Elrevia.Vcl.CommDlg.tagCHOOSECOLOR);
				cc.lStructSize = (uint)Marshal.SizeOf(cc.GetType());
				cc.hInstance = (uint)Elrevia.Vcl.WinUtils.Unit.HInstance();
				// ColorToRGB turns FColor into a plain RGB value before it seeds the dialog
				// together with CC_RGBINIT.
				cc.rgbResult = (uint)Elrevia.Vcl.Graphics.Unit.ColorToRGB(FColor);
				// The dialog reads and writes the custom colours in place through this pointer,
				// which is why StoreCustomColors reads the same block afterwards.
				cc.lpCustColors = CC.CustomColorsArray;
				cc.lCustData = 0;
				cc.Flags = CC_RGBINIT | CC_ENABLEHOOK;
				// Each option set in FOptions adds its native flag from DialogOptions; e.g. an
				// option with ordinal 2 is tested against bit 1 << 2 = 4 and, if set, ORs in
				// DialogOptions[2].
				for (TColorDialogOption i = TColorDialogOption.cdFullOpen; i <= TColorDialogOption.cdAnyColor; i++)
				{
					if ((FOptions & (TColorDialogOptions)(1 << (int)i)) != 0)
						cc.Flags = cc.Flags | Unit.DialogOptions[(byte)i];
				}
				cc.lpTemplateName = Template;
				// A non-empty template adds CC_ENABLETEMPLATE and, when FTemplateModule is
				// nonzero, takes the template from that module instead of HInstance.
				if ((Template == null ? 0 : Template.Length) > 0)
				{
					cc.Flags = cc.Flags | CC_ENABLETEMPLATE;
					if (FTemplateModule != 0)
						cc.hInstance = (uint)FTemplateModule;
				}
				cc.lpfnHook = FDialogHookDelegate;
				// A redirector window holding a back-reference to this dialog and the parent
				// form's handle becomes the dialog's owner window.
				FRedirector = new TRedirectorWindow(null);
				TRedirectorWindow FRedirector2 = (TRedirectorWindow)FRedirector;
				FRedirector2.FCommonDialog = this;
				FRedirector2.FFormHandle = (int)ParentWnd;
				cc.hWndOwner = FRedirector.Handle;
				IntPtr DialogData;
				// DestroyStructure in the finally frees what StructureToPtr allocated for the
				// record's reference fields, and only then is the block itself freed.
				DialogData = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(Elrevia.Vcl.CommDlg.tagCHOOSECOLOR)));
				try
				{
					Marshal.StructureToPtr(cc, DialogData, false);
					Result = (uint)(int)TaskModalDialog(DialogData) != 0;
					if (Result)
					{
						// The record is read back because the native dialog writes the chosen
						// colour into rgbResult.
						cc = (Elrevia.Vcl.CommDlg.tagCHOOSECOLOR)Marshal.PtrToStructure(DialogData, typeof(Elrevia.Vcl.CommDlg.tagCHOOSECOLOR));
						FColor = (Elrevia.Vcl.TColor)cc.rgbResult;
						StoreCustomColors(this, ref CC);
					}
				}
				finally
				{
					Marshal.DestroyStructure(DialogData, typeof(Elrevia.Vcl.CommDlg.tagCHOOSECOLOR));
					Marshal.FreeHGlobal(DialogData);
				} //end try
			}
			finally
			{
				FreeCustomColors(ref CC);
			} //end try
			return Result;
		}
		
		[
		DefaultValue(0),
		Browsable(true)]
		public Elrevia.Vcl.TColor Color
		{
			get { return FColor; }
			set { FColor = value; }
		}
		
		[
		DefaultValue((short)(-1)),
		Browsable(true)]
		public new bool Ctl3D
		{
			get { return base.Ctl3D; }
			set { base.Ctl3D = value; }
		}
		
		[Browsable(true)]
		public Elrevia.Vcl.TStrings CustomColors
		{
			get { return FCustomColors; }
			set { SetCustomColors(value); }
		}
	} // TColorDialog
	#endregion
	
	#region TOFNotifyEx
	/// <summary>
	/// Type-modifier attribute placed on DoIncludeItem's parameter; GetImplType maps it to
	/// _OFNOTIFYEX.
	/// </summary>
	public class TOFNotifyEx : Elrevia.Delphi.TUniqueTypeModifier
	{
		public static System.Type GetImplType()
		{
			return typeof(Elrevia.Vcl.CommDlg._OFNOTIFYEX);
		}
		
		public TOFNotifyEx()
		{
		}
	} // TOFNotifyEx
	#endregion
	
	#region TOpenDialog
	public partial class TOpenDialog : TCommonDialog
	{
		#region TOpenDialogMeta
		[CLSCompliant(false), ComVisible(false)]
		public class TOpenDialogMeta : Elrevia.Vcl.Dialogs.TCommonDialog.pz
		{
			public static TOpenDialogMeta OpenDialogClass;
			static TOpenDialogMeta()
			{
				OpenDialogClass = new TOpenDialogMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TOpenDialog).TypeHandle);
			}
			public TOpenDialogMeta() : base()
			{
				this.FInstanceTypeHandle = typeof(TOpenDialog).TypeHandle;
				this.FClassParent = TCommonDialog.pz.bha;
			}
			public override Object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) { return new TOpenDialog(AOwner); }
		} //TOpenDialogMeta
		#endregion
		
		/// <summary>
		/// Win32 message and notification codes handled by ExplorerHook and WndProc; the CDN_*
		/// values arrive in the notification header's code field.
		/// </summary>
		private const uint WM_INITDIALOG = 0x0110;
		private const uint WM_NOTIFY = 0x004E;
		private const int CDN_INITDONE = -601;
		private const int CDN_SELCHANGE = -602;
		private const int CDN_FOLDERCHANGE = -603;
		private const int CDN_FILEOK = -606;
		private const int CDN_TYPECHANGE = -607;
		private const int CDN_INCLUDEITEM = -608;
		/// <summary>
		/// GetWindowLong/SetWindowLong indexes for the window procedure and the parent window.
		/// </summary>
		private const int GWL_WNDPROC = -4;
		private const int GWL_HWNDPARENT = -8;
		
		/// <summary>
		/// GetFileNames fills FFileName and FFiles from the native buffer; FCurrentFilterIndex
		/// tracks the filter picked while the dialog is open, and FFilterIndex is the value set by
		/// code.
		/// </summary>
		internal Elrevia.Vcl.TStrings FHistoryList;
		internal TOpenOptions FOptions;
		internal String FFilter;
		internal int FFilterIndex;
		internal int FCurrentFilterIndex;
		internal String FInitialDir;
		internal String FTitle;
		internal String FDefaultExt;
		internal String FFileName;
		internal Elrevia.Vcl.TStrings FFiles;
		internal TFileEditStyle FFileEditStyle;
		internal Elrevia.Vcl.Classes.TNotifyEvent FOnSelectionChange;
		internal Elrevia.Vcl.Classes.TNotifyEvent FOnFolderChange;
		internal Elrevia.Vcl.Classes.TNotifyEvent FOnTypeChange;
		internal Elrevia.Vcl.TCloseQueryEvent FOnCanClose;
		internal TIncludeItemEvent FOnIncludeItem;
		internal TOpenOptionsEx FOptionsEx;
		/// <summary>
		/// Keeps a delegate to ExplorerHook referenced for as long as the dialog object lives.
		/// </summary>
		internal Elrevia.Vcl.CommDlg.TFNCommDlgHook FExplorerHookDelegate;
		static TOpenDialog()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
		/// <summary>
		/// Reads one name from unmanaged memory starting at byte offset Idx, one or two bytes per
		/// character following SystemDefaultCharSize, until Separator, NUL or MaxPos. Returns the
		/// offset just past the terminator, or MaxPos when the name is empty so that later calls
		/// also return empty; e.g. with 2-byte chars, "C:\dir" at offset 0 ends at byte 12 and 14
		/// is returned.
		/// </summary>
		private static int ExtractName(ref dl Info, IntPtr Str, int Idx, int MaxPos, ref String Name)
		{
			Name = "";
			int i = Idx;
			if (i < MaxPos)
			{
				do
				{
					Char c;
					if (Marshal.SystemDefaultCharSize == 1)
						c = (Char)Marshal.ReadByte(Str, i);
					else
						c = (Char)Marshal.ReadInt16(Str, i);
					if ((c == Info.Separator) || (c == (char)(0)))
					{
						// An empty name marks the end of the list, so the scan jumps to MaxPos.
						if (i == Idx)
						{
							i = MaxPos;
							break;
						}
						i = i + Marshal.SystemDefaultCharSize;
						break;
					}
					Name = Name + Delphi.System.Unit.CharToString(c);
					i = i + Marshal.SystemDefaultCharSize;
				} while(i < MaxPos);
			}
			return i;
		}
		
		/// <summary>
		/// Splits the buffer into Files. A single name is one selection holding the full path;
		/// otherwise the first name is the directory and each later name is joined to it unless it
		/// starts with '\' or is a drive path longer than three characters, e.g. C:\dir with a.txt
		/// and D:\b.txt gives C:\dir\a.txt and D:\b.txt.
		/// </summary>
		private static void ExtractFileNames(TOpenDialog Self, ref dl Info, IntPtr buffer, int maxLen)
		{
			int Index = 0;
			String DirName = "";
			String FileName = "";
			Index = TOpenDialog.ExtractName(ref Info, buffer, Index, maxLen, ref DirName);
			Index = TOpenDialog.ExtractName(ref Info, buffer, Index, maxLen, ref FileName);
			if (String.CompareOrdinal(FileName, "") == 0)
				Self.FFiles.Add(DirName);
			else
			{
				// Adds a backslash only when the directory lacks one, so a root such as C:\ is not
				// doubled.
				if (DirName[DirName.Length - 1] != '\\')
					DirName = DirName + "\\";
				do
				{
					if (FileName[0] != '\\')
						if ((FileName.Length <= 3) || (FileName[1] != ':') || (FileName[2] != '\\'))
							FileName = DirName + FileName;
					Self.FFiles.Add(FileName);
					Index = TOpenDialog.ExtractName(ref Info, buffer, Index, maxLen, ref FileName);
				} while(String.CompareOrdinal(FileName, "") != 0);
			}
		}
		
		/// <summary>
		/// Appends a NUL, then for each '|' found (0-based position p) calls SetLength with p and a
		/// NUL character and resumes the search after that position; a final NUL is added, so a
		/// null or empty S yields a single NUL.
		/// </summary>
		private static String ConvertFilter( String S)
		{
			String Result;
			Result = "";
			if (!String.IsNullOrEmpty(S))
			{
				int p;
				Result = S + (char)(0);
				p = Delphi.System.Unit.Pos("|", Result) - 1;
				if (p >= 0)
				{
					do
					{
						Delphi.System.Unit.SetLength(ref Result, p + 1 - 1, (char)(0));
						p = p + 1;
						p = StrUtils.Unit.PosEx("|", Result, p + 1) - 1;
					} while(p >= 0);
				}
			}
			Result = Result + (char)(0);
			return Result;
		}
		
		/// <summary>
		/// While the dialog is open with new-style controls, asks the dialog's parent window for
		/// its current file-name text by message and keeps the part before the first NUL; otherwise
		/// returns the stored FFileName.
		/// </summary>
		[return: Elrevia.Vcl.SysUtils.TFileName]
		internal String GetFileName()
		{
			int i;
			String tmp = default(String);
			if ((Controls.Unit.NewStyleControls) && (FHandle != 0))
			{
				Messages.Unit.SendGetTextMessage(Windows.Unit.GetParent(FHandle), 1125, 260, ref tmp, 260, false);
				i = Delphi.System.Unit.Pos("\0", tmp);
				if (i > 0)
					return Delphi.System.Unit.Copy(tmp, 1, i - 1);
				else
					return tmp;
			}
			else
				return FFileName;
		}
		
		/// <summary>
		/// While a handle exists the index tracked through CDN_TYPECHANGE is returned; otherwise
		/// the value set by code, which starts at 1.
		/// </summary>
		internal int GetFilterIndex()
		{
			if (FHandle != 0)
				return FCurrentFilterIndex;
			else
				return FFilterIndex;
		}
		
		/// <summary>
		/// Reads and discards the FileEditStyle identifier so streams that still contain it load;
		/// DefineProperties registers this reader with no writer.
		/// </summary>
		internal void ReadFileEditStyle(TReader Reader)
		{
			Reader.ReadIdent();
		}
		
		internal void SetHistoryList( Elrevia.Vcl.TStrings Value)
		{
			FHistoryList.Assign(Value);
		}
		
		/// <summary>
		/// Drops one trailing path delimiter unless it follows ':', so C:\Temp\ becomes C:\Temp
		/// while C:\ stays as it is; a one-character value is kept whole.
		/// </summary>
		internal void SetInitialDir( String Value)
		{
			int l = (Value == null ? 0 : Value.Length);
			if ((l > 1) && (Elrevia.Vcl.SysUtils.Unit.IsPathDelimiter(Value, l)))
			{
				if (!Elrevia.Vcl.SysUtils.Unit.IsDelimiter(":", Value, l - 1))
					--l;
			}
			FInitialDir = Delphi.System.Unit.Copy(Value, 1, l);
		}
		
		/// <summary>
		/// Fills FFileName and Files from the native record, lets OnCanClose decide, then clears
		/// Files again, so the handler sees the pending selection.
		/// </summary>
		protected internal bool CanClose(ref Elrevia.Vcl.CommDlg.tagOFN OpenFileName)
		{
			bool Result = false;
			GetFileNames(ref OpenFileName);
			Result = DoCanClose();
			FFiles.Clear();
			return Result;
		}
		
		/// <summary>
		/// Allows the close by default; the handler can set the flag to false.
		/// </summary>
		protected internal virtual bool DoCanClose()
		{
			bool Result = true;
			if (FOnCanClose != null)
				FOnCanClose(this, ref Result);
			return Result;
		}
		
		protected internal override Delphi.System.LongBool LaunchDialog(IntPtr DialogData)
		{
			Delphi.System.LongBool Result = Elrevia.Vcl.CommDlg.Unit.GetOpenFileName(DialogData);
			return Result;
		}
		
		protected internal virtual void DoSelectionChange()
		{
			if (FOnSelectionChange != null)
				FOnSelectionChange(this);
		}
		
		protected internal virtual void DoFolderChange()
		{
			if (FOnFolderChange != null)
				FOnFolderChange(this);
		}
		
		protected internal virtual void DoTypeChange()
		{
			if (FOnTypeChange != null)
				FOnTypeChange(this);
		}
		
		/// <summary>
		/// Include arrives as true from WndProc; the handler clears it to hide the item.
		/// </summary>
		protected internal virtual void DoIncludeItem([In] [TOFNotifyEx] Elrevia.Vcl.CommDlg._OFNOTIFYEX OFN, ref bool Include)
		{
			if (FOnIncludeItem != null)
				FOnIncludeItem(OFN, ref Include);
		}
		
		/// <summary>
		/// Registers FileEditStyle with a reader only, so an old streamed value is consumed by
		/// ReadFileEditStyle and never written back.
		/// </summary>
		protected internal override void DefineProperties(Elrevia.Vcl.TFiler Filer)
		{
			base.DefineProperties(Filer);
			Filer.DefineProperty("FileEditStyle", new Elrevia.Vcl.Classes.TReaderProc(ReadFileEditStyle), null, false);
		}
		
		/// <summary>
		/// Multi-selection in the old-style dialog, or without new-style controls, separates names
		/// with spaces, otherwise with NUL. The byte limit passed on is nMaxFile characters times
		/// the character size, and FFileName becomes the first entry.
		/// </summary>
		protected internal void GetFileNames(ref Elrevia.Vcl.CommDlg.tagOFN OpenFileName)
		{
			dl Info;
			Info.Separator = '\0';
			if ((FOptions & TOpenOptions.ofAllowMultiSelect) != 0)
				if (((FOptions & TOpenOptions.ofOldStyleDialog) != 0) || !(Controls.Unit.NewStyleControls))
					Info.Separator = (char)((int)' ');
			if ((FOptions & TOpenOptions.ofAllowMultiSelect) != 0)
			{
				ExtractFileNames(this, ref Info, OpenFileName.lpstrFile, (int)OpenFileName.nMaxFile * Marshal.SystemDefaultCharSize);
				FFileName = FFiles.get_Strings(0);
			}
			else
			{
				// Single selection: the buffer is one NUL-terminated string read with the
				// platform's default character width.
				FFileName = Marshal.PtrToStringAuto(OpenFileName.lpstrFile);
				FFiles.Add(FFileName);
			}
		}
		
		/// <summary>
		/// Explorer-style: the screen rectangle of one dialog item mapped into FHandle's client
		/// coordinates; old-style: the whole client rectangle; with no open dialog: EmptyRect.
		/// </summary>
		protected internal virtual Elrevia.Vcl.Types.TRect GetStaticRect()
		{
			Elrevia.Vcl.Types.TRect Result;
			if (FHandle != 0)
			{
				if ((Options & TOpenOptions.ofOldStyleDialog) == 0)
				{
					Windows.Unit.GetWindowRect(Windows.Unit.GetDlgItem(FHandle, 1119), out Result);
					Windows.Unit.MapWindowPoints(0, FHandle, ref Result, 2);
				}
				else
					Windows.Unit.GetClientRect(FHandle, out Result);
			}
			else
				Result = Elrevia.Vcl.Types.Unit.EmptyRect;
			return Result;
		}
		
		/// <summary>
		/// Message.Result starts at 0. WM_INITDIALOG of an explorer-style dialog is neither handled
		/// nor passed to the base; every other message goes through the notification switch and on
		/// to base.WndProc, except a rejected CDN_FILEOK.
		/// </summary>
		protected internal override void WndProc(ref Elrevia.Vcl.Messages.TMessage Message)
		{
			Message.Result = 0;
			if ((Message.Msg != WM_INITDIALOG) || ((Options & TOpenOptions.ofOldStyleDialog) != 0))
			{
				if (Message.Msg == WM_NOTIFY)
				{
					Elrevia.Vcl.CommDlg._OFNOTIFY ON = (Elrevia.Vcl.CommDlg._OFNOTIFY)Marshal.PtrToStructure((IntPtr)Message.LParam, typeof(Elrevia.Vcl.CommDlg._OFNOTIFY));
					switch (ON.hdr.code)
					{
						case CDN_FILEOK:
							{
								Elrevia.Vcl.CommDlg.tagOFN OpenFileName = (Elrevia.Vcl.CommDlg.tagOFN)Marshal.PtrToStructure(ON.lpOFN, typeof(Elrevia.Vcl.CommDlg.tagOFN));
								// Rejecting sets a nonzero result and also stores it in the
								// window's dialog-result slot at index 0, then returns without
								// calling the base.
								if (CanClose(ref OpenFileName))
									Message.Result = 0;
								else
								{
									Message.Result = 1;
									Windows.Unit.SetWindowLong(Handle, 0, Message.Result);
									return;
								} //end if
							}
							break;
						case CDN_INITDONE:
							DoShow();
							break;
						case CDN_SELCHANGE:
							DoSelectionChange();
							break;
						case CDN_FOLDERCHANGE:
							DoFolderChange();
							break;
						case CDN_TYPECHANGE:
							{
								Elrevia.Vcl.CommDlg.tagOFN OpenFileName = (Elrevia.Vcl.CommDlg.tagOFN)Marshal.PtrToStructure(ON.lpOFN, typeof(Elrevia.Vcl.CommDlg.tagOFN));
								// The type-change event fires only when the index actually moves,
								// e.g. from filter 1 to 2, not when filter 2 is reported again.
								int i = (int)OpenFileName.nFilterIndex;
								if (i != FCurrentFilterIndex)
								{
									FCurrentFilterIndex = i;
									DoTypeChange();
								} //end if
							}
							break;
						case CDN_INCLUDEITEM:
							// A zero LParam leaves the result at 0; otherwise the item is included
							// unless the handler says no, giving 1 for include and 0 for hide.
							if (Message.LParam != 0)
							{
								Elrevia.Vcl.CommDlg._OFNOTIFYEX ONex = (Elrevia.Vcl.CommDlg._OFNOTIFYEX)Marshal.PtrToStructure((IntPtr)Message.LParam, typeof(Elrevia.Vcl.CommDlg._OFNOTIFYEX));
								bool Include = true;
								DoIncludeItem(ONex, ref Include);
								Message.Result = Include ? 1 : 0;
							} //end if
							break;
					} //end switch
				} //end if
				base.WndProc(ref Message);
			}
		}
		
		/// <summary>
		/// Defaults: hide read-only, allow sizing, first filter selected, edit-style file box; both
		/// string lists are owned and freed in Dispose.
		/// </summary>
		public TOpenDialog(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			FHistoryList = new Elrevia.Vcl.TStringList();
			FOptions = TOpenOptions.ofHideReadOnly | TOpenOptions.ofEnableSizing;
			FOptionsEx = (TOpenOptionsEx)0;
			FFiles = new Elrevia.Vcl.TStringList();
			FFilterIndex = 1;
			FFileEditStyle = TFileEditStyle.fsEdit;
			FExplorerHookDelegate = ExplorerHook;
		}
		
		public override void Dispose()
		{
			if (!Disposed_)
			{
				FFiles.Free();
				FHistoryList.Free();
				base.Dispose();
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// Native hook for the explorer-style dialog. On WM_INITDIALOG it stores the hook window as
		/// FHandle, installs FObjectInstance as its window procedure (the old one saved in
		/// FDefWndProc) and replays the message through it; on CDN_INITDONE it centres the window
		/// GetWindowLong reports as the parent. The result is always 0.
		/// </summary>
		public uint ExplorerHook([Elrevia.Vcl.Windows.HWND] uint Wnd, uint Msg, int WParam, int LParam)
		{
			uint Result = 0;
			if (Msg == WM_INITDIALOG)
			{
				FHandle = Wnd;
				FDefWndProc = Windows.Unit.SetWindowLong(Wnd, GWL_WNDPROC, FObjectInstance);
				Windows.Unit.CallWindowProc(FObjectInstance, Wnd, Msg, WParam, LParam);
			}
			else
				if ((Msg == WM_NOTIFY) && (((Windows.tagNMHDR)Marshal.PtrToStructure((IntPtr)LParam, typeof(Windows.tagNMHDR))).code == CDN_INITDONE))
					Elrevia.Vcl.Dialogs.Unit.CenterWindow((uint)Windows.Unit.GetWindowLong(Wnd, GWL_HWNDPARENT));
			return Result;
		}
		
		[Browsable(false)]
		public TFileEditStyle FileEditStyle
		{
			get { return FFileEditStyle; }
			set { FFileEditStyle = value; }
		}
		
		[
		Browsable(true),
		Elrevia.Vcl.SysUtils.TFileName]
		public String FileName
		{
			// Reads live from the open dialog when possible; setting only changes the stored
			// value.
			[return: Elrevia.Vcl.SysUtils.TFileName]
			get { return GetFileName(); }
			[param: Elrevia.Vcl.SysUtils.TFileName]
			set { FFileName = value; }
		}
		
		[Browsable(false)]
		public Elrevia.Vcl.TStrings Files
		{
			get { return FFiles; }
		}
		
		[Browsable(false)]
		public Elrevia.Vcl.TStrings HistoryList
		{
			get { return FHistoryList; }
			set { SetHistoryList(value); }
		}
		
		[Browsable(true)]
		public String DefaultExt
		{
			get { return FDefaultExt; }
			set { FDefaultExt = value; }
		}
		
		[Browsable(true)]
		public String Filter
		{
			get { return FFilter; }
			set { FFilter = value; }
		}
		
		[
		DefaultValue(1),
		Browsable(true)]
		public int FilterIndex
		{
			get { return GetFilterIndex(); }
			set { FFilterIndex = value; }
		}
		
		[Browsable(true)]
		public String InitialDir
		{
			get { return FInitialDir; }
			[param: In]
			set { SetInitialDir(value); }
		}
		
		[
		DefaultValue(524292),
		Browsable(true)]
		public TOpenOptions Options
		{
			get { return FOptions; }
			set { FOptions = value; }
		}
		
		[
		DefaultValue((short)0),
		Browsable(true)]
		public TOpenOptionsEx OptionsEx
		{
			get { return FOptionsEx; }
			set { FOptionsEx = value; }
		}
		
		[Browsable(true)]
		public String Title
		{
			get { return FTitle; }
			set { FTitle = value; }
		}
		
		/// <summary>
		/// Each event holds a single handler: add replaces any existing one, and remove clears it
		/// only when the same delegate is passed. The accessors lock on the dialog object.
		/// </summary>
		public event Elrevia.Vcl.TCloseQueryEvent OnCanClose
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnCanClose(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if(get_OnCanClose() == value) set_OnCanClose(null); }
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.TCloseQueryEvent get_OnCanClose()
		{
			return FOnCanClose;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnCanClose(Elrevia.Vcl.TCloseQueryEvent Value)
		{
			FOnCanClose = Value;
		}
		
		/// <summary>
		/// Fired from WndProc on CDN_FOLDERCHANGE; same single-handler rule as OnCanClose.
		/// </summary>
		public event Elrevia.Vcl.Classes.TNotifyEvent OnFolderChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnFolderChange(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if(get_OnFolderChange() == value) set_OnFolderChange(null); }
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Classes.TNotifyEvent get_OnFolderChange()
		{
			return FOnFolderChange;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnFolderChange(Elrevia.Vcl.Classes.TNotifyEvent Value)
		{
			FOnFolderChange = Value;
		}
		
		/// <summary>
		/// Fired from WndProc on CDN_SELCHANGE; same single-handler rule.
		/// </summary>
		public event Elrevia.Vcl.Classes.TNotifyEvent OnSelectionChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnSelectionChange(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if(get_OnSelectionChange() == value) set_OnSelectionChange(null); }
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Classes.TNotifyEvent get_OnSelectionChange()
		{
			return FOnSelectionChange;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnSelectionChange(Elrevia.Vcl.Classes.TNotifyEvent Value)
		{
			FOnSelectionChange = Value;
		}
		
		/// <summary>
		/// Fired only when CDN_TYPECHANGE reports a different filter index.
		/// </summary>
		public event Elrevia.Vcl.Classes.TNotifyEvent OnTypeChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnTypeChange(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if(get_OnTypeChange() == value) set_OnTypeChange(null); }
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Classes.TNotifyEvent get_OnTypeChange()
		{
			return FOnTypeChange;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnTypeChange(Elrevia.Vcl.Classes.TNotifyEvent Value)
		{
			FOnTypeChange = Value;
		}
		
		/// <summary>
		/// Fired for each CDN_INCLUDEITEM that carries a nonzero LParam.
		/// </summary>
		public event TIncludeItemEvent OnIncludeItem
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnIncludeItem(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if(get_OnIncludeItem() == value) set_OnIncludeItem(null); }
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TIncludeItemEvent get_OnIncludeItem()
		{
			return FOnIncludeItem;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnIncludeItem(TIncludeItemEvent Value)
		{
			FOnIncludeItem = Value;
		}
		
	} // TOpenDialog
	#endregion
	
	#region TSaveDialog
	/// <summary>
	/// Behaves as TOpenDialog except that LaunchDialog calls GetSaveFileName.
	/// </summary>
	public class TSaveDialog : TOpenDialog
	{
		#region TSaveDialogMeta
		[CLSCompliant(false), ComVisible(false)]
		public class TSaveDialogMeta : Elrevia.Vcl.Dialogs.TOpenDialog.TOpenDialogMeta
		{
			public static TSaveDialogMeta SaveDialogClass;
			static TSaveDialogMeta()
			{
				SaveDialogClass = new TSaveDialogMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSaveDialog).TypeHandle);
			}
			public TSaveDialogMeta() : base()
			{
				this.FInstanceTypeHandle = typeof(TSaveDialog).TypeHandle;
				this.FClassParent = TOpenDialog.TOpenDialogMeta.OpenDialogClass;
			}
			public override Object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) { return new TSaveDialog(AOwner); }
		} //TSaveDialogMeta
		#endregion
		
		static TSaveDialog()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
		protected internal override Delphi.System.LongBool LaunchDialog(IntPtr DialogData)
		{
			Delphi.System.LongBool Result = Elrevia.Vcl.CommDlg.Unit.GetSaveFileName(DialogData);
			return Result;
		}
		
		public TSaveDialog(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}
		
	} // TSaveDialog
	#endregion
}
