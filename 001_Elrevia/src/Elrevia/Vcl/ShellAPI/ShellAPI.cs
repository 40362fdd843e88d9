/*
 * Declares interop structures for Windows shell calls: drag info, app-bar data, file operations,
 * name mappings and notification-icon data. Most come in three forms: one with CharSet.Auto, an A
 * form and a W form with CharSet.Unicode. The A forms have no StructLayout attribute, so the
 * default sequential layout and ANSI character set apply. Window and icon handles are held as
 * uint.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.ShellAPI {
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct _DRAGINFO
	{
		public uint uSize;
		public TPoint pt;
		public LongBool fNC;
		[MarshalAs(UnmanagedType.LPTStr)]
		public string lpFileList;
		public uint grfKeyState;
	}
	
	/// <summary>
	/// Has the same fields as _DRAGINFO but no StructLayout, so the default sequential, ANSI
	/// settings apply.
	/// </summary>
	public struct _DRAGINFOA
	{
		public uint uSize;
		public TPoint pt;
		public LongBool fNC;
		[MarshalAs(UnmanagedType.LPTStr)]
		public string lpFileList;
		public uint grfKeyState;
	}
	
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct _DRAGINFOW
	{
		public uint uSize;
		public TPoint pt;
		public LongBool fNC;
		[MarshalAs(UnmanagedType.LPTStr)]
		public string lpFileList;
		public uint grfKeyState;
	}
	
	/// <summary>
	/// Has no string fields, so its character set does not affect its layout.
	/// </summary>
	public struct _AppBarData
	{
		public uint cbSize;
		public uint hWnd;
		public uint uCallbackMessage;
		public uint uEdge;
		public TRect rc;
		public int lParam;
	}
	
	/// <summary>
	/// With Pack = 1 there is no padding, so the two-byte fFlags is followed directly by
	/// fAnyOperationsAborted.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
	public struct _SHFILEOPSTRUCT
	{
		public uint Wnd;
		public uint wFunc;
		[MarshalAs(UnmanagedType.LPTStr)]
		public string pFrom;
		[MarshalAs(UnmanagedType.LPTStr)]
		public string pTo;
		public ushort fFlags;
		public LongBool fAnyOperationsAborted;
		/// <summary>
		/// An IntPtr, so this field is 4 or 8 bytes depending on the process, unlike the uint
		/// handle fields.
		/// </summary>
		public IntPtr hNameMappings;
		[MarshalAs(UnmanagedType.LPTStr)]
		public string lpszProgressTitle;
	}
	
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct _SHFILEOPSTRUCTA
	{
		public uint Wnd;
		public uint wFunc;
		[MarshalAs(UnmanagedType.LPTStr)]
		public string pFrom;
		[MarshalAs(UnmanagedType.LPTStr)]
		public string pTo;
		public ushort fFlags;
		public LongBool fAnyOperationsAborted;
		public IntPtr hNameMappings;
		[MarshalAs(UnmanagedType.LPTStr)]
		public string lpszProgressTitle;
	}
	
	[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
	public struct _SHFILEOPSTRUCTW
	{
		public uint Wnd;
		public uint wFunc;
		[MarshalAs(UnmanagedType.LPTStr)]
		public string pFrom;
		[MarshalAs(UnmanagedType.LPTStr)]
		public string pTo;
		public ushort fFlags;
		public LongBool fAnyOperationsAborted;
		public IntPtr hNameMappings;
		[MarshalAs(UnmanagedType.LPTStr)]
		public string lpszProgressTitle;
	}
	
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct _SHNAMEMAPPING
	{
		[MarshalAs(UnmanagedType.LPTStr)]
		public string pszOldPath;
		[MarshalAs(UnmanagedType.LPTStr)]
		public string pszNewPath;
		public int cchOldPath;
		public int cchNewPath;
	}
	
	public struct _SHNAMEMAPPINGA
	{
		[MarshalAs(UnmanagedType.LPTStr)]
		public string pszOldPath;
		[MarshalAs(UnmanagedType.LPTStr)]
		public string pszNewPath;
		public int cchOldPath;
		public int cchNewPath;
	}
	
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct _SHNAMEMAPPINGW
	{
		[MarshalAs(UnmanagedType.LPTStr)]
		public string pszOldPath;
		[MarshalAs(UnmanagedType.LPTStr)]
		public string pszNewPath;
		public int cchOldPath;
		public int cchNewPath;
	}
	
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct _NOTIFYICONDATA
	{
		public uint cbSize;
		public uint Wnd;
		public uint uID;
		public uint uFlags;
		public uint uCallbackMessage;
		public uint hIcon;
		/// <summary>
		/// ByValTStr embeds the tip inside the struct as a fixed 64-character array, using the
		/// struct's character set. A longer string is cut short, leaving room for the terminator.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
		public string szTip;
	}
	
	public struct _NOTIFYICONDATAA
	{
		public uint cbSize;
		public uint Wnd;
		public uint uID;
		public uint uFlags;
		public uint uCallbackMessage;
		public uint hIcon;
		/// <summary>
		/// This struct uses the default ANSI set, so the embedded tip takes 64 bytes.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
		public string szTip;
	}
	
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct _NOTIFYICONDATAW
	{
		public uint cbSize;
		public uint Wnd;
		public uint uID;
		public uint uFlags;
		public uint uCallbackMessage;
		public uint hIcon;
		/// <summary>
		/// With CharSet.Unicode the embedded tip takes 64 UTF-16 characters, which is 128 bytes.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
		public string szTip;
	}
}
