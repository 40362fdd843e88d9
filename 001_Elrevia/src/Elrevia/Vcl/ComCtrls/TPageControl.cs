/*
 * Implements a tabbed page container. It keeps its TTabSheet pages in FPages and mirrors them as
 * entries in the inherited Tabs list, each entry carrying its sheet as the attached object. Tab
 * selection arrives through SetTabIndex, Change, UpdateActivePage or SelectNextPage, and all of
 * these funnel into SetActivePage. SetActivePage raises FInSetActivePage and calls
 * ChangeActivePage, which swaps the visible sheet and moves keyboard focus; it then writes
 * TabIndex back. The control also works as a dock site: DockClient creates a sheet in
 * FNewDockSheet for DoAddDockClient to parent the client on, and UndockClient records
 * FUndockingPage for DoRemoveDockClient to free. Most of the remaining members republish inherited
 * properties and events, and the nested aan class creates instances.
 */
namespace Elrevia.Vcl.ComCtrls {
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.CommCtrl;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.ImgList;
    using Elrevia.Vcl.Menus;
    using Elrevia.Vcl.Themes;
    using Elrevia.Vcl.Windows;
    using Elrevia.Vcl.Messages;
    using Elrevia.Vcl.Types;
    using Microsoft.CSharp;
    using Elrevia.Delphi.System;
    using System.Runtime.InteropServices;

    using Elrevia.Vcl.StdCtrls;


    /// <summary>
    /// Page control whose pages are TTabSheet children. Exactly one sheet at a time is shown as the
    /// active page, and the tab strip lets the user switch between them.
    /// </summary>
    public class TPageControl : Elrevia.Vcl.ComCtrls.TCustomTabControl
    {
        /// <summary>
        /// Every sheet in page order, including sheets whose tab is hidden. GetImageIndex and
        /// GetDockClientFromMousePos treat a tab position as counting only TabVisible sheets, so a
        /// tab index and an FPages index differ whenever a hidden sheet comes earlier.
        /// </summary>
        internal Elrevia.Vcl.TList FPages;
        /// <summary>
        /// The sheet currently shown. It is assigned only inside ChangeActivePage, so every change
        /// of active page passes through that method.
        /// </summary>
        internal TTabSheet FActivePage;
        /// <summary>
        /// Non-null only while DockClient runs. DoAddDockClient reads it to decide which sheet
        /// becomes the new client's parent.
        /// </summary>
        internal TTabSheet FNewDockSheet;
        /// <summary>
        /// Sheet whose client is leaving. UndockClient sets it, and DoRemoveDockClient frees that
        /// sheet and clears the field.
        /// </summary>
        internal TTabSheet FUndockingPage;
        /// <summary>
        /// Re-entrancy flag. It is true while SetActivePage runs, so the TabIndex assignments made
        /// there do not re-enter SetActivePage through SetTabIndex.
        /// </summary>
        internal bool FInSetActivePage;

        static TPageControl()
        {
            // Forces the static constructor of the ComCtrls Unit class to run before TPageControl
            // is first used, so that unit-level initialization has completed.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ComCtrls.Unit).TypeHandle);
        }

        /// <summary>
        /// Design-time hit test. It sets Result to 1 when the point lies on a tab other than the
        /// selected one. If the point is on no tab (the hit test gives -1), or on the tab already
        /// selected, Result is left unchanged.
        /// </summary>
        [MessageMethod(45084)]
        public virtual void CMDesignHitTest(ref TWMMouse Message)
        {
            int i;
            tagTCHITTESTINFO hi = new tagTCHITTESTINFO();
            hi.pt = Elrevia.Vcl.Windows.Unit.SmallPointToPoint(Message.Pos);
            // The tab control answers TCM_HITTEST with the index of the tab under hi.pt, or -1
            // when no tab is under the point.
            i = Elrevia.Vcl.Messages.Unit.SendStructMessage(Handle, Elrevia.Vcl.CommCtrl.Unit.TCM_HITTEST, 0, hi);
            if ((i >= 0) && (i != this.TabIndex))
                Message.Result = 1;
        }

        /// <summary>
        /// Handles Ctrl+Tab, meaning character code 9 while virtual key 17 (Ctrl) reports down. It
        /// only acts when the control itself or one of its descendant windows has focus. It cycles
        /// pages through SelectNextPage with tab visibility checked.
        /// </summary>
        [MessageMethod(45061)]
        public virtual void CMDialogKey(ref TWMKey Message)
        {
            if (this.Focused() || (Elrevia.Vcl.Windows.Unit.IsChild(Handle, Elrevia.Vcl.Windows.Unit.GetFocus()) != 0))
                if ((Message.CharCode == 9) && (Elrevia.Vcl.Windows.Unit.GetKeyState(17) < 0))
                {
                    // GetKeyState(16) is negative while Shift is held. So Ctrl+Tab passes
                    // GoForward true and moves to the next page, while Ctrl+Shift+Tab passes false
                    // and moves to the previous page.
                    this.SelectNextPage((Elrevia.Vcl.Windows.Unit.GetKeyState(16) >= 0), true);
                    // Result 1 marks the key as consumed. The early return keeps it from reaching
                    // the base handler.
                    Message.Result = 1;
                    return;
                };
            // Every other dialog key, and Ctrl+Tab when focus is elsewhere, goes to the inherited
            // handling.
            base.CMDialogKey(ref Message);
        }

