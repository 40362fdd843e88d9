// ComCtrls' tool bar (TToolBar, TToolButton), which the copy lacks. Written on the Windows Forms
// ToolStrip directly (not by TB_ messages): each TToolButton on the bar shows as one ToolStrip item
// (button, check button, drop-down button or separator), and a click on it clicks the VCL button
// (its Action or OnClick).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using WF = System.Windows.Forms;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl
{
  /// <summary>
  /// A graphic control whose visible form is a ToolStrip item (FItem) that MakeItem builds when its
  /// TToolBar rebuilds. Property setters push their changes to that item through UpdateItem, and
  /// the item's click events come back through DoClick.
  /// </summary>
  [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ComCtrls")]
  public class TToolButton : TGraphicControl
  {
    internal TToolButtonStyle FStyle = TToolButtonStyle.tbsButton;
    /// <summary>
    /// -1 means no image. With captions shown, UpdateItem then picks a text-only display.
    /// </summary>
    internal int FImageIndex = -1;
    internal bool FDown, FGrouped, FAllowAllUp, FIndeterminate, FMarked, FWrap, FAutoSize;
    internal Elrevia.Vcl.Menus.TPopupMenu FDropdownMenu;
    internal TMenuItem FMenuItem;
    /// <summary>
    /// Null until MakeItem runs, and reset to null by RemoveButton. UpdateItem does nothing while
    /// it is null.
    /// </summary>
    internal WF.ToolStripItem FItem;

    public TToolButton(Component AOwner) : base(AOwner)
    {
      // The ToolStrip item takes the clicks; the VCL's mouse path must not click a second time.
      ControlStyle = TControlStyle.csSetCaption;
      // 23 by 22 matches the bar's ButtonWidth and ButtonHeight defaults.
      Width = 23;
      Height = 22;
    }

    /// <summary>
    /// Null when the parent is not a TToolBar, so every step that needs the bar checks for null.
    /// </summary>
    public TToolBar ToolBar { get { return Parent as TToolBar; } }

    protected internal override void SetParent(TWinControl AParent)
    {
      TToolBar Old = Parent as TToolBar;
      // The old bar is read from Parent before base.SetParent replaces it, and it drops the button
      // and its item.
      if (Old != null) Old.RemoveButton(this);
      base.SetParent(AParent);
      TToolBar New = AParent as TToolBar;
      // Inserting after base.SetParent matters: InsertButton rebuilds the items, and UpdateItem
      // reads the bar's ShowCaptions and List through Parent.
      if (New != null) New.InsertButton(this);
    }

    /// <summary>The ToolStrip shows the button; nothing is painted over it.</summary>
    protected internal override void Paint() { }

    /// <summary>Makes the ToolStrip item that stands for the button.</summary>
    internal WF.ToolStripItem MakeItem()
    {
      WF.ToolStripItem I;
      switch (FStyle)
      {
        // Separators and dividers both become a ToolStripSeparator, with no click handler.
        case TToolButtonStyle.tbsSeparator:
        case TToolButtonStyle.tbsDivider:
          I = new WF.ToolStripSeparator();
          break;
        case TToolButtonStyle.tbsDropDown:
          // The main part of a split button clicks the VCL button. Opening its arrow shows
          // DropdownMenu instead.
          WF.ToolStripSplitButton S = new WF.ToolStripSplitButton();
          S.ButtonClick += (s, e) => DoClick();
          S.DropDownOpening += (s, e) => DropDown();
          I = S;
          break;
        default:
          // Every other style, tbsCheck included, is a plain ToolStripButton. Its pressed look
          // comes from Checked, set in UpdateItem.
          I = new WF.ToolStripButton();
          I.Click += (s, e) => DoClick();
          break;
      }
      // FItem must be set before UpdateItem, which returns early while it is null.
      FItem = I;
      UpdateItem();
      return I;
    }

    /// <summary>The drop-down arrow shows the DropdownMenu under the button.</summary>
    void DropDown()
    {
      if (FDropdownMenu == null || FItem == null || FItem.Owner == null) return;
      // The bottom-left corner of the item, moved from strip to screen coordinates. An item with
      // Left 46 and Bottom 22 on a strip whose client origin is at screen (100, 200) pops the menu
      // at (146, 222).
      System.Drawing.Point P = FItem.Owner.PointToScreen(new System.Drawing.Point(FItem.Bounds.Left, FItem.Bounds.Bottom));
      // Lets the menu's handlers tell which button opened it.
      FDropdownMenu.PopupComponent = this;
      FDropdownMenu.Popup(P.X, P.Y);
    }

    void DoClick()
    {
      TToolBar B = ToolBar;
      try
      {
        if (FStyle == TToolButtonStyle.tbsCheck)
        {
          // The pressed button of a group without AllowAllUp stays down, and its Click is skipped.
          // UpdateItem only redraws its item.
          if (FGrouped && FDown && !FAllowAllUp) { UpdateItem(); return; }
          // Pressing a grouped button through Down also releases the rest of its group.
          Down = !FDown;
        }
        Click();
      }
      catch (Exception E)
      {
        // The exception goes to the application's handler instead of leaving the ToolStrip's event
        // handler.
        Elrevia.Delphi.Units.System.CurrentDelphiException = E;
        Elrevia.Vcl.Forms.Unit.Application.HandleException(this);
      }
    }

    /// <summary>Shows caption, image, hint, state on the item.</summary>
    internal void UpdateItem()
    {
      if (FItem == null) return;
      TToolBar B = ToolBar;
      FItem.Text = B != null && B.FShowCaptions ? Caption : "";
      FItem.ToolTipText = Elrevia.Vcl.Controls.Unit.GetShortHint(Hint);
      FItem.ImageIndex = FImageIndex;
      // With ShowCaptions off, only the image shows. With it on, the item shows image and text
      // when ImageIndex >= 0 and the bar has Images, and text alone otherwise (ImageIndex -1 gives
      // Text).
      FItem.DisplayStyle = B != null && B.FShowCaptions ? (FImageIndex >= 0 && B.FImages != null ? WF.ToolStripItemDisplayStyle.ImageAndText : WF.ToolStripItemDisplayStyle.Text) : WF.ToolStripItemDisplayStyle.Image;
      // List puts the image left of the text, and captions alone put it above. With neither, the
      // relation is left unchanged.
      if (B != null && B.FList) FItem.TextImageRelation = WF.TextImageRelation.ImageBeforeText;
      else if (B != null && B.FShowCaptions) FItem.TextImageRelation = WF.TextImageRelation.ImageAboveText;
      FItem.Enabled = Enabled;
      FItem.Visible = Visible;
      // Only a ToolStripButton has Checked, so split buttons and separators do not show Down.
      if (FItem is WF.ToolStripButton) ((WF.ToolStripButton)FItem).Checked = FDown;
    }

    /// <summary>
    /// Base runs first so the item picks up the new value.
    /// </summary>
    protected internal override void SetText(string Value) { base.SetText(Value); UpdateItem(); }
    protected internal override void SetEnabled(bool Value) { base.SetEnabled(Value); UpdateItem(); }
    protected internal override void SetVisible(bool Value) { base.SetVisible(Value); UpdateItem(); }

    /// <summary>
    /// Gives tool buttons a TToolButtonActionLink, so an action's Checked and ImageIndex reach Down
    /// and ImageIndex.
    /// </summary>
    protected internal override TControlActionLink.ControlActionLinkType GetActionLinkClass() { return TToolButtonActionLink.TToolButtonActionLinkFactory.Instance; }

    protected internal override void ActionChange(object Sender, bool CheckDefaults)
    {
      base.ActionChange(Sender, CheckDefaults);
      TCustomAction A = Sender as TCustomAction;
      if (A == null) return;
      // With CheckDefaults, only default values are overwritten. A button with ImageIndex 3 keeps
      // 3 even though its action has 5.
      if (!CheckDefaults || FImageIndex == -1) ImageIndex = A.ImageIndex;
      if (!CheckDefaults || !FDown) Down = A.Checked;
      UpdateItem();
    }

    public TToolButtonStyle Style
    {
      get { return FStyle; }
      set
      {
        if (FStyle == value) return;
        FStyle = value;
        // The item type depends on the style (see MakeItem), so the whole bar is rebuilt. Off a
        // bar, the new style is used once the button is inserted.
        if (ToolBar != null) ToolBar.RebuildItems();
      }
    }

    public int ImageIndex { get { return FImageIndex; } set { FImageIndex = value; UpdateItem(); } }

    /// <summary>Pressed state of a check button; a grouped button releases the others of its group.</summary>
    public bool Down
    {
      get { return FDown; }
      set
      {
        if (FDown == value) return;
        FDown = value;
        // Only pressing releases the others. They are set to false, so the release does not
        // recurse.
        if (value && FGrouped && ToolBar != null) ToolBar.ReleaseGroup(this);
        UpdateItem();
      }
    }

    public bool Grouped { get { return FGrouped; } set { FGrouped = value; } }
    public bool AllowAllUp { get { return FAllowAllUp; } set { FAllowAllUp = value; } }
    public bool Indeterminate { get { return FIndeterminate; } set { FIndeterminate = value; } }
    public bool Marked { get { return FMarked; } set { FMarked = value; } }
    public bool Wrap { get { return FWrap; } set { FWrap = value; } }
    /// <summary>
    /// FreeNotification lets Notification clear the menu reference when the menu is destroyed.
    /// </summary>
    public Elrevia.Vcl.Menus.TPopupMenu DropdownMenu { get { return FDropdownMenu; } set { FDropdownMenu = value; if (value != null) TComponentHelper.FreeNotification(value, this); } }
    public TMenuItem MenuItem { get { return FMenuItem; } set { FMenuItem = value; } }
    /// <summary>
    /// -1 when the button is not on a bar.
    /// </summary>
    public int Index { get { return ToolBar == null ? -1 : ToolBar.FButtons.IndexOf(this); } }

    protected internal override void Notification(Component AComponent, TOperation Operation)
    {
      base.Notification(AComponent, Operation);
      if (Operation == TOperation.opRemove && AComponent == FDropdownMenu) FDropdownMenu = null;
    }

    /// <summary>
    /// Shows the menu if there is one and reports whether there was.
    /// </summary>
    public bool CheckMenuDropdown() { DropDown(); return FDropdownMenu != null; }
  }

  /// <summary>
  /// A windowed control whose window is a ToolStrip. FButtons holds the buttons in bar order, and
  /// RebuildItems mirrors that list as strip items.
  /// </summary>
  [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ComCtrls")]
  public class TToolBar : TWinControl
  {
    internal List<TToolButton> FButtons = new List<TToolButton>();
    internal TCustomImageList FImages, FHotImages, FDisabledImages;
    internal TChangeLink FImageChangeLink;
    internal bool FShowCaptions, FFlat, FList, FTransparent, FWrapable = true;
    internal int FButtonWidth = 23, FButtonHeight = 22, FIndent;

    public TToolBar(Component AOwner) : base(AOwner)
    {
      // csAcceptsControls lets buttons and other controls be placed on the bar.
      ControlStyle = TControlStyle.csAcceptsControls | TControlStyle.csCaptureMouse | TControlStyle.csClickEvents | TControlStyle.csDoubleClicks | TControlStyle.csSetCaption;
      Width = 150;
      Height = 29;
      Align = TAlign.alTop;
      FImageChangeLink = new TChangeLink();
      // Any change to the registered image list refreshes the strip's images and every button.
      FImageChangeLink.set_OnChange(Sender => UpdateImages());
    }

    protected internal override void CreateParams(ref TCreateParams Params)
    {
      base.CreateParams(ref Params);
      CreateSubClass(ref Params, "ToolbarWindow32");
    }

    protected internal override void CreateWnd()
    {
      base.CreateWnd();
      WF.ToolStrip W = FWindow as WF.ToolStrip;
      if (W == null) return;
      // Dock None keeps the strip from placing itself inside its parent, so the VCL positions it.
      W.Dock = WF.DockStyle.None;
      // The VCL sizes the bar (its Align, AutoSize or a cool bar's band); the strip does not.
      W.AutoSize = false;
      // Indent becomes left padding, the same as the Indent setter.
      W.Padding = new WF.Padding(FIndent, 0, 0, 0);
      W.GripStyle = WF.ToolStripGripStyle.Hidden;
      // Buttons that don't fit are not moved into an overflow menu.
      W.CanOverflow = false;
      W.RenderMode = FFlat ? WF.ToolStripRenderMode.System : WF.ToolStripRenderMode.Professional;
      // Images come first so the items are built with the image list in place. Until this point,
      // RebuildItems found no ToolStrip and did nothing.
      UpdateImages();
      RebuildItems();
    }

    internal void InsertButton(TToolButton B)
    {
      // A button already in the list is not added twice.
      if (FButtons.Contains(B)) return;
      // A button goes after the buttons left of it (Delphi orders them by position).
      int At = FButtons.Count;
      for (int I = 0; I < FButtons.Count; I++)
        if (FButtons[I].Left > B.Left || FButtons[I].Left == B.Left && FButtons[I].Top > B.Top) { At = I; break; }
      // While loading, buttons keep the order in which they arrive.
      if (FComponentStateLoading()) At = FButtons.Count;
      FButtons.Insert(At, B);
      RebuildItems();
    }

    bool FComponentStateLoading() { return (TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) != 0; }

    internal void RemoveButton(TToolButton B)
    {
      if (FButtons.Remove(B))
      {
        // The item leaves its strip, and FItem is cleared so later UpdateItem calls skip it. The
        // other items are already in order, so nothing is rebuilt.
        if (B.FItem != null && B.FItem.Owner != null) B.FItem.Owner.Items.Remove(B.FItem);
        B.FItem = null;
      }
    }

    /// <summary>Puts one ToolStrip item per button on the strip, in button order.</summary>
    internal void RebuildItems()
    {
      WF.ToolStrip W = FWindow as WF.ToolStrip;
      // Does nothing until the window exists; CreateWnd calls it then.
      if (W == null) return;
      // Holds layout to a single pass, and finally resumes it even if MakeItem throws.
      W.SuspendLayout();
      try
      {
        // Every item is made anew, each with its own handlers from MakeItem.
        W.Items.Clear();
        foreach (TToolButton B in FButtons) W.Items.Add(B.MakeItem());
      }
      finally { W.ResumeLayout(); }
    }

    internal void ReleaseGroup(TToolButton Down)
    {
      int I = FButtons.IndexOf(Down);
      // A group is the unbroken run of grouped check buttons around the pressed one. For [grouped
      // check, grouped check, plain button, grouped check], pressing index 0 releases index 1
      // only.
      for (int J = I - 1; J >= 0 && FButtons[J].FGrouped && FButtons[J].FStyle == TToolButtonStyle.tbsCheck; J--) FButtons[J].Down = false;
      for (int J = I + 1; J < FButtons.Count && FButtons[J].FGrouped && FButtons[J].FStyle == TToolButtonStyle.tbsCheck; J++) FButtons[J].Down = false;
    }

    void UpdateImages()
    {
      WF.ToolStrip W = FWindow as WF.ToolStrip;
      if (W == null) return;
      W.ImageList = TCustomTreeView.ToImageList(FImages);
      // Images show at the list's own size rather than the strip's default scaling. With no list,
      // the size stays as it was.
      if (FImages != null) W.ImageScalingSize = new System.Drawing.Size(FImages.Width, FImages.Height);
      // Each button's DisplayStyle depends on whether Images is set.
      foreach (TToolButton B in FButtons) B.UpdateItem();
    }

    protected internal override void Notification(Component AComponent, TOperation Operation)
    {
      base.Notification(AComponent, Operation);
      if (Operation != TOperation.opRemove) return;
      // Going through the property also unregisters the change link and refreshes the strip.
      if (AComponent == FImages) Images = null;
      if (AComponent == FHotImages) FHotImages = null;
      if (AComponent == FDisabledImages) FDisabledImages = null;
    }

    // ---- a tool bar used as a menu bar: the unit's menu hook (003 Units/ComCtrls.cs) drives these
    internal TMenu FTempMenu;
    internal TToolButton FMenuButton;
    internal bool FMenuResult, FCaptureChangeCancels, FInMenuLoop;

    /// <summary>Ends the menu mode: the pressed menu button comes up, the temporary menu goes.</summary>
    public void CancelMenu()
    {
      if (FMenuButton != null) FMenuButton.Down = false;
      FMenuButton = null;
      FTempMenu = null;
      FCaptureChangeCancels = false;
    }

    /// <summary>Clicks a button as the mouse would (the menu hook moves between menu buttons so).</summary>
    public void ClickButton(TToolButton Button)
    {
      FCaptureChangeCancels = false;
      // PerformClick raises the item's Click event as a mouse click would. A button with no item
      // is not clicked.
      if (Button != null && Button.FItem != null) Button.FItem.PerformClick();
    }

    /// <summary>The slot a button dropped at (X, Y) goes to: the index of the first button whose
    /// middle lies right of X on that row (OldIndex, the dragged button itself, is skipped).</summary>
    public int ButtonIndex(int OldIndex, int X, int Y)
    {
      for (int I = 0; I < FButtons.Count; I++)
      {
        if (I == OldIndex) continue;
        TToolButton B = FButtons[I];
        // Middles use integer division. With buttons at Left 0, 23 and 46 (width 23) and OldIndex
        // 0, X = 30 is left of 23 + 11 = 34, so the result is 1. If no middle lies right of X, the
        // result is the count.
        if (Y >= B.Top && Y < B.Top + B.Height && X < B.Left + B.Width / 2) return I;
      }
      return FButtons.Count;
    }

    /// <summary>The buttons in bar order (Delphi's default property Buttons[]).</summary>
    public new TToolButton this[int Index] { get { return FButtons[Index]; } }

    [Browsable(false)] public int ButtonCount { get { return FButtons.Count; } }
    public TToolButton get_Buttons(int Index) { return FButtons[Index]; }
    /// <summary>
    /// A new array each time, so changing it leaves the bar untouched.
    /// </summary>
    [Browsable(false)] public TToolButton[] Buttons { get { return FButtons.ToArray(); } }

    public TCustomImageList Images
    {
      get { return FImages; }
      set
      {
        // The old list is unregistered before it is replaced.
        if (FImages != null) FImages.UnRegisterChanges(FImageChangeLink);
        FImages = value;
        if (value != null) { value.RegisterChanges(FImageChangeLink); TComponentHelper.FreeNotification(value, this); }
        UpdateImages();
      }
    }
    public TCustomImageList HotImages { get { return FHotImages; } set { FHotImages = value; } }
    public TCustomImageList DisabledImages { get { return FDisabledImages; } set { FDisabledImages = value; } }
    /// <summary>
    /// Each button is refreshed because UpdateItem reads ShowCaptions and List.
    /// </summary>
    public bool ShowCaptions { get { return FShowCaptions; } set { FShowCaptions = value; foreach (TToolButton B in FButtons) B.UpdateItem(); } }
    public bool List { get { return FList; } set { FList = value; foreach (TToolButton B in FButtons) B.UpdateItem(); } }
    public bool Flat { get { return FFlat; } set { FFlat = value; if (FWindow is WF.ToolStrip) ((WF.ToolStrip)FWindow).RenderMode = value ? WF.ToolStripRenderMode.System : WF.ToolStripRenderMode.Professional; } }
    public bool Transparent { get { return FTransparent; } set { FTransparent = value; } }
    public bool Wrapable { get { return FWrapable; } set { FWrapable = value; } }
    public int ButtonWidth { get { return FButtonWidth; } set { FButtonWidth = value; } }
    public int ButtonHeight { get { return FButtonHeight; } set { FButtonHeight = value; } }
    /// <summary>Room left of the first button (for controls placed there).</summary>
    public int Indent { get { return FIndent; } set { FIndent = value; if (FWindow is WF.ToolStrip) ((WF.ToolStrip)FWindow).Padding = new WF.Padding(value, 0, 0, 0); } }
    public TEdgeBorders EdgeBorders { get; set; }
    public TEdgeStyle EdgeInner { get; set; }
    public TEdgeStyle EdgeOuter { get; set; }
  }
}
