/*
 * Declares Windows MCI (Media Control Interface) parameter blocks as value types for sequencer
 * settings and for animation and overlay commands. The open, window, save and load blocks each
 * come in three variants that differ only in how their string fields are marshalled. The plain
 * variant uses CharSet.Auto with LPTStr, the A variant uses LPStr (ANSI), and the W variant uses
 * CharSet.Unicode with LPTStr. Every struct has a static constructor that makes Unit's type
 * initializer run before the struct is first used. Window handles, device IDs and callbacks are
 * all stored as 32-bit uint fields.
 */
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Graphics;
using Elrevia.Delphi.System;

namespace Elrevia.Vcl.MMSystem
{
	/// <summary>
	/// Holds only uint fields and no strings, so it needs no string conversion during marshalling.
	/// </summary>
	public struct tagMCI_SEQ_SET_PARMS
	{
		public uint dwCallback;
		public uint dwTimeFormat;
		public uint dwAudio;
		public uint dwTempo;
		public uint dwPort;
		public uint dwSlave;
		public uint dwMaster;
		public uint dwOffset;

		/// <summary>
		/// RunClassConstructor runs Unit's static constructor if it has not run yet and does
		/// nothing otherwise, so touching any of these structs first initializes the Unit class.
		/// </summary>
		static tagMCI_SEQ_SET_PARMS()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
	}

	/// <summary>
	/// With CharSet.Auto, the marshaller chooses the character width from the platform.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
	public struct tagMCI_ANIM_OPEN_PARMS
	{
		public uint dwCallback;
		public uint wDeviceID;
		/// <summary>
		/// LPTStr marshals each string as a pointer to a null-terminated, platform-width copy, so
		/// these fields are pointers in the native layout rather than inline characters.
		/// </summary>
		[MarshalAs(UnmanagedType.LPTStr)] public string lpstrDeviceType;
		[MarshalAs(UnmanagedType.LPTStr)] public string lpstrElementName;
		[MarshalAs(UnmanagedType.LPTStr)] public string lpstrAlias;
		public uint dwStyle;
		public uint hWndParent;

		static tagMCI_ANIM_OPEN_PARMS()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
	}

	/// <summary>
	/// Carries no StructLayout attribute, so CharSet stays at the default; LPStr makes the strings
	/// marshal as ANSI text.
	/// </summary>
	public struct tagMCI_ANIM_OPEN_PARMSA
	{
		public uint dwCallback;
		public uint wDeviceID;
		[MarshalAs(UnmanagedType.LPStr)] public string lpstrDeviceType;
		[MarshalAs(UnmanagedType.LPStr)] public string lpstrElementName;
		[MarshalAs(UnmanagedType.LPStr)] public string lpstrAlias;
		public uint dwStyle;
		public uint hWndParent;

		static tagMCI_ANIM_OPEN_PARMSA()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
	}

	/// <summary>
	/// This is the wide-character twin of tagMCI_ANIM_OPEN_PARMS, with the same field order and
	/// widths, so only the string encoding differs.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
	public struct tagMCI_ANIM_OPEN_PARMSW
	{
		public uint dwCallback;
		public uint wDeviceID;
		[MarshalAs(UnmanagedType.LPTStr)] public string lpstrDeviceType;
		[MarshalAs(UnmanagedType.LPTStr)] public string lpstrElementName;
		[MarshalAs(UnmanagedType.LPTStr)] public string lpstrAlias;
		public uint dwStyle;
		public uint hWndParent;

		static tagMCI_ANIM_OPEN_PARMSW()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
	}

	/// <summary>
	/// All four fields are plain uints that are passed to the native side unchanged.
	/// </summary>
	public struct tagMCI_ANIM_PLAY_PARMS
	{
		public uint dwCallback;
		public uint dwFrom;
		public uint dwTo;
		public uint dwSpeed;

		static tagMCI_ANIM_PLAY_PARMS()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
	}

	/// <summary>
	/// rc is a TRect value stored inline, so its coordinates sit between dwCallback and hDC in the
	/// native layout.
	/// </summary>
	public struct tagMCI_ANIM_UPDATE_PARMS
	{
		public uint dwCallback;
		public TRect rc;
		public uint hDC;

		static tagMCI_ANIM_UPDATE_PARMS()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
	}

	/// <summary>
	/// The overlay open block has the same field layout as the animation open block, and its three
	/// character-set variants follow the same pattern.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
	public struct tagMCI_OVLY_OPEN_PARMS
	{
		public uint dwCallback;
		public uint wDeviceID;
		[MarshalAs(UnmanagedType.LPTStr)] public string lpstrDeviceType;
		[MarshalAs(UnmanagedType.LPTStr)] public string lpstrElementName;
		[MarshalAs(UnmanagedType.LPTStr)] public string lpstrAlias;
		public uint dwStyle;
		public uint hWndParent;