        /// <summary>
        /// Mirrors changes on a docked client onto the sheet hosting it. A caption change on the
        /// client renames the tab, and a visibility change shows or hides the tab. Messages for
        /// clients not docked here are only forwarded.
        /// </summary>
        [MessageMethod(45378)]
        public virtual void CMDockNotification(ref TCMDockNotification Message)
        {
            TTabSheet Page;
            int I;
            string S;
            TDockNotifyRec vr;
            TDockNotifyRec Rec;
            object Msg;
            // Null unless the client is a direct child of one of the sheets and its HostDockSite
            // is this control.
            Page = this.GetPageFromDockClient(Message.Client);
            if (Page != null)
            {
                vr = Message.NotifyRec;
                switch (vr.ClientMsg)
                {
                    case Elrevia.Vcl.Messages.Unit.WM_SETTEXT:
                        Rec = Message.NotifyRec;
                        // The new caption is read as a null-terminated string from the pointer
                        // carried in the message LParam.
                        S = Marshal.PtrToStringAuto(new IntPtr(Rec.MsgLParam));
                        for (I = 1; (S != null) && (I <= S.Length); I++)
                            if ((S[I - 1] == '\n') || (S[I - 1] == '\r'))
                            {
                                if (S == null) S = string.Empty;
                                if ((I - 1) > S.Length) S = S.PadRight(I - 1);
                                else S = S.Substring(0, I - 1);
                            };
                        Page.Caption = S;
                        break;
                    case Elrevia.Vcl.Controls.Unit.CM_VISIBLECHANGED:
                        // A nonzero WParam means the client became visible, so its tab is shown;
                        // zero hides the tab.
                        Page.TabVisible = Message.NotifyRec.MsgWParam != 0;
                        break;
                };
            };
            // The message is forwarded to DefaultHandler whether or not a page matched. Because
            // the handler takes an object by reference, the message is boxed into Msg, and
            // whatever comes back is cast back into Message.
            Msg = (object)Message;
            ((TWinControl)this).DefaultHandler(ref Msg);
            Message = Msg as TCMDockNotification;

        }

        /// <summary>
        /// After normal click processing, a press on a tab whose sheet hosts a client docked here
        /// starts a non-immediate drag of that client. The drag only starts when Style is tsTabs.
        /// </summary>
        [MessageMethod(513)]
        public virtual void WMLButtonDown(ref TWMMouse Message)
        {
            TControl Client;
            base.WMLButtonDown(ref Message);
            Client = this.GetDockClientFromMousePos(Elrevia.Vcl.Windows.Unit.SmallPointToPoint(Message.Pos));
            if ((Client != null) && (this.Style == TTabStyle.tsTabs))
                Client.BeginDrag(false, -1);
        }

        /// <summary>
        /// Double-clicking the tab of a docked client calls ManualDock on the client with a null
        /// target and no alignment, taking it off this control.
        /// </summary>
        [MessageMethod(515)]
        public virtual void WMLButtonDblClk(ref TWMMouse Message)
        {
            TControl Client;
            base.WMLButtonDblClk(ref Message);
            Client = this.GetDockClientFromMousePos(Elrevia.Vcl.Windows.Unit.SmallPointToPoint(Message.Pos));
            if (Client != null)
                Client.ManualDock(null, null, TAlign.alNone);
        }

        /// <summary>
        /// With themes enabled and ParentBackground set, Result 1 marks the background as erased
        /// without painting it, so the parent's background is left visible. Otherwise the inherited
        /// erase runs.
        /// </summary>
        [MessageMethod(20)]
        public virtual void WMEraseBkGnd(ref TWMEraseBkgnd Message)
        {
            if (!Elrevia.Vcl.Themes.Unit.ThemeServices().ThemesEnabled || !ParentBackground)
                base.WMEraseBkgnd(ref Message);
            else Message.Result = 1;
        }

        /// <summary>
        /// Swaps the shown sheet and carries keyboard focus along. If focus is inside the old
        /// sheet, focus is first parked on that sheet itself. When the form refuses that move,
        /// TabIndex is reset to the old sheet's tab and nothing else changes. Passing the current
        /// page does nothing.
        /// </summary>
        internal void ChangeActivePage(TTabSheet Page)
        {
            TCustomForm ParentForm;
            if (!object.Equals(FActivePage, Page))
            {
                ParentForm = Elrevia.Vcl.Forms.Unit.GetParentForm(this, true);
                if ((ParentForm != null) && (FActivePage != null) && FActivePage.ContainsControl(ParentForm.ActiveControl))
                {
                    // Parking focus on the old sheet forces its focused child to give up focus.
                    // The check that follows detects a refusal, for example when the focused
                    // control keeps focus.
                    ParentForm.ActiveControl = FActivePage;
                    if (!object.Equals(ParentForm.ActiveControl, FActivePage))
                    {
                        TabIndex = FActivePage.TabIndex;
                        return;
                    };
                };
                if (Page != null)
                {
                    // The new sheet is brought to front and shown before the old sheet is hidden,
                    // so the page area always has a visible sheet.
                    Page.BringToFront();
                    Page.Visible = true;
                    // When focus had been parked on the old sheet, it moves to the new sheet. If
                    // the new sheet cannot take focus, focus goes to the page control itself.
                    if ((ParentForm != null) && (FActivePage != null) && object.Equals(ParentForm.ActiveControl, FActivePage))
                        if (Page.CanFocus())
                            ParentForm.ActiveControl = Page;
                        else ParentForm.ActiveControl = this;
                };
                if (FActivePage != null)
                    FActivePage.Visible = false;
                FActivePage = Page;
                // When focus now rests on the new sheet, SelectFirst hands it to the first control
                // inside that sheet.
                if ((ParentForm != null) && (FActivePage != null) && object.Equals(ParentForm.ActiveControl, FActivePage))
                    FActivePage.SelectFirst();
            };

        }

        /// <summary>
        /// Removes the tab at Index. If its sheet was active, the tab at the same position is
        /// selected instead, or the last tab when the removed one was last. For example, deleting
        /// index 2 of 3 leaves Count 2, so index 1 is selected; deleting the only tab gives -1,
        /// which clears the selection. UpdateActivePage then syncs the shown sheet.
        /// </summary>
        internal void DeleteTab(TTabSheet Page, int Index)
        {
            bool WasActivePage;
            WasActivePage = object.Equals(Page, ActivePage);
            Tabs.Delete(Index);
            if (WasActivePage)
            {
                if (Index >= this.Tabs.Count)
                    Index = this.Tabs.Count - 1;
                TabIndex = Index;
            };
            UpdateActivePage();

        }

