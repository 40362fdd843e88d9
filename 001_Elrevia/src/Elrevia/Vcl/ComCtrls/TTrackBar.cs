/*
 * Wraps the common-control trackbar window as a component whose settings live in F-prefixed
 * fields. Setters store the new value and, when a window handle exists, push it to the control
 * with a trackbar message. Settings that exist only as window styles, such as orientation, tick
 * style, tick marks, slider visibility and a range span crossing 10000, instead recreate the
 * window. CreateParams rebuilds the styles from the fields and CreateWnd sends the stored values
 * to each new handle. User scrolling arrives as CN_HSCROLL/CN_VSCROLL, whose handlers read the
 * position back and raise OnChange, while themed painting is adjusted through erase and
 * custom-draw handlers.
 */
#pragma warning disable 109

namespace Elrevia.Vcl.ComCtrls
{
  using Elrevia.Delphi.System;
  using Elrevia.Delphi;
  using Elrevia.Vcl.Classes;
  using Elrevia.Vcl.Controls;
  using Elrevia.Vcl.Types;
  using Elrevia.Vcl.Windows;
  using System;
  using System.Runtime.InteropServices;

/// <summary>
/// Trackbar control component. While no handle exists the fields below are the only copy of the
/// settings, so every setter must keep them current for CreateWnd to send later.
/// </summary>
public class TTrackBar : TWinControl
  {
    /// <summary>
    /// Message, style and notification codes used with the native trackbar window. They are
    /// referred to by name throughout the class.
    /// </summary>
    private const uint TBM_GETPOS = 1024;
    private const uint TBM_SETTIC = 1028;
    private const uint TBM_SETPOS = 1029;
    private const uint TBM_SETRANGEMIN = 1031;
    private const uint TBM_SETRANGEMAX = 1032;
    private const uint TBM_SETSEL = 1034;
    private const uint TBM_CLEARSEL = 1043;
    private const uint TBM_SETTICFREQ = 1044;
    private const uint TBM_SETPAGESIZE = 1045;
    private const uint TBM_SETLINESIZE = 1047;
    private const uint TBM_GETTHUMBRECT = 1049;
    private const uint TBM_SETTHUMBLENGTH = 1051;
    private const uint TBM_GETTHUMBLENGTH = 1052;
    private const uint WM_QUERYUISTATE = 297;
    private const int UISF_HIDEFOCUS = 1;
    private const int CN_HSCROLL = 48404;
    private const int CN_VSCROLL = 48405;
    private const int CN_NOTIFY = 48206;
    private const int WM_ERASEBKGND = 20;
    private const int NM_CUSTOMDRAW = -12;
    private const int CDDS_PREPAINT = 1;
    private const int CDDS_ITEMPREPAINT = 65537;
    private const int CDRF_DODEFAULT = 0;
    private const int CDRF_NOTIFYITEMDRAW = 32;
    private const int TBCD_TICS = 1;
    private const int TBCD_CHANNEL = 3;
    private const int ICC_BAR_CLASSES = 4;
    /// <summary>
    /// Window class name passed to CreateSubClass in CreateParams.
    /// </summary>
    private const string TRACKBAR_CLASS = "msctls_trackbar32";
    private const uint TBS_ENABLESELRANGE = 32;
    private const uint TBS_FIXEDLENGTH = 64;
    private const uint TBS_NOTHUMB = 128;
    private const uint CS_VREDRAW = 1;
    private const uint CS_HREDRAW = 2;
    private const uint CS_DBLCLKS = 8;

    /// <summary>
    /// Orientation, tick marks, tick style and slider visibility reach the control only as window
    /// styles, so changing any of them goes through RecreateWnd.
    /// </summary>
    internal TTrackBarOrientation FOrientation;
    internal TTickMark FTickMarks;
    internal TTickStyle FTickStyle;
    internal int FLineSize;
    internal int FPageSize;
    internal int FThumbLength;
    internal bool FSliderVisible;
    /// <summary>
    /// FMin &lt;= FMax always holds: SetParams throws when asked for an inverted range, and
    /// SetMin/SetMax ignore values that would invert it.
    /// </summary>
    internal int FMin;
    internal int FMax;
    internal int FFrequency;
    /// <summary>
    /// Kept inside [FMin, FMax] by SetParams. The scroll handlers overwrite it with the control's
    /// own position after user input.
    /// </summary>
    internal int FPosition;
    /// <summary>
    /// When FSelStart and FSelEnd are both 0, UpdateSelection clears the selection instead of
    /// setting one.
    /// </summary>
    internal int FSelStart;
    internal int FSelEnd;
    /// <summary>
    /// Single handler, not a multicast list. The OnChange event accessors replace it rather than
    /// combine.
    /// </summary>
    internal TNotifyEvent FOnChange;

