/*
 * Hashes items into mask-plus-one buckets. The constructor reads a byte mask from a size table and
 * sizes the bucket array to match, and BucketFor ANDs each hash code with that mask. A meta class
 * keeps one shared Instance and builds lists through a virtual factory.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;

namespace Elrevia.Vcl.Contnrs {
	public class TBucketList : TCustomBucketList {
		internal byte FBucketMask;
		
		/// <summary>
		/// ANDing with a byte mask keeps even a negative hash code in 0..FBucketMask, so the result
		/// always indexes the array the constructor sized; with a mask of 15, a hash of 37 gives
		/// bucket 5. A null item throws here.
		/// </summary>
		protected internal override int BucketFor(object AItem) { return AItem.GetHashCode() & FBucketMask; }
		
		public TBucketList([System.Runtime.InteropServices.DefaultParameterValue(TBucketListSizes.bl16)] TBucketListSizes ABuckets) : base() {
			FBucketMask = Unit.cBucketMasks[(int)(byte)ABuckets];
			BucketCount = FBucketMask + 1;
		}

		static TBucketList() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		#region Standard Support
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public class MetaTBucketList : TCustomBucketList.MetaTCustomBucketList {
			new public static TBucketList.MetaTBucketList Instance;
			public MetaTBucketList() : base() {
				FInstanceTypeHandle = typeof(TBucketList).TypeHandle;
				FClassParent = TCustomBucketList.MetaTCustomBucketList.Instance;
			}

			static MetaTBucketList() {
				Instance = new TBucketList.MetaTBucketList();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TBucketList).TypeHandle);
			}

			public virtual object __n44d8890f883820620ec58307([System.Runtime.InteropServices.DefaultParameterValue(TBucketListSizes.bl16)] TBucketListSizes ABuckets) { return new TBucketList(ABuckets); }
		}
		#endregion
	}
}
