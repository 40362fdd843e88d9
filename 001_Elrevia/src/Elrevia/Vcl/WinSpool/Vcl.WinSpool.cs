/*
 * Declares print-spooler interop structures for monitor, data-type, printer-default, notification
 * and provider records. Monitor and provider records come in Auto, A and W forms. The A forms
 * carry no StructLayout attribute and mark their strings LPStr. The notification records hold
 * counts and raw IntPtr fields instead of marshalled arrays, so their data must be read from
 * unmanaged memory separately.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.WinSpool {
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct _MONITOR_INFO_2
	{
		[MarshalAs(UnmanagedType.LPTStr)]
		public string pName;
		[MarshalAs(UnmanagedType.LPTStr)]
		public string pEnvironment;
		[MarshalAs(UnmanagedType.LPTStr)]
		public string pDLLName;
	}
	
	/// <summary>
	/// No StructLayout attribute, so the default Sequential layout and ANSI character set apply and
	/// the LPStr fields marshal as ANSI strings, matching the A suffix.
	/// </summary>
	public struct _MONITOR_INFO_2A
	{
		[MarshalAs(UnmanagedType.LPStr)]
		public string pName;
		[MarshalAs(UnmanagedType.LPStr)]
		public string pEnvironment;
		[MarshalAs(UnmanagedType.LPStr)]
		public string pDLLName;
	}
	
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct _MONITOR_INFO_2W
	{
		[MarshalAs(UnmanagedType.LPTStr)]
		public string pName;
		[MarshalAs(UnmanagedType.LPTStr)]
		public string pEnvironment;
		[MarshalAs(UnmanagedType.LPTStr)]
		public string pDLLName;
	}
	
	/// <summary>
	/// Holds a single ANSI string pointer under the default sequential layout.
	/// </summary>
	public struct _DATATYPES_INFO_1A
	{
		[MarshalAs(UnmanagedType.LPStr)]
		public string pName;
	}
	
	public struct _PRINTER_DEFAULTSA
	{
		[MarshalAs(UnmanagedType.LPStr)]
		public string pDatatype;
		/// <summary>
		/// Left as a raw IntPtr, so callers must supply or read the device-mode block themselves.
		/// </summary>
		public IntPtr pDevMode;
		public uint DesiredAccess;
	}
	
	public struct _PRINTER_NOTIFY_OPTIONS_TYPE
	{
		public ushort wType;
		public ushort Reserved0;
		public uint Reserved1;
		public uint Reserved2;
		public uint Count;
		/// <summary>
		/// A raw pointer, so whatever it points to is not marshalled with the struct.
		/// </summary>
		public IntPtr pFields;
	}
	
	public struct _PRINTER_NOTIFY_OPTIONS
	{
		public uint Version;
		public uint Flags;
		public uint Count;
		public IntPtr pTypes;
	}
	
	public struct _PRINTER_NOTIFY_INFO_DATA
	{
		public ushort wType;
		public ushort Field;
		public uint Reserved;
		public uint Id;
		public di NotifyData;
	}
	
	public struct _PRINTER_NOTIFY_INFO
	{
		public uint Version;
		public uint Flags;
		public uint Count;
		/// <summary>
		/// A raw pointer, so the records it refers to must be read separately, for example with
		/// Marshal.PtrToStructure.
		/// </summary>
		public IntPtr aData;
	}
	
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct _PROVIDOR_INFO_1
	{
		[MarshalAs(UnmanagedType.LPTStr)]
		public string pName;
		[MarshalAs(UnmanagedType.LPTStr)]
		public string pEnvironment;
		[MarshalAs(UnmanagedType.LPTStr)]
		public string pDLLName;
	}
	
	/// <summary>
	/// Has the same fields and settings as _MONITOR_INFO_2A, so its strings marshal as ANSI.
	/// </summary>
	public struct _PROVIDOR_INFO_1A
	{
		[MarshalAs(UnmanagedType.LPStr)]
		public string pName;
		[MarshalAs(UnmanagedType.LPStr)]
		public string pEnvironment;
		[MarshalAs(UnmanagedType.LPStr)]
		public string pDLLName;
	}
	
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct _PROVIDOR_INFO_1W
	{
		[MarshalAs(UnmanagedType.LPTStr)]
		public string pName;
		[MarshalAs(UnmanagedType.LPTStr)]
		public string pEnvironment;
		[MarshalAs(UnmanagedType.LPTStr)]
		public string pDLLName;
	}
}