    /// <summary>
    /// With a handle, asks the control for its current thumb length, so the result is what the
    /// window holds rather than the last stored value. Without a handle, returns FThumbLength.
    /// </summary>
    internal int GetThumbLength()
    {
      if (HandleAllocated())
        return Unit.SendMessage(Handle, TBM_GETTHUMBLENGTH, 0, 0);
      else
        return FThumbLength;
    }

    internal void SetOrientation(TTrackBarOrientation Value)
    {
      if (Value != FOrientation)
      {
        FOrientation = Value;
        // Swaps width and height so the control turns on its side, for example 150x45 horizontal
        // becomes 45x150 vertical. This is skipped while loading or updating, so bounds being read
        // in at that time are not swapped.
        if ((TComponentHelper.get_ComponentState(this) & (TComponentState.csLoading | TComponentState.csUpdating)) == 0)
        {
          SetBounds(Left, Top, Height, Width);
        }

        // Orientation is a creation style chosen in CreateParams, so only a new window shows it.
        RecreateWnd();
      }
    }

    /// <summary>
    /// Central setter for position and range, used by SetPosition, SetMin and SetMax. It validates
    /// the range, clamps the position, recreates the window when the span crosses 10000, sends only
    /// the values that changed, and raises Changed only when the position changes.
    /// </summary>
    internal void SetParams(int APosition, int AMin, int AMax)
    {
      if (AMax < AMin)
      {
        // An inverted range is rejected with EInvalidOperation. The message is the out-of-range
        // resource string formatted with the class name.
        throw EInvalidOperation.CreateFmt(EInvalidOperation.np.bog, Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SPropertyOutOfRange"), new object[]
        {
          TControl.ClassName(Elrevia.Delphi.System.Unit.ClassOf(this) as TTrackBarClass)
        });
      }

      // Clamps the position into the new range. With 0..10, a requested 15 becomes 10 and -3
      // becomes 0.
      if (APosition < AMin)
        APosition = AMin;
      if (APosition > AMax)
        APosition = AMax;
      // CreateParams picks the tick-style table row by whether the span exceeds 10000, so crossing
      // that threshold in either direction needs a new window. For example, going from 0..10 to
      // 0..20000 recreates the window, while 0..10 to 0..500 does not. FMin and FMax are stored
      // first so the new window is built with the new range, and the comparisons below then find
      // nothing more to send.
      if ((AMax - AMin > 10000) != (FMax - FMin > 10000))
      {
        FMin = AMin;
        FMax = AMax;
        RecreateWnd();
      }

      if (FMin != AMin)
      {
        FMin = AMin;
        // wParam 1 asks the control to redraw after the range change.
        if (HandleAllocated())
          Unit.SendMessage(Handle, TBM_SETRANGEMIN, 1, AMin);
      }

      if (FMax != AMax)
      {
        FMax = AMax;
        if (HandleAllocated())
          Unit.SendMessage(Handle, TBM_SETRANGEMAX, 1, AMax);
      }

      // Clamping can change the position even when the caller passed the old one. With position 8,
      // calling SetMax(5) stores 5, sends it and raises OnChange.
      if (FPosition != APosition)
      {
        FPosition = APosition;
        if (HandleAllocated())
          Unit.SendMessage(Handle, TBM_SETPOS, 1, APosition);
        Changed();
      }
    }

    /// <summary>
    /// Keeps the current range and lets SetParams clamp the value.
    /// </summary>
    internal void SetPosition(int Value)
    {
      SetParams(Value, FMin, FMax);
    }

    /// <summary>
    /// A Min above the current Max is silently ignored rather than raising an error. To move a
    /// range from 0..10 to 20..30, set Max first and then Min; the other order drops the Min.
    /// </summary>
    internal void SetMin(int Value)
    {
      if (Value <= FMax)
        SetParams(FPosition, Value, FMax);
    }

    /// <summary>
    /// A Max below the current Min is silently ignored. Shrinking to a range below the current one
    /// needs Min set first.
    /// </summary>
    internal void SetMax(int Value)
    {
      if (Value >= FMin)
        SetParams(FPosition, FMin, Value);
    }

    internal void SetFrequency(int Value)
    {
      if (Value != FFrequency)
      {
        FFrequency = Value;
        // Unlike the other setters, TBM_SETTICFREQ takes the frequency in wParam, with lParam
        // fixed at 1.
        if (HandleAllocated())
          Unit.SendMessage(Handle, TBM_SETTICFREQ, FFrequency, 1);
      }
    }

