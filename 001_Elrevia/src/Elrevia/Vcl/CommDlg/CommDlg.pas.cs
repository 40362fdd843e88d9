/*
 * Declares a sequential, byte-packed Unicode record laid out like the Win32 page-setup dialog
 * structure, for marshaling to native code; both hook fields marshal as function pointers and the
 * template name as a native string.
 */
using Elrevia.Delphi;
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.CommDlg
{
	[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
	public struct tagPSDW
	{
		public uint lStructSize;
		public uint hwndOwner;
		public int hDevMode;
		public int hDevNames;
		public uint Flags;
		public Elrevia.Vcl.Types.TPoint ptPaperSize;
		public Elrevia.Vcl.Types.TRect rtMinMargin;
		public Elrevia.Vcl.Types.TRect rtMargin;
		public int hInstance;
		public int lCustData;
		[MarshalAs(UnmanagedType.FunctionPtr)]
		public TFNCommDlgHook lpfnPageSetupHook;
		[MarshalAs(UnmanagedType.FunctionPtr)]
		public TFNCommDlgHook lpfnPagePaintHook;
		[MarshalAs(UnmanagedType.LPTStr)]
		public String lpPageSetupTemplateName;
		public int hPageSetupTemplate;
		static tagPSDW()
		{
			// Forces the unit's static constructor to run before this record is first used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
	} // tagPSDW
} // Elrevia.Vcl.CommDlg
