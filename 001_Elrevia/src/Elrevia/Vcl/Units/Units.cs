/*
 * Groups several static unit classes that each prepare shared state for other code. Every static
 * constructor here forces the static constructors of the types it depends on through
 * RunClassConstructor and then calls InitializeUnit, so dependencies are initialized first. Mapi
 * probes once for a mail library and guards calls into it. ExtDlgs loads encoding display names
 * from resources. Clipbrd registers two clipboard formats and hands out one lazily created shared
 * clipboard. Tabs holds paired bitmap-name and size tables plus a sort comparer.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Clipbrd;
using Elrevia.CrossVCL.Themes;


namespace Elrevia.Vcl.Units
{
	internal class Mapi
	{
		/// <summary>
		/// Set only by InitMapi. It stays false when any registry, profile or load check fails.
		/// </summary>
		internal static bool MAPIAvailable;

		/// <summary>
		/// Raw predefined-key handle and access mask passed straight to RegOpenKeyEx.
		/// </summary>
		private const uint HKEY_LOCAL_MACHINE = 0x80000002;
		private const uint KEY_READ = 0x00020019;

#region External methods
		/// <summary>
		/// Direct import of the mail function. Callers go through MapiSendMail so that availability
		/// is checked before this import is ever bound.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("MAPI32.DLL", EntryPoint="MapiSendMail", CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
		[System.Security.SuppressUnmanagedCodeSecurityAttribute()]
		internal static extern uint _MapiSendMail(uint lhSession, uint ulUIParam, [System.Runtime.InteropServices.In()] ref MapiMessage lpMessage, uint flFlags, uint ulReserved);
#endregion

		static Mapi()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Windows).TypeHandle);
			InitializeUnit();
		}

		/// <summary>
		/// Probes at most once per process. Systems newer than 3.51 are checked through a registry
		/// value, and older ones through a profile entry. A positive check is then confirmed by
		/// loading the library.
		/// </summary>
		internal static unsafe void InitMapi()
		{
			_OSVERSIONINFO v = new _OSVERSIONINFO();
			if (Elrevia.Vcl.b.Vcl.fy.MAPIChecked)
			{
				return;
			}
			// The flag is set before any probing, so every early return below still counts as
			// checked. Later calls return at once, even when the mail library was not found.
			Elrevia.Vcl.b.Vcl.fy.MAPIChecked = true;
			int m = 0;
			// GetVersionEx needs the structure size filled in before the call.
			v.dwOSVersionInfoSize = (uint)sizeof(_OSVERSIONINFO);
			Windows.GetVersionEx(ref v);
			// For example, 4.0 takes the registry branch. Both 3.51 and 3.10 fall to the profile
			// branch, because the minor version must exceed 51 only when the major version is 3.
			if ((v.dwMajorVersion > 3) || ((v.dwMajorVersion == 3) && (v.dwMinorVersion > 51)))
			{
				uint j;
				// w tells RegQueryValueEx the buffer capacity and receives the number of bytes
				// written. sizeof(IntPtr) is 4 or 8, so it never exceeds the 8-byte buffer s.
				uint w = (uint)sizeof(IntPtr);
				if (Windows.RegOpenKeyEx(HKEY_LOCAL_MACHINE,
					@"SOFTWARE\Microsoft\Windows Messaging Subsystem", 0, KEY_READ,
					out j) != 0)
				{
					return;
				}
				uint k;
				global::System.Byte[] s = new byte[8];
				bool failed = Windows.RegQueryValueEx(j, "MAPI", IntPtr.Zero, out k, s, ref w) != 0;
				// The key is closed before the result is tested, so it is released on both the
				// success and the failure path.
				Windows.RegCloseKey(j);
				if (failed)
				{
					return;
				}
				// The value must be the single character '1' (code 49) followed by a terminating
				// zero byte. Anything else, such as "0" or "10", leaves MAPIAvailable false.
				if ((s[0] != 49) || (s[1] != 0))
				{
					return;
				}
			}
			else
			{
				// On older systems a zero or missing Mail/MAPI profile entry means no mail
				// support.
				if (Windows.GetProfileInt("Mail", "MAPI", 0) == 0)
				{
					return;
				}
			}
			try
			{
				// The library is loaded only to prove it can be found, and finally releases it
				// again. The DllImport on _MapiSendMail loads it separately when that import is
				// first called.
				m = Windows.LoadLibrary("MAPI32.DLL");
				MAPIAvailable = m != 0;
			}
			finally
			{
				Windows.FreeLibrary(m);
			}
		}

		/// <summary>
		/// Runs the one-time probe before each send. When the probe failed, it returns 1 without
		/// touching the library.
		/// </summary>
		internal static uint MapiSendMail(uint lhSession, uint ulUIParam, [System.Runtime.InteropServices.In()] MapiMessage lpMessage, uint flFlags, uint ulReserved)
		{
			InitMapi();
			uint h;
			if (MAPIAvailable)
			{
				h = _MapiSendMail(lhSession, ulUIParam, ref lpMessage, flFlags, ulReserved);
			}
			else
			{
				h = 1;
			}
			return h;
		}

		internal static void InitializeUnit()
		{
		}
	}
}


namespace Elrevia.Vcl.Units
{
	public class ExtDlgs
	{
		/// <summary>
		/// Six names in the fixed order ANSI, ASCII, Unicode, big-endian, UTF-8, UTF-7. Code that
		/// indexes this array depends on that order.
		/// </summary>
		public static readonly string[] DefaultEncodingNames;

		/// <summary>
		/// The names are loaded and assigned before the dependent types' constructors run.
		/// </summary>
		static ExtDlgs()
		{
			string[] v = new string[6];
			v[0] = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Consts), "Elrevia.Vcl.Consts:SANSIEncoding");
			v[1] = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Consts), "Elrevia.Vcl.Consts:SASCIIEncoding");
			v[2] = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Consts), "Elrevia.Vcl.Consts:SUnicodeEncoding");
			v[3] = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Consts), "Elrevia.Vcl.Consts:SBigEndianEncoding");
			v[4] = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Consts), "Elrevia.Vcl.Consts:SUTF8Encoding");
			v[5] = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Consts), "Elrevia.Vcl.Consts:SUTF7Encoding");
			DefaultEncodingNames = v;
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Messages).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Windows).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.SysUtils.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Controls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.stdctrls.StdCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Graphics.Graphics).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.extctrls.ExtCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Buttons.Buttons).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.dialogs.Dialogs).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Consts.Consts).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Math.Math).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Forms).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Commdlg.CommDlg).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.dlgs.Dlgs).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Types).TypeHandle);
			InitializeUnit();
		}

		public static void InitializeUnit()
		{
		}
	}

	public class Clipbrd
	{
		public static ushort CF_PICTURE;
		public static ushort CF_COMPONENT;
		/// <summary>
		/// Backing field for the shared clipboard. Null means the next Clipboard() call creates a
		/// new instance.
		/// </summary>
		internal static Elrevia.Vcl.Clipbrd.TClipboard FClipboard;

		static Clipbrd()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Windows).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Messages).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Graphics.Graphics).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.SysUtils.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Forms).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Consts.Consts).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.dialogs.WinUtils).TypeHandle);
			InitializeUnit();
		}

		/// <summary>
		/// Creates the instance on first use and returns the same object after that.
		/// </summary>
		public static Elrevia.Vcl.Clipbrd.TClipboard Clipboard()
		{
			if ((object)FClipboard == null)
			{
				FClipboard = new Elrevia.Vcl.Clipbrd.TClipboard();
			}
			Elrevia.Vcl.Clipbrd.TClipboard x = FClipboard;
			return x;
		}

		/// <summary>
		/// Swaps in NewClipboard and returns the previous instance without disposing it. Passing
		/// null makes the next Clipboard() call build a fresh one.
		/// </summary>
		public static Elrevia.Vcl.Clipbrd.TClipboard SetClipboard(Elrevia.Vcl.Clipbrd.TClipboard NewClipboard)
		{
			Elrevia.Vcl.Clipbrd.TClipboard x = FClipboard;
			FClipboard = NewClipboard;
			return x;
		}

		public static void InitializeUnit()
		{
			// Registering by name returns the same identifier for the same string in every
			// process. Registered identifiers fall in the 0xC000–0xFFFF range, so the ushort cast
			// keeps the value intact.
			CF_PICTURE = (ushort)Windows.RegisterClipboardFormat("Delphi Picture");
			CF_COMPONENT = (ushort)Windows.RegisterClipboardFormat("Delphi Component");
			// No clipboard object exists until Clipboard() is first called.
			FClipboard = null;
		}
	}
}


namespace Elrevia.Vcl.Units
{
	public class Tabs
	{
		/// <summary>
		/// In each table, entry 0 is the left/right variant and entry 1 is the up/down variant. All
		/// eight tables share that index, so a change to one must keep the others in step.
		/// </summary>
		internal static readonly string[] cLeftOrient = new string[]{"SBLEFT", "SBUP"};
		internal static readonly string[] cLeftDnOrient = new string[]{"SBLEFTDN", "SBUPDN"};
		internal static readonly string[] cLeftDisOrient = new string[]{"SBLEFTDIS", "SBUPDIS"};
		internal static readonly string[] cRightOrient = new string[]{"SBRIGHT", "SBDOWN"};
		internal static readonly string[] cRightDnOrient = new string[]{"SBRIGHTDN", "SBDOWNDN"};
		internal static readonly string[] cRightDisOrient = new string[]{"SBRIGHTDIS", "SBDOWNDIS"};
		internal static readonly int[] cWidthSize = new int[]{24, 26};
		internal static readonly int[] cHeightSize = new int[]{13, 12};

		static Tabs()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Windows).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Graphics.Graphics).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Forms).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Controls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Messages).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Imglist.ImgList).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Comctrls.ComCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.extctrls.ExtCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Types).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.menus.Menus).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.SysUtils.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Math.Math).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.CrossVCL.Themes.Themes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.CrossVCL.Themes.GraphUtil).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Consts.Consts).TypeHandle);
			InitializeUnit();
		}

		/// <summary>
		/// Sorts by descending Size by subtracting the first item's size from the second's. For
		/// example, sizes 10 and 30 give 30 − 10 = 20, which is positive, so the size-30 item sorts
		/// first. Equal sizes return 0.
		/// </summary>
		internal static int TabPosCompare(object Item1, object Item2)
		{
			int j;
			TTabPos h = (TTabPos)Item1;
			j = ((TTabPos)Item2).Size - h.Size;
			return j;
		}

		public static void InitializeUnit()
		{
		}
	}
}