		static tagMCI_OVLY_OPEN_PARMS()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
	}

	public struct tagMCI_OVLY_OPEN_PARMSA
	{
		public uint dwCallback;
		public uint wDeviceID;
		[MarshalAs(UnmanagedType.LPStr)] public string lpstrDeviceType;
		[MarshalAs(UnmanagedType.LPStr)] public string lpstrElementName;
		[MarshalAs(UnmanagedType.LPStr)] public string lpstrAlias;
		public uint dwStyle;
		public uint hWndParent;

		static tagMCI_OVLY_OPEN_PARMSA()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
	}

	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
	public struct tagMCI_OVLY_OPEN_PARMSW
	{
		public uint dwCallback;
		public uint wDeviceID;
		[MarshalAs(UnmanagedType.LPTStr)] public string lpstrDeviceType;
		[MarshalAs(UnmanagedType.LPTStr)] public string lpstrElementName;
		[MarshalAs(UnmanagedType.LPTStr)] public string lpstrAlias;
		public uint dwStyle;
		public uint hWndParent;

		static tagMCI_OVLY_OPEN_PARMSW()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
	}

	/// <summary>
	/// The window block puts its string pointer last, after the handle and show-command fields.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
	public struct tagMCI_OVLY_WINDOW_PARMS
	{
		public uint dwCallback;
		/// <summary>
		/// The window handle is held as a 32-bit uint, like hWndParent in the open blocks.
		/// </summary>
		public uint WHandle;
		public uint nCmdShow;
		[MarshalAs(UnmanagedType.LPTStr)] public string lpstrText;

		static tagMCI_OVLY_WINDOW_PARMS()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
	}

	public struct tagMCI_OVLY_WINDOW_PARMSA
	{
		public uint dwCallback;
		public uint WHandle;
		public uint nCmdShow;
		[MarshalAs(UnmanagedType.LPStr)] public string lpstrText;

		static tagMCI_OVLY_WINDOW_PARMSA()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
	}

	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
	public struct tagMCI_OVLY_WINDOW_PARMSW
	{
		public uint dwCallback;
		public uint WHandle;
		public uint nCmdShow;
		[MarshalAs(UnmanagedType.LPTStr)] public string lpstrText;

		static tagMCI_OVLY_WINDOW_PARMSW()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
	}

	/// <summary>
	/// This block has no strings, so there is only one variant, with an inline rectangle after the
	/// callback.
	/// </summary>
	public struct tagMCI_OVLY_RECT_PARMS
	{
		public uint dwCallback;
		public TRect rc;

		static tagMCI_OVLY_RECT_PARMS()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
	}

	/// <summary>
	/// The field order is callback, then a file-name pointer, then an inline TRect, and the A and W
	/// variants keep this order.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
	public struct tagMCI_OVLY_SAVE_PARMS
	{
		public uint dwCallback;
		[MarshalAs(UnmanagedType.LPTStr)] public string lpfilename;
		public TRect rc;

		static tagMCI_OVLY_SAVE_PARMS()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
	}

	public struct tagMCI_OVLY_SAVE_PARMSA
	{
		public uint dwCallback;
		[MarshalAs(UnmanagedType.LPStr)] public string lpfilename;
		public TRect rc;

		static tagMCI_OVLY_SAVE_PARMSA()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
	}

	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
	public struct tagMCI_OVLY_SAVE_PARMSW
	{
		public uint dwCallback;
		[MarshalAs(UnmanagedType.LPTStr)] public string lpfilename;
		public TRect rc;

		static tagMCI_OVLY_SAVE_PARMSW()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
	}

	/// <summary>
	/// The load block has exactly the same layout as the save block, so the two are told apart only
	/// by the command they are sent with.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
	public struct tagMCI_OVLY_LOAD_PARMS
	{
		public uint dwCallback;
		[MarshalAs(UnmanagedType.LPTStr)] public string lpfilename;
		public TRect rc;

		static tagMCI_OVLY_LOAD_PARMS()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
	}

	public struct tagMCI_OVLY_LOAD_PARMSA
	{
		public uint dwCallback;
		[MarshalAs(UnmanagedType.LPStr)] public string lpfilename;
		public TRect rc;

		static tagMCI_OVLY_LOAD_PARMSA()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
	}

	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
	public struct tagMCI_OVLY_LOAD_PARMSW
	{
		public uint dwCallback;
		[MarshalAs(UnmanagedType.LPTStr)] public string lpfilename;
		public TRect rc;

		static tagMCI_OVLY_LOAD_PARMSW()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
	}
}