    internal void SetTickStyle(TTickStyle Value)
    {
      if (Value != FTickStyle)
      {
        FTickStyle = Value;
        // Tick style is chosen through CreateParams' style tables, so only a new window picks it
        // up.
        RecreateWnd();
      }
    }

    internal void SetTickMarks(TTickMark Value)
    {
      if (Value != FTickMarks)
      {
        FTickMarks = Value;
        RecreateWnd();
      }
    }

    internal void SetLineSize(int Value)
    {
      if (Value != FLineSize)
      {
        FLineSize = Value;
        if (HandleAllocated())
          Unit.SendMessage(Handle, TBM_SETLINESIZE, 0, FLineSize);
      }
    }

    internal void SetPageSize(int Value)
    {
      if (Value != FPageSize)
      {
        FPageSize = Value;
        if (HandleAllocated())
          Unit.SendMessage(Handle, TBM_SETPAGESIZE, 0, FPageSize);
      }
    }

    internal void SetThumbLength(int Value)
    {
      if (Value != FThumbLength)
      {
        FThumbLength = Value;
        // The length travels in wParam. It takes effect because CreateParams always adds
        // TBS_FIXEDLENGTH.
        if (HandleAllocated())
          Unit.SendMessage(Handle, TBM_SETTHUMBLENGTH, Value, 0);
      }
    }

    internal void SetSliderVisible(bool Value)
    {
      if (FSliderVisible != Value)
      {
        FSliderVisible = Value;
        // Hiding the slider is the TBS_NOTHUMB creation style, which needs a new window.
        RecreateWnd();
      }
    }

    internal void SetSelStart(int Value)
    {
      if (Value != FSelStart)
      {
        FSelStart = Value;
        UpdateSelection();
      }
    }

    internal void SetSelEnd(int Value)
    {
      if (Value != FSelEnd)
      {
        FSelEnd = Value;
        UpdateSelection();
      }
    }

    /// <summary>
    /// Sends the stored selection to the control, or does nothing without a handle. CreateWnd calls
    /// it so a new window gets the selection too.
    /// </summary>
    internal void UpdateSelection()
    {
      if (HandleAllocated())
      {
        // 0..0 is treated as "no selection", so a zero-width selection at 0 cannot be shown.
        if (FSelStart == 0 && FSelEnd == 0)
          Unit.SendMessage(Handle, TBM_CLEARSEL, 1, 0);
        else
          Unit.SendMessage(Handle, TBM_SETSEL, 1, Elrevia.Vcl.Windows.Unit.MakeLong((ushort)FSelStart, (ushort)FSelEnd));
      }
    }

    /// <summary>
    /// Handles a horizontal scroll notified by the control. The default handler runs first, and
    /// then the position is read back from the window.
    /// </summary>
    [MessageMethod(CN_HSCROLL)]
    public virtual void CNHScroll(ref Elrevia.Vcl.Messages.TWMScroll Message)
    {
      // DefaultHandler takes an object by reference, so the message is passed as an object and
      // cast back to pick up whatever the handler left in it.
      object Msg = Message;
      DefaultHandler(ref Msg);
      Message = Msg as Elrevia.Vcl.Messages.TWMScroll;
      // Writes FPosition directly instead of going through SetParams, so nothing is sent back to a
      // control that already holds this position.
      FPosition = Unit.SendMessage(Handle, TBM_GETPOS, 0, 0);
      // Raised on every scroll notification, even when the position read back equals the previous
      // one.
      Changed();
      Message.Result = 0;
    }