        /// <summary>
        /// Returns -1 when no page is active; otherwise returns the active sheet's own page index.
        /// </summary>
        internal int GetActivePageIndex()
        {
            if (ActivePage != null)
                return ActivePage.GetPageIndex();
            else return -1;
        }

        /// <summary>
        /// Finds the docked client under a point. The result is null unless DockSite is set, a tab
        /// is hit, and the first child of that tab's sheet is docked into this control.
        /// </summary>
        internal TControl GetDockClientFromMousePos(TPoint MousePos)
        {
            TTabSheet Page;
            int I;
            TControl RetVal;
            int HT;
            tagTCHITTESTINFO HitTestInfo = new tagTCHITTESTINFO();
            RetVal = null;
            if (this.DockSite)
            {
                HitTestInfo.pt = MousePos;
                HT = Elrevia.Vcl.Messages.Unit.SendStructMessage(this.Handle, Elrevia.Vcl.CommCtrl.Unit.TCM_HITTEST, 0, HitTestInfo);
                if (HT >= 0)
                {
                    Page = null;
                    // Converts the tab index into a sheet by calling FindNextPage HT + 1 times
                    // from null, counting only TabVisible sheets. For example, with pages A
                    // (visible), B (hidden) and C (visible) and HT = 1, the first call yields A,
                    // and the second skips B and yields C.
                    for (I = 0; I <= HT; I++)
                        Page = this.FindNextPage(Page, true, true);
                    if ((Page != null) && (Page.ControlCount > 0))
                    {
                        RetVal = Page.get_Controls(0);
                        // A child placed on the sheet by other means, whose HostDockSite is not
                        // this control, is not reported.
                        if (!object.Equals(RetVal.HostDockSite, this))
                            RetVal = null;
                    };
                };
            };
            return RetVal;
        }

        internal TTabSheet GetPage(int Index)
        {
            // Returns the entry at position Index of FPages. The as-cast yields null for an entry
            // that is not a TTabSheet.
            return FPages[Index] as TTabSheet;
        }

        internal int GetPageCount()
        {
            return FPages.Count;
        }

        /// <summary>
        /// Appends the sheet to the end of FPages and sets the sheet's back-reference to this
        /// control. UpdateTabShowing then runs, and whether a tab appears is left to that call.
        /// </summary>
        internal void InsertPage(TTabSheet Page)
        {
            FPages.Add(Page);
            Page.FPageControl = this;
            Page.UpdateTabShowing();

        }

        internal void InsertTab(TTabSheet Page)
        {
            // The tab is inserted at the sheet's TabIndex, with its caption as text and the sheet
            // as attached object. UpdateActivePage later reads that object back through
            // get_Objects.
            Tabs.InsertObject(Page.TabIndex, Page.Caption, Page);
            UpdateActivePage();

        }

        internal void MoveTab(int CurIndex, int NewIndex)
        {
            // Moves the tab text and its attached sheet together, so the object at each position
            // still names its sheet.
            Tabs.Move(CurIndex, NewIndex);
        }

        /// <summary>
        /// Detaches a sheet and activates a successor. The successor is the next page forward; at
        /// run time only pages with a visible tab count, while at design time any page counts. When
        /// the search comes back to the removed sheet itself, no other candidate exists and the
        /// successor is null, which clears the active page.
        /// </summary>
        internal void RemovePage(TTabSheet Page)
        {
            TTabSheet NP;
            NP = FindNextPage(Page, true, (Elrevia.Vcl.TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0);
            if (object.Equals(NP, Page))
                NP = null;
            // Hides the tab while the back-reference is still set, then clears the link and
            // removes the sheet from FPages.
            Page.SetTabShowing(false);
            Page.FPageControl = null;
            FPages.Remove(Page);
            SetActivePage(NP);

        }

        /// <summary>
        /// Any value outside 0 to PageCount - 1, including -1, clears the active page. For example,
        /// with 3 pages a value of 3 gives null.
        /// </summary>
        internal void SetActivePageIndex([In] int Value)
        {
            if (Value > -1 && Value < PageCount)
                ActivePage = this[Value];
            else ActivePage = null;
        }

        internal void UpdateTab(TTabSheet Page)
        {
            // Rewrites the tab text at the sheet's TabIndex with its current caption.
            Tabs.set_Strings(Page.TabIndex, Page.Caption);
        }

        /// <summary>
        /// Re-applies each sheet's stored FHighlighted flag. It runs from Loaded, so flags read
        /// during streaming are applied once loading completes.
        /// </summary>
        internal void UpdateTabHighlights()
        {
            int i;
            int LoopEnd;
            LoopEnd = PageCount - 1;
            for (i = 0; i <= LoopEnd; i++)
                this[i].SetHighlighted(this[i].FHighlighted);
        }
        public TPageControl(System.ComponentModel.Component AOwner)
            : base(AOwner)
        {
            // Assigns the style set outright rather than adding to it, so the control style is
            // exactly csOpaque and csDoubleClicks.
            this.ControlStyle = Elrevia.Vcl.TControlStyle.csOpaque|Elrevia.Vcl.TControlStyle.csDoubleClicks;
            FPages = new TList();

        }

        /// <summary>
        /// Runs once, guarded by Disposed_. Each sheet's back-reference is cleared before the list
        /// is freed and before base disposal, so no sheet still points at this control. This method
        /// itself does not free the sheets.
        /// </summary>
        public override void Dispose()
        {
            int I;
            int LoopEnd;
            if (!Disposed_)
            {
                LoopEnd = FPages.Count - 1;
                for (I = 0; I <= LoopEnd; I++)
                    ((TTabSheet)FPages[I]).FPageControl = null;
                FPages.Free();
                base.Dispose();
                Disposed_ = true;
            };

        }

        /// <summary>
        /// Circular search through FPages starting after or before CurPage, returning the first
        /// page that passes the visibility check. It returns null for an empty list or when no page
        /// passes. CurPage itself is the last candidate, so it is returned when it is the only
        /// eligible page.
        /// </summary>
        public TTabSheet FindNextPage(TTabSheet CurPage, bool GoForward, bool CheckTabVisible)
        {
            TTabSheet Page;
            int StartPos;
            int I;

            if (FPages.Count != 0)
            {
                StartPos = FPages.IndexOf(CurPage);
                // A CurPage not in the list, including null, starts the search at the last index
                // when going forward, so index 0 is tried first. Going backward it starts at 0, so
                // the last index is tried first.
                if (StartPos == -1)
                    if (GoForward)
                        StartPos = FPages.Count - 1;
                    else StartPos = 0;
                I = StartPos;
                // Each step wraps around the ends. For example, with 4 pages, forward from index 3
                // goes to 0, and backward from 0 goes to 3. The loop ends after it has examined
                // StartPos, so each page is tried at most once.
                do
                {
                    if (GoForward)
                    {
                        I = I + 1;
                        if (I == FPages.Count)
                            I = 0;
                    }
                    else
                    {
                        if (I == 0)
                            I = FPages.Count;
                        I = I - 1;
                    };
                    Page = FPages[I] as TTabSheet;
                    if (!CheckTabVisible || Page.TabVisible)
                        return Page;
                } while (I != StartPos);
            };
            return null;

        }

        /// <summary>
        /// Reports every sheet in FPages order to Proc, hidden-tab sheets included, so children are
        /// enumerated in page order.
        /// </summary>
        protected internal override void GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root)
        {
            int I;
            int LoopEnd;
            LoopEnd = FPages.Count - 1;
            for (I = 0; I <= LoopEnd; I++)
                Proc.Invoke(FPages[I] as System.ComponentModel.Component);
        }

