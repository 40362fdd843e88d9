// The ExtCtrls unit's classes that the copy lacks: TCustomPanel/TPanel, TImage, TPaintBox, TTimer (a WinForms Timer), TGroupButton and TRadioGroup over the copy's
// TCustomRadioGroup. Panels and shapes paint through the VCL's Paint on a TCanvas.

namespace Elrevia.Vcl
{
  using System;
  using System.ComponentModel;
  using System.Runtime.CompilerServices;
  using Elrevia.Delphi;
  using WF = System.Windows.Forms;

  public enum TPanelBevel : byte { bvNone, bvLowered, bvRaised, bvSpace }

  // ---- TCustomPanel ---------------------------------------------------------------------------

  [TUnitName("Elrevia.Vcl.ExtCtrls")]
  public class TCustomPanel : TCustomControl
  {
    /// <summary>
    /// By default a panel has one raised outer bevel one pixel wide, no inner bevel and no border.
    /// </summary>
    internal TPanelBevel FBevelInner = TPanelBevel.bvNone, FBevelOuter = TPanelBevel.bvRaised;
    internal int FBevelWidth = 1, FBorderWidth;
    internal TBorderStyle FBorderStyle = TBorderStyle.bsNone;
    internal TAlignment FAlignment = TAlignment.taCenter;
    internal TVerticalAlignment FVerticalAlignment = TVerticalAlignment.taVerticalCenter;
    internal bool FFullRepaint = true, FLocked, FShowCaption = true;

    public TCustomPanel(Component AOwner) : base(AOwner)
    {
      // Sets the control style outright rather than adding to the inherited one. csAcceptsControls
      // lets the panel contain child controls.
      ControlStyle = TControlStyle.csAcceptsControls | TControlStyle.csCaptureMouse | TControlStyle.csClickEvents
        | TControlStyle.csSetCaption | TControlStyle.csOpaque | TControlStyle.csDoubleClicks | TControlStyle.csReplicatable
        | TControlStyle.csParentBackground;
      Width = 185;
      Height = 41;
      Color = TColor.clBtnFace;
      // Turned off after Color is set, so the panel keeps clBtnFace instead of taking its parent's
      // colour.
      ParentColor = false;
    }

    protected internal override void AdjustClientRect(ref TRect Rect)
    {
      base.AdjustClientRect(ref Rect);
      // The inset sums every ring that Paint draws. For example, BorderWidth 2, both bevels with
      // width 1 and bsSingle give 5, so children are aligned within a rect shrunk by 5 on each
      // side.
      int B = FBorderWidth + (FBevelOuter != TPanelBevel.bvNone ? FBevelWidth : 0) + (FBevelInner != TPanelBevel.bvNone ? FBevelWidth : 0)
        + (FBorderStyle == TBorderStyle.bsSingle ? 1 : 0);
      Elrevia.Vcl.Windows.Unit.InflateRect(ref Rect, -B, -B);
    }

    internal static void BevelColors(TPanelBevel Bevel, out TColor TopColor, out TColor BottomColor)
    {
      // A lowered bevel has its shadow at the top-left and highlight at the bottom-right. Raised
      // and bvSpace bevels get the opposite colours.
      TopColor = Bevel == TPanelBevel.bvLowered ? TColor.clBtnShadow : TColor.clBtnHighlight;
      BottomColor = Bevel == TPanelBevel.bvLowered ? TColor.clBtnHighlight : TColor.clBtnShadow;
    }

