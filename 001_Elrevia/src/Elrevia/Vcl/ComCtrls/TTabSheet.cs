/*
 * Implements one page of a page control: a container that fills its parent and keeps a
 * back-reference to its TPageControl, working with it so that the control's page list and its
 * visible tab strip stay consistent. A page sits in the control's FPages list, but its tab exists
 * only while FTabShowing is true. UpdateTabShowing derives that flag from having a page control
 * and from TabVisible. Tab positions count only pages whose tabs are showing, so a page's
 * PageIndex and TabIndex can differ. Setters for PageControl, PageIndex, ImageIndex and TabVisible
 * call back into TPageControl (InsertPage, RemovePage, InsertTab, DeleteTab, MoveTab, UpdateTab),
 * and message handlers raise OnShow/OnHide and paint a themed background.
 */
using System;
using System.ComponentModel;
using Elrevia.Delphi.System;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Menus;

namespace Elrevia.Vcl.ComCtrls
{
    public partial class TTabSheet : TWinControl
    {
        #region Fields
        /// <summary>
        /// Image list index for this page's tab; a change is pushed to the page control only while
        /// the tab is showing.
        /// </summary>
        internal int FImageIndex;
        /// <summary>
        /// Owning page control or null; SetPageControl does not assign this field itself, it
        /// reparents and calls InsertPage/RemovePage.
        /// </summary>
        internal TPageControl FPageControl;
        /// <summary>
        /// Requested tab visibility; UpdateTabShowing combines it with having a page control to
        /// decide FTabShowing.
        /// </summary>
        internal bool FTabVisible;
        /// <summary>
        /// Whether the tab is currently in the tab strip; GetTabIndex counts this flag on earlier
        /// pages, so the order of setting it around InsertTab/DeleteTab matters.
        /// </summary>
        internal bool FTabShowing;
        /// <summary>
        /// Cached highlight state returned by Highlighted; it is stored even when no message is
        /// sent.
        /// </summary>
        internal bool FHighlighted;
        /// <summary>
        /// Single handler slot; the OnHide event accessors replace rather than combine handlers.
        /// </summary>
        internal TNotifyEvent FOnHide;
        internal TNotifyEvent FOnShow;
        #endregion

        #region Constructors and Destructors
        /// <summary>
        /// Starts hidden with TabVisible true. FTabShowing keeps its default false until
        /// UpdateTabShowing runs, so a freshly created sheet has no tab and TabIndex returns -1.
        /// </summary>
        public TTabSheet(System.ComponentModel.Component AOwner) : base(AOwner)
        {
            this.Align = Elrevia.Vcl.TAlign.alClient;
            // Adds child hosting and parent-background painting to the inherited style flags
            // without clearing existing ones.
            this.ControlStyle = this.ControlStyle | TControlStyle.csAcceptsControls | TControlStyle.csNoDesignVisible | TControlStyle.csParentBackground;
            this.Visible = false;
            this.FTabVisible = true;
            this.FHighlighted = false;
        }


