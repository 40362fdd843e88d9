// The StdCtrls unit's controls that the copy lacks: TCustomLabel/TLabel (a TGraphicControl painting
// its caption), TCustomEdit/TEdit and TCustomMemo/TMemo (EDIT), TButtonControl, TButton,
// TCustomCheckBox/TCheckBox, TRadioButton (BUTTON), TCustomGroupBox/TGroupBox, TCustomStaticText/
// TStaticText. Each TWinControl asks for its Win32 window class in CreateParams; the WinForms
// control that stands in for it and the window procedure answering EM_/BM_ messages are in
// stubs/WinForms/StdWindows.cs.
namespace Elrevia.Vcl
{
  using System;
  using System.ComponentModel;
  using System.Runtime.CompilerServices;
  using Elrevia.Delphi;
  using Win = Elrevia.Vcl.Messages.Unit;

  public enum TListBoxStyle : byte { lbStandard, lbOwnerDrawFixed, lbOwnerDrawVariable, lbVirtual, lbVirtualOwnerDraw }
  public enum TScrollStyle : byte { ssNone, ssHorizontal, ssVertical, ssBoth }
  public enum TStaticBorderStyle : byte { sbsNone, sbsSingle, sbsSunken }
  public enum TScrollCode : byte { scLineUp, scLineDown, scPageUp, scPageDown, scPosition, scTrack, scTop, scBottom, scEndScroll }
  public delegate void TScrollEvent(object Sender, TScrollCode ScrollCode, ref int ScrollPos);
  public delegate void TMeasureItemEvent(TWinControl Control, int Index, ref int Height);
  public delegate string TLBGetDataEvent(TWinControl Control, int Index);
  public delegate object TLBGetDataObjectEvent(TWinControl Control, int Index);
  public delegate int TLBFindDataEvent(TWinControl Control, string FindString);

  /// <summary>VCL messages and notification codes the standard controls handle.</summary>
  internal static class StdMsg
  {
    internal const int CM_DIALOGKEY = 0xB005, CM_DIALOGCHAR = 0xB006, CM_ENABLEDCHANGED = 0xB00C, CM_COLORCHANGED = 0xB00D,
      CM_FONTCHANGED = 0xB00E, CM_TEXTCHANGED = 0xB012, CM_MOUSEENTER = 0xB013, CM_MOUSELEAVE = 0xB014, CM_BUTTONPRESSED = 0xB018;
    internal const int CN_COMMAND = 0xBD11, CN_DRAWITEM = 0xBC2B, CN_MEASUREITEM = 0xBC2C, CN_CTLCOLORSTATIC = 0xBD38;
    /// <summary>
    /// These notification codes are only compared with TWMCommand.NotifyCode. EN_CHANGE sharing
    /// 0x300 with WM_CUT, and LBN_ and CBN_ codes sharing values, therefore do not clash.
    /// </summary>
    internal const int EN_CHANGE = 0x300, BN_CLICKED = 0, LBN_SELCHANGE = 1, LBN_DBLCLK = 2,
      CBN_SELCHANGE = 1, CBN_DBLCLK = 2, CBN_SETFOCUS = 3, CBN_KILLFOCUS = 4, CBN_EDITCHANGE = 5, CBN_DROPDOWN = 7, CBN_CLOSEUP = 8;
    internal const int WM_CUT = 0x300, WM_COPY = 0x301, WM_PASTE = 0x302, WM_CLEAR = 0x303, WM_UNDO = 0x304;
    internal const int VK_RETURN = 13, VK_ESCAPE = 27;
    /// <summary>
    /// Style bits ORed into TCreateParams.Style or ExStyle, plus the edit message that sets the
    /// password character.
    /// </summary>
    internal const int ES_PASSWORD = 0x20, ES_UPPERCASE = 8, ES_LOWERCASE = 0x10, ES_NOHIDESEL = 0x100, ES_AUTOVSCROLL = 0x40,
      ES_WANTRETURN = 0x1000, WS_HSCROLL = 0x100000, WS_VSCROLL = 0x200000, WS_BORDER = 0x800000, WS_EX_CLIENTEDGE = 0x200,
      EM_SETPASSWORDCHAR = 0xCC;
  }

  // ---- TCustomLabel ---------------------------------------------------------------------------

  [TUnitName("Elrevia.Vcl.StdCtrls")]
  public class TCustomLabel : TGraphicControl
  {
    /// <summary>
    /// The control that receives focus from the caption's accelerator. Notification clears it when
    /// that control is removed.
    /// </summary>
    internal TWinControl FFocusControl;
    internal TAlignment FAlignment;
    /// <summary>
    /// While this is true, AdjustBounds resizes the label to its text after the text, the font,
    /// WordWrap or AutoSize change, and once after loading.
    /// </summary>
    internal bool FAutoSize = true;
    internal TTextLayout FLayout;
    internal bool FWordWrap;
    internal bool FShowAccelChar = true;
    internal TNotifyEvent FOnMouseEnter, FOnMouseLeave;

    public TCustomLabel(Component AOwner) : base(AOwner)
    {
      // This sets csOpaque, so a new label is not Transparent. Transparent has no field of its
      // own; it reads this flag.
      ControlStyle = ControlStyle | TControlStyle.csOpaque | TControlStyle.csReplicatable;
      Width = 65;
      Height = 17;
    }

    /// <summary>The caption as drawn: a lone '&amp;' marks the accelerator and is not shown when
    /// ShowAccelChar is on; '&amp;&amp;' shows one '&amp;'.</summary>
    protected internal virtual string GetLabelText()
    {
      string S = Caption ?? "";
      if (!FShowAccelChar) return S;
      var B = new System.Text.StringBuilder(S.Length);
      // Example: "&Save && E&xit" draws as "Save & Exit". A trailing lone '&' is dropped. With
      // ShowAccelChar off, the caption is returned unchanged.
      for (int I = 0; I < S.Length; I++)
      {
        if (S[I] == '&') { if (I + 1 < S.Length && S[I + 1] == '&') { B.Append('&'); I++; } }
        else B.Append(S[I]);
      }
      return B.ToString();
    }

    /// <summary>Draws Text in Rect with the label's alignment and word wrap; with DT_CALCRECT
    /// (0x400) in Flags only measures, returning the bounds in Rect.</summary>
    protected internal virtual void DoDrawText(ref TRect Rect, int Flags)
    {
      string Text = GetLabelText();
      // Measuring branch: Rect keeps its Left and Top, gets Right and Bottom from the text size,
      // and nothing is drawn.
      if ((Flags & 0x400) != 0)
      {
        TSize Size;
        // Empty text is measured as "Wg" so the label keeps one line of height. Its width is set
        // to zero below.
        if (Text.Length == 0) Size = Canvas.TextExtent("Wg");
        else if (!FWordWrap) Size = Canvas.TextExtent(Text);
        else
        {
          Size = new TSize();
          // The current width is the wrap limit, and it is never below 1 pixel.
          int Limit = Math.Max(1, Rect.Right - Rect.Left);
          foreach (string Line in WrapLines(Text, Limit)) { TSize L = Canvas.TextExtent(Line.Length == 0 ? "W" : Line); Size.cx = Math.Max(Size.cx, L.cx); Size.cy += L.cy; }
        }
        Rect.Right = Rect.Left + (Text.Length == 0 ? 0 : Size.cx);
        Rect.Bottom = Rect.Top + Size.cy;
        return;
      }
      Canvas.Font = Font;
      // A disabled label draws in clGrayText.
      if (!Enabled) Canvas.Font.Color = TColor.clGrayText;
      string[] Lines = FWordWrap ? WrapLines(Text, Math.Max(1, Rect.Right - Rect.Left)) : new string[] { Text };
      // Every drawn line advances by the height of "Wg", whatever characters it holds.
      int LineHeight = Canvas.TextHeight("Wg"), Y = Rect.Top;
      foreach (string Line in Lines)
      {
        int W = Canvas.TextWidth(Line), X = Rect.Left;
        // Example: with Rect.Left 0, Rect.Right 100 and a 40-pixel line, right alignment starts at
        // X 60 and centring starts at X 30.
        if (FAlignment == TAlignment.taRightJustify) X = Rect.Right - W;
        else if (FAlignment == TAlignment.taCenter) X = Rect.Left + (Rect.Right - Rect.Left - W) / 2;
        Canvas.TextOut(X, Y, Line);
        Y += LineHeight;
      }
    }