        /// <summary>
        /// Moves to the next or previous page only when the search finds a different page and
        /// CanChange returns true. SetActivePage runs before Change, so Change sees the new page.
        /// </summary>
        public void SelectNextPage(bool GoForward, [DefaultParameterValueAttribute(true)] bool CheckTabVisible)
        {
            TTabSheet Page;
            Page = FindNextPage(ActivePage, GoForward, CheckTabVisible);
            if ((Page != null) && !object.Equals(Page, ActivePage) && CanChange())
            {
                SetActivePage(Page);
                Change();
            };
        }


        /// <summary>
        /// Docks a dragged control as a new page. A client already sitting on one of the sheets
        /// only has that sheet moved to the last position. The return value is always 0.
        /// </summary>
        protected internal override int DockClient(TDragDockObject DockSource, TPoint MousePos)
        {
            int DockClientwr = 0;
            int I;
            TControl Client;
            bool Visible;
            Client = DockSource.Control;
            for (I = 0; I <= PageCount - 1; I++)
                if (object.Equals(Client.Parent, this[I]))
                {
                    this[I].PageIndex = PageCount - 1;
                    return DockClientwr;
                };
            // The new sheet is kept in FNewDockSheet so that DoAddDockClient, reached through
            // Client.Dock, parents the client on it.
            FNewDockSheet = new TTabSheet(this);
            try
            {
                try
                {
                    if (Client is TCustomForm)
                        FNewDockSheet.Caption = (Client as TCustomForm).Caption;
                    // Assigning PageControl joins the sheet to this control before the client is
                    // docked onto it.
                    FNewDockSheet.PageControl = this;
                    Client.Dock(this, DockSource.DockRect);
                }
                catch (Exception ex)
                {
                    // Records the caught exception in byc, unwrapping a RuntimeWrappedException to
                    // its WrappedException. The half-built sheet is then freed and the exception
                    // rethrown.
                    Elrevia.Delphi.System.Unit.byc = ex is System.Runtime.CompilerServices.RuntimeWrappedException
                        ? ((System.Runtime.CompilerServices.RuntimeWrappedException)ex).WrappedException
                        : ex;
                    FNewDockSheet.Free();
                    throw;
                };
                Visible = Client.Visible;
                // The tab is shown only when the client is visible, and only a visible client
                // becomes the active page.
                FNewDockSheet.TabVisible = Visible;
                if (Visible)
                    ActivePage = FNewDockSheet;
                // Makes the client fill its sheet.
                Client.Align = TAlign.alClient;
            }
            finally
            {
                // Cleared on both success and failure, so later DoAddDockClient calls no longer
                // redirect clients onto this sheet.
                FNewDockSheet = null;
            };
            return DockClientwr;

        }

        /// <summary>
        /// Always returns true. When the client sits on one of the sheets, that sheet is remembered
        /// for DoRemoveDockClient, and the client's alignment is reset so it no longer fills the
        /// sheet.
        /// </summary>
        protected internal override bool UndockClient(TControl NewTarget, TControl Client)
        {
            bool UndockClientwr = false;
            TTabSheet Sheet;
            UndockClientwr = true;
            Sheet = GetPageFromDockClient(Client);
            if (Sheet != null)
            {
                FUndockingPage = Sheet;
                Client.Align = TAlign.alNone;
            };

            return UndockClientwr;

        }

        /// <summary>
        /// A tab counts as showable only when the sheet at that position in FPages is Enabled.
        /// </summary>
        protected internal override bool CanShowTab(int TabIndex)
        {
            return (this.FPages[TabIndex] as TTabSheet).Enabled;
        }

