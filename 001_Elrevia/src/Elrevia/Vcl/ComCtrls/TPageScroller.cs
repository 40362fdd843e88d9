/*
 * Wraps a native page-scroller window (window class "SysPager") that hosts one child TWinControl,
 * Control, and scrolls it along one axis. The settings live in the F fields. ButtonSize, Margin
 * and Position are sent to the window at once and then read back. AutoScroll, DragScroll and
 * Orientation change window styles, so their setters recreate the window, and CreateWnd sends
 * every stored setting to the new window. Notifications from the window arrive in CNNotify. A size
 * request is answered from the child's size and FPreferredSize. A scroll request goes through
 * OnScroll and then updates FPosition. Control is set directly, by inserting a windowed child, or
 * cleared when a free notification reports that it was removed.
 */
using Elrevia.Delphi.System;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.CommCtrl;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.ComCtrls;

public class TPageScroller : TWinControl
{
	/// <summary>
	/// Holds one shared instance in bst. Its constructor records TPageScroller's type handle and
	/// sets the parent to kc.bbr, and its factory method builds a TPageScroller for a given owner.
	/// </summary>
	[CLSCompliant(false)]
	[ComVisible(false)]
	public class acc : kc
	{
		public static acc bst;

		public acc()
		{
			FInstanceTypeHandle = typeof(TPageScroller).TypeHandle;
			FClassParent = kc.bbr;
		}

		/// <summary>
		/// Creates bst and then forces TPageScroller's class constructor to run, so that
		/// constructor has run before this descriptor is used.
		/// </summary>
		static acc()
		{
			bst = new acc();
			RuntimeHelpers.RunClassConstructor(typeof(TPageScroller).TypeHandle);
		}

		/// <summary>
		/// Returns a new TPageScroller owned by AOwner, using the public constructor below.
		/// </summary>
		public override object __n44d8890f883820620ec58307(Component AOwner)
		{
			return new TPageScroller(AOwner);
		}
	}

	internal bool FAutoScroll;

	/// <summary>
	/// Holds the button size the window last reported, not only the value last requested.
	/// SetButtonSize overwrites it with the value it reads back.
	/// </summary>
	internal int FButtonSize;

	internal TWinControl FControl;

	internal bool FDragScroll;

	internal int FMargin;

	internal TPageScrollerOrientation FOrientation;

	/// <summary>
	/// Updated from three places: the value read back in SetPosition and AlignControls, and the
	/// value computed in the scroll notification.
	/// </summary>
	internal int FPosition;

	/// <summary>
	/// Far edge of Control along the scroll axis, computed by UpdatePreferredSize. The size-request
	/// notification uses it as the content length.
	/// </summary>
	internal int FPreferredSize;

	/// <summary>
	/// Single handler, not a multicast list. The OnScroll event's add accessor replaces it
	/// outright.
	/// </summary>
	internal TPageScrollEvent FOnScroll;

	/// <summary>
	/// Always includes ssLeft, then adds one modifier for each of the low three bits. Example: Keys
	/// = 3 gives ssLeft | ssShift | ssCtrl, and Keys = 0 gives ssLeft alone.
	/// </summary>
	private static TShiftState KeysToShiftState(ushort Keys)
	{
		TShiftState tShiftState = TShiftState.ssLeft;
		if ((uint)(Keys & 1) != 0)
		{
			tShiftState |= TShiftState.ssShift;
		}
		if ((uint)(Keys & 2) != 0)
		{
			tShiftState |= TShiftState.ssCtrl;
		}
		if ((uint)(Keys & 4) != 0)
		{
			tShiftState |= TShiftState.ssAlt;
		}
		return tShiftState;
	}

