/*
 * Extended changing handler that also receives the proposed short value and the direction.
 * AllowChange is passed by ref.
 */
namespace Elrevia.Vcl
{
	public delegate void TUDChangingEventEx(object Sender, ref bool AllowChange, short NewValue, TUpDownDirection Direction);
}
