// ComCtrls' extended combo box (TCustomComboBoxEx, TComboBoxEx, TComboExItems, TComboExItem), which
// the copy lacks (003 ComboBoxEx1.cs holds only its helpers). Written on the Windows Forms ComboBox
// directly: an owner-drawn list whose items show their image (from Images) and indent.
using System;
using System.ComponentModel;
using WF = System.Windows.Forms;
using SD = System.Drawing;

namespace Elrevia.Vcl
{
  [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ComCtrls")]
  public class TComboExItem : TListControlItem
  {
    internal int FIndent, FSelectedImageIndex = -1, FOverlayImageIndex = -1;

    public TComboExItem(TCollection Collection) : base(Collection) { }

    public int Indent { get { return FIndent; } set { if (FIndent != value) { FIndent = value; Changed(false); } } }
    public int SelectedImageIndex { get { return FSelectedImageIndex; } set { if (FSelectedImageIndex != value) { FSelectedImageIndex = value; Changed(false); } } }
    public int OverlayImageIndex { get { return FOverlayImageIndex; } set { if (FOverlayImageIndex != value) { FOverlayImageIndex = value; Changed(false); } } }

    public override void Assign(MarshalByRefObject Source)
    {
      base.Assign(Source);
      TComboExItem S = Source as TComboExItem;
      if (S != null) { FIndent = S.FIndent; FSelectedImageIndex = S.FSelectedImageIndex; FOverlayImageIndex = S.FOverlayImageIndex; Changed(false); }
    }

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
    public TComboExItems(TCustomComboBoxEx AOwner) : base(AOwner) { FItemClass = TComboExItem.MetaTComboExItem.Instance; }

    public new TComboExItem Add() { return (TComboExItem)base.Add(); }
    public new TComboExItem this[int Index] { get { return (TComboExItem)get_Items(Index); } }

    public TComboExItem AddItem(string Caption, int ImageIndex, int SelectedImageIndex, int OverlayImageIndex, int Indent, object Data)
    {
      TComboExItem I = Add();
      I.Caption = Caption; I.ImageIndex = ImageIndex; I.SelectedImageIndex = SelectedImageIndex;
      I.OverlayImageIndex = OverlayImageIndex; I.Indent = Indent; I.Data = Data;
      return I;
    }

    /// <summary>The combo box shows the items again after any change.</summary>
    protected internal override void Update(TCollectionItem Item)
    {
      TCustomComboBoxEx C = GetOwner() as TCustomComboBoxEx;
      if (C != null) C.UpdateItems();
    }
  }

  [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ComCtrls")]
  public class TCustomComboBoxEx : TWinControl
  {
    internal TComboExItems FItemsEx;
    internal TCustomImageList FImages;
    internal TChangeLink FImageChangeLink;
    internal TComboBoxExStyle FStyle = TComboBoxExStyle.csExDropDown;
    internal TComboBoxExStyles FStyleEx;
    internal int FItemIndex = -1, FDropDownCount = 8;
    internal TNotifyEvent FOnChange, FOnSelect, FOnDropDown, FOnCloseUp;

    public TCustomComboBoxEx(Component AOwner) : base(AOwner)
    {
      ControlStyle = TControlStyle.csCaptureMouse | TControlStyle.csClickEvents | TControlStyle.csDoubleClicks | TControlStyle.csFixedHeight;
      Width = 145;
      Height = 22;
      TabStop = true;
      ParentColor = false;
      Color = TColor.clWindow;
      FItemsEx = new TComboExItems(this);
      FImageChangeLink = new TChangeLink();
      FImageChangeLink.set_OnChange(Sender => { if (FWindow != null) FWindow.Invalidate(); });
    }

    protected internal override void CreateParams(ref TCreateParams Params)
    {
      base.CreateParams(ref Params);
      CreateSubClass(ref Params, "ComboBoxEx32");
    }

    internal override WF.Control CreateDefaultWindow(ref TCreateParams Params)
    {
      WF.ComboBox W = new WF.ComboBox
      {
        DrawMode = WF.DrawMode.OwnerDrawFixed,
        DropDownStyle = FStyle == TComboBoxExStyle.csExDropDownList ? WF.ComboBoxStyle.DropDownList : FStyle == TComboBoxExStyle.csExSimple ? WF.ComboBoxStyle.Simple : WF.ComboBoxStyle.DropDown,
        MaxDropDownItems = Math.Max(1, FDropDownCount),
        ItemHeight = FImages != null ? Math.Max(16, FImages.Height) : 16
      };
      W.DrawItem += (s, e) => DrawItem(W, e);
      W.SelectedIndexChanged += (s, e) =>
      {
        if (FUpdating) return;
        FItemIndex = W.SelectedIndex;
        Guard(() => { if (FOnSelect != null) FOnSelect(this); if (FOnChange != null) FOnChange(this); });
      };
      W.TextUpdate += (s, e) => Guard(() => { if (FOnChange != null) FOnChange(this); });
      W.DropDown += (s, e) => Guard(() => { if (FOnDropDown != null) FOnDropDown(this); });
      W.DropDownClosed += (s, e) => Guard(() => { if (FOnCloseUp != null) FOnCloseUp(this); });
      return W;
    }

    protected internal override void CreateWnd()
    {
      base.CreateWnd();
      UpdateItems();
    }

    internal void Guard(Action A)
    {
      try { A(); }
      catch (Exception E)
      {
        Elrevia.Delphi.Units.System.CurrentDelphiException = E;
        Elrevia.Vcl.Forms.Unit.Application.HandleException(this);
      }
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
        W.Items.Clear();
        for (int I = 0; I < FItemsEx.Count; I++) W.Items.Add(FItemsEx[I]);
        W.EndUpdate();
        if (FItemIndex >= FItemsEx.Count) FItemIndex = -1;
        W.SelectedIndex = FItemIndex;
      }
      finally { FUpdating = false; }
    }

    /// <summary>An item: its image (SelectedImageIndex while selected), moved right by Indent
    /// steps of 10 pixels in the list, then its caption.</summary>
    void DrawItem(WF.ComboBox W, WF.DrawItemEventArgs e)
    {
      e.DrawBackground();
      if (e.Index < 0 || e.Index >= FItemsEx.Count) return;
      TComboExItem It = FItemsEx[e.Index];
      bool InEdit = (e.State & WF.DrawItemState.ComboBoxEdit) != 0;
      int X = e.Bounds.Left + 2 + (InEdit || (FStyleEx & TComboBoxExStyles.csExNoEditImageIndent) != 0 && InEdit ? 0 : It.Indent * 10);
      int Img = (e.State & WF.DrawItemState.Selected) != 0 && It.SelectedImageIndex >= 0 ? It.SelectedImageIndex : It.ImageIndex;
      if (FImages != null && Img >= 0 && Img < FImages.Count && !(InEdit && (FStyleEx & TComboBoxExStyles.csExNoEditImage) != 0))
      {
        SD.Image I = FImages.GetImage(Img);
        if (I != null) e.Graphics.DrawImage(I, X, e.Bounds.Top + (e.Bounds.Height - FImages.Height) / 2, FImages.Width, FImages.Height);
        X += FImages.Width + 3;
      }
      SD.Color C = (e.State & WF.DrawItemState.Selected) != 0 ? SD.SystemColors.HighlightText : W.ForeColor;
      WF.TextRenderer.DrawText(e.Graphics, It.Caption, W.Font, new SD.Rectangle(X, e.Bounds.Top, e.Bounds.Right - X, e.Bounds.Height), C, WF.TextFormatFlags.VerticalCenter | WF.TextFormatFlags.Left | WF.TextFormatFlags.NoPrefix);
      e.DrawFocusRectangle();
    }

    protected internal override void Notification(Component AComponent, TOperation Operation)
    {
      base.Notification(AComponent, Operation);
      if (Operation == TOperation.opRemove && AComponent == FImages) Images = null;
    }

    public TComboExItems ItemsEx { get { return FItemsEx; } set { FItemsEx.Assign(value); } }

    public TCustomImageList Images
    {
      get { return FImages; }
      set
      {
        if (FImages != null) FImages.UnRegisterChanges(FImageChangeLink);
        FImages = value;
        if (value != null) { value.RegisterChanges(FImageChangeLink); TComponentHelper.FreeNotification(value, this); }
        if (FWindow is WF.ComboBox) { ((WF.ComboBox)FWindow).ItemHeight = value != null ? Math.Max(16, value.Height) : 16; FWindow.Invalidate(); }
      }
    }

    [Browsable(false)]
    public int ItemIndex
    {
      get { WF.ComboBox W = FWindow as WF.ComboBox; return W != null ? W.SelectedIndex : FItemIndex; }
      set
      {
        FItemIndex = value >= 0 && value < FItemsEx.Count ? value : -1;
        WF.ComboBox W = FWindow as WF.ComboBox;
        if (W == null) return;
        FUpdating = true;
        try { W.SelectedIndex = FItemIndex; } finally { FUpdating = false; }
      }
    }

    public void Clear() { FItemIndex = -1; FItemsEx.Clear(); Text = ""; }

    public TComboBoxExStyle Style { get { return FStyle; } set { if (FStyle != value) { FStyle = value; RecreateWnd(); } } }
    public TComboBoxExStyles StyleEx { get { return FStyleEx; } set { FStyleEx = value; if (FWindow != null) FWindow.Invalidate(); } }
    public int DropDownCount { get { return FDropDownCount; } set { FDropDownCount = value; if (FWindow is WF.ComboBox) ((WF.ComboBox)FWindow).MaxDropDownItems = Math.Max(1, value); } }
    public bool DroppedDown
    {
      get { return FWindow is WF.ComboBox && ((WF.ComboBox)FWindow).DroppedDown; }
      set { if (FWindow is WF.ComboBox) ((WF.ComboBox)FWindow).DroppedDown = value; }
    }

    public TNotifyEvent get_OnChange() { return FOnChange; }
    public void set_OnChange(TNotifyEvent Value) { FOnChange = Value; }
    public event TNotifyEvent OnChange { add { FOnChange += value; } remove { FOnChange -= value; } }
    public TNotifyEvent get_OnSelect() { return FOnSelect; }
    public void set_OnSelect(TNotifyEvent Value) { FOnSelect = Value; }
    public event TNotifyEvent OnSelect { add { FOnSelect += value; } remove { FOnSelect -= value; } }
    public TNotifyEvent get_OnDropDown() { return FOnDropDown; }
    public void set_OnDropDown(TNotifyEvent Value) { FOnDropDown = Value; }
    public event TNotifyEvent OnDropDown { add { FOnDropDown += value; } remove { FOnDropDown -= value; } }
    public TNotifyEvent get_OnCloseUp() { return FOnCloseUp; }
    public void set_OnCloseUp(TNotifyEvent Value) { FOnCloseUp = Value; }
    public event TNotifyEvent OnCloseUp { add { FOnCloseUp += value; } remove { FOnCloseUp -= value; } }
  }

  [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ComCtrls")]
  public class TComboBoxEx : TCustomComboBoxEx
  {
    public TComboBoxEx(Component AOwner) : base(AOwner) { }
  }
}
