/*
 * Initializes its dependent units, including ComCtrls, and provides a comparison helper over
 * list-control items.
 */
namespace Elrevia.Vcl.Units {
  using System.Runtime.CompilerServices;
  using Elrevia.Delphi;
  using Elrevia.Delphi.Units;
  using Elrevia.Vcl.Units;

  public class ListActns {
    static ListActns() {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(ActnList).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(ImgList).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(ComCtrls).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Consts).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(RTLConsts).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
      ListActns.InitUnit();
    }

    /// <summary>
    /// Fetches the items at the two indexes and returns List.CompareItems for them, so the sign of
    /// the result follows that method's convention.
    /// </summary>
    internal static int ListItemsCompare(TListControlItems List, int Index1, int Index2) {
      int comparison = List.CompareItems(List[Index1], List[Index2]);
      return comparison;
    }

    public static void InitUnit() {
    }
  }
}
