namespace Elrevia.Vcl.Contnrs
{
  /// <summary>One item of a bucket list with its data.</summary>
  public struct TBucketItem
  {
    public object Item;
    public object Data;
  }

  /// <summary>One bucket: Count items used of the Items array.</summary>
  public struct TBucket
  {
    public int Count;
    public TBucketItem[] Items;
  }
}

namespace Elrevia.Vcl.Contnrs
{
  using Elrevia.Vcl.Classes;

  public abstract partial class TCustomBucketList
  {
    /// <summary>Calls AProc for every item (last to first in each bucket) until it clears AContinue; the list is locked meanwhile.</summary>
    public bool ForEach(TBucketProc AProc, object AInfo = null)
    {
      if (FListLocked)
        throw new EListError("Method not allowed while the bucket list is being walked");
      FListLocked = true;
      try
      {
        bool Result = true;
        for (int LBucket = 0; LBucket < BucketCount; LBucket++)
          for (int LIndex = Buckets[LBucket].Count - 1; LIndex >= 0; LIndex--)
          {
            AProc(AInfo, Buckets[LBucket].Items[LIndex].Item, Buckets[LBucket].Items[LIndex].Data, out Result);
            if (!Result)
              return false;
          }
        return Result;
      }
      finally
      {
        FListLocked = false;
      }
    }
  }
}
