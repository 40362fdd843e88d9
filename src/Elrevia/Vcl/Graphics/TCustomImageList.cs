// Bare TImageList also binds in files that import Elrevia.Vcl.ImgList but not Elrevia.Vcl.
global using TImageList = Elrevia.Vcl.TImageList;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
  /// <summary>Marks an int as an index into an image list (Delphi's TImageIndex).</summary>
  [TUnitName("Elrevia.Vcl.ImgList")]
  [AttributeUsage(AttributeTargets.All)]
  public class TImageIndexAttribute : Attribute
  {
  }

  /// <summary>Tells its OnChange when the image list it is registered with changes.</summary>
  [TUnitName("Elrevia.Vcl.ImgList")]
  public class TChangeLink : IDisposable
  {
    /// <summary>
    /// The list this link is registered with, set by RegisterChanges. UnRegisterChanges and the
    /// list's Dispose set it back to null, so a later Dispose of the link does not call into a list
    /// that has already let it go.
    /// </summary>
    internal TCustomImageList FSender;
    internal TNotifyEvent FOnChange;

    public TCustomImageList Sender { get { return FSender; } set { FSender = value; } }

    public TNotifyEvent get_OnChange() { return FOnChange; }

    public void set_OnChange(TNotifyEvent Value) { FOnChange = Value; }

    /// <summary>
    /// TCustomImageList.Change calls this for every registered link. It passes the list, not the
    /// link, as Sender, and does nothing while OnChange is unset.
    /// </summary>
    public virtual void Change()
    {
      if (FOnChange != null)
        FOnChange(FSender);
    }

    /// <summary>Leaves the image list it is registered with (Delphi's destructor).</summary>
    public virtual void Dispose()
    {
      // A link that was never registered, or that its list unregistered or detached on Dispose,
      // has a null FSender and skips the call.
      if (FSender != null)
        FSender.UnRegisterChanges(this);
    }
  }

  /// <summary>A list of same-sized images (System.Drawing bitmaps with transparency), drawn by index.
  /// Its Handle is a GDI handle-table handle of the list itself, which the Win32 stand-ins resolve.</summary>
  [TUnitName("Elrevia.Vcl.ImgList")]
  public class TCustomImageList : Component, IDisposable
  {
    /// <summary>
    /// Every tile AddTiles makes is FWidth x FHeight. Setting Width or Height drops all images, so
    /// tiles cut at an older size never stay behind.
    /// </summary>
    internal int FWidth = 16, FHeight = 16;
    /// <summary>
    /// Tiles owned by this list. With ShareImages, the Handle setter can make this the very same
    /// List object as another list's, so adds and deletes then show in both lists.
    /// </summary>
    internal List<Bitmap> FImages = new List<Bitmap>();
    internal List<TChangeLink> FClients = new List<TChangeLink>();
    internal TColor FBkColor = Elrevia.Vcl.Units.Graphics.clNone;
    internal TColor FBlendColor = Elrevia.Vcl.Units.Graphics.clNone;
    internal TDrawingStyle FDrawingStyle = TDrawingStyle.dsNormal;
    internal TImageType FImageType = TImageType.itImage;
    internal bool FMasked = true, FShareImages;
    /// <summary>
    /// Stays 0 until Handle is first read. After that it is either this list's entry in the GDI
    /// handle table or the handle of a shown system image list.
    /// </summary>
    internal int FHandle;
    /// <summary>
    /// When set, GetImage and Count read from this WinForms ImageList and FImages is ignored. Every
    /// edit calls Unshare first, which clears it.
    /// </summary>
    internal System.Windows.Forms.ImageList FShared;
    internal TNotifyEvent FOnChange;
    protected internal bool Disposed_;

    /// <summary>
    /// Installs DrawHook once, when the type is first used, so ImageList_Draw calls on a list's
    /// handle can reach DrawImage.
    /// </summary>
    static TCustomImageList()
    {
      Elrevia.Vcl.CommCtrl.Unit.ImageListHook = DrawHook;
    }

    /// <summary>ImageList_Draw(Ex) on the handle of a VCL image list.</summary>
    internal static bool DrawHook(uint himl, int Index, uint DC, int X, int Y, int Style)
    {
      // Returns false when the handle does not resolve to a VCL list, the DC has no Graphics, or
      // Index is out of range. Style is not read, so the image is always drawn enabled.
      TCustomImageList List = Elrevia.Vcl.Units.Windows.GdiObjectOf(himl) as TCustomImageList;
      System.Drawing.Graphics G = Elrevia.Vcl.Units.Windows.GraphicsOf(DC);
      return List != null && G != null && List.DrawImage(G, X, Y, Index, true);
    }

    public TCustomImageList(Component AOwner)
    {
      // AOwner may be null, as the CreateSize constructor passes it.
      TComponentHelper.Create(this, AOwner);
    }

    /// <summary>CreateSize: an owner-less list of AWidth x AHeight images.</summary>
    public TCustomImageList(int AWidth, int AHeight, Elrevia.Vcl.ImgList.ahh CreateSize) : this((Component)null)
    {
      FWidth = AWidth;
      FHeight = AHeight;
    }

    /// <summary>
    /// Disposed_ makes this run once. Links are detached by clearing their FSender, not notified.
    /// The table entry is removed only when it is this list's own, not a shown system list's
    /// handle.
    /// </summary>
    public new virtual void Dispose()
    {
      if (!Disposed_)
      {
        TComponentHelper.Destroying(this);
        foreach (TChangeLink Link in FClients.ToArray())
          Link.FSender = null;
        FClients.Clear();
        if (FHandle != 0 && FShared == null)
          Elrevia.Vcl.Units.Windows.RemoveDC((uint)FHandle);
        FHandle = 0;
        Disposed_ = true;
        base.Dispose();
      }
    }

    /// <summary>Tells the registered links and OnChange that the images changed.</summary>
    protected internal virtual void Change()
    {
      // Iterates over a copy, so a handler may register or unregister links during the
      // notification. Links are told before OnChange.
      foreach (TChangeLink Link in FClients.ToArray())
        Link.Change();
      if (FOnChange != null)
        FOnChange(this);
    }

    public void RegisterChanges(TChangeLink Value)
    {
      // Registering a link again sets FSender but adds no second entry, so each link is told once
      // per Change.
      Value.FSender = this;
      if (!FClients.Contains(Value))
        FClients.Add(Value);
    }

    public void UnRegisterChanges(TChangeLink Value)
    {
      // FSender is cleared only when it points here. Removing a link that is not in FClients
      // changes nothing.
      if (Value.FSender == this)
        Value.FSender = null;
      FClients.Remove(Value);
    }

    /// <summary>Cuts Image into Width-wide tiles; pixels of MaskColor (clNone: none) become transparent.</summary>
    /// <summary>Stops showing a system image list (its handle); the list then holds its own images.</summary>
    internal void Unshare()
    {
      if (FShared != null)
      {
        FShared = null;
        FHandle = 0;
      }
    }

    internal int AddTiles(Bitmap Image, Color? MaskColor, Bitmap Mask)
    {
      // Detaches from a shown system list first, so the tiles go into FImages. Result is the index
      // the first new tile gets.
      Unshare();
      int Result = FImages.Count;
      if (Image == null)
        return -1;
      // Counts the whole tiles across the strip. A 48-pixel strip with FWidth 16 gives 3 tiles at
      // Result..Result+2. A 40-pixel strip gives 2, and its last 8 columns are unused. A strip
      // narrower than FWidth still gives 1.
      int Tiles = Math.Max(1, Image.Width / Math.Max(1, FWidth));
      for (int T = 0; T < Tiles; T++)
      {
        // Each tile is 32-bit ARGB, so pixels keyed or masked out can become transparent.
        Bitmap Tile = new Bitmap(FWidth, FHeight, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
        using (System.Drawing.Graphics G = System.Drawing.Graphics.FromImage(Tile))
        {
          Rectangle Src = new Rectangle(T * FWidth, 0, Math.Min(FWidth, Image.Width), Math.Min(FHeight, Image.Height));
          // The colour key is applied only when Masked is true. SetColorKey with equal low and
          // high values makes exactly MaskColor transparent.
          if (MaskColor.HasValue && FMasked)
            using (ImageAttributes A = new ImageAttributes())
            {
              A.SetColorKey(MaskColor.Value, MaskColor.Value);
              G.DrawImage(Image, new Rectangle(0, 0, Src.Width, Src.Height), Src.X, Src.Y, Src.Width, Src.Height, GraphicsUnit.Pixel, A);
            }
          else
            G.DrawImage(Image, new Rectangle(0, 0, Src.Width, Src.Height), Src, GraphicsUnit.Pixel);
        }
        // Light mask pixels (brightness above 0.5) make the matching tile pixel transparent. The
        // mask is read at the same tile offset and clipped to its own size.
        if (Mask != null && FMasked)
          for (int Y = 0; Y < Math.Min(FHeight, Mask.Height); Y++)
            for (int X = 0; X < FWidth && T * FWidth + X < Mask.Width; X++)
              if (Mask.GetPixel(T * FWidth + X, Y).GetBrightness() > 0.5f)
                Tile.SetPixel(X, Y, Color.Transparent);
        FImages.Add(Tile);
      }
      // One Change for the whole strip, raised after all tiles are in.
      Change();
      return Result;
    }

    public int Add(TBitmap Image, TBitmap Mask)
    {
      // No colour key here: transparency comes only from Mask. A null Image returns -1.
      return AddTiles(Image == null ? null : Image.Bitmap, null, Mask == null ? null : Mask.Bitmap);
    }

    /// <summary>Adds Image's tiles with MaskColor transparent (clDefault: the bottom-left pixel's colour).</summary>
    public int AddMasked(TBitmap Image, TColor MaskColor)
    {
      // An empty or null bitmap adds nothing and returns -1.
      if (Image == null || Image.Empty)
        return -1;
      // clDefault takes the bottom-left pixel. If that pixel is magenta, every magenta pixel of
      // every tile becomes transparent.
      if (MaskColor == Elrevia.Vcl.Units.Graphics.clDefault)
        MaskColor = Image.Canvas[0, Image.Height - 1];
      Color? Key = null;
      // clNone leaves Key null, so tiles are copied without keying.
      if (MaskColor != Elrevia.Vcl.Units.Graphics.clNone)
        Key = Elrevia.Vcl.Units.Graphics.ColorToDrawing(MaskColor);
      return AddTiles(Image.Bitmap, Key, null);
    }

    public void Clear()
    {
      // Clearing a list that shows a system list detaches it, so Count then reports the empty
      // FImages.
      Unshare();
      FImages.Clear();
      Change();
    }

    public void Delete(int Index)
    {
      // An out-of-range Index raises EInvalidOperation with the SImageIndexError resource string.
      // Later images move down one index.
      if (Index < 0 || Index >= FImages.Count)
        throw new EInvalidOperation(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SImageIndexError"));
      FImages.RemoveAt(Index);
      Change();
    }

    /// <summary>The image at Index (null when out of range).</summary>
    public Image GetImage(int Index)
    {
      // A shown system list takes precedence over FImages.
      if (FShared != null)
        return Index >= 0 && Index < FShared.Images.Count ? FShared.Images[Index] : null;
      return Index >= 0 && Index < FImages.Count ? FImages[Index] : null;
    }

    /// <summary>Draws the image at (X, Y); a disabled image is drawn grey.</summary>
    public void Draw(TCanvas Canvas, int X, int Y, int Index, bool Enabled = true)
    {
      // Canvas.Changed runs only when something was drawn, so an invalid index raises no change.
      if (Canvas != null && DrawImage(Canvas.Graphics, X, Y, Index, Enabled))
        Canvas.Changed();
    }

    internal bool DrawImage(System.Drawing.Graphics G, int X, int Y, int Index, bool Enabled)
    {
      Image B = GetImage(Index);
      if (B == null)
        return false;
      // BkColor fills the whole FWidth x FHeight cell before the image is drawn, so transparent
      // pixels show it.
      if (FBkColor != Elrevia.Vcl.Units.Graphics.clNone)
        using (SolidBrush Bk = new SolidBrush(Elrevia.Vcl.Units.Graphics.ColorToDrawing(FBkColor)))
          G.FillRectangle(Bk, X, Y, FWidth, FHeight);
      // The image is drawn at its own size, not scaled to the cell.
      if (Enabled)
        G.DrawImage(B, new Rectangle(X, Y, B.Width, B.Height), 0, 0, B.Width, B.Height, GraphicsUnit.Pixel);
      else
        using (ImageAttributes A = new ImageAttributes())
        {
          // Disabled look: each colour channel becomes 0.3 R + 0.59 G + 0.11 B + 0.25, and alpha
          // is halved. A white pixel gives 1.25, clamped to 1; a black one gives 0.25. The result
          // is a light, half-transparent grey.
          A.SetColorMatrix(new ColorMatrix(new float[][] {
            new float[] { 0.3f, 0.3f, 0.3f, 0, 0 }, new float[] { 0.59f, 0.59f, 0.59f, 0, 0 },
            new float[] { 0.11f, 0.11f, 0.11f, 0, 0 }, new float[] { 0, 0, 0, 0.5f, 0 },
            new float[] { 0.25f, 0.25f, 0.25f, 0, 1 } }));
          G.DrawImage(B, new Rectangle(X, Y, B.Width, B.Height), 0, 0, B.Width, B.Height, GraphicsUnit.Pixel, A);
        }
      return true;
    }

    /// <summary>Puts the image at Index into Image, on a white background.</summary>
    public bool GetBitmap(int Index, TBitmap Image)
    {
      Image B = GetImage(Index);
      if (B == null || Image == null)
        return false;
      Image.SetSize(FWidth, FHeight);
      // The background is BkColor when set, otherwise white. Draw then fills BkColor again and
      // paints the image on top.
      Image.Canvas.Brush.Color = FBkColor != Elrevia.Vcl.Units.Graphics.clNone ? FBkColor : Elrevia.Vcl.Units.Graphics.clWhite;
      Image.Canvas.FillRect(new TRect(0, 0, FWidth, FHeight));
      Draw(Image.Canvas, 0, 0, Index, true);
      return true;
    }

    [Browsable(false)] public int Count { get { return FShared != null ? FShared.Images.Count : FImages.Count; } }

    public int Width
    {
      get { return FWidth; }
      // Setting the same value does nothing. A real change drops every image, since all were cut
      // at the old size.
      set { if (value != FWidth) { Unshare(); FWidth = value; FImages.Clear(); Change(); } }
    }

    public int Height
    {
      get { return FHeight; }
      set { if (value != FHeight) { Unshare(); FHeight = value; FImages.Clear(); Change(); } }
    }

    /// <summary>
    /// Among these settings only BkColor raises Change. The others are stored without notice, and
    /// Masked affects only later adds.
    /// </summary>
    public TColor BkColor { get { return FBkColor; } set { if (value != FBkColor) { FBkColor = value; Change(); } } }
    public TColor BlendColor { get { return FBlendColor; } set { FBlendColor = value; } }
    public TDrawingStyle DrawingStyle { get { return FDrawingStyle; } set { FDrawingStyle = value; } }
    public TImageType ImageType { get { return FImageType; } set { FImageType = value; } }
    public bool Masked { get { return FMasked; } set { FMasked = value; } }
    public bool ShareImages { get { return FShareImages; } set { FShareImages = value; } }
    public TNotifyEvent OnChange { get { return FOnChange; } set { FOnChange = value; } }

    /// <summary>The list's handle (HIMAGELIST). Setting the handle of another list takes over its images
    /// (shares them with ShareImages); setting a system image list's (a WinForms ImageList, from
    /// SHGetFileInfo) shows that list.</summary>
    [Browsable(false)]
    public int Handle
    {
      get
      {
        // The first read registers the list in the GDI handle table. HandleAllocated reports
        // whether that has happened without causing it.
        if (FHandle == 0)
          FHandle = (int)Elrevia.Vcl.Units.Windows.AddGdi(this);
        return FHandle;
      }
      set
      {
        object Source = Elrevia.Vcl.Units.Windows.GdiObjectOf((uint)value);
        TCustomImageList List = Source as TCustomImageList;
        if (Source is System.Windows.Forms.ImageList)
        {
          // The list's own table entry is dropped first. FHandle then holds the system list's
          // handle, so Handle returns that from now on.
          if (FHandle != 0 && FShared == null)
            Elrevia.Vcl.Units.Windows.RemoveDC((uint)FHandle);
          FShared = (System.Windows.Forms.ImageList)Source;
          FHandle = value;
          FWidth = FShared.ImageSize.Width;
          FHeight = FShared.ImageSize.Height;
        }
        else if (List != null && List != this)
        {
          Unshare();
          FWidth = List.FWidth;
          FHeight = List.FHeight;
          // With ShareImages both lists use one List object. Otherwise a new List holds the same
          // Bitmap objects, so later adds and deletes stay separate.
          FImages = FShareImages ? List.FImages : new List<Bitmap>(List.FImages);
        }
        else
          return;
        // Reached only after one of the two takeovers. The list's own handle, or one that resolves
        // to neither kind, returns above without a Change.
        Change();
      }
    }

    public bool HandleAllocated() { return FHandle != 0; }

    /// <summary>
    /// Class reference for TCustomImageList. Its factory override builds a list owned by AOwner.
    /// </summary>
    [ComVisible(false), CLSCompliant(false)]
    public class CustomImageListClassInfo : TComponentClass
    {
      public static new CustomImageListClassInfo Instance;
      public CustomImageListClassInfo() { FInstanceTypeHandle = typeof(TCustomImageList).TypeHandle; }
      static CustomImageListClassInfo() { Instance = new CustomImageListClassInfo(); }
      public override object __n44d8890f883820620ec58307(Component AOwner) { return new TCustomImageList(AOwner); }
    }
  }

  [TUnitName("Elrevia.Vcl.ImgList")]
  public class TImageList : TCustomImageList
  {
    /// <summary>
    /// Adds nothing to TCustomImageList; both constructors only forward.
    /// </summary>
    public TImageList(Component AOwner) : base(AOwner) { }

    public TImageList(int AWidth, int AHeight, Elrevia.Vcl.ImgList.ahh CreateSize) : base(AWidth, AHeight, CreateSize) { }

    [ComVisible(false), CLSCompliant(false)]
    public class ImageListClassInfo : CustomImageListClassInfo
    {
      public static new ImageListClassInfo Instance;
      public ImageListClassInfo() { FInstanceTypeHandle = typeof(TImageList).TypeHandle; }
      static ImageListClassInfo() { Instance = new ImageListClassInfo(); }
      public override object __n44d8890f883820620ec58307(Component AOwner) { return new TImageList(AOwner); }
    }
  }
}

namespace Elrevia.Vcl.ImgList
{
  /// <summary>The second spelling of the ImgList unit class.</summary>
  public class Unit : Elrevia.Vcl.Units.ImgList { }

  /// <summary>Selects the CreateSize constructor of an image list.</summary>
  public enum ahh : byte { drMask }
}
