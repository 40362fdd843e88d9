// TControl: the base of every visual component (Delphi's Controls.TControl), written for the
// WinForms-backed VCL. A control has bounds in its parent's client area, a caption, colour, font,
// alignment, visibility, and reacts to messages: WindowProc → WndProc → Dispatch → the
// [MessageMethod] handlers → DefaultHandler.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Classes;
using CU = Elrevia.Vcl.Controls.Unit;
using MU = Elrevia.Vcl.Messages.Unit;

namespace Elrevia.Vcl
{
  [TUnitName("Elrevia.Vcl.Controls")]
  public partial class TControl : Component, IDisposable
  {
    /// <summary>
    /// The parent whose control list holds this control; SetParent keeps this field in step with
    /// that list through RemoveControl and InsertControl, and every coordinate below is relative to
    /// the parent's client area.
    /// </summary>
    internal TWinControl FParent;
    /// <summary>
    /// Bounds in the parent's client coordinates, written only by SetBounds after CheckNewSize has
    /// clamped the size.
    /// </summary>
    internal int FLeft, FTop, FWidth, FHeight;
    /// <summary>
    /// The Parent flags start true, so a new control takes its parent's font, colour and hint
    /// setting until it gets its own; the Color and ShowHint setters and FontChanged clear them.
    /// </summary>
    internal bool FVisible = true, FEnabled = true, FParentFont = true, FParentColor = true, FParentShowHint = true,
      FShowHint, FIsControl, FMouseInControl, FDesktopFont;
    /// <summary>
    /// Caption and hint never hold null: SetText and the Hint setter turn null into an empty
    /// string.
    /// </summary>
    internal string FText = "", FHint = "";
    internal TColor FColor = Elrevia.Vcl.Units.Graphics.clWindow;
    internal TFont FFont;
    internal TAlign FAlign;
    internal TAnchors FAnchors = TAnchors.akLeft | TAnchors.akTop;
    internal TCursor FCursor = TCursor.crDefault, FDragCursor = TCursor.crDrag;
    internal Elrevia.Vcl.Menus.TPopupMenu FPopupMenu;
    /// <summary>
    /// CheckNewSize reads its limits directly; the Constraints setter copies into this instance
    /// rather than replacing it.
    /// </summary>
    internal TSizeConstraints FConstraints;
    internal TControlStyle FControlStyle;
    internal TControlState FControlState;
    /// <summary>
    /// The entry point Perform calls; the constructor points it at WndProc, and a replacement sees
    /// every performed message first.
    /// </summary>
    internal TWndMethod FWindowProc;
    internal TDragMode FDragMode;
    internal TDragKind FDragKind;
    /// <summary>
    /// The dock site hosting this control; SetBounds and SetVisible report size and visibility
    /// changes to it.
    /// </summary>
    internal TWinControl FHostDockSite;
    /// <summary>
    /// Distances to the parent's right and bottom edges and the parent's client size, recorded by
    /// UpdateAnchorRules after each bounds change and anchor change.
    /// </summary>
    internal int FAnchorRight, FAnchorBottom, FAnchorWidth, FAnchorHeight;
    internal TMouseEvent FOnMouseDown, FOnMouseUp;
    internal TMouseMoveEvent FOnMouseMove;
    internal TNotifyEvent FOnClick, FOnDblClick, FOnResize, FOnMouseEnter, FOnMouseLeave;
    internal TEndDragEvent FOnEndDock;
    internal TCanResizeEvent FOnCanResize;
    internal TConstrainedResizeEvent FOnConstrainedResize;
    internal TContextPopupEvent FOnContextPopup;
    internal TDragDropEvent FOnDragDrop;
    internal TDragOverEvent FOnDragOver;
    internal TEndDragEvent FOnEndDrag;
    internal TStartDragEvent FOnStartDrag;
    internal TStartDockEvent FOnStartDock;
    /// <summary>Set once Dispose has run (descendants test it to run their Dispose once).</summary>
    public bool Disposed_;

    /// <summary>
    /// The component helper registers the owner first; then WindowProc, the default style, the font
    /// and the constraints are set up.
    /// </summary>
    public TControl(Component AOwner)
    {
      TComponentHelper.Create(this, AOwner);
      FWindowProc = new TWndMethod(WndProc);
      FControlStyle = TControlStyle.csCaptureMouse | TControlStyle.csClickEvents | TControlStyle.csSetCaption | TControlStyle.csDoubleClicks;
      FFont = new TFont();
      // From here on any change to the font runs FontChanged, which marks the font as the
      // control's own; code that copies an inherited font detaches this handler for the copy.
      FFont.OnChange = new TNotifyEvent(FontChanged);
      FConstraints = new TSizeConstraints(this);
    }

    public TControl() : this(null) { }

    static TControl()
    {
      // Runs the Controls unit's class constructor before any control is used, so its static state
      // exists when a control first touches it.
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle);
    }

    // ---------------------------------------------------------------- TComponent side
    [Browsable(false)] public Component Owner { get { return TComponentHelper.get_Owner(this); } }
    /// <summary>
    /// Component identity, ownership and the child list are kept by TComponentHelper for this
    /// control; these members only forward to it.
    /// </summary>
    public string Name { get { return TComponentHelper.get_Name(this); } set { TComponentHelper.set_Name(this, value); } }
    [DefaultValue(0)] public int Tag { get { return TComponentHelper.get_Tag(this); } set { TComponentHelper.set_Tag(this, value); } }
    [Browsable(false)] public TComponentState ComponentState { get { return TComponentHelper.get_ComponentState(this); } }
    [Browsable(false)] public int ComponentCount { get { return TComponentHelper.get_ComponentCount(this); } }
    [Browsable(false)] public int ComponentIndex { get { return TComponentHelper.get_ComponentIndex(this); } set { TComponentHelper.set_ComponentIndex(this, value); } }
    public Component get_Components(int Index) { return TComponentHelper.get_Components(this, Index); }
    public Component FindComponent(string AName) { return TComponentHelper.FindComponent(this, AName); }
    public void InsertComponent(Component AComponent) { TComponentHelper.InsertComponent(this, AComponent); }
    public void RemoveComponent(Component AComponent) { TComponentHelper.RemoveComponent(this, AComponent); }
    public void FreeNotification(Component AComponent) { TComponentHelper.FreeNotification(this, AComponent); }
    public void RemoveFreeNotification(Component AComponent) { TComponentHelper.RemoveFreeNotification(this, AComponent); }
    public void DestroyComponents() { TComponentHelper.DestroyComponents(this); }
    /// <summary>
    /// Both read the helper's state flags; loading suppresses the parent inheritance messages, the
    /// caption rename and the Resize event.
    /// </summary>
    internal bool IsLoading { get { return (ComponentState & TComponentState.csLoading) != 0; } }
    internal bool IsDestroying { get { return (ComponentState & TComponentState.csDestroying) != 0; } }

    /// <summary>
    /// Drops references to a popup menu or an action that is being removed, so the control never
    /// keeps a freed component; the helper's own bookkeeping runs first.
    /// </summary>
    protected internal virtual void Notification(Component AComponent, TOperation Operation)
    {
      TComponentHelper.Notification(this, AComponent, Operation);
      if (Operation == TOperation.opRemove && AComponent == FPopupMenu)
        FPopupMenu = null;
      if (Operation == TOperation.opRemove && FActionLink != null && AComponent == FActionLink.Action)
        Action = null;
    }

