// The Clipbrd unit: TClipboard on the WinForms clipboard (text, pictures and the VCL's own
// formats). The Clipboard function is the unit's (Units.Clipbrd).
global using TClipboard = Elrevia.Vcl.Clipbrd.TClipboard;

namespace Elrevia.Vcl.Clipbrd
{
  using System;
  using Elrevia.Delphi;
  using WF = System.Windows.Forms;

  /// <summary>
  /// TClipboard stages writes in a WinForms DataObject between Open and Close, and commits them
  /// when the outermost Close runs. GetData and HasFormat check the staged object before the system
  /// clipboard, so data set inside a session can be read back before it is committed. FormatCount
  /// and get_Formats look only at the system clipboard.
  /// </summary>
  [TUnitName("Elrevia.Vcl.Clipbrd")]
  public class TClipboard : MarshalByRefObject, IDisposable
  {
    /// <summary>
    /// Nesting depth of Open calls; only the Close that brings it back to zero commits. Clear and
    /// SetData open and close a session of their own, so inside an outer Open they only stage their
    /// change.
    /// </summary>
    internal int FOpenRefCount;
    /// <summary>
    /// Data gathered in the current session; null until the first SetData. The outermost Open
    /// resets it, and so does Clear.
    /// </summary>
    internal WF.DataObject FPending;
    /// <summary>
    /// Set by Clear so that a session with nothing staged still empties the system clipboard on its
    /// final Close.
    /// </summary>
    internal bool FEmptied;

    internal const ushort CF_TEXT = 1, CF_BITMAP = 2, CF_UNICODETEXT = 13;

    /// <summary>
    /// Maps a numeric format id to a WinForms format name. Both text ids map to UnicodeText, so
    /// ANSI and Unicode text share one entry. The two Delphi formats get fixed names, and any other
    /// id is resolved by DataFormats.GetFormat.
    /// </summary>
    internal static string FormatName(ushort Format)
    {
      if (Format == CF_TEXT || Format == CF_UNICODETEXT) return WF.DataFormats.UnicodeText;
      if (Format == CF_BITMAP) return WF.DataFormats.Bitmap;
      if (Format == Elrevia.Vcl.Units.Clipbrd.CF_PICTURE) return "Delphi Picture";
      if (Format == Elrevia.Vcl.Units.Clipbrd.CF_COMPONENT) return "Delphi Component";
      return WF.DataFormats.GetFormat(Format).Name;
    }

    /// <summary>Between Open and Close, what is put on the clipboard is gathered and set once
    /// on Close, as one Win32 clipboard session would.</summary>
    public virtual void Open()
    {
      // Only the first Open resets the staged state. For example, Open, Open, SetData, Close
      // leaves the depth at 1 and commits nothing yet.
      if (FOpenRefCount++ == 0) { FPending = null; FEmptied = false; }
    }

    public virtual void Close()
    {
      // An unbalanced Close is ignored, so the count never goes below zero.
      if (FOpenRefCount == 0) return;
      if (--FOpenRefCount == 0)
      {
        // Staged data takes priority: after Clear then SetData in one session, FPending is set and
        // replaces the whole clipboard. A Clear alone empties it, and a session with neither
        // leaves the clipboard untouched. The true argument asks the clipboard to keep the data
        // after the process exits.
        if (FPending != null) WF.Clipboard.SetDataObject(FPending, true);
        else if (FEmptied) WF.Clipboard.Clear();
        FPending = null;
      }
    }

    public virtual void Clear()
    {
      Open();
      try { FPending = null; FEmptied = true; }
      finally { Close(); }
    }

    internal void SetData(string Format, object Data)
    {
      Open();
      try
      {
        // Reuses one data object for the whole session, so several SetData calls (say text and a
        // bitmap) end up on the clipboard together.
        FPending ??= new WF.DataObject();
        FPending.SetData(Format, Data);
      }
      finally { Close(); }
    }

    internal object GetData(string Format)
    {
      // Staged data is returned first; otherwise the current system clipboard is read. The result
      // is null when neither holds the format.
      if (FPending != null && FPending.GetDataPresent(Format)) return FPending.GetData(Format);
      WF.IDataObject D = WF.Clipboard.GetDataObject();
      return D != null && D.GetDataPresent(Format) ? D.GetData(Format) : null;
    }

    public bool HasFormat(ushort Format)
    {
      string Name = FormatName(Format);
      if (FPending != null && FPending.GetDataPresent(Name)) return true;
      // Text ids are answered with ContainsText rather than a lookup by name.
      if (Format == CF_TEXT || Format == CF_UNICODETEXT) return WF.Clipboard.ContainsText();
      WF.IDataObject D = WF.Clipboard.GetDataObject();
      return D != null && D.GetDataPresent(Name);
    }