        /// <summary>
        /// Syncs the shown sheet to the selected tab whenever a tab is selected. At design time it
        /// also marks the parent form's designer as modified. The inherited Change runs last.
        /// </summary>
        protected internal override void Change()
        {
            TCustomForm ParentForm;
            if (this.TabIndex >= 0)
                UpdateActivePage();
            if ((Elrevia.Vcl.TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.Classes.TComponentState.csDesigning) != 0)
            {
                ParentForm = Elrevia.Vcl.Forms.Unit.GetParentForm(this, true);
                if ((ParentForm != null) && (ParentForm.Designer != null))
                    ParentForm.Designer.Modified();
            };
            base.Change();

        }

        /// <summary>
        /// Acts only while DockClient has a pending sheet. This override does not call the base
        /// version, so outside DockClient the client's Parent is not changed here.
        /// </summary>
        protected internal override void DoAddDockClient(TControl Client, [In] TRect ARect)
        {
            if (FNewDockSheet != null)
                Client.Parent = FNewDockSheet;
        }

        /// <summary>
        /// The dock preview rectangle is this control's whole window rectangle from GetWindowRect.
        /// Acceptance is decided by DoDockOver.
        /// </summary>
        protected internal override void DockOver(TDragDockObject Source, int X, int Y, TDragState State, ref bool Accept)
        {
            TRect R;
            Elrevia.Vcl.Windows.Unit.GetWindowRect(Handle, out R);
            Source.DockRect = R;
            Accept = DoDockOver(Source, X, Y, State);
        }

        /// <summary>
        /// After a client leaves, the selection first moves forward to the next visible tab, so the
        /// active page is no longer the sheet being freed. The sheet is then freed and the field
        /// cleared. While this control is being destroyed nothing happens here.
        /// </summary>
        protected internal override void DoRemoveDockClient(TControl Client)
        {
            if ((FUndockingPage != null) && ((Elrevia.Vcl.TComponentHelper.get_ComponentState(this) & TComponentState.csDestroying) == 0))
            {
                SelectNextPage(true, true);
                FUndockingPage.Free();
                FUndockingPage = null;
            };

        }

        /// <summary>
        /// Without an OnGetImageIndex handler, the tab index is mapped to a page by counting
        /// hidden-tab pages that come before the (TabIndex + 1)-th visible one. For example, with A
        /// visible, B hidden, C visible and TabIndex 1, the loop ends with OldTabIdx 1, so page 2
        /// (C) supplies the ImageIndex. With a handler set, the inherited logic runs instead.
        /// </summary>
        protected internal override int GetImageIndex(int TabIndex)
        {
            int I;
            int TabIdx;
            int OldTabIdx;
            if (FOnGetImageIndex == null)
            {
                TabIdx = 0;
                OldTabIdx = 0;
                for (I = 0; I <= FPages.Count - 1; I++)
                {
                    if (!GetPage(I).TabVisible) OldTabIdx++;
                    else TabIdx++;
                    if (TabIdx == (TabIndex + 1))
                    {

                        break;
                    };
                };

                return GetPage(TabIndex + OldTabIdx).ImageIndex;
            }
            else
                return base.GetImageIndex(TabIndex);
        }

        /// <summary>
        /// Returns the first sheet that is the client's direct parent, provided the client is also
        /// docked into this control. Otherwise it returns null.
        /// </summary>
        protected internal TTabSheet GetPageFromDockClient(TControl Client)
        {
            TTabSheet GetPageFromDockClient = default;
            int I;
            int LoopEnd;
            GetPageFromDockClient = null;
            LoopEnd = PageCount - 1;
            for (I = 0; I <= LoopEnd; I++)
                if (object.Equals(Client.Parent, this[I]) && object.Equals(Client.HostDockSite, this))
                {
                    GetPageFromDockClient = this[I];
                    break;
                };

            return GetPageFromDockClient;

        }

        protected internal override void GetSiteInfo(TControl Client, ref TRect InfluenceRect, TPoint MousePos, ref bool CanDock)
        {
            // A client already hosted in one of the sheets cannot dock again. The base call
            // receives this value by reference and may still change it.
            CanDock = GetPageFromDockClient(Client) == null;
            base.GetSiteInfo(Client, ref InfluenceRect, MousePos, ref CanDock);
        }
        protected internal override void Loaded()
        {
            base.Loaded();
            // Runs after inherited loading so the streamed highlight flags are applied.
            UpdateTabHighlights();

        }

        /// <summary>
        /// Ignores a sheet that belongs to another page control; a null page is accepted and clears
        /// the selection. The try/finally resets FInSetActivePage even when ChangeActivePage
        /// throws.
        /// </summary>
        protected internal void SetActivePage(TTabSheet Page)
        {
            if (Page == null || object.Equals(Page.PageControl, this))
            {
                this.FInSetActivePage = true;
                try
                {
                    ChangeActivePage(Page);
                    // TabIndex is written only when ChangeActivePage actually installed the page.
                    // When the focus move was refused, ChangeActivePage has already reset TabIndex
                    // to the old sheet.
                    if (Page == null)
                        TabIndex = -1;
                    else if (object.Equals(Page, FActivePage)) TabIndex = Page.TabIndex;
                }
                finally
                {
                    this.FInSetActivePage = false;
                };
            };

        }

        /// <summary>
        /// A streamed child order becomes the sheet's PageIndex.
        /// </summary>
        protected internal override void SetChildOrder(System.ComponentModel.Component Child, int Order)
        {
            (Child as TTabSheet).PageIndex = Order;
        }

        /// <summary>
        /// The base selection is updated first. Outside SetActivePage, a value that is in range for
        /// FPages and names a TabVisible sheet then activates that sheet.
        /// </summary>
        protected internal override void SetTabIndex(int Value)
        {
            base.SetTabIndex(Value);
            if (!FInSetActivePage && Value >= 0 && Value < FPages.Count && this[Value].TabVisible)
                SetActivePage(this[Value]);
        }

        /// <summary>
        /// Showing one of this control's own sheets first activates it; the inherited handling then
        /// runs.
        /// </summary>
        protected internal override void ShowControl(TControl AControl)
        {
            if ((AControl is TTabSheet) && object.Equals((AControl as TTabSheet).PageControl, this))
                SetActivePage(AControl as TTabSheet);
            base.ShowControl(AControl);

        }