    protected internal virtual void Loaded()
    {
      // Colour and font are copied from the parent here because SetParent skipped its inheritance
      // messages while loading. The font's OnChange is detached during the copy so FontChanged
      // does not clear ParentFont; the two change messages then repaint, and RequestAlign lays the
      // parent out with the loaded bounds.
      TComponentHelper.Loaded(this);
      if (FParent != null && FParentColor) { FColor = FParent.FColor; }
      if (FParent != null && FParentFont) { FFont.OnChange = null; FFont.Assign(FParent.FFont); FFont.OnChange = new TNotifyEvent(FontChanged); }
      Perform(CU.CM_FONTCHANGED, 0, 0);
      Perform(CU.CM_COLORCHANGED, 0, 0);
      RequestAlign();
    }

    protected internal virtual void ReadState(TReader Reader)
    {
      // csReadingState marks the streaming window: SetParent checks it to skip the parent colour
      // and font messages, which Loaded sends instead. The finally clears the flag even when
      // reading throws.
      FControlState |= TControlState.csReadingState;
      try
      {
        if (Reader.Parent is TWinControl)
          Parent = (TWinControl)Reader.Parent;
        TComponentHelper.ReadState(this, Reader);
      }
      finally { FControlState &= ~TControlState.csReadingState; }
    }

    /// <summary>Renames the control; a caption that was the old name follows the new one.</summary>
    protected internal virtual void SetName(string NewName)
    {
      // ChangeText holds only when the caption still equals the old name and neither this control
      // nor a control owner is loading, so a streamed caption is never overwritten. Example: a
      // control named Button1 with caption Button1 renamed OK gets caption OK; with caption Save
      // it keeps Save.
      Component O = Owner;
      bool ChangeText = (FControlStyle & TControlStyle.csSetCaption) != 0 && !IsLoading && Name == GetText()
        && (O == null || !(O is TControl) || (((TControl)O).ComponentState & TComponentState.csLoading) == 0);
      TComponentHelper.SetName(this, NewName);
      if (ChangeText) SetText(NewName);
    }
    protected internal virtual void GetChildren(TGetChildProc Proc, Component Root) { TComponentHelper.GetChildren(this, Proc, Root); }
    protected internal virtual Component GetChildOwner() { return null; }
    protected internal virtual Component GetChildParent() { return this; }
    protected internal virtual void ValidateRename(Component AComponent, string CurName, string NewName) { TComponentHelper.ValidateRename(this, AComponent, CurName, NewName); }
    public virtual Component GetParentComponent() { return FParent; }
    public virtual bool HasParent() { return true; }
    /// <summary>
    /// Only a TWinControl can become the parent; any other component passed in is ignored.
    /// </summary>
    protected internal virtual void SetParentComponent(Component Value) { if (Value is TWinControl) Parent = (TWinControl)Value; }
    /// <summary>
    /// Class identity, dispatch and persistence forward to the TObjectHelper and TPersistentHelper
    /// routines with this control as self.
    /// </summary>
    public ClassReference ClassType() { return TObjectHelper.ClassType(this); }
    public string ClassName() { return GetType().Name; }
    public static string ClassName(ClassReference Self) { return TObjectHelper.ClassName(Self); }
    public bool InheritsFrom(ClassReference AClass) { return TObjectHelper.InheritsFrom(ClassType(), AClass); }
    public void Dispatch(ref object Message) { TObjectHelper.Dispatch(this, ref Message); }
    public object FieldAddress(string AName) { return TObjectHelper.FieldAddress(this, AName); }
    public virtual void Assign(MarshalByRefObject Source) { TPersistentHelper.Assign(this, Source); }
    protected internal virtual void AssignTo(MarshalByRefObject Dest) { TPersistentHelper.AssignError(Dest, this); }
    /// <summary>The unpublished data a layout stores for a control (IsControl).</summary>
    protected internal virtual void DefineProperties(TFiler Filer)
    {
      // Stores IsControl under its own name although it is not published; the reader lambda sets
      // the field and the writer emits it.
      Filer.DefineProperty("IsControl", R => FIsControl = R.ReadBoolean(), W => W.WriteBoolean(FIsControl), FIsControl);
    }
    protected internal virtual MarshalByRefObject GetOwner() { return Owner; }
    public virtual string GetNamePath() { return Name; }

    /// <summary>Delphi's destructor: leaves the parent and the owner, frees the font.</summary>
    public new virtual void Dispose()
    {
      // The guard makes a second Dispose do nothing. Order: mark the component as destroying,
      // release the shared mouse capture if this control holds it so the global never points at a
      // disposed control, leave the parent's list, free the font, then let the base dispose.
      if (Disposed_) return;
      TComponentHelper.Destroying(this);
      if (object.ReferenceEquals(CU.FCaptureControl, this)) CU.SetCaptureControl(null);
      if (FParent != null) FParent.RemoveControl(this);
      FFont.Free();
      Disposed_ = true;
      base.Dispose();
    }

    // ---------------------------------------------------------------- bounds
    [Browsable(false)] public TWinControl Parent { get { return FParent; } set { SetParent(value); } }

    protected internal virtual void SetParent(TWinControl AParent)
    {
      // An equal parent returns at once. Leaving the old parent's list always comes before joining
      // the new one, so the control never sits in two lists. While loading or reading state the
      // inheritance messages are skipped, because Loaded copies colour and font itself.
      if (FParent == AParent) return;
      if (AParent == this) throw new EInvalidOperation("A control cannot have itself as its parent");
      if (FParent != null) FParent.RemoveControl(this);
      if (AParent != null)
      {
        AParent.InsertControl(this);
        if (!IsLoading && (FControlState & TControlState.csReadingState) == 0)
        {
          if (FParentColor) Perform(CU.CM_PARENTCOLORCHANGED, 0, 0);
          if (FParentFont) Perform(CU.CM_PARENTFONTCHANGED, 0, 0);
        }
      }
    }

    /// <summary>
    /// Each coordinate setter passes the other three values unchanged, so every change goes through
    /// SetBounds with its constraints, invalidation and alignment.
    /// </summary>
    public int Left { get { return FLeft; } set { SetBounds(value, FTop, FWidth, FHeight); } }
    public int Top { get { return FTop; } set { SetBounds(FLeft, value, FWidth, FHeight); } }
    public int Width { get { return FWidth; } set { SetBounds(FLeft, FTop, value, FHeight); } }
    public int Height { get { return FHeight; } set { SetBounds(FLeft, FTop, FWidth, value); } }

    [Browsable(false)]
    public TRect BoundsRect
    {
      get { return new TRect(FLeft, FTop, FLeft + FWidth, FTop + FHeight); }
      // Right and Bottom are exclusive: the rect (10, 20, 110, 70) gives Left 10, Top 20, Width
      // 100 and Height 50.
      set { SetBounds(value.Left, value.Top, value.Right - value.Left, value.Bottom - value.Top); }
    }

    [Browsable(false)] public TRect ClientRect { get { return GetClientRect(); } }
    /// <summary>
    /// Descendants with borders return a smaller rect; ClientWidth and ClientHeight read its Right
    /// and Bottom, so they take its origin to be zero.
    /// </summary>
    protected internal virtual TRect GetClientRect() { return new TRect(0, 0, FWidth, FHeight); }
    [Browsable(false)] public int ClientWidth { get { return ClientRect.Right; } set { SetClientSize(new TPoint(value, ClientHeight)); } }
    [Browsable(false)] public int ClientHeight { get { return ClientRect.Bottom; } set { SetClientSize(new TPoint(ClientWidth, value)); } }

    protected internal virtual void SetClientSize(TPoint Value)
    {
      TRect C = ClientRect;
      // Keeps the non-client part and adds the wanted client size. Example: Width 100 with client
      // right 90 and a wanted client width 200 gives 100 - 90 + 200 = 210; the height is found the
      // same way.
      SetBounds(FLeft, FTop, FWidth - C.Right + Value.X, FHeight - C.Bottom + Value.Y);
    }

