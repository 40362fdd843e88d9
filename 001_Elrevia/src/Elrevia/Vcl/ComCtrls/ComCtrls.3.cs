/*
 * Provides drag-and-dock feedback for toolbars and the per-band settings of a cool bar.
 * TToolBarDockObject snaps the dock rectangle to the toolbar's button positions and inverts a
 * frame on the desktop; DrawDragDockImage and EraseDragDockImage pair up through FErase and
 * FEraseDockRect so each frame drawn is inverted back once. TCoolBand keeps each band's settings,
 * and its setters store a new value only when it differs and then call Changed, with a flag that
 * some setters pass as true. The band's bitmap is mirrored into FDDB, and the band is registered
 * in its collection's hash table on construction and removed from it on Dispose.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;


using Elrevia.Vcl;
namespace Elrevia.Vcl.ComCtrls
{
#region Helper Classes
  public partial class TToolBarDockObject : Elrevia.Vcl.TDragDockObject
  {
    /// <summary>
    /// Screen rectangle of the frame last drawn, which an erase inverts again; reset to an empty
    /// rectangle when the target is not a toolbar.
    /// </summary>
    internal Elrevia.Vcl.Types.TRect FEraseDockRect;
    /// <summary>
    /// Set when a frame has been drawn and not yet erased, so an erase only happens after a draw.
    /// </summary>
    internal bool FErase;
    /// <summary>
    /// Draws or erases the XOR frame and returns whether a frame is now shown at the snapped
    /// position; the erase pass skips drawing when the rectangle has not moved, so the frame does
    /// not flicker.
    /// </summary>
    protected internal virtual bool ToolDockImage(bool Erase) {
      TRect vDockRect = new TRect();
      int Border;
      uint Desktop;
      uint DC;
      uint OldBrush;
      bool VToolDockImage;
      bool Draw;
      if (!Erase || DragTarget is TToolBar) {
        TToolBar Bar = DragTarget as TToolBar;
        int Index;
        // Passes the dragged button's own index when it already sits in this bar, otherwise -1, to
        // ButtonIndex together with the client coordinates of the dock rectangle's top-left
        // corner.
        if (Control.Parent == Bar) Index = IndexOfDraggedButton(this); else Index = -1;
        int I;
        Elrevia.Vcl.Types.TPoint P = Bar.ScreenToClient(DockRect.TopLeft);
        I = Bar.ButtonIndex(Index, P.X, P.Y);
        vDockRect = DockRect;
        // A non-negative slot snaps the frame to a button: slot == ButtonCount places it after the
        // last button, e.g. last button Left 100 and Width 23 gives P = (123, Top); any other slot
        // uses that button's top-left.
        if (I >= 0)
        {
          if (Bar.ButtonCount == 0) P = Elrevia.Vcl.Types.Unit.Point(0, 0);
          else
          if (I == Bar.ButtonCount)
          {
            TToolButton LB = Bar[I - 1];
            P = Elrevia.Vcl.Types.Unit.Point(LB.Left + LB.Width, LB.Top);
          }
          else
          {
            TToolButton LB = Bar[I];
            P = Elrevia.Vcl.Types.Unit.Point(LB.Left, LB.Top);
          }
          // Keeps the dock rectangle's size and moves it to P, then MapWindowPoints with a count
          // of 2 converts both corners from bar client coordinates to screen coordinates.
          vDockRect = Elrevia.Vcl.Types.TRect.Bounds(P.X, P.Y, vDockRect.Right - vDockRect.Left, vDockRect.Bottom - vDockRect.Top);
          Elrevia.Vcl.Windows.Unit.MapWindowPoints(Bar.Handle, 0u, ref vDockRect, 2u);
        }
        // True when the snapped rectangle equals the frame already on screen and the drag is not
        // being cancelled.
        VToolDockImage = !Cancelling && Elrevia.Vcl.Types.Unit.EqualRect(vDockRect, FEraseDockRect);
      }
      else VToolDockImage = false;
      // On erase the old frame is inverted only if the position changed or the drag is cancelling;
      // otherwise it is left on screen.
      if (Erase) {
        Draw = !VToolDockImage;
        if (Draw) vDockRect = FEraseDockRect;
      }
      else {
        // On draw the result is flipped, so true means a new frame is drawn; that rectangle is
        // recorded for the next erase.
        DockRect = vDockRect;
        VToolDockImage = !VToolDockImage;
        Draw = VToolDockImage;
        if (Draw) FEraseDockRect = vDockRect;
      }
      if (Draw) {
        Border = FrameWidth;
        Desktop = Elrevia.Vcl.Windows.Unit.GetDesktopWindow();
        // A device context for the desktop window; it is released in the finally block even if
        // drawing fails.
        DC = Elrevia.Vcl.Windows.Unit.GetDCEx(Desktop, 0u, 1026u);
        try {
          // PATINVERT XORs the brush pattern, so drawing the same frame twice restores the screen.
          // Each strip is shortened by Border so every corner square belongs to one strip only and
          // is not inverted twice.
          OldBrush = Elrevia.Vcl.Windows.Unit.SelectObject(DC, Brush.Handle);
          // Top
          Elrevia.Vcl.Windows.Unit.PatBlt(DC, vDockRect.Left + Border, vDockRect.Top,
            (vDockRect.Right - vDockRect.Left) - Border, Border, Elrevia.Vcl.Windows.Unit.PATINVERT);
          // Right
          Elrevia.Vcl.Windows.Unit.PatBlt(DC, vDockRect.Right - Border, vDockRect.Top + Border,
            Border, (vDockRect.Bottom - vDockRect.Top) - Border, Elrevia.Vcl.Windows.Unit.PATINVERT);
          // Bottom
          Elrevia.Vcl.Windows.Unit.PatBlt(DC, vDockRect.Left, vDockRect.Bottom - Border,
            (vDockRect.Right - vDockRect.Left) - Border, Border, Elrevia.Vcl.Windows.Unit.PATINVERT);
          // Left
          Elrevia.Vcl.Windows.Unit.PatBlt(DC, vDockRect.Left, vDockRect.Top, Border,
            (vDockRect.Bottom - vDockRect.Top) - Border, Elrevia.Vcl.Windows.Unit.PATINVERT);
          Elrevia.Vcl.Windows.Unit.SelectObject(DC, OldBrush);
        } finally {Elrevia.Vcl.Windows.Unit.ReleaseDC(Desktop, DC);}
      }
      return VToolDockImage;
    }

    public TToolBarDockObject(Elrevia.Vcl.TControl AControl): base(AControl)
    {
    }

    /// <summary>
    /// Linear search of the bar's buttons for the dragged control; returns -1 when it is not among
    /// them.
    /// </summary>
    private static int IndexOfDraggedButton(TToolBarDockObject Self) {
      TToolBar Bar = Self.DragTarget as TToolBar;
      for (int I = 0; I < Bar.ButtonCount; I++)
        if (Equals(Bar[I], Self.Control)) return I;
      return -1;
    }

    /// <summary>
    /// Ignores ARect and moves DockRect so its top-left is at DragPos while keeping its size, e.g.
    /// (10,10,60,40) with DragPos (100,50) becomes (100,50,150,80).
    /// </summary>
    protected internal virtual void AdjustDockRect(Elrevia.Vcl.Types.TRect ARect) {
      Elrevia.Vcl.Types.TRect r = DockRect;
      DockRect = r.GetOffset(DragPos.X - r.Left, DragPos.Y - r.Top);
    }

    /// <summary>
    /// Only toolbar targets get a frame; for other targets FEraseDockRect is cleared so a later
    /// comparison cannot match an old rectangle.
    /// </summary>
    protected internal virtual void DrawDragDockImage() {
      if (DragTarget is TToolBar) {
        FErase = true;
        ToolDockImage(false);
      } else {
        FEraseDockRect = Elrevia.Vcl.Types.Unit.Rect(0, 0, 0, 0);
      }
    }

    /// <summary>
    /// Clears FErase before inverting, so a second call without a draw in between does nothing.
    /// </summary>
    protected internal virtual void EraseDragDockImage() {
      if (FErase) {
        FErase = false;
        ToolDockImage(true);
      }
    }

    /// <summary>
    /// The cursor depends only on Accepted; X and Y are not used.
    /// </summary>
    protected internal override Elrevia.Vcl.TCursor GetDragCursor(bool Accepted, int X, int Y) {
      if (Accepted) return Elrevia.Vcl.TCursor.crDrag;
      else return Elrevia.Vcl.TCursor.crNoDrop;
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    [CLSCompliant(false)]
    public new class __FactoryToolBarDockObject : Elrevia.Vcl.TDragDockObject.__Factory {
      public new static TToolBarDockObject.__FactoryToolBarDockObject __ClassInstance = new TToolBarDockObject.__FactoryToolBarDockObject();
      public __FactoryToolBarDockObject() {
        FInstanceTypeHandle = typeof(TToolBarDockObject).TypeHandle; FClassParent = Elrevia.Vcl.TDragDockObject.__Factory.__ClassInstance;
      }
      static __FactoryToolBarDockObject() {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TToolBarDockObject).TypeHandle);
        
      }
      /// <summary>
      /// Builds a new TToolBarDockObject for the given control.
      /// </summary>
      public override object __n44d8890f883820620ec58307(TControl AControl) {
        return (object) (new TToolBarDockObject(AControl));
      }
    } // __FactoryToolBarDockObject
  }

#endregion
#region Class TCoolBand

  public partial class TCoolBand : TCollectionItem
  {
   internal Elrevia.Vcl.TBorderStyle FBorderStyle;
   internal bool FBreak;
   internal bool FFixedSize;
   internal bool FVisible;
   internal bool FHorizontalOnly;
   internal int FImageIndex;
   internal bool FFixedBackground;
   internal int FMinHeight;
   internal int FMinWidth;
   internal Elrevia.Vcl.TColor FColor;
   internal TWinControl FControl;
   internal bool FParentColor;
   internal bool FParentBitmap;
   internal TBitmap FBitmap;
   internal string FText;
   internal int FWidth;
   /// <summary>
   /// Copy of FBitmap set to a DDB handle when not empty; it is emptied while ParentBitmap is true.
   /// </summary>
   internal TBitmap FDDB;
   internal int FID;
    /// <summary>
    /// Assumes the owning collection is a TCoolBands.
    /// </summary>
    internal TCoolBar CoolBar()
    {
      return (((TCoolBands) Collection)).FCoolBar;
    }

    /// <summary>
    /// Color and Bitmap are stored only when they are not inherited from the cool bar.
    /// </summary>
    internal bool IsColorStored()
    {
      return !ParentColor;
    }

    internal bool IsBitmapStored()
    {
      return !ParentBitmap;
    }

    /// <summary>
    /// Runs on every FBitmap change and from ParentBitmapChanged, rebuilding FDDB from FBitmap or
    /// emptying it when the bitmap is inherited.
    /// </summary>
    internal void BitmapChanged(object Sender)
    {
      if (!ParentBitmap)
      {
        FDDB.Assign(FBitmap);
        if (!FDDB.Empty) FDDB.HandleType = TBitmapHandleType.bmDDB;
      }
      else FDDB.Assign(null);
      Changed(false);
    }

    /// <summary>
    /// Height is not stored per band; it is the cool bar's height for the row at this band's Index.
    /// </summary>
    internal int GetHeight()
    {
      return CoolBar().GetRowHeight(Index);
    }

    /// <summary>
    /// Visible reads false when HorizontalOnly is set and the bar is vertical, even though FVisible
    /// stays true, so the value read back can differ from the value set.
    /// </summary>
    internal bool GetVisible()
    {
      return FVisible && (!CoolBar().Vertical || !FHorizontalOnly);
    }

    internal void SetBorderStyle(Elrevia.Vcl.TBorderStyle Value)
    {
      if (FBorderStyle != Value)
      {
        FBorderStyle = Value;
        Changed(false);
      }
    }

    internal void SetBreak(bool Value)
    {
      if (FBreak != Value)
      {
        FBreak = Value;
        Changed(false);
      }
    }

    /// <summary>
    /// Turning FixedSize on also clears FBreak directly, without going through SetBreak.
    /// </summary>
    internal void SetFixedSize(bool Value)
    {
      if (FFixedSize != Value)
        if (Value)
        {
          FBreak = false;
          FFixedSize = true;
          Changed(true);
        }
        else
        {
          FFixedSize = false;
          Changed(false);
        }
    }

    internal void SetMinHeight(int Value)
    {
      if (FMinHeight != Value)
      {
        FMinHeight = Value;
        Changed(false);
      }
    }

    /// <summary>
    /// Passes FixedSize as the flag, so a fixed-size band reports the change with true.
    /// </summary>
    internal void SetMinWidth(int Value)
    {
      if (FMinWidth != Value)
      {
        FMinWidth = Value;
        Changed(FixedSize);
      }
    }

    internal void SetVisible(bool Value)
    {
      if (FVisible != Value)
      {
        FVisible = Value;
        Changed(true);
      }
    }

    /// <summary>
    /// Passes the bar's Vertical state, since HorizontalOnly only changes visibility when the bar
    /// is vertical.
    /// </summary>
    internal void SetHorizontalOnly(bool Value)
    {
      if (FHorizontalOnly != Value)
      {
        FHorizontalOnly = Value;
        Changed(CoolBar().Vertical);
      }
    }

    internal void SetImageIndex([Elrevia.Vcl.TImageIndex] int Value)
    {
      if (FImageIndex != Value)
      {
        FImageIndex = Value;
        Changed(false);
      }
    }

    internal void SetFixedBackground(bool Value)
    {
      if (FFixedBackground != Value)
      {
        FFixedBackground = Value;
        Changed(false);
      }
    }

    /// <summary>
    /// An explicit color stops inheriting; ParentColorChanged sets FParentColor back to true after
    /// calling this.
    /// </summary>
    internal void SetColor(Elrevia.Vcl.TColor Value)
    {
      if (FColor != Value)
      {
        FColor = Value;
        FParentColor = false;
        Changed(false);
      }
    }

    /// <summary>
    /// A control may sit in only one band: it is first detached from any other band that holds it.
    /// The cool bar gets a free notification for the new control, and message 45081 is sent to the
    /// old control after Changed.
    /// </summary>
    internal void SetControl(TWinControl Value)
    {
      if (!Equals(FControl, Value))
      {
        TWinControl OldControl;
        if (Value != null)
        {
          TCoolBand LOldBand = (((TCoolBands) Collection)).FindBand(Value);
          if ((LOldBand != null) && (!Equals(LOldBand, this))) LOldBand.SetControl(null);
        }
        OldControl = FControl;
        FControl = Value;
        if (Value != null) Value.FreeNotification(CoolBar());
        Changed(true);
        if (OldControl != null) OldControl.Perform(45081u, 0, 0);
      }
    }

    internal void SetParentColor(bool Value)
    {
      if (FParentColor != Value)
      {
        FParentColor = Value;
        Changed(false);
      }
    }

    internal void SetParentBitmap(bool Value)
    {
      if (FParentBitmap != Value)
      {
        FParentBitmap = Value;
        ParentBitmapChanged();
      }
    }

    /// <summary>
    /// Always clears ParentBitmap and calls Changed, even when the same bitmap is assigned; the
    /// copy goes through FBitmap.Assign, which fires BitmapChanged.
    /// </summary>
    internal void SetBitmap(TBitmap Value)
    {
      FParentBitmap = false;
      FBitmap.Assign(Value);
      Changed(true);
    }

    /// <summary>
    /// String.Compare treats null and empty as different, so going from null to "" still calls
    /// Changed.
    /// </summary>
    internal void SetText([System.Runtime.InteropServices.InAttribute()] string Value)
    {
      if (String.Compare(FText, Value) != 0)
      {
        FText = Value;
        Changed(true);
      }
    }

    internal void SetWidth(int Value)
    {
      if (FWidth != Value)
      {
        FWidth = Value;
        Changed(false);
      }
    }

    /// <summary>
    /// Falls back to the base display name when Text is null or empty.
    /// </summary>
    protected internal override string GetDisplayName()
    {
      string Result = FText;
      if (String.IsNullOrEmpty(Result)) Result = base.GetDisplayName();
      return Result;
    }

    /// <summary>
    /// Copies the cool bar's color only while inheriting.
    /// </summary>
    protected internal virtual void ParentColorChanged()
    {
      if (FParentColor)
      {
        SetColor(CoolBar().Color);
        FParentColor = true;
      }
    }

    protected internal virtual void ParentBitmapChanged()
    {
      BitmapChanged(this);
    }

    /// <summary>
    /// FCreatingBand is set around the field setup; the band is then added to the hash table keyed
    /// by its hash code, the collection is updated, and the inherited color and bitmap are applied
    /// last.
    /// </summary>
    public TCoolBand(TCollection Collection) : base(Collection)
    {
      (((TCoolBands) Collection)).FCreatingBand = true;
      FWidth = 40;
      FBreak = true;
      FColor = Elrevia.Vcl.TColor.clBtnFace;
      FFixedBackground = true;
      FImageIndex = -1;
      FMinHeight = 25;
      FParentColor = true;
      FParentBitmap = true;
      FBitmap = new TBitmap();
      FBitmap.OnChange = BitmapChanged;
      FVisible = true;
      FDDB = new TBitmap();
      (((TCoolBands) Collection)).FCoolBandHashTable.Add(GetHashCode(), this);
      (((TCoolBands) Collection)).FCreatingBand = false;
      (((TCoolBands) Collection)).Update(null);
      ParentColorChanged();
      ParentBitmapChanged();
    }

    /// <summary>
    /// Disposed_ guards against a second run. The bitmaps are freed and the control is unlinked
    /// before base.Dispose; afterwards the control, if it still has a handle and is not being
    /// destroyed, is brought to front and sent message 45081.
    /// </summary>
    public override void Dispose() {
      if (!Disposed_) {
        FDDB.Free();
        FBitmap.Free();
        TWinControl LControl = Control;
        FControl = null;
        
        (((TCoolBands) Collection)).FCoolBandHashTable.Remove(GetHashCode());
        base.Dispose();
        if (LControl != null)
          if (((Elrevia.Vcl.TComponentHelper.get_ComponentState(LControl) & Elrevia.Vcl.Classes.TComponentState.csDestroying) == 0) && (LControl.HandleAllocated())) {
            LControl.BringToFront();
            LControl.Perform(45081u, 0, 0);
          }
        Disposed_ = true;
      }
    }

    /// <summary>
    /// Copies through the properties so each setter's notifications run. ParentBitmap and
    /// ParentColor are copied after Bitmap and Color because setting those clears the parent flags.
    /// Control is matched by name in this bar's owner.
    /// </summary>
    public override void Assign(System.MarshalByRefObject Source)
    {
      if (Source is TCoolBand)
      {
        Bitmap = (((TCoolBand) Source)).Bitmap;
        Break = (((TCoolBand) Source)).Break;
        Color = (((TCoolBand) Source)).Color;
        FixedBackground = (((TCoolBand) Source)).FixedBackground;
        FixedSize = (((TCoolBand) Source)).FixedSize;
        HorizontalOnly = (((TCoolBand) Source)).HorizontalOnly;
        ImageIndex = (((TCoolBand) Source)).ImageIndex;
        MinHeight = (((TCoolBand) Source)).MinHeight;
        MinWidth = (((TCoolBand) Source)).MinWidth;
        ParentBitmap = (((TCoolBand) Source)).ParentBitmap;
        ParentColor = (((TCoolBand) Source)).ParentColor;
        Text = (((TCoolBand) Source)).Text;
        Visible = (((TCoolBand) Source)).Visible;
        Width = (((TCoolBand) Source)).Width;
        Control = FindBand(this, (((TCoolBand) Source)).Control);
      }
      else base.Assign(Source);
    }

    [System.ComponentModel.BrowsableAttribute(false)]
    public int Height
    {
      get {return GetHeight();}
    }

    [System.ComponentModel.DefaultValueAttribute(-1)]
    public bool ParentColor
    {
      get {return FParentColor;}
      set {SetParentColor(value);}
    }

    [System.ComponentModel.DefaultValueAttribute(-1)]
    public bool ParentBitmap
    {
      get {return FParentBitmap;}
      set {SetParentBitmap(value);}
    }

    public Elrevia.Vcl.TBitmap Bitmap
    {
      get {return FBitmap;}
      set {SetBitmap(value);}
    }

    public bool stored_Bitmap() {
      return IsBitmapStored();
    }

    public Elrevia.Vcl.TColor Color
    {
      get {return FColor;}
      set {SetColor(value);}
    }

    public bool stored_Color() {
      return IsColorStored();
    }

    [System.ComponentModel.DefaultValueAttribute(0)]
    public Elrevia.Vcl.TBorderStyle BorderStyle
    {
      get {return FBorderStyle;}
      set {SetBorderStyle(value);}
    }

    [System.ComponentModel.DefaultValueAttribute(-1)]
    public bool Break
    {
      get {return FBreak;}
      set {SetBreak(value);}
    }

    public TWinControl Control
    {
      get {return FControl;}
      set {SetControl(value);}
    }

    [System.ComponentModel.DefaultValueAttribute(-1)]
    public bool FixedBackground
    {
      get {return FFixedBackground;}
      set {SetFixedBackground(value);}
    }

    [System.ComponentModel.DefaultValueAttribute(0)]
    public bool FixedSize
    {
      get {return FFixedSize;}
      set {SetFixedSize(value);}
    }

    [System.ComponentModel.DefaultValueAttribute(0)]
    public bool HorizontalOnly
    {
      get {return FHorizontalOnly;}
      set {SetHorizontalOnly(value);}
    }

    [Elrevia.Vcl.TImageIndex]
    public int ImageIndex
    {
      [return: Elrevia.Vcl.TImageIndex]
      get {return FImageIndex;}
      [param: Elrevia.Vcl.TImageIndex]
      set {SetImageIndex(value);}
    }

    [System.ComponentModel.DefaultValueAttribute(25)]
    public int MinHeight
    {
      get {return FMinHeight;}
      set {SetMinHeight(value);}
    }

    [System.ComponentModel.DefaultValueAttribute(0)]
    public int MinWidth
    {
      get {return FMinWidth;}
      set {SetMinWidth(value);}
    }

    [System.ComponentModel.DefaultValueAttribute(-1)]
    public bool Visible
    {
      get {return GetVisible();}
      set {SetVisible(value);}
    }

    public string Text
    {
      get {return FText;}
      set {SetText(value);}
    }

    public int Width
    {
      get {return FWidth;}
      set {SetWidth(value);}
    }

    /// <summary>
    /// Returns the component with the same Name under the owner of this band's cool bar, or null
    /// for a null control.
    /// </summary>
    private static TWinControl FindBand(TCoolBand Self, TWinControl AControl) {
      if (AControl != null) return (TWinControl) Elrevia.Vcl.TComponentHelper.FindComponent(Elrevia.Vcl.TComponentHelper.get_Owner(Self.CoolBar()), AControl.Name);
      else return null;
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    [CLSCompliant(false)]
    public new class __FactoryTCoolBand : TCollectionItem.__Factory {
      public new static TCoolBand.__FactoryTCoolBand __ClassInstance = new TCoolBand.__FactoryTCoolBand();
      public __FactoryTCoolBand() {FInstanceTypeHandle = typeof(TCoolBand).TypeHandle; FClassParent = TCollectionItem.__Factory.__ClassInstance; }
      static __FactoryTCoolBand() {System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCoolBand).TypeHandle); }
      /// <summary>
      /// Creates a new TCoolBand inside the given collection.
      /// </summary>
      public override object __n44d8890f883820620ec58307(TCollection Collection) {
        return new TCoolBand(Collection);
      }
    } // __FactoryTCoolBand
  }
#endregion

} // Elrevia.Vcl.ComCtrls
