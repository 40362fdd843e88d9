using System;
using System.IO;
using System.Linq;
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
    /// <summary>A non-debug SFX build (§3.3 step 8): the setup exe is dependent.exe + sfx.txt + sfx.7zip
    /// holding mia.exe, mia.msi, the runtime and the data folder; nothing else stays.</summary>
    [Fact]
    public void SfxBuildMakesSelfExtractingSetup()
    {
      var U = BuildTests.Load();
      string Out = Dir + "Release/Single/", Exe = mUtils.Units.mUtils.EXEDIR + "dependent.exe";
      if (!File.Exists(Exe)) File.Copy(Path.GetDirectoryName(typeof(WebTests).Assembly.Location) + "/dependent.exe", Exe);
      var Old = mui.Units.mui.ProjectStruct;
      mui.Units.mui.ProjectStruct.BuildLayout = 1; mui.Units.mui.ProjectStruct.BuildDebug = false;
      // Built in a folder of its own (BuildTests' folder may be in use by another run).
      mui.Units.mui.ProjectStruct.BuildInFolder = false; mui.Units.mui.ProjectStruct.BuildCustomFolder = Dir;
      try { BuildTests.Build(U); }
      finally { mui.Units.mui.ProjectStruct = Old; }
      Assert.True(mbuildthread.Units.mbuildthread.Success, mbuild.Units.mbuild.Build.Output.Lines.Text);
      byte[] Dep = File.ReadAllBytes(Exe), Setup = File.ReadAllBytes(Out + "demo.exe");
      Assert.Equal(Dep, Setup.Take(Dep.Length).ToArray());
      string Tail = System.Text.Encoding.ASCII.GetString(Setup, Dep.Length, Setup.Length - Dep.Length);
      Assert.StartsWith(";!@Install@!UTF-8!\r\nRunProgram=\"mia.exe\"\r\n;!@InstallEnd@!\r\nMIAZ1\n", Tail);
      foreach (string S in new[] { "mia.exe", "mia.msi", "mia.res", "data/0/readme.txt" }) Assert.Contains(S, Tail);
      Assert.Equal(new[] { "demo.exe" }, Directory.GetFileSystemEntries(Out).Select(Path.GetFileName).ToArray());
    }
  

    /// <summary>A non-debug Web build (§3.3 step 8): the Web Media Block's folder becomes data\&lt;block&gt;.7zip
    /// beside the setup exe, the folder itself removed.</summary>
    [Fact]
    public void WebBuildArchivesTheMediaBlockBesideTheSetup()
    {
      string D = Path.Combine(Path.GetTempPath(), "ElreviaWeb2Tests") + "/", Exe = mUtils.Units.mUtils.EXEDIR + "dependent.exe";
      if (Directory.Exists(D)) Directory.Delete(D, true);
      if (!File.Exists(Exe)) File.Copy(Path.GetDirectoryName(typeof(WebTests).Assembly.Location) + "/dependent.exe", Exe);
      var U = BuildTests.LoadIn(D, "FALSE\n\n\n\n\n\n$\n");
      // The script: a Web Media Block "Block1" (its line fetches Block1) and the files installed into it.
      string G0 = "{11111111-1111-1111-1111-111111111111}", G2 = "{33333333-3333-3333-3333-333333333333}";
      File.WriteAllText(D + "demo.mia", "Web Media Block\nInstall Files\n$\n" + G0 + "\n" + G2 + "\n$\n" + G0 + "\nBlock1\nhttp://media.example/block1.7zip\nFALSE\n"
        + G2 + "\n" + D + "files/readme.txt\nFALSE\n$TARGETDIR$\nFALSE\nFALSE\nFALSE\nFALSE\nFALSE\nFALSE\nFALSE\nFALSE\nFALSE\n$\n\n\n$\nBlock1\n\n$\n");
      U.LoadProject(D + "demo.mpr");
      var Old = mui.Units.mui.ProjectStruct;
      mui.Units.mui.ProjectStruct.BuildLayout = 2; mui.Units.mui.ProjectStruct.BuildDebug = false;
      mui.Units.mui.ProjectStruct.BuildInFolder = false; mui.Units.mui.ProjectStruct.BuildCustomFolder = D;
      try { BuildTests.Build(U); }
      finally { mui.Units.mui.ProjectStruct = Old; }
      Assert.True(mbuildthread.Units.mbuildthread.Success, mbuild.Units.mbuild.Build.Output.Lines.Text);
      string[] All = Directory.GetFileSystemEntries(D + "Release", "*", SearchOption.AllDirectories);
      string Setup = All.Single(F => F.EndsWith("/demo.exe")), Out = Path.GetDirectoryName(Setup) + "/";
      Assert.True(File.Exists(Out + "data/Block1.7zip"), string.Join("\n", All));
      Assert.False(Directory.Exists(Out + "data/Block1"));
    }
  }
}
