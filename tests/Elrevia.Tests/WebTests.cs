using System;
using System.IO;
using Elrevia.Vcl;
using Xunit;
using WF = System.Windows.Forms;
using Exec = mscriptexec.Units.mscriptexec;

namespace Elrevia.Tests
{
  /// <summary>The Web run's media fetch (map/jobs.md §3.1 point 8, D11, D12): GrabMedia downloads a
  /// web media block through miaweb and extracts it through mia, offering its retry dialogs.</summary>
  public class WebTests
  {
    static readonly string Dir = Path.Combine(Path.GetTempPath(), "ElreviaWebTests") + "/";

    static void Press(TWinControl B) { ((WF.Button)WF.Control.FromHandle((IntPtr)B.Handle)).PerformClick(); }

    [Fact]
    public void FailedDownloadOffersRetryThenFailedExtractionOffersExtractAgain()
    {
      MainWindow.Form(ref mwatches.Units.mwatches.Watches, mwatches.TWatches.MetaClass.Instance);
      if (Directory.Exists(Dir)) Directory.Delete(Dir, true);
      Directory.CreateDirectory(Dir + "web");
      Exec.Variables = new TStringList(); Exec.Variables.Add("REMOVE"); Exec.Variables.Add("FALSE");
      Exec.Lines = new TStringList();
      Exec.CachedDataDir = Dir + "cache/"; Exec.RevisionGUID = "{12345678-1234-1234-1234-123456789012}";
      string Server = "", Port = "", User = "", Pass = ""; bool Resume = true;
      var Shown = new System.Collections.Generic.List<string>();
      Exception E = null;
      MainWindow.Modal(() => E = Record.Exception(() => Exec.GrabMedia("BLOCK1\\", Dir + "web/BLOCK1.7zip", Dir + "dl/BLOCK1.7zip", ref Server, ref Port, ref User, ref Pass, ref Resume)), F =>
      {
        Shown.Add(F.GetType().Name + ":" + F.Caption);
        if (F is uRetryDownloadEx.TmiaProxyEx P)
        {
          // The block is on the server now: a new copy is asked for and OK pressed.
          File.WriteAllText(Dir + "web/BLOCK1.7zip", "not an archive");
          Assert.Equal(uTrans.Units.uTrans.dlg21, P.Resume.Caption);
          P.NewCopy.Checked = true;
          Press(P.BitBtn1);
        }
        else Press(((uRetryExtract.TmiaExtract)F).BitBtn2);
      });
      Assert.Equal(new[] { "TmiaProxyEx:Retry Download?", "TmiaExtract:Retry Extraction?" }, Shown);
      Assert.Equal(uTrans.Units.uTrans.msg15, E.Message);
      // The retry downloaded the block; the failed extraction left no media folder.
      Assert.Equal("not an archive", File.ReadAllText(Dir + "dl/BLOCK1.7zip"));
      Assert.False(Directory.Exists(Dir + "cache/BLOCK1"));
    }
  }
}
