/*
 * A modeless Win32 Find dialog, and a Replace variant, wrapped as components. Execute builds a
 * FINDREPLACE block in unmanaged memory, points its owner at a redirector window and its hook at
 * FindReplaceDialogHook, then opens the window through LaunchDialog. On WM_INITDIALOG the hook
 * places the window and subclasses it with FindReplaceWndProc. That procedure keeps
 * Application.DialogHandle in step with activation, and on WM_NCDESTROY copies the final texts
 * back and frees the unmanaged block. FResources carries the window handle, the block pointer and
 * the object instance between Execute, the two window callbacks, Dispose and the position
 * properties.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Vcl;
using Elrevia.Vcl.CommDlg;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Messages;
using Elrevia.Delphi.System;
using Elrevia.Vcl.WinUtils;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Types;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Dialogs
{
	/// <summary>
	/// While the window is open, FResources.FFindHandle is nonzero, and the position properties and
	/// CloseDialog act on the live window instead of the stored fields.
	/// </summary>
	public class TFindDialog : TCommonDialog
	{
		internal TFindOptions FOptions;
		internal TPoint FPosition;
		internal TNotifyEvent FOnFind;
		internal TNotifyEvent FOnReplace;
		/// <summary>
		/// Created lazily by Execute and released either on WM_NCDESTROY or in Dispose, whichever
		/// comes first; a null value means no dialog resources are held.
		/// </summary>
		internal TFindDlgResources FResources;
		/// <summary>
		/// Previous window procedure saved when the hook subclasses the dialog; every message not
		/// fully handled is forwarded to it.
		/// </summary>
		internal IntPtr FOldWindowLong;
		internal string FFindText;
		internal string FReplaceText;
		/// <summary>
		/// Holding the hook and window-procedure delegates in fields keeps them reachable for as
		/// long as native code may call them.
		/// </summary>
		internal TFNCommDlgHook FFRDH;
		internal TFNWndProc FFRWP;
		
		static TFindDialog()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
		public TFindDialog(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			FOptions = TFindOptions.frDown;
			// -1 in both coordinates means no position was requested, so the hook leaves the
			// system's placement alone.
			FPosition.X = -1;
			FPosition.Y = -1;
			FFindText = "";
			FReplaceText = "";
			FFRDH = this.FindReplaceDialogHook;
			FFRWP = this.FindReplaceWndProc;
		}
		
		public override void Dispose()
		{
			// Teardown order: close the window first, then free the text buffers referenced by the
			// native structure, then the structure itself, the object instance and finally the
			// resources holder.
			if (!Disposed_)
			{
				if (FResources != null && FResources.FFindHandle != 0u)
				{
					// SendMessage waits until WM_CLOSE is handled, so the window is dealt with
					// before its buffers are freed below.
					Elrevia.Vcl.Windows.Unit.SendMessage(FResources.FFindHandle, Elrevia.Vcl.Messages.Unit.WM_CLOSE, 0, 0);
					if (FResources != null) FResources.FFindHandle = 0u;
				}
				var FR = FResources;
				if ((FR != null))
				{
					if (FR.FFindReplacePtr != IntPtr.Zero)
					{
						// The buffer pointers are read back from unmanaged memory because that
						// copy is the one the native dialog holds.
						var FFS = (tagFINDREPLACE)Marshal.PtrToStructure(FR.FFindReplacePtr, typeof(tagFINDREPLACE));
						if (FFS.lpstrFindWhat != IntPtr.Zero)
						{
							Marshal.FreeHGlobal(FFS.lpstrFindWhat);
						}
						if (FFS.lpstrReplaceWith != IntPtr.Zero)
						{
							Marshal.FreeHGlobal(FFS.lpstrReplaceWith);
						}
						Marshal.FreeHGlobal(FR.FFindReplacePtr);
						FR.FFindReplacePtr = IntPtr.Zero;
					}
					if ((FR.FObjectInstance != null))
					{
						Elrevia.Vcl.WinUtils.Unit.FreeObjectInstance(FR.FObjectInstance);
						FR.FObjectInstance = null;
						FObjectInstance = null;
					}
					System.GC.SuppressFinalize(FR);
					object Obj = FResources;
					Elrevia.Vcl.SysUtils.Unit.FreeAndNil(ref Obj);
					FResources = Obj as TFindDlgResources;
				}
				base.Dispose();
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// Runs the shared DialogHook first and then, only for WM_INITDIALOG, moves the window and
		/// installs FindReplaceWndProc. It returns 1 for that message.
		/// </summary>
		public uint FindReplaceDialogHook(HWND Wnd, uint Msg, int WParam, int LParam)
		{
			var Result = this.DialogHook(Wnd, Msg, WParam, LParam);
			if (Msg == Elrevia.Vcl.Messages.Unit.WM_INITDIALOG)
			{
				// Moving the window with SWP_NOSIZE keeps the dialog's own size. A stored position
				// of (100, -1) still triggers the move because only one coordinate needs to differ
				// from -1.
				if (Left != -1 || Top != -1)
				{
					Elrevia.Vcl.Windows.Unit.SetWindowPos(Wnd, 0u, Left, Top, 0, 0, Elrevia.Vcl.Windows.Unit.SWP_NOACTIVATE | Elrevia.Vcl.Windows.Unit.SWP_NOSIZE | Elrevia.Vcl.Windows.Unit.SWP_NOZORDER);
				}
				FOldWindowLong = Elrevia.Vcl.Windows.Unit.SetWindowLong(Wnd, Elrevia.Vcl.Windows.Unit.GWL_WNDPROC, FFRWP);
				Result = 1u;
			}
			return Result;
		}
		
		/// <summary>
		/// WM_NCDESTROY is the last message the window receives, so the cleanup there runs once per
		/// opened dialog.
		/// </summary>
		public int FindReplaceWndProc(HWND Wnd, uint Msg, int WParam, int LParam)
		{
			switch (Msg)
			{
				case Elrevia.Vcl.Messages.Unit.WM_DESTROY:
					if (Elrevia.Vcl.Forms.Unit.Application.DialogHandle == Wnd)
					{
						Elrevia.Vcl.Forms.Unit.Application.DialogHandle = 0u;
					}
					break;
				case Elrevia.Vcl.Messages.Unit.WM_NCACTIVATE:
					// A nonzero WParam means the window is becoming active. The window claims
					// DialogHandle only when no other dialog holds it, and on deactivation
					// releases it only if it owns it.
					if (WParam != 0)
					{
						if (Elrevia.Vcl.Forms.Unit.Application.DialogHandle == 0u)
						{
							Elrevia.Vcl.Forms.Unit.Application.DialogHandle = Wnd;
						}
					}
					else
					{
						if (Elrevia.Vcl.Forms.Unit.Application.DialogHandle == Wnd)
						{
							Elrevia.Vcl.Forms.Unit.Application.DialogHandle = 0u;
						}
					}
					break;
				case Elrevia.Vcl.Messages.Unit.WM_NCDESTROY:
				{
					// The saved procedure runs before the cleanup so that it still sees the window
					// while FOldWindowLong is valid.
					var Result = Elrevia.Vcl.Windows.Unit.CallWindowProc(FOldWindowLong, Wnd, Msg, WParam, LParam);
					if (FResources != null) FResources.FFindHandle = 0u;
					FOldWindowLong = (IntPtr)0;
					var FR = FResources;
					if ((FR != null))
					{
						if ((FR.FObjectInstance != null))
						{
							Elrevia.Vcl.WinUtils.Unit.FreeObjectInstance(FR.FObjectInstance);
							FR.FObjectInstance = null;
							FObjectInstance = null;
						}
						if (FR.FFindReplacePtr != IntPtr.Zero)
						{
							var FFS = (tagFINDREPLACE)Marshal.PtrToStructure(FR.FFindReplacePtr, typeof(tagFINDREPLACE));
							if (FFS.lpstrFindWhat != IntPtr.Zero)
							{
								// The texts are copied back before their buffers are freed, so a
								// later Execute starts with whatever the user last typed.
								FindText = Marshal.PtrToStringAuto(FFS.lpstrFindWhat);
								Marshal.FreeHGlobal(FFS.lpstrFindWhat);
							}
							if (FFS.lpstrReplaceWith != IntPtr.Zero)
							{
								ReplaceText = Marshal.PtrToStringAuto(FFS.lpstrReplaceWith);
								Marshal.FreeHGlobal(FFS.lpstrReplaceWith);
							}
							Marshal.FreeHGlobal(FR.FFindReplacePtr);
							FR.FFindReplacePtr = IntPtr.Zero;
						}
						System.GC.SuppressFinalize(FR);
						object Obj = FResources;
						Elrevia.Vcl.SysUtils.Unit.FreeAndNil(ref Obj);
						FResources = Obj as TFindDlgResources;
					}
					return Result;
				}
			}
			return Elrevia.Vcl.Windows.Unit.CallWindowProc(FOldWindowLong, Wnd, Msg, WParam, LParam);
		}
		
		internal string GetFindText()
		{
			return FFindText;
		}
		internal string GetReplaceText()
		{
			return FReplaceText;
		}
		internal void SetFindText([In] string Value)
		{
			FFindText = Value;
		}
		internal void SetReplaceText([In] string Value)
		{
			FReplaceText = Value;
		}
		
		/// <summary>
		/// PostMessage returns at once; the window closes later, and its resources are released on
		/// WM_NCDESTROY.
		/// </summary>
		public void CloseDialog()
		{
			if (FResources != null && FResources.FFindHandle != 0u)
			{
				Elrevia.Vcl.Windows.Unit.PostMessage(FResources.FFindHandle, Elrevia.Vcl.Messages.Unit.WM_CLOSE, 0, 0);
			}
		}
		
		/// <summary>
		/// Returns true without creating anything when the dialog is already open, after bringing
		/// it to the front. Otherwise it returns whether LaunchDialog produced a window; the dialog
		/// stays modeless after this returns.
		/// </summary>
		public override bool Execute(HWND ParentWnd)
		{
			if (FResources == null)
			{
				FResources = new TFindDlgResources();
			}
			if (FResources.FFindHandle != 0u)
			{
				Elrevia.Vcl.Windows.Unit.BringWindowToTop(FResources.FFindHandle);
				return true;
			}
			else
			{
				if ((FResources.FObjectInstance == null))
				{
					// The object instance routes window messages to MainWndProc and is shared with
					// the base class through FObjectInstance.
					FResources.FObjectInstance = Elrevia.Vcl.WinUtils.Unit.MakeObjectInstance(this.MainWndProc);
					FObjectInstance = FResources.FObjectInstance;
				}
				TRedirectorWindow TempRedirector;
				TFNWndEnumProc TempEnumProc;
				TFindOption i;
				tagFINDREPLACE TempFindReplace = default(tagFINDREPLACE);
				TempFindReplace.lStructSize = (uint)Marshal.SizeOf(typeof(tagFINDREPLACE));
				TempFindReplace.hInstance = Elrevia.Vcl.WinUtils.Unit.HInstance();
				TempFindReplace.lCustData = 0;
				TempFindReplace.lpfnHook = FFRDH;
				FRedirector = new TRedirectorWindow(null);
				TempRedirector = FRedirector as TRedirectorWindow;
				TempRedirector.FCommonDialog = this;
				IntPtr TempPtr;
				// The callback receives the address of a native 4-byte cell seeded with the
				// redirector's FFormHandle. Whatever value the enumeration leaves in that cell
				// becomes the new FFormHandle.
				TempEnumProc = Unit.GetTopWindow;
				TempPtr = Elrevia.Vcl.Windows.Unit.LowAlloc(4); // its address travels as an int
				try
				{
					Marshal.WriteInt32(TempPtr, TempRedirector.FFormHandle);
					Elrevia.Vcl.Windows.Unit.EnumThreadWindows(Elrevia.Vcl.Windows.Unit.GetCurrentThreadId(), TempEnumProc, (int)TempPtr);
					TempRedirector.FFormHandle = Marshal.ReadInt32(TempPtr);
				}
				finally
				{
					Elrevia.Vcl.Windows.Unit.LowFree(TempPtr);
				}
				TempFindReplace.hWndOwner = FRedirector.Handle;
				// FR_ENABLEHOOK is always set so FindReplaceDialogHook receives WM_INITDIALOG.
				TempFindReplace.Flags = Elrevia.Vcl.CommDlg.Unit.FR_ENABLEHOOK;
				// Each option's ordinal picks both its bit in FOptions and its flag in
				// FindOptions. For example, an option with ordinal 2 is tested with mask 4 and, if
				// set, ORs FindOptions[2] into Flags.
				for (i = TFindOption.frDown; i <= TFindOption.frShowHelp; i++)
				{
					if ((FOptions & (TFindOptions)(1 << (int)i)) != 0)
					{
						TempFindReplace.Flags = TempFindReplace.Flags | Elrevia.Vcl.Dialogs.Unit.FindOptions[(int)i];
					}
				}
				if (!string.IsNullOrEmpty(Template))
				{
					TempFindReplace.Flags = TempFindReplace.Flags | Elrevia.Vcl.CommDlg.Unit.FR_ENABLETEMPLATE;
					TempFindReplace.lpTemplateName = Template;
					// A nonzero FTemplateModule replaces the application instance as the module
					// the template is loaded from.
					if (FTemplateModule != 0)
					{
						TempFindReplace.hInstance = FTemplateModule;
					}
				}
				// Both buffers get 512 bytes, and the same size is written into the structure so
				// the dialog knows each buffer's capacity.
				TempFindReplace.wFindWhatLen = 512;
				TempFindReplace.wReplaceWithLen = TempFindReplace.wFindWhatLen;
				TempFindReplace.lpstrFindWhat = Marshal.AllocHGlobal((int)TempFindReplace.wFindWhatLen);
				try
				{
					Unit.WriteStringToPtr(TempFindReplace.lpstrFindWhat, FFindText);
					TempFindReplace.lpstrReplaceWith = Marshal.AllocHGlobal((int)TempFindReplace.wReplaceWithLen);
					try
					{
						Unit.WriteStringToPtr(TempFindReplace.lpstrReplaceWith, FReplaceText);
					}
					catch (Exception E)
					{
						Elrevia.Delphi.System.Unit.byc = E;
						Marshal.FreeHGlobal(TempFindReplace.lpstrReplaceWith);
						TempFindReplace.lpstrReplaceWith = IntPtr.Zero;
						throw;
					}
				}
				catch (Exception E)
				{
					Elrevia.Delphi.System.Unit.byc = E;
					Marshal.FreeHGlobal(TempFindReplace.lpstrFindWhat);
					TempFindReplace.lpstrFindWhat = IntPtr.Zero;
					throw;
				}
				// This unmanaged copy outlives Execute, because the modeless dialog keeps using it
				// after LaunchDialog returns.
				FResources.FFindReplacePtr = Marshal.AllocHGlobal((int)TempFindReplace.lStructSize);
				try
				{
					Marshal.StructureToPtr(TempFindReplace, FResources.FFindReplacePtr, false);
					// LaunchDialog signals success as -1, so any nonzero value means the window
					// was created.
					return (int)LaunchDialog(FResources.FFindReplacePtr) != 0;
				}
				catch (Exception E)
				{
					Elrevia.Delphi.System.Unit.byc = E;
					if (FResources.FFindReplacePtr != IntPtr.Zero)
					{
						if (TempFindReplace.lpstrFindWhat != IntPtr.Zero)
						{
							Marshal.FreeHGlobal(TempFindReplace.lpstrFindWhat);
						}
						if (TempFindReplace.lpstrReplaceWith != IntPtr.Zero)
						{
							Marshal.FreeHGlobal(TempFindReplace.lpstrReplaceWith);
						}
						Marshal.FreeHGlobal(FResources.FFindReplacePtr);
						FResources.FFindReplacePtr = IntPtr.Zero;
					}
					throw;
				}
			}
		}
		
		/// <summary>
		/// Metaclass that creates TFindDialog instances through the overridden factory method and
		/// links to the common-dialog metaclass as its parent.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class MetaTFindDialog : TCommonDialog.pz
		{
			public MetaTFindDialog()
			{
				FInstanceTypeHandle = typeof(Elrevia.Vcl.Dialogs.TFindDialog).TypeHandle;
				FClassParent = TCommonDialog.pz.bha;
			}
			
			static MetaTFindDialog()
			{
				Instance = new MetaTFindDialog();
				RuntimeHelpers.RunClassConstructor(typeof(TFindDialog).TypeHandle);
			}
			
			public static MetaTFindDialog Instance;
			
			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				return new TFindDialog(AOwner);
			}
		}
		
		[DefaultValue((short)1)]
		[Browsable(true)]
		public TFindOptions Options
		{
			get { return FOptions; }
			set { FOptions = value; }
		}
		
		[Browsable(false)]
		public int Left
		{
			get { return GetLeft(); }
			set { SetLeft(value); }
		}
		
		[Browsable(false)]
		public TPoint Position
		{
			get { return GetPosition(); }
			[param: In]
			set { SetPosition(value); }
		}
		
		[Browsable(false)]
		public int Top
		{
			get { return GetTop(); }
			set { SetTop(value); }
		}
		
		/// <summary>
		/// Reports the live window's top-left corner while the dialog is open, and the stored
		/// FPosition otherwise.
		/// </summary>
		internal TPoint GetPosition()
		{
			var Result = FPosition;
			if (FResources != null && FResources.FFindHandle != 0u)
			{
				TRect Rect;
				Elrevia.Vcl.Windows.Unit.GetWindowRect(FResources.FFindHandle, out Rect);
				Result = Rect.TopLeft;
			}
			return Result;
		}
		/// <summary>
		/// The other coordinate is read through Top, so while the dialog is open it comes from the
		/// live window.
		/// </summary>
		internal void SetLeft(int Value)
		{
			SetPosition(Elrevia.Vcl.Types.Unit.Point(Value, Top));
		}
		internal void SetPosition([In] TPoint Value)
		{
			// The change test compares against the stored FPosition, and the window is moved only
			// if one is currently open.
			if (FPosition.X != Value.X || FPosition.Y != Value.Y)
			{
				FPosition = Value;
				if (FResources != null && FResources.FFindHandle != 0u)
				{
					Elrevia.Vcl.Windows.Unit.SetWindowPos(FResources.FFindHandle, 0u, Value.X, Value.Y, 0, 0, Elrevia.Vcl.Windows.Unit.SWP_NOACTIVATE | Elrevia.Vcl.Windows.Unit.SWP_NOSIZE | Elrevia.Vcl.Windows.Unit.SWP_NOZORDER);
				}
			}
		}
		internal int GetLeft()
		{
			return Position.X;
		}
		internal int GetTop()
		{
			return Position.Y;
		}
		internal void SetTop(int Value)
		{
			SetPosition(Elrevia.Vcl.Types.Unit.Point(Left, Value));
		}
		
		[Browsable(true)]
		public string FindText
		{
			get { return GetFindText(); }
			[param: In]
			set { SetFindText(value); }
		}
		internal string ReplaceText
		{
			get { return GetReplaceText(); }
			[param: In]
			set { SetReplaceText(value); }
		}
		
		/// <summary>
		/// Holds a single handler: adding one replaces the current handler, and removing clears it
		/// only when the same delegate is passed.
		/// </summary>
		[Browsable(false)]
		internal event TNotifyEvent OnReplace
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnReplace(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if (get_OnReplace() == value) set_OnReplace(null); }
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		internal TNotifyEvent get_OnReplace()
		{
			return FOnReplace;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		internal void set_OnReplace(TNotifyEvent Value)
		{
			FOnReplace = Value;
		}
		
		public event TNotifyEvent OnFind
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnFind(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if (get_OnFind() == value) set_OnFind(null); }
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnFind()
		{
			return FOnFind;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnFind(TNotifyEvent Value)
		{
			FOnFind = Value;
		}
		/// <summary>
		/// Raises OnFind with this dialog as the sender; nothing happens when no handler is set.
		/// </summary>
		protected internal virtual void Find()
		{
			if (FOnFind != null)
			{
				FOnFind(this);
			}
		}
		protected internal virtual void Replace()
		{
			if (FOnReplace != null)
			{
				FOnReplace(this);
			}
		}
		
		/// <summary>
		/// The handle is stored before returning, which is how Execute and the rest of the class
		/// learn that the dialog is open.
		/// </summary>
		protected internal override LongBool LaunchDialog(IntPtr DialogData)
		{
			if (FResources != null)
			{
				FResources.FFindHandle = Elrevia.Vcl.CommDlg.Unit.FindText(DialogData);
				return (LongBool)(-((FResources.FFindHandle != 0) ? 1 : 0));
			}
			else return (LongBool)0;
		}
	}
	
	/// <summary>
	/// Same life cycle as the Find dialog; only the native window created in LaunchDialog differs,
	/// and the replace text and event become public.
	/// </summary>
	public class TReplaceDialog : TFindDialog
	{
		static TReplaceDialog()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
		public TReplaceDialog(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}
		
		protected internal override LongBool LaunchDialog(IntPtr DialogData)
		{
			if (FResources != null)
			{
				// Creates the replace form of the dialog from the same FINDREPLACE block that
				// Execute prepared.
				FResources.FFindHandle = Elrevia.Vcl.CommDlg.Unit.ReplaceText(DialogData);
				return (LongBool)(-((FResources.FFindHandle != 0) ? 1 : 0));
			}
			else return (LongBool)0;
		}
		
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class MetaTReplaceDialog : TFindDialog.MetaTFindDialog
		{
			public MetaTReplaceDialog()
			{
				FInstanceTypeHandle = typeof(Elrevia.Vcl.Dialogs.TReplaceDialog).TypeHandle;
				FClassParent = TFindDialog.MetaTFindDialog.Instance;
			}
			
			static MetaTReplaceDialog()
			{
				Instance = new MetaTReplaceDialog();
				RuntimeHelpers.RunClassConstructor(typeof(TReplaceDialog).TypeHandle);
			}
			
			public new static MetaTReplaceDialog Instance;
			
			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				return new TReplaceDialog(AOwner);
			}
		}
		
		[Browsable(true)]
		public new string ReplaceText
		{
			get { return base.ReplaceText; }
			[param: In]
			set { base.ReplaceText = value; }
		}
		
		/// <summary>
		/// Forwards to the inherited single-handler event, so adding a handler still replaces the
		/// one already set.
		/// </summary>
		public new event TNotifyEvent OnReplace
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnReplace += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnReplace -= value; }
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnReplace()
		{
			return base.get_OnReplace();
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnReplace(TNotifyEvent Value)
		{
			base.set_OnReplace(Value);
		}
	}
}
