/*
 * Callback that takes a parent window handle as a uint marked HWND and an int type, and returns an
 * int.
 */
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	internal delegate int TWNetConnectDialog([HWND] uint WndParent, int IType);
}