	/// <summary>
	/// Handles the two notifications the window sends to its owner. In both cases the payload is
	/// copied out of Message, changed, and assigned back, because the structs are value copies.
	/// </summary>
	[MessageMethod(48206)]
	public virtual void CNNotify(ref TWMNotifyPS Message)
	{
		TPageScrollerOrientation tPageScrollerOrientation = TPageScrollerOrientation.soHorizontal;
		tagNMHDR nMHdr = Message.NMHdr;
		switch (nMHdr.code)
		{
		// Size request: reports the size the scrolled content needs. With no Control the payload
		// is left unchanged.
		case -902:
		{
			if (Control == null)
			{
				break;
			}
			NMPGCALCSIZE nMPGCalcSize = Message.NMPGCalcSize;
			if (Orientation == TPageScrollerOrientation.soHorizontal)
			{
				// The scroll axis uses FPreferredSize and the other axis uses the child's own
				// extent, each padded by the border on both sides. Example: horizontal,
				// FPreferredSize 310, Control.Height 30 and BorderWidth 2 give 314 × 34.
				nMPGCalcSize.iWidth = FPreferredSize + 2 * (int)BorderWidth;
				nMPGCalcSize.iHeight = Control.Height + 2 * (int)BorderWidth;
			}
			else
			{
				nMPGCalcSize.iWidth = Control.Width + 2 * (int)BorderWidth;
				nMPGCalcSize.iHeight = FPreferredSize + 2 * (int)BorderWidth;
			}
			Message.NMPGCalcSize = nMPGCalcSize;
			break;
		}
		// Scroll request: lets OnScroll adjust the step, then derives the new position from it.
		case -901:
		{
			NMPGSCROLL nMPGScroll = Message.NMPGScroll;
			int iDir = nMPGScroll.iDir;
			// iDir values 1 and 2 are reported to the handler as vertical, and every other value
			// as horizontal. Directions 1 and 4 get a negated step, so the handler sees the step
			// with a sign.
			if (iDir >= 1 && iDir < 3)
			{
				tPageScrollerOrientation = TPageScrollerOrientation.soVertical;
				if (nMPGScroll.iDir == 1)
				{
					nMPGScroll.iScroll = -nMPGScroll.iScroll;
				}
			}
			else
			{
				tPageScrollerOrientation = TPageScrollerOrientation.soHorizontal;
				if (nMPGScroll.iDir == 4)
				{
					nMPGScroll.iScroll = -nMPGScroll.iScroll;
				}
			}
			// The handler receives the step by reference and may replace it. Any value it leaves
			// stays in effect for the rest of this case.
			Scroll(KeysToShiftState(nMPGScroll.fwKeys), (int)nMPGScroll.iXpos, (int)nMPGScroll.iYpos, tPageScrollerOrientation, ref nMPGScroll.iScroll);
			// When the step is positive and the first button is invisible, the step is lengthened
			// by ButtonSize. Example: step 15 with ButtonSize 12 becomes 27.
			if (nMPGScroll.iScroll > 0 && GetButtonState(TPageScrollerButton.sbFirst) == TPageScrollerButtonState.bsInvisible)
			{
				nMPGScroll.iScroll += ButtonSize;
			}
			// The position axis follows this control's Orientation, not the direction-based local
			// orientation given to the handler.
			if (Orientation == TPageScrollerOrientation.soHorizontal)
			{
				// The new position is the scroller's reported start coordinate plus the adjusted
				// step, with its sign. Example: iXpos 40 and a step of -15 give 40 - 15 = 25.
				FPosition = (int)nMPGScroll.iXpos + (int)nMPGScroll.iScroll;
			}
			else
			{
				FPosition = (int)nMPGScroll.iYpos + (int)nMPGScroll.iScroll;
			}
			// Only the magnitude is returned to the window. The sign was used for the handler and
			// FPosition.
			if (nMPGScroll.iScroll < 0)
			{
				nMPGScroll.iScroll = -nMPGScroll.iScroll;
			}
			// Without this assignment back, every change made above would be lost.
			Message.NMPGScroll = nMPGScroll;
			break;
		}
		}
	}