    /// <summary>
    /// Greedy wrap. CRLF becomes LF, and each paragraph is split on single spaces. Words join a
    /// line until adding one would exceed Limit. An empty paragraph yields an empty line.
    /// </summary>
    internal string[] WrapLines(string Text, int Limit)
    {
      var Result = new System.Collections.Generic.List<string>();
      foreach (string Para in Text.Replace("\r\n", "\n").Split('\n'))
      {
        string Line = "";
        foreach (string Word in Para.Split(' '))
        {
          string Try = Line.Length == 0 ? Word : Line + " " + Word;
          // The Line.Length check always places the first word of a line, even when that word
          // alone is wider than Limit. Example: a Limit that fits "ab cd" but not "ab cd ef" gives
          // "ab cd", then "ef".
          if (Line.Length > 0 && Canvas.TextWidth(Try) > Limit) { Result.Add(Line); Line = Word; }
          else Line = Try;
        }
        Result.Add(Line);
      }
      return Result.ToArray();
    }

    protected internal override void Paint()
    {
      TRect Rect = ClientRect;
      // An opaque label fills its client area with Color; a transparent one leaves what lies
      // beneath it. bsClear then keeps the text from painting a background in both cases.
      if (!Transparent)
      {
        Canvas.Brush.Color = Color;
        Canvas.Brush.Style = TBrushStyle.bsSolid;
        Canvas.FillRect(Rect);
      }
      Canvas.Brush.Style = TBrushStyle.bsClear;
      if (FLayout != TTextLayout.tlTop)
      {
        // Measures on a copy so Rect keeps the full client area. Example: client height 40 and
        // text height 16 give an offset of 24. tlBottom adds all 24; tlCenter adds 12.
        TRect CalcRect = Rect;
        DoDrawText(ref CalcRect, 0x400);
        int Offset = (Rect.Bottom - Rect.Top) - (CalcRect.Bottom - CalcRect.Top);
        Rect.Top += FLayout == TTextLayout.tlBottom ? Offset : Offset / 2;
      }
      DoDrawText(ref Rect, 0);
    }

    protected internal virtual void AdjustBounds()
    {
      // Nothing happens while the component is loading, because Loaded calls this once streaming
      // ends. Nothing happens either when AutoSize is off.
      if (ComponentState_Loading() || !FAutoSize) return;
      TRect Rect = ClientRect;
      // The wrap limit is the current client width, so with WordWrap on only the height follows
      // the text.
      DoDrawText(ref Rect, 0x400);
      int X = Left, W = Rect.Right - Rect.Left;
      // The aligned edge stays where it is. Example: Left 10, Width 100 and text 40 wide give X 70
      // when right-justified and X 40 when centred.
      if (FAlignment == TAlignment.taRightJustify) X += Width - W;
      else if (FAlignment == TAlignment.taCenter) X += (Width - W) / 2;
      SetBounds(X, Top, FWordWrap ? Width : W, Rect.Bottom - Rect.Top);
    }

    internal bool ComponentState_Loading() => (TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) != 0;

    protected internal override void Loaded() { base.Loaded(); AdjustBounds(); }

    protected internal override void Notification(Component AComponent, TOperation Operation)
    {
      base.Notification(AComponent, Operation);
      // Drops the reference when FocusControl is removed, so CMDialogChar does not call into a
      // removed control.
      if (Operation == TOperation.opRemove && AComponent == FFocusControl) FFocusControl = null;
    }

    [MessageMethod(StdMsg.CM_TEXTCHANGED)]
    public virtual void CMTextChanged(ref TMessage Message) { Invalidate(); AdjustBounds(); }

    [MessageMethod(StdMsg.CM_FONTCHANGED)]
    public virtual void CMFontChanged(ref TMessage Message) { base.CMFontChanged(ref Message); AdjustBounds(); }

    [MessageMethod(StdMsg.CM_DIALOGCHAR)]
    public virtual void CMDialogChar(ref TWMKey Message)
    {
      // Alt+accelerator of the caption moves the focus to FocusControl.
      if (FFocusControl != null && Enabled && FShowAccelChar && IsAccel((char)Message.CharCode, Caption) && FFocusControl.CanFocus())
      {
        // Focus passes only from an enabled label that shows accelerators, and only to a control
        // that can take it. Result 1 marks the key as handled.
        FFocusControl.SetFocus();
        Message.Result = 1;
      }
    }

    internal static bool IsAccel(char VK, string Str)
    {
      // Finds the first lone '&'; each '&&' pair is skipped by searching again two characters
      // later. The next character is compared case-insensitively. Example: in "Save && &Exit" the
      // pair at index 5 is skipped and the '&' at 8 is found, so 'e' matches 'E'. Null or '&'-free
      // text gives false.
      int P = (Str ?? "").IndexOf('&');
      while (P >= 0 && P + 1 < Str.Length && Str[P + 1] == '&') P = Str.IndexOf('&', P + 2);
      return P >= 0 && P + 1 < Str.Length && char.ToUpperInvariant(Str[P + 1]) == char.ToUpperInvariant(VK);
    }

    [MessageMethod(StdMsg.CM_MOUSEENTER)]
    public virtual void CMMouseEnter(ref TMessage Message) { if (FOnMouseEnter != null) FOnMouseEnter(this); }
    [MessageMethod(StdMsg.CM_MOUSELEAVE)]
    public virtual void CMMouseLeave(ref TMessage Message) { if (FOnMouseLeave != null) FOnMouseLeave(this); }