    /// <summary>
    /// With themes enabled, custom-draws the tick and channel items so the parent's background
    /// shows through. For any notification other than NM_CUSTOMDRAW it returns without default
    /// handling and leaves Result as it was. Without themes, the message goes to the default
    /// handler.
    /// </summary>
    [MessageMethod(CN_NOTIFY)]
    public virtual void CNNotify(ref Elrevia.Vcl.CommCtrl.TWMNotifyTRB Message)
    {
      if (Elrevia.Vcl.Themes.Unit.ThemeServices().ThemesEnabled)
      {
        Elrevia.Vcl.CommCtrl.tagNMCUSTOMDRAWINFO NMCustomDraw;
        TRect R = default(TRect);
        uint tRgn;
        switch (Message.NMHdr.code)
        {
          case NM_CUSTOMDRAW:
            NMCustomDraw = Message.NMCustomDraw;
            switch (NMCustomDraw.dwDrawStage)
            {
              // Returning CDRF_NOTIFYITEMDRAW at the pre-paint stage makes the control send an
              // item pre-paint notification for each part, which the next case handles.
              case CDDS_PREPAINT:
                Message.Result = CDRF_NOTIFYITEMDRAW;
                return;
              case CDDS_ITEMPREPAINT:
                switch (NMCustomDraw.dwItemSpec)
                {
                  // Tick area: paints the parent background over the client rectangle before the
                  // control draws its ticks. When focused with focus cues shown, the rectangle is
                  // inset by 1 so the outer one-pixel ring is not painted over.
                  case TBCD_TICS:
                    R = ClientRect;
                    if (Focused() && (Perform(WM_QUERYUISTATE, 0, 0) & UISF_HIDEFOCUS) == 0)
                    {
                      Elrevia.Vcl.Windows.Unit.InflateRect(ref R, -1, -1);
                    }

                    Elrevia.Vcl.Themes.Unit.ThemeServices().DrawParentBackground(Handle, NMCustomDraw.hdc, IntPtr.Zero, false, R);
                    break;
                  // Channel item: starts from the thumb rectangle and stretches it along the
                  // orientation axis to the client edges, minus 1 pixel each side when focused.
                  // The DC is clipped to that band and the parent background is painted inside it.
                  // This yields a full-length strip as thick as the thumb.
                  case TBCD_CHANNEL:
                    object RectObj = R;
                    Elrevia.Vcl.Messages.Unit.SendGetStructMessage(Handle, TBM_GETTHUMBRECT, 0, ref RectObj, false);
                    R = (TRect)RectObj;
                    int xborder = 0;
                    if (Focused())
                      xborder = xborder + 1;
                    if (Orientation == TTrackBarOrientation.trHorizontal)
                    {
                      R.Left = ClientRect.Left + xborder;
                      R.Right = ClientRect.Right - xborder;
                    }
                    else
                    {
                      R.Top = ClientRect.Top + xborder;
                      R.Bottom = ClientRect.Bottom - xborder;
                    }

                    // The region is deleted right after selection because SelectClipRgn keeps its
                    // own copy. Passing 0 afterwards removes the clip so later drawing on this DC
                    // is not confined to the band.
                    tRgn = Elrevia.Vcl.Windows.Unit.CreateRectRgn(R.Left, R.Top, R.Right, R.Bottom);
                    Elrevia.Vcl.Windows.Unit.SelectClipRgn(NMCustomDraw.hdc, tRgn);
                    Elrevia.Vcl.TThemedElementDetails Details = Elrevia.Vcl.Themes.Unit.ThemeServices().GetElementDetails(Elrevia.Vcl.TThemedTrackBar.ttbThumbTics);
                    Elrevia.Vcl.Themes.Unit.ThemeServices().DrawParentBackground(Handle, NMCustomDraw.hdc, Details, false);
                    Elrevia.Vcl.Windows.Unit.DeleteObject(tRgn);
                    Elrevia.Vcl.Windows.Unit.SelectClipRgn(NMCustomDraw.hdc, 0u);
                    break;
                }

                // After its own background painting, each item pre-paint returns CDRF_DODEFAULT so
                // the control still draws the item itself on top.
                Message.Result = CDRF_DODEFAULT;
                return;
              default:
                Message.Result = CDRF_DODEFAULT;
                return;
            }

          default:
            return;
        }
      }
      else
      {
        // Unthemed: same pass-through-as-object pattern as the scroll handlers, with no custom
        // drawing.
        object Msg = Message;
        DefaultHandler(ref Msg);
        Message = Msg as Elrevia.Vcl.CommCtrl.TWMNotifyTRB;
      }
    }

    [MessageMethod(CN_VSCROLL)]
    public virtual void CNVScroll(ref Elrevia.Vcl.Messages.TWMScroll Message)
    {
      object Msg = Message;
      DefaultHandler(ref Msg);
      Message = Msg as Elrevia.Vcl.Messages.TWMScroll;
      FPosition = Unit.SendMessage(Handle, TBM_GETPOS, 0, 0);
      Changed();
      Message.Result = 0;
    }

