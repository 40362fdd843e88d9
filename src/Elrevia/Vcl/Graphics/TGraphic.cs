/*
 * Images keep their pixels in a System.Drawing.Bitmap and report every change through Changed,
 * which raises OnChange and lets a holding TPicture pass it on. TBitmap owns its Bitmap and makes
 * a TBitmapCanvas on demand; the canvas wraps a Graphics on that bitmap. The canvas and ScanLine
 * take turns: reading a scan line frees the canvas's Graphics and locks the bits, while canvas use
 * and the Bitmap getter unlock them first. NewImage is the one place the image is replaced,
 * releasing lock, context and handle-table entry in that order. TPicture owns a single graphic,
 * copies what it is given, and makes a graphic of the needed kind on demand.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
  /// <summary>The base of images (TBitmap, TIcon): size, emptiness, transparency, streams and files.</summary>
  [TUnitName("Elrevia.Vcl.Graphics")]
  public abstract class TGraphic : MarshalByRefObject
  {
    internal TNotifyEvent FOnChange;
    /// <summary>
    /// Set by every Changed call. Only the Modified setter clears it.
    /// </summary>
    internal bool FModified;
    protected internal bool FTransparent;
    internal bool FPaletteModified;

    /// <summary>
    /// Every change goes through here. It passes the graphic itself, not Sender, to OnChange;
    /// TPicture hooks its own Changed here.
    /// </summary>
    protected internal virtual void Changed(object Sender)
    {
      FModified = true;
      if (FOnChange != null)
        FOnChange(this);
    }

    protected internal abstract void Draw(TCanvas ACanvas, TRect Rect);
    protected internal abstract bool GetEmpty();
    protected internal abstract int GetHeight();
    protected internal abstract int GetWidth();
    protected internal abstract void SetHeight(int Value);
    protected internal abstract void SetWidth(int Value);
    protected internal virtual bool GetTransparent() { return FTransparent; }

    protected internal virtual void SetTransparent(bool Value)
    {
      // Only a real change of value raises Changed.
      if (Value != FTransparent)
      {
        FTransparent = Value;
        Changed(this);
      }
    }

    /// <summary>
    /// 0 means no palette. By default SetPalette ignores the value.
    /// </summary>
    protected internal virtual uint GetPalette() { return 0; }
    protected internal virtual void SetPalette(uint Value) { }

    public abstract void LoadFromStream(TStream Stream);
    public abstract void SaveToStream(TStream Stream);

    /// <summary>
    /// Graphics that support a clipboard format override these two; by default both report it as
    /// unsupported.
    /// </summary>
    public virtual void LoadFromClipboardFormat(ushort AFormat, int AData, uint APalette)
    {
      Elrevia.Vcl.Units.Graphics.InvalidOperation("Clipboard format not supported");
    }

    public virtual void SaveToClipboardFormat(ref ushort AFormat, ref int AData, ref uint APalette)
    {
      Elrevia.Vcl.Units.Graphics.InvalidOperation("Clipboard format not supported");
    }

    /// <summary>
    /// Reads the whole file into memory and rewinds, so LoadFromStream reads from the first byte.
    /// The memory stream is freed even when loading throws. TBitmap overrides this.
    /// </summary>
    public virtual void LoadFromFile(string Filename)
    {
      TMemoryStream Stream = new TMemoryStream();
      try
      {
        Stream.LoadFromFile(Filename);
        Stream.Position = 0;
        LoadFromStream(Stream);
      }
      finally
      {
        Stream.Free();
      }
    }

    /// <summary>
    /// The content is built in memory first, so no file is written when SaveToStream throws.
    /// </summary>
    public virtual void SaveToFile(string Filename)
    {
      TMemoryStream Stream = new TMemoryStream();
      try
      {
        SaveToStream(Stream);
        Stream.SaveToFile(Filename);
      }
      finally
      {
        Stream.Free();
      }
    }

    public virtual void Assign(MarshalByRefObject Source)
    {
      TPersistentHelper.Assign(this, Source);
    }


    protected internal virtual void AssignTo(MarshalByRefObject Dest)
    {
      TPersistentHelper.AssignTo(this, Dest);
    }

    public ClassReference ClassType()
    {
      return Elrevia.Delphi.TObjectHelper.ClassType(this);
    }

    [Browsable(false)] public bool Empty { get { return GetEmpty(); } }
    public int Height { get { return GetHeight(); } set { SetHeight(value); } }
    public int Width { get { return GetWidth(); } set { SetWidth(value); } }
    public bool Transparent { get { return GetTransparent(); } set { SetTransparent(value); } }
    public bool Modified { get { return FModified; } set { FModified = value; } }
    public uint Palette { get { return GetPalette(); } set { SetPalette(value); } }
    public bool PaletteModified { get { return FPaletteModified; } set { FPaletteModified = value; } }
    public TNotifyEvent OnChange { get { return FOnChange; } set { FOnChange = value; } }

    [ComVisible(false), CLSCompliant(false)]
    public class GraphicClassInfo : ClassReference
    {
      public static new GraphicClassInfo Instance;
      public GraphicClassInfo() { FInstanceTypeHandle = typeof(TGraphic).TypeHandle; }
      /// <summary>
      /// Instance is created as mw, not as plain GraphicClassInfo; mw.bnn relies on this when it
      /// casts Instance back.
      /// </summary>
      static GraphicClassInfo() { Instance = new mw(); }
      /// <summary>
      /// TGraphic is abstract, so its class reference creates nothing. Subclass references override
      /// CreateInstance.
      /// </summary>
      public virtual object CreateInstance() { return null; }
      public override object __n44d8890f883820620ec58307() { return CreateInstance(); }
    }

    /// <summary>The spelling `TGraphic.mw.bnn` of TGraphic's class reference.</summary>
    [ComVisible(false), CLSCompliant(false)]
    public class mw : GraphicClassInfo
    {
      public static mw bnn { get { return (mw)GraphicClassInfo.Instance; } }
    }
  }

  /// <summary>An image shared by reference count between graphics.</summary>
  [TUnitName("Elrevia.Vcl.Graphics")]
  public abstract class TSharedImage : IDisposable
  {
    internal int FRefCount;
    protected internal bool Disposed_;

    public void Reference() { FRefCount++; }

    public void Release()
    {
      // Only the Release that brings the count to 0 frees. Disposed_ makes FreeHandle run once
      // even if Dispose is also called directly.
      if (--FRefCount == 0)
        Dispose();
    }

    protected internal abstract void FreeHandle();

    public virtual void Dispose()
    {
      if (!Disposed_)
      {
        FreeHandle();
        Disposed_ = true;
      }
    }

    [ComVisible(false), CLSCompliant(false)]
    public class SharedImageClassInfo : ClassReference
    {
      public static new SharedImageClassInfo Instance;
      public SharedImageClassInfo() { FInstanceTypeHandle = typeof(TSharedImage).TypeHandle; }
      static SharedImageClassInfo() { Instance = new SharedImageClassInfo(); }
      public virtual object CreateInstance() { return null; }
      public override object __n44d8890f883820620ec58307() { return CreateInstance(); }
    }
  }

  /// <summary>The canvas of a TBitmap: draws on the bitmap's image.</summary>
  public class TBitmapCanvas : TCanvas
  {
    internal TBitmap FBitmap;
    /// <summary>
    /// One 1x1 bitmap, made on first need and shared by the canvases of all empty bitmaps. Drawing
    /// on it is kept by no TBitmap.
    /// </summary>
    internal static Bitmap FNoImage;

    public TBitmapCanvas(TBitmap ABitmap) { FBitmap = ABitmap; }

    protected internal override void CreateHandle()
    {
      // Bits are unlocked before a Graphics is made on the bitmap, so a lock and a drawing context
      // never exist together.
      FBitmap.EndScanLines();
      Bitmap Image = FBitmap.FBitmap;
      if (Image == null)
        Image = FNoImage ?? (FNoImage = new Bitmap(1, 1));
      SetGraphics(System.Drawing.Graphics.FromImage(Image));
    }

    public override void Dispose()
    {
      // Only the Graphics is freed. The canvas stays usable and makes a new one on next use.
      FreeContext();
    }

    internal void FreeContext()
    {
      if (FGraphics != null)
      {
        FGraphics.Dispose();
        SetGraphics(null);
      }
    }

    protected internal override Image GetImage() { return FBitmap.FBitmap; }

    /// <summary>
    /// Also marks the owning TBitmap changed, so its OnChange, and any TPicture holding it, fires.
    /// </summary>
    protected internal override void Changed()
    {
      base.Changed();
      FBitmap.Changed(FBitmap);
    }

    protected internal override TColor GetPixel(int X, int Y)
    {
      // Unlocks scan lines before the pixel is read from the bitmap.
      FBitmap.EndScanLines();
      return base.GetPixel(X, Y);
    }

    protected internal override void SetPixel(int X, int Y, TColor Value)
    {
      Bitmap B = FBitmap.FBitmap;
      // Coordinates outside the image, or an empty bitmap, are ignored without Changing or
      // Changed.
      if (B == null || X < 0 || Y < 0 || X >= B.Width || Y >= B.Height)
        return;
      Changing();
      FBitmap.EndScanLines();
      // Bits are unlocked and the canvas flushed before the direct pixel write; Changed follows
      // it.
      Flush();
      B.SetPixel(X, Y, Elrevia.Vcl.Units.Graphics.ColorToDrawing(Value));
      Changed();
    }
  }

  /// <summary>A bitmap on a System.Drawing.Bitmap (Bitmap), with a canvas, scan lines, transparency and
  /// Delphi's pixel formats.</summary>
  [TUnitName("Elrevia.Vcl.Graphics")]
  public class TBitmap : TGraphic, IDisposable
  {
    /// <summary>
    /// Owned by this TBitmap; NewImage disposes it when it is replaced.
    /// </summary>
    internal Bitmap FBitmap;
    internal TBitmapCanvas FCanvas;
    internal TPixelFormat FPixelFormat = TPixelFormat.pfDevice;
    internal TBitmapHandleType FHandleType = TBitmapHandleType.bmDIB;
    internal TColor FTransparentColor = Elrevia.Vcl.Units.Graphics.clDefault;
    internal TTransparentMode FTransparentMode = TTransparentMode.tmAuto;
    /// <summary>
    /// Non-null while the bits are locked for ScanLine. Every other way into the image calls
    /// EndScanLines first.
    /// </summary>
    internal BitmapData FScanLines;
    /// <summary>
    /// Stays 0 until Handle is read; after that it is the image's entry in the GDI handle table.
    /// </summary>
    internal uint FHandle;
    /// <summary>
    /// Kept apart from the image because SetSize can store a size with no image. SetSize(0, 5)
    /// gives Width 0, Height 5 and Empty true.
    /// </summary>
    internal int FWidth, FHeight;
    protected internal bool Disposed_;

    public TBitmap() { }

    public TBitmap(int AWidth, int AHeight) { SetSize(AWidth, AHeight); }

    public virtual void Dispose()
    {
      if (!Disposed_)
      {
        // Frees the bitmap, canvas context, lock and handle entry. Disposed_ makes repeat calls do
        // nothing.
        NewImage(null);
        Disposed_ = true;
      }
    }

    internal static System.Drawing.Imaging.PixelFormat DrawingFormat(TPixelFormat Format)
    {
      switch (Format)
      {
        case TPixelFormat.pf15bit: return System.Drawing.Imaging.PixelFormat.Format16bppRgb555;
        case TPixelFormat.pf16bit: return System.Drawing.Imaging.PixelFormat.Format16bppRgb565;
        case TPixelFormat.pf24bit: return System.Drawing.Imaging.PixelFormat.Format24bppRgb;
        case TPixelFormat.pf32bit: return System.Drawing.Imaging.PixelFormat.Format32bppArgb;
        // Formats not listed, pfDevice and pf1bit among them, use 32-bit ARGB. So Monochrome =
        // true changes the reported PixelFormat but keeps 32-bit pixels.
        default: return System.Drawing.Imaging.PixelFormat.Format32bppArgb;
      }
    }

    /// <summary>Replaces the image (taking ownership of Image), dropping canvas context, scan lines and handle.</summary>
    internal void NewImage(Bitmap Image)
    {
      // This order unlocks the old bitmap and frees its Graphics before it can be disposed.
      // Passing the current bitmap keeps it alive.
      EndScanLines();
      if (FCanvas != null)
        FCanvas.FreeContext();
      if (FHandle != 0)
        Elrevia.Vcl.Units.Windows.RemoveDC(FHandle);
      FHandle = 0;
      if (FBitmap != null && FBitmap != Image)
        FBitmap.Dispose();
      FBitmap = Image;
      FWidth = Image == null ? 0 : Image.Width;
      FHeight = Image == null ? 0 : Image.Height;
    }

    /// <summary>Unlocks the bits handed out as scan lines.</summary>
    internal void EndScanLines()
    {
      if (FScanLines != null)
      {
        FBitmap.UnlockBits(FScanLines);
        FScanLines = null;
      }
    }

    /// <summary>The image as a System.Drawing.Bitmap (null when empty).</summary>
    [Browsable(false)]
    public Bitmap Bitmap
    {
      get
      {
        // Callers always get the pixels as drawn, but any ScanLine address taken earlier is no
        // longer valid.
        EndScanLines();
        if (FCanvas != null)
          FCanvas.Flush();
        return FBitmap;
      }
    }

    public void SetSize(int AWidth, int AHeight)
    {
      // The same size makes no copy and raises no OnChange.
      if (FWidth == AWidth && FHeight == AHeight)
        return;
      Bitmap Image = null;
      // A width or height of 0 or less leaves the bitmap empty.
      if (AWidth > 0 && AHeight > 0)
      {
        Image = new Bitmap(AWidth, AHeight, DrawingFormat(FPixelFormat));
        using (System.Drawing.Graphics G = System.Drawing.Graphics.FromImage(Image))
        {
          // The old image is copied to the top-left without scaling over white. Example: 10x10
          // resized to 20x5 keeps the old top 5 rows, and the right 10 columns are white.
          G.Clear(Color.White);
          // Read through the Bitmap property, so pending drawing is flushed and the bits unlocked
          // before the copy. NewImage then disposes it.
          Bitmap Old = Bitmap;
          if (Old != null)
            G.DrawImage(Old, new Rectangle(0, 0, Old.Width, Old.Height), 0, 0, Old.Width, Old.Height, GraphicsUnit.Pixel);
        }
      }
      NewImage(Image);
      // Overwrites the 0x0 that NewImage leaves for a null image, so the requested size survives
      // even when the image is empty.
      FWidth = Math.Max(0, AWidth);
      FHeight = Math.Max(0, AHeight);
      Changed(this);
    }

    protected internal override bool GetEmpty() { return FBitmap == null; }
    protected internal override int GetWidth() { return FWidth; }
    protected internal override int GetHeight() { return FHeight; }
    protected internal override void SetWidth(int Value) { SetSize(Value, GetHeight()); }
    protected internal override void SetHeight(int Value) { SetSize(GetWidth(), Value); }

    [Browsable(false)]
    public TCanvas Canvas
    {
      get
      {
        if (FCanvas == null)
          FCanvas = new TBitmapCanvas(this);
        return FCanvas;
      }
    }

    public TPixelFormat PixelFormat
    {
      get { return FPixelFormat; }
      set
      {
        if (value == FPixelFormat)
          return;
        FPixelFormat = value;
        Bitmap Old = Bitmap;
        // Pixels are copied only when the backing format really changes. pf32bit and pfDevice both
        // map to 32-bit ARGB, so switching between them copies nothing but still raises Changed.
        if (Old != null && Old.PixelFormat != DrawingFormat(value))
        {
          Bitmap Image = new Bitmap(Old.Width, Old.Height, DrawingFormat(value));
          using (System.Drawing.Graphics G = System.Drawing.Graphics.FromImage(Image))
            G.DrawImage(Old, new Rectangle(0, 0, Old.Width, Old.Height), 0, 0, Old.Width, Old.Height, GraphicsUnit.Pixel);
          NewImage(Image);
        }
        Changed(this);
      }
    }

    /// <summary>
    /// Only stored; it does not affect the image.
    /// </summary>
    public TBitmapHandleType HandleType { get { return FHandleType; } set { FHandleType = value; } }

    /// <summary>Delphi's ScanLine[Row]: the address of a row of pixels (valid until the canvas or
    /// another property is used).</summary>
    public nint this[int Row]
    {
      get
      {
        // An empty bitmap, or a row outside 0..Height-1, goes to InvalidOperation with the
        // SScanLine resource string.
        if (FBitmap == null || Row < 0 || Row >= FBitmap.Height)
          Elrevia.Vcl.Units.Graphics.InvalidOperation(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SScanLine"));
        if (FScanLines == null)
        {
          // The canvas's Graphics is freed before locking; the canvas makes a new one after
          // unlocking.
          if (FCanvas != null)
            FCanvas.FreeContext();
          // The whole image is locked once, read-write, in its own format. Later rows reuse this
          // lock until EndScanLines.
          FScanLines = FBitmap.LockBits(new Rectangle(0, 0, FBitmap.Width, FBitmap.Height), ImageLockMode.ReadWrite, FBitmap.PixelFormat);
        }
        // Example: a 100-pixel-wide 32-bit image has Stride 400, so row 3 is Scan0 + 1200.
        return (nint)((long)FScanLines.Scan0 + (long)Row * FScanLines.Stride);
      }
    }

    public nint get_ScanLine(int Row) { return this[Row]; }

    /// <summary>The colour drawn transparent: the bottom-left pixel unless TransparentMode is tmFixed.</summary>
    public TColor TransparentColor
    {
      get
      {
        // Only tmFixed with an explicit colour returns the stored colour. Otherwise the
        // bottom-left pixel is read at each call; an empty bitmap gives clDefault.
        if (FTransparentMode == TTransparentMode.tmFixed && FTransparentColor != Elrevia.Vcl.Units.Graphics.clDefault)
          return FTransparentColor;
        if (FBitmap == null)
          return Elrevia.Vcl.Units.Graphics.clDefault;
        return Canvas[0, FBitmap.Height - 1];
      }
      set
      {
        FTransparentColor = value;
        // Setting clDefault switches back to automatic mode; any other colour fixes it.
        FTransparentMode = value == Elrevia.Vcl.Units.Graphics.clDefault ? TTransparentMode.tmAuto : TTransparentMode.tmFixed;
        Changed(this);
      }
    }

    public TTransparentMode TransparentMode { get { return FTransparentMode; } set { FTransparentMode = value; Changed(this); } }

    /// <summary>
    /// Turning Monochrome off sets pfDevice, whatever format was used before.
    /// </summary>
    public bool Monochrome { get { return FPixelFormat == TPixelFormat.pf1bit; } set { PixelFormat = value ? TPixelFormat.pf1bit : TPixelFormat.pfDevice; } }

    /// <summary>An HBITMAP of the image; setting one takes a copy of that bitmap.</summary>
    [Browsable(false)]
    public uint Handle
    {
      get
      {
        // The image is registered on first read, not when made. An empty bitmap returns 0 and
        // registers nothing.
        if (FHandle == 0 && FBitmap != null)
          FHandle = Elrevia.Vcl.Units.Windows.AddGdi(Bitmap);
        return FHandle;
      }
      set
      {
        // The setter takes a copy, so this TBitmap owns its own image. A handle that is not a
        // bitmap empties it, and NewImage drops the old entry.
        Bitmap B = Elrevia.Vcl.Units.Windows.GdiObjectOf(value) as Bitmap;
        NewImage(B == null ? null : new Bitmap(B));
        Changed(this);
      }
    }

    public bool HandleAllocated() { return FHandle != 0; }

    /// <summary>Frees what can be made again (the canvas's context); the image stays.</summary>
    public void Dormant()
    {
      // The image and handle are kept; only the lock and the Graphics go.
      EndScanLines();
      if (FCanvas != null)
        FCanvas.FreeContext();
    }

    protected internal override void Draw(TCanvas ACanvas, TRect Rect)
    {
      Bitmap Image = Bitmap;
      if (Image == null)
        return;
      // The whole image is stretched to fill Rect.
      Rectangle Dest = TCanvas.R(Rect);
      // When Transparent is on, pixels of TransparentColor are skipped. In automatic mode that
      // colour is read again at each draw.
      if (Transparent)
        using (ImageAttributes A = new ImageAttributes())
        {
          Color Key = Elrevia.Vcl.Units.Graphics.ColorToDrawing(TransparentColor);
          A.SetColorKey(Key, Key);
          ACanvas.Graphics.DrawImage(Image, Dest, 0, 0, Image.Width, Image.Height, GraphicsUnit.Pixel, A);
        }
      else
        ACanvas.Graphics.DrawImage(Image, Dest, 0, 0, Image.Width, Image.Height, GraphicsUnit.Pixel);
    }

    public override void Assign(MarshalByRefObject Source)
    {
      TBitmap B = Source as TBitmap;
      // A null source empties this bitmap. A TBitmap source is cloned, so the two never share a
      // Bitmap.
      if (Source == null || B != null)
      {
        Bitmap Image = B == null ? null : B.Bitmap;
        NewImage(Image == null ? null : (Bitmap)Image.Clone());
        if (B != null)
        {
          // Format and transparency settings are copied as they are; the clone already has the
          // source's pixels.
          FPixelFormat = B.FPixelFormat;
          FTransparent = B.FTransparent;
          FTransparentColor = B.FTransparentColor;
          FTransparentMode = B.FTransparentMode;
        }
        Changed(this);
      }
      else if (Source is TGraphic)
      {
        // Other graphics are drawn at their own size onto white through Canvas.Draw, which raises
        // the change.
        TGraphic G = (TGraphic)Source;
        SetSize(G.Width, G.Height);
        Canvas.Brush.Color = Elrevia.Vcl.Units.Graphics.clWhite;
        Canvas.FillRect(new TRect(0, 0, G.Width, G.Height));
        Canvas.Draw(0, 0, G);
      }
      else
        base.Assign(Source);
    }

    /// <summary>Takes the image from a .NET image stream (bmp, png, gif, jpeg ...).</summary>
    internal void LoadFromDrawingStream(System.IO.Stream Stream)
    {
      using (Image Loaded = Image.FromStream(Stream))
      {
        // The image is redrawn into a new 32-bit ARGB bitmap, so it no longer needs the stream,
        // which GDI+ otherwise keeps using. FPixelFormat is left as it was.
        Bitmap Image = new Bitmap(Loaded.Width, Loaded.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
        using (System.Drawing.Graphics G = System.Drawing.Graphics.FromImage(Image))
          G.DrawImage(Loaded, 0, 0, Loaded.Width, Loaded.Height);
        NewImage(Image);
      }
      Changed(this);
    }

    public override void LoadFromStream(TStream Stream)
    {
      // Reads from the current position to the end. A stream already at its end gives 0 bytes,
      // which Image.FromStream rejects with an exception.
      int Count = (int)(Stream.Size - Stream.Position);
      byte[] Bytes = new byte[Count];
      Stream.ReadBuffer(Bytes, Count);
      LoadFromDrawingStream(new System.IO.MemoryStream(Bytes));
    }

    public override void SaveToStream(TStream Stream)
    {
      if (FBitmap == null)
        return;
      System.IO.MemoryStream S = new System.IO.MemoryStream();
      // Always writes BMP, however the image was loaded. An empty bitmap writes nothing.
      Bitmap.Save(S, ImageFormat.Bmp);
      byte[] Bytes = S.ToArray();
      Stream.WriteBuffer(Bytes, Bytes.Length);
    }

    public override void SaveToFile(string Filename)
    {
      // Writes BMP straight to the file. For an empty bitmap no file is written.
      if (FBitmap != null)
        Bitmap.Save(Filename, ImageFormat.Bmp);
    }

    public override void LoadFromFile(string Filename)
    {
      // Opened read-only, letting others read meanwhile.
      using (System.IO.FileStream S = new System.IO.FileStream(Filename, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read))
        LoadFromDrawingStream(S);
    }

    public void LoadFromResourceName(string ResName, string BaseName, System.Reflection.Assembly ResourceAssembly, System.Globalization.CultureInfo Culture = null)
    {
      System.Resources.ResourceManager Resources = new System.Resources.ResourceManager(BaseName, ResourceAssembly);
      // A resource that is missing or not an image leaves the bitmap empty. A found image is
      // copied, so the resource object is not owned.
      Image Image = Resources.GetObject(ResName, Culture) as Image;
      NewImage(Image == null ? null : new Bitmap(Image));
      Changed(this);
    }

    public void LoadFromResourceName(int Instance, string ResName)
    {
      // Goes through the Handle setter, which copies the loaded bitmap.
      Handle = Elrevia.Vcl.Units.Windows.LoadBitmap((uint)Instance, ResName);
    }

    [ComVisible(false), CLSCompliant(false)]
    public class BitmapClassInfo : TGraphic.GraphicClassInfo
    {
      public static new BitmapClassInfo Instance;
      /// <summary>
      /// FClassParent points to TGraphic's class reference.
      /// </summary>
      public BitmapClassInfo() { FInstanceTypeHandle = typeof(TBitmap).TypeHandle; FClassParent = TGraphic.GraphicClassInfo.Instance; }
      static BitmapClassInfo() { Instance = new BitmapClassInfo(); }
      public override object CreateInstance() { return new TBitmap(); }
    }
  }

  /// <summary>Holds a graphic of any registered kind (Graphic), with Bitmap and Icon views that make one.</summary>
  [TUnitName("Elrevia.Vcl.Graphics")]
  public class TPicture : MarshalByRefObject, IDisposable
  {
    /// <summary>
    /// Owned by the picture; freed when replaced or on Dispose.
    /// </summary>
    internal TGraphic FGraphic;
    internal TNotifyEvent FOnChange;

    public TPicture() { }

    public virtual void Dispose()
    {
      if (FGraphic != null)
        FGraphic.Free();
      FGraphic = null;
    }

    protected internal virtual void Changed(object Sender)
    {
      if (FOnChange != null)
        FOnChange(this);
    }

    internal void SetGraphic(TGraphic Value)
    {
      // Takes ownership of Value and frees the old graphic. OnChange is hooked so the graphic's
      // changes reach this picture's OnChange, and one notification follows.
      if (FGraphic != null)
        FGraphic.Free();
      FGraphic = Value;
      if (FGraphic != null)
        FGraphic.OnChange = Changed;
      Changed(this);
    }

    /// <summary>The graphic; setting it assigns a copy.</summary>
    public TGraphic Graphic
    {
      get { return FGraphic; }
      set
      {
        TGraphic NewGraphic = null;
        if (value != null)
        {
          // A copy is built from the runtime type's parameterless constructor and Assign, so the
          // caller keeps its own graphic.
          NewGraphic = (TGraphic)Activator.CreateInstance(value.GetType());
          NewGraphic.Assign(value);
        }
        SetGraphic(NewGraphic);
      }
    }

    internal T Force<T>() where T : TGraphic, new()
    {
      // A graphic of another kind is discarded. Reading Bitmap while an icon is held frees the
      // icon and returns an empty TBitmap.
      if (!(FGraphic is T))
        SetGraphic(new T());
      return (T)FGraphic;
    }

    /// <summary>
    /// The setters assign into the forced graphic, so Bitmap = x keeps a copy of x.
    /// </summary>
    public TBitmap Bitmap { get { return Force<TBitmap>(); } set { Force<TBitmap>().Assign(value); } }
    public TIcon Icon { get { return Force<TIcon>(); } set { Force<TIcon>().Assign(value); } }
    public int Width { get { return FGraphic == null ? 0 : FGraphic.Width; } }
    public int Height { get { return FGraphic == null ? 0 : FGraphic.Height; } }
    public TNotifyEvent OnChange { get { return FOnChange; } set { FOnChange = value; } }

    /// <summary>Loads a file with the graphic class registered for its extension.</summary>
    public void LoadFromFile(string Filename)
    {
      // Takes the extension without its dot: "photo.BMP" gives "BMP", and a null name gives "".
      string Ext = System.IO.Path.GetExtension(Filename ?? "").TrimStart('.');
      Type GraphicClass = Elrevia.Vcl.Units.Graphics.FileFormatClass(Ext);
      // The resource uses Delphi's %s, turned into {0} for string.Format.
      if (GraphicClass == null)
        throw new EInvalidGraphic(string.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SUnknownExtension").Replace("%s", "{0}"), Ext));
      TGraphic NewGraphic = (TGraphic)Activator.CreateInstance(GraphicClass);
      try
      {
        // On failure the new graphic is freed and the exception rethrown; the current graphic
        // stays.
        NewGraphic.LoadFromFile(Filename);
      }
      catch
      {
        NewGraphic.Free();
        throw;
      }
      SetGraphic(NewGraphic);
    }

    public void SaveToFile(string Filename)
    {
      if (FGraphic != null)
        FGraphic.SaveToFile(Filename);
    }

    public void Assign(MarshalByRefObject Source)
    {
      if (Source == null)
        SetGraphic(null);
      else if (Source is TPicture)
        Graphic = ((TPicture)Source).Graphic;
      else if (Source is TGraphic)
        Graphic = (TGraphic)Source;
      else
        TPersistentHelper.Assign(this, Source);
    }

    protected internal virtual void AssignTo(MarshalByRefObject Dest)
    {
      // Copies the graphic into a TGraphic target; any other target goes to the helper.
      if (FGraphic != null && Dest is TGraphic)
        ((TGraphic)Dest).Assign(FGraphic);
      else
        TPersistentHelper.AssignTo(this, Dest);
    }

    [ComVisible(false), CLSCompliant(false)]
    public class PictureClassInfo : ClassReference
    {
      public static new PictureClassInfo Instance;
      public PictureClassInfo() { FInstanceTypeHandle = typeof(TPicture).TypeHandle; }
      static PictureClassInfo() { Instance = new PictureClassInfo(); }
      public virtual object CreateInstance() { return new TPicture(); }
      public override object __n44d8890f883820620ec58307() { return CreateInstance(); }
    }
  }
}
