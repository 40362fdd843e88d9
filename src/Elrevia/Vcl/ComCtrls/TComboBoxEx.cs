// ComCtrls' extended combo box (TCustomComboBoxEx, TComboBoxEx, TComboExItems, TComboExItem), which
// the copy lacks (003 ComboBoxEx1.cs holds only its helpers). Written on the Windows Forms ComboBox
// directly: an owner-drawn list whose items show their indent (the members the program calls).
using System;
using System.ComponentModel;
using WF = System.Windows.Forms;
using SD = System.Drawing;

namespace Elrevia.Vcl
{
  /// <summary>
  /// Both image fields start at -1 and Indent at 0. Each setter calls Changed(false) only when the
  /// value really differs, so assigning the same value never rebuilds the owning combo box's list.
  /// </summary>
  [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ComCtrls")]
  public class TComboExItem : TListControlItem
  {
    internal int FIndent, FSelectedImageIndex = -1;

    public TComboExItem(TCollection Collection) : base(Collection) { }

    public int Indent { get { return FIndent; } set { if (FIndent != value) { FIndent = value; Changed(false); } } }
    public int SelectedImageIndex { get { return FSelectedImageIndex; } set { if (FSelectedImageIndex != value) { FSelectedImageIndex = value; Changed(false); } } }

    /// <summary>
    /// The WinForms list holds these item objects themselves, so ToString supplies the text the
    /// ComboBox uses for an item, such as the text shown in the edit part of a DropDown style box.
    /// </summary>
    public override string ToString() { return Caption; }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class MetaTComboExItem : TListControlItem.MetaTListControlItem
    {
      public static new MetaTComboExItem Instance = new MetaTComboExItem();
      public MetaTComboExItem() { FInstanceTypeHandle = typeof(TComboExItem).TypeHandle; FClassParent = TListControlItem.MetaTListControlItem.Instance; }
      public override object __n44d8890f883820620ec58307(TCollection Collection) { return new TComboExItem(Collection); }
    }
  }

  [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ComCtrls")]
  public class TComboExItems : TListControlItems
  {
    /// <summary>
    /// Setting FItemClass makes the base Add create TComboExItem objects, which the typed Add and
    /// indexer below then cast back.
    /// </summary>
    public TComboExItems(TCustomComboBoxEx AOwner) : base(AOwner) { FItemClass = TComboExItem.MetaTComboExItem.Instance; }

    public new TComboExItem Add() { return (TComboExItem)base.Add(); }
    public new TComboExItem this[int Index] { get { return (TComboExItem)get_Items(Index); } }

    /// <summary>The combo box shows the items again after any change.</summary>
    protected internal override void Update(TCollectionItem Item)
    {
      // The owner is the combo box given to the constructor; any item change rebuilds its whole
      // list through UpdateItems.
      TCustomComboBoxEx C = GetOwner() as TCustomComboBoxEx;
      if (C != null) C.UpdateItems();
    }
  }

  [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ComCtrls")]
  public class TCustomComboBoxEx : TWinControl
  {
    internal TComboExItems FItemsEx;
    /// <summary>
    /// Style and the selected index are kept here while no window exists; CreateDefaultWindow and
    /// CreateWnd apply them once the window is built.
    /// </summary>
    internal TComboBoxExStyle FStyle = TComboBoxExStyle.csExDropDown;
    internal int FItemIndex = -1;
    internal TNotifyEvent FOnChange;

    public TCustomComboBoxEx(Component AOwner) : base(AOwner)
    {
      ControlStyle = TControlStyle.csCaptureMouse | TControlStyle.csClickEvents | TControlStyle.csDoubleClicks | TControlStyle.csFixedHeight;
      Width = 145;
      Height = 22;
      TabStop = true;
      ParentColor = false;
      Color = TColor.clWindow;
      // The item collection is created in the constructor, so ItemsEx is never null, even before a
      // window exists.
      FItemsEx = new TComboExItems(this);
    }

    protected internal override void CreateParams(ref TCreateParams Params)
    {
      base.CreateParams(ref Params);
      CreateSubClass(ref Params, "ComboBoxEx32");
    }

    internal override WF.Control CreateDefaultWindow(ref TCreateParams Params)
    {
      // OwnerDrawFixed hands every row to DrawItem, which is what shows the indent. DropDownStyle
      // is read from FStyle only here, which is why the Style setter recreates the window.
      WF.ComboBox W = new WF.ComboBox
      {
        DrawMode = WF.DrawMode.OwnerDrawFixed,
        DropDownStyle = FStyle == TComboBoxExStyle.csExDropDownList ? WF.ComboBoxStyle.DropDownList : FStyle == TComboBoxExStyle.csExSimple ? WF.ComboBoxStyle.Simple : WF.ComboBoxStyle.DropDown,
        MaxDropDownItems = 8,
        ItemHeight = 16
      };
      W.DrawItem += (s, e) => DrawItem(W, e);
      W.SelectedIndexChanged += (s, e) =>
      {
        // FUpdating is true while UpdateItems or the ItemIndex setter sets SelectedIndex from
        // code, so only selections the user makes update FItemIndex and raise OnChange.
        if (FUpdating) return;
        FItemIndex = W.SelectedIndex;
        Guard(() => { if (FOnChange != null) FOnChange(this); });
      };
      // Typing in the edit part raises OnChange as well, but it leaves FItemIndex unchanged.
      W.TextUpdate += (s, e) => Guard(() => { if (FOnChange != null) FOnChange(this); });
      return W;
    }

    protected internal override void CreateWnd()
    {
      base.CreateWnd();
      // The items, and an index chosen before the window existed, reach the new WinForms list only
      // here.
      UpdateItems();
    }

    bool FUpdating;

    /// <summary>Puts the items into the WinForms list (keeping the selected index).</summary>
    internal void UpdateItems()
    {
      WF.ComboBox W = FWindow as WF.ComboBox;
      if (W == null) return;
      FUpdating = true;
      try
      {
        W.BeginUpdate();
        // The list is always rebuilt from scratch, inside BeginUpdate/EndUpdate so it is not
        // redrawn once for every added item.
        W.Items.Clear();
        for (int I = 0; I < FItemsEx.Count; I++) W.Items.Add(FItemsEx[I]);
        W.EndUpdate();
        // An index beyond the rebuilt list falls back to none: with FItemIndex 3 and only 2 items
        // left, -1 is selected.
        if (FItemIndex >= FItemsEx.Count) FItemIndex = -1;
        W.SelectedIndex = FItemIndex;
      }
      finally { FUpdating = false; }
    }

    /// <summary>An item: its caption, moved right by Indent steps of 10 pixels in the list.</summary>
    void DrawItem(WF.ComboBox W, WF.DrawItemEventArgs e)
    {
      e.DrawBackground();
      // e.Index is -1 when nothing is selected, so the edit part then gets only its background.
      if (e.Index < 0 || e.Index >= FItemsEx.Count) return;
      TComboExItem It = FItemsEx[e.Index];
      bool InEdit = (e.State & WF.DrawItemState.ComboBoxEdit) != 0;
      // The indent applies only to rows in the drop-down list; the edit part draws at Left + 2.
      // For example, Indent 2 gives X = Left + 2 + 20.
      int X = e.Bounds.Left + 2 + (InEdit ? 0 : It.Indent * 10);
      SD.Color C = (e.State & WF.DrawItemState.Selected) != 0 ? SD.SystemColors.HighlightText : W.ForeColor;
      WF.TextRenderer.DrawText(e.Graphics, It.Caption, W.Font, new SD.Rectangle(X, e.Bounds.Top, e.Bounds.Right - X, e.Bounds.Height), C, WF.TextFormatFlags.VerticalCenter | WF.TextFormatFlags.Left | WF.TextFormatFlags.NoPrefix);
      e.DrawFocusRectangle();
    }

    public TComboExItems ItemsEx { get { return FItemsEx; } }

    [Browsable(false)]
    public int ItemIndex
    {
      // With a window, the live selection is read, including one the user made; without a window,
      // the stored index is returned.
      get { WF.ComboBox W = FWindow as WF.ComboBox; return W != null ? W.SelectedIndex : FItemIndex; }
      set
      {
        // Out-of-range values become -1: setting 5 on a box with 3 items selects nothing.
        FItemIndex = value >= 0 && value < FItemsEx.Count ? value : -1;
        WF.ComboBox W = FWindow as WF.ComboBox;
        if (W == null) return;
        FUpdating = true;
        try { W.SelectedIndex = FItemIndex; } finally { FUpdating = false; }
      }
    }

    /// <summary>
    /// The index is reset before the collection is cleared, so the rebuild that the clear triggers
    /// selects nothing.
    /// </summary>
    public void Clear() { FItemIndex = -1; FItemsEx.Clear(); Text = ""; }

    public TComboBoxExStyle Style { get { return FStyle; } set { if (FStyle != value) { FStyle = value; RecreateWnd(); } } }

    public TNotifyEvent get_OnChange() { return FOnChange; }
    public void set_OnChange(TNotifyEvent Value) { FOnChange = Value; }
    public event TNotifyEvent OnChange { add { FOnChange += value; } remove { FOnChange -= value; } }
  }

  [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ComCtrls")]
  public class TComboBoxEx : TCustomComboBoxEx
  {
    public TComboBoxEx(Component AOwner) : base(AOwner) { }
  }
}
