// The Themes unit's classes that the copy lacks (its unit routines are the copy's 003 Units/Themes.cs):
// TThemeServices, the theme element of each part (TThemedElement, TThemedButton) and
// TThemedElementDetails. Visual styles follow Windows Forms' (off under Mono), so the VCL takes its
// classic drawing paths; the drawing calls paint classic parts on the DC's Graphics.
namespace Elrevia.Vcl
{
  using System;
  using System.ComponentModel;
  using Elrevia.Delphi;
  using SD = System.Drawing;
  using WF = System.Windows.Forms;

  public enum TThemedElement : byte
  {
    teButton, teClock, teComboBox, teEdit, teExplorerBar, teHeader, teListView, teMenu, tePage, teProgress, teRebar,
    teScrollBar, teSpin, teStartPanel, teStatus, teTab, teTaskBand, teTaskBar, teToolBar, teToolTip, teTrackBar,
    teTrayNotify, teTreeview, teWindow
  }

  /// <summary>Button parts in groups of states: push button (2..6), radio button (8..15), check box
  /// (17..28), group box (30..31), user button (33).</summary>
  public enum TThemedButton : byte
  {
    tbButtonDontCare, tbButtonRoot,
    tbPushButtonNormal, tbPushButtonHot, tbPushButtonPressed, tbPushButtonDisabled, tbPushButtonDefaulted,
    tbRadioButtonDontCare,
    tbRadioButtonUncheckedNormal, tbRadioButtonUncheckedHot, tbRadioButtonUncheckedPressed, tbRadioButtonUncheckedDisabled,
    tbRadioButtonCheckedNormal, tbRadioButtonCheckedHot, tbRadioButtonCheckedPressed, tbRadioButtonCheckedDisabled,
    tbCheckBoxDontCare,
    tbCheckBoxUncheckedNormal, tbCheckBoxUncheckedHot, tbCheckBoxUncheckedPressed, tbCheckBoxUncheckedDisabled,
    tbCheckBoxCheckedNormal, tbCheckBoxCheckedHot, tbCheckBoxCheckedPressed, tbCheckBoxCheckedDisabled,
    tbCheckBoxMixedNormal, tbCheckBoxMixedHot, tbCheckBoxMixedPressed, tbCheckBoxMixedDisabled,
    tbGroupBoxDontCare, tbGroupBoxNormal, tbGroupBoxDisabled,
    tbUserButtonDontCare, tbUserButton
  }

  /// <summary>One themed part: its element, part and state numbers (the uxtheme triple).</summary>
  public struct TThemedElementDetails
  {
    public TThemedElement Element;
    public int Part;
    public int State;
  }

  [TUnitName("Elrevia.Vcl.Themes")]
  public class TThemeServices : MarshalByRefObject
  {
    internal TNotifyEvent FOnThemeChange;

    /// <summary>Whether the platform draws visual styles.</summary>
    public bool ThemesAvailable => WF.VisualStyles.VisualStyleRenderer.IsSupported;

    /// <summary>Whether controls draw themed: visual styles available and in use.</summary>
    public bool ThemesEnabled => ThemesAvailable && WF.Application.RenderWithVisualStyles;

    public void UpdateThemes() { }

    /// <summary>The details of one part: the element is the enum's (TThemedButton -> teButton ...);
    /// part and state follow Delphi's numbering (a new part every group of states).</summary>
    public TThemedElementDetails GetElementDetails(Enum Detail)
    {
      var R = new TThemedElementDetails();
      string Name = Detail.GetType().Name.Substring("TThemed".Length);
      foreach (TThemedElement E in Enum.GetValues(typeof(TThemedElement)))
        if (string.Equals(E.ToString().Substring(2), Name, StringComparison.OrdinalIgnoreCase)) R.Element = E;
      int Value = Convert.ToInt32(Detail);
      if (Detail is TThemedButton B)
      {
        if (B >= TThemedButton.tbUserButtonDontCare) { R.Part = 5; R.State = Value - (int)TThemedButton.tbUserButtonDontCare; }
        else if (B >= TThemedButton.tbGroupBoxDontCare) { R.Part = 4; R.State = Value - (int)TThemedButton.tbGroupBoxDontCare; }
        else if (B >= TThemedButton.tbCheckBoxDontCare) { R.Part = 3; R.State = Value - (int)TThemedButton.tbCheckBoxDontCare; }
        else if (B >= TThemedButton.tbRadioButtonDontCare) { R.Part = 2; R.State = Value - (int)TThemedButton.tbRadioButtonDontCare; }
        else { R.Part = B == TThemedButton.tbButtonDontCare ? 0 : 1; R.State = Math.Max(0, Value - 1); }
      }
      else { R.Part = Value; R.State = 0; }
      return R;
    }

    internal static SD.Rectangle Rect(TRect R) => new SD.Rectangle(R.Left, R.Top, R.Right - R.Left, R.Bottom - R.Top);