    /// <summary>Moves and sizes the control within the size constraints; a change re-aligns the
    /// parent, repaints and (for a non-windowed control) calls Resize.</summary>
    public virtual void SetBounds(int ALeft, int ATop, int AWidth, int AHeight)
    {
      // CheckNewSize can reject the change by returning false or clamp the size first, and the
      // comparison uses the clamped values, so a request clamped back to the current bounds does
      // nothing.
      if (CheckNewSize(ref AWidth, ref AHeight) && (ALeft != FLeft || ATop != FTop || AWidth != FWidth || AHeight != FHeight))
      {
        // The flag and the deltas are taken before the fields change, because the dock site code
        // below needs the change and not the new size.
        bool Sized = AWidth != FWidth || AHeight != FHeight;
        int DW = AWidth - FWidth, DH = AHeight - FHeight;
        // The old area is invalidated before the fields change so the parent repaints where the
        // control used to be; BoundsChanged then invalidates the new area.
        InvalidateControl(FVisible, false);
        FLeft = ALeft; FTop = ATop; FWidth = AWidth; FHeight = AHeight;
        // A docked client resized in its place (a layout sizes it) keeps its size, and so do the others:
        // the site grows or shrinks by the change, as it grows by a client put on its side.
        TWinControl Site = FHostDockSite;
        // Applies only to a real size change of an aligned control whose dock site is also its
        // parent, and not while that site is aligning its children. Example: an alLeft client
        // widened by 20 widens the site by 20 and keeps its height; an alClient client changes
        // both.
        if (Sized && Site != null && Site == FParent && !Site.FAligning && FAlign != TAlign.alNone)
        {
          if (FAlign != TAlign.alTop && FAlign != TAlign.alBottom) Site.Width = Site.FWidth + DW;
          if (FAlign != TAlign.alLeft && FAlign != TAlign.alRight) Site.Height = Site.FHeight + DH;
        }
        // Recorded after the new bounds are stored, so the anchor distances describe the final
        // position.
        UpdateAnchorRules();
        BoundsChanged(Sized);
      }
    }

    /// <summary>What a bounds change does beyond storing it (TWinControl moves its window).</summary>
    internal virtual void BoundsChanged(bool Sized)
    {
      // Resize runs only for an actual size change and not during loading, so OnResize does not
      // fire for every streamed bound.
      Invalidate();
      RequestAlign();
      if (Sized && !IsLoading)
        Resize();
    }

    protected internal virtual bool CanResize(ref int NewWidth, ref int NewHeight)
    {
      // The OnCanResize handler may change the proposed size or set Result false to reject the
      // change altogether.
      bool Result = true;
      if (FOnCanResize != null) FOnCanResize(this, ref NewWidth, ref NewHeight, ref Result);
      return Result;
    }

    protected internal virtual bool CanAutoSize(ref int NewWidth, ref int NewHeight) { return true; }

    protected internal virtual void ConstrainedResize(ref int MinWidth, ref int MinHeight, ref int MaxWidth, ref int MaxHeight)
    {
      if (FOnConstrainedResize != null) FOnConstrainedResize(this, ref MinWidth, ref MinHeight, ref MaxWidth, ref MaxHeight);
    }

    internal bool CheckNewSize(ref int NewWidth, ref int NewHeight)
    {
      // Works on copies so a rejected change leaves the caller's values alone. OnConstrainedResize
      // can adjust the limits for this call without touching Constraints.
      int W = NewWidth, H = NewHeight;
      if (!CanResize(ref W, ref H)) return false;
      int MinW = FConstraints.FMinWidth, MinH = FConstraints.FMinHeight, MaxW = FConstraints.FMaxWidth, MaxH = FConstraints.FMaxHeight;
      ConstrainedResize(ref MinW, ref MinH, ref MaxW, ref MaxH);
      // Zero means no limit. Maxima are applied before minima, so the minimum wins when the two
      // conflict: with MinW 100, MaxW 50 and W 200, W becomes 50 and then 100.
      if (MaxW > 0 && W > MaxW) W = MaxW;
      if (MinW > 0 && W < MinW) W = MinW;
      if (MaxH > 0 && H > MaxH) H = MaxH;
      if (MinH > 0 && H < MinH) H = MinH;
      NewWidth = W; NewHeight = H;
      return true;
    }

    protected internal virtual void Resize() { if (FOnResize != null) FOnResize(this); }

    /// <summary>Remembers the distances to the parent's right and bottom edges, which the
    /// right and bottom anchors keep when the parent is resized.</summary>
    internal void UpdateAnchorRules()
    {
      // A parentless control keeps its old values. Example: a parent client 300 wide and a control
      // at Left 10 with Width 100 give FAnchorRight 190 and FAnchorWidth 300.
      if (FParent == null) return;
      TRect R = FParent.GetClientRect();
      FAnchorRight = R.Right - (FLeft + FWidth);
      FAnchorBottom = R.Bottom - (FTop + FHeight);
      FAnchorWidth = R.Right; FAnchorHeight = R.Bottom;
    }

    [Browsable(false)] public TSizeConstraints Constraints { get { return FConstraints; } set { FConstraints.Assign(value); } }

    [DefaultValue(TAlign.alNone)]
    public TAlign Align
    {
      get { return FAlign; }
      set
      {
        // While loading, the anchors stay as streamed; otherwise each alignment gets the anchors
        // of the edges it is glued to, and any other value resets them to left and top. The parent
        // re-aligns either way.
        if (FAlign == value) return;
        TAlign Old = FAlign;
        FAlign = value;
        if (!IsLoading)
          switch (value)
          {
            case TAlign.alTop: FAnchors = TAnchors.akLeft | TAnchors.akTop | TAnchors.akRight; break;
            case TAlign.alBottom: FAnchors = TAnchors.akLeft | TAnchors.akRight | TAnchors.akBottom; break;
            case TAlign.alLeft: FAnchors = TAnchors.akLeft | TAnchors.akTop | TAnchors.akBottom; break;
            case TAlign.alRight: FAnchors = TAnchors.akRight | TAnchors.akTop | TAnchors.akBottom; break;
            case TAlign.alClient: FAnchors = TAnchors.akLeft | TAnchors.akTop | TAnchors.akRight | TAnchors.akBottom; break;
            default: FAnchors = TAnchors.akLeft | TAnchors.akTop; break;
          }
        RequestAlign();
      }
    }

    /// <summary>
    /// The anchor distances are re-recorded from the current position whenever the anchors change.
    /// </summary>
    public TAnchors Anchors { get { return FAnchors; } set { FAnchors = value; UpdateAnchorRules(); } }

    /// <summary>Asks the parent to lay its children out again.</summary>
    protected internal virtual void RequestAlign()
    {
      // A parentless control has no layout to request; the parent's AlignControl decides where its
      // children go.
      if (FParent != null) FParent.AlignControl(this);
    }

    /// <summary>
    /// Only a windowed control has children to lay out; for other controls this does nothing.
    /// </summary>
    public void Realign() { if (this is TWinControl) ((TWinControl)this).AlignControl(null); }

    // ---------------------------------------------------------------- visibility, state
    [DefaultValue(true)]
    public bool Visible { get { return FVisible; } set { SetVisible(value); } }

    protected internal virtual void SetVisible(bool Value)
    {
      // An equal value returns early. VisibleChanging runs before the field changes, while the
      // control is still in its old state. A docked control also tells its dock site through
      // WM_SHOWWINDOW, with wParam 1 for shown and 0 for hidden.
      if (FVisible == Value) return;
      VisibleChanging();
      FVisible = Value;
      Perform(CU.CM_VISIBLECHANGED, Value ? 1 : 0, 0);
      RequestAlign();
      if (FHostDockSite != null) SendDockNotification(MU.WM_SHOWWINDOW, Value ? 1 : 0, 0);
    }

    protected internal virtual void VisibleChanging() { }

