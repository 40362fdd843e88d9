/*
 * Click handler that receives the sender and which up-down button was hit.
 */
namespace Elrevia.Vcl
{
	public delegate void TUDClickEvent(object Sender, TUDBtnType Button);
}