        /// <exclude/>
        public override void Dispose()
        {
            // Disposed_ makes repeated Dispose calls do nothing after the first.
            if (!this.Disposed_)
            {
                if (FPageControl != null)
                {
                    // Clears the control's undocking reference so it does not keep pointing at a
                    // page being disposed.
                    if (FPageControl.FUndockingPage == this)
                        FPageControl.FUndockingPage = null;
                    // Takes the page out of the control's page list before the base teardown runs.
                    FPageControl.RemovePage(this);
                }
                base.Dispose();
                this.Disposed_ = true;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Position in the owner's FPages list, counting pages with hidden tabs too; -1 when there
        /// is no page control.
        /// </summary>
        internal int GetPageIndex()
        {
            if (FPageControl != null)
                return FPageControl.FPages.IndexOf(this);
            else
                return -1;
        }


        /// <summary>
        /// Counts earlier pages whose tab is showing. Example: four pages with page 1's tab hidden;
        /// page 3 gets tab index 2 (pages 0 and 2 precede it). A page whose own tab is not showing
        /// gets -1.
        /// </summary>
        internal int GetTabIndex()
        {
            int result;
            int I;
            result = 0;
            // Result starts at 0, so a non-showing page ends at -1.
            if (!FTabShowing)
                result += -1;
            else
            {
                // Walks backwards from the page just before this one down to the first page.
                for (I = PageIndex - 1; I >= 0; I--)
                {
                    if (((TTabSheet)(FPageControl.FPages[I])).FTabShowing)
                        result++;
                }
            }
            return result;
        }


        /// <summary>
        /// Outside stream reading, sends message 4915 to the page control's window with this page's
        /// TabIndex and 1 or 0 in the low word of the last argument; during reading only the field
        /// is set.
        /// </summary>
        internal void SetHighlighted(bool Value)
        {
            if ((Elrevia.Vcl.TComponentHelper.get_ComponentState(this) & TComponentState.csReading) == 0)
                Elrevia.Vcl.Windows.Unit.SendMessage(PageControl.Handle, 4915, TabIndex, Elrevia.Vcl.Windows.Unit.MakeLong(Convert.ToUInt16(Value ? 1 : 0), 0));
            FHighlighted = Value;
        }


        /// <summary>
        /// Equal values are ignored; otherwise the tab is refreshed only when it is showing, since
        /// a hidden tab has nothing to redraw.
        /// </summary>
        internal void SetImageIndex([Elrevia.Vcl.TImageIndex] int Value)
        {
            if (FImageIndex != Value)
            {
                FImageIndex = Value;
                if (FTabShowing)
                    FPageControl.UpdateTab(this);
            }
        }


        /// <summary>
        /// Changing controls first removes the page from the old one, then reparents, then inserts
        /// into the new one; passing null detaches and inserts nowhere. Assigning the current
        /// control does nothing.
        /// </summary>
        internal void SetPageControl(TPageControl APageControl)
        {
            if (!object.Equals(FPageControl, APageControl))
            {
                if (FPageControl != null)
                    FPageControl.RemovePage(this);
                this.Parent = APageControl;
                APageControl?.InsertPage(this);
            }
        }


        /// <summary>
        /// Moves this page within FPages and, if its tab was showing, moves the tab to match.
        /// Example: four showing pages, moving page 0 to index 2 gives Index 0, then TabIndex 2
        /// after the list move, so MoveTab(0, 2). Without a page control nothing happens.
        /// </summary>
        internal void SetPageIndex(int Value)
        {
            if (FPageControl != null)
            {
                int I;
                int Count;
                int Index;
                // Highest valid index; a value above it raises EListError with the requested value
                // and this maximum.
                Count = FPageControl.FPages.Count - 1;
                if (Value > Count)
                {
                    string Msg = Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.ComStrs.Unit), "Elrevia.Vcl.ComStrs:sPageIndexError");
                    System.Object[] Args = new System.Object[2];
                    Args[0] = Value;
                    Args[1] = Count;
                    throw Elrevia.Vcl.EListError.CreateFmt(Elrevia.Vcl.EListError.ga.axx, Msg, Args);
                }
                // Old tab position must be captured before the list move, because TabIndex is
                // recomputed from list order.
                Index = TabIndex;
                FPageControl.FPages.Move(this.PageIndex, Value);
                // A page whose tab is not showing has Index -1 and needs no tab move.
                if (Index >= 0)
                    FPageControl.MoveTab(Index, TabIndex);
            }
        }


        /// <summary>
        /// Adds or removes this page's tab in the control when the showing state actually changes.
        /// </summary>
        internal void SetTabShowing(bool Value)
        {
            if (FTabShowing != Value)
            {
                if (Value)
                {
                    // Flag is set before InsertTab so TabIndex already yields the new tab's
                    // position instead of -1.
                    FTabShowing = true;
                    FPageControl.InsertTab(this);
                }
                else
                {
                    int Index;
                    // Index is read while the flag is still true; after clearing it TabIndex would
                    // be -1.
                    Index = TabIndex;
                    FTabShowing = false;
                    FPageControl.DeleteTab(this, Index);
                }
            }
        }


        /// <summary>
        /// A change recomputes FTabShowing; the page stays in FPages and keeps its PageIndex.
        /// </summary>
        internal void SetTabVisible(bool Value)
        {
            if (FTabVisible != Value)
            {
                FTabVisible = Value;
                this.UpdateTabShowing();
            }
        }


        /// <summary>
        /// A tab shows only when the page belongs to a control and TabVisible is true. For example,
        /// TabVisible false gives Flag 0 and the tab is deleted.
        /// </summary>
        internal void UpdateTabShowing()
        {
            int Flag;
            if (FPageControl != null && FTabVisible)
                Flag = 1;
            else
                Flag = 0;
            SetTabShowing(Flag != 0);
        }


