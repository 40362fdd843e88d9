using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.RTLConsts;
using Elrevia.Vcl.SysUtils;

namespace Elrevia.Vcl.Contnrs {
	public abstract partial class TCustomBucketList : System.IDisposable {
		/// <summary>
		/// Each bucket holds its own Items array and a Count; only the first Count entries of Items
		/// are live, the rest is spare capacity.
		/// </summary>
		internal TBucket[] FBuckets;
		internal int FBucketCount;
		/// <summary>
		/// Set by ForEach while it walks the buckets; Clear, Add and Remove throw EListError while
		/// it is set.
		/// </summary>
		internal bool FListLocked;
		/// <summary>
		/// Set only for the duration of Clear so DeleteItem skips its per-item shifting and
		/// shrinking, since Clear resets every bucket afterwards anyway.
		/// </summary>
		internal bool FClearing;
		protected internal bool Disposed_ = false;
		
		#region Properties
		
		/// <summary>Buckets is a list of a maximum of BucketCount TBucket values.</summary>
		protected internal TBucket[] Buckets { get { return FBuckets; } }
		
		/// <summary>BucketCount is the current size of the FBuckets array.</summary>
		protected internal int BucketCount {
			get { return FBucketCount; }
			// Setting this reallocates the bucket array; a negative value stores as the count but
			// yields an empty array.
			set { SetBucketCount(value); }
		}
		
		/// <summary>Data gives access to the Data of AItem. An EListError
		/// exception is raised if AItem is not in the list.</summary>
		[System.Runtime.CompilerServices.IndexerName("Data")]
		[System.ComponentModel.Browsable(false)]
		public object this[object AItem] {
			get { return GetData(AItem); }
			set { SetData(AItem, value); }
		}
		
		#endregion /* Properties */
		
		public TCustomBucketList() {
		}
		
		#region Abstract & Virtual methods

		/// <summary>BucketFor returns the bucket number where the AItem should be stored.</summary>
		protected internal abstract int BucketFor(object AItem);
		
		/// <summary>FindItem calculates which bucket AItem belongs in,
		/// then looks inside the bucket to find it, setting ABucket and
		/// AIndex accordingly. If AItem is found, FindItem returns true.</summary>
		protected internal virtual bool FindItem(object AItem, out int ABucket, out int AIndex)
		{
			int LIndex, LCount;
			bool Result = false;

			AIndex = -1;
			// BucketFor must return an index below BucketCount, or the array access below throws.
			ABucket = BucketFor(AItem);
			LCount = FBuckets[ABucket].Count;
			LIndex = 0;
			// An empty bucket skips the scan entirely, so AIndex stays -1 and the result is false.
			if (LIndex < LCount)
			do {
				// object.Equals treats two nulls as equal and calls the item's own Equals
				// otherwise, so lookup follows value equality where a type defines it.
				if (object.Equals(FBuckets[ABucket].Items[LIndex].Item, AItem))
				{
					AIndex = LIndex;
					Result = true;
					break;
				}
				LIndex += 1;
			} while (LIndex != LCount);
			
			return Result;
		}
		
		/// <summary>AddItem puts AItem and AData in bucket ABucket,
		/// growing the bucket if necessary. AddItem assumes that
		/// AItem is not already in the list; it does *not* check for
		/// duplicates. It returns AData.</summary>
		protected internal virtual object AddItem(int ABucket, object AItem, object AData)
		{
			int LGrow;
			if (Buckets[ABucket].Items == null) {
				LGrow = 0;
			} else {
				LGrow = Buckets[ABucket].Items.Length;
			}
			
			// Grows only when every slot is in use. Growth is 4 slots up to 8, then 16 up to 64,
			// then a quarter of the size: 4 becomes 8, 16 becomes 32, 128 becomes 160.
			if (Buckets[ABucket].Count == LGrow)
			{
				if (LGrow > 64)
				{
					LGrow = LGrow/4;
				}
				else if (LGrow > 8)
				{
					LGrow = 16;
				}
				else
				{
					LGrow = 4;
				}
				
				// Array.Resize keeps the existing entries, so the live prefix survives the growth.
				System.Array.Resize(ref Buckets[ABucket].Items, LGrow + Buckets[ABucket].Count);
			}
			
			// Writes go into the slot at Count, the first spare slot; Count is raised only after
			// both fields are written.
			Buckets[ABucket].Items[Buckets[ABucket].Count].Item = AItem;
			Buckets[ABucket].Items[Buckets[ABucket].Count].Data = AData;
			Buckets[ABucket].Count = Buckets[ABucket].Count + 1;
			
			return AData;
		}
		