        /// <summary>
        /// Reads the sheet attached to the selected tab through get_Objects. A TabIndex below 0
        /// clears the active page.
        /// </summary>
        protected internal virtual void UpdateActivePage()
        {
            if (TabIndex >= 0)
                SetActivePage(Tabs.get_Objects(TabIndex) as TTabSheet);
            else SetActivePage(null);
        }

        /// <summary>
        /// Setting an out-of-range index clears the active page.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int ActivePageIndex
        {
            get { return GetActivePageIndex(); }
            [param: In] set { SetActivePageIndex(value); }
        }

        [System.ComponentModel.Browsable(false)]
        public int PageCount
        {
            get { return GetPageCount(); }
        }

        /// <summary>
        /// Indexer exposed as Pages. It reads FPages directly, so hidden-tab sheets are included.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Pages"), System.ComponentModel.Browsable(false)]
        public TTabSheet this[int Index]
        {
            get { return GetPage(Index); }
        }

        /// <summary>
        /// The setter goes through SetActivePage, so assigning a sheet owned by another page
        /// control is ignored.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public TTabSheet ActivePage
        {
            get { return FActivePage; }
            set { SetActivePage(value); }
        }

        /// <summary>
        /// This and the following properties, together with the get_, set_ and stored_ methods,
        /// pass straight through to the inherited members. They add design-time attributes and no
        /// logic of their own.
        /// </summary>
        [System.ComponentModel.DefaultValueAttribute(((short)0)), System.ComponentModel.Browsable(true)]
        public Elrevia.Vcl.TAlign Align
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
        /// Anchors, BiDiMode, Enabled, Font, ShowHint and Visible are republished as explicit get_,
        /// set_ and stored_ methods. Their stored_ results come from the inherited decisions.
        /// </summary>
        public Elrevia.Vcl.TAnchors get_Anchors()
        {
            return base.Anchors;
        }

        public void set_Anchors(Elrevia.Vcl.TAnchors Value)
        {
            base.Anchors = Value;
        }

        public bool stored_Anchors()
        {
            return base.stored_Anchors();
        }

        public Elrevia.Vcl.Classes.TBiDiMode get_BiDiMode()
        {
            return base.BiDiMode;
        }

        public void set_BiDiMode(Elrevia.Vcl.Classes.TBiDiMode Value)
        {
            base.BiDiMode = Value;
        }

        public bool stored_BiDiMode()
        {
            return base.stored_BiDiMode();
        }

        [System.ComponentModel.Browsable(true)]
        public TSizeConstraints Constraints
        {
            get { return base.Constraints; }
            [param: System.Runtime.InteropServices.In]
            set { base.Constraints = value; }
        }

        /// <summary>
        /// GetDockClientFromMousePos returns null unless this is set, so click-to-drag and
        /// double-click undocking of clients depend on it.
        /// </summary>
        [System.ComponentModel.DefaultValueAttribute(((short)0)), System.ComponentModel.Browsable(true)]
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

        [System.ComponentModel.DefaultValueAttribute(((short)(-12))), System.ComponentModel.Browsable(true)]
        public Elrevia.Vcl.TCursor DragCursor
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

        [System.ComponentModel.DefaultValueAttribute(((short)0)), System.ComponentModel.Browsable(true)]
        public Elrevia.Vcl.TDragKind DragKind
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

        [System.ComponentModel.DefaultValueAttribute(((short)0)), System.ComponentModel.Browsable(true)]
        public Elrevia.Vcl.TDragMode DragMode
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
        public bool stored_Enabled()
        {
            return base.stored_Enabled();
        }

        public bool get_Enabled()
        {
            return base.Enabled;
        }

        public void set_Enabled(bool Value)
        {
            base.Enabled = Value;
        }

        public bool stored_Font()
        {
            return base.stored_Font();
        }

        public Elrevia.Vcl.TFont get_Font()
        {
            return base.Font;
        }

        public void set_Font(Elrevia.Vcl.TFont Value)
        {
            base.Font = Value;
        }

        [System.ComponentModel.DefaultValueAttribute(((short)0)), System.ComponentModel.Browsable(true)]
        public bool HotTrack
        {
            get
            {
                return base.HotTrack;
            }
            set
            {
                base.HotTrack = value;
            }
        }

        /// <summary>
        /// GetImageIndex reads each sheet's ImageIndex to pick tab images.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public Elrevia.Vcl.TCustomImageList Images
        {
            get
            {
                return base.Images;
            }
            set
            {
                base.Images = value;
            }
        }

        [System.ComponentModel.DefaultValueAttribute(((short)0)), System.ComponentModel.Browsable(true)]
        public bool MultiLine
        {
            get
            {
                return base.MultiLine;
            }
            set
            {
                base.MultiLine = value;
            }
        }

        [System.ComponentModel.DefaultValueAttribute(((short)0)), System.ComponentModel.Browsable(true)]
        public bool OwnerDraw
        {
            get
            {
                return base.OwnerDraw;
            }
            set
            {
                base.OwnerDraw = value;
            }
        }

        [System.ComponentModel.DefaultValueAttribute(((short)(-1))), System.ComponentModel.Browsable(true)]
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

        [System.ComponentModel.DefaultValueAttribute(((short)(-1))), System.ComponentModel.Browsable(true)]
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

        [System.ComponentModel.DefaultValueAttribute(((short)(-1))), System.ComponentModel.Browsable(true)]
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

        [System.ComponentModel.Browsable(true)]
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

        [System.ComponentModel.DefaultValueAttribute(((short)0)), System.ComponentModel.Browsable(true)]
        public bool RaggedRight
        {
            get
            {
                return base.RaggedRight;
            }
            set
            {
                base.RaggedRight = value;
            }
        }

