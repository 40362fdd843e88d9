/*
 * Action that shows the Windows shell folder browser and stores the chosen path in Folder.
 * ExecuteTarget fires BeforeExecute, gets the shell allocator, resolves a non-empty RootDir into a
 * root ID list, maps BrowseOptions bits to native flags, and calls SHBrowseForFolder with task
 * windows disabled and the error mode changed for the duration. While the dialog runs, native code
 * calls BrowseCallbackProc, which routes messages 3 and 4 to DoValidate and all others to
 * DoCallback. Those forward to the single OnValidate or OnCallback handler, whose ref result goes
 * back to the shell. On success the ID list becomes a path in FFolder and DoAccept runs; otherwise
 * DoCancel runs.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.ActiveX;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.ShlObj;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;

namespace Elrevia.Vcl.StdActns
{
	public partial class TBrowseForFolder : TCommonDialogAction
	{
		/// <summary>
		/// Bit set over TBrowseForFolderOption ordinals; ExecuteTarget turns each set bit into a
		/// native flag through em.BrowseOptionsConsts.
		/// </summary>
		internal TBrowseOptions FBrowseOptions;

		/// <summary>
		/// Serves both as the preselection sent when the dialog opens and, after a successful run,
		/// as the path the user chose.
		/// </summary>
		internal string FFolder;

		/// <summary>
		/// Single handler, not a multicast list, because the OnCallback event's add replaces it; it
		/// receives every message except 3 and 4.
		/// </summary>
		internal TBrowseForFolderCallbackEvent FOnCallback;

		/// <summary>
		/// Single handler for messages 3 and 4; its ref result is returned to the shell as is.
		/// </summary>
		internal TBrowseForFolderCallbackEvent FOnValidate;

		/// <summary>
		/// Path parsed against the desktop folder to root the dialog; when null or empty, no root
		/// ID list is passed.
		/// </summary>
		internal string FRootDir;

		/// <summary>
		/// Explicit dialog title; when null or empty, GetDialogCaption falls back to Caption.
		/// </summary>
		internal string FDialogCaption;

		/// <summary>
		/// Created on the first execute and kept in this field, so the delegate stays reachable for
		/// as long as this action lives while native code holds its function pointer.
		/// </summary>
		internal BFFCALLBACK FCallbackDelegate;

		[Browsable(false)]
		public string Folder
		{
			get
			{
				return FFolder;
			}
			set
			{
				FFolder = value;
			}
		}

		[Browsable(true)]
		public new string Caption
		{
			get
			{
				return base.Caption;
			}
			[param: In]
			set
			{
				base.Caption = value;
			}
		}

		/// <summary>
		/// The getter goes through GetDialogCaption, so reading back may return Caption rather than
		/// the value written here.
		/// </summary>
		[Browsable(true)]
		public string DialogCaption
		{
			get
			{
				return GetDialogCaption();
			}
			set
			{
				FDialogCaption = value;
			}
		}

		/// <summary>
		/// The setter goes through SetBrowseOptions rather than writing FBrowseOptions directly.
		/// </summary>
		[Browsable(true)]
		public TBrowseOptions BrowseOptions
		{
			get
			{
				return FBrowseOptions;
			}
			[param: In]
			set
			{
				SetBrowseOptions(value);
			}
		}

		/// <summary>
		/// Like the other redeclared base members here, this adds only designer attributes and
		/// forwards get and set to the base property.
		/// </summary>
		[Browsable(true)]
		[DefaultValue((short)-1)]
		public new bool Enabled
		{
			get
			{
				return base.Enabled;
			}
			set
			{
				base.Enabled = value;
			}
		}

		[DefaultValue(0)]
		[Browsable(true)]
		public new THelpContext HelpContext
		{
			get
			{
				return base.HelpContext;
			}
			set
			{
				base.HelpContext = value;
			}
		}

		[Browsable(true)]
		public new string HelpKeyword
		{
			get
			{
				return base.HelpKeyword;
			}
			[param: In]
			set
			{
				base.HelpKeyword = value;
			}
		}

		[DefaultValue((short)0)]
		[Browsable(true)]
		public new THelpType HelpType
		{
			get
			{
				return base.HelpType;
			}
			set
			{
				base.HelpType = value;
			}
		}

		[Browsable(true)]
		public new string Hint
		{
			get
			{
				return base.Hint;
			}
			[param: In]
			set
			{
				base.Hint = value;
			}
		}

		[DefaultValue(-1)]
		[TImageIndex]
		[Browsable(true)]
		public new int ImageIndex
		{
			[return: TImageIndex]
			get
			{
				return base.ImageIndex;
			}
			[param: TImageIndex]
			set
			{
				base.ImageIndex = value;
			}
		}

		[Browsable(true)]
		public string RootDir
		{
			get
			{
				return FRootDir;
			}
			set
			{
				FRootDir = value;
			}
		}

		[Browsable(true)]
		[DefaultValue((short)0)]
		public new TShortCut ShortCut
		{
			get
			{
				return base.ShortCut;
			}
			set
			{
				base.ShortCut = value;
			}
		}

		/// <summary>
		/// Exposed as a get_/set_ method pair; stored_SecondaryShortCuts passes on the base class's
		/// answer on whether the list is saved.
		/// </summary>
		[SpecialName]
		public new TShortCutList get_SecondaryShortCuts()
		{
			return base.SecondaryShortCuts;
		}

		[SpecialName]
		public new void set_SecondaryShortCuts([In] TShortCutList Value)
		{
			base.SecondaryShortCuts = Value;
		}

		public new bool stored_SecondaryShortCuts()
		{
			return base.stored_SecondaryShortCuts();
		}

		[DefaultValue((short)-1)]
		[Browsable(true)]
		public new bool Visible
		{
			get
			{
				return base.Visible;
			}
			set
			{
				base.Visible = value;
			}
		}

		/// <summary>
		/// Synchronized accessors lock this instance, so they serialize with the event add and
		/// remove that use them.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_BeforeExecute()
		{
			return base.get_BeforeExecute();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_BeforeExecute(TNotifyEvent Value)
		{
			base.set_BeforeExecute(Value);
		}

		public new event TNotifyEvent BeforeExecute
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.BeforeExecute += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.BeforeExecute -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TBrowseForFolderCallbackEvent get_OnCallback()
		{
			return FOnCallback;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnCallback(TBrowseForFolderCallbackEvent Value)
		{
			FOnCallback = Value;
		}

		/// <summary>
		/// Add stores the handler through set_OnCallback, replacing any earlier one. Remove clears
		/// the slot only when the given delegate is the very object stored, compared by reference,
		/// so an equal but separately created delegate leaves it in place.
		/// </summary>
		public event TBrowseForFolderCallbackEvent OnCallback
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnCallback(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnCallback() == (object)value)
				{
					set_OnCallback(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TBrowseForFolderCallbackEvent get_OnValidate()
		{
			return FOnValidate;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnValidate(TBrowseForFolderCallbackEvent Value)
		{
			FOnValidate = Value;
		}

		/// <summary>
		/// Same rules as OnCallback: add replaces the handler, and remove clears it only for the
		/// identical delegate object.
		/// </summary>
		public event TBrowseForFolderCallbackEvent OnValidate
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnValidate(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnValidate() == (object)value)
				{
					set_OnValidate(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnAccept()
		{
			return base.get_OnAccept();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnAccept(TNotifyEvent Value)
		{
			base.set_OnAccept(Value);
		}

		public new event TNotifyEvent OnAccept
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnAccept += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnAccept -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnCancel()
		{
			return base.get_OnCancel();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnCancel(TNotifyEvent Value)
		{
			base.set_OnCancel(Value);
		}

		public new event TNotifyEvent OnCancel
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnCancel += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnCancel -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new THintEvent get_OnHint()
		{
			return base.get_OnHint();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnHint(THintEvent Value)
		{
			base.set_OnHint(Value);
		}

		public new event THintEvent OnHint
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnHint += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnHint -= value;
			}
		}

		/// <summary>
		/// Example: with FDialogCaption unset and Caption "Browse", the title is "Browse"; with
		/// FDialogCaption "Pick", it is "Pick" whatever Caption holds.
		/// </summary>
		internal string GetDialogCaption()
		{
			string fDialogCaption = FDialogCaption;
			// Null counts as length zero, so a null caption and an empty one both fall back to
			// Caption.
			if (((fDialogCaption != null) ? fDialogCaption.Length : 0) == 0)
			{
				fDialogCaption = Caption;
			}
			return fDialogCaption;
		}

		/// <summary>
		/// Native callback entry point: messages 3 and 4 go to DoValidate, every other message goes
		/// to DoCallback, and the chosen handler's result is returned to the shell.
		/// </summary>
		internal int BrowseCallbackProc([HWND] uint Wnd, uint uMsg, int lParam, int lpData)
		{
			if (uMsg == 3 || uMsg == 4)
			{
				return DoValidate(Wnd, uMsg, lParam, lpData);
			}
			return DoCallback(Wnd, uMsg, lParam, lpData);
		}

		/// <summary>
		/// Returns null: no dialog component class is supplied, and ExecuteTarget makes the shell
		/// browse call itself.
		/// </summary>
		[return: TAliasType(typeof(TCommonDialogClass))]
		protected internal override TCommonDialog.pz GetDialogClass()
		{
			return null;
		}

		protected internal int DoCallback([HWND] uint Wnd, uint uMsg, int lParam, int lpData)
		{
			// Message 1 triggers setup before the user handler runs: centre the dialog and, if
			// FFolder holds text, send it as the selection.
			if (uMsg == 1)
			{
				TRect tRect = default(TRect);
				TMonitor tMonitor = Elrevia.Vcl.Forms.Unit.Screen.MonitorFromWindow((int)Elrevia.Vcl.Forms.Unit.Application.MainForm.Handle, TMonitorDefaultTo.mdNearest);
				Elrevia.Vcl.Windows.Unit.GetWindowRect(Wnd, out tRect);
				// Centres on the monitor's size. Example: a 1920x1080 monitor and a 600 by 400
				// window rect give x = (1920-600)/2 = 660 and y = (1080-400)/2 = 340; the size
				// arguments are zero and the flag value 4|1 is passed as given.
				Elrevia.Vcl.Windows.Unit.SetWindowPos(Wnd, 0u, (tMonitor.Width - (tRect.Right - tRect.Left)) / 2, (tMonitor.Height - (tRect.Bottom - tRect.Top)) / 2, 0, 0, 4 | 1);
				// The selection is sent only when WStrCmp reports that FFolder differs from the
				// empty string.
				if (Elrevia.Delphi.System.Unit.WStrCmp(FFolder, "") != 0)
				{
					// Chooses message 1100+26 when the system character size is one byte and
					// 1100+27 otherwise, sending FFolder with 1 as the third argument.
					if (Marshal.SystemDefaultCharSize == 1)
					{
						Elrevia.Vcl.Messages.Unit.SendTextMessage(Wnd, 1100 + 26, 1, FFolder);
					}
					else
					{
						Elrevia.Vcl.Messages.Unit.SendTextMessage(Wnd, 1100 + 27, 1, FFolder);
					}
				}
			}
			// The result defaults to 0; only OnCallback can change it, through its ref parameter,
			// and it is returned unchanged for every message.
			int result = 0;
			if (FOnCallback != null)
			{
				TBrowseForFolderCallbackEvent onCallback = FOnCallback;
				onCallback.Invoke(this, Wnd, uMsg, lParam, lpData, ref result);
			}
			else
			{
				result = 0;
			}
			return result;
		}

		protected internal int DoValidate([HWND] uint Wnd, uint uMsg, int lParam, int lpData)
		{
			// The result stays 0 unless OnValidate sets it through the ref parameter.
			int result = default(int);
			if (FOnValidate != null)
			{
				TBrowseForFolderCallbackEvent onValidate = FOnValidate;
				onValidate.Invoke(this, Wnd, uMsg, lParam, lpData, ref result);
			}
			else
			{
				result = 0;
			}
			return result;
		}

		public override void ExecuteTarget(object Target)
		{
			// FExecuteResult is cleared first, so if SHGetMalloc fails or yields no allocator the
			// method returns with the result false and calls neither DoAccept nor DoCancel.
			FExecuteResult = false;
			if (FBeforeExecute != null)
			{
				TNotifyEvent beforeExecute = FBeforeExecute;
				beforeExecute.Invoke(this);
			}
			IMalloc ppV = null;
			if (Elrevia.Vcl.ShlObj.Unit.SHGetMalloc(ref ppV) == 0 && ppV != null)
			{
				// Display-name buffer of 261 characters in the system character size, e.g. 522
				// bytes when that size is 2; the outer finally frees it on every path.
				IntPtr intPtr = Marshal.AllocHGlobal(261 * Marshal.SystemDefaultCharSize);
				try
				{
					IntPtr intPtr2 = IntPtr.Zero;
					string fRootDir = FRootDir;
					// Only a non-empty RootDir is parsed; otherwise intPtr2 stays IntPtr.Zero and
					// the dialog gets no root.
					if (((fRootDir != null) ? fRootDir.Length : 0) != 0)
					{
						IShellFolder ppshf = null;
						uint pdwAttributes = 0u;
						uint pchEaten = 0u;
						Elrevia.Vcl.ShlObj.Unit.SHGetDesktopFolder(ref ppshf);
						// ParseDisplayName writes the root ID list for fRootDir into intPtr2,
						// which then becomes pidlRoot.
						ppshf.ParseDisplayName(Elrevia.Vcl.Forms.Unit.Application.Handle, IntPtr.Zero, fRootDir, out pchEaten, out intPtr2, ref pdwAttributes);
					}
					if (FCallbackDelegate == null)
					{
						FCallbackDelegate = BrowseCallbackProc;
					}
					_browseinfo _browseinfo = default(_browseinfo);
					_browseinfo.hwndOwner = Elrevia.Vcl.Forms.Unit.Application.Handle;
					_browseinfo.pidlRoot = intPtr2;
					_browseinfo.pszDisplayName = intPtr;
					_browseinfo.lpszTitle = DialogCaption;
					_browseinfo.lpfn = FCallbackDelegate;
					_browseinfo.lParam = 0;
					TBrowseForFolderOption tBrowseForFolderOption = TBrowseForFolderOption.bifBrowseForComputer;
					// Walks option ordinals from bifBrowseForComputer up to 15; for each ordinal n
					// reached whose bit 1<<n is set in BrowseOptions, ulFlags gains
					// BrowseOptionsConsts[n], so two set bits add the OR of their two entries.
					do
					{
						if (((byte)tBrowseForFolderOption < 16) && (((ushort)BrowseOptions & (1 << (byte)tBrowseForFolderOption)) != 0))
						{
							_browseinfo.ulFlags |= em.BrowseOptionsConsts[(byte)tBrowseForFolderOption];
						}
						tBrowseForFolderOption++;
					}
					while ((byte)tBrowseForFolderOption < 16);
					// With bifUseNewUI requested, short-circuiting makes CoInitializeEx run only
					// on an STA thread; the 0x40 bit is then cleared from ulFlags, keeping every
					// other bit, if the thread is not STA or that call returns the one failure
					// code tested here.
					if ((BrowseOptions & TBrowseOptions.bifUseNewUI) != 0 && (Thread.CurrentThread.ApartmentState != ApartmentState.STA || Elrevia.Vcl.ActiveX.Unit.CoInitializeEx(IntPtr.Zero, 2) == -2147417850))
					{
						_browseinfo.ulFlags &= 4294967295u ^ 0x40u;
					}
					IntPtr intPtr3;
					try
					{
						// Task windows are disabled and the error mode is changed only around
						// SHBrowseForFolder; the finally restores the previous error mode and
						// re-enables the windows even if the call throws.
						object num = Elrevia.Vcl.Forms.Unit.DisableTaskWindows(0u);
						uint errorMode = Elrevia.Vcl.Windows.Unit.SetErrorMode(1u);
						try
						{
							intPtr3 = Elrevia.Vcl.ShlObj.Unit.SHBrowseForFolder(ref _browseinfo);
						}
						finally
						{
							Elrevia.Vcl.Windows.Unit.SetErrorMode(errorMode);
							Elrevia.Vcl.Forms.Unit.EnableTaskWindows(num);
						}
					}
					finally
					{
						// Balances the CoInitializeEx call above, which runs exactly when new UI
						// is requested on an STA thread, the same condition tested here.
						if ((BrowseOptions & TBrowseOptions.bifUseNewUI) != 0 && Thread.CurrentThread.ApartmentState == ApartmentState.STA)
						{
							Elrevia.Vcl.ActiveX.Unit.CoUninitialize();
						}
					}
					// A non-zero ID list takes the accept path; zero takes the cancel path.
					FExecuteResult = intPtr3 != IntPtr.Zero;
					if (FExecuteResult)
					{
						// Converts the ID list into the path buffer, frees the list through the
						// shell allocator, then reads the buffer into FFolder before DoAccept
						// runs, so accept handlers see the new path.
						Elrevia.Vcl.ShlObj.Unit.SHGetPathFromIDList(intPtr3, intPtr);
						ppV.Free(intPtr3);
						FFolder = Marshal.PtrToStringAuto(intPtr);
						DoAccept();
					}
					else
					{
						DoCancel();
					}
				}
				finally
				{
					Marshal.FreeHGlobal(intPtr);
				}
			}
		}

		/// <summary>
		/// Class descriptor for TBrowseForFolder: records its type handle, stores
		/// TCommonDialogAction.adf.btv in FClassParent and builds owned instances on request.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class MetaTBrowseForFolder : TCommonDialogAction.adf
		{
			public static TBrowseForFolder.MetaTBrowseForFolder Instance;

			public MetaTBrowseForFolder()
			{
				FInstanceTypeHandle = typeof(TBrowseForFolder).TypeHandle;
				FClassParent = TCommonDialogAction.adf.btv;
			}

			/// <summary>
			/// Builds the shared Instance first, then forces TBrowseForFolder's static constructor.
			/// </summary>
			static MetaTBrowseForFolder()
			{
				TBrowseForFolder.MetaTBrowseForFolder.Instance = new TBrowseForFolder.MetaTBrowseForFolder();
				RuntimeHelpers.RunClassConstructor(typeof(TBrowseForFolder).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				TBrowseForFolder tBrowseForFolder = new TBrowseForFolder(AOwner);
				return tBrowseForFolder;
			}
		}

		/// <summary>
		/// Runs the Unit type's static constructor before this class is first used.
		/// </summary>
		static TBrowseForFolder()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}

		public TBrowseForFolder(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}
	}
}