		/// <summary>DeleteItem removes the item in bucket ABucket, at index AIndex,
		/// shrinking the bucket if necessary. AIndex should be the exact index
		/// of the item to remove and ABucket the exact bucket - DeleteItem
		/// does not verify that the item is correct! DeleteItem returns the Data
		/// associated with the removed item.</summary>
		protected internal virtual object DeleteItem(int ABucket, int AIndex)
		{
			int I;
			object Result;
			Result = Buckets[ABucket].Items[AIndex].Data;
			// During Clear the bucket is left untouched here, so deleting from the last index down
			// needs no shifting and Count is reset by Clear itself.
			if (!FClearing)
			{
				if (Buckets[ABucket].Count == 1)
				{
					// Removing the last remaining item releases the bucket's array instead of
					// keeping spare capacity.
					System.Array.Resize(ref Buckets[ABucket].Items, 0);
				}
				else
				{
					I = AIndex + 1;
					// Shifts later entries down by one to close the gap; the stale copy left in
					// the final slot lies past the new Count and is no longer live.
					for (int LLast = Buckets[ABucket].Count - 1; I <= LLast; I++)
					{
						Buckets[ABucket].Items[I-1] = Buckets[ABucket].Items[I];
					}
				}
				Buckets[ABucket].Count = Buckets[ABucket].Count - 1;
			}
			return Result;
		}
		
