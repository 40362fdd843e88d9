using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

// ToolWin's TToolWindow, the base of the copy's TCoolBar (001 ComCtrls/TCoolBar.cs), which the copy
// does not declare: a window with 3-D edges on the sides EdgeBorders names. The WinForms windows
// have no non-client area, so the edges take room inside the client rectangle (AdjustClientRect)
// and are drawn by PaintWindow.
namespace Elrevia.Vcl
{
  [TUnitName("Elrevia.Vcl.ToolWin")]
  public class TToolWindow : TWinControl
  {
    internal TEdgeBorders FEdgeBorders = TEdgeBorders.ebLeft | TEdgeBorders.ebTop | TEdgeBorders.ebRight | TEdgeBorders.ebBottom;
    internal TEdgeStyle FEdgeInner = TEdgeStyle.esRaised, FEdgeOuter = TEdgeStyle.esLowered;

    public TToolWindow(Component AOwner) : base(AOwner) { }

    public TEdgeBorders EdgeBorders { get => FEdgeBorders; set { if (FEdgeBorders != value) { FEdgeBorders = value; EdgesChanged(); } } }
    public TEdgeStyle EdgeInner { get => FEdgeInner; set { if (FEdgeInner != value) { FEdgeInner = value; EdgesChanged(); } } }
    public TEdgeStyle EdgeOuter { get => FEdgeOuter; set { if (FEdgeOuter != value) { FEdgeOuter = value; EdgesChanged(); } } }

    internal int EdgeWidth => (FEdgeInner != TEdgeStyle.esNone ? 1 : 0) + (FEdgeOuter != TEdgeStyle.esNone ? 1 : 0);

    internal void EdgesChanged()
    {
      if (!HandleAllocated()) return;
      Realign();
      Invalidate();
    }

    protected internal override void AdjustClientRect(ref TRect Rect)
    {
      base.AdjustClientRect(ref Rect);
      int W = EdgeWidth;
      if ((FEdgeBorders & TEdgeBorders.ebLeft) != 0) Rect.Left += W;
      if ((FEdgeBorders & TEdgeBorders.ebTop) != 0) Rect.Top += W;
      if ((FEdgeBorders & TEdgeBorders.ebRight) != 0) Rect.Right -= W;
      if ((FEdgeBorders & TEdgeBorders.ebBottom) != 0) Rect.Bottom -= W;
    }

    /// <summary>Paints the window, then its edges (DrawEdge with the BDR_ styles of EdgeInner/EdgeOuter).</summary>
    protected internal override void PaintWindow([Elrevia.Vcl.Windows.HDC] uint DC)
    {
      base.PaintWindow(DC);
      if (EdgeWidth == 0 || FEdgeBorders == 0) return;
      uint Edge = (FEdgeInner == TEdgeStyle.esRaised ? 0x4u /*BDR_RAISEDINNER*/ : FEdgeInner == TEdgeStyle.esLowered ? 0x8u /*BDR_SUNKENINNER*/ : 0u)
                | (FEdgeOuter == TEdgeStyle.esRaised ? 0x1u /*BDR_RAISEDOUTER*/ : FEdgeOuter == TEdgeStyle.esLowered ? 0x2u /*BDR_SUNKENOUTER*/ : 0u);
      TRect R = Types.Unit.Rect(0, 0, Width, Height);
      Elrevia.Vcl.Windows.Unit.DrawEdge(DC, ref R, Edge, (uint)FEdgeBorders);   // BF_LEFT..BF_BOTTOM = ebLeft..ebBottom
    }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class nt : TWinControl.Factory
    {
      public static nt bfa = new nt();
      public nt() { FInstanceTypeHandle = typeof(TToolWindow).TypeHandle; FClassParent = TWinControl.Factory.Instance; }
      public override object __n44d8890f883820620ec58307(Component AOwner) => new TToolWindow(AOwner);
    }

    static TToolWindow() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ToolWin).TypeHandle); }
  }
}
