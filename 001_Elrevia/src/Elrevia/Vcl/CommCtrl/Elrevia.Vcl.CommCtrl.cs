/*
 * Managed delegate signatures for native callbacks, in which window handles are uint values marked
 * with the HWND attribute and lParams are plain ints.
 */
namespace Elrevia.Vcl.CommCtrl {
	using System;
	
	public delegate Elrevia.Delphi.System.LongBool LPFNADDPROPSHEETPAGE(IntPtr hPSP, int lParam);
	/// <summary>
	/// Takes an LPFNADDPROPSHEETPAGE as pfn, so a single-page routine can be passed in together
	/// with an lParam.
	/// </summary>
	public delegate Elrevia.Delphi.System.LongBool LPFNADDPROPSHEETPAGES(IntPtr lpvoid, LPFNADDPROPSHEETPAGE pfn, int lParam);
	public delegate int LPFNPSPCALLBACK([Elrevia.Vcl.Windows.HWND] uint Wnd, int Msg, IntPtr PPSP);
	public delegate int LPFNPSPCALLBACKA([Elrevia.Vcl.Windows.HWND] uint Wnd, int Msg, IntPtr PPSP);
	public delegate int LPFNPSPCALLBACKW([Elrevia.Vcl.Windows.HWND] uint Wnd, int Msg, IntPtr PPSP);
	public delegate int PFNLVCOMPARE(int lParam1, int lParam2, int lParamSort);
	public delegate int PFNPROPSHEETCALLBACK([Elrevia.Vcl.Windows.HWND] uint Wnd, int Msg, int LParam);
	public delegate int PFNTVCOMPARE(int lParam1, int lParam2, int lParamSort);
	
}
