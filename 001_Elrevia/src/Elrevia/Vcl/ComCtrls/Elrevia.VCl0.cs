/*
 * Wraps the native header window class as a control whose columns are THeaderSection items held in
 * a THeaderSections collection. UpdateSections and UpdateItem copy that collection into the native
 * items. CNNotify turns header notifications into the click, resize, track and drag events. Some
 * state is shared across messages: CNNotify records the tracked section and start point for
 * WndProc's live resizing, and records the drag source and target for the capture-release step
 * that reorders the collection. DestroyWnd streams the sections into memory and CreateWnd reads
 * them back, so they survive any window recreation, including the one each style setter triggers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi.System;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.CommCtrl;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;
using static Elrevia.Vcl.CommCtrl.Unit;
using static Elrevia.Vcl.Controls.Unit;
using static Elrevia.Vcl.Units.Graphics;
using static Elrevia.Vcl.Messages.Unit;
using static Elrevia.Vcl.Windows.Unit;
namespace Elrevia.Vcl.ComCtrls
{
  public class TCustomHeaderControl : TWinControl
  {
    /// <summary>
    /// Created through the virtual CreateSections in the constructor; the native items are always
    /// rebuilt from this collection, never the other way round.
    /// </summary>
    internal THeaderSections @FSections;
    /// <summary>
    /// Holds serialized sections only between DestroyWnd and the next CreateWnd; ReadSections frees
    /// it and sets it back to null.
    /// </summary>
    internal TMemoryStream @FSectionStream;
    /// <summary>
    /// True only while ReorderSections runs; UpdateSections returns without touching native items
    /// while it is set, so the order array just sent is not replaced by a delete-and-reinsert.
    /// </summary>
    internal bool @FUpdatingSectionOrder;
    /// <summary>
    /// Set at HDN_ENDDRAG from the drag handler's answer and consumed on NM_RELEASEDCAPTURE, which
    /// is when the collection is actually reordered.
    /// </summary>
    internal bool @FSectionDragged;
    internal TCanvas @FCanvas;
    /// <summary>
    /// Display-order positions read from the native items at HDN_ENDDRAG; DoSectionEndDrag uses
    /// them as indexes into Sections.
    /// </summary>
    internal int @FFromIndex;
    internal int @FToIndex;
    internal bool @FFullDrag;
    internal bool @FHotTrack;
    internal bool @FDragReorder;
    internal TChangeLink @FImageChangeLink;
    internal TCustomImageList @FImages;
    internal THeaderStyle @FStyle;
    /// <summary>
    /// Non-null from track begin until track end; WndProc uses it as the signal that a full-drag
    /// resize is in progress.
    /// </summary>
    internal THeaderSection @FTrackSection;
    /// <summary>
    /// Width of the section and client cursor point captured on each begin or move notification;
    /// WndProc computes the live width as FTrackWidth + current X - FTrackPos.X.
    /// </summary>
    internal int @FTrackWidth;
    internal TPoint @FTrackPos;
    internal TCustomDrawSectionEvent @FOnDrawSection;
    internal TCustomSectionNotifyEvent @FOnSectionClick;
    internal TCustomSectionNotifyEvent @FOnSectionResize;
    internal TCustomSectionTrackEvent @FOnSectionTrack;
    internal TSectionDragEvent @FOnSectionDrag;
    internal TNotifyEvent @FOnSectionEndDrag;
    internal TCustomHCCreateSectionClassEvent @FOnCreateSectionClass;
    public TCustomHeaderControl(Component AOwner)
    : base((Component)(AOwner))
    {
      // Clears every inherited style flag before the header-specific defaults are set.
      ControlStyle = 0;
      Align = TAlign.alTop;
      Height = 17;
      // Virtual call so a descendant can supply its own collection type.
      @FSections = this.CreateSections();
      @FCanvas = (TCanvas)new TControlCanvas();
      ((TControlCanvas)(TCanvas)@FCanvas).Control = this;
      @FImageChangeLink = new TChangeLink();
      // Any change in the attached image list re-sends the list to the native window and rebuilds
      // the items.
      @FImageChangeLink.set_OnChange(new TNotifyEvent(ImageListChange));
      @FFullDrag = true;
      @FDragReorder = false;
      @FSectionDragged = false;
      @FUpdatingSectionOrder = false;
      @FSectionStream = null;
    }

    public override void Dispose()
    {
      // Guarded by Disposed_ so a second call does nothing; the stream is freed only when a
      // DestroyWnd left sections that were never read back.
      if (!Disposed_)
      {
        @FCanvas.Free();
        @FSections.Free();
        @FImageChangeLink.Free();
        if (@FSectionStream != null)
          @FSectionStream.Free(); 
        base.Dispose();
        Disposed_ = true;
      }

    }
    [BrowsableAttribute(false)]
    public TCanvas Canvas
    {
      get
      {
        return @FCanvas;
      }

    }
    // static constructor
    static TCustomHeaderControl() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    /// <summary>
    /// Factory object for this control type: its constructor records the instance type and parent
    /// entry, the static constructor makes sure TCustomHeaderControl's class constructor runs
    /// first, and the override builds a new control for the given owner.
    /// </summary>
    [CLSCompliant(false), ComVisible(false)]
    public class aau : TWinControl.kc
    {
      public aau()
      {
        FInstanceTypeHandle = typeof(TCustomHeaderControl).TypeHandle;
        FClassParent = TWinControl.kc.bbr;
      }

      /// <summary>
      /// Single shared instance of the factory.
      /// </summary>
      public static aau brl = new aau();
      static aau()
      {
        RuntimeHelpers.RunClassConstructor(typeof(TCustomHeaderControl).TypeHandle);
      }

      public override object __n44d8890f883820620ec58307(Component AOwner)
      {
        return new TCustomHeaderControl(AOwner);
      }

    }

    /// <summary>
    /// Reverses the section order and widens the new first section to fill the client width.
    /// Example: client 200, widths [50,80,30]; ClientWidth becomes 200-50-80 = 70, the reversed
    /// widths are [30,80,50], then the last is set to 50 and the first to 70, giving [70,80,50].
    /// Only runs with a window handle and at least one section.
    /// </summary>
    public override void FlipChildren(bool AllLevels)
    {
      int ClientWidth;
      int i;
      int i_max;
      int FirstWidth;
      THeaderSections tempSections;
      THeaderSection NewSection;
      if (HandleAllocated() && (Sections.Count > 0))
      {
        ClientWidth = this.ClientWidth;
        FirstWidth = Sections[0].Width;
        {
          i = 0;
          // Upper bound is Count-2, so the last section's width is left out of the subtraction.
          i_max = Sections.Count - 2;
          if (i <= i_max)
          {
            i_max++;
            do
            {
              ClientWidth -= Sections[i].Width;
              i++;
            } while (i != i_max);
          }
        }

        // A full copy is needed because assigning in place would overwrite sections that the
        // reversal still has to read.
        tempSections = new THeaderSections(this);
        try
        {
          {
            i = 0;
            i_max = Sections.Count - 1;
            if (i <= i_max)
            {
              i_max++;
              do
              {
                NewSection = tempSections.Add();
                NewSection.Assign(Sections[i]);
                i++;
              } while (i != i_max);
            }
          }

          {
            i = 0;
            i_max = Sections.Count - 1;
            if (i <= i_max)
            {
              i_max++;
              do
              {
                // Position i receives the copy of position Count-1-i.
                Sections[i].Assign(tempSections[Sections.Count - i - 1]);
                i++;
              } while (i != i_max);
            }
          }

        }
        finally
        {
          tempSections.Free();
        }

        // With a single section the widths are left as assigned, since first and last are the same
        // item.
        if (Sections.Count > 1)
        {
          Sections[Sections.Count - 1].Width = FirstWidth;
          Sections[0].Width = ClientWidth;
        }

        // Pushes the flipped collection into the native items.
        this.UpdateSections();
      }

    }
    [MessageMethod(45116)]
    public virtual void CMBiDiModeChanged(ref TMessage Message)
    {
      int i;
      int i_max;
      base.CMBiDiModeChanged(ref Message);
      if (HandleAllocated())
      {
        {
          i = 0;
          i_max = Sections.Count - 1;
          if (i <= i_max)
          {
            i_max++;
            do
            {
              if (Sections[i].ParentBiDiMode)
              {
                Sections[i].ParentBiDiModeChanged();
              }

              i++;
            } while (i != i_max);
          }
        }

      }

    }
    [MessageMethod(48171)]
    public virtual void CNDrawItem(ref TWMDrawItem Message)
    {
      int State;
      tagDRAWITEMSTRUCT @DrawItemStruct;

      @DrawItemStruct = Message.DrawItemStruct;
      State = SaveDC(@DrawItemStruct.hDC);
      @FCanvas.Lock();
      try
      {
        @FCanvas.Handle = @DrawItemStruct.hDC ;
        @FCanvas.Font = this.Font;
        @FCanvas.Brush.Color = clBtnFace;
        @FCanvas.Brush.Style = TBrushStyle.bsSolid;
        this.DrawSection(this.Sections[(int)(@DrawItemStruct.itemID)], @DrawItemStruct.rcItem, (@DrawItemStruct.itemState & (uint)(ODS_SELECTED)) != 0);
      }
      finally
      {
        // The DC is detached from the canvas before it is restored, so the canvas does not keep a
        // handle it does not own.
        @FCanvas.Handle = 0 ;
        @FCanvas.Unlock();
        RestoreDC(@DrawItemStruct.hDC, State);
      }

      // Result 1 tells the sender the item was drawn.
      Message.Result = 1;
    }
    [MessageMethod(48206)]
    public virtual void CNNotify(ref TWMNotifyHC Message)
    {
      _HD_HITTESTINFO InfoRec = default(_HD_HITTESTINFO);
      _HD_ITEM Item = default(_HD_ITEM);
      THeaderSection Section;
      TSectionTrackState State;
      int ItemWidth;
      object HitTest;
      tagNMHEADER @HDNotify;

      @HDNotify = Message.HDNotify;
      switch (@HDNotify.Hdr.code)
      {
        case HDN_ITEMCLICKA:
        case HDN_ITEMCLICKW:
          SectionClick(Sections[@HDNotify.Item]);
          break;
        case HDN_ITEMCHANGEDA:
        case HDN_ITEMCHANGEDW:
          // Only width changes are mirrored. The field is written directly rather than through the
          // Width property, and the resize event fires only when the value actually differs.
          Item = (_HD_ITEM)(Marshal.PtrToStructure(@HDNotify.PItem ,typeof(_HD_ITEM)));
          if ((Item.Mask & HDI_WIDTH) != 0)
          {
            Section = Sections[@HDNotify.Item];
            if (Section.FWidth != Item.cxy)
            {
              Section.FWidth = Item.cxy;
              this.SectionResize(Section);
            }
          }

          break;
        case HDN_BEGINTRACKA:
        case HDN_BEGINTRACKW:
        case HDN_ENDTRACKA:
        case HDN_ENDTRACKW:
        case HDN_TRACKA:
        case HDN_TRACKW:
          Section = Sections[@HDNotify.Item];
          // Maps the six codes to three states: begin, end, and move for any tracking notification
          // that is not begin or end.
          switch (@HDNotify.Hdr.code)
          {
            case HDN_BEGINTRACKA:
            case HDN_BEGINTRACKW:
              State = TSectionTrackState.tsTrackBegin;
              break;
            case HDN_ENDTRACKA:
            case HDN_ENDTRACKW:
              State = TSectionTrackState.tsTrackEnd;
              break;
            default:
              State = TSectionTrackState.tsTrackMove;
              break;
          }

          try
          {
            // For begin and move, the section, its width and the cursor position are recorded.
            // GetMessagePos packs X in the low 16 bits and Y in the high 16; for 0x00C80064 that
            // gives X=100 and Y=200, which is then converted to client coordinates.
            if (State != TSectionTrackState.tsTrackEnd)
            {
              @FTrackSection = Section;
              @FTrackWidth = Section.Width;
              ItemWidth = (int)(GetMessagePos());
              @FTrackPos.X = ItemWidth & 65535;
              @FTrackPos.Y = (int)((uint)ItemWidth >> 16);
              Elrevia.Vcl.Windows.Unit.ScreenToClient(Handle, ref @FTrackPos);
            }

            Item = (_HD_ITEM)(Marshal.PtrToStructure(@HDNotify.PItem ,typeof(_HD_ITEM)));
            // Clamps to the section's range, for example min 20 and max 300: 10 becomes 20 and 400
            // becomes 300. The max test runs last, so it wins if min exceeds max.
            if (Item.cxy < Section.FMinWidth)
              Item.cxy = Section.FMinWidth; 
            if (Item.cxy > Section.FMaxWidth)
              Item.cxy = Section.FMaxWidth; 
            this.SectionTrack(Section, Item.cxy, State);
            // Writes the clamped width back into the native structure at the cxy offset, so the
            // header itself applies the clamped value.
            Marshal.WriteInt32(@HDNotify.PItem, (int)Marshal.OffsetOf(typeof(_HD_ITEM), "cxy"), Item.cxy);
          }
          finally
          {
            // Cleared only on track end, even if a handler throws, which stops WndProc's live
            // tracking.
            if (State == TSectionTrackState.tsTrackEnd)
              @FTrackSection = null; 
          }

          break;
        case HDN_ENDDRAG:
          // Returning 0 lets the native control apply its own reorder.
          Message.Result = 0;
          ItemWidth = (int)(GetMessagePos());
          InfoRec.Point.X = ItemWidth & 65535;
          Elrevia.Vcl.Windows.Unit.ScreenToClient(Handle, ref InfoRec.Point);
          // The hit-test uses the release point's X with Y forced to the vertical middle, so the
          // point lies on the header row.
          InfoRec.Point.Y = ClientHeight / 2;
          HitTest = InfoRec;
          SendGetStructMessage(Handle, HDM_HITTEST, 0, ref HitTest, true);
          InfoRec = (_HD_HITTESTINFO)HitTest;
          Item.Mask = HDI_ORDER;
          // A negative item means no section is under the point, so the target is taken from the
          // flags: to the left gives the first position, and to the right or nowhere gives the
          // last.
          if (InfoRec.Item < 0)
          {
            // Is the cursor positioned to the left or right of columns?  Order will
            // be the same as the column order in the control, so we can lookup
            // quickly
            if ((InfoRec.Flags & HHT_TOLEFT) != 0)
              FToIndex = 0;
            else
            {
              if ((InfoRec.Flags & HHT_TORIGHT) != 0 || (InfoRec.Flags & HHT_NOWHERE) != 0)
                FToIndex = Sections.Count - 1; 
            }

          }
          else
          {
            Header_GetItem(Handle, InfoRec.Item, ref Item);
            FToIndex = Item.iOrder;
          }

          // The source's display position is read from the native item, and the handler then
          // decides whether the reorder happens.
          Header_GetItem(Handle, @HDNotify.Item, ref Item);
          FFromIndex = Item.iOrder;
          FSectionDragged = this.DoSectionDrag(Sections[FFromIndex], Sections[FToIndex]);
          break;
        // Arrives once the drag releases the mouse; the collection is reordered only if the
        // handler allowed it.
        case NM_RELEASEDCAPTURE:
          if (FSectionDragged)
            this.DoSectionEndDrag(); 
          break;
      }

      Message.HDNotify = @HDNotify;
    }
    [MessageMethod(513)]
    public virtual void WMLButtonDown(ref TWMMouse Message)
    {
      int Index;
      _HD_HITTESTINFO InfoRec = default(_HD_HITTESTINFO);
      object HitTest;

      InfoRec.Point.X = Message.Pos.X;
      InfoRec.Point.Y = Message.Pos.Y;
      HitTest = InfoRec;
      Index = SendGetStructMessage(Handle, HDM_HITTEST, 0, ref HitTest, true);
      InfoRec = (_HD_HITTESTINFO)HitTest;
      if (Index < 0 || (InfoRec.Flags & HHT_ONHEADER) == 0 || Sections[Index].AllowClick)
        base.WMLButtonDown(ref Message);
    }
    [MessageMethod(5)]
    public virtual void WMSize(ref TWMSize Message)
    {
      int Remaining, WidthPerSection, Extra, TempWidth, SectionIndex;
      THeaderSection Section;
      TList Sizeable;

      base.WMSize(ref Message);
      if ((HandleAllocated()) && (TComponentHelper.get_ComponentState(this) & TComponentState.csReading) == 0)
      {
        // Holds the AutoSize sections that are still being sized.
        Sizeable = new TList();
        try
        {
          Remaining = this.ClientWidth;
          {
            SectionIndex = 0;
            TempWidth = Sections.Count - 1;
            if (SectionIndex <= TempWidth)
            {
              TempWidth++;
              do
              {
                Section = Sections[SectionIndex];
                if (Section.AutoSize)
                  Sizeable.Add(Section);
                else
                  Remaining -= Section.Width; 
                SectionIndex++;
              } while (SectionIndex != TempWidth);
            }

          }

          if (Sizeable.Count != 0)
          {
            // Width changes are batched so the collection updates once at EndUpdate.
            Sections.BeginUpdate();
            try
            {
              do
              {
                TempWidth = Sizeable.Count;
                // Extra is the remainder of the division and is added only to the section at index
                // 0.
                Extra = Remaining % TempWidth;
                WidthPerSection = Remaining / TempWidth;
                {
                  SectionIndex = TempWidth - 1;
                  if (SectionIndex >= 0)
                    do
                    {
                      Section = Sizeable[SectionIndex] as THeaderSection;
                      if (SectionIndex == 0)
                        WidthPerSection += Extra; 
                      Section.Width = WidthPerSection;
                      SectionIndex--;
                    } while (SectionIndex != -1);
                }

                // Recomputed because the first pass added Extra to WidthPerSection.
                WidthPerSection = Remaining / TempWidth;
                {
                  SectionIndex = TempWidth - 1;
                  if (SectionIndex >= 0)
                    do
                    {
                      Section = Sizeable[SectionIndex] as THeaderSection;
                      if (SectionIndex == 0)
                        WidthPerSection += Extra; 
                      // A section whose width did not end up at the assigned value is dropped and
                      // its actual width is taken from Remaining. Deleting while walking downward
                      // keeps lower indexes valid.
                      if (Section.Width != WidthPerSection)
                      {
                        Sizeable.Delete(SectionIndex);
                        Remaining -= Section.Width;
                      }

                      SectionIndex--;
                    } while (SectionIndex != -1);
                }

              } while (!(Sizeable.Count == 0 || Sizeable.Count == TempWidth));
            }
            finally
            {
              Sections.EndUpdate();
            }

          }

        }
        finally
        {
          Sizeable.Free();
        }

      }

    }
    [MessageMethod(71)]
    public virtual void WMWindowPosChanged(ref TWMWindowPosMsg Message)
    {
      // CreateParams strips the class redraw flags, so a repaint is requested here after any move
      // or resize.
      base.WMWindowPosChanged(ref Message);
      this.Invalidate();
    }
    protected internal virtual THeaderSection CreateSection()
    {
      // Starts from the default section class and lets the handler replace it by reference; the
      // chosen class then builds the item with Sections as its collection.
      THeaderSection.TMetaHeaderSection SectionClass;
      SectionClass = THeaderSection.TMetaHeaderSection.Instance;
      if (@FOnCreateSectionClass != null)
        @FOnCreateSectionClass(this, ref SectionClass);
      return SectionClass.__n44d8890f883820620ec58307((TCollection)(Sections)) as THeaderSection;
    }
    protected internal virtual THeaderSections CreateSections()
    {
      return new THeaderSections(this);
    }
    protected internal override void CreateParams(ref TCreateParams Params)
    {
      // Creates the control on the native header class, using style bits taken from the
      // HeaderStyles table by FStyle plus one flag each for full drag, hot tracking and
      // drag-reorder. These bits are fixed at creation, which is why their setters recreate the
      // window.
      Unit.InitCommonControl(ICC_LISTVIEW_CLASSES);
      base.CreateParams(ref Params);
      CreateSubClass(ref Params, "SysHeader32");
      Params.Style |= Unit.HeaderStyles[(byte)(@FStyle)];
      if (@FFullDrag)
        Params.Style |= HDS_FULLDRAG; 
      if (@FHotTrack)
        Params.Style |= HDS_HOTTRACK; 
      if (@FDragReorder)
        Params.Style |= HDS_DRAGDROP; 
      Params.WindowClass.style = Params.WindowClass.style & ~(uint)(CS_HREDRAW | CS_VREDRAW);
    }
    protected internal override void CreateWnd()
    {
      // The image list is attached only if its handle exists. Sections come back from the stream
      // when a window was destroyed earlier; otherwise they are rebuilt from the collection.
      base.CreateWnd();
      if (Images != null && Images.HandleAllocated())
        Header_SetImageList(Handle, Images.Handle); 
      if (@FSectionStream != null)
        ReadSections(this);
      else
        UpdateSections(); 
    }
    protected internal override void DestroyWnd()
    {
      // Serializes the sections before the native window goes away. An existing stream is reused,
      // and the position is reset to 0 so ReadSections starts at the beginning.
      TWriter Writer;
      if (@FSectionStream == null)
        @FSectionStream = new TMemoryStream(); 
      Writer = new TWriter(@FSectionStream, 1024);
      try
      {
        Writer.WriteCollection(@FSections);
      }
      finally
      {
        Writer.Free();
        @FSectionStream.Position = 0L;
      }
      base.DestroyWnd();
    }
    protected internal virtual void DrawSection(THeaderSection Section, [In] TRect Rect, bool Pressed)
    {
      // With no handler, the rectangle is filled with the canvas brush, which CNDrawItem has just
      // set to button face.
      if (FOnDrawSection != null)
        FOnDrawSection(this, Section, Rect, Pressed); 
      else
        @FCanvas.FillRect(Rect); 
    }
    protected internal override void Notification(Component AComponent, TOperation Operation)
    {
      base.Notification(AComponent, Operation);
      // Goes through the Images setter so the change link is unregistered and the native list is
      // cleared.
      if (Operation == TOperation.opRemove && AComponent == Images)
        Images = null; 
    }
    protected internal virtual void SectionClick(THeaderSection Section)
    {
      if (FOnSectionClick != null)
        FOnSectionClick(this, Section); 
    }
    protected internal virtual void SectionDrag(THeaderSection FromSection, THeaderSection ToSection, ref bool AllowDrag)
    {
      if (FOnSectionDrag != null)
        FOnSectionDrag(this, FromSection, ToSection, ref AllowDrag); 
    }
    protected internal virtual void SectionEndDrag()
    {
      if (FOnSectionEndDrag != null)
        FOnSectionEndDrag(this); 
    }
    protected internal virtual void SectionResize(THeaderSection Section)
    {
      if (FOnSectionResize != null)
        FOnSectionResize(this, Section); 
    }
    protected internal virtual void SectionTrack(THeaderSection Section, int Width, TSectionTrackState State)
    {
      if (FOnSectionTrack != null)
        FOnSectionTrack(this, Section, Width, State); 
    }
    protected internal virtual void SetImages(TCustomImageList Value)
    {
      // Unregisters the old list, then registers the new one and asks for a free notification so
      // Notification can detach it on removal. The native list is set to the new handle, or 0 for
      // none, and the items are rebuilt.
      if (Images != null)
        Images.UnRegisterChanges(@FImageChangeLink); 
      @FImages = Value;
      if (Images != null)
      {
        Images.RegisterChanges(@FImageChangeLink);
        TComponentHelper.FreeNotification(Images, this);
        Header_SetImageList(Handle, Images.Handle);
      }
      else
        Header_SetImageList(Handle ,0); 
      this.UpdateSections();
    }
    protected internal override void WndProc(ref TMessage Message)
    {
      // Gives live feedback during a full-drag resize. It acts only while a section is tracked,
      // the mouse is captured and both the control and the system allow full drag. Example: track
      // width 100 at X 150, mouse at 120 gives 70; with min 80 the overshoot is -10, the width
      // becomes 80 and XPos becomes 130.
      int Width;
      bool Clamped;
      int Overshoot;
      TWMMouse MouseMessage;
      if (Message.Msg == WM_MOUSEMOVE && IsFullDrag(this) && @FTrackSection != null && MouseCapture)
      {
        MouseMessage = new TWMMouse(Message);
        Width = @FTrackWidth + MouseMessage.XPos - @FTrackPos.X;
        Clamped = false;
        Overshoot = 0;
        if (Width < @FTrackSection.FMinWidth)
        {
          Overshoot = Width - @FTrackSection.FMinWidth;
          Width = @FTrackSection.FMinWidth;
          Clamped = true;
        }

        if (Width > @FTrackSection.FMaxWidth)
        {
          Overshoot = Width - @FTrackSection.FMaxWidth;
          Width = @FTrackSection.FMaxWidth;
          Clamped = true;
        }

        this.SectionTrack(@FTrackSection, Width, TSectionTrackState.tsTrackMove);
        if (Clamped)
          MouseMessage.XPos = (short)(MouseMessage.XPos - Overshoot); 
      }

      base.WndProc(ref Message);
    }
    /// <summary>
    /// This and the following redeclared properties forward to the inherited members unchanged and
    /// only add designer attributes; each stored_ method forwards the base's storage test.
    /// </summary>
    [DefaultValue((short)(1))]
    [BrowsableAttribute(true)]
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
    public new TAnchors Anchors
    {
      [System.Runtime.CompilerServices.SpecialName]
      get
      {
        return base.Anchors;
      }

      [System.Runtime.CompilerServices.SpecialName]
      set
      {
        base.Anchors = value;
      }

    }
    public new bool stored_Anchors()
    {
      return base.stored_Anchors();
    }
    public new TBiDiMode BiDiMode
    {
      [System.Runtime.CompilerServices.SpecialName]
      get
      {
        return base.BiDiMode;
      }

      [System.Runtime.CompilerServices.SpecialName]
      set
      {
        base.BiDiMode = value;
      }

    }
    public new bool stored_BiDiMode()
    {
      return base.stored_BiDiMode();
    }
    [DefaultValue(0)]
    [BrowsableAttribute(true)]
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
    [DefaultValue((short)(-12))]
    [BrowsableAttribute(true)]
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
    [DefaultValue((short)(0))]
    [BrowsableAttribute(true)]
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
    [DefaultValue((short)(0))]
    [BrowsableAttribute(true)]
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
    /// <summary>
    /// Changing this recreates the window, because the drag-drop style is applied only in
    /// CreateParams.
    /// </summary>
    [DefaultValue((short)(0))]
    [BrowsableAttribute(true)]
    public bool DragReorder
    {
      get
      {
        return @FDragReorder;
      }

      [param: In]
      set
      {
        SetDragReorder(value);
      }

    }
    [BrowsableAttribute(true)]
    public bool FullDrag
    {
      get
      {
        return @FFullDrag;
      }

      set
      {
        SetFullDrag(value);
      }

    }
    [BrowsableAttribute(true)]
    public bool HotTrack
    {
      get
      {
        return @FHotTrack;
      }

      set
      {
        SetHotTrack(value);
      }

    }
    public new bool Enabled
    {
      [System.Runtime.CompilerServices.SpecialName]
      get
      {
        return base.Enabled;
      }

      [System.Runtime.CompilerServices.SpecialName]
      set
      {
        base.Enabled = value;
      }

    }
    public new bool stored_Enabled()
    {
      return base.stored_Enabled();
    }
    public new TFont Font
    {
      [System.Runtime.CompilerServices.SpecialName]
      get
      {
        return base.Font;
      }

      [System.Runtime.CompilerServices.SpecialName]
      set
      {
        base.Font = value;
      }

    }
    public new bool stored_Font()
    {
      return base.stored_Font();
    }
    [BrowsableAttribute(true)]
    public TCustomImageList Images
    {
      get
      {
        return @FImages;
      }

      set
      {
        SetImages(value);
      }

    }
    [BrowsableAttribute(true)]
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
    /// <summary>
    /// Setting this copies the given collection with Assign; the instance owned by the control is
    /// kept.
    /// </summary>
    [BrowsableAttribute(true)]
    public THeaderSections Sections
    {
      get
      {
        return @FSections;
      }

      set
      {
        SetSections(value);
      }

    }
    [BrowsableAttribute(true)]
    public THeaderStyle Style
    {
      get
      {
        return @FStyle;
      }

      set
      {
        SetStyle(value);
      }

    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TCustomHCCreateSectionClassEvent get_OnCreateSectionClass()
    {
      return @FOnCreateSectionClass;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnCreateSectionClass(TCustomHCCreateSectionClassEvent Value)
    {
      @FOnCreateSectionClass = Value;
    }
    /// <summary>
    /// Each event stores a single handler: add replaces any existing handler instead of combining,
    /// and remove clears it only when the same delegate is stored.
    /// </summary>
    public event TCustomHCCreateSectionClassEvent OnCreateSectionClass
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        set_OnCreateSectionClass(value);
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if ((object)get_OnCreateSectionClass() == (object)value)
          set_OnCreateSectionClass(null); 
      }

    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TCustomDrawSectionEvent get_OnDrawSection()
    {
      return @FOnDrawSection;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnDrawSection(TCustomDrawSectionEvent Value)
    {
      @FOnDrawSection = Value;
    }
    public event TCustomDrawSectionEvent OnDrawSection
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        set_OnDrawSection(value);
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if ((object)get_OnDrawSection() == (object)value)
          set_OnDrawSection(null); 
      }

    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TCustomSectionNotifyEvent get_OnSectionClick()
    {
      return @FOnSectionClick;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnSectionClick(TCustomSectionNotifyEvent Value)
    {
      @FOnSectionClick = Value;
    }
    public event TCustomSectionNotifyEvent OnSectionClick
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        set_OnSectionClick(value);
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if ((object)get_OnSectionClick() == (object)value)
          set_OnSectionClick(null); 
      }

    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TSectionDragEvent get_OnSectionDrag()
    {
      return @FOnSectionDrag;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnSectionDrag(TSectionDragEvent Value)
    {
      @FOnSectionDrag = Value;
    }
    public event TSectionDragEvent OnSectionDrag
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        set_OnSectionDrag(value);
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if ((object)get_OnSectionDrag() == (object)value)
          set_OnSectionDrag(null); 
      }

    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnSectionEndDrag()
    {
      return @FOnSectionEndDrag;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnSectionEndDrag(TNotifyEvent Value)
    {
      @FOnSectionEndDrag = Value;
    }
    public event TNotifyEvent OnSectionEndDrag
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        set_OnSectionEndDrag(value);
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if ((object)get_OnSectionEndDrag() == (object)value)
          set_OnSectionEndDrag(null); 
      }

    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TCustomSectionNotifyEvent get_OnSectionResize()
    {
      return @FOnSectionResize;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnSectionResize(TCustomSectionNotifyEvent Value)
    {
      @FOnSectionResize = Value;
    }
    public event TCustomSectionNotifyEvent OnSectionResize
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        set_OnSectionResize(value);
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if ((object)get_OnSectionResize() == (object)value)
          set_OnSectionResize(null); 
      }

    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TCustomSectionTrackEvent get_OnSectionTrack()
    {
      return @FOnSectionTrack;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnSectionTrack(TCustomSectionTrackEvent Value)
    {
      @FOnSectionTrack = Value;
    }
    public event TCustomSectionTrackEvent OnSectionTrack
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        set_OnSectionTrack(value);
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if ((object)get_OnSectionTrack() == (object)value)
          set_OnSectionTrack(null); 
      }

    }
    internal bool DoSectionDrag(THeaderSection FromSection, THeaderSection ToSection)
    {
      // Starts as true, so a drag is allowed when no handler is assigned.
      bool Dummy;
      Dummy = true;
      this.SectionDrag(FromSection, ToSection, ref Dummy);
      return Dummy;
    }
    internal void DoSectionEndDrag()
    {
      // The flag is cleared first, then the collection is reordered, then listeners are told.
      @FSectionDragged = false;
      ReorderSections(this, Sections[FFromIndex], Sections[FToIndex]);
      this.SectionEndDrag();
    }
    internal void ImageListChange(Object Sender)
    {
      Header_SetImageList(Handle, (Sender as TCustomImageList).Handle);
      this.UpdateSections();
    }
    internal void SetDragReorder([In] bool Value)
    {
      // Same pattern as the other style setters: only an actual change recreates the window, and
      // the sections survive through the DestroyWnd and CreateWnd stream.
      if (@FDragReorder != Value)
      {
        @FDragReorder = Value;
        this.RecreateWnd();
      }

    }
    internal void SetFullDrag(bool Value)
    {
      if (@FFullDrag != Value)
      {
        @FFullDrag = Value;
        this.RecreateWnd();
      }

    }
    internal void SetHotTrack(bool Value)
    {
      if (@FHotTrack != Value)
      {
        @FHotTrack = Value;
        this.RecreateWnd();
      }

    }
    internal void SetSections(THeaderSections Value)
    {
      @FSections.Assign(Value);
    }
    internal void SetStyle(THeaderStyle Value)
    {
      if (@FStyle != Value)
      {
        @FStyle = Value;
        this.RecreateWnd();
      }

    }
    internal void UpdateItem(int Message, int Index)
    {
      // Builds a native item from section Index with its width, text and format, and sends it with
      // Message, either the insert or the set-item code, at Section.Index. The text is copied to
      // unmanaged memory and freed in finally once the send has returned.
      THeaderSection Section;
      _HD_ITEM HeaderSection = default(_HD_ITEM);
      string Text;
      TAlignment Alignment;

      Section = this.Sections[Index];
      HeaderSection.Mask = HDI_WIDTH | HDI_TEXT | HDI_FORMAT;
      HeaderSection.cxy = Section.Width;
      HeaderSection.pszText = Marshal.StringToHGlobalAuto(Section.Text);
      try
      {
        Text = Section.Text;
        HeaderSection.cchTextMax = Text != null ? Text.Length : 0;
        Alignment = Section.Alignment;
        // Right-to-left sections have their alignment mirrored before mapping; any value other
        // than left or right justify maps to centered.
        if (Section.UseRightToLeftAlignment())
          ChangeBiDiModeAlignment(ref Alignment); 
        switch (Alignment)
        {
          case TAlignment.taLeftJustify:
            HeaderSection.fmt = HDF_LEFT;
            break;
          case TAlignment.taRightJustify:
            HeaderSection.fmt = HDF_RIGHT;
            break;
          default:
            HeaderSection.fmt = HDF_CENTER;
            break;
        }

        if (Section.Style == THeaderSectionStyle.hsOwnerDraw)
          HeaderSection.fmt |= HDF_OWNERDRAW; 
        else
          HeaderSection.fmt |= HDF_STRING; 
        if (Section.UseRightToLeftReading())
          HeaderSection.fmt |= HDF_RTLREADING; 
        // An image is attached only when an image list is assigned and the section's index is
        // non-negative.
        if (Images != null && Section.FImageIndex >= 0)
        {
          HeaderSection.Mask |= HDI_IMAGE;
          HeaderSection.fmt |= HDF_IMAGE;
          HeaderSection.iImage = Section.FImageIndex;
        }

        SendStructMessage(Handle, (uint)(Message), Section.Index, HeaderSection);
      }
      finally
      {
        Marshal.FreeHGlobal(HeaderSection.pszText);
      }

    }
    internal void UpdateSection(int Index)
    {
      if (HandleAllocated())
        UpdateItem(Unit._HDM_SETITEM, Index);
    }
    internal void UpdateSections()
    {
      int I, Count;
      // Removes all native items by repeatedly deleting position 0, then inserts one item per
      // section in collection order. It does nothing without a handle or while ReorderSections
      // runs. A count of 0 from the native control makes the delete loop skip.
      if (HandleAllocated() && !@FUpdatingSectionOrder)
      {
        Count = Unit.SendMessage(Handle, HDM_GETITEMCOUNT, 0, 0) - 1;
        {
          if (Count >= 0)
          {
            Count++;
            do
            {
              Unit.SendMessage(Handle, HDM_DELETEITEM, 0, 0);
              Count--;
            } while (Count != 0);
          }

        }

        {
          I = 0;
          Count = Sections.Count - 1;
          if (I <= Count)
          {
            Count++;
            do
            {
              UpdateItem(Unit._HDM_INSERTITEM, I);
              I++;
            } while (I != Count);
          }

        }

      }

    }
    private static void ReadSections([In] TCustomHeaderControl Self)
    {
      // ReadValue consumes the leading value marker that WriteCollection wrote, then
      // ReadCollection fills the emptied collection. The stream is then freed and nulled, so the
      // next CreateWnd rebuilds from the collection instead.
      TReader Reader;
      if (Self.FSectionStream != null)
      {
        Self.Sections.Clear();
        Reader = new TReader(Self.@FSectionStream, 1024);
        try
        {
          Reader.ReadValue();
          Reader.ReadCollection(Self.Sections);
        }
        finally
        {
          Reader.Free();
        }

        Self.@FSectionStream.Free();
        Self.@FSectionStream = null;
      }

    }
    private static bool IsFullDrag([In] TCustomHeaderControl Self)
    {
      // True only when the FullDrag property is on and the system setting for dragging full
      // windows is on; a failed query counts as off.
      LongBool FullWindows = default(LongBool);
      int Result;
      if (!Self.FullDrag || (int)SystemParametersInfo(SPI_GETDRAGFULLWINDOWS, 0, ref FullWindows, 0) == 0 || (int)FullWindows == 0)
        Result = 0;
      else
        Result = 1;
      return Result != 0;
    }
    private static void ReorderSections([In] TCustomHeaderControl Self, THeaderSection FromSection, THeaderSection ToSection)
    {
      // Moves the dragged section, found by ID, to the target's index, then sends the section IDs
      // in the new collection order as the native order array. Example: IDs [0,1,2] with ID 0
      // moved to index 2 gives the order [1,2,0].
      int Count, I;
      int[] Indexes;
      Self.FUpdatingSectionOrder = true;
      try
      {
        Self.Sections.FindItemID(FromSection.ID).Index = ToSection.Index;
        Indexes = new int[Self.Sections.Count];
        {
          I = 0;
          Count = Self.Sections.Count - 1;
          if (I <= Count)
          {
            Count++;
            do
            {
              Indexes[I] = Self.Sections[I].ID;
              I++;
            } while (I != Count);
          }

        }

        Header_SetOrderArray(Self.Handle, Self.Sections.Count, Indexes);
      }
      finally
      {
        Self.FUpdatingSectionOrder = false;
      }

    }
  }
}
