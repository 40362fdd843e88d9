/*
 * A date and time picker control built on TCommonCalendar that wraps the native date-time picker
 * window. Property setters store a field and then either toggle one style bit on the live window
 * or call RecreateWnd, so that CreateParams rebuilds every style bit from the fields. CNNotify
 * handles the notifications the native control sends back (drop-down, close-up, value change and
 * typed text), updates FDateTime, FChecked and FLastChange, and raises the user events. The base
 * class calls the Msg overrides to push values, colours and ranges into the window, and they do
 * nothing while no handle exists.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.CommCtrl;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Windows;
using System.Runtime.CompilerServices;

using Elrevia.Delphi.System;
using Elrevia.Delphi;

namespace Elrevia.Vcl.ComCtrls {

public class TDateTimePicker : Elrevia.Vcl.ComCtrls.TCommonCalendar {
  /// <summary>
  /// Notification codes compared against NMHdr.code in CNNotify. The ANSI and wide user-string
  /// codes share one branch.
  /// </summary>
  private const int DTN_CLOSEUP = -753;
  private const int DTN_DATETIMECHANGE = -759;
  private const int DTN_DROPDOWN = -754;
  private const int DTN_USERSTRING = -758;
  private const int DTN_USERSTRINGW = -745;

  /// <summary>
  /// Window style bits that CreateParams ORs into Params.Style. SetParseInput and SetCalAlignment
  /// pass the same values as the literals 0x10 and 0x20. DTS_TIMEFORMAT already contains the
  /// DTS_UPDOWN bit.
  /// </summary>
  private const uint DTS_UPDOWN = 0x0001u;
  private const uint DTS_SHOWNONE = 0x0002u;
  private const uint DTS_TIMEFORMAT = 0x0009u;
  private const uint DTS_APPCANPARSE = 0x0010u;
  private const uint DTS_RIGHTALIGN = 0x0020u;

  /// <summary>
  /// Sizes the control to one line of its font. It borrows the screen DC, selects the control's
  /// font into it just long enough to read its text metrics, and then restores the previous font
  /// before releasing the DC.
  /// </summary>
  internal void AdjustHeight() {
    uint   DC;
    tagTEXTMETRIC OldMetrics;
    uint   OldFont;
    tagTEXTMETRIC SysMetrics;
    DC = Elrevia.Vcl.Windows.Unit.GetDC(0);
    try {
      Elrevia.Vcl.Windows.Unit.GetTextMetrics(DC, out OldMetrics);
      OldFont = Elrevia.Vcl.Windows.Unit.SelectObject(DC, base.Font.Handle);
      Elrevia.Vcl.Windows.Unit.GetTextMetrics(DC, out SysMetrics);
      Elrevia.Vcl.Windows.Unit.SelectObject(DC, OldFont);
    } finally {
      Elrevia.Vcl.Windows.Unit.ReleaseDC(0, DC);
    }
    // The height is the font height plus system metric 6 times eight. For example, a tmHeight of
    // 16 with a metric of 1 gives 16 + 8 = 24.
    base.Height = SysMetrics.tmHeight + (Elrevia.Vcl.Windows.Unit.GetSystemMetrics(6) << 3);
  }

  /// <summary>
  /// Holds the requested alignment before any right-to-left flip. CreateParams applies the flip.
  /// </summary>
  internal TDTCalAlignment FCalAlignment;

  [return: TTime]
  internal TDateTime GetTime() => FDateTime;

  /// <summary>
  /// Re-entrancy guard for MsgSetDateTime. It is true only while a value is being sent to the
  /// native control.
  /// </summary>
  internal bool FChanging;

  /// <summary>
  /// Whether a value is present. It only affects the display when FShowCheckbox is true.
  /// </summary>
  internal bool FChecked;

  internal TDTDateFormat FDateFormat;

  internal TDTDateMode FDateMode;

  /// <summary>
  /// True between DTN_DROPDOWN and DTN_CLOSEUP. While it is set, value changes are recorded but not
  /// committed through SetDate.
  /// </summary>
  internal bool FDroppedDown;

  internal TDateTimeKind FKind;

  /// <summary>
  /// The last date picked while the calendar is open. DTN_DROPDOWN seeds it from Date and
  /// DTN_CLOSEUP commits it.
  /// </summary>
  internal _SYSTEMTIME FLastChange;

  internal bool FParseInput;

  internal bool FShowCheckbox;

  internal TDTParseInputEvent FOnUserInput;

  internal TNotifyEvent FOnCloseUp;

  internal TNotifyEvent FOnChange;

  internal TNotifyEvent FOnDropDown;

  /// <summary>
  /// A custom display format. Null and empty both leave the native default in place.
  /// </summary>
  internal string FFormat;

  internal void SetCalAlignment(TDTCalAlignment Value) {
    if (FCalAlignment != Value) {
      FCalAlignment = Value;
      // At design time only the field changes. At run time the right-align bit is toggled on the
      // existing window without recreating it.
      if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0) Unit.SetComCtlStyle(this, 0x20, Value == TDTCalAlignment.dtaRight);
    }
  }

  /// <summary>
  /// The field is always stored, but the window only changes when the checkbox is shown. In that
  /// case checking re-sends the current FDateTime, and unchecking sends flag 1 with an all-zero
  /// SYSTEMTIME to clear the value.
  /// </summary>
  internal void SetChecked(bool Value) {
    FChecked = Value;
    _SYSTEMTIME SystemTime = new _SYSTEMTIME();
    if (FShowCheckbox) {
      if (Value) SetDateTime(FDateTime); else Elrevia.Vcl.CommCtrl.Unit.DateTime_SetSystemTime(Handle, 1, SystemTime);
      Invalidate();
    }
  }

  /// <summary>
  /// Each of these setters only takes effect through CreateParams, so a change forces the window to
  /// be recreated. Setting the same value again does nothing.
  /// </summary>
  internal void SetDateMode(TDTDateMode Value) {
    if (FDateMode != Value) {
      FDateMode = Value;
      RecreateWnd();
    }
  }

  internal void SetDateFormat(TDTDateFormat Value) {
    if (FDateFormat != Value) {
      FDateFormat = Value;
      RecreateWnd();
    }
  }

  internal void SetKind(TDateTimeKind Value) {
    if (FKind != Value) {
      FKind = Value;
      RecreateWnd();
    }
  }

  internal void SetParseInput(bool Value) {
    if (FParseInput != Value) {
      FParseInput = Value;
      // Outside design time the parse-input bit is toggled directly on the window.
      if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0) Unit.SetComCtlStyle(this, 0x10, Value);
    }
  }

  internal void SetShowCheckbox(bool Value) {
    if (FShowCheckbox != Value) {
      FShowCheckbox = Value;
      RecreateWnd();
    }
  }

  /// <summary>
  /// Replaces only the time of day and keeps the current date. Values are compared by the absolute
  /// fractional part, so a new time equal to the current one is ignored. For example, with
  /// FDateTime 45000.25 (06:00) and Value 0.5 (12:00), the fractions differ, DateTemp becomes
  /// 45000.5, and it goes through SetDateTime.
  /// </summary>
  internal void SetTime([TTime] TDateTime Value) {
    if (System.Math.Abs(Elrevia.Delphi.System.Unit.Frac((double)FDateTime)) != System.Math.Abs(Elrevia.Delphi.System.Unit.Frac((double)Value))) {
      TDateTime DateTemp = Value;
      Elrevia.Vcl.SysUtils.Unit.ReplaceDate(ref DateTemp, FDateTime);
      // A combined value of exactly 0.0 is treated as an empty date. It is only allowed when the
      // checkbox is shown, where it unchecks the control; otherwise EDateTimeError is thrown.
      if ((double)DateTemp == 0.0) {
        if (!FShowCheckbox) {
          throw new EDateTimeError(Elrevia.Delphi.System.Unit.ResString(typeof(Elrevia.Vcl.ComStrs.Unit), Elrevia.Vcl.ComStrs.Unit.sNeedAllowNone));
        }
        FChecked = false;
        Invalidate();
      } else {
        SetDateTime(DateTemp);
      }
    }
  }

  [MessageMethodAttribute(45069)]
  public virtual void CMColorChanged(ref TMessage Message) {
    base.CMColorChanged(ref Message);
    // Repaints the whole client area and erases the background, because a null rectangle means
    // everything.
    Elrevia.Vcl.Windows.Unit.InvalidateRect(Handle, System.IntPtr.Zero, -1);
  }

  [MessageMethodAttribute(45070)]
  public virtual void CMFontChanged(ref TMessage Message) {
    base.CMFontChanged(ref Message);
    // The control has csFixedHeight, so a new font must recompute the height before repainting.
    AdjustHeight();
    Elrevia.Vcl.Windows.Unit.InvalidateRect(Handle, System.IntPtr.Zero, -1);
  }

  [MessageMethodAttribute(48206)]
  public virtual void CNNotify(ref TWMNotifyDT Message) {
    TDateTime DateTemp;
    bool CanModify;
    string S;
    tagNMDATETIMESTRING NMDTString;
    tagNMHDR NMHdr = Message.NMHdr;
    Message.Result = 0;
    switch (NMHdr.code) {
      case DTN_CLOSEUP:
        FDroppedDown = false;
        // Commits the date picked while the calendar was open. If nothing changed, this is the
        // same date captured at drop-down.
        SetDate(Elrevia.Vcl.SysUtils.Unit.SystemTimeToDateTime(FLastChange));
        if (FOnCloseUp != null) FOnCloseUp(this);
        break;
      case DTN_DATETIMECHANGE:
        tagNMDATETIMECHANGE DTChange = Message.NMDateTimeChange;
        // Flag 0 marks a valid time. While the calendar is open, only FLastChange and FDateTime
        // are updated, so range checks and setters wait until close-up.
        if (FDroppedDown && DTChange.dwFlags == 0) {
          FLastChange = DTChange.st;
          FDateTime = Elrevia.Vcl.SysUtils.Unit.SystemTimeToDateTime(FLastChange);
        } else if (FShowCheckbox && Unit.IsBlankSysTime(DTChange.st)) FChecked = false;
        else if (DTChange.dwFlags == 0) {
          FLastChange = DTChange.st;
          DateTemp = Elrevia.Vcl.SysUtils.Unit.SystemTimeToDateTime(DTChange.st);
          if (Kind == TDateTimeKind.dtkDate) SetDate(DateTemp); else SetTime(DateTemp);
          if (FShowCheckbox) FChecked = true;
        }
        // OnChange fires for every DTN_DATETIMECHANGE, whichever branch ran.
        Change();
        break;
      case DTN_DROPDOWN:
        // Captures the current date so that closing the calendar without picking anything restores
        // it.
        Elrevia.Vcl.SysUtils.Unit.DateTimeToSystemTime(Date, ref FLastChange);
        FDroppedDown = true;
        if (FOnDropDown != null) FOnDropDown(this);
        break;
      case DTN_USERSTRING:
      case DTN_USERSTRINGW:
        NMDTString = Message.NMDateTimeString;
        S = Marshal.PtrToStringAuto(NMDTString.pszUserString);
        // Parsed before the handler runs; text StrToDateTime cannot read leaves the current value
        // in DateTemp and is rejected unless the handler accepts it.
        DateTemp = FDateTime;
        bool Parsed = true;
        try {
          DateTemp = Elrevia.Vcl.SysUtils.Unit.StrToDateTime(S);
        } catch (Exception) {
          Parsed = false;
        }
        // With a handler, its CanModify alone decides acceptance, and whether parsing succeeded is
        // ignored. The handler may also replace DateTemp. In the returned struct, flag 0 accepts
        // and flag 1 rejects.
        if (FOnUserInput != null) {
          CanModify = true;
          FOnUserInput(this, S, ref DateTemp, ref CanModify);
          NMDTString.dwFlags = CanModify ? 0u : 1u;
        } else NMDTString.dwFlags = Parsed ? 0u : 1u;
        // The struct is a copy, so the final value is written back into the message for the native
        // control to read.
        Elrevia.Vcl.SysUtils.Unit.DateTimeToSystemTime(DateTemp, ref NMDTString.st);
        Message.NMDateTimeString = NMDTString;
        break;
      default:
        // Other codes go to DefaultHandler, which takes an object reference. The message is boxed
        // and cast back so that any changes it makes are kept.
        object obj = Message as object;
        DefaultHandler(ref obj);
        Message = obj as TWMNotifyDT;
        break;
    }
  }

  internal void SetFormat(string Value) {
    // Null and empty compare equal here, so switching between them sends nothing to the window.
    if (string.CompareOrdinal(FFormat ?? "", Value ?? "") != 0) {
      FFormat = Value;
      Elrevia.Vcl.CommCtrl.Unit.DateTime_SetFormat(Handle, FFormat);
    }
  }

  /// <summary>
  /// An empty date is only allowed when the checkbox is shown. Otherwise EDateTimeError is thrown;
  /// with the checkbox, the control is unchecked and repainted.
  /// </summary>
  protected internal override void CheckEmptyDate() {
    if (!FShowCheckbox) throw new EDateTimeError(Elrevia.Delphi.System.Unit.ResString(typeof(Elrevia.Vcl.ComStrs.Unit), Elrevia.Vcl.ComStrs.Unit.sNeedAllowNone));
    FChecked = false;
    Invalidate();
  }

  /// <summary>
  /// Builds every style bit from the fields, which is why the setters for mode, format, kind and
  /// checkbox recreate the window.
  /// </summary>
  protected internal override void CreateParams(ref TCreateParams Params) {
    base.CreateParams(ref Params);
    CreateSubClass(ref Params, Elrevia.Vcl.CommCtrl.Unit.DATETIMEPICK_CLASS);
    if (FDateMode == TDTDateMode.dmUpDown) Params.Style = Params.Style | DTS_UPDOWN;
    // Time kind forces up-down time editing and ignores FDateFormat. Date kind looks up the style
    // in DTPFormats by the ordinal of FDateFormat.
    if (FKind == TDateTimeKind.dtkTime) Params.Style = Params.Style | (DTS_UPDOWN | DTS_TIMEFORMAT); else Params.Style = Params.Style | Unit.DTPFormats[(int)FDateFormat];
    TDTCalAlignment a = FCalAlignment;
    // Under right-to-left layout, left and right are swapped. The else belongs to the inner if, so
    // dtaLeft becomes dtaRight and anything else becomes dtaLeft.
    if (UseRightToLeftAlignment()) if (a == TDTCalAlignment.dtaLeft) a = TDTCalAlignment.dtaRight; else a = TDTCalAlignment.dtaLeft;
    if (a == TDTCalAlignment.dtaRight) Params.Style = Params.Style | DTS_RIGHTALIGN;
    if (FParseInput) Params.Style = Params.Style | DTS_APPCANPARSE;
    if (FShowCheckbox) Params.Style = Params.Style | DTS_SHOWNONE;
    // Clears the two lowest class-style bits, the horizontal and vertical redraw flags, so
    // resizing does not force a full repaint.
    Params.WindowClass.style = Params.WindowClass.style & 0xFFFFFFFCu;
  }

  protected internal override void CreateWnd() {
    // The handle must exist before checked state and format can be sent, so these steps follow
    // base.CreateWnd. They reapply state lost when the window is recreated.
    base.CreateWnd();
    SetChecked(FChecked);
    if (FFormat != null && FFormat.Length > 0) Elrevia.Vcl.CommCtrl.Unit.DateTime_SetFormat(Handle, FFormat);
  }

  protected internal virtual void Change() {
    if (FOnChange != null) FOnChange(this);
  }

  protected internal override uint GetCalendarHandle() => Elrevia.Vcl.CommCtrl.Unit.DateTime_GetMonthCal(Handle);

  protected internal override bool MsgSetCalColors(int ColorIndex, TColor ColorValue) {
    bool RetValue = true;
    // Without a handle, success is reported. With one, a return of 0xFFFFFFFF means failure.
    if (HandleAllocated()) RetValue = Elrevia.Vcl.CommCtrl.Unit.DateTime_SetMonthCalColor(Handle, (uint)ColorIndex, (uint)ColorValue) != 0xFFFFFFFF;
    return RetValue;
  }

  /// <summary>
  /// Sends the value with flag 0 (valid). FChanging makes a nested call during the send return true
  /// without sending. With the checkbox shown and the component not loading, Checked follows
  /// whether the send succeeded.
  /// </summary>
  protected internal override bool MsgSetDateTime(_SYSTEMTIME Value) {
    bool RetValue = true;
    if (HandleAllocated() && !FChanging) {
      FChanging = true;
      try {
        RetValue = (int)Elrevia.Vcl.CommCtrl.Unit.DateTime_SetSystemTime(Handle, 0, Value) != 0;
        if (FShowCheckbox && (TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0) FChecked = RetValue;
      } finally {
        // Reset in finally so that an exception from the native call cannot leave sends blocked.
        FChanging = false;
      }
    }
    return RetValue;
  }

  protected internal override bool MsgSetRange(int Flags, _SYSTEMTIME[] SysTime) {
    // The native call works on a copy of the array, not the caller's. Flags of 0 send nothing and
    // report success.
    SysTime = (_SYSTEMTIME[])SysTime.Clone();
    bool RetValue = true;
    if (HandleAllocated() && Flags != 0) RetValue = Elrevia.Vcl.CommCtrl.Unit.DateTime_SetRange(Handle, (uint)Flags, SysTime) != 0;
    return RetValue;
  }

  public TDateTimePicker(Component AOwner) : base(AOwner) {
    FCalExceptionClass = EDateTimeError.aca.bsr;
    FChanging = false;
    // FLastChange starts from the inherited FDateTime, so a close-up before any drop-down still
    // has a date to commit.
    Elrevia.Vcl.SysUtils.Unit.DateTimeToSystemTime(FDateTime, ref FLastChange);
    FShowCheckbox = false;
    FChecked = true;
    // csFixedHeight keeps the height under the control's own management through AdjustHeight.
    // csReflector lets notifications reach CNNotify.
    ControlStyle = ControlStyle | (TControlStyle.csFixedHeight | TControlStyle.csReflector);
    Color = Elrevia.Vcl.Graphics.Unit.clWindow;
    ParentColor = false;
    TabStop = true;
    Width = 186;
    // Must follow the width and colour setup and reads the font current at construction.
    // CMFontChanged repeats it whenever the font changes.
    AdjustHeight();
    FCalAlignment = TDTCalAlignment.dtaLeft;
    FDateFormat = TDTDateFormat.dfShort;
    FDateMode = TDTDateMode.dmComboBox;
    FKind = TDateTimeKind.dtkDate;
    FParseInput = false;
  }

  [Browsable(false)]
  public new TDateTime DateTime { get => base.DateTime; set => base.DateTime = value; }

  [Browsable(false)]
  public bool DroppedDown => FDroppedDown;

  #region Property to Delegate adapters
  public new TAnchors get_Anchors() => base.Anchors;

  public new void set_Anchors(TAnchors Value) => base.Anchors = Value;

  public new bool stored_Anchors() => base.stored_Anchors();

  [Browsable(true)]
  [DefaultValue((short)15)]
  public new TBevelEdges BevelEdges { get => base.BevelEdges; set => base.BevelEdges = value; }

  [Browsable(true)]
  [DefaultValue((short)2)]
  public new TBevelCut BevelInner { get => base.BevelInner; set => base.BevelInner = value; }

  [Browsable(true)]
  [DefaultValue((short)1)]
  public new TBevelCut BevelOuter { get => base.BevelOuter; set => base.BevelOuter = value; }

  [Browsable(true)]
  [DefaultValue((short)0)]
  public new TBevelKind BevelKind { get => base.BevelKind; set => base.BevelKind = value; }

  [Browsable(true)]
  [DefaultValue(1)]
  public new TBevelWidth BevelWidth { get => base.BevelWidth; set => base.BevelWidth = value; }

  public new TBiDiMode get_BiDiMode() => base.BiDiMode;

  public new void set_BiDiMode(TBiDiMode Value) => base.BiDiMode = Value;

  public new bool stored_BiDiMode() => base.stored_BiDiMode();

  [Browsable(true)]
  [DefaultValue((short)0)] // (dtaLeft)
  public new TDTCalAlignment CalAlignment { get => FCalAlignment; set => SetCalAlignment(value); }

  [Browsable(true)]
  public new TMonthCalColors CalColors { get => base.CalColors; set => base.CalColors = value; }

  [Browsable(true)]
  public new TSizeConstraints Constraints { get => base.Constraints; set => base.Constraints = value; }

  [Browsable(true)]
  [TDate]
  public new TDateTime Date { [return: TDate] get => base.Date; [param: TDate] set => base.Date = value; }

  [Browsable(true)]
  public new string Format { get => FFormat; set => SetFormat(value); }

  [Browsable(true)]
  [TTime]
  public new TDateTime Time { [return: TTime] get => GetTime(); [param: TTime] set => SetTime(value); }

  [Browsable(true)]
  [DefaultValue((short)0)]
  public bool ShowCheckbox { get => FShowCheckbox; set => SetShowCheckbox(value); }

  [Browsable(true)]
  [DefaultValue((short)(-1))]
  public bool Checked { get => FChecked; set => SetChecked(value); }

  public new TColor get_Color() => base.Color;

  public new void set_Color(TColor Value) => base.Color = Value;

  /// <summary>
  /// Always reports the colour as stored, so it is written even when it equals the default.
  /// </summary>
  public bool stored_Color() => true;

  [Browsable(true)]
  [DefaultValue((short)0)]
  public new TDTDateFormat DateFormat { get => FDateFormat; set => SetDateFormat(value); }

  [Browsable(true)]
  [DefaultValue((short)0)]
  public new TDTDateMode DateMode { get => FDateMode; set => SetDateMode(value); }

  [Browsable(true)]
  [DefaultValue((short)(-12))]
  public new TCursor DragCursor { get => base.DragCursor; set => base.DragCursor = value; }

  [Browsable(true)]
  [DefaultValue((short)0)]
  public new TDragKind DragKind { get => base.DragKind; set => base.DragKind = value; }

  [Browsable(true)]
  [DefaultValue((short)0)]
  public new TDragMode DragMode { get => base.DragMode; set => base.DragMode = value; }

  public new bool get_Enabled() => base.Enabled;

  public new void set_Enabled(bool Value) => base.Enabled = Value;

  public new bool stored_Enabled() => base.stored_Enabled();

  public new TFont get_Font() => base.Font;

  public new void set_Font(TFont Value) => base.Font = Value;

  public new bool stored_Font() => base.stored_Font();

  [Browsable(true)]
  [DefaultValue((short)3)]
  public new TImeMode ImeMode { get => base.ImeMode; set => base.ImeMode = value; }

  [Browsable(true)]
  [TImeName]
  public new string ImeName { [return: TImeName] get => base.ImeName; [param: TImeName] set => base.ImeName = value; }

  [Browsable(true)]
  [DefaultValue((short)0)] // (dtkDate)
  public new TDateTimeKind Kind { get => FKind; set => SetKind(value); }

  [return: TDate]
  public new TDateTime get_MaxDate() => base.MaxDate;

  public new void set_MaxDate([TDate] TDateTime Value) => base.MaxDate = Value;

  public new bool stored_MaxDate() => base.stored_MaxDate();

  [return: TDate]
  public new TDateTime get_MinDate() => base.MinDate;

  public new void set_MinDate([TDate] TDateTime Value) => base.MinDate = Value;

  public new bool stored_MinDate() => base.stored_MinDate();

  [Browsable(true)]
  [DefaultValue((short)0)]
  public bool ParseInput { get => FParseInput; set => SetParseInput(value); }

  [Browsable(true)]
  [DefaultValue((short)(-1))]
  public bool ParentBiDiMode { get => base.ParentBiDiMode; set => base.ParentBiDiMode = value; }

  [Browsable(true)]
  [DefaultValue((short)0)]
  public bool ParentColor { get => base.ParentColor; set => base.ParentColor = value; }

  [Browsable(true)]
  [DefaultValue((short)(-1))]
  public bool ParentFont { get => base.ParentFont; set => base.ParentFont = value; }

  [Browsable(true)]
  [DefaultValue((short)(-1))]
  public bool ParentShowHint { get => base.ParentShowHint; set => base.ParentShowHint = value; }

  [Browsable(true)]
  public new TPopupMenu PopupMenu { get => base.PopupMenu; set => base.PopupMenu = value; }

  public new bool get_ShowHint() => base.ShowHint;

  public new void set_ShowHint(bool Value) => base.ShowHint = Value;

  public new bool stored_ShowHint() => base.stored_ShowHint();

  [Browsable(true)]
  [DefaultValue((short)(-1))]
  public TTabOrder TabOrder { get => base.TabOrder; set => base.TabOrder = value; }

  [Browsable(true)]
  [DefaultValue((short)(-1))]
  public bool TabStop { get => base.TabStop; set => base.TabStop = value; }

  public new bool get_Visible() => base.Visible;

  public new void set_Visible(bool Value) => base.Visible = Value;

  public new bool stored_Visible() => base.stored_Visible();

  /// <summary>
  /// Inherited event adapters lock on the instance. Synchronized instance methods lock on this, so
  /// they share one lock with the lock(this) setters.
  /// </summary>
  [MethodImpl(MethodImplOptions.Synchronized)]
  public new TNotifyEvent get_OnClick() => base.get_OnClick();

  public new void set_OnClick(TNotifyEvent Value) {
    lock (this) base.set_OnClick(Value);
  }

  public new bool stored_OnClick() {
    lock (this) {
      return base.stored_OnClick();
    }
  }

  public new event TNotifyEvent OnClick {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add {
      base.OnClick += value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove {
      base.OnClick -= value;
    }
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  public TNotifyEvent get_OnCloseUp() => FOnCloseUp;

  public void set_OnCloseUp(TNotifyEvent Value) {
    lock (this) FOnCloseUp = Value;
  }

  /// <summary>
  /// OnCloseUp, OnChange, OnDropDown and OnUserInput keep a single handler. Add replaces any
  /// earlier handler instead of combining, and remove clears the slot only when given the same
  /// delegate that is stored.
  /// </summary>
  public event TNotifyEvent OnCloseUp {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add {
      set_OnCloseUp(value);
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove {
      if (get_OnCloseUp() == value) set_OnCloseUp(null);
    }
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  public TNotifyEvent get_OnChange() => FOnChange;

  public void set_OnChange(TNotifyEvent Value) {
    lock (this) FOnChange = Value;
  }

  public event TNotifyEvent OnChange {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add {
      set_OnChange(value);
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove {
      if (get_OnChange() == value) set_OnChange(null);
    }
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  public new TContextPopupEvent get_OnContextPopup() => base.get_OnContextPopup();

  public new void set_OnContextPopup(TContextPopupEvent Value) {
    lock (this) base.set_OnContextPopup(Value);
  }

  public new event TContextPopupEvent OnContextPopup {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add {
      base.OnContextPopup += value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove {
      base.OnContextPopup -= value;
    }
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  public TNotifyEvent get_OnDropDown() => FOnDropDown;

  public void set_OnDropDown(TNotifyEvent Value) {
    lock (this) FOnDropDown = Value;
  }

  public event TNotifyEvent OnDropDown {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add {
      set_OnDropDown(value);
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove {
      if (get_OnDropDown() == value) set_OnDropDown(null);
    }
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  public new TNotifyEvent get_OnDblClick() => base.get_OnDblClick();

  public new void set_OnDblClick(TNotifyEvent Value) {
    lock (this) base.set_OnDblClick(Value);
  }

  public new event TNotifyEvent OnDblClick {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add {
      base.OnDblClick += value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove {
      base.OnDblClick -= value;
    }
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  public new TDragDropEvent get_OnDragDrop() => base.get_OnDragDrop();

  public new void set_OnDragDrop(TDragDropEvent Value) {
    lock (this) base.set_OnDragDrop(Value);
  }

  public new event TDragDropEvent OnDragDrop {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add {
      base.OnDragDrop += value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove {
      base.OnDragDrop -= value;
    }
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  public new TDragOverEvent get_OnDragOver() => base.get_OnDragOver();

  public new void set_OnDragOver(TDragOverEvent Value) {
    lock (this) base.set_OnDragOver(Value);
  }

  public new event TDragOverEvent OnDragOver {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add {
      base.OnDragOver += value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove {
      base.OnDragOver -= value;
    }
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  public new TEndDragEvent get_OnEndDock() => base.get_OnEndDock();

  public new void set_OnEndDock(TEndDragEvent Value) {
    lock (this) base.set_OnEndDock(Value);
  }

  public new event TEndDragEvent OnEndDock {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add {
      base.OnEndDock += value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove {
      base.OnEndDock -= value;
    }
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  public new TEndDragEvent get_OnEndDrag() => base.get_OnEndDrag();

  public new void set_OnEndDrag(TEndDragEvent Value) {
    lock (this) base.set_OnEndDrag(Value);
  }

  public new event TEndDragEvent OnEndDrag {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add {
      base.OnEndDrag += value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove {
      base.OnEndDrag -= value;
    }
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  public new TNotifyEvent get_OnEnter() => base.get_OnEnter();

  public new void set_OnEnter(TNotifyEvent Value) {
    lock (this) base.set_OnEnter(Value);
  }

  public new event TNotifyEvent OnEnter {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add {
      base.OnEnter += value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove {
      base.OnEnter -= value;
    }
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  public new TNotifyEvent get_OnExit() => base.get_OnExit();

  public new void set_OnExit(TNotifyEvent Value) {
    lock (this) base.set_OnExit(Value);
  }

  public new event TNotifyEvent OnExit {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add {
      base.OnExit += value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove {
      base.OnExit -= value;
    }
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  public new TKeyEvent get_OnKeyDown() => base.get_OnKeyDown();

  public new void set_OnKeyDown(TKeyEvent Value) {
    lock (this) base.set_OnKeyDown(Value);
  }

  public new event TKeyEvent OnKeyDown {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add {
      base.OnKeyDown += value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove {
      base.OnKeyDown -= value;
    }
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  public new TKeyPressEvent get_OnKeyPress() => base.get_OnKeyPress();

  public new void set_OnKeyPress(TKeyPressEvent Value) {
    lock (this) base.set_OnKeyPress(Value);
  }

  public new event TKeyPressEvent OnKeyPress {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add {
      base.OnKeyPress += value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove {
      base.OnKeyPress -= value;
    }
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  public new TKeyEvent get_OnKeyUp() => base.get_OnKeyUp();

  public new void set_OnKeyUp(TKeyEvent Value) {
    lock (this) base.set_OnKeyUp(Value);
  }

  public new event TKeyEvent OnKeyUp {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add {
      base.OnKeyUp += value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove {
      base.OnKeyUp -= value;
    }
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  public new TStartDockEvent get_OnStartDock() => base.get_OnStartDock();

  public new void set_OnStartDock(TStartDockEvent Value) {
    lock (this) base.set_OnStartDock(Value);
  }

  public new event TStartDockEvent OnStartDock {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add {
      base.OnStartDock += value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove {
      base.OnStartDock -= value;
    }
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  public new TStartDragEvent get_OnStartDrag() => base.get_OnStartDrag();

  public new void set_OnStartDrag(TStartDragEvent Value) {
    lock (this) base.set_OnStartDrag(Value);
  }

  public new event TStartDragEvent OnStartDrag {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add {
      base.OnStartDrag += value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove {
      base.OnStartDrag -= value;
    }
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  public TDTParseInputEvent get_OnUserInput() => FOnUserInput;

  public void set_OnUserInput(TDTParseInputEvent Value) {
    lock (this) FOnUserInput = Value;
  }

  public event TDTParseInputEvent OnUserInput {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add {
      set_OnUserInput(value);
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove {
      if (get_OnUserInput() == value) set_OnUserInput(null);
    }
  }
  #endregion Property to Delegate adapters

  /// <summary>
  /// Forces the static initialisation of Unit, which holds tables such as DTPFormats, before this
  /// type is used.
  /// </summary>
  static TDateTimePicker() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);

  [CLSCompliant(false)]
  [ComVisible(false)]
  public class acb : TCommonCalendar.MetaTCommonCalendar {
    public static TDateTimePicker.acb bss;

    public acb() {
      FInstanceTypeHandle = typeof(TDateTimePicker).TypeHandle;
      FClassParent = TCommonCalendar.MetaTCommonCalendar.Instance;
    }

    /// <summary>
    /// Creates the singleton bss and then runs TDateTimePicker's static constructor, which in turn
    /// initialises Unit.
    /// </summary>
    static acb() {
      bss = new TDateTimePicker.acb();
      RuntimeHelpers.RunClassConstructor(typeof(TDateTimePicker).TypeHandle);
    }

    public override object __n44d8890f883820620ec58307(Component AOwner) => new TDateTimePicker(AOwner);
  }
}

}