    /// <summary>
    /// Under themes, erases by painting the parent background, inset by 1 when a focus rectangle is
    /// shown, as in the tick case of CNNotify. Result 1 reports the background as erased. Otherwise
    /// the inherited erase runs.
    /// </summary>
    [MessageMethod(WM_ERASEBKGND)]
    public virtual void WMEraseBkGnd(ref Elrevia.Vcl.Messages.TWMEraseBkgnd Message)
    {
      if (Elrevia.Vcl.Themes.Unit.ThemeServices().ThemesEnabled)
      {
        TRect R = ClientRect;
        if (Focused() && (Perform(WM_QUERYUISTATE, 0, 0) & UISF_HIDEFOCUS) == 0)
        {
          Elrevia.Vcl.Windows.Unit.InflateRect(ref R, -1, -1);
        }

        Elrevia.Vcl.Themes.Unit.ThemeServices().DrawParentBackground(Handle, Message.DC, IntPtr.Zero, false, R);
        Message.Result = 1;
      }
      else
      {
        base.WMEraseBkgnd(ref Message);
      }
    }

    /// <summary>
    /// Builds the creation parameters from the stored fields. Any setter whose value appears here
    /// must call RecreateWnd for a change to show.
    /// </summary>
    protected internal override void CreateParams(ref TCreateParams Params)
    {
      // Registers the bar control classes before CreateSubClass looks up the trackbar window
      // class.
      Unit.InitCommonControl(ICC_BAR_CLASSES);
      base.CreateParams(ref Params);
      CreateSubClass(ref Params, TRACKBAR_CLASS);
      // Combines entries from the style tables in Unit: orientation, tick style and tick marks.
      // The tick-style row is 1 when the span exceeds 10000, so 0..20000 uses row 1 and 0..10 uses
      // row 0. TBS_FIXEDLENGTH lets TBM_SETTHUMBLENGTH apply, and TBS_ENABLESELRANGE lets the
      // selection from UpdateSelection show.
      Params.Style = Params.Style | Unit.TrackBarOrientationStyle[(int)FOrientation] | Unit.TrackBarTickStyles[FMax - FMin > 10000 ? 1 : 0, (int)FTickStyle] | Unit.TrackBarTickMarks[(int)FTickMarks] | TBS_FIXEDLENGTH | TBS_ENABLESELRANGE;
      // Drops the horizontal and vertical redraw class styles and adds double-click messages at
      // the class level.
      Params.WindowClass.style = Params.WindowClass.style & ~(CS_HREDRAW | CS_VREDRAW) | CS_DBLCLKS;
      if (!FSliderVisible)
        Params.Style = Params.Style | TBS_NOTHUMB;
    }

    /// <summary>
    /// After the base class creates the window, sends the stored values to the new handle. Without
    /// this, a recreated window (after an orientation or tick-style change, for example) would come
    /// up with the control's defaults.
    /// </summary>
    protected internal override void CreateWnd()
    {
      base.CreateWnd();
      if (HandleAllocated())
      {
        Unit.SendMessage(Handle, TBM_SETTHUMBLENGTH, FThumbLength, 0);
        Unit.SendMessage(Handle, TBM_SETLINESIZE, 0, FLineSize);
        Unit.SendMessage(Handle, TBM_SETPAGESIZE, 0, FPageSize);
        // The range goes in before the selection and position, so those are placed against the
        // stored range. The range messages use wParam 0, and only TBM_SETPOS asks for a redraw.
        Unit.SendMessage(Handle, TBM_SETRANGEMIN, 0, FMin);
        Unit.SendMessage(Handle, TBM_SETRANGEMAX, 0, FMax);
        UpdateSelection();
        Unit.SendMessage(Handle, TBM_SETPOS, 1, FPosition);
        Unit.SendMessage(Handle, TBM_SETTICFREQ, FFrequency, 1);
      }
    }

    protected internal override void DestroyWnd()
    {
      base.DestroyWnd();
    }

    /// <summary>
    /// Raises OnChange. It is called from SetParams when the position changes and from both scroll
    /// handlers.
    /// </summary>
    protected internal virtual void Changed()
    {
      if (FOnChange != null)
        FOnChange(this);
    }

    /// <summary>
    /// Runs the type initializer of Unit first, so the style tables CreateParams indexes are set up
    /// before any trackbar is built.
    /// </summary>
    static TTrackBar()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }

    /// <summary>
    /// Sets the fields directly rather than through the setters. No handle exists yet and no
    /// OnChange should fire. The values match the DefaultValue attributes on the properties, for
    /// example Max 10, PageSize 2 and ThumbLength 20.
    /// </summary>
    public TTrackBar(System.ComponentModel.Component AOwner) : base(AOwner)
    {
      Width = 150;
      Height = 45;
      TabStop = true;
      FMin = 0;
      FMax = 10;
      FPosition = 0;
      FLineSize = 1;
      FPageSize = 2;
      FFrequency = 1;
      FSelStart = 0;
      FSelEnd = 0;
      FThumbLength = 20;
      FTickMarks = TTickMark.tmBottomRight;
      FTickStyle = TTickStyle.tsAuto;
      FOrientation = TTrackBarOrientation.trHorizontal;
      // Double clicks are removed from the control style.
      ControlStyle = ControlStyle & ~TControlStyle.csDoubleClicks;
      FSliderVisible = true;
    }