    public TAlignment Alignment { get => FAlignment; set { if (FAlignment != value) { FAlignment = value; Invalidate(); } } }
    /// <summary>
    /// Turning AutoSize on resizes at once; turning it off leaves the current size.
    /// </summary>
    public virtual bool AutoSize { get => FAutoSize; set { if (FAutoSize != value) { FAutoSize = value; AdjustBounds(); } } }
    public TWinControl FocusControl
    {
      get => FFocusControl;
      // FreeNotification makes the focus control report its removal, which Notification uses to
      // clear the field.
      set { FFocusControl = value; if (value != null) TComponentHelper.FreeNotification(value, this); }
    }
    public TTextLayout Layout { get => FLayout; set { if (FLayout != value) { FLayout = value; Invalidate(); } } }
    public bool ShowAccelChar { get => FShowAccelChar; set { if (FShowAccelChar != value) { FShowAccelChar = value; Invalidate(); } } }
    public bool Transparent
    {
      get => (ControlStyle & TControlStyle.csOpaque) == 0;
      // Toggling csOpaque is the only place transparency is kept.
      set { if (Transparent != value) { ControlStyle = value ? ControlStyle & ~TControlStyle.csOpaque : ControlStyle | TControlStyle.csOpaque; Invalidate(); } }
    }
    public virtual bool stored_Transparent() => Transparent;
    /// <summary>
    /// Bounds are adjusted before the repaint, so the new wrap is drawn at the new size.
    /// </summary>
    public bool WordWrap { get => FWordWrap; set { if (FWordWrap != value) { FWordWrap = value; AdjustBounds(); Invalidate(); } } }
    public TNotifyEvent get_OnMouseEnter() => FOnMouseEnter;
    public void set_OnMouseEnter(TNotifyEvent Value) => FOnMouseEnter = Value;
    /// <summary>
    /// Adding a handler replaces the one already set instead of chaining. Removing clears the
    /// handler only when the same delegate is given.
    /// </summary>
    public event TNotifyEvent OnMouseEnter { add => FOnMouseEnter = value; remove { if (FOnMouseEnter == value) FOnMouseEnter = null; } }
    public TNotifyEvent get_OnMouseLeave() => FOnMouseLeave;
    public void set_OnMouseLeave(TNotifyEvent Value) => FOnMouseLeave = Value;
    public event TNotifyEvent OnMouseLeave { add => FOnMouseLeave = value; remove { if (FOnMouseLeave == value) FOnMouseLeave = null; } }
    public new TCanvas Canvas => base.Canvas;

