// The Printers unit's classes that the copy lacks (its unit routines are 001 Printers/Unit.cs):
// TPrinter on System.Drawing.Printing (the installed printers, one page bitmap per page drawn on
// the Canvas and printed at EndDoc), TPrinterOrientation, EPrinter and the writer's record dk.
global using TPrinter = Elrevia.Vcl.Printers.TPrinter;
global using TPrinterOrientation = Elrevia.Vcl.Printers.TPrinterOrientation;

namespace Elrevia.Vcl.Printers
{
  using System;
  using System.Collections.Generic;
  using System.Drawing.Printing;
  using Elrevia.Delphi;
  using Elrevia.Vcl;
  using SD = System.Drawing;

  public enum TPrinterOrientation : byte { poPortrait, poLandscape }
  public enum TPrinterState : byte { psNoHandle, psHandleIC, psHandleDC }

  [TUnitName("Elrevia.Vcl.Printers")]
  public class EPrinter : Exception
  {
    public EPrinter(string Msg) : base(Msg) { }
  }

  /// <summary>The text still to print of a Write to the printer (Delphi's local record).</summary>
  internal struct dk
  {
    internal string Text;
    internal int L, Len;
  }

  [TUnitName("Elrevia.Vcl.Printers")]
  public class TPrinter : MarshalByRefObject, IDisposable
  {
    /// <summary>
    /// FPrinterIndex stays -1 until Printers is first read and picks the default printer.
    /// FPageNumber counts pages begun since BeginDoc, so the first page is 1.
    /// </summary>
    internal int FPrinterIndex = -1, FCopies = 1, FPageNumber;
    internal bool FPrinting, FAborted;
    internal string FTitle = "";
    internal TPrinterOrientation FOrientation;
    internal TCanvas FCanvas;
    /// <summary>
    /// FPage and FPageGraphics are the page being drawn. FPages owns every page bitmap of the
    /// current document until EndDoc disposes them.
    /// </summary>
    internal SD.Bitmap FPage;
    internal SD.Graphics FPageGraphics;
    internal readonly List<SD.Bitmap> FPages = new List<SD.Bitmap>();
    internal TStrings FPrinters;

    internal PrinterSettings Settings()
    {
      var S = new PrinterSettings();
      // A fresh PrinterSettings is built on each call; an index outside the list leaves
      // PrinterName at the system default.
      if (FPrinterIndex >= 0 && FPrinterIndex < Printers.Count) S.PrinterName = Printers[FPrinterIndex];
      S.Copies = (short)FCopies;
      S.DefaultPageSettings.Landscape = FOrientation == TPrinterOrientation.poLandscape;
      return S;
    }

    internal void CheckPrinter()
    {
      if (Printers.Count == 0) throw new EPrinter("There is no default printer currently selected");
    }

    /// <summary>The printers installed here (CUPS under Mono).</summary>
    public TStrings Printers
    {
      get
      {
        // The list is enumerated once and cached, and SetPrinter clears the cache. A failing
        // enumeration leaves an empty list instead of throwing.
        if (FPrinters == null)
        {
          FPrinters = new TStringList();
          try { foreach (string Name in PrinterSettings.InstalledPrinters) FPrinters.Add(Name); }
          catch (Exception) { }
          if (FPrinterIndex < 0 && FPrinters.Count > 0)
          {
            // Selects the default printer's entry. IndexOf gives -1 when the default is not
            // listed, and Math.Max turns that into 0.
            try { FPrinterIndex = Math.Max(0, FPrinters.IndexOf(new PrinterSettings().PrinterName)); }
            catch (Exception) { FPrinterIndex = 0; }
          }
        }
        return FPrinters;
      }
    }

    public int PrinterIndex
    {
      // Reads Printers first so the lazy enumeration has already chosen an index.
      get { var P = Printers; return FPrinterIndex; }
      // Accepts -1 through Count - 1; -1 is stored as 0 whenever a printer exists. Example: with 3
      // printers, -1 gives 0 and 3 throws.
      set { if (value < -1 || value >= Printers.Count) throw new EPrinter("Printer index out of range"); FPrinterIndex = value == -1 ? (Printers.Count > 0 ? 0 : -1) : value; }
    }

    internal SD.Size PageSize()
    {
      try
      {
        var PS = Settings().DefaultPageSettings;
        var B = PS.Bounds;
        // PageSettings.Bounds is in hundredths of an inch, so * 300 / 100 gives pixels at 300 per
        // inch: 850 by 1100 becomes 2550 by 3300. The fallback uses the same scale and swaps the
        // sides for landscape.
        return new SD.Size(Math.Max(1, B.Width * 300 / 100), Math.Max(1, B.Height * 300 / 100));
      }
      catch (Exception) { return FOrientation == TPrinterOrientation.poLandscape ? new SD.Size(3300, 2550) : new SD.Size(2550, 3300); }
    }