    protected internal override void Paint()
    {
      TRect Rect = ClientRect;
      TColor Top, Bottom;
      if (FBevelOuter != TPanelBevel.bvNone)
      {
        BevelColors(FBevelOuter, out Top, out Bottom);
        // Rect is passed by reference, so the outer bevel, the border and the inner bevel are
        // drawn inside one another in that order.
        Elrevia.Vcl.Units.ExtCtrls.Frame3D(Canvas, ref Rect, Top, Bottom, FBevelWidth);
      }
      // The border ring is drawn in the panel's own colour on both sides.
      if (FBorderWidth > 0) Elrevia.Vcl.Units.ExtCtrls.Frame3D(Canvas, ref Rect, Color, Color, FBorderWidth);
      if (FBevelInner != TPanelBevel.bvNone)
      {
        BevelColors(FBevelInner, out Top, out Bottom);
        Elrevia.Vcl.Units.ExtCtrls.Frame3D(Canvas, ref Rect, Top, Bottom, FBevelWidth);
      }
      Canvas.Brush.Color = Color;
      Canvas.Brush.Style = TBrushStyle.bsSolid;
      Canvas.FillRect(Rect);
      // A hidden caption and a null caption both give empty text, and nothing more is drawn.
      string Text = FShowCaption ? Caption ?? "" : "";
      if (Text.Length == 0) return;
      Canvas.Font = Font;
      Canvas.Brush.Style = TBrushStyle.bsClear;
      TSize S = Canvas.TextExtent(Text);
      // Left and right alignment keep a 2-pixel margin. For example, centring 40-pixel text in
      // 1..184 gives X=(1+184-40)/2=72.
      int X = FAlignment == TAlignment.taLeftJustify ? Rect.Left + 2 : FAlignment == TAlignment.taRightJustify ? Rect.Right - S.cx - 2 : (Rect.Left + Rect.Right - S.cx) / 2;
      // For example, vertically centring 13-pixel text in 1..40 gives Y=(1+40-13)/2=14.
      int Y = FVerticalAlignment == TVerticalAlignment.taAlignTop ? Rect.Top : FVerticalAlignment == TVerticalAlignment.taAlignBottom ? Rect.Bottom - S.cy : (Rect.Top + Rect.Bottom - S.cy) / 2;
      Canvas.TextOut(X, Y, Text);
    }

    [MessageMethod(StdMsg.CM_TEXTCHANGED)]
    public virtual void CMTextChanged(ref TMessage Message) { Invalidate(); }

    /// <summary>
    /// Bevel and border changes alter the client rect, so children are realigned before the
    /// repaint.
    /// </summary>
    internal void Changed_Bevel() { Realign(); Invalidate(); }

    public TAlignment Alignment { get => FAlignment; set { if (FAlignment != value) { FAlignment = value; Invalidate(); } } }
    public TVerticalAlignment VerticalAlignment { get => FVerticalAlignment; set { if (FVerticalAlignment != value) { FVerticalAlignment = value; Invalidate(); } } }
    /// <summary>
    /// Unlike Alignment, this setter and the next three realign and repaint even when the value is
    /// unchanged.
    /// </summary>
    public TPanelBevel BevelInner { get => FBevelInner; set { FBevelInner = value; Changed_Bevel(); } }
    public TPanelBevel BevelOuter { get => FBevelOuter; set { FBevelOuter = value; Changed_Bevel(); } }
    public int BevelWidth { get => FBevelWidth; set { FBevelWidth = value; Changed_Bevel(); } }
    public int BorderWidth { get => FBorderWidth; set { FBorderWidth = value; Changed_Bevel(); } }
    public TBorderStyle BorderStyle { get => FBorderStyle; set { if (FBorderStyle != value) { FBorderStyle = value; Changed_Bevel(); } } }
    public bool FullRepaint { get => FFullRepaint; set => FFullRepaint = value; }
    public bool Locked { get => FLocked; set => FLocked = value; }
    public bool ShowCaption { get => FShowCaption; set { if (FShowCaption != value) { FShowCaption = value; Invalidate(); } } }

