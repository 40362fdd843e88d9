// The small types of the Controls unit: TCreateParams, TModalResult, TCursor, TMouse,
// TSizeConstraints, TControlCanvas, and the set-element enums of TControlStyle/TControlState.
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
  /// <summary>Marks a class whose instances have a window (TWinControl and descendants).</summary>
  [AttributeUsage(AttributeTargets.Class, Inherited = true)]
  public class RegisterWinControlAttribute : Attribute { }

  /// <summary>The window that CreateWnd makes: class, styles, bounds, parent and caption.</summary>
  public struct TCreateParams
  {
    public string Caption;
    public uint Style;
    public uint ExStyle;
    public int X, Y, Width, Height;
    [Elrevia.Vcl.Windows.HWND] public uint WndParent;
    public IntPtr Param;
    public TWndClassInfo WindowClass;
    public string WinClassName;
  }

  /// <summary>Marks a string as a caption (Delphi's TCaption).</summary>
  [AttributeUsage(AttributeTargets.All)]
  public class TCaptionAttribute : Attribute { }

  /// <summary>What a custom alignment is told about the control being placed.</summary>
  public struct TAlignInfo
  {
    public TList AlignList;
    public int ControlIndex;
    public TAlign Align;
    public int Scratch;
  }

  /// <summary>A form's or button's modal result (Delphi's Integer alias): compares and converts
  /// with int both ways.</summary>
  public struct TModalResult : IEquatable<TModalResult>
  {
    public readonly int Value;
    public TModalResult(int AValue) { Value = AValue; }
    public static readonly TModalResult mrNone = 0, mrOk = 1, mrOK = 1, mrCancel = 2, mrAbort = 3, mrRetry = 4,
      mrIgnore = 5, mrYes = 6, mrNo = 7, mrAll = 8, mrNoToAll = 9, mrYesToAll = 10;
    public static implicit operator int(TModalResult M) { return M.Value; }
    public static implicit operator TModalResult(int V) { return new TModalResult(V); }
    public bool Equals(TModalResult Other) { return Value == Other.Value; }
    public override bool Equals(object Obj) { return Obj is TModalResult && Equals((TModalResult)Obj); }
    public override int GetHashCode() { return Value; }
    public override string ToString() { return Value.ToString(); }
  }

  /// <summary>The mouse pointer shapes (Delphi's TCursor with the crXxx values).</summary>
  public enum TCursor : short
  {
    crDefault = 0, crNone = -1, crArrow = -2, crCross = -3, crIBeam = -4, crSize = -22, crSizeNESW = -6, crSizeNS = -7,
    crSizeNWSE = -8, crSizeWE = -9, crUpArrow = -10, crHourGlass = -11, crDrag = -12, crNoDrop = -13, crHSplit = -14,
    crVSplit = -15, crMultiDrag = -16, crSQLWait = -17, crNo = -18, crAppStart = -19, crHelp = -20, crHandPoint = -21,
    crSizeAll = -22
  }

  /// <summary>The element enum of TControlStyle (bit n = ordinal n).</summary>
  public enum apm : byte
  {
    csAcceptsControls, csCaptureMouse, csDesignInteractive, csClickEvents, csFramed, csSetCaption, csOpaque,
    csDoubleClicks, csFixedWidth, csFixedHeight, csNoDesignVisible, csReplicatable, csNoStdEvents, csDisplayDragImage,
    csReflector, csActionClient, csMenuEvents, csNeedsBorderPaint, csParentBackground
  }

  /// <summary>The element enum of TControlState (bit n = ordinal n).</summary>
  public enum apn : byte
  {
    csLButtonDown, csClicked, csPalette, csReadingState, csAlignmentNeeded, csFocusing, csCreating, csPaintCopy,
    csCustomPaint, csDestroyingHandle, csDocking
  }

  /// <summary>The mouse: its position on the screen, the capture window, the wheel.</summary>
  [TUnitName("Elrevia.Vcl.Controls")]
  public class TMouse
  {
    public Elrevia.Vcl.Types.TPoint CursorPos
    {
      get { System.Drawing.Point P = System.Windows.Forms.Control.MousePosition; return new Elrevia.Vcl.Types.TPoint(P.X, P.Y); }
      set { System.Windows.Forms.Cursor.Position = new System.Drawing.Point(value.X, value.Y); }
    }
    [Elrevia.Vcl.Windows.HWND]
    public uint Capture
    {
      get { TControl C = Elrevia.Vcl.Controls.Unit.FCaptureControl; TWinControl W = C as TWinControl ?? (C != null ? C.Parent : null); return W != null && W.HandleAllocated() ? W.Handle : 0; }
      set { Elrevia.Vcl.Controls.Unit.SetCaptureControl(TWinControl.FindWindowControl(value)); }
    }
    public bool MousePresent { get { return true; } }
    public bool WheelPresent { get { return true; } }
    public int WheelScrollLines { get { return System.Windows.Forms.SystemInformation.MouseWheelScrollLines; } }
    public int DragThreshold = 5;
    public bool DragImmediate = true;
  }

  /// <summary>The smallest and largest size a control may take (0 = no limit).</summary>
  [TUnitName("Elrevia.Vcl.Controls")]
  public class TSizeConstraints : MarshalByRefObject
  {
    internal TControl FControl;
    internal int FMaxHeight, FMaxWidth, FMinHeight, FMinWidth;
    internal TNotifyEvent FOnChange;

    public TSizeConstraints(TControl Control) { FControl = Control; }

    protected internal virtual void Change()
    {
      if (FControl != null && FControl.Parent != null)
        FControl.SetBounds(FControl.Left, FControl.Top, FControl.Width, FControl.Height);
      if (FOnChange != null)
        FOnChange(this);
    }

    public virtual void Assign(MarshalByRefObject Source)
    {
      TSizeConstraints S = Source as TSizeConstraints;
      if (S == null) { TPersistentHelper.Assign(this, Source); return; }
      FMinHeight = S.FMinHeight; FMaxHeight = S.FMaxHeight; FMinWidth = S.FMinWidth; FMaxWidth = S.FMaxWidth;
      Change();
    }

    public TConstraintSize MaxHeight { get { return (TConstraintSize)FMaxHeight; } set { int V = (int)value; if (FMaxHeight != V) { FMaxHeight = V; if (V > 0 && V < FMinHeight) FMinHeight = V; Change(); } } }
    public TConstraintSize MaxWidth { get { return (TConstraintSize)FMaxWidth; } set { int V = (int)value; if (FMaxWidth != V) { FMaxWidth = V; if (V > 0 && V < FMinWidth) FMinWidth = V; Change(); } } }
    public TConstraintSize MinHeight { get { return (TConstraintSize)FMinHeight; } set { int V = (int)value; if (FMinHeight != V) { FMinHeight = V; if (FMaxHeight > 0 && V > FMaxHeight) FMaxHeight = V; Change(); } } }
    public TConstraintSize MinWidth { get { return (TConstraintSize)FMinWidth; } set { int V = (int)value; if (FMinWidth != V) { FMinWidth = V; if (FMaxWidth > 0 && V > FMaxWidth) FMaxWidth = V; Change(); } } }
    public TNotifyEvent OnChange { get { return FOnChange; } set { FOnChange = value; } }
  }

  /// <summary>A canvas that draws on a control: a windowed control's window, or the part of the
  /// parent's window under a graphic control.</summary>
  [TUnitName("Elrevia.Vcl.Controls")]
  public class TControlCanvas : TCanvas
  {
    internal TControl FControl;
    internal System.Drawing.Graphics FOwnGraphics;

    public TControlCanvas() { }

    protected internal override void CreateHandle()
    {
      if (FControl == null) return;
      TWinControl W = FControl as TWinControl ?? FControl.Parent;
      if (W == null || W.Window == null) return;
      FOwnGraphics = W.Window.CreateGraphics();
      if (!(FControl is TWinControl))
      {
        FOwnGraphics.TranslateTransform(FControl.Left, FControl.Top);
        FOwnGraphics.SetClip(new System.Drawing.Rectangle(0, 0, FControl.Width, FControl.Height));
      }
      SetGraphics(FOwnGraphics);
    }

    /// <summary>Drops the window's Graphics this canvas made (not one it was handed).</summary>
    public void FreeHandle()
    {
      if (FOwnGraphics != null)
      {
        SetGraphics(null);
        FOwnGraphics.Dispose();
        FOwnGraphics = null;
      }
    }

    public void UpdateTextFlags() { }

    public TControl Control
    {
      get { return FControl; }
      set { if (FControl != value) { FreeHandle(); FControl = value; } }
    }

    public override void Dispose()
    {
      FreeHandle();
      base.Dispose();
    }
  }
}

