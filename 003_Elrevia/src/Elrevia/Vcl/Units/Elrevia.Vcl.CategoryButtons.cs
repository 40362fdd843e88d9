/*
 * Sets up two module-wide values, then installs a drag-copy cursor in the screen's cursor table.
 * This happens once every dependency's static constructor has run, so Forms.Screen and the
 * resource helpers are initialized before SetDragCopyCursor uses them.
 */
using Elrevia.Delphi;
namespace Elrevia.Vcl.Units
{
	public class CategoryButtons
	{
		internal static readonly int[] cScrollBarKind;
		internal static int GLastPreset;
		static CategoryButtons()
		{
			CategoryButtons.cScrollBarKind = new int[] { 1, 0 };
			CategoryButtons.GLastPreset = 0;
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ImgList).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GraphUtil).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ActnList).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Menus).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Themes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ExtCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinUtils).TypeHandle);
			// Runs last, after Forms and WinUtils are initialized above.
			CategoryButtons.SetDragCopyCursor();
		}
		public static void SetDragCopyCursor()
		{
			// Loads the CAT_DRAG_COPY cursor resource from the module instance and stores it at
			// index -23 of the screen cursor table. When the converted GDI object is null or not a
			// Cursor, Cursors.Default is stored instead, so that slot is always filled.
			Forms.Screen.set_Cursors(-23, Windows.GdiObjectOf(Windows.LoadCursor(WinUtils.HInstance(), "CAT_DRAG_COPY")) as System.Windows.Forms.Cursor ?? System.Windows.Forms.Cursors.Default);
		}
	}
}