    /// <summary>Draws the part classically on the DC: buttons, check boxes and radio buttons as
    /// WinForms paints them, other parts as a raised or sunken frame.</summary>
    public void DrawElement([Elrevia.Vcl.Windows.HDC] uint DC, TThemedElementDetails Details, TRect R, TRect ClipRect)
    {
      DrawElement(DC, Details, R);
    }

    public void DrawElement([Elrevia.Vcl.Windows.HDC] uint DC, TThemedElementDetails Details, TRect R)
    {
      SD.Graphics G = TCanvas.GraphicsFromDC(DC);
      if (G == null) return;
      SD.Rectangle Box = Rect(R);
      if (Details.Element == TThemedElement.teButton)
      {
        int S = Details.State;
        switch (Details.Part)
        {
          case 1:
            WF.ControlPaint.DrawButton(G, Box, S == 3 ? WF.ButtonState.Pushed : S == 4 ? WF.ButtonState.Inactive : WF.ButtonState.Normal);
            return;
          case 2:
            WF.ControlPaint.DrawRadioButton(G, Box, (S >= 5 ? WF.ButtonState.Checked : 0) | ((S - 1) % 4 == 3 ? WF.ButtonState.Inactive : 0) | ((S - 1) % 4 == 2 ? WF.ButtonState.Pushed : 0));
            return;
          case 3:
            WF.ControlPaint.DrawCheckBox(G, Box, (S >= 5 ? WF.ButtonState.Checked : 0) | ((S - 1) % 4 == 3 ? WF.ButtonState.Inactive : 0) | ((S - 1) % 4 == 2 ? WF.ButtonState.Pushed : 0));
            return;
        }
      }
      WF.ControlPaint.DrawBorder3D(G, Box, Details.Element == TThemedElement.teStatus || Details.Element == TThemedElement.teEdit ? WF.Border3DStyle.SunkenOuter : WF.Border3DStyle.RaisedInner);
    }

    /// <summary>The inside of a part drawn by DrawElement (within its frame).</summary>
    public TRect ContentRect([Elrevia.Vcl.Windows.HDC] uint DC, TThemedElementDetails Details, TRect BoundingRect)
    {
      int D = Details.Element == TThemedElement.teButton && Details.Part == 1 ? 3 : 1;
      return new TRect(BoundingRect.Left + D, BoundingRect.Top + D, BoundingRect.Right - D, BoundingRect.Bottom - D);
    }

    /// <summary>Fills Bounds of the DC (the whole control when empty) with the background of the
    /// window's parent, as a transparent part shows it.</summary>
    public void DrawParentBackground([Elrevia.Vcl.Windows.HWND] uint Window, [Elrevia.Vcl.Windows.HDC] uint Target, IntPtr Details, bool OnlyIfTransparent, TRect Bounds)
    {
      SD.Graphics G = TCanvas.GraphicsFromDC(Target);
      TWinControl C = Elrevia.Vcl.Units.Controls.FindControl(Window);
      if (G == null || C == null) return;
      TColor Color = C.Parent != null ? C.Parent.Color : C.Color;
      SD.Rectangle Box = Bounds.Right > Bounds.Left ? Rect(Bounds) : new SD.Rectangle(0, 0, C.Width, C.Height);
      using (var B = new SD.SolidBrush(Elrevia.Vcl.Units.Graphics.ColorToDrawing(Color))) G.FillRectangle(B, Box);
    }

    public void DrawParentBackground(uint Window, uint Target, IntPtr Details, bool OnlyIfTransparent) => DrawParentBackground(Window, Target, Details, OnlyIfTransparent, new TRect());
    public void DrawParentBackground(uint Window, uint Target, TThemedElementDetails Details, bool OnlyIfTransparent) => DrawParentBackground(Window, Target, IntPtr.Zero, OnlyIfTransparent, new TRect());
    public void DrawParentBackground(uint Window, uint Target, TThemedElementDetails Details, bool OnlyIfTransparent, TRect Bounds) => DrawParentBackground(Window, Target, IntPtr.Zero, OnlyIfTransparent, Bounds);

    public TNotifyEvent get_OnThemeChange() => FOnThemeChange;

    public void set_OnThemeChange(TNotifyEvent Value) => FOnThemeChange = Value;

    public event TNotifyEvent OnThemeChange { add => FOnThemeChange = value; remove { if (FOnThemeChange == value) FOnThemeChange = null; } }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class kq : ClassReference
    {
      public static kq ary = new kq();
      public kq() { FInstanceTypeHandle = typeof(TThemeServices).TypeHandle; }
      public virtual object __n44d8890f883820620ec58307() => new TThemeServices();
    }
  }
}

namespace Elrevia.Vcl.Themes
{
  /// <summary>The unit class of Themes under its Delphi.NET 2005 spelling (members: Units.Themes).</summary>
  [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Themes")]
  public class Unit : Elrevia.Vcl.Units.Themes { }
}