    /// <summary>
    /// Adds a tick mark at Value on the live window only. The tick is not stored, so it is lost on
    /// any window recreation, and the call does nothing without a handle.
    /// </summary>
    public void SetTick(int Value)
    {
      if (HandleAllocated())
        Unit.SendMessage(Handle, TBM_SETTIC, 0, Value);
    }

    /// <summary>
    /// The properties from here to Visible re-declare members to publish them with designer
    /// attributes. Those that forward to base add no behavior, and the stored_ methods forward the
    /// base rules for whether a value is saved.
    /// </summary>
    [System.ComponentModel.DefaultValueAttribute((short)(sbyte)TAlign.alNone), System.ComponentModel.BrowsableAttribute(true)]
    public TAlign Align
    {
      get
      {
        return base.Align;
      }

      set
      {
        base.Align = value;
      }
    }

    public TAnchors Anchors
    {
      get
      {
        return base.Anchors;
      }

      set
      {
        base.Anchors = value;
      }
    }

    public bool stored_Anchors()
    {
      return base.stored_Anchors();
    }

    [System.ComponentModel.DefaultValueAttribute(0), System.ComponentModel.BrowsableAttribute(true)]
    public TBorderWidth BorderWidth
    {
      get
      {
        return base.BorderWidth;
      }

      set
      {
        base.BorderWidth = value;
      }
    }

    public bool Ctl3D
    {
      get
      {
        return base.Ctl3D;
      }

      set
      {
        base.Ctl3D = value;
      }
    }

    public bool stored_Ctl3D()
    {
      return base.stored_Ctl3D();
    }

    [System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute((short)(-12))]
    public TCursor DragCursor
    {
      get
      {
        return base.DragCursor;
      }

      set
      {
        base.DragCursor = value;
      }
    }

    [System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute((short)(sbyte)TDragKind.dkDrag)]
    public TDragKind DragKind
    {
      get
      {
        return base.DragKind;
      }

      set
      {
        base.DragKind = value;
      }
    }

    [System.ComponentModel.DefaultValueAttribute((short)(sbyte)TDragMode.dmManual), System.ComponentModel.BrowsableAttribute(true)]
    public TDragMode DragMode
    {
      get
      {
        return base.DragMode;
      }

      set
      {
        base.DragMode = value;
      }
    }

    public bool Enabled
    {
      get
      {
        return base.Enabled;
      }

      set
      {
        base.Enabled = value;
      }
    }

    public bool stored_Enabled()
    {
      return base.stored_Enabled();
    }

    [System.ComponentModel.BrowsableAttribute(true)]
    public TSizeConstraints Constraints
    {
      get
      {
        return base.Constraints;
      }

      [param: In]
      set
      {
        base.Constraints = value;
      }
    }

    [System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute(1)]
    public int LineSize
    {
      get
      {
        return FLineSize;
      }

      set
      {
        SetLineSize(value);
      }
    }

    /// <summary>
    /// Values below Min are ignored by SetMax. A lower Max can clamp Position and raise OnChange.
    /// </summary>
    [System.ComponentModel.DefaultValueAttribute(10), System.ComponentModel.BrowsableAttribute(true)]
    public int Max
    {
      get
      {
        return FMax;
      }

      set
      {
        SetMax(value);
      }
    }

    /// <summary>
    /// Values above Max are ignored by SetMin.
    /// </summary>
    [System.ComponentModel.DefaultValueAttribute(0), System.ComponentModel.BrowsableAttribute(true)]
    public int Min
    {
      get
      {
        return FMin;
      }

      set
      {
        SetMin(value);
      }
    }

    /// <summary>
    /// Changing it swaps Width and Height (unless loading or updating) and recreates the window.
    /// </summary>
    [System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute((short)(sbyte)TTrackBarOrientation.trHorizontal)]
    public TTrackBarOrientation Orientation
    {
      get
      {
        return FOrientation;
      }

      set
      {
        SetOrientation(value);
      }
    }

    [System.ComponentModel.DefaultValueAttribute((short)-1), System.ComponentModel.BrowsableAttribute(true)]
    public bool ParentCtl3D
    {
      get
      {
        return base.ParentCtl3D;
      }

      set
      {
        base.ParentCtl3D = value;
      }
    }

