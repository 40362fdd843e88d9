/*
 * Provides a two-button scroll control and a string list that keeps a tab set in step with its
 * items. TScroller holds a Min/Max/Position range and splits its width into left and right halves.
 * On a press it captures the mouse, repeats steps of Change on a 100 ms timer while the button
 * stays down, and steps once more on release; each Position change that passes SetPosition
 * repaints and raises OnClick. TTabList passes each edit on to its linked TTabSet, adjusting that
 * set's selection and first visible tab and repainting it. Each class nests a meta class whose
 * shared Instance records the type and can construct new objects.
 */
namespace Elrevia.Vcl
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl.Units;
    using System.ComponentModel;
    using System.Reflection;
    
    #region TScroller
    /// <remarks>
    /// Original Delphi unit: Elrevia.Vcl.Tabs
    /// Original declaration:
    /// TScroller = class(TCustomControl)
    /// </remarks>
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Tabs")]
    public class TScroller : TCustomControl
    {
        /// <summary>
        /// FMin and FMax bound FPosition; SetPosition clamps into them, and SetMin/SetMax keep FMin
        /// strictly below FMax.
        /// </summary>
        internal int FMin;
        internal int FMax;
        internal int FPosition;
        internal TNotifyEvent FOnClick;
        /// <summary>
        /// Step size added to or subtracted from Position on each timer tick and on release; starts
        /// at 1.
        /// </summary>
        internal int FChange;
        internal TScrollOrientation FScrollOrientation;
        internal TBitmap Bitmap;
        /// <summary>
        /// Pressed stays true from mouse-down until button-up; Down is true only while the pointer
        /// is over the pressed half, so it gates both the timer step and the release step.
        /// </summary>
        internal bool Pressed;
        internal bool Down;
        internal TScrollBtn Current;
        /// <summary>
        /// Full size of both buttons together; each button is pWidth / 2 wide, and the values come
        /// from the orientation tables in SetScrollOrientation.
        /// </summary>
        internal int pWidth;
        internal int pHeight;
        internal TTimer FDownTimer;

        /// <summary>
        /// Ignores any Value not below the current FMax. Both start at 0, so Min = 5 is dropped
        /// until Max has first been raised above 5.
        /// </summary>
        internal void SetMin(int Value)
        {
            if (Value < FMax)
            {
                FMin = Value;
            }
        }


        /// <summary>
        /// Ignores any Value not above the current FMin, so raise Max before raising Min.
        /// </summary>
        internal void SetMax(int Value)
        {
            if (Value > FMin)
            {
                FMax = Value;
            }
        }


        /// <summary>
        /// Clamps into Min..Max before storing. With Min 0 and Max 10, setting 15 stores 10 and
        /// setting -3 stores 0. A value equal to the current position does nothing, with no repaint
        /// and no OnClick.
        /// </summary>
        internal void SetPosition(int Value)
        {
            if (Value != FPosition)
            {
                if (Value < Min)
                {
                    Value = Min;
                }
                if (Value > Max)
                {
                    Value = Max;
                }
                FPosition = Value;
                Invalidate();
                if (FOnClick != null) FOnClick(this);
            }
        }


        internal bool CanScrollLeft()
        {
            bool result = (Position > Min);
            return result;
        }


        internal bool CanScrollRight()
        {
            bool result = (Position < Max);
            return result;
        }


        /// <summary>
        /// Picks the half under X. With the default pWidth of 24, X &lt; 12 is the left button and
        /// the rest is the right. A press on a button that cannot scroll further returns early, so
        /// there is no capture and no timer.
        /// </summary>
        internal void DoMouseDown(int X)
        {
            if (X < (pWidth / 2))
            {
                Current = TScrollBtn.sbLeft;
            }
            else
            {
                Current = TScrollBtn.sbRight;
            }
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
            Pressed = true;
            Down = true;
            this.Invalidate();
            // Capture keeps mouse-move and button-up messages arriving here even when the pointer
            // leaves the control, which WMMouseMove and WMLButtonUp rely on.
            Windows.SetCapture(Handle);
            FDownTimer.Enabled = true;
        }


        /// <summary>
        /// Looks up the button size for the new orientation and resizes, so WMSize reapplies the
        /// new width and height.
        /// </summary>
        internal void SetScrollOrientation([In]TScrollOrientation Value)
        {
            if (FScrollOrientation != Value)
            {
                pWidth = Tabs.cWidthSize[(byte)Value];
                pHeight = Tabs.cHeightSize[(byte)Value];
                FScrollOrientation = Value;
                this.Resize();
                this.Invalidate();
            }
        }


        /// <summary>
        /// Runs every 100 ms while the timer is on. It checks the range before stepping, and
        /// SetPosition clamps any overshoot when Change does not divide the range evenly.
        /// </summary>
        internal void DoScrollTimer(object Sender)
        {
            if (Down)
            {
                int APosition = Position;
                switch (Current)
                {
                    case TScrollBtn.sbLeft: 
                        if (CanScrollLeft())
                        {
                            APosition = APosition - Change;
                        }
                        break;
                    case TScrollBtn.sbRight: 
                        if (CanScrollRight())
                        {
                            APosition = APosition + Change;
                        }
                        break;
                }
                Position = APosition;
            }
        }


        /// <summary>
        /// Reloads the bitmap from an assembly resource for each half on every paint. The name is
        /// chosen from tables indexed by orientation: disabled when that direction cannot scroll,
        /// pressed when Down is set for that button, and normal otherwise.
        /// </summary>
        protected internal override void Paint()
        {
            Assembly Res;

            TCanvas ACanvas = Canvas;
            Res = Assembly.GetExecutingAssembly();
            if (CanScrollLeft())
            {
                if (Down && (Current == TScrollBtn.sbLeft))
                {
                    Bitmap.LoadFromResourceName(Tabs.cLeftDnOrient[(byte)FScrollOrientation],
                        "Elrevia.Vcl.Tabs", Res);
                }
                else
                {
                    Bitmap.LoadFromResourceName(Tabs.cLeftOrient[(byte)FScrollOrientation],
                        "Elrevia.Vcl.Tabs", Res);
                }
            }
            else
            {
                Bitmap.LoadFromResourceName(Tabs.cLeftDisOrient[(byte)FScrollOrientation],
                    "Elrevia.Vcl.Tabs", Res);
            }
            ACanvas.Draw(0, 0, Bitmap);
            if (CanScrollRight())
            {
                if (Down && (Current == TScrollBtn.sbRight))
                {
                    Bitmap.LoadFromResourceName(Tabs.cRightDnOrient[(byte)FScrollOrientation],
                        "Elrevia.Vcl.Tabs", Res);
                }
                else
                {
                    Bitmap.LoadFromResourceName(Tabs.cRightOrient[(byte)FScrollOrientation],
                        "Elrevia.Vcl.Tabs", Res);
                }
            }
            else
            {
                Bitmap.LoadFromResourceName(Tabs.cRightDisOrient[(byte)FScrollOrientation],
                    "Elrevia.Vcl.Tabs", Res);
            }
            // The right image starts one pixel left of the midpoint, so the two images overlap by
            // one column. With pWidth 24 it is drawn at x = 11.
            ACanvas.Draw(((pWidth / 2) - 1), 0, Bitmap);
        }


        [MessageMethod(513)]
        public virtual void WMLButtonDown(ref TWMMouse Message)
        {
            DoMouseDown(Message.XPos);
        }


        [MessageMethod(515)]
        public virtual void WMLButtonDblClk(ref TWMMouse Message)
        {
            // A double-click is handled like a fresh press, so fast repeated clicks still step
            // each time.
            DoMouseDown(Message.XPos);
        }


        /// <summary>
        /// While pressed, it tests whether the pointer is inside the rectangle of the button that
        /// was pressed. It flips Down and the timer only when that answer changes, so dragging off
        /// the button pauses repeating and dragging back resumes it.
        /// </summary>
        [MessageMethod(512)]
        public virtual void WMMouseMove(ref TWMMouse Message)
        {
            if (Pressed)
            {
                TPoint P = Elrevia.Vcl.Units.Types.Point(Message.XPos, Message.YPos);
                TRect R = Elrevia.Vcl.Units.Types.Rect(0, 0, (pWidth / 2), pHeight);
                if (Current == TScrollBtn.sbRight)
                {
                    Elrevia.Vcl.Units.Types.OffsetRect(ref R, (pWidth / 2), 0);
                }
                if (Elrevia.Vcl.Units.Types.PtInRect(R, P) != Down)
                {
                    Down = !Down;
                    FDownTimer.Enabled = Down;
                    this.Invalidate();
                }
            }
        }


        [MessageMethod(514)]
        public virtual void WMLButtonUp(ref TWMMouse Message)
        {
            FDownTimer.Enabled = false;
            Windows.ReleaseCapture();
            Pressed = false;
            // A release over the pressed button applies one more step. A release after dragging
            // away does not, because Down is false then.
            if (Down)
            {
                Down = false;
                int APosition = Position;
                switch (Current)
                {
                    case TScrollBtn.sbLeft: 
                        APosition = APosition - Change;
                        break;
                    case TScrollBtn.sbRight: 
                        APosition = APosition + Change;
                        break;
                }
                Position = APosition;
            }
        }


        /// <summary>
        /// After the base handling, the size is forced back to the button pair: width pWidth - 1,
        /// matching the one-pixel overlap in Paint, and height pHeight. With the defaults that is
        /// 23 by 13.
        /// </summary>
        [MessageMethod(5)]
        public virtual void WMSize(ref TWMSize Message)
        {
            base.WMSize(ref Message);
            Width = (pWidth - 1);
            Height = pHeight;
        }


        public TScroller(Component AOwner) : 
                base(AOwner)
        {
            ControlStyle = ControlStyle | TControlStyle.csOpaque;
            Bitmap = new TBitmap();
            pWidth = 24;
            pHeight = 13;
            FMin = 0;
            FMax = 0;
            FPosition = 0;
            FChange = 1;
            // The timer has no owner, so Dispose frees it explicitly.
            FDownTimer = new TTimer(null);
            FDownTimer.Enabled = false;
            FDownTimer.Interval = 100;
            FDownTimer.set_OnTimer(DoScrollTimer);
        }

        /// <summary>
        /// The Disposed_ flag makes repeated calls harmless. The timer and bitmap are freed and
        /// their fields set to null before base disposal.
        /// </summary>
        public override void Dispose()
        {
            if (!Disposed_)
            {
                object TempObj;

                TempObj = FDownTimer;
                SysUtils.FreeAndNil(ref TempObj);
                FDownTimer = TempObj as TTimer;
                TempObj = Bitmap;
                SysUtils.FreeAndNil(ref TempObj);
                Bitmap = TempObj as TBitmap;
                base.Dispose();
                Disposed_ = true;
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnClick()
        {
            TNotifyEvent result = FOnClick;
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnClick(TNotifyEvent Value)
        {
            FOnClick = Value;
        }

        /// <summary>
        /// Backed by a single handler slot rather than a multicast list. Adding replaces any
        /// earlier handler, and removing clears the slot only when the same delegate is passed.
        /// </summary>
        public event TNotifyEvent OnClick
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnClick(value);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if ((object)get_OnClick() == (object)value)
                {
                    set_OnClick(null);
                }
            }
        }
        
        [DefaultValue(0),BrowsableAttribute(true)]
        public int Min
        {
            get
            {
                int result = FMin;
                return result;
            }
            
            set
            {
                SetMin(value);
            }
        }
        
        [BrowsableAttribute(true),DefaultValue(0)]
        public int Max
        {
            get
            {
                int result = FMax;
                return result;
            }
            
            set
            {
                SetMax(value);
            }
        }
        
        [DefaultValue(0),BrowsableAttribute(true)]
        public int Position
        {
            get
            {
                int result = FPosition;
                return result;
            }
            
            set
            {
                SetPosition(value);
            }
        }
        
        [BrowsableAttribute(true)]
        public TScrollOrientation ScrollOrientation
        {
            get
            {
                TScrollOrientation result = FScrollOrientation;
                return result;
            }
            
            [param: In]
            set
            {
                SetScrollOrientation(value);
            }
        }
        
        [DefaultValue(1),BrowsableAttribute(true)]
        public int Change
        {
            get
            {
                int result = FChange;
                return result;
            }
            
            set
            {
                FChange = value;
            }
        }
        /// <summary>
        /// Runs the class constructor of Elrevia.Vcl.Units.Tabs first, so that type's static state
        /// is set up before any TScroller is used.
        /// </summary>
        static TScroller()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Tabs).TypeHandle);
        }

        [ComVisible(false)]
        [CLSCompliantAttribute(false)]
        public class TScrollerMeta : TCustomControl.oj
        {
            /// <summary>
            /// Shared instance. Its static constructor in turn forces TScroller's static setup to
            /// run.
            /// </summary>
            public static TScrollerMeta Instance = new TScrollerMeta();
            
            public TScrollerMeta()
            {
                FInstanceTypeHandle = typeof(TScroller).TypeHandle;
                FClassParent = TCustomControl.oj.boz;
            }

            static TScrollerMeta()
            {
                RuntimeHelpers.RunClassConstructor(typeof(TScroller).TypeHandle);
            }

            /// <summary>
            /// Creates a TScroller with the given owner and returns it as object.
            /// </summary>
            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                object result = new TScroller(AOwner);
                return result;
            }
        }

        
    }
    #endregion
    
    
    #region TTabList
    /// <remarks>
    /// Original Delphi unit: Elrevia.Vcl.Tabs
    /// Original declaration:
    /// TTabList = class(TStringList)
    /// </remarks>
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Tabs")]
    public class TTabList : TStringList
    {
        /// <summary>
        /// The tab set this list feeds. Put, Insert and Add skip it when null, but Delete, Clear
        /// and AddStrings use it directly.
        /// </summary>
        internal TTabSet Tabs;

        protected internal override void Put(int Index, [In]string S)
        {
            base.Put(Index, S);
            if (Tabs != null)
            {
                Tabs.Invalidate();
            }
        }


        /// <summary>
        /// Inserting at or before the selected index shifts that index up by one, so the same
        /// string stays selected. For example, with selection 2, inserting at 1 makes it 3.
        /// </summary>
        public override void Insert(int Index, [In]string S)
        {
            base.Insert(Index, S);
            if (Tabs != null)
            {
                if (Index <= Tabs.FTabIndex)
                {
                    ++Tabs.FTabIndex;
                }
                Tabs.Invalidate();
            }
        }


        public override void Delete(int Index)
        {
            int OldIndex;

            OldIndex = Tabs.TabIndex;
            base.Delete(Index);
            // If the old selection index is still in range it is kept, or lowered by one when an
            // earlier tab was removed. Otherwise it moves to the last item, or -1 once the list is empty.
            if (OldIndex < Count)
            {
                Tabs.FTabIndex = (Index < OldIndex) ? (OldIndex - 1) : OldIndex;
            }
            else
            {
                Tabs.FTabIndex = (Count - 1);
            }
            // Only when the tab set has a window and is not shrinking tabs to fit does it adjust
            // scrolling. If the last remaining item is the last visible one and tabs are hidden to
            // the left, FFirstIndex backs up by one to fill the freed space.
            if (Tabs.HandleAllocated() && (!Tabs.FShrinkToFit) && (Count
                > 0))
            {
                // Recomputes the layout first so that FVisibleTabs is current before LastVisible
                // is derived from it.
                if (Tabs.FVisibleTabs < Count)
                {
                    Tabs.SetupTabPositions();
                }
                int LastVisible = (Tabs.FFirstIndex + Tabs.FVisibleTabs) - 
                    1;
                if ((LastVisible == (Count - 1)) && (Tabs.FFirstIndex > 0
                    ))
                {
                    --Tabs.FFirstIndex;
                }
                Tabs.FixTabPos();
            }
            Tabs.SetupTabPositions();
            Tabs.Invalidate();
            // Removing the tab that was selected raises Click, since the selection now points at a
            // different item.
            if (OldIndex == Index)
            {
                Tabs.Click();
            }
        }


        public override int Add([In]string S)
        {
            int result;
            
            result = base.Add(S);
            if (Tabs != null)
            {
                Tabs.Invalidate();
            }
            return result;
        }


        public override void Clear()
        {
            base.Clear();
            // An empty list has no selection, so the index is reset to -1.
            Tabs.FTabIndex = -1;
            Tabs.Invalidate();
        }


        /// <summary>
        /// Sends message 11 to the tab set's window with wParam 0 before the bulk add and 1 after,
        /// then repaints once.
        /// </summary>
        public override void AddStrings(TStrings Strings)
        {
            Windows.SendMessage(Tabs.Handle, 11, 0, 0);
            base.AddStrings(Strings);
            Windows.SendMessage(Tabs.Handle, 11, 1, 0);
            Tabs.Invalidate();
        }
        /// <summary>
        /// Like TScroller's static constructor, forces the static setup of Elrevia.Vcl.Units.Tabs
        /// to run first.
        /// </summary>
        static TTabList()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Tabs).TypeHandle);
        }

        public TTabList()
        {
        }

        [ComVisible(false)]
        [CLSCompliantAttribute(false)]
        public class TTabListMeta : TStringList.ql
        {
            public static TTabListMeta Instance = new TTabListMeta();
            
            public TTabListMeta()
            {
                FInstanceTypeHandle = typeof(TTabList).TypeHandle;
                FClassParent = TStringList.ql.bqv;
            }

            static TTabListMeta()
            {
                RuntimeHelpers.RunClassConstructor(typeof(TTabList).TypeHandle);
            }

            /// <summary>
            /// Creates an empty TTabList and returns it as object. Its Tabs link is still null at
            /// that point.
            /// </summary>
            public override object __n44d8890f883820620ec58307()
            {
                object result = new TTabList();
                return result;
            }
        }

        
    }
    #endregion
    
}
