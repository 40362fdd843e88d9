/*
 * Handles messages for the window that invokes SelectDirCB while a directory is being chosen. On
 * message 1 it centres that window using the size of the monitor nearest the main form, and sends
 * FDirectory to the window when a start folder was given. On messages 3 or 4 it reads the path
 * carried in lParam and shows it in an error dialog built from the SInvalidPath resource. The
 * nested metaclass builds instances from a directory string.
 */
using System;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;
using Elrevia.Delphi;
namespace Elrevia.Vcl.FileCtrl
{
	internal class TSelectDirCallback 
	{
		#region Fields
		/// <summary>
		/// The start folder passed to the constructor; an empty value skips the selection message.
		/// </summary>
		internal string FDirectory;
		#endregion

		#region Methods

		/// <summary>
		/// Returns 1 only after a validation message (3 or 4) and 0 for every other message. lpData
		/// is never read, so all state comes from FDirectory.
		/// </summary>
		protected internal int SelectDirCB([HWND] uint Wnd, uint uMsg, int lParam, int lpData)
		{
			int vP7 = 0;
			TMonitor lM8 = null;
			if (uMsg == (uint)1)
			{
				lM8 = Elrevia.Vcl.Forms.Unit.Screen.MonitorFromWindow((int)Elrevia.Vcl.Forms.Unit.Application.MainForm.Handle, TMonitorDefaultTo.mdNearest);
				TRect R = new TRect();
				Elrevia.Vcl.Windows.Unit.GetWindowRect(Wnd, out R);
				// With integer division, x is (monitor width − window width) / 2 and y is (monitor
				// height − window height) / 2. For example, a 1920×1080 monitor and a 400×300
				// window give (760, 390).
				Elrevia.Vcl.Windows.Unit.SetWindowPos(Wnd, 0, (lM8.Width - (R.Right - R.Left)) / 2, (lM8.Height - (R.Bottom - R.Top)) / 2, 0, 0, 5);
				if (Elrevia.Delphi.System.Unit.WStrCmp(FDirectory, "") != 0)
				{
					// The message number is chosen by SystemDefaultCharSize: 1127 when characters
					// are two bytes wide, 1126 otherwise.
					if (System.Runtime.InteropServices.Marshal.SystemDefaultCharSize == 2)
					{
						Elrevia.Vcl.Messages.Unit.SendTextMessage(Wnd, 1127, 1, FDirectory);
					}
					else
					{
						Elrevia.Vcl.Messages.Unit.SendTextMessage(Wnd, 1126, 1, FDirectory);
					}
				}
			}
			else if (uMsg == 4 || uMsg == 3)
			{
				System.String S = Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SInvalidPath");
				Object[] dummyArray = new Object[1];
				// lParam is treated as a pointer to the rejected path string, which becomes the
				// only Format argument of the SInvalidPath text.
				dummyArray[0] = System.Runtime.InteropServices.Marshal.PtrToStringAuto(new IntPtr(lParam));
				Elrevia.Vcl.Dialogs.Unit.MessageDlg(Elrevia.Vcl.SysUtils.Unit.Format(S, dummyArray), TMsgDlgType.mtError, TMsgDlgButtons.mbOK, 0);
				vP7 = 1;
			}

			return vP7;
		}

		#region Construction destruction

		public TSelectDirCallback([System.Runtime.InteropServices.In] string ADirectory)
		{
			var _gsSelf = this;
			_gsSelf.FDirectory = ADirectory;
		}
		static TSelectDirCallback()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		#endregion

		#endregion

		#region Nested types

		[CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		protected internal class MetaTSelectDirCallback : ClassReference
		{
			public static TSelectDirCallback.MetaTSelectDirCallback Instance;
			public MetaTSelectDirCallback()
			{
				FInstanceTypeHandle = typeof(TSelectDirCallback).TypeHandle;
			}

			static MetaTSelectDirCallback()
			{
				Instance = new TSelectDirCallback.MetaTSelectDirCallback();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSelectDirCallback).TypeHandle);
			}

			public virtual object __n44d8890f883820620ec58307([System.Runtime.InteropServices.In] string ADirectory)
			{
				return new TSelectDirCallback(ADirectory);
			}
		}
		#endregion
	}
}