    [System.ComponentModel.DefaultValueAttribute((short)-1), System.ComponentModel.BrowsableAttribute(true)]
    public bool ParentShowHint
    {
      get
      {
        return base.ParentShowHint;
      }

      set
      {
        base.ParentShowHint = value;
      }
    }

    [System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute(2)]
    public int PageSize
    {
      get
      {
        return FPageSize;
      }

      set
      {
        SetPageSize(value);
      }
    }

    [System.ComponentModel.BrowsableAttribute(true)]
    public Elrevia.Vcl.Menus.TPopupMenu PopupMenu
    {
      get
      {
        return base.PopupMenu;
      }

      set
      {
        base.PopupMenu = value;
      }
    }

    [System.ComponentModel.DefaultValueAttribute(1), System.ComponentModel.BrowsableAttribute(true)]
    public int Frequency
    {
      get
      {
        return FFrequency;
      }

      set
      {
        SetFrequency(value);
      }
    }

    /// <summary>
    /// Values outside Min..Max are clamped by SetParams. OnChange fires only when the stored
    /// position actually changes.
    /// </summary>
    [System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute(0)]
    public int Position
    {
      get
      {
        return FPosition;
      }

      set
      {
        SetPosition(value);
      }
    }

    [System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute((short)-1)]
    public bool SliderVisible
    {
      get
      {
        return FSliderVisible;
      }

      set
      {
        SetSliderVisible(value);
      }
    }

    /// <summary>
    /// SelStart and SelEnd are sent as 16-bit halves by UpdateSelection, and both at 0 clears the
    /// selection.
    /// </summary>
    [System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute(0)]
    public int SelEnd
    {
      get
      {
        return FSelEnd;
      }

      set
      {
        SetSelEnd(value);
      }
    }

    [System.ComponentModel.DefaultValueAttribute(0), System.ComponentModel.BrowsableAttribute(true)]
    public int SelStart
    {
      get
      {
        return FSelStart;
      }

      set
      {
        SetSelStart(value);
      }
    }

    public bool ShowHint
    {
      get
      {
        return base.ShowHint;
      }

      set
      {
        base.ShowHint = value;
      }
    }

    public bool stored_ShowHint()
    {
      return base.stored_ShowHint();
    }

    [System.ComponentModel.DefaultValueAttribute((short)-1), System.ComponentModel.BrowsableAttribute(true)]
    public TTabOrder TabOrder
    {
      get
      {
        return base.TabOrder;
      }

      set
      {
        base.TabOrder = value;
      }
    }

    [System.ComponentModel.DefaultValueAttribute((short)-1), System.ComponentModel.BrowsableAttribute(true)]
    public bool TabStop
    {
      get
      {
        return base.TabStop;
      }

      set
      {
        base.TabStop = value;
      }
    }

    /// <summary>
    /// Reads from the live control when a handle exists, so it may not echo the last value set.
    /// </summary>
    [System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute(20)]
    public int ThumbLength
    {
      get
      {
        return GetThumbLength();
      }

      set
      {
        SetThumbLength(value);
      }
    }

    [System.ComponentModel.DefaultValueAttribute((short)(sbyte)TTickMark.tmBottomRight), System.ComponentModel.BrowsableAttribute(true)]
    public TTickMark TickMarks
    {
      get
      {
        return FTickMarks;
      }

      set
      {
        SetTickMarks(value);
      }
    }

    /// <summary>
    /// Recreates the window on change. Which tick style the control gets also depends on whether
    /// the span exceeds 10000.
    /// </summary>
    [System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.DefaultValueAttribute((short)1)]
    public TTickStyle TickStyle
    {
      get
      {
        return FTickStyle;
      }

      set
      {
        SetTickStyle(value);
      }
    }

    public bool Visible
    {
      get
      {
        return base.Visible;
      }

      set
      {
        base.Visible = value;
      }
    }

    public bool stored_Visible()
    {
      return base.stored_Visible();
    }

