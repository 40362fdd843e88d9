/*
 * Tab validation handler. Enabled is passed by ref, so the handler can set it for the given tab
 * control.
 */
namespace Elrevia.Vcl
{
	public delegate void TValidateTabEvent(TTabAction Sender, TCustomTabControl TabControl, ref bool Enabled);
}
