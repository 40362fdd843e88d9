/*
 * Compares two list-control items by their indexes. Through its static constructor, it also
 * initializes ten dependency units in a fixed order before calling the empty cgy method.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.RTLConsts;
using Elrevia.Vcl.StdCtrls;

namespace Elrevia.Vcl.ListActns
{
	public class Unit
	{
		
		// sorting
		
		internal static int ListItemsCompare(TListControlItems List, int Index1, int Index2)
		{
			// Looks up both items by index and leaves the comparison to the list's own
			// CompareItems, so the sort order follows that list's rules. This method does not
			// check the indexes itself.
			return List.CompareItems(List[Index1], List[Index2]);
		}
		
		static Unit()
		{
			// The order matters: each listed unit is initialized before the next one, and a unit
			// that is already initialized is skipped.
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.System.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActnList.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ImgList.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.SysUtils.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ComCtrls.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Consts.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.RTLConsts.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
			cgy();
		}
		
		
		
		public static void cgy()
		{
		}
	}
}
