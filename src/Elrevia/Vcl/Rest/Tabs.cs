// The Tabs unit's own types (Delphi 2006 Tabs.pas) that the copy's TTabSet (001 Tabs/TTabSet.cs)
// and TScroller (001 Tabs/TScroller.cs) use but do not declare. They live in Elrevia.Vcl.Tabs, next to
// TTabSet, so they do not clash with the ComCtrls tab types of the same names.
namespace Elrevia.Vcl.Tabs
{
  using Elrevia.Vcl;

  public enum TScrollBtn : byte { sbLeft, sbRight }
  public enum TScrollOrientation : byte { soLeftRight, soUpDown }
  public enum TTabStyle : byte { tsStandard, tsOwnerDraw, tsSoftTabs, tsModernTabs, tsPopoutModernTabs }
  public enum TTabPosition : byte { tpTop, tpBottom, tpLeft, tpRight }
  public delegate void TMeasureTabEvent(object Sender, int Index, ref int TabWidth);
  public delegate void TDrawTabEvent(object Sender, TCanvas TabCanvas, TRect R, int Index, bool Selected);
  public delegate void TTabChangeEvent(object Sender, int NewTab, ref bool AllowChange);
  public delegate void TTabGetImageEvent(object Sender, int TabIndex, ref int ImageIndex);

  /// <summary>Where an edge of a tab is drawn: the start row, its step (1 or -1) and the end row.</summary>
  internal struct fa { public int Y; public int YMod; public int YEnd; }

  /// <summary>The position of a tab on the tab row: its start and width.</summary>
  public struct TTabPos { public ushort Size; public ushort StartPos; }
  public enum TEdgePart : byte { epSelectedLeft, epUnselectedLeft, epSelectedRight, epUnselectedRight }

  /// <summary>The Tabs unit under its Elrevia.Vcl.Tabs.Unit spelling (members in Elrevia.Vcl.Units.Tabs).</summary>
  public class Unit : Elrevia.Vcl.Units.Tabs
  {
    /// <summary>Orders tab positions by width, widest first.</summary>
    internal static int TabPosCompare(object Item1, object Item2) => ((TTabPos)Item2).Size - ((TTabPos)Item1).Size;
  }
}
