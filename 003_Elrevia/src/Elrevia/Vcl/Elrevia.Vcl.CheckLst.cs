namespace Elrevia.Vcl
{
    using Elrevia.Delphi;
    using Elrevia.Vcl.Units;
    
    /// <summary>
    /// TCheckListBox provides you with a specialized list box control. In addition
    /// to basic list box functionality, the TCheckListBox properties
    /// and methods allow you to have a list with check boxes associated with
    /// each entry.
    /// </summary>
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.CheckLst")]
    public class TCheckListBox : TCustomListBox
    {
        /// <summary>
        /// System colour values used as defaults: info text and background for headers, button
        /// shadow for the flat outline, gray text for disabled items.
        /// </summary>
        private const int clInfoText = -16777193;

        private const int clInfoBk = -16777192;

        private const int clBtnShadow = -16777200;

        private const int clGrayText = -16777199;

        /// <summary>
        /// Check boxes start flat, and headers use the info text and info background system
        /// colours; these match the DefaultValue attributes on the properties.
        /// </summary>
        public TCheckListBox(System.ComponentModel.Component AOwner) : 
                base(AOwner)
        {
            FFlat = true;
            FHeaderColor = (TColor) clInfoText;            
            FHeaderBackgroundColor = (TColor) clInfoBk;  
        }
        
        /// <summary>
        /// Property: TCheckListBox.Checked Description: This indexed property indicates whether an item is checked. Since you can access items in the list box using the Items property, the Checked property can tell you whether a particular item in the check box list is checked. Note: The event handlers for a check box list box are built using the index number that corresponds to a given item.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Checked")]
        [System.ComponentModel.BrowsableAttribute(false)]
        public bool this[System.Int32 Index]
        {
            get
            {
                return GetChecked(Index);
            }
            set
            {
                SetChecked(Index, value);
            }
        }
        
        internal bool FAllowGrayed;
        
        internal bool FFlat;
        
        internal int FStandardItemHeight;
        
        internal TNotifyEvent FOnClickCheck;

        public bool get_ItemEnabled(System.Int32 Index)
        {
            bool _result = GetItemEnabled(Index); return _result;
        }
        
        public void set_ItemEnabled(System.Int32 Index, [System.Runtime.InteropServices.In] bool Value)
        {
            SetItemEnabled(Index, Value);
        }
        
        public TCheckBoxState get_State(System.Int32 Index)
        {
            TCheckBoxState _result = GetState(Index); return _result;
        }
        
        public void set_State(System.Int32 Index, TCheckBoxState AState)
        {
            SetState(Index, AState);
        }
        
        public bool get_Header(System.Int32 Index)
        {
            bool _result = GetHeader(Index); return _result;
        }
        
        public void set_Header(System.Int32 Index, [System.Runtime.InteropServices.In] bool Value)
        {
            SetHeader(Index, Value);
        }
        
        internal TColor FHeaderColor;

        internal TColor FHeaderBackgroundColor;
        
        /// <summary>
        /// Sets the item height only when a window exists and the style is standard. Owner-draw
        /// styles keep the height that was set for them, and before CreateWnd there is no window to
        /// tell.
        /// </summary>
        internal void ResetItemHeight()
        {
            if (HandleAllocated() && (Style == TListBoxStyle.lbStandard)) 
            {
                // The canvas must use the control's font before measuring; a stale canvas font
                // would give the wrong height.
                Canvas.Font = Font;
                // The height of "Wg" covers both an ascender and a descender in the current font,
                // giving the tallest line a text row needs.
                FStandardItemHeight = Canvas.TextHeight("Wg");
                // Sends the measured height to the list box window. This happens again on every
                // font change, because CMFontChanged calls this method.
                Perform(416, 0, FStandardItemHeight);
            }
        }
        
        internal void DrawCheck(TRect R, TCheckBoxState AState, bool AEnabled)
        {
            TRect Rect = new TRect();
            TCanvas Canvas;
            uint DC = 0;
            uint SaveIndex;

            // The box is centred in R with size FCheckWidth by FCheckHeight. For a 15 by 20 cell
            // and a 13 by 13 box, Left = R.Left + 1 and Top = R.Top + 3; integer division drops
            // odd remainders.
            Rect.Left = R.Left + (R.Right - R.Left - Units.CheckLst.FCheckWidth) / 2;
            Rect.Top = R.Top + (R.Bottom - R.Top - Units.CheckLst.FCheckHeight) / 2;
            Rect.Right = Rect.Left + Units.CheckLst.FCheckWidth;
            Rect.Bottom = Rect.Top + Units.CheckLst.FCheckHeight;
            Canvas = this.Canvas;
            if (Flat) 
            {
                // Flat mode saves the current clip region into DC, so it can be restored after the
                // frame control is drawn.
                DC = Units.Windows.CreateRectRgn(0, 0, 0, 0);
                Units.Windows.GetClipRgn(Canvas.Handle, DC);
                // Clipping to the box shrunk by 2 pixels on each side keeps the classic raised
                // border from being painted; the flat outline is drawn later instead.
                SaveIndex = Units.Windows.CreateRectRgn(Rect.Left + 2, Rect.Top + 2, Rect.Right - 2, Rect.Bottom - 2)
                            ;
                Units.Windows.SelectClipRgn(Canvas.Handle, SaveIndex);
                // SelectClipRgn copies the region into the DC, so the temporary region can be
                // deleted at once.
                Units.Windows.DeleteObject(SaveIndex);
            }
            // Themed drawing uses the whole cell R, not the centred Rect; the theme positions the
            // glyph itself.
            if (Units.Themes.ThemeServices().ThemesEnabled) 
            {
                TThemedElementDetails DrawElement = default(TThemedElementDetails);
                // Any state other than unchecked and checked, which means grayed, falls to the
                // mixed theme part.
                if (AState != TCheckBoxState.cbUnchecked)
                {
                    switch (AState)
                    {
                        case TCheckBoxState.cbChecked:
                            if (AEnabled) 
                            {
                                DrawElement = Units.Themes.ThemeServices().GetElementDetails(TThemedButton.tbCheckBoxCheckedNormal);
                            }
                            else 
                            {
                                DrawElement = Units.Themes.ThemeServices().GetElementDetails(TThemedButton.tbCheckBoxCheckedDisabled);
                            }
                            break;
                        default:
                            if (AEnabled) 
                            {
                                DrawElement = Units.Themes.ThemeServices().GetElementDetails(TThemedButton.tbCheckBoxMixedNormal);
                            }
                            else 
                            {
                                DrawElement = Units.Themes.ThemeServices().GetElementDetails(TThemedButton.tbCheckBoxMixedDisabled);
                            }
                            break;
                    }
                }
                else
                {
                    if (AEnabled) 
                    {
                        DrawElement = Units.Themes.ThemeServices().GetElementDetails(TThemedButton.tbCheckBoxUncheckedNormal);
                    }
                    else 
                    {
                        DrawElement = Units.Themes.ThemeServices().GetElementDetails(TThemedButton.tbCheckBoxUncheckedDisabled);
                    }
                }
                // The theme element is drawn whether or not Flat is set; the flat clip region
                // still limits what reaches the screen.
                Units.Themes.ThemeServices().DrawElement(Canvas.Handle, DrawElement, R);
            }
            else 
            {
                // Classic drawing builds DrawFrameControl flags. Checked and grayed both set
                // DFCS_CHECKED, and grayed adds DFCS_BUTTON3STATE.
                int State;
                if (AState != TCheckBoxState.cbUnchecked)
                {
                    switch (AState)
                    {
                        case TCheckBoxState.cbChecked:
                            State = Units.Windows.DFCS_CHECKED;
                            break;
                        default:
                            State = Units.Windows.DFCS_CHECKED | Units.Windows.DFCS_BUTTON3STATE;
                            break;
                    }
                }
                else
                {
                    State = Units.Windows.DFCS_BUTTONCHECK;
                }
                // DFCS_INACTIVE is added on top of the state flags, so a disabled box keeps its
                // checked or grayed mark.
                if (!AEnabled) 
                {
                    State = State | Units.Windows.DFCS_INACTIVE;
                }
                Units.Windows.DrawFrameControl(Canvas.Handle, ref Rect, Units.Windows.DFC_BUTTON, (uint) State);
            }
            // Restores the saved clip region before the outline is drawn, otherwise the outline
            // would be clipped away with the border.
            if (Flat) 
            {
                Units.Windows.SelectClipRgn(Canvas.Handle, DC);
                Units.Windows.DeleteObject(DC);
                // Brush style, brush colour and pen colour are saved and restored, so the item
                // text drawn after this uses the caller's canvas settings.
                TBrushStyle BrushStyle = Canvas.Brush.Style;
                TColor BrushColor = Canvas.Brush.Color;
                TColor PenColor = Canvas.Pen.Color;
                // A clear brush draws only the outline, leaving the glyph inside visible.
                Canvas.Brush.Style = TBrushStyle.bsClear;
                Canvas.Pen.Color = (TColor) clBtnShadow;
                // The one-pixel inset outline sits inside the 2-pixel clip margin, replacing the
                // raised border with a flat shadow-coloured frame.
                Canvas.Rectangle(Rect.Left + 1, Rect.Top + 1, Rect.Right - 1, Rect.Bottom - 1);
                Canvas.Brush.Style = BrushStyle;
                Canvas.Brush.Color = BrushColor;
                Canvas.Pen.Color = PenColor;
            }
        }
        
        /// <summary>
        /// Writes happen only when the value changes. That avoids both the wrapper allocation and
        /// the repaint for a no-op. The same pattern is used for state, enabled and header.
        /// </summary>
        internal void SetChecked(int Index, bool AChecked)
        {
            if (AChecked != this.GetChecked(Index)) 
            {
                TCheckListBoxDataWrapper checklistBoxWrapper = ((TCheckListBoxDataWrapper) (this.GetWrapper(Index)
                            ));
                checklistBoxWrapper.SetChecked(AChecked);
                InvalidateCheck(Index);
            }
        }
        
        /// <summary>
        /// An item with no wrapper reads as unchecked.
        /// </summary>
        internal bool GetChecked(int Index)
        {
            bool Result = false;
            if (HaveWrapper(Index)) 
            {
                TCheckListBoxDataWrapper wrapper = ((TCheckListBoxDataWrapper) (GetWrapper(Index)));
                Result = wrapper.GetChecked();
            }
            else 
            {
                Result = false;
            }
            return Result;
        }
        
        internal void SetState(int Index, TCheckBoxState AState)
        {
            // Setting State does not raise OnClickCheck; only user toggles through
            // ToggleClickCheck do.
            if (AState != this.GetState(Index)) 
            {
                TCheckListBoxDataWrapper checklistBoxWrapper = ((TCheckListBoxDataWrapper) (this.GetWrapper(Index)
                            ));
                checklistBoxWrapper.State = AState;
                InvalidateCheck(Index);
            }
        }
        
        /// <summary>
        /// An item with no wrapper reports the wrapper's default state, so reads and freshly
        /// created wrappers agree.
        /// </summary>
        internal TCheckBoxState GetState(int Index)
        {
            TCheckBoxState Result = default(TCheckBoxState);
            if (HaveWrapper(Index)) 
            {
                TCheckListBoxDataWrapper wrapper = ((TCheckListBoxDataWrapper) (GetWrapper(Index)));
                Result = wrapper.State;
            }
            else 
            {
                Result = TCheckListBoxDataWrapper.GetDefaultState();
            }
            return Result;
        }
        
        /// <summary>
        /// Cycles the state of one item and raises OnClickCheck. Out-of-range indexes, including -1
        /// when nothing is selected, and disabled items are ignored.
        /// </summary>
        internal void ToggleClickCheck(int Index)
        {
            TCheckBoxState State = default(TCheckBoxState);
            if (((Index >= 0) 
                        && (Index < Items.Count)) 
                        && this.get_ItemEnabled(Index)) 
            {
                State = get_State(Index);
                switch (State)
                {
                    // With AllowGrayed the cycle is unchecked, grayed, checked, unchecked. Without
                    // it, unchecked and checked alternate. A grayed item still goes to checked
                    // even when AllowGrayed is off.
                    case TCheckBoxState.cbUnchecked:
                        if (AllowGrayed) 
                        {
                            State = TCheckBoxState.cbGrayed;
                        }
                        else 
                        {
                            State = TCheckBoxState.cbChecked;
                        }
                        break;
                    case TCheckBoxState.cbChecked:
                        State = TCheckBoxState.cbUnchecked;
                        break;
                    case TCheckBoxState.cbGrayed:
                        State = TCheckBoxState.cbChecked;
                        break;
                }
                // The new state is stored before ClickCheck runs, so handlers read the updated
                // value.
                set_State(Index, State);
                ClickCheck();
            }
        }
        
        /// <summary>
        /// Invalidates only the check box column of one item and repaints it at once with
        /// UpdateWindow. Header items have no check box, so they are skipped.
        /// </summary>
        internal void InvalidateCheck(int Index)
        {
            TRect R = new TRect();
            if (!get_Header(Index)) 
            {
                R = ItemRect(Index);
                if (!UseRightToLeftAlignment()) 
                {
                    // The column is GetCheckWidth() pixels wide at the leading edge, which is the
                    // left edge unless right-to-left alignment is used.
                    R.Right = R.Left + GetCheckWidth();
                }
                else 
                {
                    R.Left = R.Right - GetCheckWidth();
                }
                // The background is erased only when the control is not opaque.
                Units.Windows.InvalidateRect(Handle, ref R, (ControlStyle & TControlStyle.csOpaque) == 0);
                Units.Windows.UpdateWindow(Handle);
            }
        }
        
        /// <summary>
        /// Creates an empty wrapper and stores it as the item's data through the base setter, which
        /// skips this class's wrapping SetItemData. Any earlier item data is replaced, not moved
        /// into the wrapper.
        /// </summary>
        internal object CreateWrapper(int Index)
        {
            TCheckListBoxDataWrapper result = new TCheckListBoxDataWrapper();
            base.SetItemData(Index, result);
            return result;
        }
        
        /// <summary>
        /// Returns the item's wrapper, or null when the item has none. Item data that is not a
        /// TCheckListBoxDataWrapper is also treated as no wrapper.
        /// </summary>
        internal object ExtractWrapper(int Index)
        {
            object Result = null;
            // An out-of-range index raises EListError with the list index message, so every
            // per-item getter and setter that goes through here throws on a bad index.
            if ((Index < 0) 
                        || (Index >= Count)) 
            {
                object[] tmp0 = new object[1];
                tmp0[0] = Index;
                throw new EListError(Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Units.RTLConsts), "Elrevia.Vcl.RTLConsts:SListIndexError"), tmp0));
            }
            Result = base.GetItemData(Index);
            if ((Result != null) 
                        && !(Result is TCheckListBoxDataWrapper)) 
            {
                Result = null;
            }
            return Result;
        }
        
        /// <summary>
        /// Returns the wrapper and creates it on first use, so a write to any item property
        /// allocates per-item storage.
        /// </summary>
        internal object GetWrapper(int Index)
        {
            object Result = ExtractWrapper(Index);
            if (Result == null) 
            {
                Result = CreateWrapper(Index);
            }
            return Result;
        }
        
        /// <summary>
        /// Checks only; never allocates. The getters use this so that reading an item with no
        /// wrapper leaves it without one.
        /// </summary>
        internal bool HaveWrapper(int Index)
        {
            bool Result = ExtractWrapper(Index) != null;
            return Result;
        }
        
        /// <summary>
        /// Changing Flat repaints the whole control, because every visible check box changes.
        /// </summary>
        internal void SetFlat(bool Value)
        {
            if (Value != FFlat) 
            {
                FFlat = Value;
                this.Invalidate();
            }
        }
        
        [Elrevia.Delphi.MessageMethod(Elrevia.Vcl.Controls.Unit.CN_DRAWITEM)]
        public virtual void CNDrawItem(ref TWMDrawItem Message)
        {
            tagDRAWITEMSTRUCT DrawItemStruct = default(tagDRAWITEMSTRUCT);
            // With no items nothing is drawn, and the inherited handler is not called either.
            if (Items.Count != 0) 
            {
                DrawItemStruct = Message.DrawItemStruct;
                // Header items keep their full rectangle; only ordinary items are narrowed here,
                // so the inherited handler and DrawItem see the text area without the check box
                // column.
                if (!get_Header((System.Int32) DrawItemStruct.itemID)) 
                {
                    if (!UseRightToLeftAlignment()) 
                    {
                        // Left-to-right: the text area starts GetCheckWidth() pixels further
                        // right, leaving the check box column on the left. With FCheckWidth 13,
                        // the text moves 15 pixels.
                        DrawItemStruct.rcItem.Left = DrawItemStruct.rcItem.Left + GetCheckWidth();
                    }
                    else 
                    {
                        // Right-to-left: the check box column is taken off the right edge instead.
                        DrawItemStruct.rcItem.Right = DrawItemStruct.rcItem.Right - GetCheckWidth();
                    }
                    // DrawItemStruct is a copy of a struct, so the narrowed rectangle has to be
                    // written back before the message is passed on.
                    Message.DrawItemStruct = DrawItemStruct;
                }
                base.CNDrawItem(ref Message);
            }
        }

        [Elrevia.Delphi.MessageMethod(Elrevia.Vcl.Controls.Unit.CM_FONTCHANGED)]
        public virtual void CMFontChanged(ref TMessage Message)
        {
            // The inherited handling runs first so the control's font is current before the height
            // is measured again.
            base.CMFontChanged(ref Message);
            ResetItemHeight();
        }
        
        /// <summary>
        /// An item with no wrapper counts as enabled.
        /// </summary>
        internal bool GetItemEnabled(int Index)
        {
            bool Result = false;
            if (HaveWrapper(Index)) 
            {
                TCheckListBoxDataWrapper wrapper = ((TCheckListBoxDataWrapper) (GetWrapper(Index)));
                Result = !wrapper.Disabled;
            }
            else 
            {
                Result = true;
            }
            return Result;
        }
        
        internal void SetItemEnabled(int Index, [System.Runtime.InteropServices.In] bool Value)
        {
            if (Value != this.GetItemEnabled(Index)) 
            {
                TCheckListBoxDataWrapper checklistBoxWrapper = ((TCheckListBoxDataWrapper) (this.GetWrapper(Index)
                            ));
                // The wrapper keeps the negated flag, so a fresh wrapper is enabled.
                checklistBoxWrapper.Disabled = !Value;
                InvalidateCheck(Index);
            }
        }
        
        /// <summary>
        /// An item with no wrapper is not a header.
        /// </summary>
        internal bool GetHeader(int Index)
        {
            bool Result = false;
            if (HaveWrapper(Index)) 
            {
                TCheckListBoxDataWrapper wrapper = ((TCheckListBoxDataWrapper) (GetWrapper(Index)));
                Result = wrapper.Header;
            }
            else 
            {
                Result = false;
            }
            return Result;
        }
        
        internal void SetHeader(int Index, [System.Runtime.InteropServices.In] bool Value)
        {
            if (Value != this.GetHeader(Index)) 
            {
                TCheckListBoxDataWrapper checklistBoxWrapper = ((TCheckListBoxDataWrapper) (this.GetWrapper(Index)
                            ));
                checklistBoxWrapper.Header = Value;
                // Repaints only the check column. For an item that just became a header,
                // InvalidateCheck does nothing, so the text colours take effect on the next full
                // repaint.
                InvalidateCheck(Index);
            }
        }
        
        /// <summary>
        /// Header colours affect whole rows, so a change repaints the whole control. An unchanged
        /// value causes no repaint.
        /// </summary>
        internal void SetHeaderBackgroundColor([System.Runtime.InteropServices.In] TColor Value)
        {
            if (Value != HeaderBackgroundColor) 
            {
                FHeaderBackgroundColor = Value;
                this.Invalidate();
            }
        }
        
        internal void SetHeaderColor([System.Runtime.InteropServices.In] TColor Value)
        {
            if (Value != HeaderColor) 
            {
                FHeaderColor = Value;
                this.Invalidate();
            }
        }
        
        /// <summary>
        /// Clears the contents, and with them the wrappers, before the inherited destroy handling.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(Elrevia.Vcl.Units.Messages.WM_DESTROY)]
        public virtual void WMDestroy(ref TWMNoParams Msg)
        {
            ResetContent();
            base.WMDestroy(ref Msg);
        }
        
        protected internal override void DrawItem(int Index, TRect Rect, TOwnerDrawState State)
        {
            bool Enabled = false;
            int CheckWidth = GetCheckWidth();
            TDrawItemEvent SaveDrawItem;
            // Indexes at or past Items.Count get no check box or colours, but are still passed to
            // the inherited drawing below.
            if (Index < Items.Count) 
            {
                // Rect arrives already narrowed by CNDrawItem, so the check box lies just outside
                // it: left of Rect.Left, or right of Rect.Right in right-to-left layout.
                TRect tempRect = Rect;
                // The box is drawn enabled only when both the whole control and this item are
                // enabled.
                Enabled = (this.Enabled && get_ItemEnabled(Index)) != false;
                if (!get_Header(Index)) 
                {
                    if (!UseRightToLeftAlignment()) 
                    {
                        // Left-to-right: the check cell ends where the text starts and spans
                        // GetCheckWidth() pixels to the left of it.
                        tempRect.Right = Rect.Left;
                        tempRect.Left = tempRect.Right - CheckWidth;
                    }
                    else 
                    {
                        // Right-to-left: the check cell starts where the text ends and spans
                        // GetCheckWidth() pixels to the right.
                        tempRect.Left = Rect.Right;
                        tempRect.Right = tempRect.Left + CheckWidth;
                    }
                    DrawCheck(tempRect, get_State(Index), Enabled);
                }
                else 
                {
                    // Header items draw no check box and take the header font and background
                    // colours for the inherited text drawing that follows.
                    Canvas.Font.Color = HeaderColor;
                    Canvas.Brush.Color = HeaderBackgroundColor;
                }
                // A disabled item, header or not, is drawn in gray text; this overrides the header
                // font colour set above.
                if (!Enabled) 
                {
                    Canvas.Font.Color = (TColor) clGrayText;
                }
            }
            // With the standard style, an assigned OnDrawItem handler is detached for the
            // inherited call, so the base draws the text itself instead of handing the item to the
            // handler. The try/finally puts the handler back even if drawing throws.
            if ((Style == TListBoxStyle.lbStandard) 
                        && (get_OnDrawItem() != null)) 
            {
                SaveDrawItem = get_OnDrawItem();
                set_OnDrawItem(null);
                try 
                {
                    base.DrawItem(Index, Rect, State);
                }
                finally
                {
                    set_OnDrawItem(SaveDrawItem);
                }
            }
            else 
            {
                // Owner-draw styles, or no handler, go through the inherited drawing unchanged.
                base.DrawItem(Index, Rect, State);
            }
        }
        
        /// <summary>
        /// These bypass the wrapping, reading and writing the raw item data, which is the wrapper
        /// object itself. The recreate code relies on this.
        /// </summary>
        protected internal override object InternalGetItemData(int Index)
        {
            object Result = base.GetItemData(Index);
            return Result;
        }
        
        protected internal override void InternalSetItemData(int Index, object AData)
        {
            base.SetItemData(Index, AData);
        }
        
        /// <summary>
        /// Item data lives inside the wrapper as FData. Setting null on an item with no wrapper
        /// does nothing, so clearing data never allocates a wrapper.
        /// </summary>
        protected internal override void SetItemData(int Index, object AData)
        {
            if (HaveWrapper(Index) || (AData != null)) 
            {
                TCheckListBoxDataWrapper checklistBoxWrapper = ((TCheckListBoxDataWrapper) (this.GetWrapper(Index)
                            ));
                checklistBoxWrapper.FData = AData;
            }
        }
        
        /// <summary>
        /// Returns the caller's data stored in the wrapper, or null when the item has no wrapper.
        /// The wrapper itself is never returned.
        /// </summary>
        protected internal override object GetItemData(int Index)
        {
            object Result = null;
            if (HaveWrapper(Index)) 
            {
                Result = this.GetWrapper(Index) is TCheckListBoxDataWrapper ? ((TCheckListBoxDataWrapper)(this.GetWrapper(Index))).FData : default(object);
            }
            return Result;
        }
        
        protected internal override void KeyPress(ref char Key)
        {
            // Space toggles the selected item's box before the inherited handling, so OnKeyPress
            // handlers see the item already toggled.
            if (Key == 32) 
            {
                ToggleClickCheck(ItemIndex);
            }
            base.KeyPress(ref Key);
        }
        
        /// <summary>
        /// Restores items from the saved list. The stored objects are wrappers and are put back raw
        /// through InternalSetItemData; using SetItemData would wrap each wrapper inside a new one.
        /// </summary>
        protected internal override void LoadRecreateItems(TStrings RecreateItems)
        {
            int I = 0;
            int NewObj = 0;
            // BeginUpdate and EndUpdate are paired in try/finally, so the saved list's update
            // count is balanced even if adding fails.
            RecreateItems.BeginUpdate();
            try 
            {
                Items.NameValueSeparator = RecreateItems.NameValueSeparator;
                Items.QuoteChar = RecreateItems.QuoteChar;
                Items.Delimiter = RecreateItems.Delimiter;
                Items.LineBreak = RecreateItems.LineBreak;
                for (I = 0; I <= (RecreateItems.Count - 1); I++)
                {
                    NewObj = Items.Add(RecreateItems.get_Strings(I));
                    // A null object means the item had no wrapper, so none is created.
                    if (RecreateItems.get_Objects(I) != null) 
                    {
                        InternalSetItemData(NewObj, RecreateItems.get_Objects(I));
                    }
                }
            }
            finally
            {
                RecreateItems.EndUpdate();
            }
        }
        
        /// <summary>
        /// The inherited handling runs first. Then only a left click inside the check column of an
        /// enabled item toggles it.
        /// </summary>
        protected internal override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            int I = 0;
            base.MouseDown(Button, Shift, X, Y);
            if (Button == TMouseButton.mbLeft) 
            {
                I = ItemAtPos(Units.Types.Point(X, Y), true);
                // ItemAtPos is called with true, so clicks below the last item give -1 and are
                // ignored.
                if ((I != -1) 
                            && this.get_ItemEnabled(I)) 
                {
                    if (!UseRightToLeftAlignment()) 
                    {
                        // Left-to-right: the click counts when it is less than GetCheckWidth()
                        // pixels from the item's left edge.
                        if ((X - ItemRect(I).Left) < GetCheckWidth()) 
                        {
                            ToggleClickCheck(I);
                        }
                    }
                    else 
                    {
                        // Right-to-left: X is made relative to the start of the column at the
                        // right edge. The strict comparisons leave out both boundary pixels; with
                        // width 15, offsets 1 to 14 toggle.
                        X -= ItemRect(I).Right - GetCheckWidth();
                        if (((X > 0) 
                                    && (X < GetCheckWidth()))) 
                        {
                            ToggleClickCheck(I);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Frees every wrapper before the base clears the items, while the indexes are still valid.
        /// </summary>
        protected internal override void ResetContent()
        {
            int I = 0;
            for (I = 0; I <= (Items.Count - 1); I++)
            {
                if (HaveWrapper(I)) 
                {
                    TObjectHelper.Free(GetWrapper(I));
                }
            }
            base.ResetContent();
        }
        
        /// <summary>
        /// Saves each item's wrapper, not the caller's data, so check state, enabled and header
        /// flags, and data survive the window being recreated. Items without a wrapper save null.
        /// </summary>
        protected internal override void SaveRecreateItems(TStrings RecreateItems)
        {
            int I = 0;
            RecreateItems.BeginUpdate();
            try 
            {
                // Copies the separator, quote, delimiter and line break settings so the saved list
                // behaves like Items when reloaded.
                RecreateItems.NameValueSeparator = Items.NameValueSeparator;
                RecreateItems.QuoteChar = Items.QuoteChar;
                RecreateItems.Delimiter = Items.Delimiter;
                RecreateItems.LineBreak = Items.LineBreak;
                for (I = 0; I <= (Items.Count - 1); I++)
                {
                    RecreateItems.AddObject(Items.get_Strings(I), ExtractWrapper(I));
                }
            }
            finally
            {
                RecreateItems.EndUpdate();
            }
        }
        
        /// <summary>
        /// Frees the item's wrapper before the base removes the item, so the wrapper is released
        /// while its index still points to it.
        /// </summary>
        protected internal override void DeleteString(int Index)
        {
            if (HaveWrapper(Index)) 
            {
                TObjectHelper.Free(GetWrapper(Index));
            }
            base.DeleteString(Index);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnClickCheck()
        {
            TNotifyEvent _result = FOnClickCheck; return _result;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnClickCheck(TNotifyEvent Value)
        {
            FOnClickCheck = Value;
        }
        
        /// <summary>
        /// Event: TCheckListBox.OnClickCheck Called when the check box for an item is checked. Syntax: OnClickCheck: TNotifyEvent; Description: When the user clicks on a check box, this event occurs, followed by the OnClick event. In normal use, you check the Checked property of the item clicked within the handler for this event.
        /// </summary>
        public event TNotifyEvent OnClickCheck
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                set_OnClickCheck(value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                if (get_OnClickCheck() == value)
                {
                    set_OnClickCheck(null);
                }
            }
        }
        
        /// <summary>
        /// Raised after a user toggle, with the control as sender. Handlers can read the new state
        /// of the selected item.
        /// </summary>
        protected internal virtual void ClickCheck()
        {
            if (FOnClickCheck != null) 
            {
                FOnClickCheck(this);
            }
        }
        
        protected internal override void CreateParams(ref TCreateParams Params)
        {
            base.CreateParams(ref Params);
            // Owner drawing is forced, because the check boxes are painted in DrawItem. A style
            // that is already owner-draw fixed or variable is kept as it is.
            if (((Params.Style & (Units.Windows.LBS_OWNERDRAWFIXED | Units.Windows.LBS_OWNERDRAWVARIABLE)) 
                        == 0)) 
            {
                Params.Style = Params.Style | Units.Windows.LBS_OWNERDRAWFIXED;
            }
        }
        
        /// <summary>
        /// The item height can only be sent once the window exists, so it is reset right after
        /// creation.
        /// </summary>
        protected internal override void CreateWnd()
        {
            base.CreateWnd();
            ResetItemHeight();
        }
        
        /// <summary>
        /// The check column is the box width plus 2 pixels of spacing. With FCheckWidth 13, it is
        /// 15.
        /// </summary>
        protected internal int GetCheckWidth()
        {
            int Result = Units.CheckLst.FCheckWidth + 2;
            return Result;
        }
        
        /// <summary>
        /// Property: TCheckListBox.Align Description: Controls the alignment of the control.
        /// </summary>
        [System.ComponentModel.DefaultValueAttribute((short) 0)]
        [System.ComponentModel.BrowsableAttribute(true)]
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
        /// Property: TCheckListBox.AllowGrayed Specifies whether an unchecked item can be grayed.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        [System.ComponentModel.DefaultValueAttribute((short) 0)]
        public bool AllowGrayed
        {
            get
            {
                return FAllowGrayed;
            }
            // Changing AllowGrayed does not alter items that are already grayed; it only affects
            // later toggles from unchecked.
            set
            {
                FAllowGrayed = value;
            }
        }
        
        /// <summary>
        /// Property: TCheckListBox.Anchors Description: Anchors determine how the edges of the control are aligned when you resize it.
        /// </summary>
        public TAnchors get_Anchors()
        {
            return base.Anchors;
        }
        
        /// <summary>
        /// Property: TCheckListBox.Anchors Description: Anchors determine how the edges of the control are aligned when you resize it.
        /// </summary>
        public void set_Anchors(TAnchors Value)
        {
            base.Anchors = Value;
        }
        
        public bool stored_Anchors()
        {
            bool _result = base.stored_Anchors(); return _result;
        }
        
        /// <summary>
        /// Property: TCheckListBox.AutoComplete Description: Enables auto-complete functionality for the list.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        [System.ComponentModel.DefaultValueAttribute((short) (- 1))]
        public bool AutoComplete
        {
            get
            {
                return base.AutoComplete;
            }
            set
            {
                base.AutoComplete = value;
            }
        }
        
        /// <summary>
        /// Property: TCheckListBox.BevelEdges
        /// </summary>
        [System.ComponentModel.DefaultValueAttribute((short) 15)]
        [System.ComponentModel.BrowsableAttribute(true)]
        public TBevelEdges BevelEdges
        {
            get
            {
                return base.BevelEdges;
            }
            [param: System.Runtime.InteropServices.In]
            set
            {
                base.BevelEdges = value;
            }
        }
        
        /// <summary>
        /// Property: TCheckListBox.BevelInner
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        [System.ComponentModel.DefaultValueAttribute((short) 2)]
        public TBevelCut BevelInner
        {
            get
            {
                return base.BevelInner;
            }
            [param: System.Runtime.InteropServices.In]
            set
            {
                base.BevelInner = value;
            }
        }
        
        /// <summary>
        /// Property: TCheckListBox.BevelOuter
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        [System.ComponentModel.DefaultValueAttribute((short) 1)]
        public TBevelCut BevelOuter
        {
            get
            {
                return base.BevelOuter;
            }
            [param: System.Runtime.InteropServices.In]
            set
            {
                base.BevelOuter = value;
            }
        }
        
        /// <summary>
        /// Property: TCheckListBox.BevelKind
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        [System.ComponentModel.DefaultValueAttribute((short) 0)]
        public TBevelKind BevelKind
        {
            get
            {
                return base.BevelKind;
            }
            [param: System.Runtime.InteropServices.In]
            set
            {
                base.BevelKind = value;
            }
        }
        
        /// <summary>
        /// Property: TCheckListBox.BevelWidth
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        [System.ComponentModel.DefaultValueAttribute(1)]
        public TBevelWidth BevelWidth
        {
            get
            {
                return base.BevelWidth;
            }
            [param: System.Runtime.InteropServices.In]
            set
            {
                base.BevelWidth = value;
            }
        }
        
        public TBiDiMode get_BiDiMode()
        {
            return base.BiDiMode;
        }
        
        public void set_BiDiMode(TBiDiMode Value)
        {
            base.BiDiMode = Value;
        }
        
        public bool stored_BiDiMode()
        {
            bool _result = base.stored_BiDiMode(); return _result;
        }
        
        /// <summary>
        /// Property: TCheckListBox.BorderStyle Description: Determines whether the border for the control is a single-line border or is missing completely.
        /// </summary>
        [System.ComponentModel.DefaultValueAttribute((short) 1)]
        [System.ComponentModel.BrowsableAttribute(true)]
        public TBorderStyle BorderStyle
        {
            get
            {
                return base.BorderStyle;
            }
            set
            {
                base.BorderStyle = value;
            }
        }
        
        /// <summary>
        /// Property: TCheckListBox.Color Description: Determines the background color of the control.
        /// </summary>
        public TColor get_Color()
        {
            return base.Color;
        }
        
        /// <summary>
        /// Property: TCheckListBox.Color Description: Determines the background color of the control.
        /// </summary>
        public void set_Color(TColor Value)
        {
            base.Color = Value;
        }
        
        public bool stored_Color()
        {
            bool _result = base.stored_Color(); return _result;
        }
        
        /// <summary>
        /// Property: TCheckListBox.Columns Description: List boxes can display items in multiple columns in addition to the standard one-column display. Use Columns to specify the number of columns. When Columns = 0 (the default value), multiple columns is disabled.  Note: When a multicolumn list box is displayed, a horizontal scroll bar appears.
        /// </summary>
        [System.ComponentModel.DefaultValueAttribute(0)]
        [System.ComponentModel.BrowsableAttribute(true)]
        public int Columns
        {
            get
            {
                return base.Columns;
            }
            set
            {
                base.Columns = value;
            }
        }
        
        /// <summary>
        /// Property: TCheckListBox.Constraints
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        public TSizeConstraints Constraints
        {
            get
            {
                return base.Constraints;
            }
            [param: System.Runtime.InteropServices.In]
            set
            {
                base.Constraints = value;
            }
        }
        
        /// <summary>
        /// Property: TCheckListBox.Ctl3D Description: Use the 3-D property of a control to specify whether the control will have a 3-D or flat appearance at run time. Diabling Ctl3D makes the control borderless.
        /// </summary>
        public bool get_Ctl3D()
        {
            return base.Ctl3D;
        }
        
        /// <summary>
        /// Property: TCheckListBox.Ctl3D Description: Use the 3-D property of a control to specify whether the control will have a 3-D or flat appearance at run time. Diabling Ctl3D makes the control borderless.
        /// </summary>
        public void set_Ctl3D(bool Value)
        {
            base.Ctl3D = Value;
        }
        
        public bool stored_Ctl3D()
        {
            bool _result = base.stored_Ctl3D(); return _result;
        }
        
        /// <summary>
        /// Property: TCheckListBox.DragCursor Description: This property gives the ID number of the cursor associated with a given control.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        [System.ComponentModel.DefaultValueAttribute((short) (- 12))]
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
        
        /// <summary>
        /// Property: TCheckListBox.DragKind
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        [System.ComponentModel.DefaultValueAttribute((short) 0)]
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
        
        /// <summary>
        /// Property: TCheckListBox.DragMode Description: Determines whether a control can be dragged and how it behaves when dragging takes place.
        /// </summary>
        [System.ComponentModel.DefaultValueAttribute((short) 0)]
        [System.ComponentModel.BrowsableAttribute(true)]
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
        
        /// <summary>
        /// Property: TCheckListBox.Enabled Description: Use the Enabled property to determine whether a control can respond to mouse, keyboard, timer, and other events. If Enabled is false, no events occur (such as mouse clicks or keyboard input).
        /// </summary>
        public bool get_Enabled()
        {
            return base.Enabled;
        }
        
        /// <summary>
        /// Property: TCheckListBox.Enabled Description: Use the Enabled property to determine whether a control can respond to mouse, keyboard, timer, and other events. If Enabled is false, no events occur (such as mouse clicks or keyboard input).
        /// </summary>
        public void set_Enabled(bool Value)
        {
            base.Enabled = Value;
        }
        
        public bool stored_Enabled()
        {
            bool _result = base.stored_Enabled(); return _result;
        }
        
        /// <summary>
        /// Property: TCheckListBox.Flat Description: Enables flat check boxes. 
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        [System.ComponentModel.DefaultValueAttribute((short) (- 1))]
        public bool Flat
        {
            get
            {
                return FFlat;
            }
            set
            {
                SetFlat(value);
            }
        }
        
        /// <summary>
        /// Property: TCheckListBox.Font Description: Determines the font used for the control.
        /// </summary>
        public TFont get_Font()
        {
            return base.Font;
        }
        
        /// <summary>
        /// Property: TCheckListBox.Font Description: Determines the font used for the control.
        /// </summary>
        public void set_Font(TFont Value)
        {
            base.Font = Value;
        }
        
        public bool stored_Font()
        {
            bool _result = base.stored_Font(); return _result;
        }
        
        /// <summary>
        /// Property: TCheckListBox.HeaderColor
        /// </summary>
        [System.ComponentModel.DefaultValueAttribute(- 16777193)]
        [System.ComponentModel.BrowsableAttribute(true)]
        public TColor HeaderColor
        {
            get
            {
                return FHeaderColor;
            }
            [param: System.Runtime.InteropServices.In]
            set
            {
                SetHeaderColor(value);
            }
        }
        
        /// <summary>
        /// Property: TCheckListBox.HeaderBackgroundColor
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        [System.ComponentModel.DefaultValueAttribute(- 16777192)]
        public TColor HeaderBackgroundColor
        {
            get
            {
                return FHeaderBackgroundColor;
            }
            [param: System.Runtime.InteropServices.In]
            set
            {
                SetHeaderBackgroundColor(value);
            }
        }
        
        /// <summary>
        /// Property: TCheckListBox.ImeMode Description: Use the ImeMode property to set the input mode for Far East language text entry programs.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        [System.ComponentModel.DefaultValueAttribute((short) 3)]
        public TImeMode ImeMode
        {
            get
            {
                return base.ImeMode;
            }
            set
            {
                base.ImeMode = value;
            }
        }
        
        /// <summary>
        /// Property: TCheckListBox.ImeName Description: Use the ImeName property to set the input method editor (IME) for Far Eastern language users.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        [TImeName()]
        public string ImeName
        {
            [return: TImeName()]
            get
            {
                return base.ImeName;
            }
            [param: TImeName()]
            set
            {
                base.ImeName = value;
            }
        }
        
        /// <summary>
        /// Property: TCheckListBox.IntegralHeight Description: Use the IntegralHeight property of the list box to cause it to stay completely visible.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        [System.ComponentModel.DefaultValueAttribute((short) 0)]
        public bool IntegralHeight
        {
            get
            {
                return base.IntegralHeight;
            }
            set
            {
                base.IntegralHeight = value;
            }
        }
        
        /// <summary>
        /// Property: TCheckListBox.ItemHeight Description: ItemHeight determines the height of a single element of a list box. ItemHeight applies to all items in the list box.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        public int ItemHeight
        {
            get
            {
                return base.ItemHeight;
            }
            set
            {
                base.ItemHeight = value;
            }
        }
        
        /// <summary>
        /// Property: TCheckListBox.Items Description: Items are all the entries in a list box.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        public TStrings Items
        {
            get
            {
                return base.Items;
            }
            set
            {
                base.Items = value;
            }
        }
        
        /// <summary>
        /// Property: TCheckListBox.ParentBiDiMode Description: ParentBiDiMode describes whether a control uses its parent's bidirectional control and layout properties or its own.
        /// </summary>
        [System.ComponentModel.DefaultValueAttribute((short) (- 1))]
        [System.ComponentModel.BrowsableAttribute(true)]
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
        
        /// <summary>
        /// Property: TCheckListBox.ParentColor
        /// </summary>
        [System.ComponentModel.DefaultValueAttribute((short) 0)]
        [System.ComponentModel.BrowsableAttribute(true)]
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
        
        /// <summary>
        /// Property: TCheckListBox.ParentCtl3D Property ParentCtl3D determines whether the control uses its parent's threedimensional style in addition to the parent's predefined color scheme.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        [System.ComponentModel.DefaultValueAttribute((short) (- 1))]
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
        
        /// <summary>
        /// Property: TCheckListBox.ParentFont Description: ParentFont specifies whether the control uses its parent's default font. If no Font is defined for the control and if ParentFont is False, the control's default Font is returned.
        /// </summary>
        [System.ComponentModel.DefaultValueAttribute((short) (- 1))]
        [System.ComponentModel.BrowsableAttribute(true)]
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
        
        /// <summary>
        /// Property: TCheckListBox.ParentShowHint Description: When ParentShowHint is true, the Hint property for the control refers to its parent's hint.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        [System.ComponentModel.DefaultValueAttribute((short) (- 1))]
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
        
        /// <summary>
        /// Property: TCheckListBox.PopupMenu Description: Provides access to a TPopupMenu object that appears when the user triggers a right-button mouse click over the control.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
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
        /// Property: TCheckListBox.ShowHint Description: ShowHint determines whether the component displays a Help hint.
        /// </summary>
        public bool get_ShowHint()
        {
            return base.ShowHint;
        }
        
        /// <summary>
        /// Property: TCheckListBox.ShowHint Description: ShowHint determines whether the component displays a Help hint.
        /// </summary>
        public void set_ShowHint(bool Value)
        {
            base.ShowHint = Value;
        }
        
        public bool stored_ShowHint()
        {
            bool _result = base.stored_ShowHint(); return _result;
        }
        
        /// <summary>
        /// Property: TCheckListBox.Sorted Description: Use Sorted to automatically sort the items of a list box or combo box.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        [System.ComponentModel.DefaultValueAttribute((short) 0)]
        public bool Sorted
        {
            get
            {
                return base.Sorted;
            }
            set
            {
                base.Sorted = value;
            }
        }
        
        /// <summary>
        /// Property: TCheckListBox.Style Description: The Style property determines whether the list box list box will respond to messages. When Style = lbStandard (the default), the list box will respond to messages. When Style = lbOwnerDrawFixed or lbOwnerDrawVariable, the drawing is done within a DrawItem event created by the user.
        /// </summary>
        [System.ComponentModel.DefaultValueAttribute((short) 0)]
        [System.ComponentModel.BrowsableAttribute(true)]
        public TListBoxStyle Style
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
        
        /// <summary>
        /// Property: TCheckListBox.TabOrder Description: TabOrder indicates the position of a control in the Tab key navigation sequence of its owner window.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        [System.ComponentModel.DefaultValueAttribute((short) (- 1))]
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
        
        /// <summary>
        /// Property: TCheckListBox.TabStop Description: Use TabStop to determine whether the user can tab to the check box list with the keyboard.
        /// </summary>
        [System.ComponentModel.DefaultValueAttribute((short) (- 1))]
        [System.ComponentModel.BrowsableAttribute(true)]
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
        
        /// <summary>
        /// Property: TCheckListBox.TabWidth
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        [System.ComponentModel.DefaultValueAttribute(0)]
        public int TabWidth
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
        
        /// <summary>
        /// Property: TCheckListBox.Visible Description: Visible specifies whether the control is visible at run time.
        /// </summary>
        public bool get_Visible()
        {
            return base.Visible;
        }
        
        /// <summary>
        /// Property: TCheckListBox.Visible Description: Visible specifies whether the control is visible at run time.
        /// </summary>
        public void set_Visible(bool Value)
        {
            base.Visible = Value;
        }
        
        public bool stored_Visible()
        {
            bool _result = base.stored_Visible(); return _result;
        }
        
        /// <summary>
        /// Event: TCheckListBox.OnClick
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnClick()
        {
            TNotifyEvent _result = base.get_OnClick(); return _result;
        }
        
        /// <summary>
        /// Event: TCheckListBox.OnClick
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnClick(TNotifyEvent Value)
        {
            base.set_OnClick(Value);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public bool stored_OnClick()
        {
            bool _result = base.stored_OnClick(); return _result;
        }
        
        /// <summary>
        /// Event: TCheckListBox.OnClick Description: Normally, an application responds to mouse clicks on its forms and the components on its forms. Within the event handler for OnClick, specify what you want to happen when a user clicks the form or component.
        /// </summary>
        public event TNotifyEvent OnClick
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                base.OnClick += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                base.OnClick -= value;
            }
        }
        
        /// <summary>
        /// Event: TCheckListBox.OnContextPopup
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TContextPopupEvent get_OnContextPopup()
        {
            TContextPopupEvent _result = base.get_OnContextPopup(); return _result;
        }
        
        /// <summary>
        /// Event: TCheckListBox.OnContextPopup
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnContextPopup(TContextPopupEvent Value)
        {
            base.set_OnContextPopup(Value);
        }
        
        public event TContextPopupEvent OnContextPopup
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                base.OnContextPopup += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                base.OnContextPopup -= value;
            }
        }
        
        /// <summary>
        /// Event: TCheckListBox.OnData
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TLBGetDataEvent get_OnData()
        {
            TLBGetDataEvent _result = base.get_OnData(); return _result;
        }
        
        /// <summary>
        /// Event: TCheckListBox.OnData
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnData(TLBGetDataEvent Value)
        {
            base.set_OnData(Value);
        }
        
        public event TLBGetDataEvent OnData
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                base.OnData += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                base.OnData -= value;
            }
        }
        
        /// <summary>
        /// Event: TCheckListBox.OnDataFind
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TLBFindDataEvent get_OnDataFind()
        {
            TLBFindDataEvent _result = base.get_OnDataFind(); return _result;
        }
        
        /// <summary>
        /// Event: TCheckListBox.OnDataFind
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnDataFind(TLBFindDataEvent Value)
        {
            base.set_OnDataFind(Value);
        }
        
        public event TLBFindDataEvent OnDataFind
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                base.OnDataFind += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                base.OnDataFind -= value;
            }
        }
        
        /// <summary>
        /// Event: TCheckListBox.OnDataObject
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TLBGetDataObjectEvent get_OnDataObject()
        {
            TLBGetDataObjectEvent _result = base.get_OnDataObject(); return _result;
        }
        
        /// <summary>
        /// Event: TCheckListBox.OnDataObject
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnDataObject(TLBGetDataObjectEvent Value)
        {
            base.set_OnDataObject(Value);
        }
        
        public event TLBGetDataObjectEvent OnDataObject
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                base.OnDataObject += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                base.OnDataObject -= value;
            }
        }
        
        /// <summary>
        /// Event: TCheckListBox.OnDblClick
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnDblClick()
        {
            TNotifyEvent _result = base.get_OnDblClick(); return _result;
        }
        
        /// <summary>
        /// Event: TCheckListBox.OnDblClick
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnDblClick(TNotifyEvent Value)
        {
            base.set_OnDblClick(Value);
        }
        
        public event TNotifyEvent OnDblClick
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                base.OnDblClick += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                base.OnDblClick -= value;
            }
        }
        
        /// <summary>
        /// Event: TCheckListBox.OnDragDrop Called when an object is dropped on the control.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TDragDropEvent get_OnDragDrop()
        {
            TDragDropEvent _result = base.get_OnDragDrop(); return _result;
        }
        
        /// <summary>
        /// Event: TCheckListBox.OnDragDrop Called when an object is dropped on the control.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnDragDrop(TDragDropEvent Value)
        {
            base.set_OnDragDrop(Value);
        }
        
        public event TDragDropEvent OnDragDrop
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                base.OnDragDrop += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                base.OnDragDrop -= value;
            }
        }
        
        /// <summary>
        /// Event: TCheckListBox.OnDragOver Description: The OnDragOver property determines what a control does while another is dragged over it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TDragOverEvent get_OnDragOver()
        {
            TDragOverEvent _result = base.get_OnDragOver(); return _result;
        }
        
        /// <summary>
        /// Event: TCheckListBox.OnDragOver Description: The OnDragOver property determines what a control does while another is dragged over it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnDragOver(TDragOverEvent Value)
        {
            base.set_OnDragOver(Value);
        }
        
        public event TDragOverEvent OnDragOver
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                base.OnDragOver += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                base.OnDragOver -= value;
            }
        }
        
        /// <summary>
        /// Event: TCheckListBox.OnDrawItem Description: OnDrawItem is an event that is needed when a list box is given an owner-draw style (Style = lbOwnerDrawFixed or lbOwnerDrawVariable). The event handler has all the information it needs to draw the appearance of a list item.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TDrawItemEvent get_OnDrawItem()
        {
            TDrawItemEvent _result = base.get_OnDrawItem(); return _result;
        }
        
        /// <summary>
        /// Event: TCheckListBox.OnDrawItem Description: OnDrawItem is an event that is needed when a list box is given an owner-draw style (Style = lbOwnerDrawFixed or lbOwnerDrawVariable). The event handler has all the information it needs to draw the appearance of a list item.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnDrawItem(TDrawItemEvent Value)
        {
            base.set_OnDrawItem(Value);
        }
        
        public event TDrawItemEvent OnDrawItem
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                base.OnDrawItem += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                base.OnDrawItem -= value;
            }
        }
        
        /// <summary>
        /// Event: TCheckListBox.OnEndDock Called when a control's drag-and-drop operation has ended in a docking site.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TEndDragEvent get_OnEndDock()
        {
            TEndDragEvent _result = base.get_OnEndDock(); return _result;
        }
        
        /// <summary>
        /// Event: TCheckListBox.OnEndDock Called when a control's drag-and-drop operation has ended in a docking site.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnEndDock(TEndDragEvent Value)
        {
            base.set_OnEndDock(Value);
        }
        
        public event TEndDragEvent OnEndDock
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                base.OnEndDock += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                base.OnEndDock -= value;
            }
        }
        
        /// <summary>
        /// Event: TCheckListBox.OnEndDrag Description: Use OnEndDrag to determine what happens when a drag-and-drop operation ends. For an example of its use, see Programming dynamic drag-and-drop support.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TEndDragEvent get_OnEndDrag()
        {
            TEndDragEvent _result = base.get_OnEndDrag(); return _result;
        }
        
        /// <summary>
        /// Event: TCheckListBox.OnEndDrag Description: Use OnEndDrag to determine what happens when a drag-and-drop operation ends. For an example of its use, see Programming dynamic drag-and-drop support.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnEndDrag(TEndDragEvent Value)
        {
            base.set_OnEndDrag(Value);
        }
        
        public event TEndDragEvent OnEndDrag
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                base.OnEndDrag += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                base.OnEndDrag -= value;
            }
        }
        
        /// <summary>
        /// Event: TCheckListBox.OnEnter Description: OnEnter occurs when a control receives the input focus.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnEnter()
        {
            TNotifyEvent _result = base.get_OnEnter(); return _result;
        }
        
        /// <summary>
        /// Event: TCheckListBox.OnEnter Description: OnEnter occurs when a control receives the input focus.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnEnter(TNotifyEvent Value)
        {
            base.set_OnEnter(Value);
        }
        
        public event TNotifyEvent OnEnter
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                base.OnEnter += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                base.OnEnter -= value;
            }
        }
        
        /// <summary>
        /// Event: TCheckListBox.OnExit Description: OnExit occurs when a control loses the input focus.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnExit()
        {
            TNotifyEvent _result = base.get_OnExit(); return _result;
        }
        
        /// <summary>
        /// Event: TCheckListBox.OnExit Description: OnExit occurs when a control loses the input focus.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnExit(TNotifyEvent Value)
        {
            base.set_OnExit(Value);
        }
        
        public event TNotifyEvent OnExit
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                base.OnExit += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                base.OnExit -= value;
            }
        }
        
        /// <summary>
        /// Event: TCheckListBox.OnKeyDown Description: Within the event handler for OnKeyDown, specify what you want to happen when a user presses a key while your list box has the input focus.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TKeyEvent get_OnKeyDown()
        {
            TKeyEvent _result = base.get_OnKeyDown(); return _result;
        }
        
        /// <summary>
        /// Event: TCheckListBox.OnKeyDown Description: Within the event handler for OnKeyDown, specify what you want to happen when a user presses a key while your list box has the input focus.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnKeyDown(TKeyEvent Value)
        {
            base.set_OnKeyDown(Value);
        }
        
        public event TKeyEvent OnKeyDown
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                base.OnKeyDown += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                base.OnKeyDown -= value;
            }
        }
        
        /// <summary>
        /// Event: TCheckListBox.OnKeyPress Description: Within the event handler for the OnKeyPress event, specify what you want to happen when a user presses a key while the list box has the input focus.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TKeyPressEvent get_OnKeyPress()
        {
            TKeyPressEvent _result = base.get_OnKeyPress(); return _result;
        }
        
        /// <summary>
        /// Event: TCheckListBox.OnKeyPress Description: Within the event handler for the OnKeyPress event, specify what you want to happen when a user presses a key while the list box has the input focus.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnKeyPress(TKeyPressEvent Value)
        {
            base.set_OnKeyPress(Value);
        }
        
        public event TKeyPressEvent OnKeyPress
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                base.OnKeyPress += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                base.OnKeyPress -= value;
            }
        }
        
        /// <summary>
        /// Event: TCheckListBox.OnKeyUp Description: Within the event handler for OnKeyUp, specify what you want to happen when a user releases a key while your list box has the input focus.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TKeyEvent get_OnKeyUp()
        {
            TKeyEvent _result = base.get_OnKeyUp(); return _result;
        }
        
        /// <summary>
        /// Event: TCheckListBox.OnKeyUp Description: Within the event handler for OnKeyUp, specify what you want to happen when a user releases a key while your list box has the input focus.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnKeyUp(TKeyEvent Value)
        {
            base.set_OnKeyUp(Value);
        }
        
        public event TKeyEvent OnKeyUp
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                base.OnKeyUp += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                base.OnKeyUp -= value;
            }
        }
        
        /// <summary>
        /// Event: TCheckListBox.OnMeasureItem Description: OnMeasureItem is used when the Style property of the list box is lbOwnerDrawVariable. Use this event to determine the height (in pixels) of each item in the list box.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TMeasureItemEvent get_OnMeasureItem()
        {
            TMeasureItemEvent _result = base.get_OnMeasureItem(); return _result;
        }
        
        /// <summary>
        /// Event: TCheckListBox.OnMeasureItem Description: OnMeasureItem is used when the Style property of the list box is lbOwnerDrawVariable. Use this event to determine the height (in pixels) of each item in the list box.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnMeasureItem(TMeasureItemEvent Value)
        {
            base.set_OnMeasureItem(Value);
        }
        
        public event TMeasureItemEvent OnMeasureItem
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                base.OnMeasureItem += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                base.OnMeasureItem -= value;
            }
        }
        
        /// <summary>
        /// Event: TCheckListBox.OnMouseActivate Description: Within the event handler for OnMouseActivate, specify what you want to happen when the list box is inactive and the user clicks the mouse.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TMouseActivateEvent get_OnMouseActivate()
        {
            TMouseActivateEvent _result = base.get_OnMouseActivate(); return _result;
        }
        
        /// <summary>
        /// Event: TCheckListBox.OnMouseActivate Description: Within the event handler for OnMouseActivate, specify what you want to happen when the list box is inactive and the user clicks the mouse.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnMouseActivate(TMouseActivateEvent Value)
        {
            base.set_OnMouseActivate(Value);
        }
        
        public event TMouseActivateEvent OnMouseActivate
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                base.OnMouseActivate += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                base.OnMouseActivate -= value;
            }
        }
        
        /// <summary>
        /// Event: TCheckListBox.OnMouseDown Description: Use the OnMouseDown event to specify what happens when the user presses a mouse button while the mouse (cursor) is over the list box.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TMouseEvent get_OnMouseDown()
        {
            TMouseEvent _result = base.get_OnMouseDown(); return _result;
        }
        
        /// <summary>
        /// Event: TCheckListBox.OnMouseDown Description: Use the OnMouseDown event to specify what happens when the user presses a mouse button while the mouse (cursor) is over the list box.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnMouseDown(TMouseEvent Value)
        {
            base.set_OnMouseDown(Value);
        }
        
        public event TMouseEvent OnMouseDown
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                base.OnMouseDown += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                base.OnMouseDown -= value;
            }
        }
        
        /// <summary>
        /// Event: TCheckListBox.OnMouseMove Description: The OnMouseMove event determines what happens when the user moves the mouse (cursor) over the list box. Make an entry for this event if your application must respond to mouse movements.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TMouseMoveEvent get_OnMouseMove()
        {
            TMouseMoveEvent _result = base.get_OnMouseMove(); return _result;
        }
        
        /// <summary>
        /// Event: TCheckListBox.OnMouseMove Description: The OnMouseMove event determines what happens when the user moves the mouse (cursor) over the list box. Make an entry for this event if your application must respond to mouse movements.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnMouseMove(TMouseMoveEvent Value)
        {
            base.set_OnMouseMove(Value);
        }
        
        public event TMouseMoveEvent OnMouseMove
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                base.OnMouseMove += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                base.OnMouseMove -= value;
            }
        }
        
        /// <summary>
        /// Event: TCheckListBox.OnMouseUp Description: Use the OnMouseUp event to specify what happens when the user releases a mouse button while the mouse (cursor) is over the list box.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TMouseEvent get_OnMouseUp()
        {
            TMouseEvent _result = base.get_OnMouseUp(); return _result;
        }
        
        /// <summary>
        /// Event: TCheckListBox.OnMouseUp Description: Use the OnMouseUp event to specify what happens when the user releases a mouse button while the mouse (cursor) is over the list box.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnMouseUp(TMouseEvent Value)
        {
            base.set_OnMouseUp(Value);
        }
        
        public event TMouseEvent OnMouseUp
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                base.OnMouseUp += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                base.OnMouseUp -= value;
            }
        }
        
        /// <summary>
        /// Event: TCheckListBox.OnStartDock Public event TStartDockEvent TCheckListBox.OnStartDock Called to initiate a dragand-drop operation over a docking site.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TStartDockEvent get_OnStartDock()
        {
            TStartDockEvent _result = base.get_OnStartDock(); return _result;
        }
        
        /// <summary>
        /// Event: TCheckListBox.OnStartDock Public event TStartDockEvent TCheckListBox.OnStartDock Called to initiate a dragand-drop operation over a docking site.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnStartDock(TStartDockEvent Value)
        {
            base.set_OnStartDock(Value);
        }
        
        public event TStartDockEvent OnStartDock
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                base.OnStartDock += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                base.OnStartDock -= value;
            }
        }
        
        /// <summary>
        /// Event: TCheckListBox.OnStartDrag Description: Use OnStartDrag to determine what happens when a drag-and-drop operation begins. For an example of its use, see Programming dynamic drag-and-drop support.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TStartDragEvent get_OnStartDrag()
        {
            TStartDragEvent _result = base.get_OnStartDrag(); return _result;
        }
        
        /// <summary>
        /// Event: TCheckListBox.OnStartDrag Description: Use OnStartDrag to determine what happens when a drag-and-drop operation begins. For an example of its use, see Programming dynamic drag-and-drop support.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnStartDrag(TStartDragEvent Value)
        {
            base.set_OnStartDrag(Value);
        }
        
        public event TStartDragEvent OnStartDrag
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                base.OnStartDrag += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                base.OnStartDrag -= value;
            }
        }
        
        /// <summary>
        /// Registers the control with the component class system. The static constructor publishes
        /// the shared factory and forces TCheckListBox's static initialisation, which in turn runs
        /// that of the CheckLst unit.
        /// </summary>
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public class CheckListBoxClassFactory : TCustomListBox.ComponentClassBase
        {
            public CheckListBoxClassFactory()
            {
                FInstanceTypeHandle = typeof(TCheckListBox).TypeHandle;
                FClassParent = TCustomListBox.ComponentClassBase.SharedFactory;
            }
            
            static CheckListBoxClassFactory()
            {
                SharedFactory = new TCheckListBox.CheckListBoxClassFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCheckListBox).TypeHandle);
            }

            public override object CreateInstance(System.ComponentModel.Component AOwner)
            {
                object _result = new TCheckListBox(AOwner);
                return _result;
            }
            
            public static TCheckListBox.CheckListBoxClassFactory SharedFactory;
        }
        
        /// <summary>
        /// Runs the CheckLst unit's class constructor first, so the check box sizes FCheckWidth and
        /// FCheckHeight are set before any drawing uses them.
        /// </summary>
        static TCheckListBox()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.CheckLst).TypeHandle);
        }
    }
}