    public string AsText
    {
      // Reads staged or system UnicodeText first, then falls back to any text the clipboard
      // reports. The result is never null; it is an empty string when there is no text.
      get => GetData(WF.DataFormats.UnicodeText) as string ?? (WF.Clipboard.ContainsText() ? WF.Clipboard.GetText() : "");
      set => SetData(WF.DataFormats.UnicodeText, value ?? "");
    }

    public void SetTextBuf(string Buffer) => AsText = Buffer;

    public int GetTextBuf(char[] Buffer, int BufSize)
    {
      string S = AsText;
      // Copies at most BufSize-1 characters, leaving room for the terminating zero. For example,
      // "hello" with BufSize 4 gives N=3 and the buffer "hel\0". A BufSize of 0 or less gives N=0.
      int N = Math.Min(S.Length, Math.Max(0, BufSize - 1));
      S.CopyTo(0, Buffer, 0, N);
      if (N < Buffer.Length) Buffer[N] = '\0';
      return N;
    }

    public int FormatCount
    {
      get { WF.IDataObject D = WF.Clipboard.GetDataObject(); return D == null ? 0 : D.GetFormats().Length; }
    }

    public ushort get_Formats(int Index)
    {
      WF.IDataObject D = WF.Clipboard.GetDataObject();
      // Index must lie in 0..FormatCount-1; the array indexing throws otherwise. The format name
      // is turned back into its numeric id.
      return D == null ? (ushort)0 : (ushort)WF.DataFormats.GetFormat(D.GetFormats()[Index]).Id;
    }

    /// <summary>Puts a picture (TPicture, TGraphic) or a component on the clipboard.</summary>
    public virtual void Assign(MarshalByRefObject Source)
    {
      // A TPicture source contributes its Graphic. A picture with no graphic yields null and falls
      // through to the error.
      TGraphic G = Source as TGraphic ?? (Source as TPicture)?.Graphic;
      // A new System.Drawing.Bitmap is made from the source so the clipboard holds its own image.
      if (G is TBitmap B) { SetData(WF.DataFormats.Bitmap, new System.Drawing.Bitmap(B.Bitmap)); return; }
      if (G != null)
      {
        TBitmap Copy = new TBitmap();
        // Any other graphic is drawn onto a temporary bitmap of the same size, and that bitmap is
        // what gets staged. The temporary is freed in finally even if drawing throws.
        try { Copy.Width = G.Width; Copy.Height = G.Height; Copy.Canvas.Draw(0, 0, G); SetData(WF.DataFormats.Bitmap, new System.Drawing.Bitmap(Copy.Bitmap)); }
        finally { Copy.Free(); }
        return;
      }
      throw new Elrevia.Delphi.System.EConvertError("Cannot assign a " + (Source?.GetType().Name ?? "nil") + " to a TClipboard");
    }

    /// <summary>Takes the clipboard's bitmap into a TPicture or TBitmap.</summary>
    public virtual void AssignTo(MarshalByRefObject Dest)
    {
      var Image = GetData(WF.DataFormats.Bitmap) as System.Drawing.Image;
      TBitmap B = Dest as TBitmap ?? (Dest as TPicture)?.Bitmap;
      if (B == null) throw new Elrevia.Delphi.System.EConvertError("Cannot assign a TClipboard to a " + (Dest?.GetType().Name ?? "nil"));
      // With no bitmap on the clipboard, the destination is emptied to 0x0 rather than left as it
      // was.
      if (Image == null) { B.Width = 0; B.Height = 0; return; }
      B.Width = Image.Width;
      B.Height = Image.Height;
      // The destination is resized first so the full-size DrawImage fits it exactly.
      using (var G = System.Drawing.Graphics.FromImage(B.Bitmap)) G.DrawImage(Image, 0, 0, Image.Width, Image.Height);
    }

    public void Dispose() { }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class MetaTClipboard : ClassReference
    {
      public static MetaTClipboard Instance = new MetaTClipboard();
      public MetaTClipboard() { FInstanceTypeHandle = typeof(TClipboard).TypeHandle; }
      public virtual object __n44d8890f883820620ec58307() => new TClipboard();
    }
  }
}

namespace Elrevia.Vcl.Clipbrd
{
  /// <summary>The unit class of Clipbrd under its Delphi.NET 2005 spelling.</summary>
  [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Clipbrd")]
  public class Unit : Elrevia.Vcl.Units.Clipbrd { }
}
