/*
 * Wraps the native "msctls_progress32" window class as a windowed control. While no window handle
 * exists, Min, Max, Position, Step, Orientation and Smooth live in fields; once a handle exists,
 * the getters ask the window and fall back to the fields otherwise. Setters validate, send a
 * message when a handle exists and update the fields. CreateParams turns orientation and
 * smoothness into style bits, CreateWnd pushes the cached range, step and position into each new
 * window, and DestroyWnd copies the live position back so a recreated window keeps it. The many
 * re-declared properties and events forward straight to the base control.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.CommCtrl;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.ComCtrls
{
	public class TProgressBar : TWinControl
	{
		/// <summary>
		/// Class-reference object for TProgressBar: the singleton Instance carries the type handle
		/// and parent class, and its factory override builds a progress bar for a given owner.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class MetaClass : TWinControl.kc
		{
			public static MetaClass Instance = new MetaClass();

			public MetaClass()
			{
				base.FInstanceTypeHandle = typeof(TProgressBar).TypeHandle;
				base.FClassParent = TWinControl.kc.bbr;
			}

			static MetaClass()
			{
				// Forces TProgressBar's static constructor to run before the meta object is used,
				// which in turn initializes the ComCtrls unit.
				RuntimeHelpers.RunClassConstructor(typeof(TProgressBar).TypeHandle);
			}

			/// <summary>
			/// Factory override that returns a new TProgressBar owned by AOwner, so code holding
			/// only the meta object can create instances.
			/// </summary>
			public override object __n44d8890f883820620ec58307(Component AOwner)
			{
				return new TProgressBar(AOwner);
			}
		}

		/// <summary>
		/// Range cache. SetParams keeps it in step with the window, and CreateWnd uses it to set up
		/// each new window.
		/// </summary>
		internal int FMin;

		internal int FMax;

		/// <summary>
		/// Position cache, written only while no handle exists or when DestroyWnd saves the live
		/// value; with a handle, GetPosition asks the window instead.
		/// </summary>
		internal int FPosition;

		internal int FStep;

		internal TProgressBarOrientation FOrientation;

		internal bool FSmooth;

		/// <summary>
		/// Set once per instance from the ComCtrls unit's InitCommonControl result, before the base
		/// constructor runs. When false, range and position are limited to 0..65535 and the range
		/// goes to the window packed in a single argument.
		/// </summary>
		internal bool F32BitMode = Unit.InitCommonControl(32);

		/// <summary>
		/// The DefaultValue attributes on Min, Max, Position and Step match the constructor's
		/// assignments; designers and serializers use them to decide what to store, so keep both in
		/// sync.
		/// </summary>
		[Browsable(true)]
		[DefaultValue(0)]
		public int Min
		{
			get
			{
				return GetMin();
			}
			set
			{
				SetMin(value);
			}
		}

		[DefaultValue(100)]
		[Browsable(true)]
		public int Max
		{
			get
			{
				return GetMax();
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
				return GetPosition();
			}
			set
			{
				SetPosition(value);
			}
		}

		[Browsable(true)]
		[DefaultValue(10)]
		public int Step
		{
			get
			{
				return FStep;
			}
			set
			{
				SetStep(value);
			}
		}

		/// <summary>
		/// The getter reads only the field, since the value reaches the window only as a creation
		/// style bit in CreateParams.
		/// </summary>
		[Browsable(true)]
		[DefaultValue((short)0)]
		public TProgressBarOrientation Orientation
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

		[Browsable(true)]
		[DefaultValue((short)0)]
		public bool Smooth
		{
			get
			{
				return FSmooth;
			}
			set
			{
				SetSmooth(value);
			}
		}

		/// <summary>
		/// Each inherited event below is re-exposed as a get_/set_ pair and as an event with
		/// add/remove, all forwarding to the base; Synchronized locks on this instance for the
		/// duration of each call.
		/// </summary>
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

		public new event TContextPopupEvent OnContextPopup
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
		public TDragDropEvent get_OnDragDrop()
		{
			return base.get_OnDragDrop();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDragDrop(TDragDropEvent Value)
		{
			base.set_OnDragDrop(Value);
		}

		public new event TDragDropEvent OnDragDrop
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

		public new event TDragOverEvent OnDragOver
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

		public new event TEndDragEvent OnEndDock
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

		public new event TEndDragEvent OnEndDrag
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

		public new event TNotifyEvent OnEnter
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

		public new event TNotifyEvent OnExit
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
		public TMouseEvent get_OnMouseDown()
		{
			return base.get_OnMouseDown();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseDown(TMouseEvent Value)
		{
			base.set_OnMouseDown(Value);
		}

		public new event TMouseEvent OnMouseDown
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseDown += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseDown -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TMouseMoveEvent get_OnMouseMove()
		{
			return base.get_OnMouseMove();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseMove(TMouseMoveEvent Value)
		{
			base.set_OnMouseMove(Value);
		}

		public new event TMouseMoveEvent OnMouseMove
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseMove += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseMove -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TMouseEvent get_OnMouseUp()
		{
			return base.get_OnMouseUp();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseUp(TMouseEvent Value)
		{
			base.set_OnMouseUp(Value);
		}

		public new event TMouseEvent OnMouseUp
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseUp += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseUp -= value;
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

		public new event TStartDockEvent OnStartDock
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

		public new event TStartDragEvent OnStartDrag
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
		/// Runs the ComCtrls Unit class constructor first; unqualified Unit in this namespace
		/// resolves to that class, whose InitCommonControl, SendMessage and ProgressLimitError this
		/// control calls.
		/// </summary>
		static TProgressBar()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ComCtrls.Unit).TypeHandle);
		}

		/// <summary>
		/// Sets the values the DefaultValue attributes describe; FPosition keeps its zero default,
		/// and the height comes from a system metric.
		/// </summary>
		public TProgressBar(Component AOwner)
			: base(AOwner)
		{
			Width = 150;
			Height = Elrevia.Vcl.Windows.Unit.GetSystemMetrics(20);
			FMin = 0;
			FMax = 100;
			FStep = 10;
			FOrientation = TProgressBarOrientation.pbHorizontal;
		}

		/// <summary>
		/// Acts only on a live window: without a handle the call is dropped and no cached position
		/// changes, so stepping before the window exists has no effect.
		/// </summary>
		public void StepIt()
		{
			if (HandleAllocated())
			{
				Unit.SendMessage(Handle, 1029u, 0, 0);
			}
		}

		/// <summary>
		/// Like StepIt but passes Delta as the message argument; it is likewise ignored when no
		/// handle is allocated.
		/// </summary>
		public void StepBy(int Delta)
		{
			if (HandleAllocated())
			{
				Unit.SendMessage(Handle, 1027u, Delta, 0);
			}
		}

		/// <summary>
		/// The properties and accessors below re-declare inherited members with new, marking them
		/// Browsable and giving design-time defaults, while reads and writes go straight to the
		/// base.
		/// </summary>
		[DefaultValue((short)0)]
		[Browsable(true)]
		public new TAlign Align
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

		[SpecialName]
		public new TAnchors get_Anchors()
		{
			return base.Anchors;
		}

		[SpecialName]
		public new void set_Anchors(TAnchors Value)
		{
			base.Anchors = Value;
		}

		/// <summary>
		/// The stored_ methods pass through the base decision on whether the value should be saved.
		/// </summary>
		public new bool stored_Anchors()
		{
			return base.stored_Anchors();
		}

		[Browsable(true)]
		[DefaultValue(0)]
		public new TBorderWidth BorderWidth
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

		[Browsable(true)]
		[DefaultValue((short)(-12))]
		public new TCursor DragCursor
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
		public new TDragKind DragKind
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
		public new TDragMode DragMode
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
		public new bool get_Enabled()
		{
			return base.Enabled;
		}

		[SpecialName]
		public new void set_Enabled(bool Value)
		{
			base.Enabled = Value;
		}

		public new bool stored_Enabled()
		{
			return base.stored_Enabled();
		}

		[SpecialName]
		public new string get_Hint()
		{
			return base.Hint;
		}

		[SpecialName]
		public new void set_Hint(string Value)
		{
			base.Hint = Value;
		}

		public new bool stored_Hint()
		{
			return base.stored_Hint();
		}

		[Browsable(true)]
		public new TSizeConstraints Constraints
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

		[DefaultValue((short)(-1))]
		[Browsable(true)]
		public new bool ParentShowHint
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
		public new TPopupMenu PopupMenu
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

		[SpecialName]
		public new bool get_ShowHint()
		{
			return base.ShowHint;
		}

		[SpecialName]
		public new void set_ShowHint(bool Value)
		{
			base.ShowHint = Value;
		}

		public new bool stored_ShowHint()
		{
			return base.stored_ShowHint();
		}

		[DefaultValue((short)(-1))]
		[Browsable(true)]
		public new TTabOrder TabOrder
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

		[DefaultValue((short)0)]
		[Browsable(true)]
		public new bool TabStop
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
		public new bool get_Visible()
		{
			return base.Visible;
		}

		[SpecialName]
		public new void set_Visible(bool Value)
		{
			base.Visible = Value;
		}

		public new bool stored_Visible()
		{
			return base.stored_Visible();
		}

		/// <summary>
		/// Builds the window class and style, running InitCommonControls only when 32-bit mode was
		/// not available. Orientation and smoothness become style bits here, so they can change
		/// only through a new window, which is why their setters call RecreateWnd.
		/// </summary>
		protected internal override void CreateParams(ref TCreateParams Params)
		{
			if (!F32BitMode)
			{
				Elrevia.Vcl.CommCtrl.Unit.InitCommonControls();
			}
			base.CreateParams(ref Params);
			// Subclasses the native progress control class, so the window is created from it.
			CreateSubClass(ref Params, "msctls_progress32");
			if (FOrientation == TProgressBarOrientation.pbVertical)
			{
				Params.Style |= 4u;
			}
			if (FSmooth)
			{
				Params.Style |= 1u;
			}
		}

		protected internal override void CreateWnd()
		{
			// The base call creates the handle; the cached values are then pushed in a fixed
			// order: range, step, then position.
			base.CreateWnd();
			if (F32BitMode)
			{
				Unit.SendMessage(Handle, 1030u, FMin, FMax);
			}
			else
			{
				// The 16-bit path packs both limits into one 32-bit argument. SetParams enforced
				// 0..65535 in this mode, so the ushort casts do not truncate; for example, FMin 0
				// and FMax 100 pass unchanged into the two halves.
				Unit.SendMessage(Handle, 1025u, 0, Elrevia.Vcl.Windows.Unit.MakeLong((ushort)FMin, (ushort)FMax));
			}
			Unit.SendMessage(Handle, 1028u, FStep, 0);
			// Goes through SetPosition, which now sees the handle and sends FPosition to the
			// window after the range is set.
			Position = FPosition;
		}

		protected internal override void DestroyWnd()
		{
			// This must run before base.DestroyWnd: while the handle is still allocated,
			// GetPosition returns the window's value, whereas afterwards it would return the stale
			// cache. This is how RecreateWnd keeps the bar's position.
			FPosition = Position;
			base.DestroyWnd();
		}

		internal int GetMin()
		{
			// Only 32-bit mode queries the window; otherwise FMin is returned, which SetParams
			// keeps current. GetMin and GetMax use the same message and differ only in the first
			// argument, 1 versus 0.
			if (HandleAllocated() && F32BitMode)
			{
				return Unit.SendMessage(Handle, 1031u, 1, 0);
			}
			return FMin;
		}

		internal int GetMax()
		{
			if (HandleAllocated() && F32BitMode)
			{
				return Unit.SendMessage(Handle, 1031u, 0, 0);
			}
			return FMax;
		}

		/// <summary>
		/// With a handle, the 32-bit and 16-bit modes read the position through different messages;
		/// without one, the cache is returned.
		/// </summary>
		internal int GetPosition()
		{
			if (HandleAllocated())
			{
				if (F32BitMode)
				{
					return Unit.SendMessage(Handle, 1032u, 0, 0);
				}
				return Unit.SendMessage(Handle, 1027u, 0, 0);
			}
			return FPosition;
		}

		/// <summary>
		/// Validates and applies a new range in one step so Min and Max are checked together. For
		/// example, with Max 100, setting Min to 150 calls SetParams(150, 100) and throws, leaving
		/// the range unchanged.
		/// </summary>
		internal void SetParams(int AMin, int AMax)
		{
			if (AMax < AMin)
			{
				string Msg = Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SPropertyOutOfRange");
				object[] Args = new object[1];
				Args[0] = TControl.ClassName((object)Elrevia.Delphi.System.Unit.ClassOf(this) as MetaClass);
				throw EInvalidOperation.CreateFmt(EInvalidOperation.jk.baz, Msg, Args);
			}
			// Out-of-range limits in 16-bit mode go to ProgressLimitError; execution continues
			// here only if that call returns.
			if (!F32BitMode && (AMin < 0 || AMin > 65535 || AMax < 0 || AMax > 65535))
			{
				Unit.ProgressLimitError();
			}
			// Skips the window messages when neither bound changes.
			if (FMin == AMin && FMax == AMax)
			{
				return;
			}
			if (HandleAllocated())
			{
				if (F32BitMode)
				{
					Unit.SendMessage(Handle, 1030u, AMin, AMax);
				}
				else
				{
					Unit.SendMessage(Handle, 1025u, 0, Elrevia.Vcl.Windows.Unit.MakeLong((ushort)AMin, (ushort)AMax));
				}
				// When the minimum drops, a second message also passes AMin to the window; the
				// comparison must use FMin before it is overwritten below.
				if (FMin > AMin)
				{
					Unit.SendMessage(Handle, 1026u, AMin, 0);
				}
			}
			// The fields are updated even without a handle, so CreateWnd later applies this range
			// to the new window.
			FMin = AMin;
			FMax = AMax;
		}

		/// <summary>
		/// SetMin and SetMax each reuse the other bound from the cache, so every change is checked
		/// against the current pair.
		/// </summary>
		internal void SetMin(int Value)
		{
			SetParams(Value, FMax);
		}

		internal void SetMax(int Value)
		{
			SetParams(FMin, Value);
		}

		/// <summary>
		/// Unlike the range setters, this writes FPosition only when no handle exists; with a
		/// handle, the window holds the value and DestroyWnd copies it back later.
		/// </summary>
		internal void SetPosition(int Value)
		{
			if (!F32BitMode && (Value < 0 || Value > 65535))
			{
				Unit.ProgressLimitError();
			}
			if (HandleAllocated())
			{
				Unit.SendMessage(Handle, 1026u, Value, 0);
			}
			else
			{
				FPosition = Value;
			}
		}

		/// <summary>
		/// Stores the step even without a handle, because CreateWnd sends FStep to each new window;
		/// an unchanged value sends nothing.
		/// </summary>
		internal void SetStep(int Value)
		{
			if (Value != FStep)
			{
				FStep = Value;
				if (HandleAllocated())
				{
					Unit.SendMessage(Handle, 1028u, FStep, 0);
				}
			}
		}

		/// <summary>
		/// Orientation is only a creation style, so a change destroys and recreates the window;
		/// DestroyWnd and CreateWnd carry the position and range across.
		/// </summary>
		internal void SetOrientation(TProgressBarOrientation Value)
		{
			if (FOrientation != Value)
			{
				FOrientation = Value;
				RecreateWnd();
			}
		}

		/// <summary>
		/// Same pattern as SetOrientation for the smooth style bit; setting the current value does
		/// not recreate the window.
		/// </summary>
		internal void SetSmooth(bool Value)
		{
			if (FSmooth != Value)
			{
				FSmooth = Value;
				RecreateWnd();
			}
		}
	}
}