        /// <summary>
        /// Caption changes refresh the tab text only when a tab is present.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(45074)]
        public virtual void CMTextChanged(ref Elrevia.Vcl.Messages.TMessage Message)
        {
            if (FTabShowing)
                FPageControl.UpdateTab(this);
        }

        /// <summary>
        /// After base processing updates Showing, raises OnShow or OnHide.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(45081)]
        public virtual void CMShowingChanged(ref Elrevia.Vcl.Messages.TMessage Message)
        {
            base.CMShowingChanged(ref Message);
            if (Showing)
            {
                // Handler exceptions do not propagate out of the message: a
                // RuntimeWrappedException is unwrapped to the thrown object, which is kept in byc
                // while Application.HandleException runs and then reset to null.
                try
                {
                    this.DoShow();
                }
                catch (System.Exception E)
                {
                    object EObj;
                    EObj = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
                    Elrevia.Delphi.System.Unit.byc = EObj;
                    Elrevia.Vcl.Forms.Unit.Application.HandleException(this);
                    Elrevia.Delphi.System.Unit.byc = null;
                }
            }
            else if (!Showing)
            {
                // Same exception routing as the show branch, for OnHide handlers.
                try
                {
                    this.DoHide();
                }
                catch (System.Exception E)
                {
                    object EObj;
                    EObj = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
                    Elrevia.Delphi.System.Unit.byc = EObj;
                    Elrevia.Vcl.Forms.Unit.Application.HandleException(this);
                    Elrevia.Delphi.System.Unit.byc = null;
                }
            }
        }

        /// <summary>
        /// With themes on and a nonzero border, paints the border area itself; otherwise default
        /// non-client painting is used.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(133)]
        public virtual void WMNCPaint(ref Elrevia.Vcl.Messages.TWMNCPaint Message)
        {
            Elrevia.Vcl.TThemeServices TS;
            TS = Elrevia.Vcl.Themes.Unit.ThemeServices();
            if (TS.ThemesEnabled && (int)BorderWidth > 0)
            {
                uint C;
                C = Elrevia.Vcl.Windows.Unit.GetWindowDC(this.Handle);
                try
                {
                    Elrevia.Vcl.Types.TRect I;
                    Elrevia.Vcl.TThemedElementDetails Details;
                    // Client rect shifted by the border width into window coordinates. For
                    // example, BorderWidth 4 turns 0,0,100,50 into 4,4,104,54, which is then
                    // clipped out so only the border is drawn.
                    I = ClientRect;
                    Elrevia.Vcl.Types.Unit.OffsetRect(ref I, (int)BorderWidth, (int)BorderWidth);
                    Elrevia.Vcl.Windows.Unit.ExcludeClipRect(C, I.Left, I.Top, I.Right, I.Bottom);
                    // Shifts the origin by the border width so the tab-body background lines up
                    // with the client area.
                    Elrevia.Vcl.Windows.Unit.SetWindowOrgEx(C, -((int)BorderWidth), -((int)BorderWidth), new System.IntPtr(0));
                    Details = TS.GetElementDetails(Elrevia.Vcl.TThemedTab.ttBody);
                    TS.DrawParentBackground(this.Handle, C, Details, false);
                }
                finally
                {
                    // Releases the window DC in finally so it is returned even if drawing throws.
                    Elrevia.Vcl.Windows.Unit.ReleaseDC(this.Handle, C);
                }
                // Result 0 marks the message as handled.
                Message.Result = 0;
            }
            else
                base.WMNCPaint(ref Message);
        }

        /// <summary>
        /// With themes on, fills the supplied DC with the parent background using no element
        /// details and returns 1; otherwise base handling applies.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(792)]
        public virtual void WMPrintClient(ref Elrevia.Vcl.Messages.TWMPrint Message)
        {
            Elrevia.Vcl.TThemeServices TS;
            TS = Elrevia.Vcl.Themes.Unit.ThemeServices();
            if (TS.ThemesEnabled)
            {
                TS.DrawParentBackground(this.Handle, Message.DC, new System.IntPtr(0), false);
                Message.Result = 1;
            }
            else
                base.WMPrintClient(ref Message);
        }


