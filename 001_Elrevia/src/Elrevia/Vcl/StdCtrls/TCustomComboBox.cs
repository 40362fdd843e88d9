/*
 * Wraps a native combo box window and adds owner drawing, auto-completion while typing, and item
 * storage that survives window recreation. CreateParams builds the window style from tables
 * indexed by FStyle, FSorted and FCharCase, so changing any of these calls RecreateWnd. DestroyWnd
 * copies the items and selected index into FSaveItems and FSaveIndex, and CreateWnd restores them
 * into the new window and subclasses the edit and list child windows. CNDrawItem converts the item
 * state into TOwnerDrawState, points FCanvas at the message's device context and calls DrawItem.
 * KeyPress builds a filter string from the keys typed and passes it to SelectItem, which selects
 * the matching item and completes the text.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elrevia.Vcl.StdCtrls
{
    public class TCustomComboBox : TCustomCombo
    {
        /// <summary>
        /// When true, KeyPress runs the auto-completion logic after the base handling.
        /// </summary>
        internal bool FAutoComplete;

        /// <summary>
        /// When true, typing an ordinary key opens the list and Tab closes it during
        /// auto-completion.
        /// </summary>
        internal bool FAutoDropDown;

        /// <summary>
        /// Tick count of the last key in a drop-down-list box; compared with FAutoCompleteDelay to
        /// decide when the typed filter starts over.
        /// </summary>
        internal uint FLastTime;

        /// <summary>
        /// Text typed so far for auto-completion: the whole edit text for editable styles, the keys
        /// typed within the delay for list styles.
        /// </summary>
        internal string FFilter;

        internal TEditCharCase FCharCase;

        internal bool FSorted;

        internal TComboBoxStyle FStyle;

        /// <summary>
        /// Copy of the items kept only between DestroyWnd and the next CreateWnd; null at other
        /// times.
        /// </summary>
        internal TStringList FSaveItems;

        internal TDrawItemEvent FOnDrawItem;

        internal TMeasureItemEvent FOnMeasureItem;

        internal bool FAutoCloseUp;

        /// <summary>
        /// Milliseconds between keys after which a drop-down-list box starts a new search; 500 by
        /// default.
        /// </summary>
        internal int FAutoCompleteDelay;

        internal void SetCharCase(TEditCharCase Value)
        {
            if (FCharCase != Value)
            {
                FCharCase = Value;
                // Character case is part of the window style, so the window must be recreated for
                // a change to take effect.
                RecreateWnd();
            }
        }

        internal void SetSelText([In] string Value)
        {
            // Only styles below csDropDownList have an edit field; for the other styles the call
            // does nothing.
            if ((byte)FStyle < (byte)TComboBoxStyle.csDropDownList)
            {
                // HandleNeeded makes sure the window, and with it FEditHandle, exists before text
                // is sent to the edit; null is sent as an empty string.
                HandleNeeded();
                if (Value != null)
                    Elrevia.Vcl.Messages.Unit.SendTextMessage(FEditHandle, 194u, 0, Value);
                else
                    Elrevia.Vcl.Messages.Unit.SendTextMessage(FEditHandle, 194u, 0, "");
            }
        }

        internal void SetSorted(bool Value)
        {
            if (FSorted != Value)
            {
                FSorted = Value;
                RecreateWnd();
            }
        }

        [MessageMethod(20)]
        public virtual void WMEraseBkgnd(ref TWMEraseBkgnd Message)
        {
            // In csSimple style the background is filled with the parent's brush and the result is
            // set to 1 to mark the message handled; other styles use the default handling.
            if (Style == TComboBoxStyle.csSimple)
            {
                uint DC = Message.DC;
                TRect R = ClientRect;
                Elrevia.Vcl.Windows.Unit.FillRect(DC, ref R, Parent.Brush.Handle);
                Message.Result = 1;
            }
            else
            {
                object tempMessage = Message as object;
                DefaultHandler(ref tempMessage);
                Message = tempMessage as TWMEraseBkgnd;
            }
        }

        [MessageMethod(45065)]
        public virtual void CMParentColorChanged(ref TMessage Message)
        {
            base.CMParentColorChanged(ref Message);
            // Editable styles are repainted on a parent color change only when NewStyleControls is
            // false.
            if (!Elrevia.Vcl.Controls.Unit.NewStyleControls && (byte)Style < (byte)TComboBoxStyle.csDropDownList)
                Invalidate();
        }

        [MessageMethod(48171)]
        public virtual void CNDrawItem(ref TWMDrawItem Message)
        {
            TOwnerDrawState State;
            tagDRAWITEMSTRUCT LDrawItemStruct = Message.DrawItemStruct;
            // The low 16 bits of itemState are converted into the owner-draw state; bits 4096 and
            // 32 are then mapped onto odComboBoxEdit and odDefault by hand.
            State = (TOwnerDrawState)(ushort)Elrevia.Delphi.System.Unit.ConvertSet(LDrawItemStruct.itemState & 65535u, 2, 0, 4, 0);
            if ((LDrawItemStruct.itemState & 4096u) != 0u)
                State |= TOwnerDrawState.odComboBoxEdit;
            if ((LDrawItemStruct.itemState & 32u) != 0u)
                State |= TOwnerDrawState.odDefault;
            // FCanvas borrows the message's device context for this draw only, and the handle is
            // set back to 0 at the end so the canvas does not keep it.
            FCanvas.Handle = LDrawItemStruct.hDC;
            FCanvas.Font = Font;
            FCanvas.Brush = Brush;
            // Selected items get fixed colors on the brush and font before DrawItem runs, so
            // overrides that fill with the current brush show the selection.
            if ((int)LDrawItemStruct.itemID >= 0 && (State & TOwnerDrawState.odSelected) != 0)
            {
                FCanvas.Brush.Color = (TColor)(-16777203);
                FCanvas.Font.Color = (TColor)(-16777202);
            }
            // A negative item ID means there is no item to draw, so only the rectangle is filled.
            if ((int)LDrawItemStruct.itemID >= 0)
                DrawItem((int)LDrawItemStruct.itemID, LDrawItemStruct.rcItem, State);
            else
                FCanvas.FillRect(LDrawItemStruct.rcItem);
            if ((State & TOwnerDrawState.odFocused) != 0)
                Elrevia.Vcl.Windows.Unit.DrawFocusRect(LDrawItemStruct.hDC, ref LDrawItemStruct.rcItem);
            FCanvas.Handle = 0u;
        }

        [MessageMethod(48172)]
        public virtual void CNMeasureItem(ref TWMMeasureItem Message)
        {
            tagMEASUREITEMSTRUCT LMeasureItemStruct = Message.MeasureItemStruct;
            // Every item gets FItemHeight unless the style is csOwnerDrawVariable, where
            // MeasureItem and OnMeasureItem may change the height item by item.
            LMeasureItemStruct.itemHeight = (uint)FItemHeight;
            if (FStyle == TComboBoxStyle.csOwnerDrawVariable)
            {
                int LItemHeight = FItemHeight;
                MeasureItem((int)LMeasureItemStruct.itemID, ref LItemHeight);
                LMeasureItemStruct.itemHeight = (uint)LItemHeight;
            }
            // The adjusted local struct is written back into Message so the height reaches the
            // caller.
            Message.MeasureItemStruct = LMeasureItemStruct;
        }

        [MessageMethod(513)]
        public virtual void WMLButtonDown(ref TWMMouse Message)
        {
            // In a drop-down-list with automatic dragging, a press left of the area that Width
            // minus system metric 21 marks off starts a drag instead of opening the list.
            if (DragMode == TDragMode.dmAutomatic && Style == TComboBoxStyle.csDropDownList && Message.XPos < Width - Elrevia.Vcl.Windows.Unit.GetSystemMetrics(21))
            {
                SetFocus();
                BeginDrag(false, -1);
            }
            else
            {
                base.WMLButtonDown(ref Message);
                // If the base handling captured the mouse while this box is not the parent form's
                // active control, the capture is released.
                if (MouseCapture)
                {
                    TCustomForm ParentForm = Elrevia.Vcl.Forms.Unit.GetParentForm(this, true);
                    if (ParentForm != null && !object.Equals(ParentForm.ActiveControl, this))
                        MouseCapture = false;
                }
            }
        }

        [MessageMethod(15)]
        public virtual void WMPaint(ref TWMPaint Message)
        {
            // With a device context supplied, message 791 is sent to the default window procedure
            // with that context instead of running the normal paint.
            if (Message.DC != (uint)0)
                Message.Result = Elrevia.Vcl.Windows.Unit.CallWindowProc(get_DefWndProc(), Handle, 791u, (int)Message.DC, 20);
            else
                base.WMPaint(ref Message);
            // With a bevel, the painted border is drawn over: two frames in Color cover the outer
            // two pixels, then the edge is drawn from the bevel tables.
            if ((byte)BevelKind != 0)
            {
                TControlCanvas LCanvas = new TControlCanvas();
                try
                {
                    LCanvas.Control = this;
                    TRect R = ClientRect;
                    LCanvas.Brush.Color = Color;
                    LCanvas.FrameRect(R);
                    Elrevia.Vcl.Windows.Unit.InflateRect(ref R, -1, -1);
                    LCanvas.FrameRect(R);
                    if ((byte)BevelKind != 0)
                    {
                        // S adds BevelWidth for each of the inner and outer bevels; with neither
                        // set the two-pixel frame is painted again before the edge is drawn.
                        int S = 0;
                        if ((byte)BevelInner != 0)
                            S += (int)BevelWidth;
                        if ((byte)BevelOuter != 0)
                            S += (int)BevelWidth;
                        if (S == 0)
                        {
                            R = ClientRect;
                            LCanvas.Brush.Color = Color;
                            LCanvas.FrameRect(R);
                            Elrevia.Vcl.Windows.Unit.InflateRect(ref R, -1, -1);
                            LCanvas.FrameRect(R);
                        }
                        R = ClientRect;
                        Elrevia.Vcl.Windows.Unit.DrawEdge(LCanvas.Handle, ref R, ((uint)(Unit.InnerStyles[(int)(byte)BevelInner] | Unit.OuterStyles[(int)(byte)BevelOuter])), ((uint)((byte)BevelEdges | Unit.EdgeStyles[(int)(byte)BevelKind] | Unit.Ctl3DStyles[Ctl3D ? 1 : 0] | 8192)));
                        // The button rectangle is the right part of the client area, system metric
                        // 10 plus one pixel wide.
                        R.Left = R.Right - Elrevia.Vcl.Windows.Unit.GetSystemMetrics(10) - 1;
                        if (DroppedDown)
                            Elrevia.Vcl.Windows.Unit.DrawFrameControl(LCanvas.Handle, ref R, ((uint)((uint)3)), ((uint)(16384 | 5)));
                        else
                            Elrevia.Vcl.Windows.Unit.DrawFrameControl(LCanvas.Handle, ref R, ((uint)((uint)3)), ((uint)(16384 | 5)));
                    }
                }
                finally
                {
                    // The temporary canvas is freed in finally so it is released even if drawing
                    // throws.
                    LCanvas.Free();
                }
            }
        }

        [MessageMethod(131)]
        public virtual void WMNCCalcSize(ref TWMNCCalcSize Message)
        {
        }

        protected internal override void CreateParams(ref TCreateParams Params)
        {
            base.CreateParams(ref Params);
            // The control is built on the native "COMBOBOX" window class, and the style bits come
            // from tables indexed by the style, the sort flag and the character case.
            CreateSubClass(ref Params, "COMBOBOX");
            Params.Style = ((Params.Style | 0x200240u) | Unit.ComboBoxStyles[(int)(byte)FStyle] | Unit.Sorts[FSorted ? 1 : 0] | Unit.ComboCharCases[(int)(byte)FCharCase]);
        }

        protected internal override void CreateWnd()
        {
            int WndIndex;
            base.CreateWnd();
            FDropHandle = Handle;
            // Items saved by DestroyWnd are copied into the new window and the copy is freed and
            // nulled, so they are restored only once.
            if (FSaveItems != null)
            {
                FItems.Assign(FSaveItems);
                FSaveItems.Free();
                FSaveItems = null;
                if (FSaveIndex != -1)
                {
                    // A saved index past the item count is lowered to Items.Count before it is
                    // sent to the window.
                    if (FItems.Count < FSaveIndex)
                        FSaveIndex = Items.Count;
                    Unit.SendMessage(Handle, 334u, FSaveIndex, 0);
                }
            }
            // Only editable styles have child windows to subclass; their previous window
            // procedures are saved in FDefListProc and FDefEditProc.
            if ((byte)FStyle < (byte)TComboBoxStyle.csDropDownList)
            {
                WndIndex = (int)Elrevia.Vcl.Windows.Unit.GetWindow(Handle, 5u);
                if (WndIndex != 0)
                {
                    // In csSimple style the child window found first is the list, and the edit
                    // window is reached from it; otherwise it is the edit window.
                    if (FStyle == TComboBoxStyle.csSimple)
                    {
                        FListHandle = (uint)WndIndex;
                        FDefListProc = Elrevia.Vcl.Windows.Unit.SetWindowLong(FListHandle, -4, FListInstance);
                        WndIndex = (int)Elrevia.Vcl.Windows.Unit.GetWindow((uint)WndIndex, 2u);
                    }
                    FEditHandle = (uint)WndIndex;
                    FDefEditProc = Elrevia.Vcl.Windows.Unit.SetWindowLong(FEditHandle, -4, FEditInstance);
                }
            }
            if (Elrevia.Vcl.Controls.Unit.NewStyleControls && FEditHandle != (uint)0)
                Unit.SendMessage(FEditHandle, 211u, 3, 0);
        }

        protected internal override void DestroyWnd()
        {
            // Items and the selected index are saved only when there are items; with none,
            // FSaveItems stays null and CreateWnd restores nothing.
            if (FItems.Count > 0)
            {
                FSaveIndex = ItemIndex;
                FSaveItems = new TStringList();
                FSaveItems.Assign(FItems);
            }
            base.DestroyWnd();
        }

        /// <summary>
        /// Draws one item on FCanvas, which CNDrawItem prepared; an OnDrawItem handler replaces the
        /// default drawing entirely.
        /// </summary>
        protected internal virtual void DrawItem(int Index, TRect Rect, TOwnerDrawState State)
        {
            (FCanvas as TControlCanvas).UpdateTextFlags();
            if (FOnDrawItem != null)
                FOnDrawItem(this, Index, Rect, State);
            else
            {
                // By default the cell is filled and the item text is drawn 2 pixels in from the
                // left edge.
                FCanvas.FillRect(Rect);
                if (Index >= 0)
                    FCanvas.TextOut(Rect.Left + 2, Rect.Top, Items.get_Strings(Index));
            }
        }

        protected internal override int GetItemHt()
        {
            TComboBoxStyle LStyle = FStyle;
            // Owner-draw styles report the stored FItemHeight; other styles ask the window with
            // message 340.
            if ((byte)LStyle >= (byte)TComboBoxStyle.csOwnerDrawFixed && (byte)LStyle <= (byte)TComboBoxStyle.csOwnerDrawVariable)
                return FItemHeight;
            else
                return Perform(340u, 0, 0);
        }

        /// <summary>
        /// Subclasses can override this to supply another strings class; the constructor creates
        /// FItems from it.
        /// </summary>
        [return: TAliasType(typeof(TCustomComboBoxStringsClass))]
        protected internal override TCustomComboBoxStrings.Class GetItemsClass() => TComboBoxStrings.Class.TheClass;

        protected internal string GetSelText()
        {
            string Result = "";
            // SelStart is 0-based while Copy is 1-based, hence the +1: with text "abcdefg", start
            // 2 and length 3 give "cde".
            if ((byte)FStyle < (byte)TComboBoxStyle.csDropDownList)
                Result = Elrevia.Delphi.System.Unit.Copy(Text, GetSelStart() + 1, GetSelLength());
            return Result;
        }

        protected internal override void KeyPress(ref char Key)
        {
            int StartPos = default, EndPos = default;
            base.KeyPress(ref Key);
            // Auto-completion runs after the base key handling and only when AutoComplete is true.
            if (AutoComplete)
            {
                int LastPos;
                string s, s2;
                if ((byte)Style < (byte)TComboBoxStyle.csDropDownList)
                    FFilter = Text;
                else
                {
                    // In list styles the filter starts over when more time than FAutoCompleteDelay
                    // has passed since the previous key: with a 500 ms delay, keys 300 ms apart
                    // build "r" then "re", while a key 600 ms later starts a new filter.
                    if ((long)(ulong)(Elrevia.Vcl.Windows.Unit.GetTickCount() - FLastTime) >= FAutoCompleteDelay)
                        FFilter = "";
                    FLastTime = Elrevia.Vcl.Windows.Unit.GetTickCount();
                }
                switch (Key)
                {
                    // Tab closes an open list when AutoDropDown is on and leaves the key for
                    // normal focus handling.
                    case '\t':
                        if (FAutoDropDown && DroppedDown)
                            DroppedDown = false;
                        return;

                    case '\b':
                        // Backspace deletes the selection if there is one; otherwise editable
                        // styles remove the character before the caret, and list styles drop the
                        // last filter character.
                        if (HasSelectedText(this, ref StartPos, ref EndPos))
                            DeleteSelectedText(this, (uint)StartPos, (uint)EndPos);
                        else if ((byte)Style < (byte)TComboBoxStyle.csDropDownList && (Text?.Length ?? 0) > 0)
                        {
                            s2 = Text;
                            LastPos = StartPos;
                            // With no selection StartPos equals EndPos, so the text is split
                            // around the character before the caret: "abc" with the caret at 2
                            // becomes "a" + "c" = "ac", and the caret is moved to 1.
                            s = Elrevia.Delphi.System.Unit.Copy(s2, 1, LastPos - 1);
                            Unit.SendMessage(Handle, 334u, -1, 0);
                            Text = (s + Elrevia.Delphi.System.Unit.Copy(s2, EndPos + 1, int.MaxValue));
                            Unit.SendMessage(Handle, 322u, 0, Elrevia.Vcl.Windows.Unit.MakeLParam((ushort)(LastPos - 1), (ushort)(LastPos - 1)));
                            FFilter = Text;
                        }
                        else
                            Elrevia.Delphi.System.Unit.Delete(ref FFilter, FFilter?.Length ?? 0, 1);
                        // The key is cleared because the deletion was already done here, and
                        // Change reports the new text.
                        Key = '\0';
                        Change();
                        return;

                    case '\u001b':
                        return;

                    // An ordinary key opens the list if AutoDropDown is on and extends the filter;
                    // with text selected, the filter is cut at the selection start before the key
                    // is added.
                    default:
                        if (FAutoDropDown && !DroppedDown)
                            DroppedDown = true;
                        if (HasSelectedText(this, ref StartPos, ref EndPos))
                            s2 = Elrevia.Delphi.System.Unit.Copy(FFilter, 1, StartPos) + Elrevia.Delphi.System.Unit.CharToString(Key);
                        else
                            s2 = FFilter + Elrevia.Delphi.System.Unit.CharToString(Key);
                        // The key is cleared only when an item matched, because SelectItem has
                        // already set the text; otherwise it is typed normally.
                        if (SelectItem(s2))
                            Key = '\0';
                        break;
                }
            }
        }

        protected internal virtual void MeasureItem(int Index, ref int Height)
        {
            if (FOnMeasureItem != null)
                FOnMeasureItem(this, Index, ref Height);
        }

        /// <summary>
        /// Looks up AnItem in the list and, on a match, selects it and completes the text; an empty
        /// string clears the selection, reports Change and returns false.
        /// </summary>
        protected internal bool SelectItem([In] string AnItem)
        {
            int Pos;
            bool Result;
            if ((AnItem?.Length ?? 0) == 0)
            {
                Result = false;
                ItemIndex = -1;
                Change();
            }
            else
            {
                // Pos is the index the window returns for AnItem, -1 when nothing matches.
                Pos = Elrevia.Vcl.Messages.Unit.SendTextMessage(Handle, 332u, -1, AnItem);
                Result = (!(Pos == -1));
                if (Result)
                {
                    // Click and Select run later only when the match is a different item from the
                    // one already selected.
                    bool DoInvokeClickEvent = (!(Pos == ItemIndex));
                    if (AutoCloseUp && Items.IndexOf(AnItem) != -1)
                        Unit.SendMessage(Handle, 335u, 0, 0);
                    Unit.SendMessage(Handle, 334u, Pos, 0);
                    if ((byte)Style < (byte)TComboBoxStyle.csDropDownList)
                    {
                        // Editable styles keep the typed characters and append the rest of the
                        // match, then select the appended part: typing "re" against "Red" gives
                        // "red" with positions 2 to 3 selected.
                        Text = (AnItem + Elrevia.Delphi.System.Unit.Copy(Items.get_Strings(Pos), ((AnItem?.Length ?? 0) + 1), int.MaxValue));
                        Unit.SendMessage(Handle, 322u, 0, Elrevia.Vcl.Windows.Unit.MakeLParam((ushort)(AnItem?.Length ?? 0), (ushort)(Text?.Length ?? 0)));
                    }
                    else
                    {
                        // List styles select the match by index and keep AnItem as the filter for
                        // the next key.
                        ItemIndex = Pos;
                        FFilter = AnItem;
                    }
                    if (DoInvokeClickEvent)
                    {
                        Click();
                        Select();
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// csSimple is the only style without a fixed height; any change recreates the window
        /// because the style is part of the window style.
        /// </summary>
        protected internal virtual void SetStyle(TComboBoxStyle Value)
        {
            if (FStyle != Value)
            {
                FStyle = Value;
                if (Value == TComboBoxStyle.csSimple)
                    ControlStyle &= ~TControlStyle.csFixedHeight;
                else
                    ControlStyle |= TControlStyle.csFixedHeight;
                RecreateWnd();
            }
        }

        protected internal bool Sorted
        {
            get => FSorted;
            set => SetSorted(value);
        }

        protected internal TComboBoxStyle Style
        {
            get => FStyle;
            set => SetStyle(value);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal TDrawItemEvent get_OnDrawItem() => FOnDrawItem;
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal void set_OnDrawItem(TDrawItemEvent Value) => FOnDrawItem = Value;

        [BrowsableAttribute(false)]
        protected internal event TDrawItemEvent OnDrawItem
        {
            // Add replaces the stored handler, so only one handler is held at a time; remove
            // clears it only when the same handler is passed.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnDrawItem(value);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (get_OnDrawItem() == value)
                    set_OnDrawItem(null);
            }

        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal TMeasureItemEvent get_OnMeasureItem() => FOnMeasureItem;
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal void set_OnMeasureItem(TMeasureItemEvent Value) => FOnMeasureItem = Value;

        [BrowsableAttribute(false)]
        protected internal event TMeasureItemEvent OnMeasureItem
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnMeasureItem(value);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (get_OnMeasureItem() == value)
                    set_OnMeasureItem(null);
            }

        }

        protected internal override void WndProc(ref TMessage Message)
        {
            switch (Message.Msg)
            {
                case 48434:
                case 48435:
                case 48436:
                case 48437:
                case 48438:
                case 48439:
                case 48440:
                    // For editable styles without NewStyleControls, messages 48434 to 48440 are
                    // answered with the parent's brush handle; all other cases use the base
                    // handling.
                    if (!Elrevia.Vcl.Controls.Unit.NewStyleControls && (byte)Style < (byte)TComboBoxStyle.csDropDownList)
                        Message.Result = (int)Parent.Brush.Handle;
                    else
                        base.WndProc(ref Message);
                    break;

                default:
                    base.WndProc(ref Message);
                    break;
            }
        }

        protected internal override int GetItemCount() => FItems.Count;

        public TCustomComboBox(Component AOwner) : base(AOwner)
        {
            // FItems is created through GetItemsClass so a subclass's strings class is used, and
            // it gets a back reference to this combo box.
            FItems = GetItemsClass().__CreateInstance() as TCustomComboBoxStrings;
            (FItems as TCustomComboBoxStrings).ComboBox = this;
            // Defaults: items 16 pixels high, drop-down style, auto-completion on with a 500 ms
            // delay, no automatic close-up.
            FItemHeight = 16;
            FStyle = TComboBoxStyle.csDropDown;
            FLastTime = 0;
            FAutoComplete = true;
            FAutoCloseUp = false;
            FAutoCompleteDelay = 500;
        }

        public override void Dispose()
        {
            // Disposed_ makes the call run once; both the live items and any saved copy are freed
            // before the base class is disposed.
            if (!Disposed_)
            {
                FItems.Free();
                FSaveItems.Free();
                base.Dispose();
                Disposed_ = true;
            }
        }

        [BrowsableAttribute(false)]
        public int AutoCompleteDelay
        {
            get => FAutoCompleteDelay;
            set => FAutoCompleteDelay = value;
        }

        [BrowsableAttribute(false)]
        public bool AutoComplete
        {
            get => FAutoComplete;
            set => FAutoComplete = value;
        }

        [BrowsableAttribute(false)]
        public bool AutoCloseUp
        {
            get => FAutoCloseUp;
            set => FAutoCloseUp = value;
        }

        [BrowsableAttribute(false)]
        public bool AutoDropDown
        {
            get => FAutoDropDown;
            set => FAutoDropDown = value;
        }

        [BrowsableAttribute(false)]
        public TEditCharCase CharCase
        {
            get => FCharCase;
            set => SetCharCase(value);
        }

        [BrowsableAttribute(false)]
        public string SelText
        {
            get => GetSelText();
            [param: In]
            set => SetSelText(value);
        }

        /// <summary>
        /// Class object for TCustomComboBox: TheClass is created once in the static constructor,
        /// and __CreateInstance builds instances with an owner.
        /// </summary>
        [CLSCompliantAttribute(false)]
        [ComVisibleAttribute(false)]
        public new class Class : TCustomCombo.Class
        {
            public static new TCustomComboBox.Class TheClass;

            public Class() : base()
            {
                FInstanceTypeHandle = typeof(TCustomComboBox).TypeHandle;
                FClassParent = TCustomCombo.Class.TheClass;
            }

            static Class()
            {
                TheClass = new TCustomComboBox.Class();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomComboBox).TypeHandle);
            }

            public override object __CreateInstance(Component AOwner) => new TCustomComboBox(AOwner);
        }
        /// <summary>
        /// Runs Unit's static constructor first, so its style tables used by CreateParams and
        /// WMPaint are set up before any combo box uses them.
        /// </summary>
        static TCustomComboBox() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        
        /// <summary>
        /// Reads the edit selection into StartPos and EndPos; there is selected text only when the
        /// end lies past the start.
        /// </summary>
        private static bool HasSelectedText([In] TCustomComboBox Self, ref int StartPos, ref int EndPos)
        {
            Self.SendGetEditSel(ref StartPos, ref EndPos);
            return EndPos > StartPos;
        }

        private static void DeleteSelectedText([In] TCustomComboBox Self, [In] uint StartPos, [In] uint EndPos)
        {
            string s = Self.Text;
            // The 0-based start becomes a 1-based Delete position: "hello" with 1 to 3 selected
            // loses two characters and becomes "hlo", and the caret is put at 1.
            Elrevia.Delphi.System.Unit.Delete(ref s, (int)StartPos + 1, (int)EndPos - (int)StartPos);
            Unit.SendMessage(Self.Handle, 334u, -1, 0);
            Self.Text = s;
            Unit.SendMessage(Self.Handle, 322u, 0, Elrevia.Vcl.Windows.Unit.MakeLParam((ushort)StartPos, (ushort)StartPos));
        }
    }
}
