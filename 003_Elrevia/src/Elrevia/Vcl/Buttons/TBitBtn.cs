/*
 * Implements a push button that paints itself. CreateParams adds the owner-draw style, so every
 * CN_DRAWITEM request reaches DrawItem. DrawItem picks a button state, paints through the theme
 * services or through plain frame drawing, and then hands the caption and image to the
 * TButtonGlyph held in FGlyph. The Kind property couples a preset caption, glyph, modal result and
 * Default/Cancel flags. GetKind falls back to bkCustom once any of these drift from the preset,
 * and the stored_ methods use that to decide what is streamed. Mouse, focus, font and enabled
 * changes only update flags and repaint.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Themes;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Forms;

namespace Elrevia.Vcl.Buttons;

public class TBitBtn : TButton
{
    /// <summary>
    /// Canvas with no context of its own: DrawItem attaches the DC from the draw-item structure and
    /// sets the handle back to 0 before returning.
    /// </summary>
    internal TCanvas FCanvas;
    /// <summary>
    /// Declared as Object but created as a TButtonGlyph in the constructor; every member reaches it
    /// through an as cast to TButtonGlyph.
    /// </summary>
    internal Object FGlyph;
    internal TButtonStyle FStyle;
    internal TBitBtnKind FKind;
    internal TButtonLayout FLayout;
    internal int FSpacing;
    internal int FMargin;
    /// <summary>
    /// Set by SetButtonStyle when the button becomes the default one; DrawItem reads it to add the
    /// outline and the focus rectangle.
    /// </summary>
    internal bool IsFocused;
    /// <summary>
    /// Set by SetGlyph and cleared by SetKind after it loads a preset glyph; while true, GetKind
    /// reports bkCustom.
    /// </summary>
    internal bool FModifiedGlyph;
    /// <summary>
    /// Hot-tracking flag, changed only while themes are enabled; it selects the hot themed state.
    /// </summary>
    internal bool FMouseInControl;

    /// <summary>
    /// Paints the whole button for one draw request. The plain State (disabled, down, up) goes to
    /// the glyph drawer. The themed path maps the same inputs to a themed element with the priority
    /// disabled, pressed, hot, defaulted, normal, so a pressed button under the mouse is drawn
    /// pressed, not hot.
    /// </summary>
    internal void DrawItem([In] tagDRAWITEMSTRUCT DrawItemStruct){
      TRect   R;
      bool         IsDown;
      bool         IsDefault;
      int          Flags;
      TButtonState State;
      TThemedButton Details;

      FCanvas.Handle = DrawItemStruct.hDC;

      R = ClientRect;
      FCanvas.Handle = DrawItemStruct.hDC;
      FCanvas.Font   = Font;

      IsDown    = (DrawItemStruct.itemState & 0x0001) != 0;   // ODS_SELECTED
      IsDefault = (DrawItemStruct.itemState & 0x0010) != 0;   // ODS_FOCUS

      // Disabled wins over pressed, so a disabled button never gets bsDown even when the item
      // state says selected.
      if (!Enabled)
        State = TButtonState.bsDisabled;
      else
      if (IsDown)
        State = TButtonState.bsDown;
      else
        State = TButtonState.bsUp;

      if (Themes.Unit.ThemeServices().ThemesEnabled) {
        if (!Enabled)
          Details = TThemedButton.tbPushButtonDisabled;
        else
        if (IsDown)
          Details = TThemedButton.tbPushButtonPressed;
        else
        if (FMouseInControl)
          Details = TThemedButton.tbPushButtonHot;
        else
        if (IsFocused || IsDefault)
          Details = TThemedButton.tbPushButtonDefaulted;
        else
          Details = TThemedButton.tbPushButtonNormal;

        TThemedElementDetails LDetails = Themes.Unit.ThemeServices().GetElementDetails(Details);
        // The parent background is painted first so that see-through parts of the theme element
        // show the parent; the element then fills rcItem.
        Themes.Unit.ThemeServices().DrawParentBackground(Handle, DrawItemStruct.hDC, LDetails, true);
        Themes.Unit.ThemeServices().DrawElement(DrawItemStruct.hDC, LDetails, DrawItemStruct.rcItem);

        // The content rectangle excludes the theme's borders, and the glyph and caption are laid
        // out inside it.
        R = Themes.Unit.ThemeServices().ContentRect(FCanvas.Handle, LDetails, DrawItemStruct.rcItem);
        TPoint Offset;
        // Pressed themed content shifts one pixel to the right only, as (1,0); the classic path
        // below shifts by (1,1) through OffsetRect.
        if (Details == TThemedButton.tbPushButtonPressed)
          Offset = new TPoint(1, 0);
        else
          Offset = new TPoint(0, 0);
        (FGlyph as TButtonGlyph).Draw(FCanvas, R, Offset, Caption, FLayout,
           FMargin, FSpacing, State, false, DrawTextBiDiModeFlags(0));

        // On the themed path the focus rectangle is drawn around the content rectangle R.
        if (IsFocused && IsDefault) {
          FCanvas.Pen.Color   = Graphics.Unit.clWindowFrame;
          FCanvas.Brush.Color = Graphics.Unit.clBtnFace;
          Windows.Unit.DrawFocusRect(FCanvas.Handle, ref R);
        }
      }
      else {
        // The classic path starts from the full client rectangle, and each frame step below
        // shrinks R by one pixel on every side.
        R  = ClientRect;
        Flags = 0x2010;                    // DFCS_BUTTONPUSH | DFCS_ADJUSTRECT
        if (IsDown) Flags |= 0x0200;       // DFCS_PUSHED
        if ((DrawItemStruct.itemState & 0x0004) != 0)   // ODS_DISABLED
          Flags |= 0x0100;                 // DFCS_INACTIVE

        // Focused or default buttons get a one-pixel outline, and the rest moves one pixel inward;
        // for example, a 75x25 client area leaves R at 73x23.
        if (IsFocused || IsDefault) {
          FCanvas.Pen.Color   = Graphics.Unit.clWindowFrame;
          FCanvas.Pen.Width   = 1;
          FCanvas.Brush.Style = TBrushStyle.bsClear;
          FCanvas.Rectangle(R.Left, R.Top, R.Right, R.Bottom);
          Windows.Unit.InflateRect(ref R, -1,-1);
        }
        // A pressed button gets a flat rectangle in the shadow colour instead of a frame control,
        // and then R shrinks by one more pixel.
        if (IsDown)
        {
          FCanvas.Pen.Color   = Graphics.Unit.clBtnShadow;
          FCanvas.Pen.Width   = 1;
          FCanvas.Brush.Color = Graphics.Unit.clBtnFace;
          FCanvas.Rectangle(R.Left, R.Top, R.Right, R.Bottom);
          Windows.Unit.InflateRect(ref R, -1,-1);
        }
        else
          Windows.Unit.DrawFrameControl(DrawItemStruct.hDC, ref R, 4, (uint)Flags);

        // When focused, R is reset to the client area minus one pixel, which discards the insets
        // from the outline and the pressed frame before the glyph is placed.
        if (IsFocused) {
          R = ClientRect;
          Windows.Unit.InflateRect(ref R, -1,-1);
        }

        FCanvas.Font = Font;
        // Pressed content moves one pixel right and one pixel down so it looks pushed in.
        if (IsDown) Types.Unit.OffsetRect(ref R,1,1);
        (FGlyph as TButtonGlyph).Draw(FCanvas, R, new TPoint(0,0), Caption, FLayout,
            FMargin, FSpacing, State, false, DrawTextBiDiModeFlags(0));

        // The focus rectangle sits four pixels inside the client edge, whatever insets were
        // applied above.
        if (IsFocused && IsDefault) {
          R = ClientRect;
          Windows.Unit.InflateRect(ref R, -4,-4);
          FCanvas.Pen.Color   = Graphics.Unit.clWindowFrame;
          FCanvas.Brush.Color = Graphics.Unit.clBtnFace;
          Windows.Unit.DrawFocusRect(FCanvas.Handle, ref R);
        }
      }
      // Detaches the DC so the canvas does not keep a context that is only lent for this draw
      // request.
      FCanvas.Handle = 0;
    }

    /// <summary>
    /// Assigning any glyph marks it as modified, so Kind stops reporting a preset kind.
    /// </summary>
    internal void SetGlyph(TBitmap Value){
      (FGlyph as TButtonGlyph).Glyph = Value;
      FModifiedGlyph = true;
      Invalidate();
    }

    internal TBitmap GetGlyph() => (FGlyph as TButtonGlyph).Glyph;
    internal TNumGlyphs GetNumGlyphs() => (FGlyph as TButtonGlyph).NumGlyphs;

    /// <summary>
    /// Clamps the value into the TNumGlyphs range before comparing: negative values become MinValue
    /// and values above 4 become MaxValue. It repaints only when the stored count actually changes.
    /// </summary>
    internal void SetNumGlyphs(TNumGlyphs Value) {
      if(Value < 0) Value = TNumGlyphs.MinValue;
      else
      if((byte)Value > 4) Value = TNumGlyphs.MaxValue;

      if(Value != (FGlyph as TButtonGlyph).NumGlyphs) {
        (FGlyph as TButtonGlyph).NumGlyphs = Value;
        Invalidate();
      }
    }

    /// <summary>
    /// Wired as the glyph's OnChange in the constructor, so any change inside the glyph repaints
    /// the button.
    /// </summary>
    internal void GlyphChanged(object Sender) => Invalidate();

    internal bool IsCustom() => Kind == TBitBtnKind.bkCustom;

    /// <summary>
    /// The caption is streamed only when it differs from the preset caption for FKind, compared
    /// through WideCompareStr.
    /// </summary>
    internal bool IsCustomCaption() => 0 != SysUtils.Unit.WideCompareStr(
        Caption, BitBtnCaptions(FKind));

    internal void SetStyle(TButtonStyle Value) {
      if(Value != FStyle){
        FStyle = Value;
        Invalidate();
      }
    }

    /// <summary>
    /// A preset kind sets Default for OK/Yes and Cancel for Cancel/No. It then loads the kind's
    /// caption, modal result and glyph, sets two glyph images and clears FModifiedGlyph so that
    /// GetKind keeps the preset. Choosing bkCustom changes only FKind.
    /// </summary>
    internal void SetKind(TBitBtnKind Value){
      if(Value != FKind) {
        if(Value != TBitBtnKind.bkCustom){
          Default = Value is TBitBtnKind.bkOK or TBitBtnKind.bkYes;
          Cancel  = Value is TBitBtnKind.bkCancel or TBitBtnKind.bkNo;
          // During loading, the preset caption is applied only when no caption has been read yet,
          // so a streamed custom caption survives. Outside loading, the preset caption always
          // replaces the current one.
          if( (TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) != 0 &&
              string.IsNullOrEmpty(Caption)
              ||
              (TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)
            if(Value != TBitBtnKind.bkCustom)
              Caption = BitBtnCaptions(Value);
          ModalResult = Unit.BitBtnModalResults[(int)Value];
          (FGlyph as  TButtonGlyph).Glyph = Unit.GetBitBtnGlyph(Value);
          // Set through the property so the count passes through SetNumGlyphs' clamping and change
          // check.
          NumGlyphs = (TNumGlyphs)2;
          FModifiedGlyph = false;
        }
        FKind = Value;
        Invalidate();
      }
    }

    /// <summary>
    /// Demotes a preset kind to bkCustom when Default, Cancel, ModalResult or the glyph no longer
    /// match the preset. For example, bkOK with Default later turned off returns bkCustom, and the
    /// demotion is permanent because FKind itself is overwritten.
    /// </summary>
    internal TBitBtnKind GetKind() {
        if(FKind != TBitBtnKind.bkCustom) {
            if(((FKind == TBitBtnKind.bkOK || FKind == TBitBtnKind.bkYes) != Default) ||
              ((FKind == TBitBtnKind.bkCancel || FKind == TBitBtnKind.bkNo) != Cancel) ||
              ( ModalResult != Unit.BitBtnModalResults[(int)FKind])  ||
              FModifiedGlyph)
              FKind = TBitBtnKind.bkCustom;
        }
      return FKind;
    }

    internal void SetLayout(TButtonLayout Value){
      if(FLayout != Value) {
        FLayout = Value;
        Invalidate();
      }
    }

    internal void SetSpacing(int Value){
      if(FSpacing != Value) {
        FSpacing = Value;
        Invalidate();
      }
    }

    /// <summary>
    /// -1 is the lowest margin accepted; lower values are ignored, not clamped, so the old margin
    /// stays.
    /// </summary>
    internal void SetMargin(int Value) {
      if(Value != FMargin && Value >= -1){
        FMargin = Value;
        Invalidate();
      }
    }

    /// <summary>
    /// Maps a kind to its caption resource string; any kind without an entry, bkCustom included,
    /// falls through to the default arm.
    /// </summary>
    internal String BitBtnCaptions(TBitBtnKind Kind) => Kind switch {
        TBitBtnKind.bkOK     => Elrevia.Delphi.System.Unit.LoadResString(typeof(Consts.Unit), "Elrevia.Vcl.Consts:SOKButton"),
        TBitBtnKind.bkCancel => Elrevia.Delphi.System.Unit.LoadResString(typeof(Consts.Unit), "Elrevia.Vcl.Consts:SCancelButton"),
        TBitBtnKind.bkHelp   => Elrevia.Delphi.System.Unit.LoadResString(typeof(Consts.Unit), "Elrevia.Vcl.Consts:SHelpButton"),
        TBitBtnKind.bkYes    => Elrevia.Delphi.System.Unit.LoadResString(typeof(Consts.Unit), "Elrevia.Vcl.Consts:SYesButton"),
        TBitBtnKind.bkNo     => Elrevia.Delphi.System.Unit.LoadResString(typeof(Consts.Unit), "Elrevia.Vcl.Consts:SNoButton"),
        TBitBtnKind.bkClose  => Elrevia.Delphi.System.Unit.LoadResString(typeof(Consts.Unit), "Elrevia.Vcl.Consts:SCloseButton"),
        TBitBtnKind.bkAbort  => Elrevia.Delphi.System.Unit.LoadResString(typeof(Consts.Unit), "Elrevia.Vcl.Consts:SAbortButton"),
        TBitBtnKind.bkRetry  => Elrevia.Delphi.System.Unit.LoadResString(typeof(Consts.Unit), "Elrevia.Vcl.Consts:SRetryButton"),
        TBitBtnKind.bkIgnore => Elrevia.Delphi.System.Unit.LoadResString(typeof(Consts.Unit), "Elrevia.Vcl.Consts:SIgnoreButton"),
        TBitBtnKind.bkAll    => Elrevia.Delphi.System.Unit.LoadResString(typeof(Consts.Unit), "Elrevia.Vcl.Consts:SAllButton"),
        _                    => ""
    };

    /// <summary>
    /// Class object for TBitBtn: it records TBitBtn's type handle, chains to TButton's class object
    /// and creates instances through the owner constructor.
    /// </summary>
    [CLSCompliant(false)]
    [ComVisible(false)]
    public class TBitBtnClass : TButton.TButtonClass { public static TBitBtnClass Instance = new TBitBtnClass();
      public TBitBtnClass() {
        FInstanceTypeHandle = typeof(TBitBtn).TypeHandle;
        FClassParent        = TButton.TButtonClass.Instance;
      }
      /// <summary>
      /// Forces TBitBtn's static constructor, and through it Unit's, to run before this class
      /// object is used.
      /// </summary>
      static TBitBtnClass() {
        RuntimeHelpers.RunClassConstructor(typeof(TBitBtn).TypeHandle);
      }
      public override object CreateInstance(System.ComponentModel.Component AOwner)
      => new TBitBtn(AOwner);
    }

    /// <summary>
    /// Runs Unit's static initialiser first, so the BitBtnModalResults table and GetBitBtnGlyph
    /// used in SetKind are ready before any instance exists.
    /// </summary>
    static TBitBtn() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);

    // Component implementation
    public TBitBtn(Component AOwner)
      : base(AOwner) {
      // The glyph helper is created and its OnChange wired before anything can assign an image.
      FGlyph = new TButtonGlyph();
      (FGlyph as TButtonGlyph).OnChange = GlyphChanged;
      FCanvas                           = new TCanvas();
      FStyle                            = TButtonStyle.bsAutoDetect;

      FKind    = TBitBtnKind.bkCustom;
      FLayout  = TButtonLayout.blGlyphLeft;
      FSpacing = 4;
      // -1 is both the default margin and the lowest value SetMargin accepts.
      FMargin  = -1;

      ControlStyle   |= TControlStyle.csReflector;
      DoubleBuffered =  true;

    }

    // message response methods
   [MessageMethod(Elrevia.Vcl.Controls.Unit.CN_MEASUREITEM)]
    public virtual void CNMeasureItem(ref TWMMeasureItem Message){
      // Reports the control's current size as the owner-draw item size. The structure is copied
      // out, edited and assigned back to the message field.
      tagMEASUREITEMSTRUCT TempMsg;

      TempMsg           = Message.MeasureItemStruct;
      TempMsg.itemWidth = (uint)Width;
      TempMsg.itemHeight= (uint)Height;
      Message.MeasureItemStruct = TempMsg;
    }

   [MessageMethod(Elrevia.Vcl.Controls.Unit.CN_DRAWITEM)]
   public virtual void CNDrawItem(ref TWMDrawItem Message) {
      DrawItem(Message.DrawItemStruct);
    }

   [MessageMethod(Elrevia.Vcl.Controls.Unit.CM_FONTCHANGED)]
   public virtual void CMFontChanged(ref TMessage Message){
      base.CMFontChanged(ref Message);
      Invalidate();
    }

   [MessageMethod(Elrevia.Vcl.Controls.Unit.CM_ENABLEDCHANGED)]
   public virtual void CMEnabledChanged(ref TMessage Message) {
      base.CMEnabledChanged(ref Message);
      Invalidate();
    }

   [MessageMethod(Elrevia.Vcl.Controls.Unit.CM_MOUSEENTER)]
   public virtual void CMMouseEnter(ref TMessage Message) {
      // Hot state is tracked only with themes on and never at design time. Repaint redraws at once
      // instead of waiting for the next paint cycle.
      base.CMMouseEnter(ref Message);
      if(Themes.Unit.ThemeServices().ThemesEnabled && !FMouseInControl &&
         (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0){
        FMouseInControl = true;
        Repaint();
      }
    }

   [MessageMethod(Elrevia.Vcl.Controls.Unit.CM_MOUSELEAVE)]
   public virtual void CMMouseLeave(ref TMessage Message){
      base.CMMouseLeave(ref Message);
      // Leaving skips the design-time check, because the flag can only have been set outside
      // design time.
      if(Themes.Unit.ThemeServices().ThemesEnabled && FMouseInControl){
        FMouseInControl = false;
        Repaint();
      }
    }

   [MessageMethod(Messages.Unit.WM_LBUTTONDBLCLK)]
   public virtual void WMLButtonDblClk(ref TWMMouse Message){
      // Turns a double click into another left-button-down, with X packed into the low 16 bits and
      // Y into the high 16 bits, so two quick clicks press the button twice.
      Perform(Messages.Unit.WM_LBUTTONDOWN, Message.Keys,
            (ushort)Message.XPos | ((ushort)Message.YPos << 16));
     }

    protected internal override void ActionChange(System.Object Sender, bool CheckDefaults){
      base.ActionChange(Sender, CheckDefaults);
      if(Sender is TCustomAction){
        var LAction = Sender as TCustomAction;
        // Copies the action's image into the glyph only when the glyph is empty, the action list
        // and its images exist, and ImageIndex lies in 0..Count-1.
        if(Glyph.Empty && (LAction.ActionList != null) &&
           (LAction.ActionList.Images != null) && (LAction.ImageIndex >= 0) &&
           LAction.ImageIndex < LAction.ActionList.Images.Count)
          CopyImageListGlyph( this,LAction.ActionList.Images, LAction.ImageIndex);
      }
    }

    protected internal override void CreateHandle(){
      TButtonState State;

      if(Enabled)
        State = TButtonState.bsUp;
      else
        State = TButtonState.bsDisabled;

      // Glyph images are built only after the window handle exists, starting from the up or
      // disabled state.
      base.CreateHandle();
      (FGlyph as TButtonGlyph).CreateButtonGlyph(State);
    }

    protected internal override void CreateParams(ref TCreateParams Params){
      base.CreateParams(ref Params);
      // The owner-draw style makes Windows send the draw-item notifications that reach CNDrawItem.
      Params.Style |= (uint)Windows.Unit.BS_OWNERDRAW;
    }

    [return: HPALETTE]
    protected internal override uint GetPalette() => Glyph.Palette;

    protected internal override void SetButtonStyle(bool ADefault)
    {
        // Repaints only when the default state actually changes; Refresh redraws at once.
        if (ADefault != IsFocused)
        {
            IsFocused = ADefault;
            Refresh();
        }
    }

    // published properties
    [Browsable(true)]
    public TBasicAction Action {
      get => base.Action;
      set => base.Action = value; }

    [Browsable(true)]
    public new  TAnchors Anchors {
      get => base.Anchors;
      set => base.Anchors = value;
    }
    public new bool stored_Anchors() => base.stored_Anchors();

    [Browsable(true)]
    public new  TBiDiMode BiDiMode {
      get => base.BiDiMode;
      set => base.BiDiMode = value;
    }
    public new bool stored_BiDiMode() => base.stored_BiDiMode();

    [Browsable(true)]
    public new bool Cancel {
      get => base.Cancel;
      set => base.Cancel = value;
    }
    /// <summary>
    /// Cancel, Default, Glyph, ModalResult and NumGlyphs are streamed only for bkCustom, because a
    /// preset Kind restores them when it is set.
    /// </summary>
    public new bool stored_Cancel() => IsCustom();

    [Browsable(true)]
    public new string Caption {
      [return: TCaption]
      get => base.Caption;
      [param: TCaption]
      set => base.Caption = value;
    }
    public new bool stored_Caption() => IsCustomCaption();

    [Browsable(true)]
    public new TSizeConstraints Constraints {
      get => base.Constraints;
      set => base.Constraints = value;
    }

    [Browsable(true)]
    public new bool Default {
      get => base.Default;
      set => base.Default = value;
    }
    public new bool stored_Default() => IsCustom();

    [Browsable(true)]
    public new  bool Enabled {
      get => base.Enabled;
      set => base.Enabled = value;
    }
    public new bool stored_Enabled() => base.stored_Enabled();

    [Browsable(true)]
    public TBitmap Glyph {
      get => GetGlyph();
      set => SetGlyph(value);
    }
    public  bool stored_Glyph() => IsCustom();

    [Browsable(true)]
    [DefaultValue(TBitBtnKind.bkCustom)]
    public TBitBtnKind Kind{
      // Reading Kind can itself change FKind to bkCustom; see GetKind.
      get => GetKind();
      set => SetKind(value);
    }
    [Browsable(true)]
    [DefaultValue(TButtonLayout.blGlyphLeft)]
    public TButtonLayout Layout {
      get => FLayout;
      set => SetLayout(value);
    }
    [Browsable(true)]
    [DefaultValue(-1)]
    public int Margin {
      get => FMargin;
      set => SetMargin(value);
    }

    [Browsable(true)]
    public new TModalResult ModalResult {
      get => base.ModalResult;
      set => base.ModalResult = value;
    }
    public new bool stored_ModalResult() => IsCustom();

    [Browsable(true)]
    public TNumGlyphs NumGlyphs {
      get => GetNumGlyphs();
      set => SetNumGlyphs(value);
    }
    public bool stored_NumGlyphs() => IsCustom();

    [Browsable(true)]
    [DefaultValue((short)(-1))]
    public new bool ParentShowHint {
      get => base.ParentShowHint;
      set => base.ParentShowHint = value;
    }

    [Browsable(true)]
    [DefaultValue((short)(-1))]
    public new bool ParentBiDiMode {
      get => base.ParentBiDiMode;
      set => base.ParentBiDiMode = value;
    }

    [Browsable(true)]
    public new bool ShowHint {
      get => base.ShowHint;
      set => base.ShowHint = value;
    }
    public new bool stored_ShowHint() => base.stored_ShowHint();

    [Browsable(true)]
    [DefaultValue(TButtonStyle.bsAutoDetect)]
    public TButtonStyle Style {
      get => FStyle;
      set => SetStyle(value);
    }

    [Browsable(true)]
    [DefaultValue(4)]
    public int Spacing {
      get => FSpacing;
      set => SetSpacing(value);
    }

    [Browsable(true)]
    [DefaultValue((short)(-1))]
    public new TTabOrder TabOrder {
      get => base.TabOrder;
      set => base.TabOrder = value;
    }

    [Browsable(true)]
    [DefaultValue((short)(-1))]
    public new bool TabStop {
      get => base.TabStop;
      set => base.TabStop = value;
    }

    [Browsable(true)]
    public new bool Visible {
      get => base.Visible;
      set => base.Visible = value;
    }
    public new bool stored_Visible() => base.stored_Visible();

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new Classes.TNotifyEvent get_OnEnter() => base.get_OnEnter();
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnEnter(Classes.TNotifyEvent Value) => base.set_OnEnter(Value);

    /// <summary>
    /// Synchronized accessors lock on the instance while OnEnter handlers are added or removed;
    /// OnExit below works the same way.
    /// </summary>
    public new event Classes.TNotifyEvent OnEnter {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add => base.OnEnter += value;
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove => base.OnEnter -= value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new Classes.TNotifyEvent get_OnExit() => base.get_OnExit();
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnExit(Classes.TNotifyEvent Value) => base.set_OnExit(Value);

    public new event Classes.TNotifyEvent OnExit {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add => base.OnExit += value;
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove => base.OnExit -= value;
    }

public override void Dispose() {
    // Disposed_ guards the second call, so the glyph helper and canvas are freed only once.
    if (!Disposed_) {
      base.Dispose();
      (FGlyph as TButtonGlyph).Free();
      FCanvas.Free();
      Disposed_ = true;
    }
  }
protected internal override void Click() {
    // Reads FKind directly, without the demotion in GetKind. A Help or Close button therefore
    // keeps its special action even after its other properties were changed.
    switch (FKind) {
        case TBitBtnKind.bkHelp:
            ClickHelp();
            break;
        case TBitBtnKind.bkClose:
            ClickClose();
            break;
        default:
            base.Click();
            break;
    }
}

/// <summary>
/// Walks up the parents to the first control with a non-zero HelpContext and opens that topic, or
/// clicks normally if none has one. For example, a button with 0 inside a panel with 0 inside a
/// form with 120 shows topic 120.
/// </summary>
private void ClickHelp() {
    TControl control = this;
    while (control != null && control.HelpContext == 0) {
        control = control.Parent;
    }

    if (control != null) {
        Forms.Unit.Application.HelpContext(control.HelpContext);
    } else {
        base.Click();
    }
}

/// <summary>
/// Closes the parent form returned by GetParentForm; without a form the button behaves like a plain
/// click.
/// </summary>
private void ClickClose() {
    TCustomForm form = Forms.Unit.GetParentForm(this, true);
    if (form != null) {
        form.Close();
    } else {
        base.Click();
    }
}

/// <summary>
/// Resizes the existing glyph bitmap to the image list's cell size, fills it with a fixed
/// background colour and draws the indexed image on top at the origin.
/// </summary>
private static void CopyImageListGlyph([In] TBitBtn Self, TCustomImageList ImageList, int Index)
{
    TBitmap Image = Self.Glyph;
    Image.Width = ImageList.Width;
    Image.Height = ImageList.Height;
    Image.Canvas.Brush.Color = unchecked((TColor)(0xFF00FF));
    Image.Canvas.FillRect(new TRect(0, 0,Image.Width,Image.Height));
    ImageList.Draw(Image.Canvas, 0, 0, Index, true);
}
}
