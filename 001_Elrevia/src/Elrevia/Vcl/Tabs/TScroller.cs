/*
 * TScroller is a two-button scroll control: its left half lowers Position and its right half
 * raises it by Change, within Min and Max. Pressing a half captures the mouse and starts a 100 ms
 * timer that repeats the step while the pointer stays over that half. Moving the pointer off the
 * half pauses the timer, and releasing the button applies one last step. Every real position
 * change repaints the control and raises OnClick. TTabList is a string list that keeps its
 * TTabSet's selected index, first visible tab and painting in step with inserts, deletes, clears
 * and bulk adds.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Graphics;
using System.Reflection;
using Elrevia.Delphi;
using Elrevia.Delphi.System;

namespace Elrevia.Vcl.Tabs
{
	/// <summary>
	/// AllowChange is passed by reference, so a handler's assignment to it is visible to the
	/// caller.
	/// </summary>
	public delegate void TTabChangingEvent(object Sender, ref bool AllowChange);

	public class TScroller : TCustomControl
	{
		/// <summary>
		/// These message numbers bind the handler methods below through MessageMethod attributes.
		/// </summary>
		internal const int WM_SIZE = 0x0005;
		internal const int WM_MOUSEMOVE = 0x0200;
		internal const int WM_LBUTTONDOWN = 0x0201;
		internal const int WM_LBUTTONUP = 0x0202;
		internal const int WM_LBUTTONDBLCLK = 0x0203;

		internal int FMin;
		internal int FMax;
		internal int FPosition;
		internal TNotifyEvent FOnClick;
		internal int FChange;
		internal TScrollOrientation FScrollOrientation;
		internal TBitmap Bitmap;
		internal bool Pressed;
		internal bool Down;
		internal TScrollBtn Current;
		internal int pWidth;
		internal int pHeight;
		internal TTimer FDownTimer;

		/// <summary>
		/// Min accepts only values below Max. Starting from 0/0, setting Min=2 is ignored until Max
		/// is raised first, for example Max=5 and then Min=2. Position is not clamped again here.
		/// </summary>
		internal void SetMin(int Value)
		{
			if (Value < FMax)
				FMin = Value;
		}

		/// <summary>
		/// Max must stay above Min, so with Min=0 setting Max=0 or a negative value is ignored.
		/// Position is not clamped again.
		/// </summary>
		internal void SetMax(int Value)
		{
			if (Value > FMin)
				FMax = Value;
		}

		/// <summary>
		/// The value is compared before it is clamped. With Position=Max=5, setting 6 clamps back
		/// to 5 and still invalidates the control and raises OnClick.
		/// </summary>
		internal void SetPosition(int Value)
		{
			if (Value != FPosition)
			{
				if (Value < Min)
					Value = Min;
				if (Value > Max)
					Value = Max;
				FPosition = Value;
				Invalidate();
				if (FOnClick != null)
					FOnClick(this);
			}
		}

		internal bool CanScrollLeft()
		{
			return Position > Min;
		}

		internal bool CanScrollRight()
		{
			return Position < Max;
		}

		/// <summary>
		/// The control is split at half of pWidth: with pWidth=24, X&lt;12 picks the left button. A
		/// press on a side that cannot scroll returns before the mouse is captured or the timer
		/// starts.
		/// </summary>
		internal void DoMouseDown(int X)
		{
			if (X < pWidth/2)
				Current = TScrollBtn.sbLeft;
			else
				Current = TScrollBtn.sbRight;
			switch (Current)
			{
				case TScrollBtn.sbLeft:
                    if (!CanScrollLeft())
                    {
                        return;
                    }
					break;
				case TScrollBtn.sbRight:
                    if (!CanScrollRight())
                    {
                        return;
                    }
					break;
			} 
			// Pressed means the button is held, and Down means the pointer is also over the half
			// that was pressed. Paint and the timer both read Down.
			Pressed = true;
			Down = true;
			Invalidate();
			// Capturing the mouse keeps move and button-up messages coming even when the pointer
			// leaves the control.
			Windows.Unit.SetCapture(Handle);
			FDownTimer.Enabled = true;
		}

		/// <summary>
		/// This is a single-handler event: adding replaces any existing handler, and removing
		/// clears it only if the same delegate is given.
		/// </summary>
		public event Elrevia.Vcl.Classes.TNotifyEvent OnClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnClick(value);
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (object.ReferenceEquals(get_OnClick(), value))
					set_OnClick(null);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Classes.TNotifyEvent get_OnClick()
		{
			return FOnClick;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnClick(Elrevia.Vcl.Classes.TNotifyEvent Value)
		{
			FOnClick = Value;
		}

		/// <summary>
		/// The button size comes from Unit tables indexed by the orientation's ordinal. Because
		/// this runs only on a change, the default orientation keeps the 24x13 size set in the
		/// constructor.
		/// </summary>
		internal void SetScrollOrientation([In] TScrollOrientation Value)
		{
			if (FScrollOrientation != Value)
			{
				pWidth = Unit.cWidthSize[(int) (byte) Value];
				pHeight = Unit.cHeightSize[(int) (byte) Value];
				FScrollOrientation = Value;
				Resize();
				Invalidate();
			}
		}

		/// <summary>
		/// When the pressed side can no longer scroll, ThePosition stays equal to Position, so
		/// SetPosition does nothing and no further OnClick is raised.
		/// </summary>
		internal void DoScrollTimer(object Sender)
		{
			if (Down)
			{
				int ThePosition = Position;
				switch (Current)
				{
					case TScrollBtn.sbLeft:
						if (CanScrollLeft())
							ThePosition -= Change;
						break;
					case TScrollBtn.sbRight:
						if (CanScrollRight())
							ThePosition += Change;
						break;
				} 
				Position = ThePosition;
			}
		}

		/// <summary>
		/// Change is not validated, so zero or negative steps are stored as given.
		/// </summary>
		[DefaultValue(1)]
		[Browsable(true)]
		public int Change
		{
			get
			{
				return FChange;
			}

			set
			{
				FChange = value;
			}
		}

		[MessageMethod(WM_LBUTTONDOWN)]
		public virtual void WMLButtonDown(ref TWMMouse Message)
		{
			DoMouseDown(Message.XPos);
		}

		[MessageMethod(WM_LBUTTONDBLCLK)]
		public virtual void WMLButtonDblClk(ref TWMMouse Message)
		{
			DoMouseDown(Message.XPos);
		}

		[MessageMethod(WM_MOUSEMOVE)]
		public virtual void WMMouseMove(ref TWMMouse Message)
		{
			if (Pressed)
			{
				TPoint Pt = Types.Unit.Point(Message.XPos, Message.YPos);
				// R covers the pressed half. For pWidth=24 the left half starts at x=0, and the
				// right half is the same rectangle moved to start at x=12.
				TRect R = Types.Unit.Rect(0, 0, pWidth/2, pHeight);
				if (Current == TScrollBtn.sbRight)
					Types.Unit.OffsetRect(ref R, pWidth/2, 0);
				// Down flips only when the pointer crosses the edge of R, so the timer pauses
				// while the pointer is outside the half and resumes when it comes back.
				if (Types.Unit.PtInRect(R, Pt) != Down)
				{
					Down = !Down;
					FDownTimer.Enabled = Down;
					Invalidate();
				}
			}
		}

		[MessageMethod(WM_LBUTTONUP)]
		public virtual void WMLButtonUp(ref TWMMouse Message)
		{
			// The timer is stopped before capture is released, so no timer step can arrive after
			// the button is up.
			FDownTimer.Enabled = false;
			Windows.Unit.ReleaseCapture();
			Pressed = false;
			if (Down)
			{
				Down = false;
				// The final step skips the CanScroll checks and relies on SetPosition to clamp. A
				// quick click gives one step, while a hold that fired the timer n times gives n+1
				// steps.
				int ThePosition = Position;
				switch (Current)
				{
					case TScrollBtn.sbLeft:
						ThePosition -= Change;
						break;
					case TScrollBtn.sbRight:
						ThePosition += Change;
						break;
				} 
				Position = ThePosition;
			}
		}

		[MessageMethod(WM_SIZE)]
		public virtual void WMSize(ref TWMSize Message)
		{
			// The requested size is overridden: with pWidth=24 and pHeight=13 the control becomes
			// 23x13.
			base.WMSize(ref Message);
			Width = pWidth - 1;
			Height = pHeight;
		}

		/// <summary>
		/// A single Bitmap object is reloaded for each half, so each image is drawn before the next
		/// load. The choice between disabled, pressed and normal images depends on CanScroll and on
		/// Down together with Current.
		/// </summary>
		protected internal override void Paint()
		{

			TCanvas C = Canvas;
			// The resource names are looked up in the executing assembly under the
			// "Elrevia.Vcl.Tabs" namespace.
			Assembly myAssembly = Assembly.GetExecutingAssembly();
			if (CanScrollLeft())
				if (Down && Current == TScrollBtn.sbLeft)
					Bitmap.LoadFromResourceName(
						Unit.cLeftDnOrient[(int) (byte) FScrollOrientation], 
						"Elrevia.Vcl.Tabs", myAssembly);
				else
					Bitmap.LoadFromResourceName(
						Unit.cLeftOrient[(int) (byte) FScrollOrientation], 
						"Elrevia.Vcl.Tabs", myAssembly);
			else
                Bitmap.LoadFromResourceName(
                    Unit.cLeftDisOrient[(int) (byte) FScrollOrientation], 
                    "Elrevia.Vcl.Tabs", myAssembly);
			C.Draw(0, 0,  Bitmap);
			if (CanScrollRight())
				if (Down && Current == TScrollBtn.sbRight)
					Bitmap.LoadFromResourceName(
						Unit.cRightDnOrient[(int) (byte) FScrollOrientation], 
						"Elrevia.Vcl.Tabs", myAssembly);
				else
					Bitmap.LoadFromResourceName(
						Unit.cRightOrient[(int) (byte) FScrollOrientation], 
						"Elrevia.Vcl.Tabs", myAssembly);
			else
	 			Bitmap.LoadFromResourceName(
	 				Unit.cRightDisOrient[(int) (byte) FScrollOrientation], 
	 				"Elrevia.Vcl.Tabs", myAssembly);
			// The right image starts at pWidth/2-1 (11 for width 24), overlapping the left image
			// by one pixel so both fit in the 23-pixel width.
			C.Draw(pWidth/2 - 1, 0,  Bitmap);
		}

		[DefaultValue(0)]
		[Browsable(true)]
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

		[DefaultValue(0)]
		[Browsable(true)]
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

		[Browsable(true)]
		public TScrollOrientation ScrollOrientation
		{
			get
			{
				return FScrollOrientation;
			}

			[param:In] set
			{
				SetScrollOrientation(value);
			}
		}

		static TScroller()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}

		public TScroller(Component AOwner) : base(AOwner)
		{
			ControlStyle |= TControlStyle.csOpaque;
			Bitmap = new TBitmap();
			pWidth = 24;
			pHeight = 13;
			FMin = 0;
			FMax = 0;
			FPosition = 0;
			FChange = 1;
			// The timer is created with no owner, so this control has to free it itself in
			// Dispose.
			FDownTimer = new TTimer(null);
			FDownTimer.Enabled = false;
			FDownTimer.Interval = 100;
			FDownTimer.set_OnTimer(new TNotifyEvent(this.DoScrollTimer));
		}

		public override void Dispose()
		{
			// The Disposed_ flag makes repeated Dispose calls do nothing. The object temporaries
			// exist because FreeAndNil takes its argument by reference as object.
			if (!Disposed_)
			{
				object tempref_FDownTimer = (object) FDownTimer as object;
				SysUtils.Unit.FreeAndNil(ref tempref_FDownTimer);
				FDownTimer = tempref_FDownTimer as Elrevia.Vcl.TTimer;
				object tempref_Bitmap = (object) Bitmap as object;
				SysUtils.Unit.FreeAndNil(ref tempref_Bitmap);
				Bitmap = tempref_Bitmap as Elrevia.Vcl.TBitmap;
				base.Dispose();
				Disposed_ = true;
			}
		}
	}

	public class TTabList : TStringList
	{
		internal const uint WM_SETREDRAW = 0x000B;

		/// <summary>
		/// Put, Insert and Add skip the tab set when this is null, but Delete, Clear and AddStrings
		/// use it directly and require it to be set.
		/// </summary>
		internal TTabSet Tabs;

		protected internal override void Put(int Index, [In] string S)
		{
			base.Put(Index, S);
			if (Tabs != null)
				Tabs.Invalidate();
		}

		public override void Insert(int Index, [In] string S)
		{
			base.Insert(Index, S);
			if (Tabs != null)
			{
				// Inserting at or before the selected tab shifts the index so the same string
				// stays selected. With TabIndex 2, inserting at 1 or 2 gives 3. FTabIndex is
				// written directly, so no Click is raised.
				if (Index <= Tabs.FTabIndex)
					Tabs.FTabIndex = Tabs.FTabIndex + 1;
				Tabs.Invalidate();
			}
		}

		public override void Delete(int Index)
		{
			// The selected index is read before the delete so it can be adjusted against the old
			// position. With 5 tabs, TabIndex 4 and deleting index 4, the index becomes 3.
			int SaveIndex = Tabs.TabIndex;
			base.Delete(Index);
			// Shifts the index down one when an earlier tab is deleted, and otherwise keeps the
			// old index when it is still in range. Otherwise it picks the new last tab,
			// or -1 when the list is now empty.
			if (Index < SaveIndex)
				Tabs.FTabIndex = SaveIndex - 1;
			else if (SaveIndex < Count)
				Tabs.FTabIndex = SaveIndex;
			else
				Tabs.FTabIndex = Count - 1;
			// When the last visible tab was the list's last tab, the first visible index moves
			// back one, so the view fills from the end instead of leaving a gap.
			if (Tabs.HandleAllocated() && !Tabs.FShrinkToFit && Count > 0)
			{
				if (Tabs.FVisibleTabs < Count)
					Tabs.SetupTabPositions();
				int LastTab = Tabs.FFirstIndex + Tabs.FVisibleTabs - 1;
				if (LastTab == Count - 1)
					if (Tabs.FFirstIndex > 0)
						Tabs.FFirstIndex = Tabs.FFirstIndex - 1;
				Tabs.FixTabPos();
			}
			// Tab positions are recomputed in every case, whatever happened in the branch above.
			Tabs.SetupTabPositions();
			Tabs.Invalidate();
			// Click is raised only when the deleted tab was the selected one.
			if (SaveIndex == Index)
				Tabs.Click();
		}

		public override int Add([In] string S)
		{
			// Appending does not change the selected index, so a repaint is enough.
			int tempAdd_result = base.Add(S);
			if (Tabs != null)
				Tabs.Invalidate();
			return tempAdd_result;
		}

		public override void Clear()
		{
			base.Clear();
			// The index is reset to -1 directly, without raising Click.
			Tabs.FTabIndex = -1;
			Tabs.Invalidate();
		}

		public override void AddStrings(TStrings Strings)
		{
			// Redraw is suspended during the bulk add and then resumed, and the single Invalidate
			// call that follows repaints once for the whole batch.
			Windows.Unit.SendMessage(Tabs.Handle, WM_SETREDRAW, 0, 0);
			base.AddStrings(Strings);
			Windows.Unit.SendMessage(Tabs.Handle, WM_SETREDRAW, 1, 0);
			Tabs.Invalidate();
		}

		static TTabList()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}

		public TTabList()
		{
		}
	}
}