    /// <summary>Visible, and so are all its parents.</summary>
    [Browsable(false)]
    public virtual bool Showing { get { return FVisible && (FParent == null ? !(this is TCustomForm) || ((TWinControl)this).FWindow != null && ((TWinControl)this).FWindow.Visible : FParent.Showing); } }

    /// <summary>
    /// Reads go through GetEnabled so a descendant can change what Enabled reports; the setter
    /// sends CM_ENABLEDCHANGED only on an actual change, and its handler repaints.
    /// </summary>
    [DefaultValue(true)] public bool Enabled { get { return GetEnabled(); } set { SetEnabled(value); } }
    protected internal virtual bool GetEnabled() { return FEnabled; }
    protected internal virtual void SetEnabled(bool Value)
    {
      if (FEnabled == Value) return;
      FEnabled = Value;
      Perform(CU.CM_ENABLEDCHANGED, 0, 0);
    }

    /// <summary>Tells the parent that the control changed (CM_CHANGED).</summary>
    protected internal void Changed() { Perform(CU.CM_CHANGED, 0, 0); }

    // Whether a published property differs from its default (what a DFM writer stores).
    public virtual bool stored_Anchors() { return FAnchors != (TAnchors.akLeft | TAnchors.akTop) && FAlign == TAlign.alNone; }
    /// <summary>
    /// Each stored_ method decides whether the layout writer stores the matching property: a value
    /// that follows the parent, or that an action link supplies, is left out because it is
    /// recomputed on load. Anchors are stored only without alignment, since the Align setter
    /// derives them.
    /// </summary>
    public virtual bool stored_ShowHint() { return !FParentShowHint; }
    public virtual bool stored_Visible() { return FActionLink == null || !FActionLink.IsVisibleLinked(); }
    public virtual bool stored_Enabled() { return FActionLink == null || !FActionLink.IsEnabledLinked(); }
    public virtual bool stored_Caption() { return FActionLink == null || !FActionLink.IsCaptionLinked(); }
    public virtual bool stored_Hint() { return FActionLink == null || !FActionLink.IsHintLinked(); }
    public virtual bool stored_Font() { return !FParentFont && !FDesktopFont; }
    public virtual bool stored_Color() { return !FParentColor; }
    public virtual bool stored_BiDiMode() { return !FParentBiDiMode; }
    public virtual bool stored_Left() { return true; }
    public virtual bool stored_Top() { return true; }
    public virtual bool stored_Width() { return true; }
    public virtual bool stored_Height() { return true; }

    public void Show() { Visible = true; }
    public void Hide() { Visible = false; }

    /// <summary>
    /// Plain bit sets, read and written without side effects; the mouse and message handlers test
    /// and set their bits.
    /// </summary>
    [Browsable(false)] public TControlStyle ControlStyle { get { return FControlStyle; } set { FControlStyle = value; } }
    [Browsable(false)] public TControlState ControlState { get { return FControlState; } set { FControlState = value; } }
    public bool IsControl { get { return FIsControl; } set { FIsControl = value; } }

    // ---------------------------------------------------------------- text
    public string Caption { get { return GetText(); } set { SetText(value); } }
    public string Text { get { return GetText(); } set { SetText(value); } }

    protected internal virtual string GetText() { return FText; }

    protected internal virtual void SetText(string Value)
    {
      // Null becomes empty, and an unchanged text returns before CM_TEXTCHANGED, so setting the
      // same caption twice repaints only once. Comparing through GetText lets a descendant that
      // keeps its text elsewhere avoid change messages that change nothing.
      if (Value == null) Value = "";
      if (GetText() == Value) return;
      FText = Value;
      Perform(CU.CM_TEXTCHANGED, 0, 0);
    }

    /// <summary>
    /// The buffer-style calls work on plain strings; the length counts characters.
    /// </summary>
    public int GetTextLen() { return GetText().Length; }
    public string GetTextBuf() { return GetText(); }
    public void SetTextBuf(string Buffer) { SetText(Buffer); }

    // ---------------------------------------------------------------- colour and font
    public TColor Color { get { return FColor; } set { if (FColor != value) { FColor = value; FParentColor = false; Perform(CU.CM_COLORCHANGED, 0, 0); } } }
    /// <summary>
    /// Turning ParentColor on copies the parent's colour at once through CM_PARENTCOLORCHANGED,
    /// except while loading, when Loaded does it; turning it off keeps the current colour.
    /// </summary>
    public bool ParentColor
    {
      get { return FParentColor; }
      set { if (FParentColor != value) { FParentColor = value; if (value && FParent != null && !IsLoading) Perform(CU.CM_PARENTCOLORCHANGED, 0, 0); } }
    }
    /// <summary>
    /// The setter copies into the existing font rather than replacing it, so the OnChange hook
    /// stays attached and FontChanged still runs.
    /// </summary>
    public TFont Font { get { return FFont; } set { FFont.Assign(value); } }
    /// <summary>
    /// Same rules as ParentColor; CMParentFontChanged copies the parent's font.
    /// </summary>
    public bool ParentFont
    {
      get { return FParentFont; }
      set { if (FParentFont != value) { FParentFont = value; if (value && FParent != null && !IsLoading) Perform(CU.CM_PARENTFONTCHANGED, 0, 0); } }
    }
    public bool DesktopFont { get { return FDesktopFont; } set { FDesktopFont = value; } }
    public TFont GetFont() { return FFont; }

    internal void FontChanged(object Sender)
    {
      // A font change reached through OnChange means the font is now the control's own, so both
      // inheritance flags are cleared before the change message repaints.
      FParentFont = false;
      FDesktopFont = false;
      Perform(CU.CM_FONTCHANGED, 0, 0);
    }

    // ---------------------------------------------------------------- hints, cursor, popup
    public string Hint { get { return FHint; } set { FHint = value ?? ""; } }
    /// <summary>
    /// Setting ShowHint stops following the parent. Turning ParentShowHint on sends
    /// CM_PARENTSHOWHINTCHANGED, which the base handler ignores, because EffectiveShowHint reads
    /// the parent's setting whenever it is asked.
    /// </summary>
    public bool ShowHint { get { return FShowHint; } set { if (FShowHint != value) { FShowHint = value; FParentShowHint = false; Perform(CU.CM_SHOWHINTCHANGED, 0, 0); } } }
    public bool ParentShowHint { get { return FParentShowHint; } set { if (FParentShowHint != value) { FParentShowHint = value; if (value && FParent != null) Perform(CU.CM_PARENTSHOWHINTCHANGED, 0, 0); } } }
    /// <summary>ShowHint as it applies: the parent's when ParentShowHint.</summary>
    internal bool EffectiveShowHint { get { return FParentShowHint && FParent != null ? FParent.EffectiveShowHint : FShowHint; } }

    public TCursor Cursor { get { return FCursor; } set { if (FCursor != value) { FCursor = value; Perform(CU.CM_CURSORCHANGED, 0, 0); } } }
    public TCursor DragCursor { get { return FDragCursor; } set { FDragCursor = value; } }
    public TDragMode DragMode { get { return FDragMode; } set { FDragMode = value; } }
    public TDragKind DragKind { get { return FDragKind; } set { FDragKind = value; } }

    public Elrevia.Vcl.Menus.TPopupMenu PopupMenu
    {
      get { return GetPopupMenu(); }
      // FreeNotification makes the menu report its removal, so Notification then clears
      // FPopupMenu.
      set { FPopupMenu = value; if (value != null) value.FreeNotification(this); }
    }
    /// <summary>
    /// Reads go through this virtual, so WMContextMenu also uses a menu that a descendant
    /// substitutes.
    /// </summary>
    protected internal virtual Elrevia.Vcl.Menus.TPopupMenu GetPopupMenu() { return FPopupMenu; }