        [System.ComponentModel.DefaultValueAttribute(((short)0)), System.ComponentModel.Browsable(true)]
        public bool ScrollOpposite
        {
            get
            {
                return base.ScrollOpposite;
            }
            set
            {
                base.ScrollOpposite = value;
            }
        }
        public bool stored_ShowHint()
        {
            return base.stored_ShowHint();
        }

        public bool get_ShowHint()
        {
            return base.ShowHint;
        }

        public void set_ShowHint(bool Value)
        {
            base.ShowHint = Value;
        }

        /// <summary>
        /// WMLButtonDown starts dragging a docked client only when this is tsTabs.
        /// </summary>
        [System.ComponentModel.DefaultValueAttribute(((short)0)), System.ComponentModel.Browsable(true)]
        public TTabStyle Style
        {
            get
            {
                return base.Style;
            }
            set
            {
                base.Style = value;
            }
        }

        [System.ComponentModel.DefaultValueAttribute(((short)0)), System.ComponentModel.Browsable(true)]
        public short TabHeight
        {
            get
            {
                return base.TabHeight;
            }
            set
            {
                base.TabHeight = value;
            }
        }
        /// <summary>
        /// Returns false unconditionally, so the stored check always rejects TabIndex.
        /// </summary>
        public bool stored_TabIndex()
        {
            return false;
        }

        public int get_TabIndex()
        {
            return base.TabIndex;
        }

        public void set_TabIndex(int Value)
        {
            base.TabIndex = Value;
        }

        [System.ComponentModel.DefaultValueAttribute(((short)(-1))), System.ComponentModel.Browsable(true)]
        public Elrevia.Vcl.Controls.TTabOrder TabOrder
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

        [System.ComponentModel.DefaultValueAttribute(((short)0)), System.ComponentModel.Browsable(true)]
        public TTabPosition TabPosition
        {
            get
            {
                return base.TabPosition;
            }
            set
            {
                base.TabPosition = value;
            }
        }

        [System.ComponentModel.DefaultValueAttribute(((short)(-1))), System.ComponentModel.Browsable(true)]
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

        [System.ComponentModel.DefaultValueAttribute(((short)0)), System.ComponentModel.Browsable(true)]
        public short TabWidth
        {
            get
            {
                return base.TabWidth;
            }
            set
            {
                base.TabWidth = value;
            }
        }
        public bool stored_Visible()
        {
            return base.stored_Visible();
        }

        public bool get_Visible()
        {
            return base.Visible;
        }

        public void set_Visible(bool Value)
        {
            base.Visible = Value;
        }

