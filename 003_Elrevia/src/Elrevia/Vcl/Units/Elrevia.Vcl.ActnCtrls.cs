/*
 * Holds shared action-bar state: a designer hook, the registry of named bar styles, the default
 * style name and small lookup tables, plus helpers that other units call. The static constructor
 * fills the tables, forces its dependencies' static constructors to run, and ends with
 * ResetActionBars. ResetActionBars sets ActionBarStyles to null, so style registration elsewhere
 * must create the list on demand. AddActions gathers the actions of one category, PrioritySort
 * compares list entries, and ColorProc and FontColorProc copy colors from a color map onto a bar.
 */
using System;
using Elrevia.Delphi;
namespace Elrevia.Vcl.Units
{
	public class ActnMan
	{
		/// <summary>
		/// Two-entry table: index 0 is dmManual and index 1 is dmAutomatic.
		/// </summary>
		public static readonly TDragMode[] ControlDragMode;
		public static readonly string cDefaultSchedule;
		public static IActionBarDesigner ActionBarDesigner;
		public static TActionBarStyleList ActionBarStyles;
		public static string DefaultActnBarStyle;
		internal static readonly int[] SepSize;
		internal static readonly TBrushStyle[] BrushStyle;
		static ActnMan()
		{
			ActnMan.ControlDragMode = new TDragMode[] { TDragMode.dmManual, TDragMode.dmAutomatic };
			// Twenty-six key=value lines separated by CR/LF, keyed 0 through 25, with values that
			// never decrease.
			ActnMan.cDefaultSchedule = "0=3\r\n1=3\r\n2=6\r\n3=9\r\n4=12\r\n5=12\r\n6=17\r\n7=17\r\n8=17\r\n9=23\r\n10=23\r\n11=23\r\n12=23\r\n13=23\r\n14=31\r\n15=31\r\n16=31\r\n17=31\r\n18=31\r\n19=31\r\n20=31\r\n21=31\r\n22=31\r\n23=31\r\n24=31\r\n25=31\r\n";
			ActnMan.SepSize = new int[] { 0, 2 };
			ActnMan.BrushStyle = new TBrushStyle[] { TBrushStyle.bsSolid, TBrushStyle.bsClear };
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Menus).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ActnList).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ToolWin).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ImgList).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Buttons).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Dialogs).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CommCtrl).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Math).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GraphUtil).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Themes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ActnMenus).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Consts).TypeHandle);
			ActnMan.ResetActionBars();
		}
		public static void NotifyDesigner(TCustomActionBar ActionBar)
		{
			// With no designer attached, nothing is reported. A null bar is still passed to
			// Modified; a non-null bar is reported only when Designable is true.
			if (ActnMan.ActionBarDesigner != null)
			{
				if (ActionBar == null || ActionBar.Designable)
				{
					ActnMan.ActionBarDesigner.Modified(ActionBar);
				}
			}
		}
		/// <summary>
		/// Appends to Actions every action in ActionList whose Category equals ACategory, ignoring
		/// case, and returns the new length. The array is first grown by ActionCount, filled from
		/// index num, then trimmed to the slots used. Example: 2 existing actions and a list of 5
		/// with 3 matches give length 7, then 5, and the result 5. A null ActionList leaves the
		/// array untouched and returns its current length, which is 0 when the array is null.
		/// </summary>
		internal static int AddActions(ref TContainedAction[] Actions, TCustomActionList ActionList, string ACategory)
		{
			int j;
			int num;
			int i;
			string str;
			int result;
			if (Actions == null)
			{
				num = 0;
			}
			else
			{
				num = Actions.Length;
			}
			if (ActionList != null)
			{
				System.Array.Resize(ref Actions, num + ActionList.ActionCount);
				for (j = 0; j <= ActionList.ActionCount - 1; j++)
				{
					str = ActionList[j].Category;
					// The compare ignores case; a null category matches only a null ACategory.
					i = String.Compare(str, ACategory, true);
					if (i == 0)
					{
						Actions[num] = ActionList[j];
						num = num + 1;
					}
				}
				System.Array.Resize(ref Actions, num);
			}
			result = num;
			return result;
		}
		/// <summary>
		/// Comparator over two list entries by index. It returns negative, zero or positive from a
		/// case-insensitive string compare; for example, "abc" against "ABD" gives a negative
		/// result.
		/// </summary>
		internal static int PrioritySort(TStringList List, int Index1, int Index2)
		{
			int Result;
			int i;
			string Str1 = List[Index1];
			string Str2 = List[Index2];
			i = String.Compare(Str1, Str2, true);
			Result = i;
			return Result;
		}
		internal static void ColorProc(TCustomActionBar ActionBar, TCustomActionBarColorMap Colors)
		{
			if (ActionBar != null)
			{
				// Popup menus take MenuColor; every other bar takes the map's main Color.
				if (ActionBar is TCustomActionPopupMenu)
				{
					((TControl)ActionBar).Color = ((TCustomActionBarColorMap)Colors).MenuColor;
				}
				else
				{
					((TControl)ActionBar).Color = ((TCustomActionBarColorMap)Colors).Color;
				}
				// Repaints only a bar that already has a window handle.
				if (((TWinControl)ActionBar).HandleAllocated())
				{
					((TWinControl)ActionBar).Invalidate();
				}
			}
		}
		internal static void FontColorProc(TCustomActionBar ActionBar, TCustomActionBarColorMap Colors)
		{
			if (ActionBar != null)
			{
				// Assigns only when the color differs, so a font that already matches is not
				// touched.
				if (((TWinControl)ActionBar).Font.Color != ((TCustomActionBarColorMap)Colors).FontColor)
				{
					((TWinControl)ActionBar).Font.Color = ((TCustomActionBarColorMap)Colors).FontColor;
				}
			}
		}
		public static void ResetActionBars()
		{
			// Clears the style registry; RegisterActnBarStyle recreates it on the next
			// registration.
			ActnMan.ActionBarStyles = null;
			Classes.GroupDescendentsWith(TCustomActionBarColorMap.ColorMapClass.Instance, TControl.ControlClass.Instance);
			Classes.GroupDescendentsWith(TActionClient.ActionClientClass.Instance, TControl.ControlClass.Instance);
		}
	}
}
