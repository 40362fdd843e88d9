/*
 * Downloads a URL into a local file as an action. ExecuteTarget raises BeforeDownload, then
 * reports connecting, begin, each block and end through OnDownloadProgress, and raises
 * AfterDownload on success. The progress handler can set Cancel. That stops the loop after the
 * current block, deletes the partly written file and throws EAbort. The request and the reads run
 * synchronously on the caller's thread.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using Elrevia.Delphi;

// ExtActns' download action, which the copy names (001 ShellAPI.cs TDownloadProgressEvent) but
// does not declare: it copies a URL into a file, reporting progress and letting the handler cancel.
namespace Elrevia.Vcl
{
  [TUnitName("Elrevia.Vcl.ExtActns")]
  public class TDownLoadURL : TCustomAction
  {
    internal string FURL = "", FFilename = "";
    internal TDownloadProgressEvent FOnDownloadProgress;
    internal TNotifyEvent FBeforeDownload, FAfterDownload;

    public TDownLoadURL(Component AOwner) : base(AOwner) { DisableIfNoHandler = false; }

    /// <summary>
    /// Null is stored as the empty string, so URL and Filename are never null.
    /// </summary>
    public string URL { get => FURL; set => FURL = value ?? ""; }
    public string Filename { get => FFilename; set => FFilename = value ?? ""; }
    public TDownloadProgressEvent get_OnDownloadProgress() => FOnDownloadProgress;
    public void set_OnDownloadProgress(TDownloadProgressEvent Value) => FOnDownloadProgress = Value;
    /// <summary>
    /// Holds a single handler: adding replaces the previous one, and removing clears it only for
    /// the same delegate.
    /// </summary>
    public event TDownloadProgressEvent OnDownloadProgress { add => FOnDownloadProgress = value; remove { if (FOnDownloadProgress == value) FOnDownloadProgress = null; } }
    public TNotifyEvent get_BeforeDownload() => FBeforeDownload;
    public void set_BeforeDownload(TNotifyEvent Value) => FBeforeDownload = Value;
    public TNotifyEvent get_AfterDownload() => FAfterDownload;
    public void set_AfterDownload(TNotifyEvent Value) => FAfterDownload = Value;

    /// <summary>
    /// Accepts any target; the download uses only URL and Filename.
    /// </summary>
    public override bool HandlesTarget(object Target) => true;

    /// <summary>Downloads URL into Filename (a failing request raises its WebException),
    /// OnDownloadProgress per block (Cancel stops it, deletes the file and aborts).</summary>
    public override void ExecuteTarget(object Target)
    {
      if (FBeforeDownload != null) FBeforeDownload(this);
      bool Cancel = false;
      Progress(0, 0, TURLDownloadStatus.dsConnecting, FURL, ref Cancel);
      using (WebResponse R = WebRequest.Create(FURL).GetResponse())
      using (Stream S = R.GetResponseStream())
      using (FileStream F = new FileStream(FFilename, FileMode.Create, FileAccess.Write))
      {
        // ContentLength is -1 when the response gives no length, so handlers then get Max as 0 in
        // every report.
        uint Max = R.ContentLength > 0 ? (uint)R.ContentLength : 0, Done = 0;
        Progress(0, Max, TURLDownloadStatus.dsBeginDownloadData, FURL, ref Cancel);
        byte[] Buf = new byte[32768];
        int N;
        // Cancel is checked before each read, so a cancel set in a progress call stops the loop
        // before the next block. Blocks hold at most 32768 bytes, fewer when the stream returns
        // less. For example, a 70000-byte body read in full blocks reports Done as 32768, 65536,
        // then 70000.
        while (!Cancel && (N = S.Read(Buf, 0, Buf.Length)) > 0)
        {
          F.Write(Buf, 0, N);
          Done += (uint)N;
          Progress(Done, Max, TURLDownloadStatus.dsDownloadingData, FURL, ref Cancel);
        }
        if (!Cancel) Progress(Done, Max, TURLDownloadStatus.dsEndDownloadData, FURL, ref Cancel);
      }
      // Runs after the using blocks have closed the file stream, so the delete does not meet a
      // file that is still open. AfterDownload is skipped on cancel.
      if (Cancel) { File.Delete(FFilename); throw new Elrevia.Delphi.System.EAbort("Download cancelled"); }
      if (FAfterDownload != null) FAfterDownload(this);
    }

    internal void Progress(uint Done, uint Max, TURLDownloadStatus Status, string Text, ref bool Cancel)
    {
      if (FOnDownloadProgress != null) FOnDownloadProgress(this, Done, Max, Status, Text, ref Cancel);
    }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class MetaTDownLoadURL : TCustomAction.ku
    {
      public static new MetaTDownLoadURL Instance = new MetaTDownLoadURL();
      public MetaTDownLoadURL() { FInstanceTypeHandle = typeof(TDownLoadURL).TypeHandle; FClassParent = TCustomAction.ku.asc; }
      public override object __n44d8890f883820620ec58307(Component AOwner) => new TDownLoadURL(AOwner);
    }
  }
}

// ExtActns' TShowCmd, which the copy's TCustomFileRun (001 Elrevia.Vcl.ExtActns.cs) uses but does
// not declare, and the SW_ value of each.
namespace Elrevia.Vcl.ExtActns
{
  public enum TShowCmd : byte
  {
    scHide, scMaximize, scMinimize, scRestore, scShow, scShowDefault, scShowMaximized,
    scShowMinimized, scShowMinNoActive, scShowNA, scShowNoActivate, scShowNormal
  }

  internal static class ShowCmdMap
  {
    /// <summary>ShowWindow's SW_ code of each TShowCmd.</summary>
    internal static readonly int[] ShowCmds = { 0, 3, 6, 9, 5, 10, 3, 2, 7, 8, 4, 1 };
  }
}
