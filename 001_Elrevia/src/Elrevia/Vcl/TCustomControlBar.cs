/*
 * Lays out child controls as movable bands in rows, tracking each band with a TDockPos record in
 * FItems that holds its position, width, insets, row-break flag and, for controls spanning several
 * rows, a chain of sub-items. A band move runs through the mouse handlers: MouseDown picks a band
 * and records the grab offset, MouseMove rewrites its position and calls DoAlignControl to
 * relayout, and MouseUp commits positions through StickControls and raises the end event.
 * UpdateItems reconciles FItems with the current child list, re-docking new or changed controls
 * through DockControl in top-then-left order. Removing a child undocks it via ControlListChange.
 * The background is tiled with an optional picture or filled with the colour, and event hooks let
 * handlers veto, size and paint bands.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.ExtCtrls")]
    public partial class TCustomControlBar : TCustomControl
    {
        internal bool FAligning;
        internal bool FAutoDrag;
        internal bool FAutoDock;
        /// <summary>
        /// Set by UnDockControl to the control whose item was just removed; MouseDown and MouseUp
        /// compare it with the band being moved and clear it instead of calling StickControls when
        /// they match.
        /// </summary>
        internal TControl FDockingControl;
        /// <summary>
        /// The band currently being moved with the mouse, or null; also consulted by the design hit
        /// test and by UpdateItems to choose where a re-docked control goes.
        /// </summary>
        internal TControl FDragControl;
        /// <summary>
        /// Difference between the band's TempPos and the mouse point at MouseDown, added to every
        /// later mouse point so the band keeps its grab point under the cursor.
        /// </summary>
        internal TPoint FDragOffset;
        /// <summary>
        /// True while WMEraseBkgnd tiles the picture; PictureChanged and DoPaletteChange use it to
        /// act synchronously instead of scheduling more painting.
        /// </summary>
        internal bool FDrawing;
        /// <summary>
        /// When true, GetSiteInfo refuses every dock request.
        /// </summary>
        internal bool FFloating;
        /// <summary>
        /// Holds the TDockPos records, both root items and the sub-items of multi-row controls; the
        /// bar frees them in Dispose and ClearItems.
        /// </summary>
        internal TList FItems;
        internal TPicture FPicture;
        /// <summary>
        /// Row height in pixels used by InsertDockPos when RowSnap is on and to step down between
        /// the rows of a multi-row control.
        /// </summary>
        internal TRowSize FRowSize;
        internal bool FRowSnap;
        internal TBandDragEvent FOnBandDrag;
        internal TBandInfoEvent FOnBandInfo;
        internal TBandMoveEvent FOnBandMove;
        internal TBandPaintEvent FOnBandPaint;
        internal TBeginBandMoveEvent FOnBeginBandMove;
        internal TEndBandMoveEvent FOnEndBandMove;
        internal TNotifyEvent FOnPaint;
        [CLSCompliant(false)] [ComVisible(false)]
        public class _TCustomControlBar : TCustomControl.oj
        {
            public static _TCustomControlBar Instance;
            public _TCustomControlBar()
            {
                base.FInstanceTypeHandle = typeof(TCustomControlBar).TypeHandle;
                base.FClassParent = TCustomControl.oj.boz;
            }
            /// <summary>
            /// Creates the single Instance and forces TCustomControlBar's own static constructor to
            /// run, so the control's unit state exists before the first instance is built.
            /// </summary>
            static _TCustomControlBar()
            {
                Instance = new _TCustomControlBar();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomControlBar).TypeHandle);
            }
            /// <summary>
            /// Builds a new TCustomControlBar for the given owner and returns it as an object.
            /// </summary>
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                object Instance = new TCustomControlBar(AOwner);
                return Instance;
            }
        }
        
        /// <summary>
        /// Runs one alignment pass over the client rectangle with alignment disabled around it, so
        /// the pass is not re-entered; it is skipped when there is no window handle or the bar is
        /// being destroyed.
        /// </summary>
        internal void DoAlignControl(TControl AControl)
        {
            if (HandleAllocated() && (TComponentHelper.get_ComponentState(this) & TComponentState.csDestroying) == 0)
            {
                this.DisableAlign();
                try
                {
                    TRect ClientArea = ((TWinControl)this).GetClientRect();
                    this.AlignControls(AControl, ref ClientArea);
                }
                finally
                {
                    // The pending-alignment flag is cleared in the finally block, before alignment
                    // is re-enabled, so it is not left set even if AlignControls throws.
                    this.ControlState = this.ControlState & ~TControlState.csAlignmentNeeded;
                    this.EnableAlign();
                }
            }
        }
        
        /// <summary>
        /// Returns the root item (one with no Parent) for a control, or null; sub-items of
        /// multi-row controls never match, so callers always get the first row's record.
        /// </summary>
        internal TDockPos FindPos(TControl AControl)
        {
            int Count = FItems.Count;
            for (int I = 0; I < Count; I++)
            {
                TDockPos DockPos = FItems[I] as TDockPos;
                if (DockPos.Parent == null && object.Equals((object)DockPos.Control, (object)AControl))
                {
                    return FItems[I] as TDockPos;
                }
            }
            return null;
        }
        
        /// <summary>
        /// OnChange handler of FPicture: while tiling is in progress a realized palette change
        /// forces an immediate Update, and otherwise the whole bar is invalidated.
        /// </summary>
        internal void PictureChanged(object Sender)
        {
            if ((object)Picture.Graphic != null && DoPaletteChange() && FDrawing)
            {
                ((TWinControl)this).Update();
            }
            // Skipped during drawing so that painting the picture does not queue another repaint
            // of itself.
            if (!FDrawing)
            {
                ((TWinControl)this).Invalidate();
            }
        }
        
        /// <summary>
        /// Assigns into the existing FPicture object rather than replacing it, so the OnChange hook
        /// set in the constructor stays attached.
        /// </summary>
        internal void SetPicture(TPicture Value)
        {
            FPicture.Assign(Value);
        }
        
        /// <summary>
        /// Only stores the new size; no layout pass is started here, so the new value takes effect
        /// when bands are next docked.
        /// </summary>
        internal void SetRowSize(TRowSize Value)
        {
            if (Value != RowSize)
            {
                FRowSize = Value;
            }
        }
        
        internal void SetRowSnap(bool Value)
        {
            if (Value != RowSnap)
            {
                FRowSnap = Value;
            }
        }
        
        /// <summary>
        /// Removes a control's item and records the control in FDockingControl for the mouse
        /// handlers.
        /// </summary>
        internal void UnDockControl(TControl AControl)
        {
            FDockingControl = AControl;
            int Count = FItems.Count;
            for (int I = 0; I < Count; I++)
            {
                TDockPos DockPos = FItems[I] as TDockPos;
                if (object.Equals((object)DockPos.Control, (object)AControl))
                {
                    // If the removed item started a row and is not the last item, the next item
                    // inherits the row break, so it does not merge into the previous row.
                    if (DockPos.Break && I < (FItems.Count - 1))
                    {
                        (FItems[I + 1] as TDockPos).Break = true;
                    }
                    Elrevia.Vcl.Units.ExtCtrls.FreeDockPos(FItems, DockPos);
                    break;
                }
            }
        }
        
        /// <summary>
        /// Rebuilds the docking list from the current child controls and returns true only when
        /// AControl had no item yet. Visibility is refreshed for every found item; AControl's item
        /// and its sub-items are freed after their breaks, indices and vertical inset sums are
        /// saved in parallel arrays, and it is re-docked last at NewControlRect. Controls without
        /// an item are sorted and docked first.
        /// </summary>
        internal bool UpdateItems(TControl AControl)
        {
            bool Result = false;
            TRect NewControlRect = default(TRect);
            bool[] BreakList = null;
            int[] IndexList = null;
            int[] SizeList = null;
            // Set when a row break had to be pushed onto the item after AControl; passed to every
            // DockControl call below.
            bool TempPriorBreak = false;
            TList List = new TList();
            try
            {
                List.Capacity = ControlCount;
                int DockPosIndex = -1;
                bool VisibleChanged = false;
                int ControlTotal = ControlCount;
                for (int J = 0; J < ControlTotal; J++)
                {
                    TControl TempControl = get_Controls(J);
                    // At design time every child counts as visible, hidden ones included.
                    bool NewVisible = (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0 || TempControl.Visible;
                    bool Found = false;
                    int I = 0;
                    int ItemCount = FItems.Count;
                    while (I < ItemCount)
                    {
                        TDockPos ItemPos = FItems[I] as TDockPos;
                        if (ItemPos.Parent == null && object.Equals((object)ItemPos.Control, (object)TempControl))
                        {
                            VisibleChanged = VisibleChanged || (ItemPos.Visible != NewVisible);
                            ItemPos.Visible = NewVisible;
                            Found = true;
                            break;
                        }
                        I++;
                    }
                    // At design time a call with no AControl discards each found item, so the else
                    // branch below re-docks every child from its current bounds.
                    if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0 && Found && (object)AControl == null)
                    {
                        Found = false;
                        Elrevia.Vcl.Units.ExtCtrls.FreeDockPos(FItems, FItems[I] as TDockPos);
                    }
                    if (Found && object.Equals((object)TempControl, (object)AControl))
                    {
                        DockPosIndex = I;
                        TDockPos Pos = FItems[I] as TDockPos;
                        // Size entries hold top plus bottom insets; IndexList and BreakList get
                        // entries in the same order, one per row of the control.
                        AppendInt(ref SizeList, Pos.Insets.Top + Pos.Insets.Bottom);
                        if ((object)FDragControl != null)
                        {
                            // While a band is being dragged the new rectangle comes from the item
                            // itself: Pos (10,0), insets left 11, top 2, right 2, Width 100 and
                            // control Height 22 give Rect(21,2,108,24).
                            NewControlRect = Elrevia.Vcl.Units.Types.Rect(Pos.Pos.X + Pos.Insets.Left, Pos.Pos.Y + Pos.Insets.Top, Pos.Pos.X + Pos.Width - Pos.Insets.Right, Pos.Pos.Y + Pos.Insets.Top + Pos.Control.Height);
                        }
                        else
                        {
                            NewControlRect = Pos.Control.BoundsRect;
                        }
                        bool ControlBreak = Pos.Break;
                        // Freeing an item that starts a row would make the next item join the
                        // previous row, so the next item gets a break marked temporary with
                        // TempBreak.
                        if (ControlBreak && (I + 1) < FItems.Count)
                        {
                            TDockPos NextDockPos = FItems[I + 1] as TDockPos;
                            if (!NextDockPos.Break)
                            {
                                NextDockPos.Break = true;
                                NextDockPos.TempBreak = true;
                                TempPriorBreak = true;
                            }
                        }
                        AppendBool(ref BreakList, ControlBreak);
                        AppendInt(ref IndexList, I);
                        TDockPos SubPos = Pos.SubItem;
                        while (SubPos != null)
                        {
                            AppendBool(ref BreakList, SubPos.Break);
                            int PosIndex = FItems.IndexOf(SubPos);
                            AppendInt(ref IndexList, PosIndex);
                            AppendInt(ref SizeList, SubPos.Insets.Top + SubPos.Insets.Bottom);
                            // Each sub-item that starts a row passes its break to the item that
                            // follows it, for the same reason as above.
                            if (SubPos.Break && PosIndex + 1 < FItems.Count)
                            {
                                TDockPos NextPos = FItems[PosIndex + 1] as TDockPos;
                                if (!NextPos.Break)
                                {
                                    NextPos.Break = true;
                                }
                            }
                            SubPos = SubPos.SubItem;
                        }
                        Elrevia.Vcl.Units.ExtCtrls.FreeDockPos(FItems, Pos);
                    }
                    else if (!Found)
                    {
                        if (object.Equals((object)TempControl, (object)AControl))
                        {
                            Result = true;
                        }
                        // Controls without an item are queued in top-then-left order so they dock
                        // in reading order.
                        InsertControlSorted(ref List, TempControl);
                    }
                }
                int ListCount = List.Count;
                for (int I = 0; I < ListCount; I++)
                {
                    TRect ControlRect = (List[I] as TControl).BoundsRect;
                    DockControl(List[I] as TControl, ControlRect, ref BreakList, ref IndexList, ref SizeList, null, TempPriorBreak, Elrevia.Vcl.Units.ExtCtrls.DefaultInsets, -1, -1, false);
                }
                if (DockPosIndex >= 0)
                {
                    // AControl is docked after all new controls, and only when its old item was
                    // found and freed; the final true argument is passed for this call alone.
                    DockControl(AControl, NewControlRect, ref BreakList, ref IndexList, ref SizeList, null, TempPriorBreak, Elrevia.Vcl.Units.ExtCtrls.DefaultInsets, -1, -1, true);
                }
                if (VisibleChanged)
                {
                    ((TWinControl)this).Invalidate();
                }
            }
            finally
            {
                List.Free();
            }
            return Result;
        }
        
        [MessageMethod(0xB01C)]
        public virtual void CMDesignHitTest(ref TWMMouse Message)
        {
            // Result is 1 while a band is being dragged or when the point lies on a band, and 0
            // otherwise.
            Message.Result = ((object)FDragControl == null && (object)HitTest(Message.XPos, Message.YPos) == null) ? 0 : 1;
        }
        
        [MessageMethod(0xBD00)]
        public virtual void CNKeyDown(ref TWMKey Message)
        {
            base.CNKeyDown(ref Message);
            // Only reacts at run time with AutoDrag on while a band is being moved; the pressed
            // key's code is compared with 17.
            if (Message.CharCode == 17 && (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0 && AutoDrag && (object)FDragControl != null)
            {
                TDockPos Pos = FindPos(FDragControl);
                if (Pos != null && (object)Pos.Control != null)
                {
                    TPoint Pt;
                    Elrevia.Vcl.Units.Windows.GetCursorPos(out Pt);
                    TPoint[] Points = new TPoint[1];
                    Points[0] = Pt;
                    // The cursor point is copied into a one-element array and that array is mapped
                    // into the bar's client coordinates.
                    Elrevia.Vcl.Units.Windows.MapWindowPoints(0u, Handle, Points, 1u);
                    DragControl(Pos.Control, Pt.X, Pt.Y, true);
                }
            }
        }
        
        [MessageMethod(0x0014)]
        public virtual void WMEraseBkgnd(ref TWMEraseBkgnd Message)
        {
            // When the message carries a device context, the canvas draws on it and releases it in
            // both branches below.
            if (Message.DC != 0u)
            {
                Canvas.Handle = Message.DC;
            }
            if ((object)Picture.Graphic != null)
            {
                try
                {
                    TRect InvalidRect = ClientRect;
                    bool OldDrawing = FDrawing;
                    FDrawing = true;
                    try
                    {
                        // Tiles start at the origin and run one step past the integer quotient so
                        // a partial tile covers the right and bottom edges: a 250-pixel wide
                        // client with a 100-pixel picture gives Columns 2 and tiles at 0, 100 and
                        // 200.
                        int Columns = (InvalidRect.Right - InvalidRect.Left) / Picture.Width;
                        for (int I = 0; I <= Columns; I++)
                        {
                            int Rows = (InvalidRect.Bottom - InvalidRect.Top) / Picture.Height;
                            for (int J = 0; J <= Rows; J++)
                            {
                                Canvas.Draw(I * Picture.Width, J * Picture.Height, Picture.Graphic);
                            }
                        }
                    }
                    finally
                    {
                        FDrawing = OldDrawing;
                    }
                }
                finally
                {
                    if (Message.DC != 0u)
                    {
                        Canvas.Handle = 0u;
                    }
                    // Result 1 is set in the finally block, so the message counts as handled even
                    // if drawing throws.
                    Message.Result = 1;
                }
            }
            else
            {
                // Without a picture the client area is filled with the bar's colour before the
                // inherited handler runs.
                Canvas.Brush.Color = Color;
                Canvas.Brush.Style = TBrushStyle.bsSolid;
                Canvas.FillRect(ClientRect);
                if (Message.DC != 0u)
                {
                    Canvas.Handle = 0u;
                }
                base.WMEraseBkgnd(ref Message);
            }
        }
        
        [MessageMethod(0xB034)]
        public virtual void CMInvalidate(ref TMessage Message)
        {
            // With WParam 0 each child is invalidated too before the inherited handling.
            if (Message.WParam == 0)
            {
                int Count = ControlCount;
                for (int I = 0; I < Count; I++)
                {
                    get_Controls(I).Invalidate();
                }
            }
            base.CMInvalidate(ref Message);
        }
        
        /// <summary>
        /// On removal of a child, the drag reference is dropped if it pointed there, the child's
        /// item is freed, the bar resizes when AutoSize is on and everything repaints.
        /// </summary>
        protected internal override void ControlListChange(bool Inserting, TControl Child)
        {
            base.ControlListChange(Inserting, Child);
            if (!Inserting)
            {
                if (object.Equals((object)Child, (object)FDragControl))
                {
                    FDragControl = null;
                }
                UnDockControl(Child);
                if (AutoSize)
                {
                    ((TWinControl)this).AdjustSize();
                }
                ((TWinControl)this).Invalidate();
            }
        }
        
        /// <summary>
        /// Always returns true; a size is only computed with a window handle and, at design time,
        /// only when there are children. Left or right alignment sizes the width, any other
        /// alignment sizes the height.
        /// </summary>
        protected internal override bool CanAutoSize(ref int NewWidth, ref int NewHeight)
        {
            bool Result = true;
            if (HandleAllocated())
            {
                if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0 || ControlCount > 0)
                {
                    TAlign CurrentAlign = Align;
                    if (CurrentAlign == TAlign.alLeft || CurrentAlign == TAlign.alRight)
                    {
                        NewWidth = 0;
                        int Count = FItems.Count;
                        for (int I = 0; I < Count; I++)
                        {
                            TDockPos CurPos = FItems[I] as TDockPos;
                            if (CurPos.Parent == null)
                            {
                                if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0 || CurPos.Control.Visible)
                                {
                                    // Width needed is the rightmost root band's TempPos.X plus
                                    // control width plus horizontal insets, over visible bands
                                    // only.
                                    if (CurPos.TempPos.X + CurPos.Control.Width + CurPos.Insets.Left + CurPos.Insets.Right > NewWidth)
                                    {
                                        NewWidth = CurPos.TempPos.X + CurPos.Control.Width + CurPos.Insets.Left + CurPos.Insets.Right;
                                    }
                                }
                            }
                        }
                        // Adds the non-client border so the result is an outer width rather than a
                        // client width.
                        NewWidth = NewWidth + (this.Width - this.ClientWidth);
                    }
                    else
                    {
                        NewHeight = 0;
                        int Count = FItems.Count;
                        for (int I = 0; I < Count; I++)
                        {
                            TDockPos CurPos = FItems[I] as TDockPos;
                            if (CurPos.Parent == null)
                            {
                                if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0 || CurPos.Control.Visible)
                                {
                                    // Example: TempPos.Y 30, control Height 22 and insets 2 and 2
                                    // give 56; with a 4-pixel border the new height is 60.
                                    if (CurPos.TempPos.Y + CurPos.Control.Height + CurPos.Insets.Top + CurPos.Insets.Bottom > NewHeight)
                                    {
                                        NewHeight = CurPos.TempPos.Y + CurPos.Control.Height + CurPos.Insets.Top + CurPos.Insets.Bottom;
                                    }
                                }
                            }
                        }
                        NewHeight = NewHeight + (Height - ClientHeight);
                    }
                }
            }
            return Result;
        }
        
        protected internal override void CreateParams(ref TCreateParams Params)
        {
            base.CreateParams(ref Params);
            unsafe
            {
                fixed (TWndClassInfo* WindowClass = &Params.WindowClass)
                {
                    // Clears the two lowest bits of the window-class style set by the base class
                    // and keeps all other bits.
                    WindowClass->style = WindowClass->style & 0xFFFFFFFC;
                }
            }
        }
        
        protected internal virtual void DoBandMove(TControl Control, ref TRect ARect)
        {
            if (FOnBandMove != null)
            {
                FOnBandMove(this, Control, ref ARect);
            }
        }
        
        protected internal virtual void DoBandPaint(TControl Control, TCanvas Canvas, ref TRect ARect, ref TBandPaintOptions Options)
        {
            if (FOnBandPaint != null)
            {
                FOnBandPaint(this, Control, Canvas, ref ARect, ref Options);
            }
        }
        
        /// <summary>
        /// Starts with true; a handler can set the flag to false, and MouseDown then does not begin
        /// the move.
        /// </summary>
        protected internal virtual bool DoBeginBandMove(TControl Control)
        {
            bool Result = true;
            if (FOnBeginBandMove != null)
            {
                FOnBeginBandMove(this, Control, ref Result);
            }
            return Result;
        }
        
        protected internal virtual void DoEndBandMove(TControl Control)
        {
            if (FOnEndBandMove != null)
            {
                FOnEndBandMove(this, Control);
            }
        }
        
        /// <summary>
        /// At run time, a floating control that is accepted as it enters the bar ends its drag and
        /// becomes the moved band, and a message is posted to the bar's own window carrying the
        /// control's position.
        /// </summary>
        protected internal override void DockOver(TDragDockObject Source, int X, int Y, TDragState State, ref bool Accept)
        {
            base.DockOver(Source, X, Y, State, ref Accept);
            if (AutoDrag)
            {
                if (Accept && State == TDragState.dsDragEnter && AutoDock && Source.Control.Floating)
                {
                    FDragControl = Source.Control;
                    FDragControl.EndDrag(true);
                    // Packs Left into the low 16 bits and Top into the high 16 bits: Left 30 and
                    // Top 5 give 327710.
                    int Position = (ushort)FDragControl.Left | ((ushort)FDragControl.Top << 16);
                    Elrevia.Vcl.Units.Windows.PostMessage(Handle, 0x0201u, 1, Position);
                }
            }
        }
        
        /// <summary>
        /// Returns true only when a modified palette was passed on to an active parent form with a
        /// handle. The message is sent synchronously while drawing and posted otherwise; a graphic
        /// with no palette handle just has its modified flag cleared.
        /// </summary>
        protected internal bool DoPaletteChange()
        {
            bool Result = false;
            TGraphic Graphic;
            TCustomForm ParentForm;
            Graphic = Picture.Graphic;
            if (Visible && (TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0 && Graphic?.PaletteModified == true)
            {
                if (Graphic.Palette == 0u)
                {
                    Graphic.PaletteModified = false;
                }
                else
                {
                    ParentForm = Elrevia.Vcl.Units.Forms.GetParentForm(this, true);
                    if (ParentForm?.Active == true && ParentForm.HandleAllocated())
                    {
                        if (FDrawing)
                        {
                            ParentForm.Perform(0x030Fu, 0, 0);
                        }
                        else
                        {
                            Elrevia.Vcl.Units.Windows.PostMessage(ParentForm.Handle, 0x030Fu, 0, 0);
                        }
                        Result = true;
                        Graphic.PaletteModified = false;
                    }
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Asks the OnBandDrag handler, which may veto, and then starts an immediate drag of the
        /// control; returns whether the drag started. The X, Y and KeepCapture parameters are not
        /// read here.
        /// </summary>
        protected internal virtual bool DragControl(TControl AControl, int X, int Y, bool KeepCapture = false)
        {
            bool Result = true;
            if ((object)AControl != null && FOnBandDrag != null)
            {
                FOnBandDrag(this, AControl, ref Result);
            }
            if (Result)
            {
                AControl.BeginDrag(true, -1);
            }
            return Result;
        }
        
        /// <summary>
        /// A RowCount of 0 is raised to 1 before the handler sees it, so every control occupies at
        /// least one row unless the handler changes it.
        /// </summary>
        protected internal virtual void GetControlInfo(TControl AControl, ref TRect Insets, ref int PreferredSize, ref int RowCount)
        {
            if (RowCount == 0)
            {
                RowCount = 1;
            }
            if (FOnBandInfo != null)
            {
                FOnBandInfo(this, AControl, ref Insets, ref PreferredSize, ref RowCount);
            }
        }
        
        [return: HPALETTE]
        protected internal override uint GetPalette()
        {
            uint Result = 0u;
            if ((object)FPicture.Graphic != null)
            {
                Result = FPicture.Graphic.Palette;
            }
            return Result;
        }
        
        protected internal override void GetSiteInfo(TControl Client, ref TRect InfluenceRect, TPoint MousePos, ref bool CanDock)
        {
            base.GetSiteInfo(Client, ref InfluenceRect, MousePos, ref CanDock);
            // Equivalent to CanDock && !FFloating: the base decision stands unless the bar is
            // floating.
            CanDock = !(!CanDock || FFloating);
        }
        
        /// <summary>
        /// Maps a client point to the control of the band under it, or null.
        /// </summary>
        protected internal TControl HitTest(int X, int Y)
        {
            TDockPos DockPos = HitTest2(X, Y) as TDockPos;
            TControl Result;
            if (DockPos != null)
            {
                Result = DockPos.Control;
            }
            else
            {
                Result = null;
            }
            return Result;
        }
        
        /// <summary>
        /// Acts only when the mouse was captured. A band already being moved takes priority over
        /// the one under the cursor.
        /// </summary>
        protected internal override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            base.MouseDown(Button, Shift, X, Y);
            if (MouseCapture)
            {
                TDockPos DockPos;
                if ((object)FDragControl != null)
                {
                    DockPos = FindPos(FDragControl);
                }
                else
                {
                    DockPos = HitTest2(X, Y) as TDockPos;
                }
                if (DockPos != null)
                {
                    // A run-time double click with AutoDrag on tries DragControl first, and only
                    // if that is refused does a band move start; short-circuiting means
                    // DragControl is called only in that case.
                    if ((Shift & TShiftState.ssDouble) == 0 || !AutoDrag || (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0 || !DragControl(DockPos.Control, X, Y, false))
                    {
                        if (DoBeginBandMove(DockPos.Control))
                        {
                            FDragControl = DockPos.Control;
                            if (object.Equals((object)FDockingControl, (object)FDragControl))
                            {
                                FDockingControl = null;
                            }
                            else
                            {
                                // When the band was not just undocked, positions are committed
                                // first so the move starts from settled items.
                                StickControls();
                            }
                            // Example: TempPos (40,10) and click at (55,18) give offset (-15,-8);
                            // a later move to (70,30) then places the band at (55,22).
                            FDragOffset = Elrevia.Vcl.Units.Types.Point(DockPos.TempPos.X - X, DockPos.TempPos.Y - Y);
                        }
                    }
                }
            }
        }
        
        protected internal override void MouseMove(TShiftState Shift, int X, int Y)
        {
            base.MouseMove(Shift, X, Y);
            if (MouseCapture && (object)FDragControl != null)
            {
                TDockPos DockPos = FindPos(FDragControl);
                if (DockPos != null)
                {
                    DockPos.Pos.X = X + FDragOffset.X;
                    DockPos.Pos.Y = Y + FDragOffset.Y;
                    DockPos.TempPos = DockPos.Pos;
                    // TempWidth is the control width plus left and right insets, matching what
                    // StickControls writes to Width.
                    DockPos.TempWidth = DockPos.Control.Width + DockPos.Insets.Left + DockPos.Insets.Right;
                    if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0 && AutoDrag)
                    {
                        // A band carried more than its own height outside the client area is
                        // handed to DragControl, and if that accepts, no relayout is done; with
                        // height 22 and ClientWidth 300, X above 322 qualifies.
                        int Space = DockPos.Control.Height;
                        if ((DockPos.Pos.X < -Space || DockPos.Pos.Y < -Space || DockPos.Pos.X > ClientWidth + Space || DockPos.Pos.Y > ClientHeight + Space) && DragControl(DockPos.Control, X, Y, true))
                        {
                            return;
                        }
                    }
                    DoAlignControl(DockPos.Control);
                }
            }
        }
        
        protected internal override void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            // FDragControl is cleared before StickControls and the end event, so handlers see no
            // move in progress.
            if ((object)FDragControl != null)
            {
                TControl Control = FDragControl;
                FDragControl = null;
                if (object.Equals((object)FDockingControl, (object)Control))
                {
                    FDockingControl = null;
                }
                else
                {
                    StickControls();
                }
                DoEndBandMove(Control);
            }
            base.MouseUp(Button, Shift, X, Y);
        }
        
        /// <summary>
        /// The band handler starts with both frame and grabber enabled and may clear either option
        /// or change the rectangle.
        /// </summary>
        protected internal virtual void PaintControlFrame(TCanvas Canvas, TControl AControl, ref TRect ARect)
        {
            ii Frame = default(ii);
            Frame.Canvas = Canvas;
            TBandPaintOptions Options = TBandPaintOptions.bpoGrabber | TBandPaintOptions.bpoFrame;
            DoBandPaint(AControl, Frame.Canvas, ref ARect, ref Options);
            if ((Options & TBandPaintOptions.bpoFrame) != 0)
            {
                Elrevia.Vcl.Units.Windows.DrawEdge(Frame.Canvas.Handle, ref ARect, 4u, 15u);
            }
            if ((Options & TBandPaintOptions.bpoGrabber) != 0)
            {
                // The grabber is a 2-pixel wide strip inset from the band: ARect (0,0,200,26)
                // gives (3,2,5,23).
                Frame.R = Elrevia.Vcl.Units.Types.Rect(ARect.Left + 3, ARect.Top + 2, (ARect.Left + 3) + 2, ARect.Bottom - 3);
                DrawGrabber(ref Frame);
            }
        }
        
        /// <summary>
        /// Sets defaults: 100 by 50, auto drag and auto dock on, 26-pixel snapped rows, tiled
        /// bevel, double buffering and docking enabled.
        /// </summary>
        public TCustomControlBar(System.ComponentModel.Component AOwner) : base(AOwner)
        {
            ControlStyle = TControlStyle.csAcceptsControls | TControlStyle.csCaptureMouse | TControlStyle.csClickEvents | TControlStyle.csOpaque | TControlStyle.csDoubleClicks | TControlStyle.csParentBackground;
            Width = 100;
            Height = 50;
            FAutoDrag = true;
            FAutoDock = true;
            FItems = new TList();
            FPicture = new TPicture();
            FPicture.set_OnChange(new TNotifyEvent(PictureChanged));
            FRowSize = (TRowSize)26u;
            FRowSnap = true;
            BevelKind = TBevelKind.bkTile;
            DoubleBuffered = true;
            DockSite = true;
        }
        
        /// <summary>
        /// Frees every item, then the list and picture, before the base cleanup; Disposed_ makes
        /// later calls do nothing.
        /// </summary>
        public override void Dispose()
        {
            if (!Disposed_)
            {
                int Count = FItems.Count;
                for (int J = 0; J < Count; J++)
                {
                    if (FItems[J] != null)
                    {
                        (FItems[J] as TDockPos).Free();
                    }
                }
                FItems.Free();
                FPicture.Free();
                base.Dispose();
                Disposed_ = true;
            }
        }
        
        /// <summary>
        /// Has an empty body, so a flip request leaves the bands where they are.
        /// </summary>
        public override void FlipChildren(bool AllLevels)
        {
        }
        
        /// <summary>
        /// Commits each item's layout from its control. A sub-item is placed directly below its
        /// parent, so parent (10,20) with height 26 puts it at (10,46); a root item takes its
        /// control's top-left minus insets. Width becomes control width plus horizontal insets, and
        /// Break takes TempBreak's value.
        /// </summary>
        public virtual void StickControls()
        {
            int Count = FItems.Count;
            for (int I = 0; I < Count; I++)
            {
                if (FItems[I] != null)
                {
                    TDockPos Pos = FItems[I] as TDockPos;
                    if (Pos.Parent != null)
                    {
                        Pos.Pos = Elrevia.Vcl.Units.Types.Point(Pos.Parent.Pos.X, Pos.Parent.Pos.Y + Pos.Parent.Height);
                    }
                    else
                    {
                        Pos.Pos = Pos.Control.BoundsRect.TopLeft;
                        Pos.Pos.X -= Pos.Insets.Left;
                        Pos.Pos.Y -= Pos.Insets.Top;
                    }
                    Pos.Width = (Pos.Control.Width + Pos.Insets.Left) + Pos.Insets.Right;
                    Pos.Break = Pos.TempBreak;
                }
            }
        }
        
        [Browsable(false)]
        public TPicture Picture
        {
            get
            {
                return FPicture;
            }
            set
            {
                SetPicture(value);
            }
        }
        
        protected internal bool AutoDock
        {
            get
            {
                return FAutoDock;
            }
            set
            {
                FAutoDock = value;
            }
        }
        
        protected internal bool AutoDrag
        {
            get
            {
                return FAutoDrag;
            }
            set
            {
                FAutoDrag = value;
            }
        }
        
        protected internal new bool AutoSize
        {
            get
            {
                return base.AutoSize;
            }
            set
            {
                base.AutoSize = value;
            }
        }
        
        protected internal new TBevelKind BevelKind
        {
            get
            {
                return base.BevelKind;
            }
            set
            {
                base.BevelKind = value;
            }
        }
        
        protected internal new bool DockSite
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
        
        protected internal TRowSize RowSize
        {
            get
            {
                return FRowSize;
            }
            set
            {
                SetRowSize(value);
            }
        }
        
        protected internal bool RowSnap
        {
            get
            {
                return FRowSnap;
            }
            set
            {
                SetRowSnap(value);
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal TBandDragEvent get_OnBandDrag()
        {
            return FOnBandDrag;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal void set_OnBandDrag(TBandDragEvent Value)
        {
            FOnBandDrag = Value;
        }
        
        /// <summary>
        /// Holds one handler rather than a list: adding replaces it, and removing clears it only
        /// when the same delegate is given. DragControl invokes it and skips the drag when the
        /// handler returns false.
        /// </summary>
        [Browsable(false)]
        protected internal event TBandDragEvent OnBandDrag
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnBandDrag(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if ((object)get_OnBandDrag() == (object)value)
                {
                    set_OnBandDrag(null);
                }
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal TBandInfoEvent get_OnBandInfo()
        {
            return FOnBandInfo;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal void set_OnBandInfo(TBandInfoEvent Value)
        {
            FOnBandInfo = Value;
        }
        
        /// <summary>
        /// Single-handler slot invoked from GetControlInfo, where a handler may adjust insets,
        /// preferred size and row count.
        /// </summary>
        [Browsable(false)]
        protected internal event TBandInfoEvent OnBandInfo
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnBandInfo(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if ((object)get_OnBandInfo() == (object)value)
                {
                    set_OnBandInfo(null);
                }
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal TBandMoveEvent get_OnBandMove()
        {
            return FOnBandMove;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal void set_OnBandMove(TBandMoveEvent Value)
        {
            FOnBandMove = Value;
        }
        
        /// <summary>
        /// Single-handler slot invoked from DoBandMove, where the handler can change the band
        /// rectangle by reference.
        /// </summary>
        [Browsable(false)]
        protected internal event TBandMoveEvent OnBandMove
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnBandMove(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if ((object)get_OnBandMove() == (object)value)
                {
                    set_OnBandMove(null);
                }
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal TBandPaintEvent get_OnBandPaint()
        {
            return FOnBandPaint;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal void set_OnBandPaint(TBandPaintEvent Value)
        {
            FOnBandPaint = Value;
        }
        
        /// <summary>
        /// Single-handler slot invoked from PaintControlFrame with the band rectangle and the paint
        /// options.
        /// </summary>
        [Browsable(false)]
        protected internal event TBandPaintEvent OnBandPaint
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnBandPaint(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if ((object)get_OnBandPaint() == (object)value)
                {
                    set_OnBandPaint(null);
                }
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal TBeginBandMoveEvent get_OnBeginBandMove()
        {
            return FOnBeginBandMove;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal void set_OnBeginBandMove(TBeginBandMoveEvent Value)
        {
            FOnBeginBandMove = Value;
        }
        
        /// <summary>
        /// Single-handler slot consulted by MouseDown through DoBeginBandMove; setting the flag to
        /// false stops the move.
        /// </summary>
        [Browsable(false)]
        protected internal event TBeginBandMoveEvent OnBeginBandMove
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnBeginBandMove(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if ((object)get_OnBeginBandMove() == (object)value)
                {
                    set_OnBeginBandMove(null);
                }
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal TEndBandMoveEvent get_OnEndBandMove()
        {
            return FOnEndBandMove;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal void set_OnEndBandMove(TEndBandMoveEvent Value)
        {
            FOnEndBandMove = Value;
        }
        
        /// <summary>
        /// Single-handler slot raised by MouseUp through DoEndBandMove after the moved band's
        /// positions are committed.
        /// </summary>
        [Browsable(false)]
        protected internal event TEndBandMoveEvent OnEndBandMove
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnEndBandMove(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if ((object)get_OnEndBandMove() == (object)value)
                {
                    set_OnEndBandMove(null);
                }
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal TNotifyEvent get_OnPaint()
        {
            return FOnPaint;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal void set_OnPaint(TNotifyEvent Value)
        {
            FOnPaint = Value;
        }
        
        /// <summary>
        /// Single-handler slot stored in FOnPaint, with the same replace-on-add rule as the other
        /// events.
        /// </summary>
        [Browsable(false)]
        protected internal event TNotifyEvent OnPaint
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnPaint(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if ((object)get_OnPaint() == (object)value)
                {
                    set_OnPaint(null);
                }
            }
        }
        
        /// <summary>
        /// When a sub-item's X or width differs from its parent's temporary values, copies them up
        /// the whole parent chain and returns true; d.Redo ends up holding the topmost ancestor
        /// changed.
        /// </summary>
        private static bool UpdateParentPositions(ref ih d, TDockPos DockPos, TPoint Pos, int Width)
        {
            if (DockPos.Parent != null)
            {
                if (Pos.X != DockPos.Parent.TempPos.X || Width != DockPos.Parent.TempWidth)
                {
                    DockPos = DockPos.Parent;
                    do
                    {
                        DockPos.TempPos.X = Pos.X;
                        DockPos.TempWidth = Width;
                        d.Redo = DockPos;
                        DockPos = DockPos.Parent;
                    }
                    while (DockPos != null);
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Inserts before the first item that is lower, or on the same top but further left: with A
        /// at (top 0, left 50) queued, B at (top 0, left 10) goes before it. Ties on both go after
        /// existing items.
        /// </summary>
        private static void InsertControlSorted(ref TList List, TControl Control)
        {
            int Count = List.Count;
            for (int I = 0; I < Count; I++)
            {
                TControl Item = List[I] as TControl;
                if (Control.Top < Item.Top || Control.Top == Item.Top && Control.Left < Item.Left)
                {
                    List.Insert(I, Control);
                    return;
                }
            }
            List.Add(Control);
        }
        /// <summary>
        /// Grows the array by exactly one element per call, treating null as empty.
        /// </summary>
        private static void AppendInt(ref int[] List, int Value)
        {
            int Count = List != null ? List.Length : 0;
            int[] NewList = new int[Count + 1];
            if (Count > 0)
            {
                Array.Copy(List, NewList, Count);
            }
            List = NewList;
            List[Count] = Value;
        }
        private static void AppendBool(ref bool[] List, bool Value)
        {
            int Count = List != null ? List.Length : 0;
            bool[] NewList = new bool[Count + 1];
            if (Count > 0)
            {
                Array.Copy(List, NewList, Count);
            }
            List = NewList;
            List[Count] = Value;
        }
        /// <summary>
        /// Creates and inserts an item at d.InsPos, linking it under d.Parent when given. Position
        /// 0 always starts a row. When the target changed and the item now at the insert point had
        /// a break, that break is dropped unless a new line was requested, so the new item takes
        /// the row start.
        /// </summary>
        private static void InsertDockPos(ref int[] SizeList, ref int[] IndexList, ref bool[] BreakList, TCustomControlBar Self, ref ig d)
        {
            if (d.InsPos == 0)
            {
                d.DockBreak = true;
            }
            TDockPos Pos;
            if (d.PrevIndex != d.InsPos || d.ChangedPriorBreak)
            {
                if (d.DockBreak && d.InsPos < Self.FItems.Count)
                {
                    Pos = Self.FItems[d.InsPos] as TDockPos;
                    if (!d.NewLine && Pos.Break)
                    {
                        Pos.Break = false;
                        Pos.TempBreak = false;
                    }
                }
            }
            int RowHeight;
            // With RowSnap on the row height is RowSize regardless of the control; otherwise it is
            // the rectangle's own height.
            if (Self.RowSnap)
            {
                RowHeight = (int)(uint)Self.RowSize;
            }
            else
            {
                RowHeight = d.NewControlRect.Bottom - d.NewControlRect.Top;
            }
            Pos = Elrevia.Vcl.Units.ExtCtrls.CreateDockPos(d.AControl, d.DockBreak, d.IsVisible, d.NewControlRect.TopLeft, d.NewControlRect.Right - d.NewControlRect.Left, RowHeight, d.Parent, d.Insets, d.RowCount);
            if (d.Parent != null)
            {
                d.Parent.SubItem = Pos;
            }
            Self.FItems.Insert(d.InsPos, Pos);
            // Multi-row controls dock one row per call: RowCount 3, RowSize 26 and top 0 produce
            // items at 0, 26 and 52, each later one passed to DockControl with the previous item
            // as parent.
            if (d.RowCount > 1)
            {
                d.RowCount = d.RowCount - 1;
                d.NewControlRect.Top = d.NewControlRect.Top + (int)(uint)Self.RowSize;
                Self.DockControl(d.AControl, d.NewControlRect, ref BreakList, ref IndexList, ref SizeList, Pos, false, d.Insets, d.PreferredSize, d.RowCount, false);
            }
        }
        /// <summary>
        /// Draws the grabber as two L-shaped lines in two system colours: the first along the top
        /// and left edges, the second down the right edge and back along the bottom.
        /// </summary>
        private static void DrawGrabber(ref ii d)
        {
            d.Canvas.Pen.Color = unchecked((TColor)(-16777196L));
            d.Canvas.MoveTo(d.R.Left + 2, d.R.Top);
            d.Canvas.LineTo(d.R.Left, d.R.Top);
            d.Canvas.LineTo(d.R.Left, d.R.Bottom + 1);
            d.Canvas.Pen.Color = unchecked((TColor)(-16777200L));
            d.Canvas.MoveTo(d.R.Right, d.R.Top);
            d.Canvas.LineTo(d.R.Right, d.R.Bottom);
            d.Canvas.LineTo(d.R.Left, d.R.Bottom);
        }
        /// <summary>
        /// Frees items from last to first, empties the list, drops the drag and docking references
        /// and runs an alignment pass with no control.
        /// </summary>
        private static void ClearItems(TCustomControlBar Self)
        {
            int Index = Self.FItems.Count - 1;
            if (Index >= 0)
            {
                do
                {
                    (Self.FItems[Index] as TDockPos).Free();
                    Index--;
                }
                while (Index != -1);
            }
            Self.FItems.Clear();
            Self.FDragControl = null;
            Self.FDockingControl = null;
            Self.DoAlignControl(null);
        }
        /// <summary>
        /// Runs the ExtCtrls unit's static constructor first, so shared values such as
        /// DefaultInsets used by UpdateItems exist before any bar is created.
        /// </summary>
        static TCustomControlBar()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ExtCtrls).TypeHandle);
        }
    }
}