		#endregion /* Abstract & Virtual methods */
		#region Public Methods

		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				// Clear throws while the list is locked, so Disposed_ stays false and Dispose can
				// be retried later.
				Clear();
				Disposed_ = true;
			}
		}

		/// <summary>Clear empties the contents of the bucket list, and the
		/// Count of every bucket is set to 0.</summary>
		public void Clear()
		{
			if (FListLocked)
			throw new EListError(Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SBucketListLocked"));

			FClearing = true;
			try
			{

				int I = 0;
				int J;
				// Walks every bucket and every live item from the end down so each DeleteItem call
				// sees an index still within Count.
				for (int LLast = BucketCount - 1; I <= LLast; I++)
				{
					J = Buckets[I].Count - 1;
					if (J >= 0)
					do {
						DeleteItem(I, J);
						J -= 1;
					} while (J != -1);
					// After the items are removed each bucket is emptied and its array released,
					// whatever capacity it had.
					System.Array.Resize(ref Buckets[I].Items, 0);
					Buckets[I].Count = 0;
				}

			}
			finally
			{
				FClearing = false;
			}
		}
		
		/// <summary>Add calculates which bucket AItem belongs in,
		/// then puts AItem and AData in that bucket. An
		/// exception is raised if this is a duplicate item in
		/// the list. Returns AData.</summary>
		public object Add(object AItem, object AData)
		{
			int LBucket, LIndex;

			if (FListLocked)
			throw new EListError(Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SBucketListLocked"));

			// FindItem also yields the target bucket, so the duplicate check and the insert share
			// one hash computation.
			if (FindItem(AItem, out LBucket, out LIndex))
			throw EListError.CreateFmt(EListError.ga.axx, Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SDuplicateItem"), new object[] { AItem is int ? (int)AItem : System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(AItem) });

			return AddItem(LBucket, AItem, AData);
		}
		
		/// <summary>Remove calculates which bucket AItem belongs in, and
		/// searches for it in the bucket. If it is found
		/// the bucket is cleaned up and the item's Data value
		/// returned. Otherwise, Remove returns null.</summary>
		public object Remove(object AItem)
		{
			object Result = null;
			int LBucket, LIndex;

			if (FListLocked)
			throw new EListError(Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SBucketListLocked"));

			// Not finding AItem is not an error here; null is returned, which is also what a
			// stored null Data returns.
			if (FindItem(AItem, out LBucket, out LIndex))
			{
				Result = DeleteItem(LBucket, LIndex);
			}
			return Result;
		}
		
		/// <summary>Assign clears the list and then
		/// copies all the items from AList into this instance.</summary>
		public void Assign(TCustomBucketList AList)
		{
			// The copy goes through ForEach on AList, so each item is added into this list by Add
			// or AddItem through the callback.
			Clear();
			AList.ForEach(new TBucketProc(Unit.AssignProc), this);
		}
		
		/// <summary>Exists calculates which bucket AItem belongs in,
		/// and then searches for it in the bucket, returning true
		/// if AItem is found.</summary>
		public bool Exists(object AItem)
		{
			int LBucket, LIndex;

			return FindItem(AItem, out LBucket, out LIndex);
		}
		
		/// <summary>Find calculates which bucket AItem belongs in,
		/// and then searches for it in the bucket. The Data field of AItem
		/// is put in AData, and true returned if AItem is found.
		/// If it is not found, Find returns false.</summary>
		public bool Find(object AItem, out object AData)
		{
			bool Result;
			int LBucket, LIndex;

			// AData is set to null first so it is always assigned, even when the item is absent.
			AData = null;
			Result = FindItem(AItem, out LBucket, out LIndex);
			if (Result)
				AData = Buckets[LBucket].Items[LIndex].Data;
			return Result;
		}
		
		#endregion /* Public Methods */
		#region Internal Methods
		
		/// <summary>GetData calculates which bucket AItem belongs in,
		/// and then searches for it in the bucket. It then returns
		/// the Data of AItem. If AItem is *not found*, GetData throws
		/// an EListError exception.</summary>
		internal object GetData(object AItem)
		{
			int LBucket, LIndex;

			if (!FindItem(AItem, out LBucket, out LIndex))
			{
				// A boxed int item is shown as its value; any other item is shown by its identity
				// hash code.
				throw EListError.CreateFmt(EListError.ga.axx, Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SItemNotFoundWithPrefix"), new object[] { SysUtils.Unit.HexDisplayPrefix, AItem is int ? (int)AItem : System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(AItem) });
			}
			else {
				return Buckets[LBucket].Items[LIndex].Data;
			}
		}
		
		/// <summary>SetData calculates which bucket AItem belongs in,
		/// and then searches for it in the bucket. If it's found,
		/// the Data of AItem is set to AData. If it's not found,
		/// a list error is raised.</summary>
		internal void SetData(object AItem, object AData)
		{
			int LBucket, LIndex;

			if (!FindItem(AItem, out LBucket, out LIndex))
			{
				throw EListError.CreateFmt(EListError.ga.axx, Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SItemNotFoundWithPrefix"), new object[] { SysUtils.Unit.HexDisplayPrefix, AItem is int ? (int)AItem : System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(AItem) });
			}
			else
			{
				Buckets[LBucket].Items[LIndex].Data = AData;
			}
		}

		/// <summary>Changes the current Buckets array, allocating
		/// a new array of Value size, and migrates the existing
		/// Buckets to the new one.</summary>
		internal void SetBucketCount(int Value)
		{
			if (Value != FBucketCount)
			{
				FBucketCount = Value;
				// Only the array length is clamped to zero; FBucketCount keeps the value as given.
				System.Array.Resize(ref FBuckets, FBucketCount < 0 ? 0 : FBucketCount);
			}
		}
		
		#endregion /* Internal Methods */

		#region Standard Support
		public void Free() { TObjectHelper.Free(this); } 

		[return: TAliasType(typeof(TClass))]
		public j ClassType()
		{ return TObjectHelper.ClassType(this); }
		public static string ClassName(TCustomBucketList.MetaTCustomBucketList Self) { return TObjectHelper.ClassName(Self); }
		public static bool ClassNameIs(TCustomBucketList.MetaTCustomBucketList Self, string Name) { return TObjectHelper.ClassNameIs(Self, Name); }
		[return: TAliasType(typeof(TClass))]
		public static j ClassParent(TCustomBucketList.MetaTCustomBucketList Self) { return TObjectHelper.ClassParent(Self); }
		public static System.Type ClassInfo(TCustomBucketList.MetaTCustomBucketList Self) { return TObjectHelper.ClassInfo(Self); }
		public static bool InheritsFrom(TCustomBucketList.MetaTCustomBucketList Self, j AClass) { return TObjectHelper.InheritsFrom(Self, AClass); }
		public static System.Reflection.MemberInfo MethodAddress(TCustomBucketList.MetaTCustomBucketList Self, string AName) { return TObjectHelper.MethodAddress(Self, AName); }
		public static string MethodName(TCustomBucketList.MetaTCustomBucketList Self, System.Reflection.MemberInfo ACode) { return TObjectHelper.MethodName(Self, ACode); }
		public object FieldAddress(string AName) { return TObjectHelper.FieldAddress(this, AName); }
		public void Dispatch(ref object Message) { TObjectHelper.Dispatch(this, ref Message); }

		static TCustomBucketList() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}

		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public class MetaTCustomBucketList : j {
			public static TCustomBucketList.MetaTCustomBucketList Instance;
			public MetaTCustomBucketList() : base() {
				FInstanceTypeHandle = typeof(TCustomBucketList).TypeHandle;
			}

			static MetaTCustomBucketList() {
				Instance = new TCustomBucketList.MetaTCustomBucketList();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomBucketList).TypeHandle);
			}
		}
		#endregion
	}
}
