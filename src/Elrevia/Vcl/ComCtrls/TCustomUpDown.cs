// ComCtrls' TCustomUpDown, the base the copy's TUpDown (001 ComCtrls/TUpDown.cs) republishes but
// lacks. Written on Windows Forms directly: a panel with the two arrow buttons; a click moves
// Position by Increment within Min..Max (round with Wrap), asks OnChanging/OnChangingEx first,
// writes the new position into the Associate control's text and raises OnClick.
using System;
using System.ComponentModel;
using WF = System.Windows.Forms;

namespace Elrevia.Vcl.ComCtrls
{
  /// <summary>
  /// Position, Min and Max are shorts, with defaults Min 0, Max 100 and Position 0. Increment is an
  /// int and can be larger than the range.
  /// </summary>
  [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ComCtrls")]
  public class TCustomUpDown : TWinControl
  {
    internal TUDAlignButton FAlignButton = TUDAlignButton.udRight;
    internal TWinControl FAssociate;
    internal bool FArrowKeys = true, FThousands = true, FWrap;
    internal short FMin, FMax = 100, FPosition;
    internal int FIncrement = 1;
    internal TUDOrientation FOrientation = TUDOrientation.udVertical;
    internal TUDChangingEvent FOnChanging;
    internal TUDChangingEventEx FOnChangingEx;
    internal TUDClickEvent FOnClick;

    public TCustomUpDown(Component AOwner) : base(AOwner)
    {
      Width = 17;
      Height = 21;
      TabStop = false;
    }

    internal override WF.Control CreateDefaultWindow(ref TCreateParams Params)
    {
      WF.Panel W = new WF.Panel();
      // The arrow glyphs depend on the orientation and are fixed when the window is built, which
      // is why the Orientation setter recreates it. Down shares Up's 5-point font.
      WF.Button Up = new WF.Button { Text = FOrientation == TUDOrientation.udVertical ? "\u25B2" : "\u25B6", FlatStyle = WF.FlatStyle.System, TabStop = false, Font = new System.Drawing.Font(WF.Control.DefaultFont.FontFamily, 5f) };
      WF.Button Down = new WF.Button { Text = FOrientation == TUDOrientation.udVertical ? "\u25BC" : "\u25C0", FlatStyle = WF.FlatStyle.System, TabStop = false, Font = Up.Font };
      // The Up button is btNext and the Down button is btPrev; both go through Step.
      Up.Click += (s, e) => Step(TUDBtnType.btNext);
      Down.Click += (s, e) => Step(TUDBtnType.btPrev);
      W.Controls.Add(Up);
      W.Controls.Add(Down);
      // Each half is sized so that together they cover the whole panel. With the default height of
      // 21, Up gets rows 0 to 9 (height 10) and Down gets 11 rows starting at 10. In horizontal
      // mode, Down is on the left and Up on the right.
      W.Layout += (s, e) =>
      {
        if (FOrientation == TUDOrientation.udVertical)
        { Up.SetBounds(0, 0, W.Width, W.Height / 2); Down.SetBounds(0, W.Height / 2, W.Width, W.Height - W.Height / 2); }
        else
        { Down.SetBounds(0, 0, W.Width / 2, W.Height); Up.SetBounds(W.Width / 2, 0, W.Width - W.Width / 2, W.Height); }
      };
      return W;
    }

    /// <summary>One click of an arrow button.</summary>
    internal void Step(TUDBtnType Button)
    {
      Guard(() =>
      {
        // The sum is computed as an int, so it cannot overflow a short before the range checks.
        // With Position 100, Max 100 and Increment 1, New is 101, which becomes Max, or Min when
        // Wrap is set.
        int New = FPosition + (Button == TUDBtnType.btNext ? FIncrement : -FIncrement);
        if (New > FMax) New = FWrap ? FMin : FMax;
        if (New < FMin) New = FWrap ? FMax : FMin;
        // A refusal leaves Position unchanged and skips OnClick.
        if (!CanChange((short)New, Button == TUDBtnType.btNext ? TUpDownDirection.updUp : TUpDownDirection.updDown)) return;
        // The Position setter clamps the value again and rewrites the associate's text.
        Position = (short)New;
        if (FOnClick != null) FOnClick(this, Button);
      });
    }

    protected internal virtual bool CanChange(short NewValue, TUpDownDirection Direction)
    {
      bool Allow = true;
      // OnChanging is asked first. OnChangingEx, which also receives the new value and the
      // direction, runs only if OnChanging still allows the change.
      if (FOnChanging != null) FOnChanging(this, ref Allow);
      if (Allow && FOnChangingEx != null) FOnChangingEx(this, ref Allow, NewValue, Direction);
      return Allow;
    }

    void UpdateAssociate()
    {
      // With Thousands set, the "#,0" format inserts the current culture's group separators, so
      // 1234 shows as "1,234" in an English culture.
      if (FAssociate != null)
        FAssociate.Caption = FThousands ? FPosition.ToString("#,0") : FPosition.ToString();
    }

    /// <summary>Puts the up-down beside its associate (left or right) with the associate's height.</summary>
    void PlaceBeside()
    {
      if (FAssociate == null) return;
      // The up-down is moved to the associate's parent so that both controls use the same
      // coordinates.
      if (FAssociate.Parent != null && Parent != FAssociate.Parent) Parent = FAssociate.Parent;
      // With udRight, an associate at Left 10 and Width 100 puts the up-down at 110. With udLeft,
      // it goes at 10 minus the up-down's own width.
      int L = FAlignButton == TUDAlignButton.udRight ? FAssociate.Left + FAssociate.Width : FAssociate.Left - Width;
      SetBounds(L, FAssociate.Top, Width, FAssociate.Height);
    }

    protected internal override void Notification(Component AComponent, TOperation Operation)
    {
      base.Notification(AComponent, Operation);
      // The FreeNotification registered in the Associate setter brings this call when the
      // associate is freed, so no reference to the freed control is kept.
      if (Operation == TOperation.opRemove && AComponent == FAssociate) FAssociate = null;
    }

    public TUDAlignButton AlignButton { get { return FAlignButton; } set { FAlignButton = value; PlaceBeside(); } }
    public TWinControl Associate
    {
      get { return FAssociate; }
      set
      {
        FAssociate = value;
        // Setting null only forgets the associate and leaves its text as it was.
        if (value != null) { TComponentHelper.FreeNotification(value, this); PlaceBeside(); UpdateAssociate(); }
      }
    }
    public bool ArrowKeys { get { return FArrowKeys; } set { FArrowKeys = value; } }
    /// <summary>
    /// Raising Min above the current Position pulls Position up through the clamping setter; the
    /// Max setter likewise pulls it down.
    /// </summary>
    public short Min { get { return FMin; } set { FMin = value; if (FPosition < value) Position = value; } }
    public short Max { get { return FMax; } set { FMax = value; if (FPosition > value) Position = value; } }
    public int Increment { get { return FIncrement; } set { FIncrement = value; } }
    public TUDOrientation Orientation { get { return FOrientation; } set { if (FOrientation != value) { FOrientation = value; RecreateWnd(); } } }
    public short Position
    {
      get { return FPosition; }
      // The value is clamped to Min..Max: with Max 100, setting 150 gives 100. If Min is greater
      // than Max, Math.Max wins and the result is Min.
      set { FPosition = (short)Math.Max(FMin, Math.Min(FMax, (int)value)); UpdateAssociate(); }
    }
    public bool Thousands { get { return FThousands; } set { FThousands = value; UpdateAssociate(); } }
    public bool Wrap { get { return FWrap; } set { FWrap = value; } }

    public TUDChangingEvent get_OnChanging() { return FOnChanging; }
    public void set_OnChanging(TUDChangingEvent Value) { FOnChanging = Value; }
    public event TUDChangingEvent OnChanging { add { FOnChanging += value; } remove { FOnChanging -= value; } }
    public TUDChangingEventEx get_OnChangingEx() { return FOnChangingEx; }
    public void set_OnChangingEx(TUDChangingEventEx Value) { FOnChangingEx = Value; }
    public event TUDChangingEventEx OnChangingEx { add { FOnChangingEx += value; } remove { FOnChangingEx -= value; } }
    public new TUDClickEvent get_OnClick() { return FOnClick; }
    public void set_OnClick(TUDClickEvent Value) { FOnClick = Value; }
    public new event TUDClickEvent OnClick { add { FOnClick += value; } remove { FOnClick -= value; } }

    [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class Factory : TWinControl.Factory
    {
      public static new readonly Factory Instance = new Factory();
      public Factory() { FInstanceTypeHandle = typeof(TCustomUpDown).TypeHandle; FClassParent = TWinControl.Factory.Instance; }
      /// <summary>
      /// This factory creates TCustomUpDown instances when given only an owner.
      /// </summary>
      public override object Create(Component AOwner) { return new TCustomUpDown(AOwner); }
    }
  }
}