    // ---------------------------------------------------------------- events
    public TNotifyEvent get_OnClick() { return FOnClick; }
    /// <summary>
    /// Each event has get_ and set_ accessors that replace the handler outright and a .NET event
    /// whose add and remove combine delegates; both styles write the same field that the Do methods
    /// and handlers invoke.
    /// </summary>
    public void set_OnClick(TNotifyEvent Value) { FOnClick = Value; }
    public event TNotifyEvent OnClick { add { FOnClick = (TNotifyEvent)Delegate.Combine(FOnClick, value); } remove { FOnClick = (TNotifyEvent)Delegate.Remove(FOnClick, value); } }
    /// <summary>OnClick is stored unless the action link supplies it.</summary>
    public bool stored_OnClick() { return FActionLink == null || !FActionLink.IsOnExecuteLinked(); }
    public TNotifyEvent get_OnDblClick() { return FOnDblClick; }
    public void set_OnDblClick(TNotifyEvent Value) { FOnDblClick = Value; }
    public event TNotifyEvent OnDblClick { add { FOnDblClick = (TNotifyEvent)Delegate.Combine(FOnDblClick, value); } remove { FOnDblClick = (TNotifyEvent)Delegate.Remove(FOnDblClick, value); } }
    public TMouseEvent get_OnMouseDown() { return FOnMouseDown; }
    public void set_OnMouseDown(TMouseEvent Value) { FOnMouseDown = Value; }
    public event TMouseEvent OnMouseDown { add { FOnMouseDown = (TMouseEvent)Delegate.Combine(FOnMouseDown, value); } remove { FOnMouseDown = (TMouseEvent)Delegate.Remove(FOnMouseDown, value); } }
    public TMouseEvent get_OnMouseUp() { return FOnMouseUp; }
    public void set_OnMouseUp(TMouseEvent Value) { FOnMouseUp = Value; }
    public event TMouseEvent OnMouseUp { add { FOnMouseUp = (TMouseEvent)Delegate.Combine(FOnMouseUp, value); } remove { FOnMouseUp = (TMouseEvent)Delegate.Remove(FOnMouseUp, value); } }
    public TMouseMoveEvent get_OnMouseMove() { return FOnMouseMove; }
    public void set_OnMouseMove(TMouseMoveEvent Value) { FOnMouseMove = Value; }
    public event TMouseMoveEvent OnMouseMove { add { FOnMouseMove = (TMouseMoveEvent)Delegate.Combine(FOnMouseMove, value); } remove { FOnMouseMove = (TMouseMoveEvent)Delegate.Remove(FOnMouseMove, value); } }
    public TNotifyEvent get_OnMouseEnter() { return FOnMouseEnter; }
    public void set_OnMouseEnter(TNotifyEvent Value) { FOnMouseEnter = Value; }
    public event TNotifyEvent OnMouseEnter { add { FOnMouseEnter = (TNotifyEvent)Delegate.Combine(FOnMouseEnter, value); } remove { FOnMouseEnter = (TNotifyEvent)Delegate.Remove(FOnMouseEnter, value); } }
    public TNotifyEvent get_OnMouseLeave() { return FOnMouseLeave; }
    public void set_OnMouseLeave(TNotifyEvent Value) { FOnMouseLeave = Value; }
    public event TNotifyEvent OnMouseLeave { add { FOnMouseLeave = (TNotifyEvent)Delegate.Combine(FOnMouseLeave, value); } remove { FOnMouseLeave = (TNotifyEvent)Delegate.Remove(FOnMouseLeave, value); } }
    public TNotifyEvent get_OnResize() { return FOnResize; }
    public void set_OnResize(TNotifyEvent Value) { FOnResize = Value; }
    public event TNotifyEvent OnResize { add { FOnResize = (TNotifyEvent)Delegate.Combine(FOnResize, value); } remove { FOnResize = (TNotifyEvent)Delegate.Remove(FOnResize, value); } }
    public TCanResizeEvent get_OnCanResize() { return FOnCanResize; }
    public void set_OnCanResize(TCanResizeEvent Value) { FOnCanResize = Value; }
    public event TCanResizeEvent OnCanResize { add { FOnCanResize = (TCanResizeEvent)Delegate.Combine(FOnCanResize, value); } remove { FOnCanResize = (TCanResizeEvent)Delegate.Remove(FOnCanResize, value); } }
    public TConstrainedResizeEvent get_OnConstrainedResize() { return FOnConstrainedResize; }
    public void set_OnConstrainedResize(TConstrainedResizeEvent Value) { FOnConstrainedResize = Value; }
    public event TConstrainedResizeEvent OnConstrainedResize { add { FOnConstrainedResize = (TConstrainedResizeEvent)Delegate.Combine(FOnConstrainedResize, value); } remove { FOnConstrainedResize = (TConstrainedResizeEvent)Delegate.Remove(FOnConstrainedResize, value); } }
    public TContextPopupEvent get_OnContextPopup() { return FOnContextPopup; }
    public void set_OnContextPopup(TContextPopupEvent Value) { FOnContextPopup = Value; }
    public event TContextPopupEvent OnContextPopup { add { FOnContextPopup = (TContextPopupEvent)Delegate.Combine(FOnContextPopup, value); } remove { FOnContextPopup = (TContextPopupEvent)Delegate.Remove(FOnContextPopup, value); } }
    public TDragDropEvent get_OnDragDrop() { return FOnDragDrop; }
    public void set_OnDragDrop(TDragDropEvent Value) { FOnDragDrop = Value; }
    public event TDragDropEvent OnDragDrop { add { FOnDragDrop = (TDragDropEvent)Delegate.Combine(FOnDragDrop, value); } remove { FOnDragDrop = (TDragDropEvent)Delegate.Remove(FOnDragDrop, value); } }
    public TDragOverEvent get_OnDragOver() { return FOnDragOver; }
    public void set_OnDragOver(TDragOverEvent Value) { FOnDragOver = Value; }
    public event TDragOverEvent OnDragOver { add { FOnDragOver = (TDragOverEvent)Delegate.Combine(FOnDragOver, value); } remove { FOnDragOver = (TDragOverEvent)Delegate.Remove(FOnDragOver, value); } }
    public TEndDragEvent get_OnEndDrag() { return FOnEndDrag; }
    public void set_OnEndDrag(TEndDragEvent Value) { FOnEndDrag = Value; }
    public event TEndDragEvent OnEndDrag { add { FOnEndDrag = (TEndDragEvent)Delegate.Combine(FOnEndDrag, value); } remove { FOnEndDrag = (TEndDragEvent)Delegate.Remove(FOnEndDrag, value); } }
    public TEndDragEvent get_OnEndDock() { return FOnEndDock; }
    public void set_OnEndDock(TEndDragEvent Value) { FOnEndDock = Value; }
    public event TEndDragEvent OnEndDock { add { FOnEndDock = (TEndDragEvent)Delegate.Combine(FOnEndDock, value); } remove { FOnEndDock = (TEndDragEvent)Delegate.Remove(FOnEndDock, value); } }
    public TStartDragEvent get_OnStartDrag() { return FOnStartDrag; }
    public void set_OnStartDrag(TStartDragEvent Value) { FOnStartDrag = Value; }
    public event TStartDragEvent OnStartDrag { add { FOnStartDrag = (TStartDragEvent)Delegate.Combine(FOnStartDrag, value); } remove { FOnStartDrag = (TStartDragEvent)Delegate.Remove(FOnStartDrag, value); } }
    public TStartDockEvent get_OnStartDock() { return FOnStartDock; }
    public void set_OnStartDock(TStartDockEvent Value) { FOnStartDock = Value; }
    public event TStartDockEvent OnStartDock { add { FOnStartDock = (TStartDockEvent)Delegate.Combine(FOnStartDock, value); } remove { FOnStartDock = (TStartDockEvent)Delegate.Remove(FOnStartDock, value); } }

