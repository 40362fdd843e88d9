/*
 * Holds the settings behind fonts, pens and brushes and turns them into native handles and
 * System.Drawing objects only when they are asked for. A TFont keeps its settings in a TFontData
 * record; every property setter replaces that record with an edited clone through SetData, which
 * deletes the old handle and raises OnChange. TPen keeps plain fields and drops its handle on each
 * change that the native pen depends on. TResourceManager pools equal records under a monitor, and
 * TGraphicsObject supplies OnChange and a reentrant lock that can be borrowed from an owner.
 * TRecall copies one of these objects into a fresh instance and copies it back when disposed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
  /// <summary>A GDI object's settings, shared by equal graphics objects through a TResourceManager;
  /// Handle is the native object made from them (0 until asked for).</summary>
  public class TResData
  {
    /// <summary>
    /// Zero means no native object exists yet; getters such as TFont.Handle create one on first
    /// read and store it here.
    /// </summary>
    public uint Handle;
  }

  public class TBrushData : TResData
  {
    public TColor Color;
    public TBitmap Bitmap;
    public TBrushStyle Style;

    /// <summary>
    /// Another name for Handle, so the brush's native object and the value the pool compares are
    /// one field.
    /// </summary>
    public uint BrushHandle { get { return Handle; } set { Handle = value; } }

    /// <summary>
    /// MemberwiseClone is a shallow copy: the clone shares the Bitmap reference and keeps the same
    /// Handle.
    /// </summary>
    public TBrushData Clone()
    {
      return (TBrushData)MemberwiseClone();
    }

    /// <summary>
    /// Colour, bitmap reference and style must match, and a zero handle on either side matches any
    /// handle, so a record of settings alone finds a pooled record that already has one. Example:
    /// {red, no bitmap, solid, 0} equals {red, no bitmap, solid, 42}, but 42 and 43 differ.
    /// </summary>
    public override bool Equals(object Obj)
    {
      TBrushData D = Obj as TBrushData;
      return D != null && D.Color == Color && D.Bitmap == Bitmap && D.Style == Style
        && (D.Handle == Handle || D.Handle == 0 || Handle == 0);
    }

    /// <summary>
    /// Only Color and Style feed the hash, with Style shifted 24 bits before the XOR, so records
    /// that Equals accepts despite different handles still hash alike.
    /// </summary>
    public override int GetHashCode()
    {
      return (int)Color ^ ((int)Style << 24);
    }
  }

  public class TFontData : TResData
  {
    public int Height;
    public int Orientation;
    public TFontPitch Pitch;
    public TFontStyles Style;
    public TFontCharset Charset;
    [TFontName] public string Name;

    /// <summary>
    /// Shallow copy; TFont clears Handle on each clone it edits, so two records never hold one
    /// native font that one of them deletes.
    /// </summary>
    public TFontData Clone()
    {
      return (TFontData)MemberwiseClone();
    }
  }

  /// <summary>Hands out one shared record per distinct resource data.</summary>
  public class TResourceManager
  {
    /// <summary>
    /// Maps each record to itself: the key is matched by the record's Equals and the value is the
    /// shared instance handed out.
    /// </summary>
    internal readonly Dictionary<TResData, TResData> FResources = new Dictionary<TResData, TResData>();

    /// <summary>The record equal to Data, entering Data when there is none.</summary>
    public TResData EnterResource(TResData Data)
    {
      // Held across both the lookup and the insert, so two threads entering equal data get the
      // same record.
      Lock();
      try
      {
        TResData Result;
        // Data is stored and returned when nothing equal is pooled, or when Data has its own
        // non-zero handle that differs from the pooled one; a Data with handle 0 always gets the
        // pooled record. Example: pooled {red, 7}; entering {red, 0} returns the pooled record,
        // entering {red, 9} stores Data.
        if (!FResources.TryGetValue(Data, out Result) || (Data.Handle != 0 && Result.Handle != Data.Handle))
        {
          Result = Data;
          FResources[Data] = Data;
        }
        return Result;
      }
      finally
      {
        Unlock();
      }
    }

    /// <summary>
    /// Monitor locks are reentrant, so nested Lock calls work as long as each has a matching Unlock
    /// on the same thread.
    /// </summary>
    public void Lock() { System.Threading.Monitor.Enter(this); }

    public void Unlock() { System.Threading.Monitor.Exit(this); }
  }

  /// <summary>The base of TFont, TPen and TBrush: an OnChange event and a lock.</summary>
  [TUnitName("Elrevia.Vcl.Graphics")]
  public class TGraphicsObject : MarshalByRefObject
  {
    internal TResData FResource;
    internal TNotifyEvent FOnChange;
    /// <summary>
    /// When set, Lock and Unlock use this object instead of the graphics object, so the object and
    /// its owner share one monitor.
    /// </summary>
    internal object FOwnerLock;
    /// <summary>
    /// Nesting depth: raised after entering the monitor, lowered before leaving it.
    /// </summary>
    internal int FLockCount;

    protected internal virtual void Changed()
    {
      if (FOnChange != null)
        FOnChange(this);
    }

    /// <summary>
    /// Each call picks its monitor when it runs, so OwnerCriticalSection must not change between a
    /// Lock and its Unlock.
    /// </summary>
    public void Lock()
    {
      System.Threading.Monitor.Enter(FOwnerLock ?? this);
      FLockCount++;
    }

    public void Unlock()
    {
      FLockCount--;
      System.Threading.Monitor.Exit(FOwnerLock ?? this);
    }

    /// <summary>The lock of the canvas that owns this object, or null for its own.</summary>
    public object OwnerCriticalSection { get { return FOwnerLock; } set { FOwnerLock = value; } }

    public TNotifyEvent OnChange { get { return FOnChange; } set { FOnChange = value; } }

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

    [ComVisible(false), CLSCompliant(false)]
    public class GraphicsObjectClassInfo : ClassReference
    {
      /// <summary>
      /// Set by the static constructor before any code can read it; each descendant class info
      /// hides it with its own Instance.
      /// </summary>
      public static new GraphicsObjectClassInfo Instance;

      public GraphicsObjectClassInfo() { FInstanceTypeHandle = typeof(TGraphicsObject).TypeHandle; }

      static GraphicsObjectClassInfo() { Instance = new GraphicsObjectClassInfo(); }

      /// <summary>
      /// Virtual so each descendant class info builds its own type; the member below only forwards
      /// here.
      /// </summary>
      public virtual object CreateInstance() { return new TGraphicsObject(); }

      public override object __n44d8890f883820620ec58307() { return CreateInstance(); }
    }
  }

  /// <summary>A font: Delphi's properties over a LOGFONT-style record, made into a
  /// System.Drawing.Font (Font) and a font handle (Handle) when they are needed.</summary>
  [TUnitName("Elrevia.Vcl.Graphics")]
  public class TFont : TGraphicsObject, IDisposable
  {
    /// <summary>
    /// Replaced as a whole by SetData; after that only its Handle is stored or cleared in place.
    /// </summary>
    internal TFontData FData;
    /// <summary>
    /// Kept out of the record because the native font does not use it, so changing the colour keeps
    /// the handle.
    /// </summary>
    internal TColor FColor;
    /// <summary>
    /// Used to convert between Size and Height and to rescale Height in Assign; starts at 96.
    /// </summary>
    internal int FPixelsPerInch;

    public TFont()
    {
      // The defaults are cloned and their handle cleared, so this font never deletes the defaults'
      // native font.
      FData = Elrevia.Vcl.Units.Graphics.DefFontData.Clone();
      FData.Handle = 0;
      FColor = Elrevia.Vcl.Units.Graphics.clWindowText;
      FPixelsPerInch = 96;
    }

    /// <summary>Changes the font record: drops the made font and handle, then notifies.</summary>
    internal void SetData(TFontData Data)
    {
      // The old handle is deleted while FData still holds it, then the record is swapped; the lock
      // is reentrant, so Assign may already hold it.
      Lock();
      try
      {
        FreeHandles();
        FData = Data;
        Changed();
      }
      finally
      {
        Unlock();
      }
    }

    /// <summary>
    /// Deletes the current record's native font, if any, and marks it as having none; a second call
    /// finds 0 and does nothing more.
    /// </summary>
    internal void FreeHandles()
    {
      if (FData.Handle != 0)
        Elrevia.Vcl.Units.Windows.DeleteObject(FData.Handle);
      FData.Handle = 0;
    }

    public virtual void Dispose()
    {
      FreeHandles();
    }

    public override void Assign(MarshalByRefObject Source)
    {
      TFont F = Source as TFont;
      if (F == null)
      {
        base.Assign(Source);
        return;
      }
      Lock();
      try
      {
        TFontData D = F.FData.Clone();
        D.Handle = 0;
        FColor = F.FColor;
        if (FPixelsPerInch != F.FPixelsPerInch)
          D.Height = D.Height * FPixelsPerInch / F.FPixelsPerInch;
        SetData(D);
      }
      finally
      {
        Unlock();
      }
    }

    /// <summary>
    /// The copy to be changed and passed to SetData; its handle is cleared because SetData deletes
    /// that handle from the old record.
    /// </summary>
    internal TFontData Edit()
    {
      TFontData D = FData.Clone();
      D.Handle = 0;
      return D;
    }

    [TFontName]
    public string Name
    {
      get { return FData.Name; }
      // Null, empty or unchanged names are ignored, so no handle is dropped and no OnChange
      // raised.
      set { if (!string.IsNullOrEmpty(value) && value != FData.Name) { TFontData D = Edit(); D.Name = value; SetData(D); } }
    }

    public int Height
    {
      get { return FData.Height; }
      set { if (value != FData.Height) { TFontData D = Edit(); D.Height = value; SetData(D); } }
    }

    /// <summary>The size in points; a negative Height is the character height in pixels.</summary>
    public int Size
    {
      // Example at 96 ppi: Height -16 gives -round(-16 * 72 / 96) = 12 points; a positive Height
      // gives a negative Size.
      get { return -(int)Math.Round(FData.Height * 72.0 / FPixelsPerInch); }
      // Example: Size 12 at 96 ppi gives Height -round(12 * 96 / 72) = -16.
      set { Height = -(int)Math.Round(value * FPixelsPerInch / 72.0); }
    }

    public TFontStyles Style
    {
      get { return FData.Style; }
      set { if (value != FData.Style) { TFontData D = Edit(); D.Style = value; SetData(D); } }
    }

    public TColor Color
    {
      get { return FColor; }
      set { if (value != FColor) { FColor = value; Changed(); } }
    }

    public TFontCharset Charset
    {
      get { return FData.Charset; }
      set { if (value != FData.Charset) { TFontData D = Edit(); D.Charset = value; SetData(D); } }
    }

    public TFontPitch Pitch
    {
      get { return FData.Pitch; }
      set { if (value != FData.Pitch) { TFontData D = Edit(); D.Pitch = value; SetData(D); } }
    }

    /// <summary>The angle of the text in tenths of a degree.</summary>
    public int Orientation
    {
      get { return FData.Orientation; }
      set { if (value != FData.Orientation) { TFontData D = Edit(); D.Orientation = value; SetData(D); } }
    }

    /// <summary>
    /// Changing it rescales nothing and raises no OnChange; it only affects later Size reads and
    /// writes and Assign's scaling.
    /// </summary>
    public int PixelsPerInch { get { return FPixelsPerInch; } set { FPixelsPerInch = value; } }

    /// <summary>The System.Drawing font of this font's settings (the font of Handle).</summary>
    [Browsable(false)]
    public System.Drawing.Font Font
    {
      // Reading Handle first makes sure the native font exists; the object GdiObjectOf returns for
      // it is cast to a System.Drawing.Font.
      get { return (System.Drawing.Font)Elrevia.Vcl.Units.Windows.GdiObjectOf(Handle); }
    }

    /// <summary>
    /// Orientation fills both escapement and orientation; bold becomes weight 700 and anything else
    /// 400; pitch becomes 1 for fixed, 2 for variable, 0 otherwise, the values the Handle setter
    /// reads back.
    /// </summary>
    internal tagLOGFONT GetLogFont()
    {
      tagLOGFONT LogFont = new tagLOGFONT();
      LogFont.lfHeight = FData.Height;
      LogFont.lfEscapement = FData.Orientation;
      LogFont.lfOrientation = FData.Orientation;
      LogFont.lfWeight = (FData.Style & TFontStyles.fsBold) != 0 ? 700 : 400;
      LogFont.lfItalic = (byte)((FData.Style & TFontStyles.fsItalic) != 0 ? 1 : 0);
      LogFont.lfUnderline = (byte)((FData.Style & TFontStyles.fsUnderline) != 0 ? 1 : 0);
      LogFont.lfStrikeOut = (byte)((FData.Style & TFontStyles.fsStrikeOut) != 0 ? 1 : 0);
      LogFont.lfCharSet = (byte)FData.Charset;
      LogFont.lfPitchAndFamily = (byte)(FData.Pitch == TFontPitch.fpFixed ? 1 : FData.Pitch == TFontPitch.fpVariable ? 2 : 0);
      LogFont.lfFaceName = FData.Name;
      return LogFont;
    }

    /// <summary>The font handle (HFONT) of these settings; setting a handle takes over that font's settings.</summary>
    [Browsable(false)]
    public uint Handle
    {
      get
      {
        // Made from the current settings on first read and cached in the record until SetData or
        // FreeHandles deletes it.
        if (FData.Handle == 0)
        {
          tagLOGFONT LogFont = GetLogFont();
          FData.Handle = Elrevia.Vcl.Units.Windows.CreateFontIndirect(ref LogFont);
        }
        return FData.Handle;
      }
      set
      {
        tagLOGFONT LogFont;
        // A zero result means the handle could not be read as a font, and this font is left
        // unchanged.
        if (Elrevia.Vcl.Units.Windows.GetObject(value, Marshal.SizeOf(typeof(tagLOGFONT)), out LogFont) == 0)
          return;
        // A fresh record has Handle 0, so the handle passed in is neither kept nor deleted here;
        // the next Handle read makes a new native font. Colour and PixelsPerInch stay as they
        // were.
        TFontData D = new TFontData();
        D.Height = LogFont.lfHeight;
        D.Orientation = LogFont.lfOrientation;
        D.Charset = (TFontCharset)LogFont.lfCharSet;
        // Only the low two bits hold the pitch; the family bits above them are dropped.
        D.Pitch = (LogFont.lfPitchAndFamily & 3) == 1 ? TFontPitch.fpFixed : (LogFont.lfPitchAndFamily & 3) == 2 ? TFontPitch.fpVariable : TFontPitch.fpDefault;
        D.Name = LogFont.lfFaceName;
        if (LogFont.lfWeight >= 700) D.Style |= TFontStyles.fsBold;
        if (LogFont.lfItalic != 0) D.Style |= TFontStyles.fsItalic;
        if (LogFont.lfUnderline != 0) D.Style |= TFontStyles.fsUnderline;
        if (LogFont.lfStrikeOut != 0) D.Style |= TFontStyles.fsStrikeOut;
        SetData(D);
      }
    }

    [ComVisible(false), CLSCompliant(false)]
    public class FontClassInfo : GraphicsObjectClassInfo
    {
      public static new FontClassInfo Instance;
      /// <summary>
      /// FClassParent links this class info to the base one, as TFont descends from
      /// TGraphicsObject.
      /// </summary>
      public FontClassInfo() { FInstanceTypeHandle = typeof(TFont).TypeHandle; FClassParent = GraphicsObjectClassInfo.Instance; }
      static FontClassInfo() { Instance = new FontClassInfo(); }
      public override object CreateInstance() { return new TFont(); }
    }
  }

  /// <summary>A pen: colour, width, style and mode, made into a System.Drawing.Pen (DrawingPen) and a
  /// pen handle (Handle) when they are needed.</summary>
  [TUnitName("Elrevia.Vcl.Graphics")]
  public class TPen : TGraphicsObject, IDisposable
  {
    internal TColor FColor = Elrevia.Vcl.Units.Graphics.clBlack;
    internal int FWidth = 1;
    internal TPenStyle FStyle = TPenStyle.psSolid;
    internal TPenMode FMode = TPenMode.pmCopy;
    /// <summary>
    /// Native pen made by Handle on first read; zero when none exists.
    /// </summary>
    internal uint FHandle;

    /// <summary>
    /// For properties the native pen is built from: deleting the handle makes the next Handle read
    /// rebuild it, then OnChange is raised.
    /// </summary>
    internal void Change()
    {
      Dispose();
      Changed();
    }

    /// <summary>
    /// Only the cached native pen is deleted; the pen stays usable and makes a new handle when
    /// Handle is read again.
    /// </summary>
    public virtual void Dispose()
    {
      if (FHandle != 0)
        Elrevia.Vcl.Units.Windows.DeleteObject(FHandle);
      FHandle = 0;
    }

    public TColor Color { get { return FColor; } set { if (value != FColor) { FColor = value; Change(); } } }

    /// <summary>
    /// Negative widths are ignored; 0 is accepted and CreateDrawingPen draws it 1 wide.
    /// </summary>
    public int Width { get { return FWidth; } set { if (value >= 0 && value != FWidth) { FWidth = value; Change(); } } }

    public TPenStyle Style { get { return FStyle; } set { if (value != FStyle) { FStyle = value; Change(); } } }

    /// <summary>
    /// CreatePen does not take the mode, so the handle is kept and only OnChange is raised.
    /// </summary>
    public TPenMode Mode { get { return FMode; } set { if (value != FMode) { FMode = value; Changed(); } } }

    /// <summary>The pen handle (HPEN).</summary>
    [Browsable(false)]
    public uint Handle
    {
      get
      {
        if (FHandle == 0)
          FHandle = Elrevia.Vcl.Units.Windows.CreatePen((int)FStyle, FWidth, Elrevia.Vcl.Units.Graphics.ColorToRGB(FColor));
        return FHandle;
      }
    }

    /// <summary>A new System.Drawing.Pen of this pen (the caller disposes it); null for psClear.</summary>
    public System.Drawing.Pen CreateDrawingPen()
    {
      // psClear draws nothing, so callers must expect null.
      if (FStyle == TPenStyle.psClear)
        return null;
      System.Drawing.Pen P = new System.Drawing.Pen(Elrevia.Vcl.Units.Graphics.ColorToDrawing(FColor), Math.Max(1, FWidth));
      // psSolid and any style not listed keep the default solid line.
      switch (FStyle)
      {
        case TPenStyle.psDash: P.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash; break;
        case TPenStyle.psDot: P.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot; break;
        case TPenStyle.psDashDot: P.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot; break;
        case TPenStyle.psDashDotDot: P.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot; break;
        case TPenStyle.psInsideFrame: P.Alignment = System.Drawing.Drawing2D.PenAlignment.Inset; break;
      }
      return P;
    }

    public override void Assign(MarshalByRefObject Source)
    {
      TPen P = Source as TPen;
      if (P == null)
      {
        base.Assign(Source);
        return;
      }
      // Fields are copied straight and one Change follows, so OnChange fires once rather than once
      // per property.
      FColor = P.FColor; FWidth = P.FWidth; FStyle = P.FStyle; FMode = P.FMode;
      Change();
    }

    [ComVisible(false), CLSCompliant(false)]
    public class PenClassInfo : GraphicsObjectClassInfo
    {
      public static new PenClassInfo Instance;
      public PenClassInfo() { FInstanceTypeHandle = typeof(TPen).TypeHandle; FClassParent = GraphicsObjectClassInfo.Instance; }
      static PenClassInfo() { Instance = new PenClassInfo(); }
      public override object CreateInstance() { return new TPen(); }
    }
  }

  /// <summary>Keeps a copy of a graphics object and puts it back on Free (Delphi's TRecall).</summary>
  public class TRecall : IDisposable
  {
    /// <summary>
    /// FStorage is the snapshot, made and freed by the recall; FReference gets the snapshot back on
    /// Dispose and is null afterwards.
    /// </summary>
    internal TGraphicsObject FStorage, FReference;

    public TRecall(TGraphicsObject Storage, TGraphicsObject Reference)
    {
      FStorage = Storage;
      FReference = Reference;
      Store();
    }

    /// <summary>
    /// Takes a new snapshot of the reference's current state; once Dispose has run, FReference is
    /// null and this does nothing.
    /// </summary>
    public void Store() { if (FReference != null) FStorage.Assign(FReference); }

    public virtual void Dispose()
    {
      // Copies the snapshot back, forgets the reference so another Dispose restores nothing, then
      // frees the snapshot.
      if (FReference != null)
        FReference.Assign(FStorage);
      FReference = null;
      FStorage.Free();
    }
  }

  /// <summary>
  /// Each recall makes a new object of the reference's own kind as storage, so Assign copies like
  /// into like.
  /// </summary>
  public class TFontRecall : TRecall { public TFontRecall(TFont AFont) : base(new TFont(), AFont) { } }

  public class TPenRecall : TRecall { public TPenRecall(TPen APen) : base(new TPen(), APen) { } }

  public class TBrushRecall : TRecall { public TBrushRecall(TBrush ABrush) : base(new TBrush(), ABrush) { } }
}
