using System;
using System.IO;
using System.Linq;
using Elrevia.Vcl;
using Xunit;
using WF = System.Windows.Forms;
using Exec = mscriptexec.Units.mscriptexec;

namespace Elrevia.Tests
{
  /// <summary>The Web run's media fetch: GrabMedia downloads a web media block through miaweb and
  /// extracts it through mia, offering its retry dialogs (download and extraction).</summary>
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

    /// <summary>A non-debug SFX build: the setup exe is dependent.exe + sfx.txt + sfx.7zip
    /// holding mia.exe, mia.msi, the runtime and the data folder; nothing else stays.</summary>
    [Fact]
    public void SfxBuildMakesSelfExtractingSetup()
    {
      var U = BuildTests.Load();
      string Out = Dir + "Release/Single/", Exe = mUtils.Units.mUtils.EXEDIR + "dependent.exe";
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

    /// <summary>A Web build and run: the non-debug build makes the Web Media Block's
    /// folder data\&lt;block&gt;.7zip beside the setup exe; a debug build's run downloads that block over HTTP
    /// (miaweb), extracts it (mia) into the media cache and marks it with the revision; the offline content is copied.
    /// A block excluded from the build gets no archive.</summary>
    [Fact]
    public void WebBuildArchivesTheMediaBlockAndTheRunFetchesIt()
    {
      string D = Path.Combine(Path.GetTempPath(), "ElreviaWeb2Tests") + "/";
      if (Directory.Exists(D)) Directory.Delete(D, true);
      var Free = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0); Free.Start();
      string Url = "http://127.0.0.1:" + ((System.Net.IPEndPoint)Free.LocalEndpoint).Port + "/block1.7zip"; Free.Stop();
      var U = BuildTests.LoadIn(D, "FALSE\n\n\n\n\n\n$\n");
      // The script: files installed from the offline content, a Web Media Block "Block1" and the files installed from it;
      // after the end of the install, a block "Block2" excluded from the build, with its files.
      string[] G = Enumerable.Range(1, 6).Select(i => "{" + new string((char)('0' + i), 8) + "-1111-1111-1111-111111111111}").ToArray();
      string Files = D + "files/readme.txt\nFALSE\n$TARGETDIR$\nFALSE\nFALSE\nFALSE\nFALSE\nFALSE\nFALSE\nFALSE\nFALSE\nFALSE\n";
      File.WriteAllText(D + "demo.mia", "Install Files\nWeb Media Block\nInstall Files\nTerminate Install\nWeb Media Block\nInstall Files\n$\n" + string.Join("\n", G) + "\n$\n"
        + G[0] + "\n" + Files + G[1] + "\nBlock1\n" + Url + "\nFALSE\n" + G[2] + "\n" + Files + G[4] + "\nBlock2\n" + Url + "\nTRUE\n" + G[5] + "\n" + Files
        + "$\n\n\n\n\n\n\n$\n\n\n\n\n\n\n$\n");
      U.LoadProject(D + "demo.mpr");
      var Old = mui.Units.mui.ProjectStruct;
      mui.Units.mui.ProjectStruct.BuildLayout = 2; mui.Units.mui.ProjectStruct.BuildDebug = false;
      mui.Units.mui.ProjectStruct.BuildInFolder = false; mui.Units.mui.ProjectStruct.BuildCustomFolder = D;
      string Out = D + "Release/Web/", Cache = null;
      byte[] Block;
      var Server = new System.Net.HttpListener();
      try
      {
        BuildTests.Build(U);
        Assert.True(mbuildthread.Units.mbuildthread.Success, mbuild.Units.mbuild.Build.Output.Lines.Text);
        Assert.False(Directory.Exists(Out + "data/Block1") || File.Exists(Out + "data/Block2.7zip"));
        Block = File.ReadAllBytes(Out + "data/Block1.7zip");
        // The block goes on the server; a debug build leaves what the IDE's run needs.
        Server.Prefixes.Add(Url.Substring(0, Url.LastIndexOf('/') + 1)); Server.Start();
        Server.BeginGetContext(R => { var C = Server.EndGetContext(R); C.Response.OutputStream.Write(Block, 0, Block.Length); C.Response.Close(); }, null);
        mui.Units.mui.ProjectStruct.BuildDebug = true;
        BuildTests.Build(U);
        uMIASysInfo.Units.uMIASysInfo.GetSpecialFolder(43, ref Cache);
        Cache += "ZalnoZa/Installation Information/" + Old.Code + "/" + Old.Revision + "/";
        if (Directory.Exists(Cache)) Directory.Delete(Cache, true);
        BuildTests.WithTimer(() => U.RunwithoutDebugging1Click(U), null);
      }
      finally { mui.Units.mui.ProjectStruct = Old; Server.Close(); }
      // The offline content is copied from the build's data folder.
      foreach (string Media in new[] { "Block1/", "OFFLINE/" })
      {
        Assert.Equal("hello readme\n", File.ReadAllText(Cache + Media + "0/readme.txt"));
        Assert.True(File.Exists(Cache + Media + Old.Revision));
      }
    }
  }
}
