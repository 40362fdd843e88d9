/*
 * Holds unit-level data for the container code: a table of low-bit masks, and a callback that adds
 * one item and its data to a bucket list. The static constructor fills the table, forces the
 * listed units' class constructors to run in a fixed order, then calls the empty cge hook.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Variants;
using Elrevia.Vcl.RTLConsts;
using System;

namespace Elrevia.Vcl.Contnrs
{
	public class Unit
	{
internal static readonly System.Byte[] cBucketMasks;
		static Unit()
		{
			// Entry i has its lowest i+1 bits set; for example, index 2 is 7 (binary 111) and
			// index 7 is 255.
			cBucketMasks = new System.Byte[]{1, 3, 7, 15, 31, 63, 127, 255};
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.System.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.SysUtils.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Math).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.RTLConsts.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Variants.Unit).TypeHandle);
cge();
		}
		/// <summary>
		/// AContinue is always set to true. AInfo must be a TCustomBucketList, since a failed
		/// as-cast yields null and the Add call then throws.
		/// </summary>
		internal static void AssignProc(System.Object AInfo, System.Object AItem, System.Object AData, out System.Boolean AContinue)
		{
			AContinue = true;
			(AInfo as Elrevia.Vcl.Contnrs.TCustomBucketList).Add(AItem, AData);
		}
		public static void cge()
		{
		}
	}
}