	/// <summary>
	/// Stores the new child and, unless this control is being destroyed, registers it with the
	/// window. During destruction only the field is assigned and no messages are sent.
	/// </summary>
	internal void DoSetControl(TWinControl Value)
	{
		FControl = Value;
		if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDestroying) == 0)
		{
			if (FControl != null)
			{
				// The preferred size is computed before the window is told about the child, so a
				// size request that follows already sees the new extent. FreeNotification makes
				// Notification clear Control when the child is removed.
				UpdatePreferredSize();
				FControl.FreeNotification(this);
				FControl.Parent = this;
				Unit.SendMessage(Handle, 5121u, 0, (int)FControl.Handle);
			}
			else
			{
				Unit.SendMessage(Handle, 5121u, 0, 0);
			}
			// Sent after each change of child, with or without a new one. SetPosition,
			// AlignControls and CreateWnd send the same message after their own changes.
			Unit.SendMessage(Handle, 5122u, 0, 0);
		}
	}

	/// <summary>
	/// Changing the value rebuilds the window, because CreateParams turns it into a window style
	/// bit. DragScroll and Orientation follow the same pattern below.
	/// </summary>
	internal void SetAutoScroll(bool Value)
	{
		if (AutoScroll != Value)
		{
			FAutoScroll = Value;
			RecreateWnd();
		}
	}

	/// <summary>
	/// The requested size is sent to the window and then replaced by the value the window reports.
	/// The property can therefore read back differently from what was assigned.
	/// </summary>
	internal void SetButtonSize(int Value)
	{
		if (ButtonSize != Value)
		{
			FButtonSize = Value;
			Unit.SendMessage(Handle, 5130u, 0, Value);
			FButtonSize = Perform(5131u, 0, 0);
		}
	}

	/// <summary>
	/// Assigning the current child does nothing. A previous child that is not being destroyed is
	/// handed back to this control's own Parent, so it stays in the same container.
	/// </summary>
	internal void SetControl(TWinControl Value)
	{
		if (!object.Equals(Control, Value))
		{
			TWinControl fControl = FControl;
			DoSetControl(Value);
			if (fControl != null && (TComponentHelper.get_ComponentState(fControl) & TComponentState.csDestroying) == 0)
			{
				fControl.Parent = Parent;
			}
		}
	}

	internal void SetDragScroll(bool Value)
	{
		if (DragScroll != Value)
		{
			FDragScroll = Value;
			RecreateWnd();
		}
	}

	/// <summary>
	/// Same send-then-read-back pattern as SetButtonSize. FMargin ends as the window's reported
	/// value.
	/// </summary>
	internal void SetMargin(int Value)
	{
		if (Margin != Value)
		{
			FMargin = Value;
			Unit.SendMessage(Handle, 5126u, 0, Value);
			FMargin = Perform(5127u, 0, 0);
		}
	}

	internal void SetOrientation(TPageScrollerOrientation Value)
	{
		if (Orientation != Value)
		{
			FOrientation = Value;
			RecreateWnd();
		}
	}

	/// <summary>
	/// Sends the requested position, sends the same message DoSetControl sends, then stores the
	/// position the window reports. Position may therefore differ from Value.
	/// </summary>
	internal void SetPosition(int Value)
	{
		if (Position != Value)
		{
			FPosition = Value;
			Unit.SendMessage(Handle, 5128u, 0, Value);
			Perform(5122u, 0, 0);
			FPosition = Perform(5129u, 0, 0);
		}
	}

	/// <summary>
	/// Needs a non-null Control. The result is the child's far edge along the scroll axis. Example:
	/// horizontal, Left 10 and Width 300 give 310.
	/// </summary>
	internal void UpdatePreferredSize()
	{
		if (Orientation == TPageScrollerOrientation.soHorizontal)
		{
			FPreferredSize = Control.Left + Control.Width;
		}
		else
		{
			FPreferredSize = Control.Top + Control.Height;
		}
	}

	/// <summary>
	/// With no child controls the hit test always returns 1 without calling the inherited handler.
	/// Once a child exists, the inherited handler decides.
	/// </summary>
	[MessageMethod(132)]
	public virtual void WMNCHitTest(ref TWMPosition Message)
	{
		if (ControlCount == 0)
		{
			Message.Result = 1;
		}
		else
		{
			base.WMNCHitTest(ref Message);
		}
	}

	/// <summary>
	/// The color is sent to the window only when a handle exists. CreateWnd replays this message,
	/// so a color set before the handle exists is still applied.
	/// </summary>
	[MessageMethod(45069)]
	public virtual void CMColorChanged(ref TMessage Message)
	{
		if (HandleAllocated())
		{
			Unit.SendMessage(Handle, 5124u, 0, Elrevia.Vcl.Graphics.Unit.ColorToRGB(Color));
		}
		base.CMColorChanged(ref Message);
	}

	/// <summary>
	/// A windowed child inserted outside loading becomes Control. Removals and non-windowed
	/// children are ignored here, and the inherited ControlChange is not called.
	/// </summary>
	protected internal override void ControlChange(bool Inserting, TControl Child)
	{
		if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0 && Child is TWinControl && Inserting)
		{
			DoSetControl(Child as TWinControl);
		}
	}

	/// <summary>
	/// Inherited alignment runs only at design time or when the control being aligned is Control
	/// itself. After that the preferred size is refreshed.
	/// </summary>
	protected internal override void AlignControls(TControl AControl, ref TRect Rect)
	{
		if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0 || (AControl != null && AControl.Equals(Control)))
		{
			base.AlignControls(AControl, ref Rect);
			if (Control != null)
			{
				UpdatePreferredSize();
				// The window is notified only when the child fills the cross axis exactly, meaning
				// its height in horizontal mode or its width in vertical mode.
				if ((Orientation == TPageScrollerOrientation.soHorizontal && Control.Height == ClientHeight) || (Orientation == TPageScrollerOrientation.soVertical && Control.Width == ClientWidth))
				{
					Perform(5122u, 0, 0);
				}
			}
		}
		// Runs on every call, even when the alignment above was skipped, so FPosition always
		// resyncs with the window.
		FPosition = Perform(5129u, 0, 0);
	}

	/// <summary>
	/// Sets up the window class and styles. The style bits come from AutoScroll, DragScroll and
	/// Orientation, which is why their setters call RecreateWnd.
	/// </summary>
	protected internal override void CreateParams(ref TCreateParams Params)
	{
		// The common control must be initialized before the window class is subclassed.
		Unit.InitCommonControl(4096);
		base.CreateParams(ref Params);
		CreateSubClass(ref Params, "SysPager");
		if (AutoScroll)
		{
			Params.Style |= 2u;
		}
		if (DragScroll)
		{
			Params.Style |= 4u;
		}
		// PSOrientationStyle is indexed by the orientation's ordinal to pick the matching style
		// bits.
		Params.Style |= Unit.PSOrientationStyle[(uint)Orientation];
		ref TWndClassInfo reference = ref Params.WindowClass;
		// The mask clears the two lowest bits of the window class style and keeps every other bit.
		reference.style &= 4294967292u;
	}

	/// <summary>
	/// A newly created window has none of the stored settings, so each one is sent again. The color
	/// step goes through CMColorChanged.
	/// </summary>
	protected internal override void CreateWnd()
	{
		base.CreateWnd();
		Perform(45069u, 0, 0);
		if (FControl != null)
		{
			Perform(5121u, 0, (int)FControl.Handle);
		}
		Perform(5130u, 0, ButtonSize);
		Perform(5126u, 0, Margin);
		Perform(5128u, 0, Position);
		Perform(5122u, 0, 0);
	}

	/// <summary>
	/// When Control is freed, the Control setter clears the field and tells the window it has no
	/// child.
	/// </summary>
	protected internal override void Notification(Component AComponent, TOperation Operation)
	{
		base.Notification(AComponent, Operation);
		if (Operation == TOperation.opRemove && object.Equals(AComponent, Control))
		{
			Control = null;
		}
	}

	/// <summary>
	/// Gives OnScroll the chance to change the step. With no handler, Delta is left unchanged.
	/// </summary>
	protected internal virtual void Scroll(TShiftState Shift, int X, int Y, TPageScrollerOrientation Orientation, ref int Delta)
	{
		if (FOnScroll != null)
		{
			FOnScroll(this, Shift, X, Y, Orientation, ref Delta);
		}
	}

	/// <summary>
	/// Starts at 150 × 45 with ButtonSize 12, DragScroll on and AutoScroll off. The control style
	/// drops caption and mouse capture and adds accepting child controls and parent background.
	/// </summary>
	public TPageScroller(Component AOwner)
		: base(AOwner)
	{
		Width = 150;
		Height = 45;
		TabStop = true;
		ControlStyle = ControlStyle & ~(TControlStyle.csSetCaption | TControlStyle.csCaptureMouse) | TControlStyle.csAcceptsControls | TControlStyle.csParentBackground;
		FButtonSize = 12;
		FDragScroll = true;
		FAutoScroll = false;
	}

	/// <summary>
	/// Maps each window state value 1, 2, 4 or 8 to a named state. Any other reply, 0 included, is
	/// reported as invisible.
	/// </summary>
	public TPageScrollerButtonState GetButtonState(TPageScrollerButton Button)
	{
		return Unit.SendMessage(Handle, 5132u, 0, Unit.PSButtonPos[(uint)Button]) switch
		{
			1 => TPageScrollerButtonState.bsNormal, 
			2 => TPageScrollerButtonState.bsGrayed, 
			4 => TPageScrollerButtonState.bsDepressed, 
			8 => TPageScrollerButtonState.bsHot, 
			_ => TPageScrollerButtonState.bsInvisible, 
		};
	}

	/// <summary>
	/// This property and the plain pass-throughs that follow only forward to the inherited members.
	/// They add attributes for the component's property list and defaults.
	/// </summary>
	[DefaultValue((short)0)]
	[Browsable(true)]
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

	/// <summary>
	/// Forwards the inherited storage decision. The other stored_ methods below do the same for
	/// their properties.
	/// </summary>
	public bool stored_Anchors()
	{
		return base.stored_Anchors();
	}

	[DefaultValue((short)0)]
	[Browsable(true)]
	public bool AutoScroll
	{
		get
		{
			return FAutoScroll;
		}
		set
		{
			SetAutoScroll(value);
		}
	}

	[Browsable(true)]
	[DefaultValue(0)]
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

	/// <summary>
	/// The default of 12 matches what the constructor assigns.
	/// </summary>
	[Browsable(true)]
	[DefaultValue(12)]
	public int ButtonSize
	{
		get
		{
			return FButtonSize;
		}
		set
		{
			SetButtonSize(value);
		}
	}

	public TColor Color
	{
		get
		{
			return base.Color;
		}
		set
		{
			base.Color = value;
		}
	}

	public bool stored_Color()
	{
		return base.stored_Color();
	}

	[Browsable(true)]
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

	/// <summary>
	/// Assigning a control goes through SetControl, which also reparents both the new child and the
	/// old one.
	/// </summary>
	[Browsable(true)]
	public TWinControl Control
	{
		get
		{
			return FControl;
		}
		set
		{
			SetControl(value);
		}
	}

	[DefaultValue((short)0)]
	[Browsable(true)]
	public bool DockSite
	{
		get
		{
			return base.DockSite;
		}
		set
		{
			base.DockSite = value;
		}
	}

	[DefaultValue((short)(-12))]
	[Browsable(true)]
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

	[DefaultValue((short)0)]
	[Browsable(true)]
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

	[DefaultValue((short)0)]
	[Browsable(true)]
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

	[DefaultValue((short)(-1))]
	[Browsable(true)]
	public bool DragScroll
	{
		get
		{
			return FDragScroll;
		}
		set
		{
			SetDragScroll(value);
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

	public TFont Font
	{
		get
		{
			return base.Font;
		}
		set
		{
			base.Font = value;
		}
	}

	public bool stored_Font()
	{
		return base.stored_Font();
	}

	[DefaultValue(0)]
	[Browsable(true)]
	public int Margin
	{
		get
		{
			return FMargin;
		}
		set
		{
			SetMargin(value);
		}
	}

	[Browsable(true)]
	[DefaultValue((short)0)]
	public TPageScrollerOrientation Orientation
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

	[DefaultValue((short)(-1))]
	[Browsable(true)]
	public bool ParentBackground
	{
		get
		{
			return base.ParentBackground;
		}
		set
		{
			base.ParentBackground = value;
		}
	}

	[DefaultValue((short)(-1))]
	[Browsable(true)]
	public bool ParentColor
	{
		get
		{
			return base.ParentColor;
		}
		set
		{
			base.ParentColor = value;
		}
	}

	[DefaultValue((short)(-1))]
	[Browsable(true)]
	public bool ParentFont
	{
		get
		{
			return base.ParentFont;
		}
		set
		{
			base.ParentFont = value;
		}
	}

	[DefaultValue((short)(-1))]
	[Browsable(true)]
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

	[Browsable(true)]
	public TPopupMenu PopupMenu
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

	/// <summary>
	/// Reading returns the cached field, which SetPosition, AlignControls and scroll notifications
	/// keep updated.
	/// </summary>
	[DefaultValue(0)]
	[Browsable(true)]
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

	[DefaultValue((short)(-1))]
	[Browsable(true)]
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

	[DefaultValue((short)(-1))]
	[Browsable(true)]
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
	/// The Synchronized accessors below lock the instance and delegate to the inherited event
	/// storage.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public TNotifyEvent get_OnClick()
	{
		return base.get_OnClick();
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void set_OnClick(TNotifyEvent Value)
	{
		base.set_OnClick(Value);
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public bool stored_OnClick()
	{
		return base.stored_OnClick();
	}

	public event TNotifyEvent OnClick
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			base.OnClick += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			base.OnClick -= value;
		}
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public TContextPopupEvent get_OnContextPopup()
	{
		return base.get_OnContextPopup();
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void set_OnContextPopup(TContextPopupEvent Value)
	{
		base.set_OnContextPopup(Value);
	}

	public event TContextPopupEvent OnContextPopup
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			base.OnContextPopup += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			base.OnContextPopup -= value;
		}
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public TNotifyEvent get_OnDblClick()
	{
		return base.get_OnDblClick();
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void set_OnDblClick(TNotifyEvent Value)
	{
		base.set_OnDblClick(Value);
	}

	public event TNotifyEvent OnDblClick
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			base.OnDblClick += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			base.OnDblClick -= value;
		}
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public TDragDropEvent get_OnDragDrop()
	{
		return base.get_OnDragDrop();
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void set_OnDragDrop(TDragDropEvent Value)
	{
		base.set_OnDragDrop(Value);
	}

	public event TDragDropEvent OnDragDrop
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			base.OnDragDrop += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			base.OnDragDrop -= value;
		}
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public TDragOverEvent get_OnDragOver()
	{
		return base.get_OnDragOver();
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void set_OnDragOver(TDragOverEvent Value)
	{
		base.set_OnDragOver(Value);
	}

	public event TDragOverEvent OnDragOver
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			base.OnDragOver += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			base.OnDragOver -= value;
		}
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public TEndDragEvent get_OnEndDock()
	{
		return base.get_OnEndDock();
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void set_OnEndDock(TEndDragEvent Value)
	{
		base.set_OnEndDock(Value);
	}

	public event TEndDragEvent OnEndDock
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			base.OnEndDock += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			base.OnEndDock -= value;
		}
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public TEndDragEvent get_OnEndDrag()
	{
		return base.get_OnEndDrag();
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void set_OnEndDrag(TEndDragEvent Value)
	{
		base.set_OnEndDrag(Value);
	}

	public event TEndDragEvent OnEndDrag
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			base.OnEndDrag += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			base.OnEndDrag -= value;
		}
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public TNotifyEvent get_OnEnter()
	{
		return base.get_OnEnter();
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void set_OnEnter(TNotifyEvent Value)
	{
		base.set_OnEnter(Value);
	}

	public event TNotifyEvent OnEnter
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			base.OnEnter += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			base.OnEnter -= value;
		}
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public TNotifyEvent get_OnExit()
	{
		return base.get_OnExit();
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void set_OnExit(TNotifyEvent Value)
	{
		base.set_OnExit(Value);
	}

	public event TNotifyEvent OnExit
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			base.OnExit += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			base.OnExit -= value;
		}
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public TKeyEvent get_OnKeyDown()
	{
		return base.get_OnKeyDown();
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void set_OnKeyDown(TKeyEvent Value)
	{
		base.set_OnKeyDown(Value);
	}

	public event TKeyEvent OnKeyDown
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			base.OnKeyDown += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			base.OnKeyDown -= value;
		}
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public TKeyPressEvent get_OnKeyPress()
	{
		return base.get_OnKeyPress();
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void set_OnKeyPress(TKeyPressEvent Value)
	{
		base.set_OnKeyPress(Value);
	}

	public event TKeyPressEvent OnKeyPress
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			base.OnKeyPress += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			base.OnKeyPress -= value;
		}
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public TKeyEvent get_OnKeyUp()
	{
		return base.get_OnKeyUp();
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void set_OnKeyUp(TKeyEvent Value)
	{
		base.set_OnKeyUp(Value);
	}

	public event TKeyEvent OnKeyUp
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			base.OnKeyUp += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			base.OnKeyUp -= value;
		}
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public TMouseWheelEvent get_OnMouseWheel()
	{
		return base.get_OnMouseWheel();
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void set_OnMouseWheel(TMouseWheelEvent Value)
	{
		base.set_OnMouseWheel(Value);
	}

	public event TMouseWheelEvent OnMouseWheel
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			base.OnMouseWheel += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			base.OnMouseWheel -= value;
		}
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public TNotifyEvent get_OnResize()
	{
		return base.get_OnResize();
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void set_OnResize(TNotifyEvent Value)
	{
		base.set_OnResize(Value);
	}

	public event TNotifyEvent OnResize
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			base.OnResize += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			base.OnResize -= value;
		}
	}

	/// <summary>
	/// Unlike the other accessors, these read and write FOnScroll directly, which is the field
	/// CNNotify reaches through Scroll.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public TPageScrollEvent get_OnScroll()
	{
		return FOnScroll;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void set_OnScroll(TPageScrollEvent Value)
	{
		FOnScroll = Value;
	}

	/// <summary>
	/// Adding a handler replaces any existing one.
	/// </summary>
	public event TPageScrollEvent OnScroll
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			set_OnScroll(value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			// Removing clears the handler only when the same delegate is still installed.
			// Otherwise the call does nothing.
			if ((object)get_OnScroll() == (object)value)
			{
				set_OnScroll(null);
			}
		}
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public TStartDockEvent get_OnStartDock()
	{
		return base.get_OnStartDock();
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void set_OnStartDock(TStartDockEvent Value)
	{
		base.set_OnStartDock(Value);
	}

	public event TStartDockEvent OnStartDock
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			base.OnStartDock += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			base.OnStartDock -= value;
		}
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public TStartDragEvent get_OnStartDrag()
	{
		return base.get_OnStartDrag();
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void set_OnStartDrag(TStartDragEvent Value)
	{
		base.set_OnStartDrag(Value);
	}

	public event TStartDragEvent OnStartDrag
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			base.OnStartDrag += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			base.OnStartDrag -= value;
		}
	}

	/// <summary>
	/// Forces Unit's class constructor to run before TPageScroller is used.
	/// </summary>
	static TPageScroller()
	{
		RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
	}
}