        /// <summary>
        /// Invoked from CMShowingChanged when the page stops showing.
        /// </summary>
        protected internal virtual void DoHide()
        {
            if (FOnHide != null)
                FOnHide(this);
        }


        /// <summary>
        /// Invoked from CMShowingChanged when the page becomes showing.
        /// </summary>
        protected internal virtual void DoShow()
        {
            if (FOnShow != null)
                FOnShow(this);
        }

        /// <summary>
        /// After base reading, a page streamed inside a TPageControl attaches through the
        /// PageControl setter, so it is inserted into that control's pages.
        /// </summary>
        protected internal override void ReadState(Elrevia.Vcl.TReader Reader)
        {
            base.ReadState(Reader);
            if (Reader.Parent is TPageControl)
                PageControl = Reader.Parent as TPageControl;
        }
        #endregion
    }






    /// <exclude/>
    public partial class TTabSheet
    {
        /// <exclude/>
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public class aam : Elrevia.Vcl.TWinControl.kc
        {
            /// <summary>
            /// Shared instance created once by the static constructor.
            /// </summary>
            public static aam brd;
            public aam()
            {
                // Binds this helper to the TTabSheet type.
                this.FInstanceTypeHandle = typeof(TTabSheet).TypeHandle;
                this.FClassParent = Elrevia.Vcl.TWinControl.kc.bbr;
            }
            static aam()
            {
                brd = new TTabSheet.aam();
                // Makes sure TTabSheet's static initialization has run once this helper is first
                // used.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TTabSheet).TypeHandle);
            }
            /// <exclude/>
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) { return new TTabSheet(AOwner); }
        }
    }


    /// <exclude/>
    public partial class TTabSheet
    {
        //Property accessors

        [System.ComponentModel.Browsable(false)]
        public Elrevia.Vcl.ComCtrls.TPageControl PageControl
        {
            // The setter goes through SetPageControl, so assigning the current control is a no-op.
            get { return FPageControl; }
            set { SetPageControl(value); }
        }

        [System.ComponentModel.Browsable(false)]
        public int TabIndex
        {
            // Read-only and recomputed on every read by scanning earlier pages.
            get { return GetTabIndex(); }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(0)]
        new public Elrevia.Vcl.TBorderWidth BorderWidth
        {
            get { return base.BorderWidth; }
            set { base.BorderWidth = value; }
        }
        [return: Elrevia.Vcl.TCaption]
        public string get_Caption() { return base.Caption; }
        public void set_Caption([System.Runtime.InteropServices.In] [Elrevia.Vcl.TCaption] string Value) { base.Caption = Value; }
        /// <summary>
        /// Caption, Enabled, Font and ShowHint defer their stored decision to the base control.
        /// </summary>
        public bool stored_Caption() { return base.stored_Caption(); }


        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue((short)0)]
        new public Elrevia.Vcl.TDragMode DragMode
        {
            get { return base.DragMode; }
            set { base.DragMode = value; }
        }
        public bool get_Enabled() { return base.Enabled; }
        public void set_Enabled(bool Value) { base.Enabled = Value; }
        public bool stored_Enabled() { return base.stored_Enabled(); }
        public Elrevia.Vcl.TFont get_Font() { return base.Font; }
        public void set_Font(Elrevia.Vcl.TFont Value) { base.Font = Value; }
        public bool stored_Font() { return base.stored_Font(); }
        /// <summary>
        /// Size and position pass straight to the base, but their stored_ methods return false, so
        /// they are reported as not stored; the page fills its parent anyway.
        /// </summary>
        public int get_Height() { return base.Height; }
        public void set_Height(int Value) { base.Height = Value; }
        public bool stored_Height() { return false; }

        [System.ComponentModel.DefaultValue((short)0)]
        [System.ComponentModel.Browsable(true)]
        public bool Highlighted
        {
            get { return FHighlighted; }
            // Setting sends a message to the page control's window unless the component is being
            // read.
            set { SetHighlighted(value); }
        }

        [Elrevia.Vcl.TImageIndex]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(0)]
        public int ImageIndex
        {
            [return: Elrevia.Vcl.TImageIndex]
            get { return FImageIndex; }
            [param: Elrevia.Vcl.TImageIndex]
            set { SetImageIndex(value); }
        }
        public int get_Left() { return base.Left; }
        public void set_Left(int Value) { base.Left = Value; }
        public bool stored_Left() { return false; }

        [System.ComponentModel.Browsable(true)]
        new public Elrevia.Vcl.TSizeConstraints Constraints
        {
            get { return base.Constraints; }
            [param: System.Runtime.InteropServices.In]
            set { base.Constraints = value; }
        }
        /// <summary>
        /// Index in the page list; the setter raises EListError above the last index and updates
        /// the tab strip.
        /// </summary>
        public int PageIndex
        {
            get { return GetPageIndex(); }
            set { SetPageIndex(value); }
        }
        /// <summary>
        /// PageIndex is reported as not stored.
        /// </summary>
        public bool stored_PageIndex() { return false; }

        [System.ComponentModel.DefaultValue((short)-1)]
        [System.ComponentModel.Browsable(true)]
        new public bool ParentFont
        {
            get { return base.ParentFont; }
            set { base.ParentFont = value; }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue((short)-1)]
        new public bool ParentShowHint
        {
            get { return base.ParentShowHint; }
            set { base.ParentShowHint = value; }
        }

        [System.ComponentModel.Browsable(true)]
        new public Elrevia.Vcl.Menus.TPopupMenu PopupMenu
        {
            get { return base.PopupMenu; }
            set { base.PopupMenu = value; }
        }
        public bool get_ShowHint() { return base.ShowHint; }
        public void set_ShowHint(bool Value) { base.ShowHint = Value; }
        public bool stored_ShowHint() { return base.stored_ShowHint(); }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue((short)-1)]
        public bool TabVisible
        {
            get { return FTabVisible; }
            // Setting false removes the tab but leaves the page in the list.
            set { SetTabVisible(value); }
        }
        public int get_Top() { return base.Top; }
        public void set_Top(int Value) { base.Top = Value; }
        public bool stored_Top() { return false; }
        public bool get_Visible() { return base.Visible; }
        public void set_Visible(bool Value) { base.Visible = Value; }
        /// <summary>
        /// Visible is reported as not stored.
        /// </summary>
        public bool stored_Visible() { return false; }
        public int get_Width() { return base.Width; }
        public void set_Width(int Value) { base.Width = Value; }
        public bool stored_Width() { return false; }
        public Elrevia.Vcl.TContextPopupEvent get_OnContextPopup() { return base.get_OnContextPopup(); }
        public void set_OnContextPopup(Elrevia.Vcl.TContextPopupEvent Value) { base.set_OnContextPopup(Value); }
        /// <summary>
        /// This and the other inherited events forward to the base control's events unchanged.
        /// </summary>
        public event Elrevia.Vcl.TContextPopupEvent OnContextPopup
        {
            add
            {
                base.OnContextPopup += value;
            }
            remove
            {
                base.OnContextPopup -= value;
            }
        }
        public Elrevia.Vcl.TDragDropEvent get_OnDragDrop() { return base.get_OnDragDrop(); }
        public void set_OnDragDrop(Elrevia.Vcl.TDragDropEvent Value) { base.set_OnDragDrop(Value); }
        public event Elrevia.Vcl.TDragDropEvent OnDragDrop
        {
            add
            {
                base.OnDragDrop += value;
            }
            remove
            {
                base.OnDragDrop -= value;
            }
        }
        public Elrevia.Vcl.TDragOverEvent get_OnDragOver() { return base.get_OnDragOver(); }
        public void set_OnDragOver(Elrevia.Vcl.TDragOverEvent Value) { base.set_OnDragOver(Value); }
        public event Elrevia.Vcl.TDragOverEvent OnDragOver
        {
            add
            {
                base.OnDragOver += value;
            }
            remove
            {
                base.OnDragOver -= value;
            }
        }
        public Elrevia.Vcl.TEndDragEvent get_OnEndDrag() { return base.get_OnEndDrag(); }
        public void set_OnEndDrag(Elrevia.Vcl.TEndDragEvent Value) { base.set_OnEndDrag(Value); }
        public event Elrevia.Vcl.TEndDragEvent OnEndDrag
        {
            add
            {
                base.OnEndDrag += value;
            }
            remove
            {
                base.OnEndDrag -= value;
            }
        }
        public Elrevia.Vcl.Classes.TNotifyEvent get_OnEnter() { return base.get_OnEnter(); }
        public void set_OnEnter(Elrevia.Vcl.Classes.TNotifyEvent Value) { base.set_OnEnter(Value); }
        public event Elrevia.Vcl.Classes.TNotifyEvent OnEnter
        {
            add
            {
                base.OnEnter += value;
            }
            remove
            {
                base.OnEnter -= value;
            }
        }
        public Elrevia.Vcl.Classes.TNotifyEvent get_OnExit() { return base.get_OnExit(); }
        public void set_OnExit(Elrevia.Vcl.Classes.TNotifyEvent Value) { base.set_OnExit(Value); }
        public event Elrevia.Vcl.Classes.TNotifyEvent OnExit
        {
            add
            {
                base.OnExit += value;
            }
            remove
            {
                base.OnExit -= value;
            }
        }
        public Elrevia.Vcl.Classes.TNotifyEvent get_OnHide() { return FOnHide; }
        public void set_OnHide(Elrevia.Vcl.Classes.TNotifyEvent Value) { FOnHide = Value; }
        /// <summary>
        /// Only one handler is held: add replaces any previous handler, and remove clears it only
        /// when that same delegate instance is passed.
        /// </summary>
        public event Elrevia.Vcl.Classes.TNotifyEvent OnHide
        {
            add
            {
                set_OnHide(value);
                return;
            }
            remove
            {
                if (object.ReferenceEquals(get_OnHide(), value)) set_OnHide(null);
            }
        }
        public Elrevia.Vcl.TMouseEvent get_OnMouseDown() { return base.get_OnMouseDown(); }
        public void set_OnMouseDown(Elrevia.Vcl.TMouseEvent Value) { base.set_OnMouseDown(Value); }
        public event Elrevia.Vcl.TMouseEvent OnMouseDown
        {
            add
            {
                base.OnMouseDown += value;
            }
            remove
            {
                base.OnMouseDown -= value;
            }
        }
        public Elrevia.Vcl.TMouseMoveEvent get_OnMouseMove() { return base.get_OnMouseMove(); }
        public void set_OnMouseMove(Elrevia.Vcl.TMouseMoveEvent Value) { base.set_OnMouseMove(Value); }
        public event Elrevia.Vcl.TMouseMoveEvent OnMouseMove
        {
            add
            {
                base.OnMouseMove += value;
            }
            remove
            {
                base.OnMouseMove -= value;
            }
        }
        public Elrevia.Vcl.TMouseEvent get_OnMouseUp() { return base.get_OnMouseUp(); }
        public void set_OnMouseUp(Elrevia.Vcl.TMouseEvent Value) { base.set_OnMouseUp(Value); }
        public event Elrevia.Vcl.TMouseEvent OnMouseUp
        {
            add
            {
                base.OnMouseUp += value;
            }
            remove
            {
                base.OnMouseUp -= value;
            }
        }
        public Elrevia.Vcl.Classes.TNotifyEvent get_OnResize() { return base.get_OnResize(); }
        public void set_OnResize(Elrevia.Vcl.Classes.TNotifyEvent Value) { base.set_OnResize(Value); }
        public event Elrevia.Vcl.Classes.TNotifyEvent OnResize
        {
            add
            {
                base.OnResize += value;
            }
            remove
            {
                base.OnResize -= value;
            }
        }
        public Elrevia.Vcl.Classes.TNotifyEvent get_OnShow() { return FOnShow; }
        public void set_OnShow(Elrevia.Vcl.Classes.TNotifyEvent Value) { FOnShow = Value; }
        /// <summary>
        /// Same single-handler behaviour as OnHide, backed by FOnShow and fired by DoShow.
        /// </summary>
        public event Elrevia.Vcl.Classes.TNotifyEvent OnShow
        {
            add
            {
                set_OnShow(value);
                return;
            }
            remove
            {
                if (object.ReferenceEquals(get_OnShow(), value)) set_OnShow(null);
            }
        }
        public Elrevia.Vcl.Controls.TStartDragEvent get_OnStartDrag() { return base.get_OnStartDrag(); }
        public void set_OnStartDrag(Elrevia.Vcl.Controls.TStartDragEvent Value) { base.set_OnStartDrag(Value); }
        /// <summary>
        /// Drag-start handlers are forwarded to the base control's event like the other inherited
        /// events.
        /// </summary>
        public event Elrevia.Vcl.Controls.TStartDragEvent OnStartDrag
        {
            add
            {
                base.OnStartDrag += value;
            }
            remove
            {
                base.OnStartDrag -= value;
            }
        }
    }






}
