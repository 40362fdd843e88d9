/*
 * Wraps the native SysTabControl32 tab strip as a container control whose tab captions live in
 * FTabs and whose layout options live in F* fields. CreateParams turns those fields into window
 * style bits, so most setters store a value and call RecreateWnd, while tab size, ragged-right and
 * image list changes are sent to the live window. Before the native window is destroyed, WMDestroy
 * copies the tab texts and selected index into FSaveTabs and FSaveTabIndex, and CreateWnd restores
 * them afterwards. Native notifications reach CanChange, Change, DrawTab and GetImageIndex, which
 * call the optional OnChanging, OnChange, OnDrawTab and OnGetImageIndex handlers.
 */
namespace Elrevia.Vcl.ComCtrls {
  /// <summary>
  /// Most state is split between these fields and the native window, so code that changes a style
  /// field must also recreate or update the window.
  /// </summary>
  public class TCustomTabControl : Elrevia.Vcl.TWinControl {
    internal Elrevia.Vcl.TCanvas FCanvas;
    internal bool FHotTrack;
    internal Elrevia.Vcl.TChangeLink FImageChangeLink;
    internal Elrevia.Vcl.TCustomImageList FImages;
    internal bool FMultiLine;
    internal bool FMultiSelect;
    internal bool FOwnerDraw;
    internal bool FRaggedRight;
    /// <summary>
    /// Selected tab index taken in WMDestroy; it is read only while FSaveTabs is non-null.
    /// </summary>
    internal int FSaveTabIndex;
    /// <summary>
    /// Copy of the tab captions that survives window recreation; it is non-null only between
    /// WMDestroy and the next CreateWnd, which frees it and sets it back to null.
    /// </summary>
    internal Elrevia.Vcl.TStringList FSaveTabs;
    internal bool FScrollOpposite;
    internal Elrevia.Vcl.TTabStyle FStyle;
    internal Elrevia.Vcl.ComCtrls.TTabPosition FTabPosition;
    internal Elrevia.Vcl.TStrings FTabs;
    /// <summary>
    /// X holds the fixed tab width and Y the tab height; zero in both means the native control
    /// chooses the sizes.
    /// </summary>
    internal Elrevia.Vcl.Types.TSmallPoint FTabSize;
    internal bool FUpdating;
    /// <summary>
    /// Last rectangle the native control produced in TCMAdjustRect for a non-top position and a
    /// non-enlarging request, reused if a later adjustment throws.
    /// </summary>
    internal Elrevia.Vcl.Types.TRect FSavedAdjustRect;
    internal Elrevia.Vcl.Classes.TNotifyEvent FOnChange;
    internal Elrevia.Vcl.ComCtrls.TTabChangingEvent FOnChanging;
    internal Elrevia.Vcl.TDrawTabEvent FOnDrawTab;
    internal Elrevia.Vcl.ComCtrls.TTabGetImageEvent FOnGetImageIndex;

    /// <summary>
    /// Starts from ClientRect and passes it to the native control in struct message 4904, then
    /// reads back the adjusted rectangle. For tpTop the top edge moves down 2 more pixels, so a
    /// returned top of 24 becomes 26. AdjustClientRect uses this rectangle as the area for child
    /// controls.
    /// </summary>
    internal Elrevia.Vcl.Types.TRect GetDisplayRect() {
      var rect = new Elrevia.Vcl.Types.TRect();
      rect = ClientRect;
      uint handle = 0u;
      handle = Handle;
      int msg = 4904;
      int wParam = 0;
      object boxedRect = null;
      // The rectangle is boxed so the helper can fill it by reference, and the unboxed result
      // replaces the local copy.
      boxedRect = rect;
      Elrevia.Vcl.Messages.Unit.SendGetStructMessage(handle, (uint)msg, wParam, ref boxedRect, true);
      rect = (Elrevia.Vcl.Types.TRect)boxedRect;
      if ((byte)TabPosition == (byte)Elrevia.Vcl.ComCtrls.TTabPosition.tpTop) rect.Top = rect.Top + 2;
      return rect;
    }

    /// <summary>
    /// Reads the selected index from the live window, not from a field, so each call needs a window
    /// handle.
    /// </summary>
    internal int GetTabIndex() => Elrevia.Vcl.Messages.Unit.SendMessage(Handle, 4875u, 0, 0);

    /// <summary>
    /// Change-link callback: when the registered image list changes, its current handle is sent
    /// again with the same message 4867 that SetImages uses.
    /// </summary>
    internal void ImageListChange(object Sender) => Perform(4867u, 0, (Sender as Elrevia.Vcl.TCustomImageList).Handle);