    /// <summary>
    /// Runs the StdCtrls unit's static constructor before the label class is first used.
    /// </summary>
    static TCustomLabel() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StdCtrls).TypeHandle); }

    /// <summary>
    /// Class object for TCustomLabel. It records the type handle and the parent class object, and
    /// its override constructs a TCustomLabel for an owner. The static constructor creates the one
    /// shared instance, then runs the control's static constructor.
    /// </summary>
    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class rv : TGraphicControl.vh
    {
      public static rv biv;
      public rv() { FInstanceTypeHandle = typeof(TCustomLabel).TypeHandle; FClassParent = TGraphicControl.vh.bvk; }
      static rv() { biv = new rv(); RuntimeHelpers.RunClassConstructor(typeof(TCustomLabel).TypeHandle); }
      public override object __n44d8890f883820620ec58307(Component AOwner) => new TCustomLabel(AOwner);
    }
  }

  [TUnitName("Elrevia.Vcl.StdCtrls")]
  public class TLabel : TCustomLabel
  {
    public TLabel(Component AOwner) : base(AOwner) { }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class MetaTLabel : TCustomLabel.rv
    {
      public static MetaTLabel Instance;
      public MetaTLabel() { FInstanceTypeHandle = typeof(TLabel).TypeHandle; FClassParent = TCustomLabel.rv.biv; }
      static MetaTLabel() { Instance = new MetaTLabel(); RuntimeHelpers.RunClassConstructor(typeof(TLabel).TypeHandle); }
      public override object __n44d8890f883820620ec58307(Component AOwner) => new TLabel(AOwner);
    }
  }

  // ---- TCustomEdit ----------------------------------------------------------------------------

  [TUnitName("Elrevia.Vcl.StdCtrls")]
  public class TCustomEdit : TWinControl
  {
    /// <summary>
    /// Sent to the window as EM_LIMITTEXT when the window is created and whenever MaxLength
    /// changes.
    /// </summary>
    internal int FMaxLength;
    internal TBorderStyle FBorderStyle = TBorderStyle.bsSingle;
    internal char FPasswordChar;
    /// <summary>
    /// FCreating is true only during the inherited CreateWnd. FModified holds the modified flag
    /// while no window exists.
    /// </summary>
    internal bool FReadOnly, FAutoSelect = true, FHideSelection = true, FOEMConvert, FCreating, FModified;
    internal TEditCharCase FCharCase;
    internal TAlignment FAlignment;
    internal TNotifyEvent FOnChange;

    public TCustomEdit(Component AOwner) : base(AOwner)
    {
      // This assigns the control style rather than ORing it, replacing whatever the base
      // constructor set.
      ControlStyle = TControlStyle.csClickEvents | TControlStyle.csSetCaption | TControlStyle.csDoubleClicks | TControlStyle.csFixedHeight;
      Width = 121;
      Height = 25;
      TabStop = true;
      ParentColor = false;
      Color = TColor.clWindow;
    }

    protected internal override void CreateParams(ref TCreateParams Params)
    {
      base.CreateParams(ref Params);
      CreateSubClass(ref Params, "EDIT");
      // Base style for every edit: automatic horizontal and vertical scrolling plus the
      // alignment's ordinal. TCustomMemo rebuilds the horizontal part.
      uint Style = (uint)(Win.ES_AUTOHSCROLL | StdMsg.ES_AUTOVSCROLL) | (uint)FAlignment;
      // A single border adds both WS_BORDER and the sunken client edge; bsNone adds neither.
      if (FBorderStyle == TBorderStyle.bsSingle) { Style |= StdMsg.WS_BORDER; Params.ExStyle |= StdMsg.WS_EX_CLIENTEDGE; }
      if (FCharCase == TEditCharCase.ecUpperCase) Style |= StdMsg.ES_UPPERCASE;
      else if (FCharCase == TEditCharCase.ecLowerCase) Style |= StdMsg.ES_LOWERCASE;
      if (!FHideSelection) Style |= StdMsg.ES_NOHIDESEL;
      if (FReadOnly) Style |= (uint)Win.ES_READONLY;
      // ES_PASSWORD is set only when PasswordChar is non-zero at creation.
      if (FPasswordChar != '\0') Style |= StdMsg.ES_PASSWORD;
      Params.Style |= Style;
    }

    protected internal override void CreateWnd()
    {
      // FCreating hides the EN_CHANGE raised while the window is built, so OnChange does not fire
      // for the initial text. The finally block resets the flag even when creation throws.
      FCreating = true;
      try { base.CreateWnd(); }
      finally { FCreating = false; }
      // These values are reapplied to every new window. RecreateWnd therefore keeps the text
      // limit, the password character and the modified flag saved by DestroyWnd.
      Win.SendMessage(Handle, (uint)Win.EM_LIMITTEXT, FMaxLength, 0);
      if (FPasswordChar != '\0') Win.SendMessage(Handle, (uint)StdMsg.EM_SETPASSWORDCHAR, FPasswordChar, 0);
      Win.SendMessage(Handle, (uint)Win.EM_SETMODIFY, FModified ? 1 : 0, 0);
    }

    protected internal override void DestroyWnd()
    {
      // Reads the flag from the window while it still exists, so the next CreateWnd can restore
      // it.
      FModified = Modified;
      base.DestroyWnd();
    }

    [MessageMethod(StdMsg.CN_COMMAND)]
    public virtual void CNCommand(ref TWMCommand Message)
    {
      // Changes raised during window creation are not reported.
      if (Message.NotifyCode == StdMsg.EN_CHANGE && !FCreating) Change();
    }

    [MessageMethod(StdMsg.CM_ENABLEDCHANGED)]
    public virtual void CMEnabledChanged(ref TMessage Message) { base.CMEnabledChanged(ref Message); Invalidate(); }

    protected internal virtual void Change()
    {
      // Changed runs before the OnChange handler.
      Changed();
      if (FOnChange != null) FOnChange(this);
    }

    /// <summary>The text is the window's (the user edits it there).</summary>
    protected internal override string GetText() => HandleAllocated() ? Window.Text ?? "" : base.GetText();

    protected internal override void DoEnter()
    {
      // Entering the control selects all text when AutoSelect is on, unless GetKeyState(1) is
      // negative, meaning that key is down.
      if (FAutoSelect && (Elrevia.Vcl.Windows.Unit.GetKeyState(1) >= 0)) SelectAll();
      base.DoEnter();
    }

    /// <summary>
    /// EM_GETSEL packs the selection start into the low 16 bits and the end into the high 16 bits.
    /// Example: 0x00070003 gives start 3, and GetSelLength gives 7 - 3 = 4.
    /// </summary>
    protected internal int GetSelStart() => (ushort)Win.SendMessage(Handle, (uint)Win.EM_GETSEL, 0, 0);
    protected internal int GetSelLength() { int R = Win.SendMessage(Handle, (uint)Win.EM_GETSEL, 0, 0); return (ushort)(R >> 16) - (ushort)R; }
    /// <summary>
    /// Both bounds are clamped to the text length, so an oversized selection yields a shorter or
    /// empty string rather than an exception.
    /// </summary>
    protected internal virtual string GetSelText() { string S = Text ?? ""; int P = Math.Min(GetSelStart(), S.Length); return S.Substring(P, Math.Min(GetSelLength(), S.Length - P)); }
    /// <summary>
    /// Collapses the selection to a caret at Value.
    /// </summary>
    protected internal virtual void SetSelStart(int Value) => Win.SendMessage(Handle, (uint)Win.EM_SETSEL, Value, Value);
    /// <summary>
    /// Keeps the current start and moves the end to start plus Value.
    /// </summary>
    protected internal virtual void SetSelLength(int Value) { int S = GetSelStart(); Win.SendMessage(Handle, (uint)Win.EM_SETSEL, S, S + Value); }
    protected internal void SetSelText(string Value) => Win.SendTextMessage(Handle, (uint)Win.EM_REPLACESEL, 0, Value ?? "");

    public virtual void Clear() => Text = "";
    public void ClearSelection() => Win.SendMessage(Handle, (uint)StdMsg.WM_CLEAR, 0, 0);
    public void Undo() => Win.SendMessage(Handle, (uint)StdMsg.WM_UNDO, 0, 0);
    public void ClearUndo() => Win.SendMessage(Handle, (uint)Win.EM_EMPTYUNDOBUFFER, 0, 0);
    /// <summary>
    /// An end of -1 stands for the end of the text in EM_SETSEL.
    /// </summary>
    public void SelectAll() => Win.SendMessage(Handle, (uint)Win.EM_SETSEL, 0, -1);
    public int GetSelTextBuf(char[] Buffer, int BufSize)
    {
      string S = GetSelText();
      // Copies at most BufSize - 1 characters and adds a terminating zero when it fits. Example:
      // selection "hello" with BufSize 4 gives "hel" plus a zero and returns 3. BufSize 0 makes N
      // -1, so nothing is copied or terminated and 0 is returned.
      int N = Math.Min(S.Length, BufSize - 1);
      S.CopyTo(0, Buffer, 0, Math.Max(0, N));
      if (N >= 0 && N < Buffer.Length) Buffer[N] = '\0';
      return Math.Max(0, N);
    }

    /// <summary>
    /// Returns false when there is no window, without touching Handle.
    /// </summary>
    public bool CanUndo => HandleAllocated() && Win.SendMessage(Handle, (uint)Win.EM_CANUNDO, 0, 0) != 0;
    public bool Modified
    {
      // The window holds the flag while it exists; otherwise FModified does.
      get => HandleAllocated() ? Win.SendMessage(Handle, (uint)Win.EM_GETMODIFY, 0, 0) != 0 : FModified;
      set { if (HandleAllocated()) Win.SendMessage(Handle, (uint)Win.EM_SETMODIFY, value ? 1 : 0, 0); else FModified = value; }
    }
    public int SelStart { get => GetSelStart(); set => SetSelStart(value); }
    public int SelLength { get => GetSelLength(); set => SetSelLength(value); }
    public string SelText { get => GetSelText(); set => SetSelText(value); }
    public bool AutoSelect { get => FAutoSelect; set => FAutoSelect = value; }
    /// <summary>
    /// Border style, character case, hide-selection and alignment are fixed at creation, so
    /// changing any of them rebuilds the window.
    /// </summary>
    public TBorderStyle BorderStyle { get => FBorderStyle; set { if (FBorderStyle != value) { FBorderStyle = value; RecreateWnd(); } } }
    public TEditCharCase CharCase { get => FCharCase; set { if (FCharCase != value) { FCharCase = value; RecreateWnd(); } } }
    public bool HideSelection { get => FHideSelection; set { if (FHideSelection != value) { FHideSelection = value; RecreateWnd(); } } }
    public virtual int MaxLength
    {
      get => FMaxLength;
      // Applied to an existing window at once; otherwise CreateWnd picks it up.
      set { if (FMaxLength != value) { FMaxLength = value; if (HandleAllocated()) Win.SendMessage(Handle, (uint)Win.EM_LIMITTEXT, value, 0); } }
    }
    public bool OEMConvert { get => FOEMConvert; set => FOEMConvert = value; }
    public char PasswordChar
    {
      get => FPasswordChar;
      set
      {
        if (FPasswordChar != value)
        {
          FPasswordChar = value;
          // An existing window receives the new character and is repainted.
          if (HandleAllocated()) { Win.SendMessage(Handle, (uint)StdMsg.EM_SETPASSWORDCHAR, value, 0); Invalidate(); }
        }
      }
    }
    public virtual bool ReadOnly
    {
      get => FReadOnly;
      set { if (FReadOnly != value) { FReadOnly = value; if (HandleAllocated()) Win.SendMessage(Handle, (uint)Win.EM_SETREADONLY, value ? 1 : 0, 0); } }
    }
    public TAlignment Alignment { get => FAlignment; set { if (FAlignment != value) { FAlignment = value; RecreateWnd(); } } }
    public TNotifyEvent get_OnChange() => FOnChange;
    public void set_OnChange(TNotifyEvent Value) => FOnChange = Value;
    public event TNotifyEvent OnChange { add => FOnChange = value; remove { if (FOnChange == value) FOnChange = null; } }

    /// <summary>
    /// Besides the unit's static constructor, StdWindows.Register runs before TCustomEdit is first
    /// used.
    /// </summary>
    static TCustomEdit() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StdCtrls).TypeHandle); StdWindows.Register(); }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class sn : TWinControl.kc
    {
      public static sn bjn;
      public sn() { FInstanceTypeHandle = typeof(TCustomEdit).TypeHandle; FClassParent = TWinControl.kc.bbr; }
      static sn() { bjn = new sn(); RuntimeHelpers.RunClassConstructor(typeof(TCustomEdit).TypeHandle); }
      public override object __n44d8890f883820620ec58307(Component AOwner) => new TCustomEdit(AOwner);
    }
  }

  [TUnitName("Elrevia.Vcl.StdCtrls")]
  public class TEdit : TCustomEdit
  {
    public TEdit(Component AOwner) : base(AOwner) { }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class MetaTEdit : TCustomEdit.sn
    {
      public static MetaTEdit Instance;
      public MetaTEdit() { FInstanceTypeHandle = typeof(TEdit).TypeHandle; FClassParent = TCustomEdit.sn.bjn; }
      static MetaTEdit() { Instance = new MetaTEdit(); RuntimeHelpers.RunClassConstructor(typeof(TEdit).TypeHandle); }
      public override object __n44d8890f883820620ec58307(Component AOwner) => new TEdit(AOwner);
    }
  }

  // ---- TCustomMemo ----------------------------------------------------------------------------

  [TUnitName("Elrevia.Vcl.StdCtrls")]
  public class TCustomMemo : TCustomEdit
  {
    /// <summary>
    /// A TMemoStrings bound to this memo; it is created in the constructor and freed in Dispose.
    /// </summary>
    internal TStrings FLines;
    internal TScrollStyle FScrollBars;
    internal bool FWordWrap = true, FWantReturns = true, FWantTabs;

    public TCustomMemo(Component AOwner) : base(AOwner)
    {
      Width = 185;
      Height = 89;
      // AutoSize is turned off and csFixedHeight removed, so the memo's height can be set freely.
      AutoSize = false;
      ControlStyle = ControlStyle & ~TControlStyle.csFixedHeight;
      var L = new TMemoStrings();
      L.Memo = this;
      FLines = L;
    }

    public override void Dispose()
    {
      // Disposed_ keeps Lines from being freed twice.
      if (!Disposed_) { FLines.Free(); base.Dispose(); }
    }

    protected internal override void CreateParams(ref TCreateParams Params)
    {
      base.CreateParams(ref Params);
      // Starts from the edit's style. ES_AUTOHSCROLL is removed and added back only when WordWrap
      // is off, and ES_MULTILINE is always added. Example: ssBoth with WordWrap on gives
      // WS_HSCROLL and WS_VSCROLL without ES_AUTOHSCROLL. ES_WANTRETURN follows WantReturns.
      Params.Style = (Params.Style & ~(uint)Win.ES_AUTOHSCROLL) | (uint)Win.ES_MULTILINE
        | ((FScrollBars == TScrollStyle.ssHorizontal || FScrollBars == TScrollStyle.ssBoth) ? StdMsg.WS_HSCROLL : 0u)
        | ((FScrollBars == TScrollStyle.ssVertical || FScrollBars == TScrollStyle.ssBoth) ? StdMsg.WS_VSCROLL : 0u)
        | (FWordWrap ? 0u : (uint)Win.ES_AUTOHSCROLL) | (FWantReturns ? StdMsg.ES_WANTRETURN : 0u);
    }

    /// <summary>
    /// The answer is computed on every query, so WantTabs takes effect without rebuilding the
    /// window.
    /// </summary>
    [MessageMethod(0x87)] // WM_GETDLGCODE
    public virtual void WMGetDlgCode(ref TWMNoParams Message)
    {
      // DLGC_WANTALLKEYS (4) and DLGC_WANTTABS (2): Return and Tab stay in the memo when wanted.
      Message.Result = 0x81 | (FWantTabs ? 2 : 0) | (FWantReturns ? 4 : 0);
    }

    protected internal override void KeyPress(ref char Key)
    {
      base.KeyPress(ref Key);
      // Runs after the inherited KeyPress, so those handlers still see Return before it is
      // swallowed when WantReturns is off.
      if (Key == '\r' && !FWantReturns) Key = '\0';
    }

    public TPoint CaretPos
    {
      get
      {
        int Sel = GetSelStart();
        int Line = Win.SendMessage(Handle, (uint)Win.EM_LINEFROMCHAR, Sel, 0);
        return new TPoint { X = Sel - Win.SendMessage(Handle, (uint)Win.EM_LINEINDEX, Line, 0), Y = Line };
      }
      // Inverse of the getter: the line's first index plus X, set as an empty selection.
      set { int P = Win.SendMessage(Handle, (uint)Win.EM_LINEINDEX, value.Y, 0) + value.X; Win.SendMessage(Handle, (uint)Win.EM_SETSEL, P, P); }
    }
    /// <summary>
    /// Assignment copies the contents into the existing list; the Lines object itself is not
    /// replaced.
    /// </summary>
    public TStrings Lines { get => FLines; set => FLines.Assign(value); }
    public TScrollStyle ScrollBars { get => FScrollBars; set { if (FScrollBars != value) { FScrollBars = value; RecreateWnd(); } } }
    public bool WordWrap { get => FWordWrap; set { if (FWordWrap != value) { FWordWrap = value; RecreateWnd(); } } }
    public bool WantReturns { get => FWantReturns; set { if (FWantReturns != value) { FWantReturns = value; RecreateWnd(); } } }
    /// <summary>
    /// WMGetDlgCode reads this at each query, so no window rebuild is needed.
    /// </summary>
    public bool WantTabs { get => FWantTabs; set => FWantTabs = value; }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class sm : TCustomEdit.sn
    {
      public static sm bjm;
      public sm() { FInstanceTypeHandle = typeof(TCustomMemo).TypeHandle; FClassParent = TCustomEdit.sn.bjn; }
      static sm() { bjm = new sm(); RuntimeHelpers.RunClassConstructor(typeof(TCustomMemo).TypeHandle); }
      public override object __n44d8890f883820620ec58307(Component AOwner) => new TCustomMemo(AOwner);
    }
  }

  [TUnitName("Elrevia.Vcl.StdCtrls")]
  public class TMemo : TCustomMemo
  {
    public TMemo(Component AOwner) : base(AOwner) { }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class MetaTMemo : TCustomMemo.sm
    {
      public static MetaTMemo Instance;
      public MetaTMemo() { FInstanceTypeHandle = typeof(TMemo).TypeHandle; FClassParent = TCustomMemo.sm.bjm; }
      static MetaTMemo() { Instance = new MetaTMemo(); RuntimeHelpers.RunClassConstructor(typeof(TMemo).TypeHandle); }
      public override object __n44d8890f883820620ec58307(Component AOwner) => new TMemo(AOwner);
    }
  }

  // ---- Buttons --------------------------------------------------------------------------------

  [TUnitName("Elrevia.Vcl.StdCtrls")]
  public class TButtonControl : TWinControl
  {
    /// <summary>
    /// FClicksDisabled stops both BN_CLICKED and the check-state setters from calling Click.
    /// </summary>
    internal bool FClicksDisabled, FWordWrap;

    public TButtonControl(Component AOwner) : base(AOwner)
    {
      ControlStyle = ControlStyle | TControlStyle.csActionClient;
      TabStop = true;
    }

    /// <summary>
    /// The base class has no checked state: it always reads false and ignores assignments.
    /// </summary>
    protected internal virtual bool GetChecked() => false;
    protected internal virtual void SetChecked(bool Value) { }

    [MessageMethod(StdMsg.CN_COMMAND)]
    public virtual void CNCommand(ref TWMCommand Message)
    {
      // Only BN_CLICKED is acted on, and only while clicks are enabled.
      if (Message.NotifyCode == StdMsg.BN_CLICKED && !FClicksDisabled) ButtonClicked();
    }

    /// <summary>BN_CLICKED from the window: a push button clicks, a check box toggles, a radio
    /// button checks.</summary>
    protected internal virtual void ButtonClicked() => Click();

    public bool ClicksDisabled { get => FClicksDisabled; set => FClicksDisabled = value; }
    public bool Checked { get => GetChecked(); set => SetChecked(value); }
    /// <summary>
    /// Word wrap becomes BS_MULTILINE at creation, so a change rebuilds the window.
    /// </summary>
    public bool WordWrap { get => FWordWrap; set { if (FWordWrap != value) { FWordWrap = value; RecreateWnd(); } } }

    static TButtonControl() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StdCtrls).TypeHandle); StdWindows.Register(); }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class MetaTButtonControl : TWinControl.kc
    {
      public static MetaTButtonControl Instance;
      public MetaTButtonControl() { FInstanceTypeHandle = typeof(TButtonControl).TypeHandle; FClassParent = TWinControl.kc.bbr; }
      static MetaTButtonControl() { Instance = new MetaTButtonControl(); RuntimeHelpers.RunClassConstructor(typeof(TButtonControl).TypeHandle); }
      public override object __n44d8890f883820620ec58307(Component AOwner) => new TButtonControl(AOwner);
    }
  }

  [TUnitName("Elrevia.Vcl.StdCtrls")]
  public class TButton : TButtonControl
  {
    internal bool FDefault, FCancel, FActive;
    internal TModalResult FModalResult;

    public TButton(Component AOwner) : base(AOwner)
    {
      // Assigns the style outright, replacing the csActionClient flag set by the TButtonControl
      // constructor.
      ControlStyle = TControlStyle.csSetCaption | TControlStyle.csDoubleClicks;
      Width = 75;
      Height = 25;
    }

    protected internal override void CreateParams(ref TCreateParams Params)
    {
      base.CreateParams(ref Params);
      CreateSubClass(ref Params, "BUTTON");
      // The button is drawn as the default push button when it is Default or currently active.
      Params.Style |= (uint)(FActive || FDefault ? Win.BS_DEFPUSHBUTTON : Win.BS_PUSHBUTTON) | (FWordWrap ? (uint)Win.BS_MULTILINE : 0u);
    }

    protected internal override void CreateWnd()
    {
      base.CreateWnd();
      // FActive is reset to Default for every new window.
      FActive = FDefault;
    }

    /// <summary>Sets the parent form's ModalResult (which ends ShowModal when not mrNone), then
    /// runs OnClick or the action.</summary>
    protected internal override void Click()
    {
      // The form's ModalResult is set before OnClick runs, even when it is mrNone, so a handler
      // can still change it afterwards.
      TCustomForm Form = Elrevia.Vcl.Forms.Unit.GetParentForm(this, true);
      if (Form != null) Form.ModalResult = FModalResult;
      base.Click();
    }

    /// <summary>Shows the button as the default one (BS_DEFPUSHBUTTON) or not.</summary>
    protected internal virtual void SetButtonStyle(bool ADefault)
    {
      // lParam 1 asks the window to redraw with the new style; without a window nothing happens.
      if (HandleAllocated()) Win.SendMessage(Handle, (uint)Win.BM_SETSTYLE, ADefault ? Win.BS_DEFPUSHBUTTON : Win.BS_PUSHBUTTON, 1);
    }

    [MessageMethod(StdMsg.CM_DIALOGKEY)]
    public virtual void CMDialogKey(ref TWMKey Message)
    {
      // Return clicks the default button, Escape the cancel button, with no Shift/Ctrl/Alt down.
      bool Shifted = Elrevia.Vcl.Windows.Unit.GetKeyState(0x10) < 0 || Elrevia.Vcl.Windows.Unit.GetKeyState(0x11) < 0 || (Message.KeyData & 0x20000000) != 0;
      // Return clicks only the active button and Escape only a Cancel button. Keys not taken go on
      // to the inherited handler.
      if (((Message.CharCode == StdMsg.VK_RETURN && FActive) || (Message.CharCode == StdMsg.VK_ESCAPE && FCancel)) && !Shifted && CanFocus())
      {
        Click();
        Message.Result = 1;
      }
      else base.CMDialogKey(ref Message);
    }

    [MessageMethod(StdMsg.CM_DIALOGCHAR)]
    public virtual void CMDialogChar(ref TWMKey Message)
    {
      // The caption's accelerator clicks the button directly, without moving the focus.
      if (TCustomLabel.IsAccel((char)Message.CharCode, Caption) && CanFocus()) { Click(); Message.Result = 1; }
      else base.CMDialogChar(ref Message);
    }

    /// <summary>
    /// Only CMDialogKey reads this, so no window change is needed.
    /// </summary>
    public bool Cancel { get => FCancel; set => FCancel = value; }
    public bool Default
    {
      get => FDefault;
      set
      {
        if (FDefault != value)
        {
          FDefault = value;
          TCustomForm Form = Elrevia.Vcl.Forms.Unit.GetParentForm(this, true);
          // While the form's active control is a TButton, FActive and the drawn style stay as they
          // are; FDefault still records the new value.
          if (Form == null || Form.ActiveControl is not TButton) { FActive = value; SetButtonStyle(value); }
        }
      }
    }
    public TModalResult ModalResult { get => FModalResult; set => FModalResult = value; }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class TButtonClass : TButtonControl.MetaTButtonControl
    {
      public static new TButtonClass Instance;
      public TButtonClass() { FInstanceTypeHandle = typeof(TButton).TypeHandle; FClassParent = TButtonControl.MetaTButtonControl.Instance; }
      static TButtonClass() { Instance = new TButtonClass(); RuntimeHelpers.RunClassConstructor(typeof(TButton).TypeHandle); }
      public override object __n44d8890f883820620ec58307(Component AOwner) => new TButton(AOwner);
    }
  }

  [TUnitName("Elrevia.Vcl.StdCtrls")]
  public class TCustomCheckBox : TButtonControl
  {
    /// <summary>
    /// Defaults to right-justified; left-justified adds 0x20 to the window style.
    /// </summary>
    internal TLeftRight FAlignment = TLeftRight.taRightJustify;
    internal bool FAllowGrayed;
    internal TCheckBoxState FState;

    public TCustomCheckBox(Component AOwner) : base(AOwner)
    {
      Width = 97;
      Height = 17;
      ControlStyle = TControlStyle.csSetCaption | TControlStyle.csDoubleClicks;
    }

    protected internal override void CreateParams(ref TCreateParams Params)
    {
      base.CreateParams(ref Params);
      CreateSubClass(ref Params, "BUTTON");
      Params.Style |= (uint)Win.BS_3STATE | (FAlignment == TLeftRight.taLeftJustify ? 0x20u : 0u) | (FWordWrap ? (uint)Win.BS_MULTILINE : 0u);
    }

    protected internal override void CreateWnd()
    {
      base.CreateWnd();
      // Pushes the stored state into the new window, so a rebuilt window shows the same state.
      Win.SendMessage(Handle, (uint)Win.BM_SETCHECK, (int)FState, 0);
    }

    protected internal virtual void Toggle()
    {
      switch (FState)
      {
        // Cycle: unchecked goes to grayed when AllowGrayed is on, otherwise to checked. Checked
        // goes to unchecked, and grayed to checked. Assigning State runs SetState, which fires
        // Click.
        case TCheckBoxState.cbUnchecked: State = FAllowGrayed ? TCheckBoxState.cbGrayed : TCheckBoxState.cbChecked; break;
        case TCheckBoxState.cbChecked: State = TCheckBoxState.cbUnchecked; break;
        default: State = TCheckBoxState.cbChecked; break;
      }
    }

    /// <summary>
    /// A click in the window toggles instead of calling Click directly; the click event then comes
    /// from SetState.
    /// </summary>
    protected internal override void ButtonClicked() => Toggle();

    protected internal override void Click()
    {
      // Changed runs before the inherited Click raises OnClick.
      Changed();
      base.Click();
    }

    /// <summary>
    /// A grayed box reads as not checked.
    /// </summary>
    protected internal override bool GetChecked() => FState == TCheckBoxState.cbChecked;
    protected internal override void SetChecked(bool Value) => State = Value ? TCheckBoxState.cbChecked : TCheckBoxState.cbUnchecked;

    protected internal virtual void SetState(TCheckBoxState Value)
    {
      // Assigning the same state does nothing. Otherwise the window is updated if it exists, and
      // Click fires unless ClicksDisabled, so setting State from code raises OnClick too.
      if (FState != Value)
      {
        FState = Value;
        if (HandleAllocated()) Win.SendMessage(Handle, (uint)Win.BM_SETCHECK, (int)FState, 0);
        if (!FClicksDisabled) Click();
      }
    }

    public TLeftRight Alignment { get => FAlignment; set { if (FAlignment != value) { FAlignment = value; RecreateWnd(); } } }
    public bool AllowGrayed { get => FAllowGrayed; set => FAllowGrayed = value; }
    public TCheckBoxState State { get => FState; set => SetState(value); }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class MetaTCustomCheckBox : TButtonControl.MetaTButtonControl
    {
      public static new MetaTCustomCheckBox Instance;
      public MetaTCustomCheckBox() { FInstanceTypeHandle = typeof(TCustomCheckBox).TypeHandle; FClassParent = TButtonControl.MetaTButtonControl.Instance; }
      static MetaTCustomCheckBox() { Instance = new MetaTCustomCheckBox(); RuntimeHelpers.RunClassConstructor(typeof(TCustomCheckBox).TypeHandle); }
      public override object __n44d8890f883820620ec58307(Component AOwner) => new TCustomCheckBox(AOwner);
    }
  }

  [TUnitName("Elrevia.Vcl.StdCtrls")]
  public class TCheckBox : TCustomCheckBox
  {
    public TCheckBox(Component AOwner) : base(AOwner) { }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class MetaTCheckBox : TCustomCheckBox.MetaTCustomCheckBox
    {
      public static new MetaTCheckBox Instance;
      public MetaTCheckBox() { FInstanceTypeHandle = typeof(TCheckBox).TypeHandle; FClassParent = TCustomCheckBox.MetaTCustomCheckBox.Instance; }
      static MetaTCheckBox() { Instance = new MetaTCheckBox(); RuntimeHelpers.RunClassConstructor(typeof(TCheckBox).TypeHandle); }
      public override object __n44d8890f883820620ec58307(Component AOwner) => new TCheckBox(AOwner);
    }
  }

  [TUnitName("Elrevia.Vcl.StdCtrls")]
  public class TRadioButton : TButtonControl
  {
    internal TLeftRight FAlignment = TLeftRight.taRightJustify;
    internal bool FChecked;

    public TRadioButton(Component AOwner) : base(AOwner)
    {
      Width = 113;
      Height = 17;
      ControlStyle = TControlStyle.csSetCaption | TControlStyle.csDoubleClicks;
    }

    protected internal override void CreateParams(ref TCreateParams Params)
    {
      base.CreateParams(ref Params);
      CreateSubClass(ref Params, "BUTTON");
      Params.Style |= (uint)Win.BS_RADIOBUTTON | (FAlignment == TLeftRight.taLeftJustify ? 0x20u : 0u) | (FWordWrap ? (uint)Win.BS_MULTILINE : 0u);
    }

    protected internal override void CreateWnd()
    {
      base.CreateWnd();
      Win.SendMessage(Handle, (uint)Win.BM_SETCHECK, FChecked ? 1 : 0, 0);
    }

    protected internal override bool GetChecked() => FChecked;

    /// <summary>Checking a radio button unchecks the other radio buttons of its parent.</summary>
    protected internal override void SetChecked(bool Value)
    {
      if (FChecked != Value)
      {
        FChecked = Value;
        // Only a checked radio button is a tab stop.
        TabStop = Value;
        if (HandleAllocated()) Win.SendMessage(Handle, (uint)Win.BM_SETCHECK, Value ? 1 : 0, 0);
        if (Value)
        {
          // Unchecks every other TRadioButton with the same parent. Those calls pass false, so
          // they neither loop further nor click.
          if (Parent != null)
            for (int I = 0; I < Parent.ControlCount; I++)
              if (Parent.get_Controls(I) is TRadioButton Sibling && Sibling != this) Sibling.SetChecked(false);
          // Changed and Click run only when the button becomes checked, never when it is cleared.
          Changed();
          if (!FClicksDisabled) Click();
        }
      }
    }

    /// <summary>
    /// A click in the window always checks the button; clicking an already checked one changes
    /// nothing.
    /// </summary>
    protected internal override void ButtonClicked() => SetChecked(true);

    [MessageMethod(StdMsg.CM_DIALOGCHAR)]
    public virtual void CMDialogChar(ref TWMKey Message)
    {
      // The focus moves first, and the button is checked only if it actually got the focus; the
      // key counts as handled either way.
      if (TCustomLabel.IsAccel((char)Message.CharCode, Caption) && CanFocus()) { SetFocus(); if (Focused()) Checked = true; Message.Result = 1; }
      else base.CMDialogChar(ref Message);
    }

    public TLeftRight Alignment { get => FAlignment; set { if (FAlignment != value) { FAlignment = value; RecreateWnd(); } } }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class MetaTRadioButton : TButtonControl.MetaTButtonControl
    {
      public static new MetaTRadioButton Instance;
      public MetaTRadioButton() { FInstanceTypeHandle = typeof(TRadioButton).TypeHandle; FClassParent = TButtonControl.MetaTButtonControl.Instance; }
      static MetaTRadioButton() { Instance = new MetaTRadioButton(); RuntimeHelpers.RunClassConstructor(typeof(TRadioButton).TypeHandle); }
      public override object __n44d8890f883820620ec58307(Component AOwner) => new TRadioButton(AOwner);
    }
  }

  // ---- TCustomGroupBox, TCustomStaticText ------------------------------------------------------

  /// <summary>A frame with a caption, painted by the VCL on its canvas; it holds other controls.</summary>
  [TUnitName("Elrevia.Vcl.StdCtrls")]
  public class TCustomGroupBox : TCustomControl
  {
    public TCustomGroupBox(Component AOwner) : base(AOwner)
    {
      ControlStyle = TControlStyle.csAcceptsControls | TControlStyle.csCaptureMouse | TControlStyle.csClickEvents
        | TControlStyle.csSetCaption | TControlStyle.csDoubleClicks | TControlStyle.csReplicatable | TControlStyle.csParentBackground;
      Width = 185;
      Height = 105;
    }

    protected internal override void AdjustClientRect(ref TRect Rect)
    {
      base.AdjustClientRect(ref Rect);
      Canvas.Font = Font;
      // Children are laid out below the caption and inside the one-pixel frame. Example: an
      // inherited rect of 0,0,185,105 with text height 13 becomes Left 1, Top 14, Right 184,
      // Bottom 104.
      Rect.Top += Canvas.TextHeight("0");
      Elrevia.Vcl.Windows.Unit.InflateRect(ref Rect, -1, -1);
    }

    protected internal override void Paint()
    {
      Canvas.Font = Font;
      int H = Canvas.TextHeight("0");
      // The frame starts half a text height down, so its top line runs through the caption.
      TRect R = new TRect { Left = 0, Top = H / 2 - 1, Right = Width, Bottom = Height };
      Canvas.Brush.Color = Color;
      Canvas.FillRect(ClientRect);
      Canvas.Brush.Style = TBrushStyle.bsClear;
      Canvas.Pen.Color = TColor.clBtnShadow;
      // A shadow rectangle and a highlight rectangle one pixel apart draw an etched frame.
      Canvas.Rectangle(R.Left, R.Top, R.Right - 1, R.Bottom - 1);
      Canvas.Pen.Color = TColor.clBtnHighlight;
      Canvas.Rectangle(R.Left + 1, R.Top + 1, R.Right, R.Bottom);
      string Text = Caption ?? "";
      if (Text.Length > 0)
      {
        Text = Text.Replace("&&", "\u0001").Replace("&", "").Replace('\u0001', '&');
        // A solid brush in the box's colour blanks the frame line behind the caption, which is
        // drawn at x 8.
        Canvas.Brush.Style = TBrushStyle.bsSolid;
        Canvas.Brush.Color = Color;
        if (!Enabled) Canvas.Font.Color = TColor.clGrayText;
        Canvas.TextOut(8, 0, Text);
      }
    }

    [MessageMethod(StdMsg.CM_DIALOGCHAR)]
    public virtual void CMDialogChar(ref TWMKey Message)
    {
      // The accelerator calls SelectFirst and marks the key as handled.
      if (TCustomLabel.IsAccel((char)Message.CharCode, Caption) && CanFocus()) { SelectFirst(); Message.Result = 1; }
      else base.CMDialogChar(ref Message);
    }

    [MessageMethod(StdMsg.CM_TEXTCHANGED)]
    public virtual void CMTextChanged(ref TMessage Message) { Invalidate(); Realign(); }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class sk : TCustomControl.kk
    {
      public static sk bjk;
      public sk() { FInstanceTypeHandle = typeof(TCustomGroupBox).TypeHandle; FClassParent = TCustomControl.kk.bby; }
      static sk() { bjk = new sk(); RuntimeHelpers.RunClassConstructor(typeof(TCustomGroupBox).TypeHandle); }
      public override object __n44d8890f883820620ec58307(Component AOwner) => new TCustomGroupBox(AOwner);
    }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class abc : sk
    {
      public static abc cbe;
      public abc() { }
      static abc() { cbe = new abc(); }
    }
  }

  [TUnitName("Elrevia.Vcl.StdCtrls")]
  public class TGroupBox : TCustomGroupBox
  {
    public TGroupBox(Component AOwner) : base(AOwner) { }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class MetaTGroupBox : TCustomGroupBox.sk
    {
      public static MetaTGroupBox Instance;
      public MetaTGroupBox() { FInstanceTypeHandle = typeof(TGroupBox).TypeHandle; FClassParent = TCustomGroupBox.sk.bjk; }
      static MetaTGroupBox() { Instance = new MetaTGroupBox(); RuntimeHelpers.RunClassConstructor(typeof(TGroupBox).TypeHandle); }
      public override object __n44d8890f883820620ec58307(Component AOwner) => new TGroupBox(AOwner);
    }
  }

  /// <summary>A label with a window (STATIC), so it can take the focus of its accelerator.</summary>
  [TUnitName("Elrevia.Vcl.StdCtrls")]
  public class TCustomStaticText : TWinControl
  {
    internal TAlignment FAlignment;
    internal TStaticBorderStyle FBorderStyle;
    internal TWinControl FFocusControl;
    internal bool FShowAccelChar = true;

    public TCustomStaticText(Component AOwner) : base(AOwner)
    {
      ControlStyle = TControlStyle.csCaptureMouse | TControlStyle.csClickEvents | TControlStyle.csSetCaption
        | TControlStyle.csReplicatable | TControlStyle.csDoubleClicks;
      Width = 65;
      Height = 17;
    }

    protected internal override void CreateParams(ref TCreateParams Params)
    {
      base.CreateParams(ref Params);
      CreateSubClass(ref Params, "STATIC");
      // The alignment's ordinal is ORed in as it is. 0x80 is added only when ShowAccelChar is off.
      // sbsSingle adds 0x800000, the value of StdMsg.WS_BORDER, and sbsSunken adds 0x1000.
      Params.Style |= 0x100u /* SS_NOTIFY */ | (uint)FAlignment | (FShowAccelChar ? 0u : 0x80u)
        | (FBorderStyle == TStaticBorderStyle.sbsSingle ? 0x800000u : FBorderStyle == TStaticBorderStyle.sbsSunken ? 0x1000u : 0u);
    }

    [MessageMethod(StdMsg.CM_DIALOGCHAR)]
    public virtual void CMDialogChar(ref TWMKey Message)
    {
      // Same test as the label's. A key that is not taken stays unhandled, with no inherited call.
      if (FFocusControl != null && Enabled && FShowAccelChar && TCustomLabel.IsAccel((char)Message.CharCode, Caption) && FFocusControl.CanFocus())
      { FFocusControl.SetFocus(); Message.Result = 1; }
    }

    public TAlignment Alignment { get => FAlignment; set { if (FAlignment != value) { FAlignment = value; RecreateWnd(); } } }
    public TStaticBorderStyle BorderStyle { get => FBorderStyle; set { if (FBorderStyle != value) { FBorderStyle = value; RecreateWnd(); } } }
    public TWinControl FocusControl { get => FFocusControl; set => FFocusControl = value; }
    /// <summary>
    /// Showing accelerators is a window style bit, so a change rebuilds the window.
    /// </summary>
    public bool ShowAccelChar { get => FShowAccelChar; set { if (FShowAccelChar != value) { FShowAccelChar = value; RecreateWnd(); } } }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class MetaTCustomStaticText : TWinControl.kc
    {
      public static MetaTCustomStaticText Instance;
      public MetaTCustomStaticText() { FInstanceTypeHandle = typeof(TCustomStaticText).TypeHandle; FClassParent = TWinControl.kc.bbr; }
      static MetaTCustomStaticText() { Instance = new MetaTCustomStaticText(); RuntimeHelpers.RunClassConstructor(typeof(TCustomStaticText).TypeHandle); }
      public override object __n44d8890f883820620ec58307(Component AOwner) => new TCustomStaticText(AOwner);
    }
  }

  [TUnitName("Elrevia.Vcl.StdCtrls")]
  public class TStaticText : TCustomStaticText
  {
    public TStaticText(Component AOwner) : base(AOwner) { }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class MetaTStaticText : TCustomStaticText.MetaTCustomStaticText
    {
      public static new MetaTStaticText Instance;
      public MetaTStaticText() { FInstanceTypeHandle = typeof(TStaticText).TypeHandle; FClassParent = TCustomStaticText.MetaTCustomStaticText.Instance; }
      static MetaTStaticText() { Instance = new MetaTStaticText(); RuntimeHelpers.RunClassConstructor(typeof(TStaticText).TypeHandle); }
      public override object __n44d8890f883820620ec58307(Component AOwner) => new TStaticText(AOwner);
    }
  }
}
