/*
 * Wraps a native scroll bar window as a component whose range, position and page size live in
 * fields and are copied into the window whenever a handle exists. Scroll notifications arrive
 * through the message methods and go to DoScroll, which computes a new position, clamps it, lets
 * the OnScroll handler adjust it and commits it through SetPosition. Min, Max and Position all
 * funnel into SetParams, the one place that validates the range, clamps the position, updates the
 * window and raises OnChange. For a horizontal bar in right-to-left mode, the window holds the
 * mirrored value Max minus Position, and FRTLFactor, set in CreateParams, reverses line and page
 * steps. Most remaining members republish inherited properties and events.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.StdCtrls
{

	/// <summary>
	/// Instances come from the constructor below or from the factory method of the nested
	/// MetaTScrollBar.
	/// </summary>
	public class TScrollBar : TWinControl
	{
		/// <summary>
		/// Orientation of the bar. CreateParams reads it for the window style, and NotRightToLeft
		/// reads it because only horizontal bars are mirrored.
		/// </summary>
		internal TScrollBarKind FKind;
		
		/// <summary>
		/// Logical position, kept within FMin..FMax by SetParams. In mirrored mode the window holds
		/// FMax - FPosition instead.
		/// </summary>
		internal int FPosition;
		
		internal int FMin;
		
		internal int FMax;
		
		/// <summary>
		/// Starts at 0. SetPageSize rejects values above FMax, and SetParams in turn refuses a max
		/// below the current page size.
		/// </summary>
		internal int FPageSize;
		
		/// <summary>
		/// Either +1 or -1 as set in CreateParams, and multiplied into line and page steps in
		/// DoScroll. The constructor never sets it, so it stays 0 until CreateParams runs, and
		/// until then those steps would move nothing.
		/// </summary>
		internal int FRTLFactor;
		
		/// <summary>
		/// Step sizes used by DoScroll for line and page moves. Their properties assign them
		/// directly, with no validation and no window update.
		/// </summary>
		internal TScrollBarInc FSmallChange;
		
		internal TScrollBarInc FLargeChange;
		
		/// <summary>
		/// Holds a single handler, not a chain: adding through the OnChange event replaces whatever
		/// was there.
		/// </summary>
		internal TNotifyEvent FOnChange;
		
		/// <summary>
		/// Holds a single handler, like FOnChange. Scroll passes it the position by ref.
		/// </summary>
		internal TScrollEvent FOnScroll;
		
		/// <summary>
		/// Turns one scroll notification into a committed position. It applies the step for the
		/// scroll code, clamps the result to FMin..FMax, offers it to Scroll/OnScroll, then hands
		/// the possibly changed value to SetPosition.
		/// </summary>
		internal void DoScroll(ref TWMScroll Message)
		{
			int vVarPos = default(int);
			int newPos = default(int);
			tagSCROLLINFO vVarSi = default(tagSCROLLINFO);
			
			// Starts from the current position, so a scroll code not matched below leaves the
			// position as it is and only goes through the clamp and OnScroll.
			newPos = FPosition;
			TScrollCode Value = (TScrollCode)(byte)Message.ScrollCode;
			switch (Value)
			{
				case TScrollCode.scLineUp:
				{
					// Multiplying by FRTLFactor reverses the direction for a mirrored bar. With
					// FPosition 10, SmallChange 1 and factor -1, a line-up notification gives 11.
					newPos = newPos - ((int)(ushort)FSmallChange * FRTLFactor);
					
					break;
				}
				case TScrollCode.scLineDown:
				{
					newPos = newPos + ((int)(ushort)FSmallChange * FRTLFactor);
					
					break;
				}
				case TScrollCode.scPageUp:
				{
					newPos = newPos - ((int)(ushort)FLargeChange * FRTLFactor);
					
					break;
				}
				case TScrollCode.scPageDown:
				{
					newPos = newPos + ((int)(ushort)FLargeChange * FRTLFactor);
					
					break;
				}
				// Position and track notifications both take the thumb position from the window
				// instead of computing a step.
				case TScrollCode.scPosition:
				case TScrollCode.scTrack:
				{
					vVarSi.cbSize = (uint)Marshal.SizeOf(vVarSi.GetType());
					vVarSi.fMask = (uint)23;
					// Reads the live track position from the window rather than from the message.
					Elrevia.Vcl.Windows.Unit.GetScrollInfo(Handle, (int)(byte)2, ref vVarSi);
					newPos = vVarSi.nTrackPos;
					// The window works in mirrored coordinates here, so the value is converted
					// back. With FMax 100, a track position of 70 becomes logical position 30.
					if (NotRightToLeft() == false) 
					{
						newPos = FMax - newPos;
						
					}
					
					break;
				}
				case TScrollCode.scTop:
				{
					newPos = FMin;
					
					break;
				}
				case TScrollCode.scBottom:
				{
					newPos = FMax;
					
					break;
				}
			}
			// Clamps the result whatever the step was. With FPosition 98, LargeChange 5 and FMax
			// 100, page-down gives 103, which is cut back to 100.
			if (newPos < FMin)
			{
				
				newPos = FMin;
			}
			if (newPos > FMax)
			{
				
				newPos = FMax;
			}
			// Copied into a local because Scroll takes it by ref. The handler may overwrite it,
			// and SetPosition commits whatever it leaves; SetParams then clamps that value once
			// more.
			vVarPos = newPos;
			Scroll((TScrollCode)(byte)Message.ScrollCode, ref vVarPos);
			SetPosition(vVarPos);
		}
		
		/// <summary>
		/// Returns false only for a horizontal bar in right-to-left mode, which is the one mirrored
		/// case. Vertical bars always report true.
		/// </summary>
		internal bool NotRightToLeft()
		{
			int VarResult = 0;
			if (IsRightToLeft() & (FKind != TScrollBarKind.sbVertical))
			{
				
				VarResult = 0;
			}
			else
			{
				
				VarResult = 1;
			}
			return VarResult != 0;
		}
		
		/// <summary>
		/// Does nothing if the kind is unchanged. Otherwise it swaps width and height so the bar
		/// keeps its thickness across the new orientation. The swap is skipped while the component
		/// is loading, and the window is always recreated because orientation comes from the style
		/// bits set in CreateParams.
		/// </summary>
		internal void SetKind(TScrollBarKind Value)
		{
			if (FKind != Value)
			{
				
				FKind = Value;
				if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == (TComponentState)0)
				{
					
					base.SetBounds(Left, Top, Height, Width);
				}
				RecreateWnd();
			}
		}
		
		/// <summary>
		/// The Max, Min and Position setters each keep the other two current values and route
		/// through SetParams, so every change is checked against the whole range. For example,
		/// setting Max below the current Min throws.
		/// </summary>
		internal void SetMax(int Value)
		{
			
			SetParams(FPosition, FMin, Value);
		}
		
		internal void SetMin(int Value)
		{
			
			SetParams(FPosition, Value, FMax);
		}
		
		internal void SetPosition(int Value)
		{
			
			SetParams(Value, FMin, FMax);
		}
		
		/// <summary>
		/// Silently ignores a value equal to the current one or greater than FMax. If no handle
		/// exists yet, only the field changes, and CreateWnd pushes it to the window later.
		/// </summary>
		internal void SetPageSize(int Value)
		{
			tagSCROLLINFO vVarSi = default(tagSCROLLINFO);
			if ((FPageSize != Value) & (Value <= FMax))
			{
				FPageSize = Value;
				vVarSi.cbSize = (uint)Marshal.SizeOf(vVarSi.GetType());
				vVarSi.nPage = (uint)Value;
				vVarSi.fMask = (uint)2;
				if (HandleAllocated() != false)
				{
					
					Elrevia.Vcl.Windows.Unit.SetScrollInfo(Handle, (int)(byte)2, ref vVarSi, true);
				}
			}
		}
		
		/// <summary>
		/// Horizontal and vertical notifications share DoScroll. The kind matters there only
		/// through the right-to-left checks.
		/// </summary>
		[MessageMethod(48404)]
		public virtual void CNHScroll( ref TWMScroll Message)
		{
			
			DoScroll(ref Message);
		}
		
		[MessageMethod(48405)]
		public virtual void CNVScroll( ref TWMScroll Message)
		{
			
			DoScroll(ref Message);
		}
		
		/// <summary>
		/// Passes the message unchanged to the default window procedure. The call's return value is
		/// discarded, so Message.Result is not set from it.
		/// </summary>
		[MessageMethod(48439)]
		public virtual void CNCtlColorScrollBar( ref TMessage Message)
		{
			Elrevia.Vcl.Windows.Unit.CallWindowProc(get_DefWndProc(), Handle, (uint)Message.Msg, Message.WParam, Message.LParam);
		}
		
		[MessageMethod(20)]
		public virtual void WMEraseBkgnd( ref TWMEraseBkgnd Message)
		{
			// DefaultHandler takes an object by ref, so the message is boxed, passed on, and cast
			// back from whatever object the handler leaves.
			object vVarMessage = Message;
			base.DefaultHandler(ref vVarMessage);
			Message = vVarMessage as TWMEraseBkgnd;
		}
		
		/// <summary>
		/// Adds the scroll bar window class and orientation style to the inherited parameters, and
		/// picks the step sign for DoScroll.
		/// </summary>
		protected internal override void CreateParams( ref TCreateParams Params)
		{
			base.CreateParams(ref Params);
			base.CreateSubClass(ref Params, "SCROLLBAR");
			// SBKinds maps the kind to its style bits. A vertical bar then adds one of two further
			// flags, depending on right-to-left alignment.
			Params.Style = Params.Style | Unit.SBKinds[(int)FKind];
			if (FKind == TScrollBarKind.sbVertical)
			{
				if (UseRightToLeftAlignment() == false)
				{
					
					Params.Style = Params.Style | 4;
				}
				else
				{
					
					Params.Style = Params.Style | 2;
				}
			}
			// Set here, so every window recreation refreshes the sign; SetKind's recreation is one
			// such case.
			if (NotRightToLeft())
			{
				
				FRTLFactor = 1;
			}
			else
			{
				
				FRTLFactor = -1;
			}
		}
		
		/// <summary>
		/// Creates the window, then pushes the stored range, page size and position into it,
		/// because the new window starts without them.
		/// </summary>
		protected internal override void CreateWnd()
		{
			tagSCROLLINFO vVarSi = default(tagSCROLLINFO);
			TRect b = default(TRect);
			// The bounds are captured before creation and reapplied afterwards, so the new window
			// ends up at the control's earlier bounds.
			b = base.BoundsRect;
			base.CreateWnd();
			base.BoundsRect = b;
			Elrevia.Vcl.Windows.Unit.SetScrollRange(Handle, (int)(byte)2, FMin, FMax, false);
			vVarSi.cbSize = (uint)Marshal.SizeOf(vVarSi.GetType());
			vVarSi.nPage = (uint)FPageSize;
			vVarSi.fMask = (uint)2;
			Elrevia.Vcl.Windows.Unit.SetScrollInfo(Handle, (int)(byte)2, ref vVarSi, false);
			if (NotRightToLeft())
			{
				
				Elrevia.Vcl.Windows.Unit.SetScrollPos(Handle, (int)(byte)2, FPosition, true);
			}
			else
			{
				
				// Mirrored mode stores the reflected position: with FMax 100 and FPosition 30, the
				// window gets 70.
				Elrevia.Vcl.Windows.Unit.SetScrollPos(Handle, (int)(byte)2, FMax - FPosition, true);
			}
		}
		
		/// <summary>
		/// SetParams calls this only when the position actually changes. The inherited Changed runs
		/// before the user handler.
		/// </summary>
		protected internal virtual void Change()
		{
			base.Changed();
			if (FOnChange != null)
			{
				
				FOnChange(this);
			}
		}
		
		/// <summary>
		/// Override point between clamping and committing in DoScroll. Because ScrollPos is by ref,
		/// a handler can redirect or cancel the move, for example by setting it back to the current
		/// Position.
		/// </summary>
		protected internal virtual void Scroll(TScrollCode ScrollCode, ref int ScrollPos)
		{
			if (FOnScroll != null)
			{
				
				FOnScroll(this, ScrollCode, ref ScrollPos);
			}
		}
		
		/// <summary>
		/// Sets size, tab stop and style flags, and starts with range 0..100 at position 0. The
		/// window itself is created later, so no scroll calls are made here.
		/// </summary>
		public TScrollBar(System.ComponentModel.Component AOwner): base(AOwner)
		{
			this.Width = 121;
			this.Height = Elrevia.Vcl.Windows.Unit.GetSystemMetrics(3);
			this.TabStop = true;
			this.ControlStyle = Elrevia.Vcl.TControlStyle.csFramed | Elrevia.Vcl.TControlStyle.csOpaque | Elrevia.Vcl.TControlStyle.csDoubleClicks;
			FKind = TScrollBarKind.sbHorizontal;
			FPosition = (int)0;
			FMin = (int)0;
			FMax = (int)100;
			// Both steps start at TScrollBarInc's minimum value.
			FSmallChange = TScrollBarInc.MinValue;
			FLargeChange = TScrollBarInc.MinValue;
			// The input method is disabled only when the locale check and the platform check both
			// hold.
			if ((Elrevia.Vcl.SysUtils.Unit.SysLocale.FarEast != false) && (Elrevia.Vcl.SysUtils.Unit.Win32Platform == 2))
			{
				
				this.ImeMode = Elrevia.Vcl.Controls.TImeMode.imDisable;
			}
		}
		
		/// <summary>
		/// Single entry point for range and position changes. It validates first, clamps the
		/// position into the new range, updates the window only when a handle exists, and raises
		/// Change only if the position moved.
		/// </summary>
		public void SetParams(int APosition, int AMin, int AMax)
		{
			// The check runs before any field changes, so a rejected call leaves the bar
			// untouched. A max equal to the min is allowed.
			if (AMax < AMin | AMax < FPageSize)
			{
				throw new EInvalidOperation(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), Elrevia.Vcl.Consts.Unit.SScrollBarRange));
			}
			// Out-of-range positions are clamped, not rejected: SetParams(150, 0, 100) stores 100.
			if (APosition < AMin)
			{
				
				APosition = AMin;
			}
			if (APosition > AMax)
			{
				
				APosition = AMax;
			}
			if ((FMin != AMin) || (FMax != AMax))
			{
				FMin = AMin;
				FMax = AMax;
				if (HandleAllocated() != false)
				{
					
					// The range call redraws only if the position will stay the same. Otherwise
					// the redraw is left to the SetScrollPos call below.
					Elrevia.Vcl.Windows.Unit.SetScrollRange(Handle, (int)(byte)2, AMin, AMax, (FPosition == APosition) ? true : false);
				}
			}
			if (FPosition != APosition)
			{
				FPosition = APosition;
				if (HandleAllocated() != false)
				{
					if (NotRightToLeft())
					{
						
						Elrevia.Vcl.Windows.Unit.SetScrollPos(Handle, (int)(byte)2, FPosition, true);
					}
					else
					{
						
						Elrevia.Vcl.Windows.Unit.SetScrollPos(Handle, (int)(byte)2, FMax - FPosition, true);
					}
				}
				// Each position change sets Enabled to true before Change is raised.
				this.Enabled = true;
				Change();
			}
		}
		
		/// <summary>
		/// Republishes the inherited Align with browsable and default-value attributes. The
		/// accessors only forward to the base.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute (true)]
		[System.ComponentModel.DefaultValueAttribute ((short)0)]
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
		
		/// <summary>
		/// Each get_/set_/stored_ trio forwards to the base member of the same name. The stored_
		/// method returns whatever the base's stored_ method returns.
		/// </summary>
		[SpecialName]
		public TAnchors get_Anchors()
		{
			
			return base.Anchors;
		}
		
		[SpecialName]
		public void set_Anchors(TAnchors Value)
		{
			
			base.Anchors = Value;
		}
		
		public bool stored_Anchors()
		{
			
			return base.stored_Anchors();
		}
		
		[SpecialName]
		public TBiDiMode get_BiDiMode()
		{
			
			return base.BiDiMode;
		}
		
		[SpecialName]
		public void set_BiDiMode(TBiDiMode Value)
		{
			
			base.BiDiMode = Value;
		}
		
		public bool stored_BiDiMode()
		{
			
			return base.stored_BiDiMode();
		}
		
		[System.ComponentModel.BrowsableAttribute (true)]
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
		
		[SpecialName]
		public bool get_Ctl3D()
		{
			
			return base.Ctl3D;
		}
		
		[SpecialName]
		public void set_Ctl3D(bool Value)
		{
			
			base.Ctl3D = Value;
		}
		
		public bool stored_Ctl3D()
		{
			
			return base.stored_Ctl3D();
		}
		
		[System.ComponentModel.DefaultValueAttribute ((short) - 12)]
		[System.ComponentModel.BrowsableAttribute (true)]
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
		
		[System.ComponentModel.DefaultValueAttribute ((short)0)]
		[System.ComponentModel.BrowsableAttribute (true)]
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
		
		[System.ComponentModel.DefaultValueAttribute ((short)0)]
		[System.ComponentModel.BrowsableAttribute (true)]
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
		
		[SpecialName]
		public bool get_Enabled()
		{
			
			return base.Enabled;
		}
		
		[SpecialName]
		public void set_Enabled(bool Value)
		{
			
			base.Enabled = Value;
		}
		
		public bool stored_Enabled()
		{
			
			return base.stored_Enabled();
		}
		
		/// <summary>
		/// Unlike the plain pass-through properties, Kind goes through SetKind, which can recreate
		/// the window.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute ((short)0)]
		[System.ComponentModel.BrowsableAttribute (true)]
		public TScrollBarKind Kind
		{
			
			get
			{
				
				return FKind;
			}
			set
			{
				
				SetKind(value);
			}
		}
		
		/// <summary>
		/// Stored as given. The new step takes effect on the next page scroll in DoScroll.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute ((short)1)]
		[System.ComponentModel.BrowsableAttribute (true)]
		public TScrollBarInc LargeChange
		{
			
			get
			{
				
				return FLargeChange;
			}
			set
			{
				
				FLargeChange = value;
			}
		}
		
		/// <summary>
		/// The default of 100 matches the value set in the constructor. Writes go through SetParams
		/// and can throw.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute (100)]
		[System.ComponentModel.BrowsableAttribute (true)]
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
		
		[System.ComponentModel.DefaultValueAttribute (0)]
		[System.ComponentModel.BrowsableAttribute (true)]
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
		/// Has no default-value attribute. A write larger than Max is ignored without error.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute (true)]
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
		
		[System.ComponentModel.DefaultValueAttribute ((short) - 1)]
		[System.ComponentModel.BrowsableAttribute (true)]
		public bool ParentBiDiMode
		{
			
			get
			{
				
				return base.ParentBiDiMode;
			}
			set
			{
				
				base.ParentBiDiMode = value;
			}
		}
		
		[System.ComponentModel.DefaultValueAttribute ((short) - 1)]
		[System.ComponentModel.BrowsableAttribute (true)]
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
		
		[System.ComponentModel.DefaultValueAttribute ((short) - 1)]
		[System.ComponentModel.BrowsableAttribute (true)]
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
		
		[System.ComponentModel.BrowsableAttribute (true)]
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
		/// Writes go through SetParams, so an out-of-range value is clamped: 250 with Max 100 gives
		/// 100. A write that moves the position raises OnChange.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute (0)]
		[System.ComponentModel.BrowsableAttribute (true)]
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
		
		[SpecialName]
		public bool get_ShowHint()
		{
			
			return base.ShowHint;
		}
		
		[SpecialName]
		public void set_ShowHint(bool Value)
		{
			
			base.ShowHint = Value;
		}
		
		public bool stored_ShowHint()
		{
			
			return base.stored_ShowHint();
		}
		
		[System.ComponentModel.BrowsableAttribute (true)]
		[System.ComponentModel.DefaultValueAttribute ((short)1)]
		public TScrollBarInc SmallChange
		{
			
			get
			{
				
				return FSmallChange;
			}
			set
			{
				
				FSmallChange = value;
			}
		}
		
		[System.ComponentModel.DefaultValueAttribute ((short) - 1)]
		[System.ComponentModel.BrowsableAttribute (true)]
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
		
		[System.ComponentModel.DefaultValueAttribute ((short) - 1)]
		[System.ComponentModel.BrowsableAttribute (true)]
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
		
		[SpecialName]
		public bool get_Visible()
		{
			
			return base.Visible;
		}
		
		[SpecialName]
		public void set_Visible(bool Value)
		{
			
			base.Visible = Value;
		}
		
		public bool stored_Visible()
		{
			
			return base.stored_Visible();
		}
		
/// <summary>
/// These accessors are synchronized, so each locks on this instance while it forwards to the
/// inherited handler storage.
/// </summary>
[MethodImpl(MethodImplOptions.Synchronized)][SpecialName]
		public TContextPopupEvent get_OnContextPopup()
		{
			
			return base.get_OnContextPopup();
		}
		
[MethodImpl(MethodImplOptions.Synchronized)][SpecialName]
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
		
		/// <summary>
		/// Reads the single stored handler directly, not inherited storage.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)][SpecialName]
		public TNotifyEvent get_OnChange()
		{
			return FOnChange;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)][SpecialName]
		public void set_OnChange(TNotifyEvent Value)
		{
			
			FOnChange = Value;
		}
		
		/// <summary>
		/// Single-handler event. Adding replaces any previous handler, and removing clears the
		/// field only when the given delegate equals the current one; otherwise it does nothing.
		/// </summary>
		public event TNotifyEvent OnChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnChange(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnChange() == value)
				{
					
					set_OnChange(null);
				}
			}
		}
		
[MethodImpl(MethodImplOptions.Synchronized)][SpecialName]
		public TDragDropEvent get_OnDragDrop()
		{
			
			return base.get_OnDragDrop();
		}
		
[MethodImpl(MethodImplOptions.Synchronized)][SpecialName]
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
		
		[MethodImpl(MethodImplOptions.Synchronized)][SpecialName]
		public TDragOverEvent get_OnDragOver()
		{
			
			return base.get_OnDragOver();
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)][SpecialName]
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
		
		[MethodImpl(MethodImplOptions.Synchronized)][SpecialName]
		public TEndDragEvent get_OnEndDock()
		{
			
			return base.get_OnEndDock();
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)][SpecialName]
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
		
[MethodImpl(MethodImplOptions.Synchronized)][SpecialName]
		public TEndDragEvent get_OnEndDrag()
		{
			
			return base.get_OnEndDrag();
		}
		
[MethodImpl(MethodImplOptions.Synchronized)][SpecialName]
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
		
		[MethodImpl(MethodImplOptions.Synchronized)][SpecialName]
		public TNotifyEvent get_OnEnter()
		{
			
			return base.get_OnEnter();
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)][SpecialName]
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
		
		[MethodImpl(MethodImplOptions.Synchronized)][SpecialName]
		public TNotifyEvent get_OnExit()
		{
			
			return base.get_OnExit();
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)][SpecialName]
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
		
		[MethodImpl(MethodImplOptions.Synchronized)][SpecialName]
		public TKeyEvent get_OnKeyDown()
		{
			
			return base.get_OnKeyDown();
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)][SpecialName]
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
		
		[MethodImpl(MethodImplOptions.Synchronized)][SpecialName]
		public TKeyPressEvent get_OnKeyPress()
		{
			
			return base.get_OnKeyPress();
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)][SpecialName]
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
		
		[MethodImpl(MethodImplOptions.Synchronized)][SpecialName]
		public TKeyEvent get_OnKeyUp()
		{
			
			return base.get_OnKeyUp();
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)][SpecialName]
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
		
		/// <summary>
		/// Returns the handler that Scroll invokes during DoScroll.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)][SpecialName]
		public TScrollEvent get_OnScroll()
		{
			return FOnScroll;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)][SpecialName]
		public void set_OnScroll(TScrollEvent Value)
		{
			
			FOnScroll = Value;
		}
		
		/// <summary>
		/// Follows the same single-handler rules as OnChange: add replaces, and remove only clears
		/// a matching delegate.
		/// </summary>
		public event TScrollEvent OnScroll
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnScroll(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnScroll() == value)
				{
					
					set_OnScroll(null);
				}
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)][SpecialName]
		public TStartDockEvent get_OnStartDock()
		{
			
			return base.get_OnStartDock();
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)][SpecialName]
		public void set_OnStartDock(TStartDockEvent Value)
		{
			
			base.set_OnStartDock(Value);
		}
		
		/// <summary>
		/// Like the other inherited events, add and remove forward to the base event inside a lock
		/// on this instance.
		/// </summary>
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
		
		[MethodImpl(MethodImplOptions.Synchronized)][SpecialName]
		public TStartDragEvent get_OnStartDrag()
		{
			
			return base.get_OnStartDrag();
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)][SpecialName]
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
		/// Forces the static initialization of the StdCtrls unit type before the class is first
		/// used, so shared static state such as SBKinds, which CreateParams reads, is ready.
		/// </summary>
		static TScrollBar()
		{System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);}
		
		/// <summary>
		/// Class reference for TScrollBar. It records the instance type handle and parent class
		/// reference, and it can build new instances from an owner.
		/// </summary>
		[ComVisibleAttribute(false)]
		[CLSCompliantAttribute(false)]
		public class MetaTScrollBar : TWinControl.kc
		{
			
			/// <summary>
			/// Shared instance, created once by the static constructor below.
			/// </summary>
			public static MetaTScrollBar Instance;
			public MetaTScrollBar()
				: base()
			{
				this.FInstanceTypeHandle = typeof(TScrollBar).TypeHandle;
				this.FClassParent = Elrevia.Vcl.TWinControl.kc.bbr;
			}
			
			/// <summary>
			/// Creates the shared instance, then forces TScrollBar's own static constructor and
			/// with it the StdCtrls unit initialization.
			/// </summary>
			static MetaTScrollBar()
			{
				Instance = new MetaTScrollBar();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TScrollBar).TypeHandle);
			}
			
			/// <summary>
			/// Factory that builds a TScrollBar for the given owner through the normal constructor.
			/// </summary>
			public override object __n44d8890f883820620ec58307 ( System.ComponentModel.Component AOwner)
			{
				return new TScrollBar(AOwner);
			}
		}
	}
}