    /// <summary>
    /// Shared by SetMultiLine and SetTabPosition, and it never recreates the window itself. It
    /// returns true only when the value really changed, so callers can skip RecreateWnd.
    /// </summary>
    internal bool InternalSetMultiLine(bool Value) {
      var changed = false;
      changed = !(FMultiLine == Value);
      if (changed) {
        // Left and right tab positions need several rows, so turning multi-line off in those
        // positions goes to TabControlError with the sTabMustBeMultiLine text.
        if (!Value)
          if (TabPosition == Elrevia.Vcl.ComCtrls.TTabPosition.tpLeft ||
              TabPosition == Elrevia.Vcl.ComCtrls.TTabPosition.tpRight)
            Elrevia.Vcl.ComCtrls.Unit.TabControlError(Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.ComStrs.Unit), "Elrevia.Vcl.ComStrs:sTabMustBeMultiLine"));
        FMultiLine = Value;
        // Scrolling to the opposite side is only kept with multi-line, so turning multi-line off
        // also clears it.
        if (!Value) FScrollOpposite = false;
      }
      return changed;
    }

    /// <summary>
    /// Hot tracking is a window style bit, so any change needs a new window.
    /// </summary>
    internal void SetHotTrack(bool Value) {
      if (FHotTrack != Value) {
        FHotTrack = Value;
        RecreateWnd();
      }
    }

    /// <summary>
    /// The old list is unregistered before the field changes so that it stops calling
    /// ImageListChange. FreeNotification on the new list lets Notification clear Images if that
    /// list is freed first.
    /// </summary>
    internal void SetImages(Elrevia.Vcl.TCustomImageList Value) {
      if (Images != null) Images.UnRegisterChanges(FImageChangeLink);
      FImages = Value;
      if (Images != null) {
        Images.RegisterChanges(FImageChangeLink);
        TComponentHelper.FreeNotification(Images, this);
        // Passes the list's handle to the native control; passing 0 in the else branch detaches
        // any image list.
        Perform(4867u, 0, Images.Handle);
      } else Perform(4867u, 0, 0);
    }

    internal void SetMultiLine(bool Value) {
      if (InternalSetMultiLine(Value)) RecreateWnd();
    }

    internal void SetMultiSelect(bool Value) {
      if (FMultiSelect != Value) {
        FMultiSelect = Value;
        RecreateWnd();
      }
    }

    internal void SetOwnerDraw(bool Value) {
      if (FOwnerDraw != Value) {
        FOwnerDraw = Value;
        RecreateWnd();
      }
    }

    /// <summary>
    /// Ragged-right is switched on the live window through style bit 2048, so unlike the other
    /// style setters it does not recreate the window.
    /// </summary>
    internal void SetRaggedRight(bool Value) {
      if (FRaggedRight != Value) {
        FRaggedRight = Value;
        Elrevia.Vcl.ComCtrls.Unit.SetComCtlStyle(this, 2048, Value);
      }
    }

    /// <summary>
    /// Setting true also writes FMultiLine directly and skips InternalSetMultiLine, so the two
    /// flags stay in step for the CreateParams that RecreateWnd triggers.
    /// </summary>
    internal void SetScrollOpposite(bool Value) {
      if (FScrollOpposite != Value) {
        FScrollOpposite = Value;
        if (Value) FMultiLine = Value;
        RecreateWnd();
      }
    }

    /// <summary>
    /// Non-tab styles are allowed only with tpTop; SetTabPosition enforces the same pairing from
    /// the other side. ParentBackground ends up true only for tsTabs.
    /// </summary>
    internal void SetStyle(Elrevia.Vcl.TTabStyle Value) {
      if (FStyle != Value) {
        if ((byte)Value != (byte)Elrevia.Vcl.TTabStyle.tsTabs && (byte)TabPosition != (byte)Elrevia.Vcl.ComCtrls.TTabPosition.tpTop)
          throw new Elrevia.Vcl.EInvalidOperation(Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SInvalidTabStyle"));
        ParentBackground = Value == Elrevia.Vcl.TTabStyle.tsTabs;
        FStyle = Value;
        RecreateWnd();
      }
    }

    /// <summary>
    /// Negative heights raise SPropertyOutOfRange with the class name. Zero is accepted, and the
    /// new size goes to the live window through UpdateTabSize without recreating it.
    /// </summary>
    internal void SetTabHeight(short Value) {
      if (FTabSize.Y != Value) {
        if (Value < 0)
          throw Elrevia.Vcl.EInvalidOperation.CreateFmt(Elrevia.Vcl.EInvalidOperation.np.bog, Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SPropertyOutOfRange"), new object[] { Elrevia.Vcl.TControl.ClassName((object)Elrevia.Delphi.System.Unit.TypeInfo(this) as TCustomTabControlClass) });
        FTabSize.Y = Value;
        UpdateTabSize();
      }
    }

    /// <summary>
    /// Positions other than tpTop need Style to be tsTabs. Moving to tpLeft or tpRight turns
    /// multi-line on first, and the RecreateWnd call then applies both changes together.
    /// </summary>
    internal void SetTabPosition(Elrevia.Vcl.ComCtrls.TTabPosition Value) {
      if (FTabPosition != Value) {
        if ((byte)Value != (byte)Elrevia.Vcl.ComCtrls.TTabPosition.tpTop && (byte)Style != (byte)Elrevia.Vcl.TTabStyle.tsTabs)
          throw new Elrevia.Vcl.EInvalidOperation(Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SInvalidTabPosition"));
        FTabPosition = Value;
        if (!MultiLine)
          if (Value == Elrevia.Vcl.ComCtrls.TTabPosition.tpLeft || Value == Elrevia.Vcl.ComCtrls.TTabPosition.tpRight)
            InternalSetMultiLine(true);
        RecreateWnd();
      }
    }

    /// <summary>
    /// Copies the strings into the existing FTabs list, so the control keeps owning its own
    /// TTabStrings instance.
    /// </summary>
    internal void SetTabs(Elrevia.Vcl.TStrings Value) => FTabs.Assign(Value);

    /// <summary>
    /// CreateParams adds TCS_FIXEDWIDTH only when the width is non-zero, so a change to or from 0
    /// needs a new window. For example 0 to 80 recreates it, while 80 to 100 only calls
    /// UpdateTabSize.
    /// </summary>
    internal void SetTabWidth(short Value) {
      if (FTabSize.X != Value) {
        short oldWidth = 0;
        if (Value < 0)
          throw Elrevia.Vcl.EInvalidOperation.CreateFmt(Elrevia.Vcl.EInvalidOperation.np.bog, Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SPropertyOutOfRange"), new object[] { Elrevia.Vcl.TControl.ClassName((object)Elrevia.Delphi.System.Unit.TypeInfo(this) as TCustomTabControlClass) });
        oldWidth = FTabSize.X;
        FTabSize.X = Value;
        if (oldWidth == 0 || Value == 0) RecreateWnd(); else UpdateTabSize();
      }
    }

    /// <summary>
    /// Does nothing while FUpdating is set. Otherwise it sends message 5 with the current size
    /// packed as width in the low word and height in the high word, so 289 by 193 gives
    /// 193*65536+289 = 12648737. Realign then lays the children out again.
    /// </summary>
    internal void TabsChanged() {
      if (!FUpdating) {
        if (HandleAllocated()) Elrevia.Vcl.Messages.Unit.SendMessage(Handle, 5u, 0, (ushort)(Width) | (ushort)(Height) << 16);
        Realign();
      }
    }

    /// <summary>
    /// Packs width as the low word and height as the high word with MakeLong, so X=80 and Y=20 give
    /// 20*65536+80 = 1310800. It then calls TabsChanged so the new tab area is laid out again.
    /// </summary>
    internal unsafe void UpdateTabSize() {
      fixed (Elrevia.Vcl.Types.TSmallPoint* size = &FTabSize) {
        Elrevia.Vcl.Messages.Unit.SendMessage(Handle, 4905u, 0, Elrevia.Vcl.Windows.Unit.MakeLong((ushort)((*size).X), (ushort)((*size).Y)));
        TabsChanged();
      }
    }

    [Elrevia.Delphi.MessageMethod(45070)]
    public virtual void CMFontChanged(ref Elrevia.Vcl.Messages.TMessage Message) {
      base.CMFontChanged(ref Message);
      if (HandleAllocated()) Perform(5u, 0, 0);
    }

    [Elrevia.Delphi.MessageMethod(45092)]
    public virtual void CMSysColorChange(ref Elrevia.Vcl.Messages.TMessage Message) {
      base.CMSysColorChange(ref Message);
      if ((Elrevia.Vcl.TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.Classes.TComponentState.csLoading) == 0) {
        Message.Msg = Elrevia.Vcl.Messages.Unit.WM_SYSCOLORCHANGE;
        var boxedMessage = (object)(Message) as object;
        DefaultHandler(ref boxedMessage);
        Message = (boxedMessage) as Elrevia.Vcl.Messages.TMessage;
      }
    }

    [Elrevia.Delphi.MessageMethod(45096)]
    public virtual void CMTabStopChanged(ref Elrevia.Vcl.Messages.TMessage Message) {
      if ((Elrevia.Vcl.TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.Classes.TComponentState.csDesigning) == 0) RecreateWnd();
    }

    [Elrevia.Delphi.MessageMethod(48206)]
    public virtual void CNNotify(ref TWMNotify Message) {
      switch (Message.NMHdr.code) {
        case Elrevia.Vcl.CommCtrl.Unit.TCN_SELCHANGING:
          Message.Result = 1;
          if (CanChange()) Message.Result = 0;
          break;
        case Elrevia.Vcl.CommCtrl.Unit.TCN_SELCHANGE:
          Change();
          break;
      }
    }

    [Elrevia.Delphi.MessageMethod(48171)]
    public virtual void CNDrawItem(ref Elrevia.Vcl.Messages.TWMDrawItem Message) {
      int savedDC = 0;
      var drawItem = Message.DrawItemStruct;
      savedDC = Elrevia.Vcl.Windows.Unit.SaveDC(drawItem.hDC);
      FCanvas.Lock();
      try {
        FCanvas.Handle = drawItem.hDC;
        FCanvas.Font = Font;
        FCanvas.Brush = Brush;
        DrawTab((int)drawItem.itemID, drawItem.rcItem, (drawItem.itemState & Elrevia.Vcl.Windows.Unit.ODS_SELECTED) != 0);
      } finally {
        FCanvas.Handle = 0;
        FCanvas.Unlock();
        Elrevia.Vcl.Windows.Unit.RestoreDC(drawItem.hDC, savedDC);
      }
      Message.Result = 1;
    }

    [Elrevia.Delphi.MessageMethod(Elrevia.Vcl.CommCtrl.Unit.TCM_ADJUSTRECT)]
    public virtual void TCMAdjustRect(ref Elrevia.Vcl.CommCtrl.TTCMAdjustRect Message) {
      try {
        var boxedMessage = (object)(Message.OriginalMessage) as object;
        DefaultHandler(ref boxedMessage);
        if ((byte)TabPosition != (byte)Elrevia.Vcl.ComCtrls.TTabPosition.tpTop)
          if (!System.Convert.ToBoolean(Message.Larger)) FSavedAdjustRect = Message.Prc;
      } catch (System.Exception ex) {
        object E = ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)ex).WrappedException : ex;
        Elrevia.Delphi.System.Unit.JmpBuf = E;
        Message.Prc = FSavedAdjustRect;
        Elrevia.Delphi.System.Unit.JmpBuf = null;
      }
    }

    [Elrevia.Delphi.MessageMethod(Elrevia.Vcl.Messages.Unit.WM_DESTROY)]
    public virtual void WMDestroy(ref Elrevia.Vcl.Messages.TWMNoParams Message) {
      if (FTabs != null && FTabs.Count > 0) {
        FSaveTabs = new Elrevia.Vcl.TStringList();
        FSaveTabs.Assign(FTabs);
        FSaveTabIndex = GetTabIndex();
      }
      uint focused = Elrevia.Vcl.Windows.Unit.GetFocus();
      if (focused != 0)
        if (focused == Handle || (int)Elrevia.Vcl.Windows.Unit.IsChild(Handle, focused) != 0)
          Elrevia.Vcl.Windows.Unit.SetFocus(0);
      base.WMDestroy(ref Message);
      WindowHandle = 0;
    }

    [Elrevia.Delphi.MessageMethod(Elrevia.Vcl.Messages.Unit.WM_NOTIFYFORMAT)]
    public virtual void WMNotifyFormat(ref Elrevia.Vcl.Messages.TWMNotifyFormat Message) => Message.Result = Elrevia.Vcl.Windows.Unit.DefWindowProc(Handle, Message.Msg, (int)Message.From, Message.Command);

    [Elrevia.Delphi.MessageMethod(Elrevia.Vcl.Messages.Unit.WM_SIZE)]
    public virtual void WMSize(ref Elrevia.Vcl.Messages.TWMSize Message) {
      // After the base handling, RedrawWindow with flags 5 repaints the control. CreateParams
      // removes the redraw-on-resize class styles, so this call handles repainting after a resize.
      base.WMSize(ref Message);
      Elrevia.Vcl.Windows.Unit.RedrawWindow(Handle, System.IntPtr.Zero, 0, 5u);
    }

    [Elrevia.Delphi.MessageMethod(45062)]
    public virtual void CMDialogChar(ref Elrevia.Vcl.Messages.TWMKey Message) {
      int index = 0;
      var lastIndex = FTabs.Count - 1;
      index = 0;
      if (lastIndex >= index) do {
        if (Elrevia.Vcl.Forms.Unit.IsAccel(Message.CharCode, FTabs.get_Strings(index)) &&
            CanShowTab(index) && CanFocus()) {
          Message.Result = 1;
          if (!CanChange()) return;
          // Setting TabIndex sends the index straight to the window, and Change is raised
          // explicitly right after it.
          TabIndex = index;
          Change();
          return;
        }
        ++index;
      } while (index != lastIndex + 1);
      base.CMDialogChar(ref Message);
    }

    protected internal override void AdjustClientRect(ref Elrevia.Vcl.Types.TRect Rect) {
      // The incoming rectangle is replaced by the display area inside the tabs before the base
      // adjustment, so child controls are placed below or beside the tab strip.
      Rect = DisplayRect;
      base.AdjustClientRect(ref Rect);
    }

    /// <summary>
    /// Starts at true, so with no OnChanging handler a change is always allowed; the handler can
    /// veto it through the ref flag.
    /// </summary>
    protected internal virtual bool CanChange() {
      var allowChange = true;
      if (FOnChanging != null) FOnChanging(this, ref allowChange);
      return allowChange;
    }

    /// <summary>
    /// Default lets every tab react to accelerators; descendants can override this to exclude tabs.
    /// </summary>
    protected internal virtual bool CanShowTab(int TabIndex) => true;

    protected internal virtual void Change() {
      if (FOnChange != null) FOnChange(this);
    }

    /// <summary>
    /// The combined style comes from the table lookups for alignment (indexed by right-to-left and
    /// position), style and ragged-right, plus one bit for each enabled flag. Hot tracking is left
    /// out in design mode, and the fixed-width bit only appears when TabWidth is non-zero.
    /// </summary>
    protected internal override void CreateParams(ref Elrevia.Vcl.TCreateParams Params) {
      Elrevia.Vcl.CommCtrl.Unit.InitCommonControl(8);
      base.CreateParams(ref Params);
      CreateSubClass(ref Params, "SysTabControl32");
      Params.Style = Params.Style |
                     (uint)Elrevia.Vcl.Windows.Unit.WS_CLIPCHILDREN |
                     Elrevia.Vcl.ComCtrls.Unit.TabCtrlAlignStyles[
                       UseRightToLeftAlignment() ? 1 : 0
                       , (byte)FTabPosition
                     ] |
                     Elrevia.Vcl.ComCtrls.Unit.TabCtrlStyles[(int)(byte)FStyle] |
                     Elrevia.Vcl.ComCtrls.Unit.TabCtrlRRStyles[FRaggedRight ? 1 : 0];
      if (!TabStop) Params.Style = Params.Style | 32768;
      if (FMultiLine) Params.Style = Params.Style | Elrevia.Vcl.CommCtrl.Unit.TCS_MULTILINE;
      if (FMultiSelect) Params.Style = Params.Style | Elrevia.Vcl.CommCtrl.Unit.TCS_MULTISELECT;
      if (FOwnerDraw) Params.Style = Params.Style | Elrevia.Vcl.CommCtrl.Unit.TCS_OWNERDRAWFIXED;
      if (FTabSize.X != 0) Params.Style = Params.Style | Elrevia.Vcl.CommCtrl.Unit.TCS_FIXEDWIDTH;
      if (FHotTrack && (Elrevia.Vcl.TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.Classes.TComponentState.csDesigning) == 0)
        Params.Style = Params.Style | Elrevia.Vcl.CommCtrl.Unit.TCS_HOTTRACK;
      if (FScrollOpposite) Params.Style = Params.Style | Elrevia.Vcl.CommCtrl.Unit.TCS_SCROLLOPPOSITE;
      // Horizontal and vertical redraw class styles are removed and double-click support is added;
      // WMSize repaints the control instead.
      Params.WindowClass.style = ((Params.WindowClass.style & ~(uint)(Elrevia.Vcl.Windows.Unit.CS_HREDRAW | Elrevia.Vcl.Windows.Unit.CS_VREDRAW)) | (Elrevia.Vcl.Windows.Unit.CS_DBLCLKS));
    }

    /// <summary>
    /// Runs after the base creates the handle, because every step needs it: reattach the image
    /// list, resend any non-zero tab size, then restore and free the tabs saved by WMDestroy.
    /// </summary>
    protected internal override void CreateWnd() {
      base.CreateWnd();
      if (Images != null && Images.HandleAllocated()) Perform(4867u, 0, Images.Handle);
      if (FTabSize.X != 0 || FTabSize.Y != 0) UpdateTabSize();
      if (FSaveTabs != null) {
        FTabs.Assign(FSaveTabs);
        SetTabIndex(FSaveTabIndex);
        FSaveTabs.Free();
        FSaveTabs = null;
      }
    }

    /// <summary>
    /// With no OnDrawTab handler the tab is just filled with the canvas brush that CNDrawItem set
    /// from the control.
    /// </summary>
    protected internal virtual void DrawTab(int TabIndex, [System.Runtime.InteropServices.In] Elrevia.Vcl.Types.TRect Rect, bool Active) {
      if (FOnDrawTab != null) FOnDrawTab(this, TabIndex, Rect, Active); else FCanvas.FillRect(Rect);
    }

    /// <summary>
    /// By default tab n uses image n; OnGetImageIndex can replace the value through its ref
    /// parameter.
    /// </summary>
    protected internal virtual int GetImageIndex(int TabIndex) {
      var imageIndex = TabIndex;
      if (FOnGetImageIndex != null) FOnGetImageIndex(this, TabIndex, ref imageIndex);
      return imageIndex;
    }

    /// <summary>
    /// Images may be assigned during loading, so tab images are pushed once loading has finished.
    /// </summary>
    protected internal override void Loaded() {
      base.Loaded();
      if (Images != null) UpdateTabImages();
    }

    /// <summary>
    /// Sets only the image part of each item (mask 2) to the value from GetImageIndex. If the
    /// native set call returns 0, TabControlError reports the tab text and index through
    /// sTabFailSet. TabsChanged then lays out the tab area again.
    /// </summary>
    protected internal void UpdateTabImages() {
      int index = 0;
      var item = new Elrevia.Vcl.CommCtrl.tagTCITEM();
      item.mask = 2;
      var lastIndex = FTabs.Count - 1;
      index = 0;
      if (lastIndex >= index) do {
        item.iImage = GetImageIndex(index);
        object boxedItem = null;
        boxedItem = item;
        if (Elrevia.Vcl.Messages.Unit.SendStructMessage(Handle, (uint)Elrevia.Vcl.ComCtrls.Unit._TCM_SETITEM, index, boxedItem) == 0)
          Elrevia.Vcl.ComCtrls.Unit.TabControlError(Elrevia.Vcl.SysUtils.Unit.Format(Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.ComStrs.Unit), "Elrevia.Vcl.ComStrs:sTabFailSet"), new object[] { FTabs.get_Strings(index), index }));
        ++index;
      } while (index != lastIndex + 1);
      TabsChanged();
    }

    protected internal Elrevia.Vcl.Types.TRect DisplayRect { get => GetDisplayRect(); }
    protected internal bool HotTrack { get => FHotTrack; set => SetHotTrack(value); }
    protected internal Elrevia.Vcl.TCustomImageList Images { get => FImages; set => SetImages(value); }
    protected internal bool MultiLine { get => FMultiLine; set => SetMultiLine(value); }
    protected internal bool MultiSelect { get => FMultiSelect; set => SetMultiSelect(value); }

    /// <summary>
    /// Drops the image list reference when the list that SetImages registered for free notification
    /// is removed.
    /// </summary>
    protected internal override void Notification(System.ComponentModel.Component AComponent, Elrevia.Vcl.Classes.TOperation Operation) {
      base.Notification(AComponent, Operation);
      if (Operation == Elrevia.Vcl.Classes.TOperation.opRemove && object.Equals(AComponent, Images)) Images = null;
    }

    /// <summary>
    /// Writes the selection straight to the window without raising OnChanging or OnChange.
    /// </summary>
    protected internal virtual void SetTabIndex(int Value) => Elrevia.Vcl.Messages.Unit.SendMessage(Handle, 4876u, Value, 0);
    protected internal bool OwnerDraw { get => FOwnerDraw; set => SetOwnerDraw(value); }
    protected internal bool RaggedRight { get => FRaggedRight; set => SetRaggedRight(value); }
    protected internal bool ScrollOpposite { get => FScrollOpposite; set => SetScrollOpposite(value); }
    protected internal Elrevia.Vcl.TTabStyle Style { get => FStyle; set => SetStyle(value); }
    protected internal short TabHeight { get => FTabSize.Y; set => SetTabHeight(value); }
    /// <summary>
    /// Backed by the native window, not a field, so reading or writing it needs a handle.
    /// </summary>
    protected internal int TabIndex { get => GetTabIndex(); set => SetTabIndex(value); }
    protected internal Elrevia.Vcl.ComCtrls.TTabPosition TabPosition { get => FTabPosition; set => SetTabPosition(value); }
    protected internal Elrevia.Vcl.TStrings Tabs { get => FTabs; set => SetTabs(value); }
    protected internal short TabWidth { get => FTabSize.X; set => SetTabWidth(value); }

    /// <summary>
    /// Each event keeps a single handler: add replaces any current one, and remove clears it only
    /// when the given delegate is that same stored handler.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    protected internal Elrevia.Vcl.Classes.TNotifyEvent get_OnChange() => FOnChange;
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    protected internal void set_OnChange(Elrevia.Vcl.Classes.TNotifyEvent Value) => FOnChange = Value;
    [System.ComponentModel.BrowsableAttribute(false)]
    protected internal event Elrevia.Vcl.Classes.TNotifyEvent OnChange {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] add => set_OnChange(value);
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] remove { if ((object)get_OnChange() == (object)value) set_OnChange(null); }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    protected internal Elrevia.Vcl.ComCtrls.TTabChangingEvent get_OnChanging() => FOnChanging;
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    protected internal void set_OnChanging(Elrevia.Vcl.ComCtrls.TTabChangingEvent Value) => FOnChanging = Value;
    [System.ComponentModel.BrowsableAttribute(false)]
    protected internal event Elrevia.Vcl.ComCtrls.TTabChangingEvent OnChanging {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] add => set_OnChanging(value);
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] remove { if ((object)get_OnChanging() == (object)value) set_OnChanging(null); }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    protected internal Elrevia.Vcl.TDrawTabEvent get_OnDrawTab() => FOnDrawTab;
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    protected internal void set_OnDrawTab(Elrevia.Vcl.TDrawTabEvent Value) => FOnDrawTab = Value;
    [System.ComponentModel.BrowsableAttribute(false)]
    protected internal event Elrevia.Vcl.TDrawTabEvent OnDrawTab {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] add => set_OnDrawTab(value);
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] remove { if ((object)get_OnDrawTab() == (object)value) set_OnDrawTab(null); }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    protected internal Elrevia.Vcl.ComCtrls.TTabGetImageEvent get_OnGetImageIndex() => FOnGetImageIndex;
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    protected internal void set_OnGetImageIndex(Elrevia.Vcl.ComCtrls.TTabGetImageEvent Value) => FOnGetImageIndex = Value;
    [System.ComponentModel.BrowsableAttribute(false)]
    protected internal event Elrevia.Vcl.ComCtrls.TTabGetImageEvent OnGetImageIndex {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] add => set_OnGetImageIndex(value);
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] remove { if ((object)get_OnGetImageIndex() == (object)value) set_OnGetImageIndex(null); }
    }

    /// <summary>
    /// Defaults to 289 by 193 and a tab stop. FTabs is a TTabStrings that points back to this
    /// control, and the canvas is bound to this control so owner drawing can use it. The image
    /// change link routes list changes to ImageListChange.
    /// </summary>
    public TCustomTabControl(System.ComponentModel.Component AOwner) : base(AOwner) {
      Width = 289;
      Height = 193;
      TabStop = true;
      this.ControlStyle = (Elrevia.Vcl.TControlStyle.csAcceptsControls | Elrevia.Vcl.TControlStyle.csDoubleClicks);
      FTabs = new TTabStrings();
      ((object)FTabs as Elrevia.Vcl.ComCtrls.TTabStrings).FTabControl = this;
      FCanvas = new Elrevia.Vcl.TControlCanvas();
      ((object)FCanvas as Elrevia.Vcl.TControlCanvas).Control = this;
      FImageChangeLink = new Elrevia.Vcl.TChangeLink();
      FImageChangeLink.set_OnChange(new Elrevia.Vcl.Classes.TNotifyEvent(ImageListChange));
    }

    /// <summary>
    /// Frees the canvas, tab list, any saved tab copy and the change link, each set back to null,
    /// before base disposal. The Disposed_ flag makes a second call do nothing.
    /// </summary>
    public override void Dispose() {
      if (!Disposed_) {
        object canvas = (object)(FCanvas) as object;
        Elrevia.Vcl.SysUtils.Unit.FreeAndNil(ref canvas);
        FCanvas = ((canvas) as Elrevia.Vcl.TCanvas);
        object tabs = (object)(FTabs) as object;
        Elrevia.Vcl.SysUtils.Unit.FreeAndNil(ref tabs);
        FTabs = ((tabs) as Elrevia.Vcl.TStrings);
        object saveTabs = (object)(FSaveTabs) as object;
        Elrevia.Vcl.SysUtils.Unit.FreeAndNil(ref saveTabs);
        FSaveTabs = ((saveTabs) as Elrevia.Vcl.TStringList);
        object imageChangeLink = (object)(FImageChangeLink) as object;
        Elrevia.Vcl.SysUtils.Unit.FreeAndNil(ref imageChangeLink);
        FImageChangeLink = ((imageChangeLink) as Elrevia.Vcl.TChangeLink);
        base.Dispose();
        Disposed_ = true;
      }
    }

    /// <summary>
    /// Returns -1 for points outside ClientRect without asking the window; otherwise it returns the
    /// native hit-test result, which is the tab index or -1.
    /// </summary>
    public int IndexOfTabAt(int X, int Y) {
      var tabIndex = -1;
      var hitTestInfo = new Elrevia.Vcl.CommCtrl.tagTCHITTESTINFO();
      if (Elrevia.Vcl.Types.Unit.PtInRect(ClientRect, Elrevia.Vcl.Types.Unit.Point(X, Y))) {
        hitTestInfo.pt.X = X;
        hitTestInfo.pt.Y = Y;
        tabIndex = Elrevia.Vcl.CommCtrl.Unit.TabCtrl_HitTest(Handle, hitTestInfo);
      }
      return tabIndex;
    }

    /// <summary>
    /// Outside ClientRect the result is an empty set, and a hit-test of -1 gives only htNowhere.
    /// When both the icon and label flags are set, only htOnItem is added. When just one is set,
    /// htOnItem is added together with htOnIcon or htOnLabel; for example an icon-only hit gives
    /// htOnItem and htOnIcon.
    /// </summary>
    public Elrevia.Vcl.ComCtrls.THitTests GetHitTestInfoAt(int X, int Y) {
      var hitTests = new Elrevia.Vcl.ComCtrls.THitTests();
      var hitTestInfo = new Elrevia.Vcl.CommCtrl.tagTCHITTESTINFO();
      if (Elrevia.Vcl.Types.Unit.PtInRect(ClientRect, Elrevia.Vcl.Types.Unit.Point(X, Y))) {
        hitTestInfo.pt.X = X;
        hitTestInfo.pt.Y = Y;
        if (Elrevia.Vcl.CommCtrl.Unit.TabCtrl_HitTest(Handle, hitTestInfo) != -1) {
          if ((hitTestInfo.flags & Elrevia.Vcl.CommCtrl.Unit.TCHT_NOWHERE) != 0)
            hitTests |= Elrevia.Vcl.ComCtrls.THitTests.htNowhere;
          if ((hitTestInfo.flags & (Elrevia.Vcl.CommCtrl.Unit.TCHT_ONITEMICON + Elrevia.Vcl.CommCtrl.Unit.TCHT_ONITEMLABEL)) == (Elrevia.Vcl.CommCtrl.Unit.TCHT_ONITEMICON + Elrevia.Vcl.CommCtrl.Unit.TCHT_ONITEMLABEL))
            hitTests |= Elrevia.Vcl.ComCtrls.THitTests.htOnItem; else {
            if ((hitTestInfo.flags & (Elrevia.Vcl.CommCtrl.Unit.TCHT_ONITEMICON + Elrevia.Vcl.CommCtrl.Unit.TCHT_ONITEMLABEL)) != 0)
              hitTests |= Elrevia.Vcl.ComCtrls.THitTests.htOnItem;
            if ((hitTestInfo.flags & Elrevia.Vcl.CommCtrl.Unit.TCHT_ONITEMICON) != 0)
              hitTests |= Elrevia.Vcl.ComCtrls.THitTests.htOnIcon;
            if ((hitTestInfo.flags & Elrevia.Vcl.CommCtrl.Unit.TCHT_ONITEMLABEL) != 0)
              hitTests |= Elrevia.Vcl.ComCtrls.THitTests.htOnLabel;
          }
        } else hitTests = Elrevia.Vcl.ComCtrls.THitTests.htNowhere;
      }
      return (hitTests);
    }

    /// <summary>
    /// Index is passed to the native control unchecked; the rectangle stays zero-filled unless the
    /// call fills it.
    /// </summary>
    public Elrevia.Vcl.Types.TRect TabRect(int Index) {
      var rect = new Elrevia.Vcl.Types.TRect();
      Elrevia.Vcl.CommCtrl.Unit.TabCtrl_GetItemRect(Handle, Index, ref rect);
      return rect;
    }

    public int RowCount() => Elrevia.Vcl.CommCtrl.Unit.TabCtrl_GetRowCount(Handle);

    /// <summary>
    /// Looks for the native up-down child that appears when tabs overflow and does nothing if there
    /// is none. For each unit of |Delta| it sends the message pair 513 and 514 at a point 2 pixels
    /// inside the left edge of that child for negative Delta, or inside the right edge otherwise. A
    /// Delta of 0 sends nothing.
    /// </summary>
    public void ScrollTabs(int Delta) {
      uint upDown = 0;
      upDown = Elrevia.Vcl.Windows.Unit.FindWindowEx(Handle, 0, "msctls_updown32", System.IntPtr.Zero);
      if (upDown != 0) {
        int count = 0;
        Elrevia.Vcl.Types.TPoint point = new Elrevia.Vcl.Types.TPoint();
        Elrevia.Vcl.Types.TRect rect = new Elrevia.Vcl.Types.TRect();
        Elrevia.Vcl.Windows.Unit.GetClientRect(upDown, out rect);
        if (Delta < 0) point.X = rect.Left + 2; else point.X = rect.Right - 2;
        point.Y = rect.Top + 2;
        count = System.Math.Abs(Delta);
        if (count > 0) do {
          Elrevia.Vcl.Messages.Unit.SendMessage(upDown, 513u, 0, Elrevia.Vcl.Windows.Unit.MakeLParam((ushort)(point.X), (ushort)(point.Y)));
          Elrevia.Vcl.Messages.Unit.SendMessage(upDown, 514u, 0, Elrevia.Vcl.Windows.Unit.MakeLParam((ushort)(point.X), (ushort)(point.Y)));
          count = count - 1;
        } while (count != 0);
      }
    }

    [System.ComponentModel.BrowsableAttribute(false)]
    public Elrevia.Vcl.TCanvas Canvas { get => FCanvas; }
    [System.ComponentModel.BrowsableAttribute(false)]
    public new bool TabStop { get => base.TabStop; set => base.TabStop = value; }
    /// <summary>
    /// Forces the static initializer of the ComCtrls unit to run before any instance exists, since
    /// CreateParams indexes its style tables.
    /// </summary>
    static TCustomTabControl() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ComCtrls.Unit).TypeHandle);

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.CLSCompliantAttribute(false)]
    public class TCustomTabControlClass : Elrevia.Vcl.TWinControl.TWinControlClass {
      public static Elrevia.Vcl.ComCtrls.TCustomTabControl.TCustomTabControlClass Instance = new Elrevia.Vcl.ComCtrls.TCustomTabControl.TCustomTabControlClass();

      public TCustomTabControlClass() {
        FInstanceTypeHandle = typeof(Elrevia.Vcl.ComCtrls.TCustomTabControl).TypeHandle;
        FClassParent = Elrevia.Vcl.TWinControl.TWinControlClass.Instance;
      }
      static TCustomTabControlClass() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ComCtrls.TCustomTabControl).TypeHandle);

      public override object CreateInstance(System.ComponentModel.Component AOwner) => new Elrevia.Vcl.ComCtrls.TCustomTabControl(AOwner);
    }
  }

}