    /// <summary>OnClick, or the action's execution when OnClick is the action's own.</summary>
    protected internal virtual void Click()
    {
      // Three cases. An OnClick that differs from the action's OnExecute runs instead of the
      // action; otherwise, outside design time, a linked action executes; otherwise OnClick runs
      // if set. A control whose OnClick is the action's own handler therefore runs it once,
      // through the action.
      TBasicAction A = Action;
      if (FOnClick != null && A != null && !FOnClick.Equals(A.get_OnExecute())) FOnClick(this);
      else if (FActionLink != null && (ComponentState & TComponentState.csDesigning) == 0) FActionLink.Execute(this);
      else if (FOnClick != null) FOnClick(this);
    }
    protected internal virtual void DblClick() { if (FOnDblClick != null) FOnDblClick(this); }
    protected internal virtual void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y) { if (FOnMouseDown != null) FOnMouseDown(this, Button, Shift, X, Y); }
    protected internal virtual void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y) { if (FOnMouseUp != null) FOnMouseUp(this, Button, Shift, X, Y); }
    protected internal virtual void MouseMove(TShiftState Shift, int X, int Y) { if (FOnMouseMove != null) FOnMouseMove(this, Shift, X, Y); }
    /// <summary>
    /// WMContextMenu passes Handled as false; setting it true stops the popup menu from showing.
    /// </summary>
    protected internal virtual void DoContextPopup(TPoint MousePos, ref bool Handled) { if (FOnContextPopup != null) FOnContextPopup(this, MousePos, ref Handled); }

    // ---------------------------------------------------------------- messages
    /// <summary>The message entry point; by default WndProc. Replacing it subclasses the control.</summary>
    [Browsable(false)] public TWndMethod WindowProc { get { return FWindowProc; } set { FWindowProc = value; } }

    public int Perform(uint Msg, int WParam, int LParam)
    {
      // Going through WindowProc means a subclassed control sees performed messages like any
      // other; the caller gets whatever Result the handlers left in the message.
      TMessage Message = new TMessage(Msg, WParam, LParam);
      if (FWindowProc != null) FWindowProc(ref Message); else WndProc(ref Message);
      return Message.Result;
    }

    /// <summary>
    /// Lets int message constants be passed without a cast; the value is reinterpreted bit for bit.
    /// </summary>
    public int Perform(int Msg, int WParam, int LParam) { return Perform((uint)Msg, WParam, LParam); }

    /// <summary>Perform with a record in LParam: the record is copied to unmanaged memory for the
    /// message and copied back after it, as Delphi.NET's Perform overloads do (T may be object,
    /// for a record passed boxed, as the copy's cool bar sends its RB_ records).</summary>
    public int Perform<T>(uint Msg, int WParam, ref T LParam)
    {
      // The record is boxed once so the same object gives both the size and the type for the copy
      // back. The unmanaged block lives only for the call and is freed in the finally even when a
      // handler throws, so handlers must not keep the pointer.
      object Boxed = LParam;
      IntPtr P = Elrevia.Vcl.Windows.Unit.LowAlloc(Marshal.SizeOf(Boxed));
      try
      {
        Marshal.StructureToPtr(Boxed, P, false);
        int Result = Perform(Msg, WParam, (int)P);
        // The copy back uses the boxed value's runtime type, so with T as object the caller
        // receives a new box holding what the handler wrote.
        LParam = (T)Marshal.PtrToStructure(P, Boxed.GetType());
        return Result;
      }
      finally { Elrevia.Vcl.Windows.Unit.LowFree(P); }
    }

    /// <summary>Text as the Win32 stand-in passes it in LParam (the platform's default characters).</summary>
    internal static byte[] AutoBytes(string S)
    {
      // A terminating null is appended before encoding: UTF-16 when the platform's default
      // character is two bytes, otherwise the system's default code page.
      return Marshal.SystemDefaultCharSize == 2 ? System.Text.Encoding.Unicode.GetBytes(S + "\0") : System.Text.Encoding.Default.GetBytes(S + "\0");
    }

    public int Perform(uint Msg, int WParam, string LParam)
    {
      // A null string is sent as an empty, still terminated, string; the block is freed after the
      // call, so the pointer is valid only while handlers run.
      byte[] B = AutoBytes(LParam ?? "");
      IntPtr P = Elrevia.Vcl.Windows.Unit.LowAlloc(B.Length);
      Marshal.Copy(B, 0, P, B.Length);
      try { return Perform(Msg, WParam, (int)P); }
      finally { Elrevia.Vcl.Windows.Unit.LowFree(P); }
    }

    /// <summary>Mouse bookkeeping (capture, click state, dragging), then Dispatch.</summary>
    protected internal virtual void WndProc(ref TMessage Message)
    {
      int Msg = Message.Msg;
      // While a drag is active, DragMouseMessage can consume a mouse message entirely. A left
      // press takes the shared capture when csCaptureMouse is set; with dmAutomatic a single left
      // press starts the drag and returns before Dispatch, so WMLButtonDown never runs and no
      // click is recorded. A left release drops the capture only if this control holds it.
      if (Msg >= MU.WM_MOUSEFIRST && Msg <= MU.WM_MOUSELAST)
      {
        if (CU.DragControl != null && CU.DragObject != null && DragMouseMessage(Message))
          return;
        if (Msg == MU.WM_LBUTTONDOWN || Msg == MU.WM_LBUTTONDBLCLK)
        {
          if ((FControlStyle & TControlStyle.csCaptureMouse) != 0) CU.SetCaptureControl(this);
          if (FDragMode == TDragMode.dmAutomatic && Msg == MU.WM_LBUTTONDOWN) { BeginAutoDrag(); return; }
        }
        else if (Msg == MU.WM_LBUTTONUP && object.ReferenceEquals(CU.FCaptureControl, this))
          CU.SetCaptureControl(null);
      }
      // TMessage is a reference type (DefaultHandler casts with as), so the Result a handler
      // writes is the one Perform returns after Dispatch.
      object O = Message;
      Dispatch(ref O);
    }

    /// <summary>What no handler took; a non-windowed control has nothing to pass it to.</summary>
    public virtual void DefaultHandler(ref object Message)
    {
      TMessage M = Message as TMessage;
      // Anything that is not a TMessage is ignored; only the text messages are answered, and every
      // other message keeps its Result.
      if (M == null) return;
      switch (M.Msg)
      {
        case MU.WM_GETTEXTLENGTH: M.Result = GetText().Length; break;
        case MU.WM_GETTEXT:
          {
            string S = GetText();
            // WParam is the buffer size in characters including the terminator, so at most WParam
            // - 1 characters plus a null are copied, and the byte count is capped at the buffer
            // size. Example with two-byte characters: text "Hello" and WParam 4 copy "Hel" and its
            // null, 8 bytes, and return 3. A zero pointer or size copies nothing.
            if (M.LParam != 0 && M.WParam > 0)
            {
              int N = Math.Min(S.Length, M.WParam - 1);
              byte[] B = AutoBytes(S.Substring(0, N));
              Marshal.Copy(B, 0, (IntPtr)M.LParam, Math.Min(B.Length, M.WParam * Marshal.SystemDefaultCharSize));
              M.Result = N;
            }
            break;
          }
        case MU.WM_SETTEXT:
          // A zero pointer clears the text. The field is set directly, not through SetText, so
          // this path sends no CM_TEXTCHANGED; Result 1 reports that the text was taken.
          FText = M.LParam == 0 ? "" : Marshal.PtrToStringAuto((IntPtr)M.LParam);
          M.Result = 1;
          break;
      }
    }

    internal static TShiftState KeysToShiftState(int Keys)
    {
      // Maps the key bits carried by the mouse message: 4 to Shift, 8 to Ctrl, 1, 2 and 0x10 to
      // the left, right and middle buttons. Alt is not among those bits, so it is read from the
      // current keyboard state through WinForms.
      TShiftState S = 0;
      if ((Keys & 4) != 0) S |= TShiftState.ssShift;
      if ((Keys & 8) != 0) S |= TShiftState.ssCtrl;
      if ((Keys & 1) != 0) S |= TShiftState.ssLeft;
      if ((Keys & 2) != 0) S |= TShiftState.ssRight;
      if ((Keys & 0x10) != 0) S |= TShiftState.ssMiddle;
      if ((System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Alt) != 0) S |= TShiftState.ssAlt;
      return S;
    }

    void DoMouseDown(TWMMouse Message, TMouseButton Button, TShiftState Shift)
    {
      // Both return without raising events when csNoStdEvents is set; the button handlers have
      // already updated the control state by then. DoMouseDown also adds the extra shift state,
      // which is ssDouble for double clicks.
      if ((FControlStyle & TControlStyle.csNoStdEvents) == 0)
        MouseDown(Button, KeysToShiftState(Message.Keys) | Shift, Message.XPos, Message.YPos);
    }

    void DoMouseUp(TWMMouse Message, TMouseButton Button)
    {
      if ((FControlStyle & TControlStyle.csNoStdEvents) == 0)
        MouseUp(Button, KeysToShiftState(Message.Keys), Message.XPos, Message.YPos);
    }

    [MessageMethod(MU.WM_LBUTTONDOWN)]
    public virtual void WMLButtonDown(ref TWMMouse Message)
    {
      // csClicked is set only for controls with csClickEvents; WMLButtonUp needs it to fire Click,
      // so a press that does not come through here gives no click.
      if ((FControlStyle & TControlStyle.csClickEvents) != 0) FControlState |= TControlState.csClicked;
      FControlState |= TControlState.csLButtonDown;
      DoMouseDown(Message, TMouseButton.mbLeft, 0);
    }

    [MessageMethod(MU.WM_LBUTTONDBLCLK)]
    public virtual void WMLButtonDblClk(ref TWMMouse Message)
    {
      // A double click sets csLButtonDown but not csClicked, so the release after it fires no
      // second Click; DblClick runs before the mouse-down event.
      FControlState |= TControlState.csLButtonDown;
      if ((FControlStyle & TControlStyle.csClickEvents) != 0) DblClick();
      DoMouseDown(Message, TMouseButton.mbLeft, TShiftState.ssDouble);
    }

    [MessageMethod(MU.WM_LBUTTONUP)]
    public virtual void WMLButtonUp(ref TWMMouse Message)
    {
      // The flag is read before both bits are cleared. Click fires only when the release lands
      // inside the control's own rectangle: for a control 75 wide, XPos 74 clicks and XPos 75 does
      // not, so a press dragged off the control before release is cancelled.
      bool WasClicked = (FControlState & TControlState.csClicked) != 0;
      FControlState &= ~(TControlState.csLButtonDown | TControlState.csClicked);
      DoMouseUp(Message, TMouseButton.mbLeft);
      if (WasClicked && Message.XPos >= 0 && Message.YPos >= 0 && Message.XPos < FWidth && Message.YPos < FHeight)
        Click();
    }

    [MessageMethod(MU.WM_RBUTTONDOWN)]
    public virtual void WMRButtonDown(ref TWMMouse Message) { DoMouseDown(Message, TMouseButton.mbRight, 0); }

    [MessageMethod(MU.WM_RBUTTONUP)]
    public virtual void WMRButtonUp(ref TWMMouse Message)
    {
      DoMouseUp(Message, TMouseButton.mbRight);
      // The release point goes to screen coordinates and is packed as WM_CONTEXTMENU carries it, y
      // in the high word and x in the low; the mask keeps a negative x out of the y bits. Example:
      // screen point (-5, 40) packs to 40 << 16 | 0xFFFB.
      TPoint P = ClientToScreen(new TPoint(Message.XPos, Message.YPos));
      Perform(MU.WM_CONTEXTMENU, 0, (P.Y << 16) | (P.X & 0xFFFF));
    }

    [MessageMethod(MU.WM_RBUTTONDBLCLK)]
    public virtual void WMRButtonDblClk(ref TWMMouse Message) { DoMouseDown(Message, TMouseButton.mbRight, TShiftState.ssDouble); }

    [MessageMethod(MU.WM_MBUTTONDOWN)]
    public virtual void WMMButtonDown(ref TWMMouse Message) { DoMouseDown(Message, TMouseButton.mbMiddle, 0); }

    [MessageMethod(MU.WM_MBUTTONUP)]
    public virtual void WMMButtonUp(ref TWMMouse Message) { DoMouseUp(Message, TMouseButton.mbMiddle); }

    [MessageMethod(MU.WM_MOUSEMOVE)]
    public virtual void WMMouseMove(ref TWMMouse Message)
    {
      if ((FControlStyle & TControlStyle.csNoStdEvents) == 0)
        MouseMove(KeysToShiftState(Message.Keys), Message.XPos, Message.YPos);
    }

    /// <summary>The context menu: OnContextPopup first, then the PopupMenu at the mouse.</summary>
    [MessageMethod(MU.WM_CONTEXTMENU)]
    public virtual void WMContextMenu(ref TMessage Message)
    {
      // A nonzero Result means an earlier handler already dealt with the message. The short casts
      // restore negative coordinates, so a low word of 0xFFFB becomes -5. OnContextPopup gets the
      // point in client coordinates and the menu gets the screen point.
      if (Message.Result != 0) return;
      TPoint Pt = new TPoint((short)(Message.LParam & 0xFFFF), (short)(Message.LParam >> 16));
      bool Handled = false;
      DoContextPopup(ScreenToClient(Pt), ref Handled);
      Message.Result = Handled ? 1 : 0;
      if (Handled) return;
      Elrevia.Vcl.Menus.TPopupMenu Menu = GetPopupMenu();
      // Only an AutoPopup menu is shown; PopupComponent is set first so the menu's handlers can
      // tell which control opened it.
      if (Menu != null && Menu.AutoPopup)
      {
        Menu.PopupComponent = this;
        Menu.Popup(Pt.X, Pt.Y);
        Message.Result = 1;
      }
    }

    [MessageMethod(CU.CM_MOUSEENTER)]
    public virtual void CMMouseEnter(ref TMessage Message)
    {
      FMouseInControl = true;
      // The parent gets CM_MOUSEENTER with LParam 1 and passes it on the same way, so every
      // ancestor marks the mouse as inside, while only the control that got the message first
      // (LParam 0) sets the hints and raises OnMouseEnter.
      if (FParent != null) FParent.Perform(CU.CM_MOUSEENTER, 0, 1);
      if (Message.LParam == 0)
      {
        if (FHint != "" && Elrevia.Vcl.Forms.Unit.Application != null)
          Elrevia.Vcl.Forms.Unit.Application.Hint = FHint;
        // A non-windowed control has no window of its own to carry a hint, so the short part of
        // its hint is set on the parent's window.
        if (!(this is TWinControl) && FParent != null && EffectiveShowHint && FHint != "")
          TWinControlWindows.SetHint(FParent, CU.GetShortHint(FHint));
        if (FOnMouseEnter != null) FOnMouseEnter(this);
      }
    }

    [MessageMethod(CU.CM_MOUSELEAVE)]
    public virtual void CMMouseLeave(ref TMessage Message)
    {
      FMouseInControl = false;
      // Mirrors CMMouseEnter: ancestors clear their flag through LParam 1, and only the original
      // control clears the application hint, restores the parent's own hint and raises
      // OnMouseLeave.
      if (FParent != null) FParent.Perform(CU.CM_MOUSELEAVE, 0, 1);
      if (Message.LParam == 0)
      {
        if (FHint != "" && Elrevia.Vcl.Forms.Unit.Application != null)
          Elrevia.Vcl.Forms.Unit.Application.Hint = "";
        if (!(this is TWinControl) && FParent != null && EffectiveShowHint && FHint != "")
          TWinControlWindows.ApplyHint(FParent);
        if (FOnMouseLeave != null) FOnMouseLeave(this);
      }
    }

    /// <summary>
    /// The area is repainted whether the control became visible or hidden, so it is redrawn in both
    /// cases.
    /// </summary>
    [MessageMethod(CU.CM_VISIBLECHANGED)]
    public virtual void CMVisibleChanged(ref TMessage Message) { InvalidateControl(true, (FControlStyle & TControlStyle.csOpaque) == 0); }

    [MessageMethod(CU.CM_ENABLEDCHANGED)]
    public virtual void CMEnabledChanged(ref TMessage Message) { Invalidate(); }

    [MessageMethod(CU.CM_FONTCHANGED)]
    public virtual void CMFontChanged(ref TMessage Message) { Invalidate(); }

    [MessageMethod(CU.CM_COLORCHANGED)]
    public virtual void CMColorChanged(ref TMessage Message) { Invalidate(); }

    [MessageMethod(CU.CM_TEXTCHANGED)]
    public virtual void CMTextChanged(ref TMessage Message) { Invalidate(); }

    [MessageMethod(CU.CM_SYSCOLORCHANGE)]
    public virtual void CMSysColorChange(ref TMessage Message) { }

    [MessageMethod(CU.CM_SYSFONTCHANGED)]
    public virtual void CMSysFontChanged(ref TMessage Message) { }

    [MessageMethod(CU.CM_WININICHANGE)]
    public virtual void CMWinIniChange(ref TWMWinIniChange Message) { }

    [MessageMethod(CU.CM_BIDIMODECHANGED)]
    public virtual void CMBiDiModeChanged(ref TMessage Message) { }

    [MessageMethod(CU.CM_DESIGNHITTEST)]
    public virtual void CMDesignHitTest(ref TWMMouse Message) { Message.Result = 0; }

    [MessageMethod(CU.CM_HITTEST)]
    public virtual void CMHitTest(ref TMessage Message) { Message.Result = 1; }

    [MessageMethod(CU.CM_PARENTFONTCHANGED)]
    public virtual void CMParentFontChanged(ref TMessage Message)
    {
      // The font's OnChange is detached while the parent's font is copied; otherwise FontChanged
      // would clear ParentFont and the control would stop following its parent after the first
      // inheritance. CM_FONTCHANGED is then sent to repaint.
      if (FParentFont && FParent != null)
      {
        FFont.OnChange = null;
        FFont.Assign(FParent.FFont);
        FFont.OnChange = new TNotifyEvent(FontChanged);
        Perform(CU.CM_FONTCHANGED, 0, 0);
      }
    }

    [MessageMethod(CU.CM_PARENTCOLORCHANGED)]
    public virtual void CMParentColorChanged(ref TMessage Message)
    {
      if (FParentColor && FParent != null)
      {
        // The field is written directly, not through Color, whose setter would clear ParentColor.
        FColor = FParent.FColor;
        Perform(CU.CM_COLORCHANGED, 0, 0);
      }
    }

    [MessageMethod(CU.CM_PARENTSHOWHINTCHANGED)]
    public virtual void CMParentShowHintChanged(ref TMessage Message) { }

    [MessageMethod(CU.CM_INVALIDATE)]
    public virtual void CMInvalidate(ref TMessage Message) { Invalidate(); }

    [MessageMethod(MU.WM_WINDOWPOSCHANGED)]
    public virtual void WMWindowPosChanged(ref TWMWindowPosMsg Message) { }

    [MessageMethod(MU.WM_CANCELMODE)]
    public virtual void WMCancelMode(ref TMessage Message)
    {
      // Cancel mode ends a capture this control holds; a capture held by another control is left
      // alone.
      if (object.ReferenceEquals(CU.FCaptureControl, this)) CU.SetCaptureControl(null);
    }

    // ---------------------------------------------------------------- painting
    /// <summary>Repaints the control's area of its parent (a windowed control its own window).</summary>
    public virtual void Invalidate() { InvalidateControl(FVisible, (FControlStyle & TControlStyle.csOpaque) != 0); }

    internal void InvalidateControl(bool IsVisible, bool IsOpaque)
    {
      // Invalidates the control's rectangle in the parent's window, children included; nothing
      // happens when the control is not visible, has no parent, or the parent has no window yet.
      if (IsVisible && FParent != null && FParent.FWindow != null)
        FParent.FWindow.Invalidate(new System.Drawing.Rectangle(FLeft, FTop, FWidth, FHeight), true);
    }

    /// <summary>
    /// A non-windowed control has no window, so it asks the parent to paint pending updates;
    /// Repaint therefore invalidates and then paints at once.
    /// </summary>
    public virtual void Update() { if (FParent != null) FParent.Update(); }
    public virtual void Repaint() { Invalidate(); Update(); }
    public virtual void Refresh() { Repaint(); }

    // ---------------------------------------------------------------- z-order, coordinates
    public void BringToFront() { SetZOrder(true); }
    public void SendToBack() { SetZOrder(false); }

    protected internal virtual void SetZOrder(bool TopMost)
    {
      // Reorders the parent's FControls list: the end is the front and the start is the back. A
      // control without a parent, or missing from the list, is left as it is.
      if (FParent == null) return;
      List<TControl> L = FParent.FControls;
      int I = L.IndexOf(this);
      if (I < 0) return;
      L.RemoveAt(I);
      if (TopMost) L.Add(this); else L.Insert(0, this);
      Invalidate();
    }

    /// <summary>The screen position of the client area's top left corner.</summary>
    [Browsable(false)] public TPoint ClientOrigin { get { return GetClientOrigin(); } }

    protected internal virtual TPoint GetClientOrigin()
    {
      // A parentless control's own position is taken as the screen position; otherwise its Left
      // and Top are added to the parent's client origin as the parent computes it. Example: a form
      // with origin (100, 50), a panel at (10, 20) in it and a control at (5, 5) in the panel give
      // (115, 75).
      if (FParent == null) return new TPoint(FLeft, FTop);
      TPoint P = FParent.GetClientOrigin();
      return new TPoint(P.X + FLeft, P.Y + FTop);
    }

    public TPoint ClientToScreen(TPoint Point)
    {
      // Both conversions shift by the client origin: with origin (115, 75), client point (3, 4) is
      // screen point (118, 79), and back.
      TPoint O = GetClientOrigin();
      return new TPoint(Point.X + O.X, Point.Y + O.Y);
    }

    public TPoint ScreenToClient(TPoint Point)
    {
      TPoint O = GetClientOrigin();
      return new TPoint(Point.X - O.X, Point.Y - O.Y);
    }

    public TPoint ClientToParent(TPoint Point, TWinControl AParent)
    {
      TControl C = this;
      // Adds each offset while climbing until AParent is reached; with AParent null it climbs to
      // the root and adds the root's position as well.
      while (C != null && C != AParent) { Point = new TPoint(Point.X + C.FLeft, Point.Y + C.FTop); C = C.FParent; }
      return Point;
    }

    /// <summary>The form the control sits on (its topmost parent when that is a form).</summary>
    internal TCustomForm GetParentForm()
    {
      // Climbs to the topmost control; the result is null when that control is not a form.
      TControl C = this;
      while (C.FParent != null) C = C.FParent;
      return C as TCustomForm;
    }

    /// <summary>
    /// A named control gives "Button1: TButton"; an unnamed one gives just the class name.
    /// </summary>
    public override string ToString() { return Name != "" ? Name + ": " + GetType().Name : GetType().Name; }
  }
}
