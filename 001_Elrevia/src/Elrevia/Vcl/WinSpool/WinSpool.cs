/*
 * Declares managed copies of the Windows print spooler's PRINTER_INFO and JOB_INFO records so they
 * can be marshalled to and from native spooler calls. Several come in up to three forms: an
 * unsuffixed one with CharSet.Auto, an A form whose strings marshal as ANSI, and a W form with
 * CharSet.Unicode. The marshalled layout is sequential, so field order and field types must match
 * the native record exactly. Each static constructor runs Unit's class constructor so that unit's
 * statics are initialized before any of these types is first used.
 */
using Elrevia.Delphi;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.WinSpool {
	/// <summary>
	/// CharSet.Auto resolves to Unicode on Windows, and LPTStr strings are wide there too, so on
	/// Windows this form marshals like the W form.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	public struct _PRINTER_INFO_1 {
		/// <summary>
		/// Flags comes first to match the native order; moving it would shift the offset of every
		/// string pointer that follows.
		/// </summary>
		public uint Flags;
		/// <summary>
		/// Each string field is a native pointer; when data is marshalled into managed code the
		/// text is copied into a managed string, and a null pointer becomes null.
		/// </summary>
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
		public string pDescription;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
		public string pName;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
		public string pComment;
		/// <summary>
		/// This only triggers Unit's initialization on first use of the struct's statics; static
		/// members take no space in the marshalled layout.
		/// </summary>
		static _PRINTER_INFO_1() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }
	}
	
	/// <summary>
	/// This has no StructLayout attribute, so it takes the default sequential layout with ANSI
	/// strings; LPStr on its fields keeps them ANSI, matching the A suffix.
	/// </summary>
	public struct _PRINTER_INFO_1A {
		/// <summary>
		/// Uses the same fields in the same order as _PRINTER_INFO_1, so all three forms share one
		/// native shape and differ only in string encoding.
		/// </summary>
		public uint Flags;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
		public string pDescription;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
		public string pName;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
		public string pComment;
		static _PRINTER_INFO_1A() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }
	}
	
	/// <summary>
	/// CharSet.Unicode fixes this form to wide characters, and the LPTStr on each string is also
	/// wide on Windows.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
	public struct _PRINTER_INFO_1W {
		public uint Flags;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
		public string pDescription;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
		public string pName;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
		public string pComment;
		static _PRINTER_INFO_1W() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }
	}
	
	/// <summary>
	/// Eleven strings and two raw pointers come before eight uint fields. pDevMode sits between
	/// pLocation and pSepFile, and pSecurityDescriptor follows pParameters; that order must match
	/// the native record.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	public struct _PRINTER_INFO_2 {
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
		public string pServerName;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
		public string pPrinterName;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
		public string pShareName;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
		public string pPortName;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
		public string pDriverName;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
		public string pComment;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
		public string pLocation;
		/// <summary>
		/// Kept as IntPtr so the device-mode block is not marshalled. It is only meaningful while
		/// the native memory it came from is still allocated, and reading it needs a separate copy
		/// from that memory.
		/// </summary>
		public System.IntPtr pDevMode;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
		public string pSepFile;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
		public string pPrintProcessor;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
		public string pDatatype;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
		public string pParameters;
		/// <summary>
		/// Also kept raw, because a security descriptor has variable length and so is passed on as
		/// a pointer rather than copied.
		/// </summary>
		public System.IntPtr pSecurityDescriptor;
		/// <summary>
		/// The remaining fields are plain 32-bit values copied unchanged. Attributes and Status
		/// hold bit flags whose meanings come from the spooler.
		/// </summary>
		public uint Attributes;
		public uint Priority;
		public uint DefaultPriority;
		public uint StartTime;
		public uint UntilTime;
		public uint Status;
		/// <summary>
		/// cJobs is whatever count the spooler reported at the time of the call; the struct is a
		/// snapshot and does not update.
		/// </summary>
		public uint cJobs;
		public uint AveragePPM;
		static _PRINTER_INFO_2() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }
	}
	
	/// <summary>
	/// ANSI form laid out like _PRINTER_INFO_1A, with default sequential layout and LPStr on each
	/// string, in the same field order as _PRINTER_INFO_2.
	/// </summary>
	public struct _PRINTER_INFO_2A {
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
		public string pServerName;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
		public string pPrinterName;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
		public string pShareName;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
		public string pPortName;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
		public string pDriverName;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
		public string pComment;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
		public string pLocation;
		/// <summary>
		/// Pointer fields take 4 or 8 bytes depending on process bitness, so the offsets of every
		/// later field differ between 32- and 64-bit processes.
		/// </summary>
		public System.IntPtr pDevMode;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
		public string pSepFile;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
		public string pPrintProcessor;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
		public string pDatatype;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
		public string pParameters;
		public System.IntPtr pSecurityDescriptor;
		public uint Attributes;
		public uint Priority;
		public uint DefaultPriority;
		public uint StartTime;
		public uint UntilTime;
		public uint Status;
		public uint cJobs;
		public uint AveragePPM;
		static _PRINTER_INFO_2A() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }
	}
	
	/// <summary>
	/// Wide form with the same field order as _PRINTER_INFO_2; the struct-level CharSet.Unicode
	/// keeps the whole record wide.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
	public struct _PRINTER_INFO_2W {
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
		public string pServerName;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
		public string pPrinterName;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
		public string pShareName;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
		public string pPortName;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
		public string pDriverName;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
		public string pComment;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
		public string pLocation;
		public System.IntPtr pDevMode;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
		public string pSepFile;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
		public string pPrintProcessor;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
		public string pDatatype;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
		public string pParameters;
		public System.IntPtr pSecurityDescriptor;
		public uint Attributes;
		public uint Priority;
		public uint DefaultPriority;
		public uint StartTime;
		public uint UntilTime;
		public uint Status;
		public uint cJobs;
		public uint AveragePPM;
		static _PRINTER_INFO_2W() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }
	}
	
	/// <summary>
	/// Holds a single pointer and no strings, so the character set does not affect it and one form
	/// serves both ANSI and wide calls.
	/// </summary>
	public struct _PRINTER_INFO_3 {
		public System.IntPtr pSecurityDescriptor;
		static _PRINTER_INFO_3() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }
	}
	
	/// <summary>
	/// Short printer record holding only name, server and attributes; this is the ANSI form, with
	/// LPStr strings and the default layout.
	/// </summary>
	public struct _PRINTER_INFO_4A {
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
		public string pPrinterName;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
		public string pServerName;
		public uint Attributes;
		static _PRINTER_INFO_4A() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }
	}
	
	/// <summary>
	/// Wide form of the short record, with the same three fields in the same order as
	/// _PRINTER_INFO_4A.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
	public struct _PRINTER_INFO_4W {
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
		public string pPrinterName;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
		public string pServerName;
		public uint Attributes;
		static _PRINTER_INFO_4W() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }
	}
	
	/// <summary>
	/// Adds a port name and two timeout values to the printer name. The timeouts are unsigned
	/// 32-bit values copied unchanged, so none can be negative.
	/// </summary>
	public struct _PRINTER_INFO_5A {
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
		public string pPrinterName;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
		public string pPortName;
		public uint Attributes;
		public uint DeviceNotSelectedTimeout;
		public uint TransmissionRetryTimeout;
		static _PRINTER_INFO_5A() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }
	}
	
	/// <summary>
	/// Wide form of _PRINTER_INFO_5A; the field order must stay identical so the two timeouts land
	/// at the same relative position after the strings.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
	public struct _PRINTER_INFO_5W {
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
		public string pPrinterName;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
		public string pPortName;
		public uint Attributes;
		public uint DeviceNotSelectedTimeout;
		public uint TransmissionRetryTimeout;
		static _PRINTER_INFO_5W() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }
	}
	
	/// <summary>
	/// Carries only a status word, and with no strings it needs no character-set forms.
	/// </summary>
	public struct _PRINTER_INFO_6 {
		public uint dwStatus;
		static _PRINTER_INFO_6() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }
	}
	
	/// <summary>
	/// Describes one print job. The job's identifier comes first, then six strings, five uint
	/// values, and a _SYSTEMTIME embedded by value.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	public struct _JOB_INFO_1 {
		public uint JobId;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
		public string pPrinterName;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
		public string pMachineName;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
		public string pUserName;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
		public string pDocument;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
		public string pDatatype;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
		public string pStatus;
		/// <summary>
		/// Status holds flag bits, while Position, TotalPages and PagesPrinted are counts copied
		/// unchanged from the native record.
		/// </summary>
		public uint Status;
		public uint Priority;
		public uint Position;
		public uint TotalPages;
		public uint PagesPrinted;
		/// <summary>
		/// Embedded inline rather than referenced by pointer, so _SYSTEMTIME's own layout must also
		/// be sequential and match the native time record field for field.
		/// </summary>
		public _SYSTEMTIME Submitted;
		static _JOB_INFO_1() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }
	}
	
	/// <summary>
	/// ANSI form of the job record, with no StructLayout attribute, LPStr strings, and the same
	/// field order as _JOB_INFO_1.
	/// </summary>
	public struct _JOB_INFO_1A {
		public uint JobId;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
		public string pPrinterName;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
		public string pMachineName;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
		public string pUserName;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
		public string pDocument;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
		public string pDatatype;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
		public string pStatus;
		public uint Status;
		public uint Priority;
		public uint Position;
		public uint TotalPages;
		public uint PagesPrinted;
		/// <summary>
		/// Like the pointer fields above it, this inline time block must stay last so the record's
		/// total size matches the native one.
		/// </summary>
		public _SYSTEMTIME Submitted;
		static _JOB_INFO_1A() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }
	}
	
	/// <summary>
	/// Wide form of the job record; CharSet.Unicode and LPTStr both marshal its strings as wide
	/// characters on Windows.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
	public struct _JOB_INFO_1W {
		public uint JobId;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
		public string pPrinterName;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
		public string pMachineName;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
		public string pUserName;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
		public string pDocument;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
		public string pDatatype;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
		public string pStatus;
		public uint Status;
		public uint Priority;
		public uint Position;
		public uint TotalPages;
		public uint PagesPrinted;
		public _SYSTEMTIME Submitted;
		static _JOB_INFO_1W() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }
	}
}