    /// <summary>
    /// Forces the ExtCtrls unit's static initialisation before any panel is used.
    /// </summary>
    static TCustomPanel() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ExtCtrls).TypeHandle); }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class MetaTCustomPanel : TCustomControl.kk
    {
      public static MetaTCustomPanel Instance;
      public MetaTCustomPanel() { FInstanceTypeHandle = typeof(TCustomPanel).TypeHandle; FClassParent = TCustomControl.kk.bby; }
      static MetaTCustomPanel() { Instance = new MetaTCustomPanel(); RuntimeHelpers.RunClassConstructor(typeof(TCustomPanel).TypeHandle); }
      public override object __n44d8890f883820620ec58307(Component AOwner) => new TCustomPanel(AOwner);
    }
  }

  [TUnitName("Elrevia.Vcl.ExtCtrls")]
  public class TPanel : TCustomPanel
  {
    public TPanel(Component AOwner) : base(AOwner) { }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class abe : TCustomPanel.MetaTCustomPanel
    {
      public static abe cbg;
      public abe() { FInstanceTypeHandle = typeof(TPanel).TypeHandle; FClassParent = TCustomPanel.MetaTCustomPanel.Instance; }
      static abe() { cbg = new abe(); RuntimeHelpers.RunClassConstructor(typeof(TPanel).TypeHandle); }
      public override object __n44d8890f883820620ec58307(Component AOwner) => new TPanel(AOwner);
    }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class _Class : abe
    {
      public static new _Class Instance = new _Class();
    }
  }

  // ---- graphic controls -----------------------------------------------------------------------

  /// <summary>A picture on its parent: drawn as is, centered, stretched or proportional.</summary>
  [TUnitName("Elrevia.Vcl.ExtCtrls")]
  public class TImage : TGraphicControl
  {
    internal TPicture FPicture;
    /// <summary>
    /// FDrawing is true during Paint. While it is set, Canvas returns the control's own canvas and
    /// PictureChanged skips Invalidate.
    /// </summary>
    internal bool FAutoSize, FCenter, FIncrementalDisplay, FProportional, FStretch, FTransparent, FDrawing;
    internal TNotifyEvent FOnProgress;

    public TImage(Component AOwner) : base(AOwner)
    {
      ControlStyle = ControlStyle | TControlStyle.csReplicatable;
      FPicture = new TPicture();
      FPicture.OnChange += PictureChanged;
      Width = 105;
      Height = 105;
    }

    public override void Dispose()
    {
      if (Disposed_) return;
      FPicture.Free();
      base.Dispose();
    }

    protected internal virtual TRect DestRect()
    {
      // For example, a 200x100 picture in a 100x100 client with Proportional: XY=2 and 100/2=50 ≤
      // 100, so W=100 and H=50; with Center set, Top becomes 25.
      int W = FPicture.Width, H = FPicture.Height, CW = ClientWidth, CH = ClientHeight;
      // Proportional scales only pictures larger than the client; smaller ones keep their size
      // unless Stretch is set.
      if (FStretch || (FProportional && (W > CW || H > CH)))
      {
        // Stretch without Proportional, or a zero-sized picture, fills the whole client area.
        if (FProportional && W > 0 && H > 0)
        {
          double XY = (double)W / H;
          if (CW / XY <= CH) { W = CW; H = (int)(CW / XY); }
          else { H = CH; W = (int)(CH * XY); }
        }
        else { W = CW; H = CH; }
      }
      TRect R = new TRect(0, 0, W, H);
      // Without Center the rect is anchored at 0,0 and can extend past the client area.
      if (FCenter) { R.Left = (CW - W) / 2; R.Top = (CH - H) / 2; R.Right = R.Left + W; R.Bottom = R.Top + H; }
      return R;
    }

    protected internal override void Paint()
    {
      // At design time a dashed outline marks the image's bounds.
      if ((ComponentState & TComponentState.csDesigning) != 0)
      {
        Canvas.Pen.Style = TPenStyle.psDash;
        Canvas.Brush.Style = TBrushStyle.bsClear;
        Canvas.Rectangle(0, 0, Width, Height);
      }
      FDrawing = true;
      try
      {
        if (FPicture.Graphic != null && !FPicture.Graphic.Empty)
        {
          // The graphic's Transparent is set from the control's flag before every draw.
          FPicture.Graphic.Transparent = FTransparent;
          Canvas.StretchDraw(DestRect(), FPicture.Graphic);
        }
      }
      finally { FDrawing = false; }
    }

    internal void PictureChanged(object Sender)
    {
      // AutoSize fits the control to the picture only when the picture has both dimensions.
      if (FAutoSize && FPicture.Width > 0 && FPicture.Height > 0) SetBounds(Left, Top, FPicture.Width, FPicture.Height);
      // A bitmap in tmAuto transparent mode keeps its own transparency; every other graphic takes
      // the control's Transparent.
      if (FPicture.Graphic != null && !((FPicture.Graphic is TBitmap) && ((TBitmap)FPicture.Graphic).TransparentMode == TTransparentMode.tmAuto))
        FPicture.Graphic.Transparent = FTransparent;
      // Changes made during Paint do not request another paint.
      if (!FDrawing) Invalidate();
    }

    /// <summary>Draws on the picture: the image becomes a bitmap of its size (of the control's
    /// size when it was empty).</summary>
    public new TCanvas Canvas
    {
      get
      {
        // During Paint the control's own canvas is returned, so drawing goes to the screen and
        // does not modify the picture.
        if (FDrawing) return base.Canvas;
        // A missing or non-bitmap graphic is replaced by a bitmap. An empty picture on a 105x105
        // image becomes a 105x105 bitmap, and an existing graphic is drawn into a bitmap of its
        // own size. The temporary is freed in finally.
        if (FPicture.Graphic == null || !(FPicture.Graphic is TBitmap))
        {
          TBitmap B = new TBitmap();
          try
          {
            B.Width = FPicture.Graphic != null ? FPicture.Width : Width;
            B.Height = FPicture.Graphic != null ? FPicture.Height : Height;
            if (FPicture.Graphic != null) B.Canvas.Draw(0, 0, FPicture.Graphic);
            FPicture.Graphic = B;
          }
          finally { B.Free(); }
        }
        return ((TBitmap)FPicture.Graphic).Canvas;
      }
    }

    /// <summary>
    /// Unlike the setters below, this one re-runs PictureChanged even when the value is unchanged.
    /// </summary>
    public bool AutoSize { get => FAutoSize; set { FAutoSize = value; PictureChanged(this); } }
    public bool Center { get => FCenter; set { if (FCenter != value) { FCenter = value; PictureChanged(this); } } }
    public bool IncrementalDisplay { get => FIncrementalDisplay; set => FIncrementalDisplay = value; }
    public TPicture Picture { get => FPicture; set => FPicture.Assign(value); }
    public bool Proportional { get => FProportional; set { if (FProportional != value) { FProportional = value; PictureChanged(this); } } }
    public bool Stretch { get => FStretch; set { if (FStretch != value) { FStretch = value; PictureChanged(this); } } }
    public bool Transparent { get => FTransparent; set { if (FTransparent != value) { FTransparent = value; PictureChanged(this); } } }
    public TNotifyEvent get_OnProgress() => FOnProgress;
    public void set_OnProgress(TNotifyEvent Value) => FOnProgress = Value;
    public event TNotifyEvent OnProgress { add => FOnProgress = value; remove { if (FOnProgress == value) FOnProgress = null; } }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class MetaTImage : TGraphicControl.vh
    {
      public static MetaTImage Instance;
      public MetaTImage() { FInstanceTypeHandle = typeof(TImage).TypeHandle; FClassParent = TGraphicControl.vh.bvk; }
      static MetaTImage() { Instance = new MetaTImage(); RuntimeHelpers.RunClassConstructor(typeof(TImage).TypeHandle); }
      public override object __n44d8890f883820620ec58307(Component AOwner) => new TImage(AOwner);
    }
  }

  [TUnitName("Elrevia.Vcl.ExtCtrls")]
  public class TPaintBox : TGraphicControl
  {
    internal TNotifyEvent FOnPaint;

    public TPaintBox(Component AOwner) : base(AOwner)
    {
      ControlStyle = ControlStyle | TControlStyle.csReplicatable;
      Width = 105;
      Height = 105;
    }

    protected internal override void Paint()
    {
      // Font and colour are prepared before OnPaint, so the handler starts from the control's
      // settings.
      Canvas.Font = Font;
      Canvas.Brush.Color = Color;
      if ((ComponentState & TComponentState.csDesigning) != 0)
      {
        Canvas.Pen.Style = TPenStyle.psDash;
        Canvas.Brush.Style = TBrushStyle.bsClear;
        Canvas.Rectangle(0, 0, Width, Height);
      }
      // All drawing content comes from OnPaint; without a handler only the design-time outline
      // appears.
      if (FOnPaint != null) FOnPaint(this);
    }

    public new TCanvas Canvas => base.Canvas;
    public TNotifyEvent get_OnPaint() => FOnPaint;
    public void set_OnPaint(TNotifyEvent Value) => FOnPaint = Value;
    public event TNotifyEvent OnPaint { add => FOnPaint = value; remove { if (FOnPaint == value) FOnPaint = null; } }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class MetaTPaintBox : TGraphicControl.vh
    {
      public static MetaTPaintBox Instance;
      public MetaTPaintBox() { FInstanceTypeHandle = typeof(TPaintBox).TypeHandle; FClassParent = TGraphicControl.vh.bvk; }
      static MetaTPaintBox() { Instance = new MetaTPaintBox(); RuntimeHelpers.RunClassConstructor(typeof(TPaintBox).TypeHandle); }
      public override object __n44d8890f883820620ec58307(Component AOwner) => new TPaintBox(AOwner);
    }
  }

  // ---- TTimer ---------------------------------------------------------------------------------

  /// <summary>Runs OnTimer every Interval milliseconds while Enabled, on the message loop's thread
  /// (a WinForms Timer).</summary>
  [TUnitName("Elrevia.Vcl.ExtCtrls")]
  public class TTimer : Component, IDisposable
  {
    /// <summary>
    /// The defaults are 1000 ms and enabled, but the constructor never starts the timer: only
    /// Loaded or a change to Enabled, Interval or OnTimer calls UpdateTimer.
    /// </summary>
    internal int FInterval = 1000;
    internal bool FEnabled = true;
    internal TNotifyEvent FOnTimer;
    internal WF.Timer FTimer;
    public bool Disposed_;

    public TTimer(Component AOwner)
    {
      TComponentHelper.Create(this, AOwner);
      FTimer = new WF.Timer();
      FTimer.Tick += (s, e) =>
      {
        // An exception from the handler is caught here, so it does not escape the Tick event.
        try { Timer(); }
        catch (Exception E)
        {
          // Mono raises Tick outside TWinControl.MainWndProc: hand the exception to the application as Delphi does
          Elrevia.Delphi.Units.System.CurrentDelphiException = E;
          Elrevia.Vcl.Forms.Unit.Application.HandleException(this);
        }
      };
    }

    public new virtual void Dispose()
    {
      // Guarded against a second call. The WinForms timer is stopped before being disposed, and
      // FEnabled=false makes Timer() skip the handler from then on.
      if (Disposed_) return;
      TComponentHelper.Destroying(this);
      FEnabled = false;
      FTimer.Stop();
      FTimer.Dispose();
      Disposed_ = true;
      base.Dispose();
    }

    internal void UpdateTimer()
    {
      // Always stops first, which also resets the countdown. It restarts only with a positive
      // interval, Enabled, a handler and not at design time; for example, Interval 0 leaves the
      // timer stopped.
      FTimer.Stop();
      if (FInterval > 0 && FEnabled && FOnTimer != null && (ComponentState & TComponentState.csDesigning) == 0)
      {
        FTimer.Interval = FInterval;
        FTimer.Start();
      }
    }

    /// <summary>
    /// Enabled and the handler are re-checked at each tick.
    /// </summary>
    protected internal virtual void Timer() { if (FEnabled && FOnTimer != null) FOnTimer(this); }

    protected internal virtual void Loaded() { TComponentHelper.Loaded(this); UpdateTimer(); }
    protected internal virtual void Notification(Component AComponent, TOperation Operation) => TComponentHelper.Notification(this, AComponent, Operation);
    protected internal virtual void ReadState(TReader Reader) => TComponentHelper.ReadState(this, Reader);
    protected internal virtual void SetName(string NewName) => TComponentHelper.SetName(this, NewName);

    public bool Enabled { get => FEnabled; set { if (FEnabled != value) { FEnabled = value; UpdateTimer(); } } }
    public int Interval { get => FInterval; set { if (FInterval != value) { FInterval = value; UpdateTimer(); } } }
    public TNotifyEvent get_OnTimer() => FOnTimer;
    /// <summary>
    /// Always re-evaluates the timer, so assigning null stops it and assigning a handler can start
    /// it.
    /// </summary>
    public void set_OnTimer(TNotifyEvent Value) { FOnTimer = Value; UpdateTimer(); }
    public event TNotifyEvent OnTimer { add => set_OnTimer(value); remove { if (FOnTimer == value) set_OnTimer(null); } }
    public Component Owner => TComponentHelper.get_Owner(this);
    public string Name { get => TComponentHelper.get_Name(this); set => TComponentHelper.set_Name(this, value); }
    public int Tag { get => TComponentHelper.get_Tag(this); set => TComponentHelper.set_Tag(this, value); }
    public TComponentState ComponentState => TComponentHelper.get_ComponentState(this);

    static TTimer() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ExtCtrls).TypeHandle); }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class MetaTTimer : TComponentClass
    {
      public static new MetaTTimer Instance = new MetaTTimer();
      public MetaTTimer() { FInstanceTypeHandle = typeof(TTimer).TypeHandle; FClassParent = TComponentClass.Instance; }
      public override object __n44d8890f883820620ec58307(Component AOwner) => new TTimer(AOwner);
    }
  }

  // ---- radio groups ---------------------------------------------------------------------------

  /// <summary>One radio button of a radio group: a click selects its index in the group.</summary>
  [TUnitName("Elrevia.Vcl.ExtCtrls")]
  public class TGroupButton : TRadioButton
  {
    /// <summary>
    /// Guards ButtonClicked: a nested call made while SetChecked runs returns at once.
    /// </summary>
    internal bool FInClick;

    /// <summary>
    /// Dummy is not used. The button registers in the group's FButtons list, starts hidden, takes
    /// the group's Enabled, sends clicks to the group's ButtonClick, and only then is given the
    /// group as its parent.
    /// </summary>
    public TGroupButton(TCustomRadioGroup RadioGroup, int Dummy) : base(RadioGroup)
    {
      RadioGroup.FButtons.Add(this);
      Visible = false;
      Enabled = RadioGroup.Enabled;
      ParentShowHint = false;
      set_OnClick(RadioGroup.ButtonClick);
      Parent = RadioGroup;
    }

    public override void Dispose()
    {
      if (Disposed_) return;
      // The group is the owner from the constructor, so the button is removed from that group's
      // list before the base Dispose.
      if (Owner is TCustomRadioGroup G) G.FButtons.Remove(this);
      base.Dispose();
    }

    protected internal override void ButtonClicked()
    {
      if (FInClick) return;
      FInClick = true;
      try
      {
        // A click checks the button only at run time, not while designing.
        if (Parent is TCustomRadioGroup G && (G.ComponentState & TComponentState.csDesigning) == 0) SetChecked(true);
      }
      finally { FInClick = false; }
    }

    protected internal override void KeyPress(ref char Key)
    {
      // The key goes to the button, then to the group. Enter and space are then swallowed when the
      // group cannot be modified, so a read-only group ignores them.
      base.KeyPress(ref Key);
      (Parent as TCustomRadioGroup)?.KeyPress(ref Key);
      if ((Key == '\r' || Key == ' ') && Parent is TCustomRadioGroup G && !G.CanModify()) Key = '\0';
    }
  }

  [TUnitName("Elrevia.Vcl.ExtCtrls")]
  public class TRadioGroup : TCustomRadioGroup
  {
    public TRadioGroup(Component AOwner) : base(AOwner) { }

    /// <summary>
    /// These three redeclarations make the inherited Columns, ItemIndex and Items properties
    /// public.
    /// </summary>
    public new int Columns { get => base.Columns; set => base.Columns = value; }
    public new int ItemIndex { get => base.ItemIndex; set => base.ItemIndex = value; }
    public new TStrings Items { get => base.Items; set => base.Items = value; }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class MetaTRadioGroup : TCustomRadioGroup.aiz
    {
      public static MetaTRadioGroup Instance;
      public MetaTRadioGroup() { FInstanceTypeHandle = typeof(TRadioGroup).TypeHandle; FClassParent = TCustomRadioGroup.aiz.cjd; }
      static MetaTRadioGroup() { Instance = new MetaTRadioGroup(); RuntimeHelpers.RunClassConstructor(typeof(TRadioGroup).TypeHandle); }
      public override object __n44d8890f883820620ec58307(Component AOwner) => new TRadioGroup(AOwner);
    }
  }
}
