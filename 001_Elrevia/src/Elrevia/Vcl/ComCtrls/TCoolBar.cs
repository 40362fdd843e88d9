/*
 * Wraps a Windows rebar control as a component whose bands come from a TCoolBands collection.
 * Property setters either recreate the window, so CreateParams picks up new styles and CreateWnd
 * rebuilds the bands, or call UpdateBands, which deletes every rebar band and reinserts it through
 * UpdateItem. Layout flows the other way through ReadBands, which queries each rebar band's
 * position, row and width and writes them into the collection; band-change, notify and alignment
 * messages drive it. FUpdateCount is shared by all these paths: while it is nonzero, ReadBands,
 * UpdateBand, UpdateBands, ControlChange and AlignControls return without work, which stops their
 * calls into each other from recursing.
 */
using Elrevia.Vcl.CommCtrl;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Themes;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Classes;
using Elrevia.Delphi;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.ComCtrls
{
    /// <summary>
    /// Each band's FID is shared between this class and the layout code. The bits under
    /// int.MaxValue hold the band's position in the rebar window, and the int.MinValue bit marks a
    /// band that ReadBands found wrapped onto a new row. For example, FID = int.MinValue | 3 means
    /// rebar position 3, starting a wrapped row.
    /// </summary>
    public class TCoolBar : TToolWindow
    {
        #region Variables
        /// <summary>
        /// Band collection. Each band's GetHashCode is sent to the rebar as its ID and is looked up
        /// again through FBands.FCoolBandHashTable when bands are read back.
        /// </summary>
        internal TCoolBands FBands;
        internal TBorderStyle FBandBorderStyle;
        internal TCoolBandMaximize FBandMaximize;
        /// <summary>
        /// Bar-wide background picture. Its OnChange hook, BitmapChanged, copies it into FDDB, and
        /// FDDB's handle is what the rebar actually receives.
        /// </summary>
        internal Elrevia.Vcl.TBitmap FBitmap;
        internal Elrevia.Vcl.TFont FCaptionFont;
        /// <summary>
        /// Text height of FCaptionFont in pixels. It is refreshed together with the font in
        /// CreateWnd and CMWinIniChange, and is 0 when measured without a window handle.
        /// </summary>
        internal int FCaptionFontHeight;
        /// <summary>
        /// Device-dependent copy of FBitmap. Bands with ParentBitmap get its handle as their
        /// background, and GetPalette returns its palette.
        /// </summary>
        internal TBitmap FDDB;
        internal bool FFixedSize;
        internal bool FFixedOrder;
        internal TCustomImageList FImages;
        /// <summary>
        /// Registered with the current image list, so ImageListChange runs whenever that list
        /// changes.
        /// </summary>
        internal TChangeLink FImageChangeLink;
        internal bool FShowText;
        internal bool FVertical;
        /// <summary>
        /// Client position of the last left-button press whose hit flags had the low two bits
        /// clear. WMLButtonUp compares the release point with it.
        /// </summary>
        internal TSmallPoint FTrackDrag;
        /// <summary>
        /// Nesting counter for BeginUpdate and EndUpdate. Any nonzero value suppresses band
        /// reading, band rewriting and child-driven band creation.
        /// </summary>
        internal int FUpdateCount;
        /// <summary>
        /// Single OnChange handler. Change calls it after ReadBands reports a layout difference.
        /// </summary>
        internal TNotifyEvent FOnChange;
        #endregion
        #region Methods
        /// <summary>
        /// Calls nest. Each call must be paired with EndUpdate, which this class always does in a
        /// finally block; otherwise band reads and updates stay suppressed.
        /// </summary>
        internal void BeginUpdate()
        {
            FUpdateCount++;
        }
        /// <summary>
        /// Runs when FBitmap changes. The device-dependent copy is what UpdateItem passes as
        /// hbmBack, so it is refreshed first. Then every band is notified, and finally the whole
        /// window, including child controls, is erased and repainted.
        /// </summary>
        internal void BitmapChanged(object Sender)
        {
            FDDB.Assign(FBitmap);
            if (!FDDB.Empty)
                FDDB.HandleType = TBitmapHandleType.bmDDB;

            for (int I = 0; I <= FBands.Count - 1; I++)
                Bands[I].ParentBitmapChanged();
            if (HandleAllocated())
                Elrevia.Vcl.Windows.Unit.RedrawWindow(Handle, IntPtr.Zero, 0, Elrevia.Vcl.Windows.Unit.RDW_ERASE | Elrevia.Vcl.Windows.Unit.RDW_INVALIDATE | Elrevia.Vcl.Windows.Unit.RDW_ALLCHILDREN);
        }
        /// <summary>
        /// Only the decrement happens here. Work skipped while the counter was nonzero is not
        /// replayed; callers testing FUpdateCount == 0 simply act on their next call.
        /// </summary>
        internal void EndUpdate()
        {
            FUpdateCount--;
        }
        /// <summary>
        /// True when AutoSize is on and the bar's thickness runs along an axis its alignment leaves
        /// free. That means a vertical bar with Align alNone, or from alLeft up to but excluding
        /// alClient, or a horizontal bar with an Align ordered before alLeft. CanAutoSize uses the
        /// same split to decide whether to set the width or the height.
        /// </summary>
        internal bool IsAutoSized()
        {
            return (AutoSize && (Vertical && ((Align == TAlign.alNone) || ((Align >= TAlign.alLeft) && (Align < TAlign.alClient))) || !Vertical && (Align < TAlign.alLeft)));
        }
        /// <summary>
        /// The background counts as dirty only when a window exists and the bar is not auto-sized.
        /// WMEraseBkgnd and CNNotify use this to decide whether to erase or invalidate.
        /// </summary>
        internal bool IsBackgroundDirty()
        {
            return HandleAllocated() && !IsAutoSized();
        }
        internal TAlign GetAlign()
        {
            return base.Align;
        }
        /// <summary>
        /// Builds the caption font. It asks SystemParametersInfo for the non-client metrics into an
        /// unmanaged buffer whose first int holds the structure size. If that call fails, it falls
        /// back to the LOGFONT of the stock system font. The weight is forced to normal, and the
        /// new HFONT is returned for the caller to assign to FCaptionFont.Handle.
        /// </summary>
        [return: Elrevia.Vcl.Windows.HFONT]
        internal uint GetCaptionFont()
        {
            int Size;
            IntPtr Buffer;
            Elrevia.Vcl.Windows.tagNONCLIENTMETRICS MetrixRec = new Elrevia.Vcl.Windows.tagNONCLIENTMETRICS();

            Size = Marshal.SizeOf(typeof(Elrevia.Vcl.Windows.tagNONCLIENTMETRICS));
            Buffer = Marshal.AllocHGlobal(Size);
            try
            {
                // The size field must be filled before the SPI_GETNONCLIENTMETRICS request, as the
                // system reads it to know which structure layout is being asked for.
                Marshal.WriteInt32(Buffer, Size);
                if (Elrevia.Vcl.Windows.Unit.SystemParametersInfo(Elrevia.Vcl.Windows.Unit.SPI_GETNONCLIENTMETRICS, 0, Buffer, 0) == 0)
                {
                    Elrevia.Vcl.Windows.Unit.GetObject(Elrevia.Vcl.Windows.Unit.GetStockObject(Elrevia.Vcl.Windows.Unit.SYSTEM_FONT), Marshal.SizeOf(MetrixRec.lfCaptionFont),
                      out MetrixRec.lfCaptionFont);
                }
                else
                    MetrixRec = (tagNONCLIENTMETRICS)Marshal.PtrToStructure(Buffer, typeof(tagNONCLIENTMETRICS));
                // Normal weight is applied in both branches, so a bold system caption font still
                // draws plain in band captions.
                MetrixRec.lfCaptionFont.lfWeight = Elrevia.Vcl.Windows.Unit.FW_NORMAL;

                return Elrevia.Vcl.Windows.Unit.CreateFontIndirect(ref MetrixRec.lfCaptionFont);
            }
            finally
            {
                Marshal.DestroyStructure(Buffer, typeof(tagNONCLIENTMETRICS));
                Marshal.FreeHGlobal(Buffer);
            }
        }
        /// <summary>
        /// Measures FCaptionFont's tmHeight through a temporary canvas bound to this control.
        /// Without a window handle, or if GetTextMetrics fails, it returns 0, which is why
        /// CreateWnd calls it only after base.CreateWnd.
        /// </summary>
        internal int GetCaptionFontHeight()
        {
            int Result = 0;
            if (HandleAllocated())
            {
                TControlCanvas TextCanvas = new TControlCanvas();
                try
                {
                    TextCanvas.Control = this;
                    TextCanvas.Font = FCaptionFont;
                    tagTEXTMETRIC Metrics;
                    if (Elrevia.Vcl.Windows.Unit.GetTextMetrics(TextCanvas.Handle, out Metrics) != 0)
                        Result = Metrics.tmHeight;
                }
                finally
                {
                    TextCanvas.Free();
                }
            }
            return Result;
        }
        /// <summary>
        /// Returns the pixels a band's header takes along the bar before its control: caption text,
        /// image, padding, and a fixed allowance for movable bands. A null band, or an invisible
        /// band at run time, gives 0. Example for a horizontal bar with text 40 wide and
        /// 16-pixel-wide images: 40, +2 gap = 42, +16 = 58, +4 padding = 62, and +9 more if the
        /// band can both move and resize, giving 71.
        /// </summary>
        internal int GetCaptionSize(TCoolBand Band)
        {
            int Result = 0;
            bool UseBandName = false;

            if ((Band != null) && (((Elrevia.Vcl.TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.Classes.TComponentState.csDesigning) != 0) || Band.Visible))
            {
                // At design time, a band with no control and empty text shows its DisplayName so
                // it stays visible and sized, even when ShowText is off.
                bool ShowBandName = (((Elrevia.Vcl.TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.Classes.TComponentState.csDesigning) != 0) && (Band.Control == null) && (Elrevia.Delphi.System.Unit.WStrCmp(Band.Text, "") == 0));

                if (ShowText || ShowBandName)
                {
                    string Text;
                    if (ShowBandName)
                        Text = Band.DisplayName;
                    else
                        Text = Band.Text;

                    // Empty text adds nothing and leaves UseBandName false, so no text padding
                    // follows.
                    if (Elrevia.Delphi.System.Unit.WStrCmp(Text, "") != 0)
                    {
                        UseBandName = true;

                        // Vertical bars use the cached caption font height instead of measuring
                        // the text width.
                        if (Vertical)
                            Result = FCaptionFontHeight;
                        else
                        {
                            TControlCanvas TextCanvas = new TControlCanvas();
                            try
                            {
                                TextCanvas.Control = this;
                                TextCanvas.Font = FCaptionFont;
                                Result = TextCanvas.TextWidth(Text);
                            }
                            finally
                            {
                                TextCanvas.Free();
                            }
                        }
                    }
                }


                // When a band has an image index but the bar has no image list, 4 pixels are
                // reserved only if no text was counted. When text was counted, only the 2-pixel
                // gap is added.
                if (Band.ImageIndex >= 0)
                {
                    if (UseBandName == true)
                        Result += 2;

                    if (Images != null)
                    {
                        UseBandName = true;
                        if (Vertical)
                            Result += Images.Height;
                        else
                            Result += Images.Width;
                    }
                    else if (UseBandName == false)
                        Result += 4;
                }

                // Trailing padding for any band that showed text, or an image from a list.
                if (UseBandName)
                    Result += 4;
                // A band that can move (the bar is not FixedOrder, or the band is not at rebar
                // position 0) and is not FixedSize gets 4 + 5 more pixels. RefreshControl's
                // 4-pixel removal uses exactly the opposite condition.
                if ((FixedOrder == false || ((Band.FID & int.MaxValue) > 0)) && (Band.FixedSize == false))
                {
                    Result += 4;
                    Result += 5;
                }
            }
            return Result;
        }
        /// <summary>
        /// Returns the height of the row that contains band Index. It extends the range forward to
        /// the band before the next row start and backward to the row's first band, then takes the
        /// largest per-band requirement plus 4. A row starts at a band with Break set or with the
        /// wrapped flag in its FID. With FixedSize, every band is measured as one row.
        /// </summary>
        internal int GetRowHeight(int Index)
        {
            int Result;
            TCoolBand Band;
            int I, Limit, IndentString, TextSize;

            Result = 0;
            Limit = FBands.Count - 1;
            if (FixedSize)
                Index = 0;
            else
            {
                // Forward scan. Limit becomes the last band before the next visible row start; if
                // there is none, it stays at the final band.
                for (I = Index; I < Limit; I++)
                    if ((((Elrevia.Vcl.TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.Classes.TComponentState.csDesigning) != 0) || FBands[I + 1].Visible) && (FBands[I + 1].Break || ((FBands[I + 1].FID & int.MinValue) != 0)))
                    {
                        Limit = I;
                        break;
                    }

                // Backward scan. Index moves down until it reaches a band that itself starts a
                // row, or band 0.
                if (Index > 0)
                    for (I = Index; I >= 1; I--)
                        if ((((Elrevia.Vcl.TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.Classes.TComponentState.csDesigning) != 0) || FBands[I].Visible) && (FBands[I].Break || ((FBands[I].FID & int.MinValue) != 0)))
                            break;
                        else
                            Index--;
            }

            for (I = Index; I <= Limit; I++)
            {
                Band = FBands[I];
                if (((Elrevia.Vcl.TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.Classes.TComponentState.csDesigning) != 0) || Band.Visible)
                {
                    // A band's requirement starts at its control's MinHeight, or 4 less for
                    // borderless bands, so the +4 below gives back MinHeight itself. Example:
                    // MinHeight 22 with a single border gives 22; a caption height of 16 does not
                    // exceed it; the final value is 26.
                    if (Band.Control != null)
                    {
                        IndentString = Band.MinHeight;
                        if (Band.BorderStyle == TBorderStyle.bsNone)
                            IndentString -= 4;
                    }
                    else
                        IndentString = 0;
                    bool UseBandName = ((Elrevia.Vcl.TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.Classes.TComponentState.csDesigning) != 0) && (Band.Control == null) && (Elrevia.Delphi.System.Unit.WStrCmp(Band.Text, "") == 0);
                    if (ShowText || UseBandName)
                    {
                        string Text;
                        if (UseBandName)
                            Text = Band.DisplayName;
                        else
                            Text = Band.Text;
                        // Across the bar, a vertical band's caption needs its text width and a
                        // horizontal band's caption needs the font height, the reverse of
                        // GetCaptionSize.
                        if (Elrevia.Delphi.System.Unit.WStrCmp(Text, "") != 0)
                            if (Vertical)
                            {
                                TControlCanvas TextCanvas = new TControlCanvas();
                                try
                                {
                                    TextCanvas.Control = this;
                                    TextCanvas.Font = FCaptionFont;
                                    TextSize = TextCanvas.TextWidth(Text);
                                }
                                finally
                                {
                                    TextCanvas.Free();
                                }
                            }
                            else TextSize = FCaptionFontHeight;
                        else TextSize = 0;
                        if (TextSize > IndentString)
                            IndentString = TextSize;
                    }
                    if ((Images != null) && (Band.ImageIndex >= 0))
                    {
                        if (Vertical)
                            TextSize = Images.Height;
                        else TextSize = Images.Width;
                        if (TextSize > IndentString)
                            IndentString = TextSize;
                    }
                    // Padding is added for every visible band, so a band with no control, text or
                    // image still makes its row 4 pixels high.
                    IndentString += 4;
                    if (IndentString > Result)
                        Result = IndentString;
                }
            }
            return Result;
        }
        /// <summary>
        /// Sizes a band around its control. It copies the control's Visible, computes the width
        /// along the bar and the minimum thickness from the control's extents, and writes them back
        /// only when either value differs or the rebar band no longer holds the control's window.
        /// In that case the rebar and the collection are then resynchronised.
        /// </summary>
        internal void RefreshControl(TCoolBand Band)
        {
            if ((Band != null) && (Band.Control != null))
            {
                Band.Visible = Band.Control.Visible;

                // This Begin/End Update block prevents excessive band recalculations
                // by preventing responding to any notifications that occur as a result of
                // us updating the band sizes like we're doing here.
                BeginUpdate();
                int H, I, W, NeedScan;
                bool Z;
                try
                {
                    // Calculate the desired band height/width
                    I = GetCaptionSize(Band);
                    if (Vertical)
                    {
                        W = Band.Control.Height;
                        NeedScan = Band.Control.Width;
                    }
                    else
                    {
                        W = Band.Control.Width;
                        NeedScan = Band.Control.Height;
                    }

                    // Band width along the bar = control extent + caption area + 4. For example, a
                    // 100-wide control with a 40-pixel caption gives 144 horizontally. The 4 is
                    // removed again for bands with no gripper, before the comparison with the
                    // width they were given.
                    H = W + I + 4;
                    // This is the exact inverse of GetCaptionSize's movable-band test: FixedSize
                    // bands, and the position-0 band of a FixedOrder bar, drop the padding. Both
                    // methods therefore agree on which bands carry it.
                    if (Band.FixedSize || (FixedOrder && ((Band.FID & int.MaxValue) == 0)))
                        H -= 4;
                    // W is reused for the control's thickness across the bar, which becomes the
                    // band's MinHeight.
                    W = NeedScan;

                    // IsControlInBand forces a rewrite when the rebar band at the recorded
                    // position no longer carries the control's window, even if both sizes match.
                    if ((H != Band.Width) || (W != Band.MinHeight) || !IsControlInBand(this, Band))
                    {
                        Z = true;
                        Band.Width = H;
                        Band.MinHeight = W;
                    }
                    else Z = false;
                }
                finally
                {
                    EndUpdate();
                }

                // ReadBands returns without work while FUpdateCount is nonzero, so the
                // resynchronisation runs only after EndUpdate.
                if (Z)
                {
                    Bands.Update(Band);
                    ReadBands();
                }
            }
        }
        /// <summary>
        /// Changing Align outside streaming also switches orientation: alTop and alBottom make the
        /// bar horizontal, alLeft and alRight make it vertical, and other values keep the current
        /// orientation. During csReading the streamed Vertical value is left alone.
        /// </summary>
        internal void SetAlign(Elrevia.Vcl.TAlign Value)
        {
            TAlign OldValue;

            OldValue = Align;
            base.Align = Value;
            if (Align != OldValue && !((Elrevia.Vcl.TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.Classes.TComponentState.csReading) != 0))
            {
                if (Align == TAlign.alTop || Align == TAlign.alBottom)
                    Vertical = false;
                else
                    if (Align == TAlign.alLeft || Align == TAlign.alRight)
                        Vertical = true;
            }
        }
        /// <summary>
        /// Copies the given bands in; the collection object itself stays owned by this bar.
        /// </summary>
        internal void SetBands(TCoolBands Value)
        {
            FBands.Assign(Value);
        }
        /// <summary>
        /// Band border style selects a CBBandBorderStyles window style in CreateParams, and
        /// ReadBands counts a 2-pixel gap only for bsSingle. The window is therefore recreated, but
        /// only on a real change.
        /// </summary>
        internal void SetBandBorderStyle(TBorderStyle Value)
        {
            if (FBandBorderStyle != Value)
            {
                FBandBorderStyle = Value;
                RecreateWnd();
            }
        }
        /// <summary>
        /// CreateParams adds RBS_DBLCLKTOGGLE only for bmDblClick, so a change needs a new window.
        /// WMLButtonUp also reads this value.
        /// </summary>
        internal void SetBandMaximize(TCoolBandMaximize Value)
        {
            if (FBandMaximize != Value)
            {
                FBandMaximize = Value;
                RecreateWnd();
            }
        }
        /// <summary>
        /// Copies the picture into FBitmap; FBitmap's OnChange then runs BitmapChanged.
        /// </summary>
        internal void SetBitmap(Elrevia.Vcl.TBitmap Value)
        {
            FBitmap.Assign(Value);
        }
        /// <summary>
        /// FixedSize selects a CBHeightStyles entry in CreateParams, and it also makes GetRowHeight
        /// measure every band as a single row.
        /// </summary>
        internal void SetFixedSize(bool Value)
        {
            if (FFixedSize != Value)
            {
                FFixedSize = Value;
                RecreateWnd();
            }
        }
        /// <summary>
        /// FixedOrder selects a CBFixedStyles entry. It also decides the insertion order in
        /// UpdateBands and which bands get the movable-band allowance.
        /// </summary>
        internal void SetFixedOrder(bool Value)
        {
            if (FFixedOrder != Value)
            {
                FFixedOrder = Value;
                RecreateWnd();
            }
        }
        /// <summary>
        /// Gives the rebar an image-list handle through RB_SETBARINFO. For 0, the window is
        /// recreated instead, so the rebar starts again with no image list. Before a handle exists
        /// nothing happens, and UpdateBands applies FImages later.
        /// </summary>
        internal void SetImageList(int Value)
        {
            if (HandleAllocated())
                if (Value == 0)
                {
                    RecreateWnd();
                }
                else
                {
                    tagREBARINFO RebarInfo = new tagREBARINFO();
                    RebarInfo.cbSize = (uint)Marshal.SizeOf(typeof(Elrevia.Vcl.CommCtrl.tagREBARINFO));
                    RebarInfo.fMask = Elrevia.Vcl.CommCtrl.Unit.RBIM_IMAGELIST;
                    RebarInfo.himl = (uint)Value;
                    object BarInfo = RebarInfo;
                    // The structure is boxed so Perform can pass it by reference, and the possibly
                    // updated copy is unboxed afterwards. The same pattern is used for every
                    // structured rebar message in this class.
                    int Result = Perform((uint)Elrevia.Vcl.CommCtrl.Unit.RB_SETBARINFO, 0, ref BarInfo);
                    RebarInfo = (tagREBARINFO)BarInfo;
                    Invalidate();
                }
        }
        /// <summary>
        /// Moves the change link from the old list to the new one. It also requests free
        /// notification, so Notification clears Images when the list is destroyed. A null value
        /// clears the rebar's list through SetImageList(0).
        /// </summary>
        internal void SetImages(Elrevia.Vcl.TCustomImageList Value)
        {
            if (FImages != null)
                FImages.UnRegisterChanges(FImageChangeLink);
            FImages = Value;
            if (FImages != null)
            {
                FImages.RegisterChanges(FImageChangeLink);
                TComponentHelper.FreeNotification(FImages, this);
                SetImageList(FImages.Handle);
            }
            else
                SetImageList(0);
        }
        /// <summary>
        /// Rebuilds bands immediately unless the bar is loading; Loaded calls UpdateBands once
        /// loading completes.
        /// </summary>
        internal void SetShowText(bool Value)
        {
            if (FShowText != Value)
            {
                FShowText = Value;
                if (!((Elrevia.Vcl.TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.Classes.TComponentState.csLoading) != 0))
                    UpdateBands();
            }
        }
        /// <summary>
        /// Orientation is a creation style, so the window is recreated. Outside loading it is then
        /// fully redrawn, including the frame.
        /// </summary>
        internal void SetVertical(bool Value)
        {
            if (FVertical != Value)
            {
                FVertical = Value;
                RecreateWnd();
                if (!((Elrevia.Vcl.TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.Classes.TComponentState.csLoading) != 0) && HandleAllocated())
                    Elrevia.Vcl.Windows.Unit.RedrawWindow(Handle, IntPtr.Zero, 0, Elrevia.Vcl.Windows.Unit.RDW_ERASE | Elrevia.Vcl.Windows.Unit.RDW_INVALIDATE | Elrevia.Vcl.Windows.Unit.RDW_FRAME);
            }
        }
        /// <summary>
        /// Ignores notices from any list other than the current Images. A list without a handle yet
        /// is treated the same as no list.
        /// </summary>
        internal void ImageListChange(object Sender)
        {
            if (HandleAllocated() && (object)Sender == (object)Images)
                if (Images.HandleAllocated())
                    SetImageList(Images.Handle);
                else
                    SetImageList(0);
        }
        /// <summary>
        /// Hit-tests Pos with RB_HITTEST, which returns a band index and fills HitTest.flags, then
        /// reads that band's ID and maps it back through FCoolBandHashTable. Band becomes null when
        /// the ID cannot be read or is 0. The returned value is the flags word, and callers test
        /// its low two bits.
        /// </summary>
        internal int PtInGripRect([In] TPoint Pos, ref TCoolBand Band)
        {
            int Result;
            _RB_HITTESTINFO HitTest = new _RB_HITTESTINFO();
            HitTest.pt = Pos;
            object HitInfo = HitTest;
            int Result0 = Perform((uint)Elrevia.Vcl.CommCtrl.Unit.RB_HITTEST, 0, ref HitInfo);
            HitTest = (_RB_HITTESTINFO)HitInfo;

            Result = Result0;
            tagREBARBANDINFO RebarInfo = new tagREBARBANDINFO();
            RebarInfo.cbSize = (uint)Marshal.SizeOf(typeof(Elrevia.Vcl.CommCtrl.tagREBARBANDINFO));
            RebarInfo.fMask = Elrevia.Vcl.CommCtrl.Unit.RBBIM_ID;
            object BandInfo = RebarInfo;
            Result0 = Perform((uint)Unit._RB_GETBANDINFO, Result, ref BandInfo);
            RebarInfo = (tagREBARBANDINFO)BandInfo;
            if ((Result0 != 0) && (RebarInfo.wID != 0))
                Band = FBands.FCoolBandHashTable[(int)RebarInfo.wID] as TCoolBand;
            else Band = null;
            return (int)HitTest.flags;
        }
        internal bool ReadBands()
        {
            bool Result = false;
            if (HandleAllocated() && FUpdateCount == 0)
            {
                int P, I, BandCount;
                uint Width, TotalWidth, RowWidth;
                TCoolBand Band;
                tagREBARBANDINFO Rect = new tagREBARBANDINFO();
                bool IsBreak;

                Rect.cbSize = (uint)Marshal.SizeOf(typeof(Elrevia.Vcl.CommCtrl.tagREBARBANDINFO));
                Rect.fMask = Elrevia.Vcl.CommCtrl.Unit.RBBIM_STYLE | Elrevia.Vcl.CommCtrl.Unit.RBBIM_SIZE | Elrevia.Vcl.CommCtrl.Unit.RBBIM_ID;
                BeginUpdate();
                try
                {
                    P = 0;
                    I = 0;
                    // Width here is the gap that single band borders add between neighbours in a
                    // row, not a band width.
                    if (BandBorderStyle == TBorderStyle.bsSingle)
                        Width = 2;
                    else Width = 0;
                    if (Vertical)
                        TotalWidth = (uint)ClientHeight;
                    else TotalWidth = (uint)ClientWidth;
                    RowWidth = 0;
                    while ((P < FBands.FVisibleCount) && (I < FBands.Count))
                    {
                        object BandInfo = Rect;
                        int Found = Perform((uint)Unit._RB_GETBANDINFO, P, ref BandInfo);
                        Rect = (tagREBARBANDINFO)BandInfo;
                        if ((Found != 0) && (Rect.wID != 0))
                        {
                            if ((Elrevia.Vcl.TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.Classes.TComponentState.csDesigning) == 0)
                            {
                                while ((I < FBands.Count) && !FBands[I].Visible)
                                    I++;
                            }
                            Band = FBands.FCoolBandHashTable[(int)Rect.wID] as TCoolBand;
                            TRect r = new TRect();
                            object Bounds = r;
                            int GotRect = Perform((uint)Elrevia.Vcl.CommCtrl.Unit.RB_GETRECT, P, ref Bounds);
                            r = (TRect)Bounds;
                            // When RB_GETRECT succeeds, its rectangle width replaces the cx read
                            // from band info.
                            if (GotRect != 0)
                                Rect.cx = (uint)(r.Right - r.Left);
                            BandCount = (int)Rect.cx;
                            IsBreak = ((Rect.fStyle & Elrevia.Vcl.CommCtrl.Unit.RBBS_BREAK) != 0);
                            // Row arithmetic example: TotalWidth 300, single borders (gap 2),
                            // widths 120, 150 and 60. The first band gives 120. Next, 120 + 150 +
                            // 2 = 272 fits, so FID is 1. Then 272 + 60 + 2 = 334 exceeds 300, so
                            // the row restarts at 60 and FID becomes int.MinValue | 2.
                            if (IsBreak || (P == 0))
                                RowWidth = Rect.cx;
                            else RowWidth += Rect.cx + Width;
                            if (RowWidth > TotalWidth)
                            {
                                RowWidth = Rect.cx;
                                Band.FID = int.MinValue | P;
                            }
                            else Band.FID = P;
                            if ((Band.Break != IsBreak) || (Band.Index != I) ||
                              (Band.Width != BandCount))
                            {
                                Result = true;
                                Band.Break = IsBreak;
                                FBands[I].Index = Band.Index;
                                Band.Index = I;
                                Band.Width = BandCount;
                            }
                        }
                        P++;
                        I++;
                    }
                }
                finally
                {
                    EndUpdate();
                }
            }
            return Result;
        }
        /// <summary>
        /// Sends one band to the rebar: Message is insert-band or set-band-info, ToIndex is the
        /// rebar position, and the REBARBANDINFO is built from collection band FromIndex. At run
        /// time an invisible band is only re-parented and hidden, not sent, and the result is
        /// false. Otherwise it returns whether the rebar accepted the message.
        /// </summary>
        internal bool UpdateItem(int Message, int FromIndex, int ToIndex)
        {
            bool Result = false;
            if (HandleAllocated())
            {
                TCoolBand Band;
                bool Focus;
                bool UseBandName;
                TWinControl WinCtrl;
                tagREBARBANDINFO RebarInfo = new tagREBARBANDINFO();
                Band = Bands[FromIndex];

                if (Band.Control != null)
                {
                    WinCtrl = Band.Control;
                    Focus = WinCtrl.Focused();
                    // Re-parenting inside an update block keeps ControlChange from adding a second
                    // band for this control.
                    BeginUpdate();
                    try
                    {
                        WinCtrl.Parent = this;
                    }
                    finally
                    {
                        EndUpdate();
                    }
                    WinCtrl.Visible = Band.Visible;
                }
                else Focus = false;

                if (((Elrevia.Vcl.TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.Classes.TComponentState.csDesigning) != 0) || Band.Visible)
                {
                    RebarInfo.cbSize = (uint)Marshal.SizeOf(typeof(Elrevia.Vcl.CommCtrl.tagREBARBANDINFO));
                    // The hash code is the band ID that PtInGripRect and ReadBands use to find the
                    // band again in FCoolBandHashTable.
                    RebarInfo.wID = (uint)Band.GetHashCode();
                    if (Band.ParentColor)
                        RebarInfo.clrBack = (int)Elrevia.Vcl.Graphics.Unit.ColorToRGB(Color);
                    else
                        RebarInfo.clrBack = (int)Elrevia.Vcl.Graphics.Unit.ColorToRGB(Band.Color);

                    // Each style table is indexed by 0 or 1 from a flag, or by the border style's
                    // ordinal.
                    RebarInfo.fStyle = Unit.CBBreakStyles[Band.Break ? 1 : 0] |
                                      Unit.CBFixedSizeStyles[Band.FixedSize ? 1 : 0] |
                                      Unit.CBBorderStyles[(int)Band.BorderStyle] |
                                      Unit.CBFixedBmpStyles[Band.FixedBackground ? 1 : 0];


                    // The gripper style is chosen only on comctl versions at or above
                    // ComCtlVersionIE4. Index 0 goes to non-FixedSize bands that are either on a
                    // bar without FixedOrder or not first in the collection. Index 1 goes to the
                    // first band of a FixedOrder bar and to every FixedSize band.
                    if (Unit.GetComCtlVersion() >= Unit.ComCtlVersionIE4)
                        RebarInfo.fStyle |= Unit.GripperStyles[(!FixedOrder ||
                          (FromIndex != 0)) && !Band.FixedSize ? 0 : 1];

                    RebarInfo.fMask = Elrevia.Vcl.CommCtrl.Unit.RBBIM_STYLE | Elrevia.Vcl.CommCtrl.Unit.RBBIM_COLORS | Elrevia.Vcl.CommCtrl.Unit.RBBIM_IMAGE |
                      Elrevia.Vcl.CommCtrl.Unit.RBBIM_SIZE | Elrevia.Vcl.CommCtrl.Unit.RBBIM_BACKGROUND | Elrevia.Vcl.CommCtrl.Unit.RBBIM_ID;
                    // ParentBitmap bands share the bar's FDDB handle; other bands use their own
                    // device-dependent copy.
                    if (Band.ParentBitmap)
                        RebarInfo.hbmBack = FDDB.Handle;
                    else
                        RebarInfo.hbmBack = Band.FDDB.Handle;
                    RebarInfo.iImage = Band.ImageIndex;
                    // At run time a hidden control's window is not attached, so the band is sent
                    // without a child.
                    if (Band.Control != null)
                        if (Band.Control.Visible || ((Elrevia.Vcl.TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.Classes.TComponentState.csDesigning) != 0))
                            RebarInfo.hwndChild = Band.Control.Handle;
                    RebarInfo.cx = (uint)Band.Width;
                    // A FixedSize band without a positive MinWidth gets its control's current
                    // extent along the bar as its minimum, so the rebar cannot shrink it below the
                    // control.
                    if (Band.FixedSize && (Band.MinWidth <= 0) && (Band.Control != null))
                    {
                        if (Vertical)
                            RebarInfo.cxMinChild = (uint)Band.Control.Height;
                        else
                            RebarInfo.cxMinChild = (uint)Band.Control.Width;
                    }
                    else RebarInfo.cxMinChild = (uint)Band.MinWidth;
                    RebarInfo.cyMinChild = (uint)Band.MinHeight;
                    RebarInfo.fMask |= Elrevia.Vcl.CommCtrl.Unit.RBBIM_CHILD | Elrevia.Vcl.CommCtrl.Unit.RBBIM_CHILDSIZE;
                    if (((Elrevia.Vcl.TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.Classes.TComponentState.csDesigning) != 0) && (Band.Control == null) && (Elrevia.Delphi.System.Unit.WStrCmp(Band.Text, "") == 0))
                        UseBandName = true;
                    else UseBandName = false;
                    if (ShowText || UseBandName)
                    {
                        if (UseBandName)
                            RebarInfo.lpText = Band.DisplayName;
                        else
                            RebarInfo.lpText = Band.Text;
                        RebarInfo.fMask |= Elrevia.Vcl.CommCtrl.Unit.RBBIM_TEXT;
                    }
                    object BandInfo = RebarInfo;
                    Result = Perform((uint)Message, ToIndex, ref BandInfo) != 0;
                    RebarInfo = (tagREBARBANDINFO)BandInfo;
                    // Focus was read before the control was re-parented above.
                    if (Focus)
                    { // ensure focus cycles down to the band's control
                        WinCtrl = Band.Control;
                        if (WinCtrl.Handle != 0)
                            Elrevia.Vcl.Windows.Unit.SetFocus(WinCtrl.Handle);
                    }
                }
            }
            return Result;
        }
        /// <summary>
        /// Rewrites one band in place at the rebar position held in its FID. It does nothing before
        /// the handle exists or during an update.
        /// </summary>
        internal void UpdateBand(int Index)
        {
            if (HandleAllocated() && FUpdateCount == 0)
                UpdateItem(Unit._RB_SETBANDINFO, Index, Bands[Index].FID & int.MaxValue);
        }
        /// <summary>
        /// Rebuilds the rebar from the collection. It deletes every band, reinserts each one
        /// through UpdateItem and reapplies the image list; after the update block it reads the
        /// resulting layout back and auto-sizes. LockWindowUpdate on the desktop suppresses the
        /// intermediate repaints, and it is released only if it was actually obtained.
        /// </summary>
        internal void UpdateBands()
        {
            if (HandleAllocated() && FUpdateCount == 0)
            {
                BeginUpdate();
                int I, Count;
                bool Busy;
                Busy = Elrevia.Vcl.Windows.Unit.LockWindowUpdate(Elrevia.Vcl.Windows.Unit.GetDesktopWindow()) != 0;
                try
                {
                    Count = Perform((uint)Elrevia.Vcl.CommCtrl.Unit.RB_GETBANDCOUNT, 0, 0);
                    // Deleting position 0 Count times removes every band regardless of order.
                    for (I = Count - 1; I >= 0; I--) Perform((uint)Elrevia.Vcl.CommCtrl.Unit.RB_DELETEBAND, 0, 0);
                    // FixedOrder appends bands at -1 in collection order. Otherwise bands are
                    // inserted at position 0 from last to first, which also ends in collection
                    // order. Example: inserting C, then B, then A at 0 gives A, B, C.
                    if (FixedOrder)
                    {
                        for (I = 0; I <= Bands.Count - 1; I++)
                            UpdateItem(Unit._RB_INSERTBAND, I, -1);
                    }
                    else
                        for (I = Bands.Count - 1; I >= 0; I += (-1))
                            UpdateItem(Unit._RB_INSERTBAND, I, 0);
                    if (FImages != null) SetImageList(FImages.Handle);
                    // The window is invalidated only when fewer bands remain than before the
                    // rebuild.
                    if (Count > Perform((uint)Elrevia.Vcl.CommCtrl.Unit.RB_GETBANDCOUNT, 0, 0)) Invalidate();
                }
                finally
                {
                    if (Busy) Elrevia.Vcl.Windows.Unit.LockWindowUpdate(0);
                    EndUpdate();
                }
                // Read after EndUpdate, because ReadBands needs FUpdateCount at 0. Invisible
                // run-time bands were never inserted, so this is the visible count that ReadBands
                // iterates.
                FBands.FVisibleCount = (uint)Perform((uint)Elrevia.Vcl.CommCtrl.Unit.RB_GETBANDCOUNT, 0, 0);
                ReadBands();
                if (AutoSize) AdjustSize();
            }
        }
        /// <summary>
        /// Lets default processing finish, then posts 0x1401 to itself. WndProc renames that
        /// message to 0x1400, so CNBandChange reads the layout once the capture change has been
        /// handled.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(Elrevia.Vcl.Messages.Unit.WM_CAPTURECHANGED)]
        public virtual void WMCaptureChanged(ref TMessage Message)
        {
            TCoolBar _temp_this = this;
            object o_for_Message = (object)Message as object;
            _temp_this.DefaultHandler(ref o_for_Message);
            Message = o_for_Message as TMessage;
            Elrevia.Vcl.Windows.Unit.PostMessage(Handle, 0x1401, 0, 0);
        }
        /// <summary>
        /// Themed drawing skips the inherited erase. Without themes, the inherited erase runs only
        /// when the background is dirty or an auto-sized bar has no bands. The rebar's default
        /// handling runs in every case.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(Elrevia.Vcl.Messages.Unit.WM_ERASEBKGND)]
        public virtual void WMEraseBkgnd(ref TWMEraseBkgnd Message)
        {
            if (!(Elrevia.Vcl.Themes.Unit.ThemeServices().ThemesEnabled) &&
              (IsBackgroundDirty() ||
              (IsAutoSized() && (Bands.Count == 0))))
                base.WMEraseBkgnd(ref Message);
            TCoolBar _temp_this = this;
            object o_for_Message = (object)Message as object;
            _temp_this.DefaultHandler(ref o_for_Message);
            Message = o_for_Message as TWMEraseBkgnd;
        }
        /// <summary>
        /// The press point is recorded for WMLButtonUp only when the hit flags' low two bits are
        /// clear.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(Elrevia.Vcl.Messages.Unit.WM_LBUTTONDOWN)]
        public virtual void WMLButtonDown(ref TWMMouse Message)
        {
            TCoolBand Band = null;

            if ((PtInGripRect(Elrevia.Vcl.Windows.Unit.SmallPointToPoint(Message.Pos), ref Band) & 3) == 0)
                FTrackDrag = Message.Pos;
            base.WMLButtonDown(ref Message);
        }
        /// <summary>
        /// The inherited button-up runs at run time whenever BandMaximize is not bmNone, or in any
        /// state when the release moved more than one pixel from FTrackDrag on either axis.
        /// Example: a press at (10,10) released at (11,10) at design time is within tolerance, so
        /// capture is simply released.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(Elrevia.Vcl.Messages.Unit.WM_LBUTTONUP)]
        public virtual void WMLButtonUp(ref TWMMouse Message)
        {
            if ((((Elrevia.Vcl.TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.Classes.TComponentState.csDesigning) == 0) && (BandMaximize != TCoolBandMaximize.bmNone)) ||
              ((FTrackDrag.X < Message.XPos - 1) || (FTrackDrag.X > Message.XPos + 1) ||
              (FTrackDrag.Y < Message.YPos - 1) || (FTrackDrag.Y > Message.YPos + 1)))
                base.WMLButtonUp(ref Message);
            else MouseCapture = false;
        }
        /// <summary>
        /// Answered by DefWindowProc instead of the inherited handler.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(Elrevia.Vcl.Messages.Unit.WM_NOTIFYFORMAT)]
        public virtual void WMNotifyFormat(ref TWMNotifyFormat Message)
        {
            Message.Result = Unit.DefWindowProc(Handle, Message.Msg, (int)Message.From, Message.Command);
        }

        /// <summary>
        /// For client hits on this window, picks the cursor from a rebar hit test at the last
        /// message position. Over a caption it shows a hand; elsewhere with the low two flag bits
        /// clear it shows a north-south or west-east sizing cursor depending on orientation;
        /// otherwise the default cursor. Result 1 marks the message as handled.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(Elrevia.Vcl.Messages.Unit.WM_SETCURSOR)]
        public virtual void WMSetCursor(ref TWMSetCursor Message)
        {
            int Pos;
            TCoolBand Band = null;
            TPoint Pt;
            if ((Message.CursorWnd == Handle) && (Message.HitTest == Elrevia.Vcl.Windows.Unit.HTCLIENT))
            {
                Message.Result = 1;
                Pos = (int)Elrevia.Vcl.Windows.Unit.GetMessagePos();
                // GetMessagePos packs screen X in the low word and Y in the high word.
                Pt.X = Pos & 0xFFFF;
                Pt.Y = (int)((uint)Pos >> 16);
                Elrevia.Vcl.Windows.Unit.ScreenToClient(Message.CursorWnd, ref Pt);
                Pos = PtInGripRect(Pt, ref Band);
                if ((Pos & 3) == 0)
                    if (Pos == (int)Elrevia.Vcl.CommCtrl.Unit.RBHT_CAPTION) Elrevia.Vcl.Windows.Unit.SetCursor(Elrevia.Vcl.Forms.Unit.Screen.get_Cursors(Elrevia.Vcl.Controls.Unit.crHandPoint));
                    else if (Vertical) Elrevia.Vcl.Windows.Unit.SetCursor(Elrevia.Vcl.Forms.Unit.Screen.get_Cursors(Elrevia.Vcl.Controls.Unit.crSizeNS));
                    else Elrevia.Vcl.Windows.Unit.SetCursor(Elrevia.Vcl.Forms.Unit.Screen.get_Cursors(Elrevia.Vcl.Controls.Unit.crSizeWE));
                else Elrevia.Vcl.Windows.Unit.SetCursor(Elrevia.Vcl.Forms.Unit.Screen.get_Cursors(Elrevia.Vcl.Controls.Unit.crDefault));
            }
            else base.WMSetCursor(ref Message);
        }
        [Elrevia.Delphi.MessageMethod(Elrevia.Vcl.Messages.Unit.WM_SIZE)]
        public virtual void WMSize(ref TWMSize Message)
        {
            base.WMSize(ref Message);
        }
        /// <summary>
        /// After the inherited handling, every band follows the new parent color and the window is
        /// fully redrawn, including the frame.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(Elrevia.Vcl.Controls.Unit.CM_COLORCHANGED)]
        public virtual void CMColorChanged(ref TMessage Message)
        {
            base.CMColorChanged(ref Message);
            if (FBands != null)
                for (int I = 0; I <= FBands.Count - 1; I++)
                    Bands[I].ParentColorChanged();
            if (HandleAllocated())
                Elrevia.Vcl.Windows.Unit.RedrawWindow(Handle, IntPtr.Zero, 0, Elrevia.Vcl.Windows.Unit.RDW_ERASE | Elrevia.Vcl.Windows.Unit.RDW_INVALIDATE | Elrevia.Vcl.Windows.Unit.RDW_FRAME);
        }

        /// <summary>
        /// When csDesignInteractive is not set, points whose hit flags have the low two bits clear
        /// answer HTCLIENT. WndProc sets that style only while forwarding design-time mouse moves
        /// and double clicks.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(Elrevia.Vcl.Controls.Unit.CM_DESIGNHITTEST)]
        public virtual void CMDesignHitTest(ref TWMMouse Message)
        {
            TCoolBand Band = null;
            if (((ControlStyle & Elrevia.Vcl.TControlStyle.csDesignInteractive) == 0) &&
              ((PtInGripRect(Elrevia.Vcl.Windows.Unit.SmallPointToPoint(Message.Pos), ref Band) & 3) == 0))
            {
                Message.Result = Elrevia.Vcl.Windows.Unit.HTCLIENT;
            }
            else
                base.CMDesignHitTest(ref Message);
        }

        /// <summary>
        /// Handler for message 0x1400, which WndProc produces from the 0x1401 that WMCaptureChanged
        /// posts. OnChange fires only when ReadBands saw a difference.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(0x1400)]
        public virtual void CNBandChange(ref TMessage Message)
        {
            if (ReadBands()) Change();
        }

        /// <summary>
        /// On RBN_HEIGHTCHANGE, an auto-sized bar that is not loading or destroying reads the
        /// layout and then resizes inside an update block. The block stops AlignControls, which
        /// checks FUpdateCount, from reading and refreshing bands again during AdjustSize. Other
        /// bars only invalidate when their background is dirty.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(Elrevia.Vcl.Controls.Unit.CN_NOTIFY)]
        public virtual void CNNotify(ref TWMNotify Message)
        {
            if (Message.NMHdr.code == Elrevia.Vcl.CommCtrl.Unit.RBN_HEIGHTCHANGE)
                if (IsAutoSized() && ((Elrevia.Vcl.TComponentHelper.get_ComponentState(this) &
                  (Elrevia.Vcl.Classes.TComponentState.csLoading |
                  Elrevia.Vcl.Classes.TComponentState.csDestroying)) == 0))
                {
                    ReadBands();
                    BeginUpdate();
                    try
                    {
                        if (AutoSize) AdjustSize();
                    }
                    finally
                    {
                        EndUpdate();
                    }
                }
                else if (IsBackgroundDirty()) Invalidate();
        }

        /// <summary>
        /// After the inherited handling, and except while loading, the rebar's default handler
        /// receives the message relabelled as WM_SYSCOLORCHANGE.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(Elrevia.Vcl.Controls.Unit.CM_SYSCOLORCHANGE)]
        public virtual void CMSysColorChange(ref TMessage Message)
        {
            base.CMSysColorChange(ref Message);
            if (!((Elrevia.Vcl.TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.Classes.TComponentState.csLoading) != 0))
            {
                Message.Msg = (int)Elrevia.Vcl.Messages.Unit.WM_SYSCOLORCHANGE;
                TCoolBar _temp_this = this;
                object o_for_Message = (object)Message as object;
                _temp_this.DefaultHandler(ref o_for_Message);
                Message = o_for_Message as TMessage;
            }
        }

        /// <summary>
        /// Recreating the window makes CreateWnd rebuild the caption font, its height and the
        /// bands.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(Elrevia.Vcl.Controls.Unit.CM_SYSFONTCHANGED)]
        public virtual void CMSysFontChanged(ref TMessage Message)
        {
            base.CMSysFontChanged(ref Message);
            RecreateWnd();
        }

        /// <summary>
        /// Rebuilds the caption font and its cached height, so later caption measurements use the
        /// current system metrics.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(Elrevia.Vcl.Controls.Unit.CM_WININICHANGE)]
        public virtual void CMWinIniChange(ref TWMWinIniChange Message)
        {
            base.CMWinIniChange(ref Message);
            FCaptionFont.Handle = GetCaptionFont();
            FCaptionFontHeight = GetCaptionFontHeight();
        }

        /// <summary>
        /// Keeps bands in step with child windows: an inserted TWinControl gets a new band holding
        /// it, and removing one frees its band. Nothing happens during an update, which is how
        /// UpdateItem re-parents controls without creating duplicates, or while loading.
        /// </summary>
        protected internal override void ControlChange(bool Inserting, TControl Child)
        {
            TCoolBand Band;
            if ((FUpdateCount == 0) && !((Elrevia.Vcl.TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.Classes.TComponentState.csLoading) != 0) && (Child is TWinControl))
            {
                if (Inserting)
                {
                    Band = Bands.Add();
                    Band.SetControl(Child as TWinControl);
                }
                else
                {
                    Band = Bands.FindBand(Child);
                    if (Band != null) Band.Free();
                }
            }
        }

        /// <summary>
        /// Instead of aligning children itself, reads the rebar layout and resizes bands around
        /// their controls. With no control and at least one band it refreshes all bands; with a
        /// window control it refreshes only that control's band, and RefreshControl ignores a null
        /// result from FindBand. It is skipped before FBands exists, while destroying, and during
        /// an update.
        /// </summary>
        protected internal override void AlignControls(TControl AControl, ref TRect Rect)
        {
            int I;
            if (FBands != null && !((Elrevia.Vcl.TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.Classes.TComponentState.csDestroying) != 0) && (FUpdateCount == 0))
                if (((AControl == null) && (Bands.Count > 0)) || (AControl is TWinControl))
                {
                    ReadBands();
                    if (AControl == null)
                        for (I = 0; I <= FBands.Count - 1; I++)
                            RefreshControl(FBands[I]);
                    else RefreshControl(FBands.FindBand(AControl as TWinControl));
                }
        }
        /// <summary>
        /// Auto-size sets only the bar's thickness: the width for vertical bars, the height for
        /// horizontal ones. The value is the total row height plus the non-client border. Example:
        /// rows totalling 52, Width 60 and ClientWidth 56 give NewWidth 56. An empty bar at design
        /// time keeps its size.
        /// </summary>
        protected internal override bool CanAutoSize(ref int NewWidth, ref int NewHeight)
        {
            bool Result = false;
            if (HandleAllocated() && IsAutoSized())
                if ((FBands.Count > 0) || !((Elrevia.Vcl.TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.Classes.TComponentState.csDesigning) != 0))
                {
                    if (Vertical && ((Align == TAlign.alNone) || ((Align >= TAlign.alLeft) && (Align < TAlign.alClient))))
                    {
                        Result = true;
                        NewWidth = GetRowsHeight(this) + Width - ClientWidth;
                    }

                    if (!Vertical && (Align < TAlign.alLeft))
                    {
                        Result = true;
                        NewHeight = GetRowsHeight(this) + Height - ClientHeight;
                    }
                }
            return Result;
        }
        /// <summary>
        /// At design time the form designer is marked modified before OnChange is called.
        /// </summary>
        protected internal virtual void Change()
        {
            if ((Elrevia.Vcl.TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.Classes.TComponentState.csDesigning) != 0)
            { // Tell the designer that the control has been modified
                TCustomForm Form = Elrevia.Vcl.Forms.Unit.GetParentForm(this, true);
                if ((Form != null) && (Form.Designer != null))
                    Form.Designer.Modified();
            }

            if (FOnChange != null) FOnChange(this);
        }
        /// <summary>
        /// Creates the window as a rebar subclass with styles taken from the bar's properties. The
        /// CCS flags stop the rebar from sizing or aligning itself to its parent and drop its
        /// divider. The window class loses full redraw on resize and gains double-click messages.
        /// </summary>
        protected internal override void CreateParams(ref TCreateParams Params)
        {
            base.CreateParams(ref Params);
            CreateSubClass(ref Params, Elrevia.Vcl.CommCtrl.Unit.REBARCLASSNAME);
            Params.Style |= Elrevia.Vcl.CommCtrl.Unit.CCS_NOMOVEY | Elrevia.Vcl.CommCtrl.Unit.CCS_NORESIZE |
              Elrevia.Vcl.CommCtrl.Unit.CCS_NOPARENTALIGN | Elrevia.Vcl.CommCtrl.Unit.CCS_NODIVIDER | Unit.CBBandBorderStyles[(int)FBandBorderStyle] |
              Unit.CBFixedStyles[FFixedOrder ? 1 : 0] | Unit.CBHeightStyles[FFixedSize ? 1 : 0] | Unit.CBVerticalStyles[FVertical ? 1 : 0];
            if (BandMaximize == TCoolBandMaximize.bmDblClick)
                Params.Style |= Elrevia.Vcl.CommCtrl.Unit.RBS_DBLCLKTOGGLE;
            Params.WindowClass.style = (Params.WindowClass.style &
              ~(uint)(Elrevia.Vcl.Windows.Unit.CS_VREDRAW | Elrevia.Vcl.Windows.Unit.CS_HREDRAW)) | Elrevia.Vcl.Windows.Unit.CS_DBLCLKS;

        }
        /// <summary>
        /// The caption font and its height are set before UpdateBands, because band sizing and
        /// auto-size read both of them.
        /// </summary>
        protected internal override void CreateWnd()
        {
            base.CreateWnd();
            FCaptionFont.Handle = GetCaptionFont();
            FCaptionFontHeight = GetCaptionFontHeight();
            if (!((Elrevia.Vcl.TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.Classes.TComponentState.csLoading) != 0)) UpdateBands();
        }
        /// <summary>
        /// Prefers the background bitmap's palette when a bitmap is loaded.
        /// </summary>
        [return: Elrevia.Vcl.Windows.HPALETTE]
        protected internal override uint GetPalette()
        {
            uint Result;
            if (!FDDB.Empty)
                Result = FDDB.Palette;
            else Result = base.GetPalette();
            return Result;
        }
        /// <summary>
        /// Returns the band under Pos, or null when the hit test finds none.
        /// </summary>
        protected internal TCoolBand HitTest([In] TPoint Pos)
        {
            TCoolBand Result = null;
            PtInGripRect(Pos, ref Result);
            return Result;
        }
        /// <summary>
        /// Builds the bands once loading completes, since CreateWnd and SetShowText skip
        /// UpdateBands while loading.
        /// </summary>
        protected internal override void Loaded()
        {
            base.Loaded();
            UpdateBands();
        }
        /// <summary>
        /// On removal of a window control, its band remains but the band's control field is cleared
        /// directly. Removal of the current image list clears Images, which also unregisters the
        /// change link. Both are ignored while this bar is itself destroying.
        /// </summary>
        protected internal override void Notification(Component AComponent, TOperation Operation)
        {
            TCoolBand Band;
            base.Notification(AComponent, Operation);
            if ((Elrevia.Vcl.TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.Classes.TComponentState.csDestroying) == 0 && (Operation == TOperation.opRemove))
                if (AComponent is TWinControl)
                {
                    Band = Bands.FindBand(AComponent as TControl);
                    if (Band != null) Band.FControl = null;
                }
                else if ((object)AComponent == (object)FImages) Images = null;
        }
        /// <summary>
        /// At design time, mouse moves and double clicks are forwarded with csDesignInteractive set
        /// only for that call, and button-up releases capture before normal handling. In every
        /// state, a parent notification about a child being created rebuilds the bands, and 0x1401
        /// is renamed 0x1400 before the inherited dispatch.
        /// </summary>
        protected internal override void WndProc(ref TMessage Message)
        {
            if ((Elrevia.Vcl.TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.Classes.TComponentState.csDesigning) != 0)
                switch (Message.Msg)
                {
                    case (int)Elrevia.Vcl.Messages.Unit.WM_MOUSEMOVE:
                    case (int)Elrevia.Vcl.Messages.Unit.WM_LBUTTONDBLCLK:
                    case (int)Elrevia.Vcl.Messages.Unit.WM_RBUTTONDBLCLK:
                        {
                            ControlStyle = ControlStyle | Elrevia.Vcl.TControlStyle.csDesignInteractive;
                            try
                            {
                                base.WndProc(ref Message);
                            }
                            finally
                            {
                                ControlStyle &= ~Elrevia.Vcl.TControlStyle.csDesignInteractive;
                            }
                            return;
                        }
                    case (int)Elrevia.Vcl.Messages.Unit.WM_LBUTTONUP: MouseCapture = false; break;
                }
            switch (Message.Msg)
            {
                case (int)Elrevia.Vcl.Messages.Unit.WM_PARENTNOTIFY: if ((Message.WParam & 0xFFFF) == Elrevia.Vcl.Messages.Unit.WM_CREATE) UpdateBands(); break;
                case 0x1401: Message.Msg = 0x1400; break;
            }
            base.WndProc(ref Message);
        }
        /// <summary>
        /// WM_ERASEBKGND is sent first, so the background is drawn before the inherited paint.
        /// </summary>
        protected internal override void PaintWindow([Elrevia.Vcl.Windows.HDC] uint DC)
        {
            Perform((uint)Elrevia.Vcl.Messages.Unit.WM_ERASEBKGND, (int)DC, 0);
            base.PaintWindow(DC);
        }
        #endregion
        #region Constructor and Destructor
        /// <summary>
        /// Registers the cool-bar common control class, sets the default size, alignment and style
        /// flags, and creates the owned objects. BitmapChanged and ImageListChange are wired up
        /// here as change hooks.
        /// </summary>
        public TCoolBar(Component AOwner)
            : base(AOwner)
        {
            Unit.CheckCommonControl(Elrevia.Vcl.CommCtrl.Unit.ICC_COOL_CLASSES);
            ControlStyle = Elrevia.Vcl.TControlStyle.csAcceptsControls | Elrevia.Vcl.TControlStyle.csCaptureMouse | Elrevia.Vcl.TControlStyle.csClickEvents | Elrevia.Vcl.TControlStyle.csOpaque | Elrevia.Vcl.TControlStyle.csDoubleClicks;
            Width = 150;
            Height = 75;
            Align = TAlign.alTop;
            ParentColor = true;
            ParentFont = true;
            FBandBorderStyle = TBorderStyle.bsSingle;
            FBandMaximize = TCoolBandMaximize.bmClick;
            FBitmap = new Elrevia.Vcl.TBitmap();
            FBitmap.OnChange = new TNotifyEvent(BitmapChanged);
            FCaptionFont = new Elrevia.Vcl.TFont();
            FShowText = true;
            FDDB = new TBitmap();
            FBands = new TCoolBands(this);
            FImageChangeLink = new TChangeLink();
            FImageChangeLink.set_OnChange(new TNotifyEvent(ImageListChange));
        }
        /// <summary>
        /// Frees the owned objects once; Disposed_ makes any later call do nothing.
        /// </summary>
        public override void Dispose()
        {
            if (!Disposed_)
            {
                FBands.Free();
                FImageChangeLink.Free();
                FDDB.Free();
                FCaptionFont.Free();
                FBitmap.Free();
                base.Dispose();
                Disposed_ = true;
            }
        }
        #endregion
        /// <summary>
        /// Overridden with an empty body, so flipping leaves the bar's children and bands where
        /// they are.
        /// </summary>
        public override void FlipChildren(bool AllLevels)
        {
        }
        /// <summary>
        /// Routes through SetAlign, so assigning Align can also change Vertical.
        /// </summary>
        [DefaultValue((short)TAlign.alTop), Browsable(true)]
        public new TAlign Align
        {
            get { return GetAlign(); }
            set { SetAlign(value); }
        }
        /// <summary>
        /// These get_, set_ and stored_ methods, and the plain properties that follow, republish
        /// inherited members unchanged.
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
        /// <summary>
        /// When on, CanAutoSize sets the bar's thickness from the row heights, provided IsAutoSized
        /// agrees with the current alignment.
        /// </summary>
        [DefaultValue((short)0x0000), Browsable(true)]
        public bool AutoSize
        {
            get { return base.AutoSize; }
            set { base.AutoSize = value; }
        }
        [DefaultValue((short)TBorderStyle.bsSingle), Browsable(true)]
        public TBorderStyle BandBorderStyle
        {
            get { return FBandBorderStyle; }
            set { SetBandBorderStyle(value); }
        }
        [DefaultValue((short)TCoolBandMaximize.bmClick), Browsable(true)]
        public TCoolBandMaximize BandMaximize
        {
            get { return FBandMaximize; }
            set { SetBandMaximize(value); }
        }
        /// <summary>
        /// Setting Bands copies the given collection through SetBands rather than replacing the
        /// object.
        /// </summary>
        [Browsable(true)]
        public TCoolBands Bands
        {
            get { return FBands; }
            set { SetBands(value); }
        }

        [DefaultValue((int)0), Browsable(true)]
        public TBorderWidth BorderWidth
        {
            get { return base.BorderWidth; }
            set { base.BorderWidth = value; }
        }
        [SpecialName]
        public TColor get_Color()
        {
            return base.Color;
        }
        [SpecialName]
        public void set_Color(TColor Value)
        {
            base.Color = Value;
        }
        public bool stored_Color()
        {
            return base.stored_Color();
        }
        [Browsable(true)]
        public TSizeConstraints Constraints
        {
            get { return base.Constraints; }
            [param: In]
            set { base.Constraints = value; }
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
        [DefaultValue((short)0x0000), Browsable(true)]
        public bool DockSite
        {
            get { return base.DockSite; }
            set { base.DockSite = value; }
        }
        [DefaultValue((short)Elrevia.Vcl.Controls.Unit.crDrag), Browsable(true)]
        public TCursor DragCursor
        {
            get { return base.DragCursor; }
            set { base.DragCursor = value; }
        }
        [DefaultValue((short)TDragKind.dkDrag), Browsable(true)]
        public TDragKind DragKind
        {
            get { return base.DragKind; }
            set { base.DragKind = value; }
        }
        [DefaultValue((short)TDragMode.dmManual), Browsable(true)]
        public TDragMode DragMode
        {
            get { return base.DragMode; }
            set { base.DragMode = value; }
        }
        [DefaultValue((short)0x000F), Browsable(true)]
        public TEdgeBorders EdgeBorders
        {
            get { return base.EdgeBorders; }
            set { base.EdgeBorders = value; }
        }
        [DefaultValue((short)1), Browsable(true)]
        public TEdgeStyle EdgeInner
        {
            get { return base.EdgeInner; }
            set { base.EdgeInner = value; }
        }
        [DefaultValue((short)2), Browsable(true)]
        public TEdgeStyle EdgeOuter
        {
            get { return base.EdgeOuter; }
            set { base.EdgeOuter = value; }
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
        [DefaultValue((Int16)0x0000), Browsable(true)]
        public bool FixedSize
        {
            get { return FFixedSize; }
            set { SetFixedSize(value); }
        }
        [DefaultValue((short)0x0000), Browsable(true)]
        public bool FixedOrder
        {
            get { return FFixedOrder; }
            set { SetFixedOrder(value); }
        }
        [SpecialName]
        public TFont get_Font()
        {
            return base.Font;
        }
        [SpecialName]
        public void set_Font(TFont Value)
        {
            base.Font = Value;
        }
        public bool stored_Font()
        {
            return base.stored_Font();
        }
        /// <summary>
        /// Setting Images goes through SetImages, which moves the change link, requests free
        /// notification and updates the rebar's list.
        /// </summary>
        [Browsable(true)]
        public TCustomImageList Images
        {
            get { return FImages; }
            set { SetImages(value); }
        }
        [DefaultValue((Int16)(-1)), Browsable(true)]
        public bool ParentColor
        {
            get { return base.ParentColor; }
            set { base.ParentColor = value; }
        }
        [DefaultValue((Int16)(-1)), Browsable(true)]
        public bool ParentFont
        {
            get { return base.ParentFont; }
            set { base.ParentFont = value; }
        }
        [DefaultValue((Int16)(-1)), Browsable(true)]
        public bool ParentShowHint
        {
            get { return base.ParentShowHint; }
            set { base.ParentShowHint = value; }
        }
        /// <summary>
        /// Setting Bitmap copies into the owned FBitmap, which triggers BitmapChanged.
        /// </summary>
        [Browsable(true)]
        public Elrevia.Vcl.TBitmap Bitmap
        {
            get { return FBitmap; }
            set { SetBitmap(value); }
        }
        [Browsable(true)]
        public TPopupMenu PopupMenu
        {
            get { return base.PopupMenu; }
            set { base.PopupMenu = value; }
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
        /// <summary>
        /// A change rebuilds the bands immediately unless the bar is loading.
        /// </summary>
        [DefaultValue((Int16)(-1)), Browsable(true)]
        public bool ShowText
        {
            get { return FShowText; }
            set { SetShowText(value); }
        }
        /// <summary>
        /// A change recreates the window; SetAlign also assigns this when Align moves between
        /// top/bottom and left/right.
        /// </summary>
        [DefaultValue((Int16)0x0000), Browsable(true)]
        public bool Vertical
        {
            get { return FVertical; }
            set { SetVertical(value); }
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

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnChange()
        {
            return FOnChange;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnChange(TNotifyEvent Value)
        {
            FOnChange = Value;
        }

        /// <summary>
        /// OnChange holds only one handler: adding replaces any previous one, and removing clears
        /// it only when the same delegate is passed.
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
                if ((object)get_OnChange() == (object)value) set_OnChange(null);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnClick()
        {
            return base.get_OnClick();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnClick(TNotifyEvent Value)
        {
            base.set_OnClick(Value);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new bool stored_OnClick()
        {
            return base.stored_OnClick();
        }

        /// <summary>
        /// This event and the ones after it forward to the inherited events with no extra handling.
        /// </summary>
        public new event TNotifyEvent OnClick
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnClick += value; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnClick -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TContextPopupEvent get_OnContextPopup()
        {
            return base.get_OnContextPopup();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnContextPopup(TContextPopupEvent Value)
        {
            base.set_OnContextPopup(Value);
        }

        public new event TContextPopupEvent OnContextPopup
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnContextPopup += value; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnContextPopup -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnDblClick()
        {
            return base.get_OnDblClick();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnDblClick(TNotifyEvent Value)
        {
            base.set_OnDblClick(Value);
        }

        public new event TNotifyEvent OnDblClick
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnDblClick += value; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnDblClick -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TDockDropEvent get_OnDockDrop()
        {
            return base.get_OnDockDrop();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnDockDrop(TDockDropEvent Value)
        {
            base.set_OnDockDrop(Value);
        }

        public new event TDockDropEvent OnDockDrop
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnDockDrop += value; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnDockDrop -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TDockOverEvent get_OnDockOver()
        {
            return base.get_OnDockOver();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnDockOver(TDockOverEvent Value)
        {
            base.set_OnDockOver(Value);
        }

        public new event TDockOverEvent OnDockOver
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnDockOver += value; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnDockOver -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TDragDropEvent get_OnDragDrop()
        {
            return base.get_OnDragDrop();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnDragDrop(TDragDropEvent Value)
        {
            base.set_OnDragDrop(Value);
        }

        public new event TDragDropEvent OnDragDrop
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnDragDrop += value; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnDragDrop -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TDragOverEvent get_OnDragOver()
        {
            return base.get_OnDragOver();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnDragOver(TDragOverEvent Value)
        {
            base.set_OnDragOver(Value);
        }

        public new event TDragOverEvent OnDragOver
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnDragOver += value; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnDragOver -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TEndDragEvent get_OnEndDock()
        {
            return base.get_OnEndDock();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnEndDock(TEndDragEvent Value)
        {
            base.set_OnEndDock(Value);
        }

        public new event TEndDragEvent OnEndDock
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnEndDock += value; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnEndDock -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TEndDragEvent get_OnEndDrag()
        {
            return base.get_OnEndDrag();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnEndDrag(TEndDragEvent Value)
        {
            base.set_OnEndDrag(Value);
        }

        public new event TEndDragEvent OnEndDrag
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnEndDrag += value; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnEndDrag -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TGetSiteInfoEvent get_OnGetSiteInfo()
        {
            return base.get_OnGetSiteInfo();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnGetSiteInfo(TGetSiteInfoEvent Value)
        {
            base.set_OnGetSiteInfo(Value);
        }

        public new event TGetSiteInfoEvent OnGetSiteInfo
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnGetSiteInfo += value; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnGetSiteInfo -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMouseEvent get_OnMouseDown()
        {
            return base.get_OnMouseDown();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseDown(TMouseEvent Value)
        {
            base.set_OnMouseDown(Value);
        }

        public new event TMouseEvent OnMouseDown
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnMouseDown += value; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnMouseDown -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMouseMoveEvent get_OnMouseMove()
        {
            return base.get_OnMouseMove();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseMove(TMouseMoveEvent Value)
        {
            base.set_OnMouseMove(Value);
        }

        public new event TMouseMoveEvent OnMouseMove
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnMouseMove += value; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnMouseMove -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMouseEvent get_OnMouseUp()
        {
            return base.get_OnMouseUp();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseUp(TMouseEvent Value)
        {
            base.set_OnMouseUp(Value);
        }

        public new event TMouseEvent OnMouseUp
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnMouseUp += value; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnMouseUp -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnResize()
        {
            return base.get_OnResize();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnResize(TNotifyEvent Value)
        {
            base.set_OnResize(Value);
        }

        public new event TNotifyEvent OnResize
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnResize += value; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnResize -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TStartDockEvent get_OnStartDock()
        {
            return base.get_OnStartDock();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnStartDock(TStartDockEvent Value)
        {
            base.set_OnStartDock(Value);
        }

        public new event TStartDockEvent OnStartDock
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnStartDock += value; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnStartDock -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TStartDragEvent get_OnStartDrag()
        {
            return base.get_OnStartDrag();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnStartDrag(TStartDragEvent Value)
        {
            base.set_OnStartDrag(Value);
        }

        public new event TStartDragEvent OnStartDrag
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnStartDrag += value; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnStartDrag -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TUnDockEvent get_OnUnDock()
        {
            return base.get_OnUnDock();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnUnDock(TUnDockEvent Value)
        {
            base.set_OnUnDock(Value);
        }

        public new event TUnDockEvent OnUnDock
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnUnDock += value; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnUnDock -= value; }
        }

        /// <summary>
        /// Runs Unit's static constructor first, so its members used throughout this class are
        /// initialised.
        /// </summary>
        static TCoolBar()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        #region Additional methods
        /// <summary>
        /// True when the rebar band at the position in the band's FID has the band control's window
        /// as its child. It returns false when the control has no handle or the band info cannot be
        /// read. Band.Control must not be null.
        /// </summary>
        private static bool IsControlInBand([In] TCoolBar Self, [In] TCoolBand Band)
        {
            tagREBARBANDINFO BandInfo = new tagREBARBANDINFO();
            BandInfo.cbSize = (uint)Marshal.SizeOf(typeof(Elrevia.Vcl.CommCtrl.tagREBARBANDINFO));
            BandInfo.fMask = Elrevia.Vcl.CommCtrl.Unit.RBBIM_CHILD;

            if (Band.Control.HandleAllocated())
            {
                object Boxed = BandInfo;
                int Found = Self.Perform((uint)Unit._RB_GETBANDINFO, Band.FID & int.MaxValue, ref Boxed);
                BandInfo = (tagREBARBANDINFO)Boxed;
                if ((Found != 0) && (BandInfo.hwndChild == Band.Control.Handle))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Sums GetRowHeight over the rows. A visible band counts as a row start when it sits at
        /// rebar position 0, has Break set, or carries the wrapped flag. With single band borders,
        /// 2 pixels are added per gap between rows. Example: three rows of 26 give 78 + ((3 - 1)
        /// &lt;&lt; 1) = 82.
        /// </summary>
        private static int GetRowsHeight([In] TCoolBar Self)
        {
            TCoolBand Band;
            int Rows, Total;
            Total = 0;
            Rows = 0;
            for (int I = 0; I <= Self.FBands.Count - 1; I++)
            {
                Band = Self.FBands[I];
                if (((Elrevia.Vcl.TComponentHelper.get_ComponentState(Self) & Elrevia.Vcl.Classes.TComponentState.csDesigning) != 0) || Band.Visible)
                    if (((Band.FID & int.MaxValue) == 0) || Band.Break || ((Band.FID & int.MinValue) != 0))
                    {
                        ++Rows;
                        Total += Self.GetRowHeight(I);
                    }
            }
            if ((Rows > 1) && (Self.BandBorderStyle == TBorderStyle.bsSingle))
                Total += (Rows - 1) << 1;
            return Total;
        }
        #endregion

        #region Nested classes
        /// <summary>
        /// Metaclass for TCoolBar, with one shared Instance created in the static constructor.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public class MetaClass : nt
        {
            public static MetaClass Instance;

            public MetaClass()
            {
                FInstanceTypeHandle = typeof(TCoolBar).TypeHandle;
                FClassParent = nt.bfa;
            }
            static MetaClass()
            {
                Instance = new MetaClass();
                RuntimeHelpers.RunClassConstructor(typeof(TCoolBar).TypeHandle);
            }
            /// <summary>
            /// Creates a TCoolBar owned by AOwner.
            /// </summary>
            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                return new TCoolBar(AOwner);
            }
        }
        #endregion
    }
}