    /// <summary>
    /// The Synchronized accessors here and below lock on the instance while they run. Apart from
    /// OnChange, the accessors pass straight to the inherited members.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TContextPopupEvent get_OnContextPopup()
    {
      return base.get_OnContextPopup();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnContextPopup(TContextPopupEvent Value)
    {
      base.set_OnContextPopup(Value);
    }

    public event TContextPopupEvent OnContextPopup
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnContextPopup += value;
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnContextPopup -= value;
      }
    }

    /// <summary>
    /// Accessor pair for the single OnChange handler stored in FOnChange.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnChange()
    {
      return FOnChange;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnChange(TNotifyEvent Value)
    {
      FOnChange = Value;
    }

    /// <summary>
    /// Holds one handler: add replaces any earlier one, and remove clears it only when given the
    /// same delegate. After adding A and then B, only B is called, and removing A leaves B in
    /// place.
    /// </summary>
    public event TNotifyEvent OnChange
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        set_OnChange(value);
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        if (get_OnChange() == value)
          set_OnChange(null);
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TDragDropEvent get_OnDragDrop()
    {
      return base.get_OnDragDrop();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnDragDrop(TDragDropEvent Value)
    {
      base.set_OnDragDrop(Value);
    }

    public event TDragDropEvent OnDragDrop
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnDragDrop += value;
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnDragDrop -= value;
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TDragOverEvent get_OnDragOver()
    {
      return base.get_OnDragOver();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnDragOver(TDragOverEvent Value)
    {
      base.set_OnDragOver(Value);
    }

    public event TDragOverEvent OnDragOver
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnDragOver += value;
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnDragOver -= value;
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TEndDragEvent get_OnEndDock()
    {
      return base.get_OnEndDock();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnEndDock(TEndDragEvent Value)
    {
      base.set_OnEndDock(Value);
    }

    public event TEndDragEvent OnEndDock
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnEndDock += value;
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnEndDock -= value;
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TEndDragEvent get_OnEndDrag()
    {
      return base.get_OnEndDrag();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnEndDrag(TEndDragEvent Value)
    {
      base.set_OnEndDrag(Value);
    }

    public event TEndDragEvent OnEndDrag
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnEndDrag += value;
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnEndDrag -= value;
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnEnter()
    {
      return base.get_OnEnter();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnEnter(TNotifyEvent Value)
    {
      base.set_OnEnter(Value);
    }

    public event TNotifyEvent OnEnter
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnEnter += value;
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnEnter -= value;
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnExit()
    {
      return base.get_OnExit();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnExit(TNotifyEvent Value)
    {
      base.set_OnExit(Value);
    }

    public event TNotifyEvent OnExit
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnExit += value;
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnExit -= value;
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TKeyEvent get_OnKeyDown()
    {
      return base.get_OnKeyDown();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnKeyDown(TKeyEvent Value)
    {
      base.set_OnKeyDown(Value);
    }

    public event TKeyEvent OnKeyDown
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnKeyDown += value;
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnKeyDown -= value;
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TKeyPressEvent get_OnKeyPress()
    {
      return base.get_OnKeyPress();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnKeyPress(TKeyPressEvent Value)
    {
      base.set_OnKeyPress(Value);
    }

    public event TKeyPressEvent OnKeyPress
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnKeyPress += value;
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnKeyPress -= value;
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TKeyEvent get_OnKeyUp()
    {
      return base.get_OnKeyUp();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnKeyUp(TKeyEvent Value)
    {
      base.set_OnKeyUp(Value);
    }

    public event TKeyEvent OnKeyUp
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnKeyUp += value;
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnKeyUp -= value;
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TStartDockEvent get_OnStartDock()
    {
      return base.get_OnStartDock();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnStartDock(TStartDockEvent Value)
    {
      base.set_OnStartDock(Value);
    }

    public event TStartDockEvent OnStartDock
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnStartDock += value;
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnStartDock -= value;
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TStartDragEvent get_OnStartDrag()
    {
      return base.get_OnStartDrag();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnStartDrag(TStartDragEvent Value)
    {
      base.set_OnStartDrag(Value);
    }

    public event TStartDragEvent OnStartDrag
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnStartDrag += value;
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnStartDrag -= value;
      }
    }

    /// <summary>
    /// Class-reference object for TTrackBar. It records the instance type and parent class and can
    /// build a new control. SetParams uses it to get the class name for its range error.
    /// </summary>
    [ComVisible(false), CLSCompliant(false)]
    public class TTrackBarClass : TWinControl.TWinControlClass
    {
      public static new TTrackBarClass Instance;

      static TTrackBarClass()
      {
        Instance = new TTrackBarClass();
        // Building the shared Instance also forces TTrackBar's static constructor, so Unit's
        // tables are ready as well.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TTrackBar).TypeHandle);
      }

      public TTrackBarClass()
      {
        // Links this class object to the TTrackBar type and to its parent class's shared instance.
        FInstanceTypeHandle = typeof(TTrackBar).TypeHandle;
        FClassParent = TWinControl.TWinControlClass.Instance;
      }

      /// <summary>
      /// Creates a new trackbar owned by AOwner, with the constructor defaults.
      /// </summary>
      public override System.Object Create(System.ComponentModel.Component AOwner)
      {
        return new TTrackBar(AOwner);
      }
    }
  }

}
