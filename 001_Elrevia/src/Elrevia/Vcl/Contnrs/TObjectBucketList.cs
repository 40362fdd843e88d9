/*
 * Adds no behaviour of its own to TBucketList, so items are bucketed exactly as there, and the
 * constructor only passes the size on. Its meta class names TBucketList's meta Instance as parent
 * and overrides the factory, so a call through this meta instance yields a TObjectBucketList.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;

namespace Elrevia.Vcl.Contnrs {
	public class TObjectBucketList : TBucketList {
		static TObjectBucketList() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}

		public TObjectBucketList([System.Runtime.InteropServices.DefaultParameterValue(TBucketListSizes.bl16)] TBucketListSizes ABuckets) : base(ABuckets) { }
		#region Standard Support
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public class MetaTObjectBucketList : TBucketList.MetaTBucketList {
			new public static TObjectBucketList.MetaTObjectBucketList Instance;
			public MetaTObjectBucketList() : base() {
				FInstanceTypeHandle = typeof(TObjectBucketList).TypeHandle;
				FClassParent = TBucketList.MetaTBucketList.Instance;
			}

			static MetaTObjectBucketList() {
				Instance = new TObjectBucketList.MetaTObjectBucketList();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TObjectBucketList).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307([System.Runtime.InteropServices.DefaultParameterValue(TBucketListSizes.bl16)] TBucketListSizes ABuckets) { return new TObjectBucketList(ABuckets); }
		}
		#endregion
	}
}