    /// <summary>
    /// Only the previous Graphics is disposed; its bitmap stays in FPages to be printed. The Canvas
    /// then draws on the new white page.
    /// </summary>
    internal void NewPageBitmap()
    {
      FPageGraphics?.Dispose();
      SD.Size S = PageSize();
      FPage = new SD.Bitmap(S.Width, S.Height);
      FPage.SetResolution(300, 300);
      FPages.Add(FPage);
      FPageGraphics = SD.Graphics.FromImage(FPage);
      FPageGraphics.Clear(SD.Color.White);
      Canvas.SetGraphics(FPageGraphics);
      FPageNumber++;
    }

    /// <summary>
    /// Throws if a document is already open or no printer is listed; on return, page 1 is ready on
    /// the Canvas.
    /// </summary>
    public void BeginDoc()
    {
      if (FPrinting) throw new EPrinter("Printing in progress");
      CheckPrinter();
      FPrinting = true;
      FAborted = false;
      FPageNumber = 0;
      FPages.Clear();
      NewPageBitmap();
    }

    public void NewPage()
    {
      if (!FPrinting) throw new EPrinter("Printer is not currently printing");
      NewPageBitmap();
    }

    /// <summary>Sends the pages drawn since BeginDoc to the printer.</summary>
    public void EndDoc()
    {
      if (!FPrinting) throw new EPrinter("Printer is not currently printing");
      // The Canvas is detached before the Graphics is disposed. FPrinting is cleared before Print
      // runs, so it is false even if Print throws.
      Canvas.SetGraphics(null);
      FPageGraphics?.Dispose();
      FPageGraphics = null;
      FPrinting = false;
      if (!FAborted)
      {
        int I = 0;
        using (var Doc = new PrintDocument { PrinterSettings = Settings(), DocumentName = FTitle })
        {
          Doc.PrintPage += (s, e) =>
          {
            e.Graphics.DrawImage(FPages[I], e.PageBounds);
            e.HasMorePages = ++I < FPages.Count;
          };
          Doc.Print();
        }
      }
      // Whether printed or aborted, the bitmaps are disposed here and the list is emptied.
      foreach (var P in FPages) P.Dispose();
      FPages.Clear();
    }

    public void Abort()
    {
      if (!FPrinting) throw new EPrinter("Printer is not currently printing");
      // FAborted makes EndDoc skip printing and only discard the pages; Aborted stays true until
      // the next BeginDoc.
      FAborted = true;
      EndDoc();
    }

    /// <summary>The names of the current printer; DeviceMode stays zero (no DEVMODE is kept here).</summary>
    public void GetPrinter(ref string ADevice, ref string ADriver, ref string APort, ref IntPtr ADeviceMode)
    {
      // Driver and port are always empty; only the device name comes from the printer list.
      ADevice = FPrinterIndex >= 0 && FPrinterIndex < Printers.Count ? Printers[FPrinterIndex] : "";
      ADriver = "";
      APort = "";
      ADeviceMode = IntPtr.Zero;
    }

    public void SetPrinter(string ADevice, string ADriver, string APort, IntPtr ADeviceMode)
    {
      // An unknown or null device leaves the index as it was. Clearing FPrinters makes the next
      // read enumerate again, and because the index is already set it is kept.
      int I = Printers.IndexOf(ADevice ?? "");
      if (I >= 0) FPrinterIndex = I;
      // Every control message the standard controls handle; the MessageMethod attributes below
      // bind handlers to these numbers.
      FPrinters = null;
    }

    public TCanvas Canvas => FCanvas ??= new TCanvas();
    [Elrevia.Vcl.Windows.HDC] public uint Handle => Canvas.Handle;
    public bool Aborted => FAborted;
    public bool Printing => FPrinting;
    /// <summary>
    /// Values below 1 are raised to 1.
    /// </summary>
    public int Copies { get => FCopies; set => FCopies = Math.Max(1, value); }
    /// <summary>
    /// Throws while a document is being printed.
    /// </summary>
    public TPrinterOrientation Orientation { get => FOrientation; set { if (FPrinting) throw new EPrinter("Printing in progress"); FOrientation = value; } }
    /// <summary>
    /// Each read builds new settings to compute the size, in pixels at 300 per inch.
    /// </summary>
    public int PageWidth => PageSize().Width;
    public int PageHeight => PageSize().Height;
    public int PageNumber => FPageNumber;
    public string Title { get => FTitle; set => FTitle = value ?? ""; }

    public void Dispose()
    {
      // An unfinished document is aborted, so its pages are disposed without being printed.
      if (FPrinting) Abort();
      FCanvas?.Free();
    }
  }
}