        /// <summary>
        /// Each get_ and set_ pair and event below forwards to the inherited member with the same
        /// name. Synchronized means only one thread at a time runs any of these synchronized
        /// members on the same instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnChange()
        {
            return base.get_OnChange();
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnChange(TNotifyEvent Value)
        {
            base.set_OnChange(Value);
        }

        /// <summary>
        /// Hides the inherited event, but add and remove delegate to it, so handlers attached
        /// through either name land in the same inherited event.
        /// </summary>
        public new event TNotifyEvent OnChange
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { base.OnChange += value; }

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { base.OnChange -= value; }

        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TTabChangingEvent get_OnChanging()
        {
            return base.get_OnChanging();
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnChanging(TTabChangingEvent Value)
        {
            base.set_OnChanging(Value);
        }

        /// <summary>
        /// Handlers here are consulted through the inherited change checks, which SelectNextPage
        /// asks through CanChange.
        /// </summary>
        public new event TTabChangingEvent OnChanging
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { base.OnChanging += value; }

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { base.OnChanging -= value; }

        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TContextPopupEvent get_OnContextPopup()
        {
            return base.get_OnContextPopup();
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnContextPopup(TContextPopupEvent Value)
        {
            base.set_OnContextPopup(Value);
        }

        public new event TContextPopupEvent OnContextPopup
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { base.OnContextPopup += value; }

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { base.OnContextPopup -= value; }

        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TDockDropEvent get_OnDockDrop()
        {
            return base.get_OnDockDrop();
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnDockDrop(TDockDropEvent Value)
        {
            base.set_OnDockDrop(Value);
        }

        public new event TDockDropEvent OnDockDrop
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { base.OnDockDrop += value; }

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { base.OnDockDrop -= value; }

        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TDockOverEvent get_OnDockOver()
        {
            return base.get_OnDockOver();
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnDockOver(TDockOverEvent Value)
        {
            base.set_OnDockOver(Value);
        }

        public new event TDockOverEvent OnDockOver
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { base.OnDockOver += value; }

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { base.OnDockOver -= value; }

        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TDragDropEvent get_OnDragDrop()
        {
            return base.get_OnDragDrop();
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnDragDrop(TDragDropEvent Value)
        {
            base.set_OnDragDrop(Value);
        }

        public new event TDragDropEvent OnDragDrop
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { base.OnDragDrop += value; }

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { base.OnDragDrop -= value; }

        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TDragOverEvent get_OnDragOver()
        {
            return base.get_OnDragOver();
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnDragOver(TDragOverEvent Value)
        {
            base.set_OnDragOver(Value);
        }

        public new event TDragOverEvent OnDragOver
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { base.OnDragOver += value; }

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { base.OnDragOver -= value; }

        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TDrawTabEvent get_OnDrawTab()
        {
            return base.get_OnDrawTab();
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnDrawTab(TDrawTabEvent Value)
        {
            base.set_OnDrawTab(Value);
        }

        public new event TDrawTabEvent OnDrawTab
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { base.OnDrawTab += value; }

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { base.OnDrawTab -= value; }

        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TEndDragEvent get_OnEndDock()
        {
            return base.get_OnEndDock();
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnEndDock(TEndDragEvent Value)
        {
            base.set_OnEndDock(Value);
        }

        public new event TEndDragEvent OnEndDock
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { base.OnEndDock += value; }

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { base.OnEndDock -= value; }

        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TEndDragEvent get_OnEndDrag()
        {
            return base.get_OnEndDrag();
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnEndDrag(TEndDragEvent Value)
        {
            base.set_OnEndDrag(Value);
        }

        public new event TEndDragEvent OnEndDrag
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { base.OnEndDrag += value; }

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { base.OnEndDrag -= value; }

        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnEnter()
        {
            return base.get_OnEnter();
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnEnter(TNotifyEvent Value)
        {
            base.set_OnEnter(Value);
        }

        public new event TNotifyEvent OnEnter
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { base.OnEnter += value; }

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { base.OnEnter -= value; }

        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnExit()
        {
            return base.get_OnExit();
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnExit(TNotifyEvent Value)
        {
            base.set_OnExit(Value);
        }

        public new event TNotifyEvent OnExit
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { base.OnExit += value; }

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { base.OnExit -= value; }

        }
        /// <summary>
        /// Once a handler is attached, GetImageIndex leaves image lookup to the inherited logic
        /// instead of the sheets' ImageIndex.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TTabGetImageEvent get_OnGetImageIndex()
        {
            return base.get_OnGetImageIndex();
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnGetImageIndex(TTabGetImageEvent Value)
        {
            base.set_OnGetImageIndex(Value);
        }

        public new event TTabGetImageEvent OnGetImageIndex
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { base.OnGetImageIndex += value; }

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { base.OnGetImageIndex -= value; }

        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TGetSiteInfoEvent get_OnGetSiteInfo()
        {
            return base.get_OnGetSiteInfo();
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnGetSiteInfo(TGetSiteInfoEvent Value)
        {
            base.set_OnGetSiteInfo(Value);
        }

        /// <summary>
        /// GetSiteInfo passes its CanDock value on to the inherited handling that serves this
        /// event.
        /// </summary>
        public new event TGetSiteInfoEvent OnGetSiteInfo
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { base.OnGetSiteInfo += value; }

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { base.OnGetSiteInfo -= value; }

        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TMouseEvent get_OnMouseDown()
        {
            return base.get_OnMouseDown();
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnMouseDown(TMouseEvent Value)
        {
            base.set_OnMouseDown(Value);
        }

        public new event TMouseEvent OnMouseDown
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { base.OnMouseDown += value; }

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { base.OnMouseDown -= value; }

        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TMouseMoveEvent get_OnMouseMove()
        {
            return base.get_OnMouseMove();
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnMouseMove(TMouseMoveEvent Value)
        {
            base.set_OnMouseMove(Value);
        }

        public new event TMouseMoveEvent OnMouseMove
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { base.OnMouseMove += value; }

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { base.OnMouseMove -= value; }

        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TMouseEvent get_OnMouseUp()
        {
            return base.get_OnMouseUp();
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnMouseUp(TMouseEvent Value)
        {
            base.set_OnMouseUp(Value);
        }

        public new event TMouseEvent OnMouseUp
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { base.OnMouseUp += value; }

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { base.OnMouseUp -= value; }

        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnResize()
        {
            return base.get_OnResize();
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnResize(TNotifyEvent Value)
        {
            base.set_OnResize(Value);
        }

        public new event TNotifyEvent OnResize
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { base.OnResize += value; }

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { base.OnResize -= value; }

        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TStartDockEvent get_OnStartDock()
        {
            return base.get_OnStartDock();
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnStartDock(TStartDockEvent Value)
        {
            base.set_OnStartDock(Value);
        }

        public new event TStartDockEvent OnStartDock
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { base.OnStartDock += value; }

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { base.OnStartDock -= value; }

        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TStartDragEvent get_OnStartDrag()
        {
            return base.get_OnStartDrag();
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnStartDrag(TStartDragEvent Value)
        {
            base.set_OnStartDrag(Value);
        }

        public new event TStartDragEvent OnStartDrag
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { base.OnStartDrag += value; }

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { base.OnStartDrag -= value; }

        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TUnDockEvent get_OnUnDock()
        {
            return base.get_OnUnDock();
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnUnDock(TUnDockEvent Value)
        {
            base.set_OnUnDock(Value);
        }

        /// <summary>
        /// UndockClient and DoRemoveDockClient do the sheet bookkeeping; this event is only
        /// forwarded.
        /// </summary>
        public new event TUnDockEvent OnUnDock
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { base.OnUnDock += value; }

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { base.OnUnDock -= value; }

        }
        /// <summary>
        /// Describes TPageControl for code that works through TCustomTabControlClass objects. It
        /// records the instance type and creates new instances.
        /// </summary>
        [ComVisibleAttribute(false), CLSCompliantAttribute(false)]
        public class aan : Elrevia.Vcl.ComCtrls.TCustomTabControl.TCustomTabControlClass
        {

            /// <summary>
            /// Single shared instance created during static initialization of aan.
            /// </summary>
            public static Elrevia.Vcl.ComCtrls.TPageControl.aan bre = new Elrevia.Vcl.ComCtrls.TPageControl.aan();

            static aan()
            {
                // Makes sure TPageControl's static constructor, and through it the unit's, has run
                // before this descriptor is used.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ComCtrls.TPageControl).TypeHandle);
            }

            /// <summary>
            /// Builds a new TPageControl for the given owner.
            /// </summary>
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                return new Elrevia.Vcl.ComCtrls.TPageControl(AOwner);
            }

            public aan()
            {
                // Records TPageControl as the instance type and links the parent descriptor to the
                // shared TCustomTabControlClass instance.
                FInstanceTypeHandle = typeof(Elrevia.Vcl.ComCtrls.TPageControl).TypeHandle;
                FClassParent = Elrevia.Vcl.ComCtrls.TCustomTabControl.TCustomTabControlClass.Instance;
            }
        }


    }
}
