/*
 * Hook delegate where the window handle is an HWND-marked uint.
 */
namespace Elrevia.Vcl.CommDlg {
	public delegate uint TFNCommDlgHook([Elrevia.Vcl.Windows.HWND] uint Wnd, uint Message, int wParam, int lParam);
}
