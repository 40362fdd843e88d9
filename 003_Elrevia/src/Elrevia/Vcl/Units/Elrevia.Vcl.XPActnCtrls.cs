/*
 * Prepares the XP action-control unit by running the static constructors of its dependencies,
 * including ActnColorMaps and ShadowWnd, before its own initialization. It also offers a check of
 * the live mouse-button state.
 */
using Elrevia.Delphi;
namespace Elrevia.Vcl.Units
{
	public class XPActnCtrls
	{
		static XPActnCtrls()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Buttons).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ToolWin).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ActnMan).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ActnMenus).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ActnCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ActnColorMaps).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ShadowWnd).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Contnrs).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ActnList).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GraphUtil).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ListActns).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ImgList).TypeHandle);
			// Runs after every dependency above has been initialized.
			XPActnCtrls.InitializeXPActions();
		}
		/// <summary>
		/// Reads the physical button state at the moment of the call through GetAsyncKeyState, not
		/// from the message queue. Virtual key 1 is the left button and 2 is the right; bit 0x8000
		/// of the result is set while that button is down. Returns false only when both buttons are
		/// up, so either button held gives true.
		/// </summary>
		internal static bool IsMouseButtonPressed()
		{
			if ((Windows.GetAsyncKeyState(2) & 0x8000) == 0 && (Windows.GetAsyncKeyState(1) & 0x8000) == 0)
			{
				return false;
			}
			return true;
		}
		public static void InitializeXPActions()
		{
		}
	}
}
