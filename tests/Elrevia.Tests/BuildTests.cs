using System;
using System.IO;
using System.Linq;
using System.Text;
using Elrevia.Vcl;
using Xunit;
using WF = System.Windows.Forms;
using Exec = mscriptexec.Units.mscriptexec;

namespace Elrevia.Tests
{
  /// <summary>The build and debug jobs: a small project compiled, built and run through the main
  /// window's own handlers, with the native and program stand-ins.</summary>
  public class BuildTests
  {
    static readonly string Dir = Path.Combine(Path.GetTempPath(), "ElreviaBuildTests") + "/";
    static readonly string Out = Dir + "Release/Uncompressed/";

    /// <summary>Writes and loads a project whose script sets GREETING, shows it in a MessageBox,
    /// installs readme.txt (named on the drive C:, as the Files page names it) and applies the changes
    /// into RESULT; Breaks holds one "B" or "" per line.</summary>
    internal static mui.TUI Load(params string[] Breaks) => LoadIn(Dir, "FALSE\n\n\n\n\n\n$\n", Breaks);

    /// <summary>The build reads the stub, the runtime and the signer from beside ParamStr(0), the test runner here:
    /// they are copied there from the program's build, anew when it is newer.</summary>
    internal static void ProgramFiles()
    {
      string Prog = Path.GetDirectoryName(typeof(BuildTests).Assembly.Location) + "/";
      foreach (string F in new[] { "interop/miastub.exe", "interop/miamsi.exe", "interop/mia.dll", "authenticode/signcode.exe", "authenticode/chktrust.exe", "dependent.exe" })
        if (!File.Exists(mUtils.Units.mUtils.EXEDIR + F) || File.GetLastWriteTimeUtc(Prog + F) > File.GetLastWriteTimeUtc(mUtils.Units.mUtils.EXEDIR + F))
        {
          Directory.CreateDirectory(Path.GetDirectoryName(mUtils.Units.mUtils.EXEDIR + F));
          File.Copy(Prog + F, mUtils.Units.mUtils.EXEDIR + F, true);
        }
    }

    /// <summary>The same project in folder Dir, its .mpr ending with Tail (signing, conditionals, merge modules).</summary>
    internal static mui.TUI LoadIn(string Dir, string Tail, params string[] Breaks)
    {
      var U = MainWindow.UI;
      MainWindow.Form(ref mwatches.Units.mwatches.Watches, mwatches.TWatches.MetaClass.Instance);
      MainWindow.Form(ref mproject.Units.mproject.Project, mproject.TProject.MetaClass.Instance);
      // A command-line build (CommandLineTests) frees its build form; the IDE's is made anew.
      if (mbuild.Units.mbuild.Build != null && mbuild.Units.mbuild.Build.Output == null) mbuild.Units.mbuild.Build = null;
      MainWindow.Form(ref mbuild.Units.mbuild.Build, mbuild.TBuild.MetaClass.Instance);
      MainWindow.Form(ref mplugins.Units.mplugins.PlugIns, mplugins.TPlugIns.MetaClass.Instance);
      ProgramFiles();
      Directory.CreateDirectory(Dir + "files");
      File.WriteAllText(Dir + "files/readme.txt", "hello readme\n");
      string[] G = { "{11111111-1111-1111-1111-111111111111}", "{22222222-2222-2222-2222-222222222222}", "{33333333-3333-3333-3333-333333333333}", "{44444444-4444-4444-4444-444444444444}" };
      File.WriteAllText(Dir + "demo.mia", "Set Variable\nMessageBox\nInstall Files\nApply Changes\n$\n" + string.Join("\n", G) + "\n$\n"
        + G[0] + "\nGREETING\nHello $TITLE$\n" + G[1] + "\nDemo\n$GREETING$\n0\n1\n\n"
        + G[2] + "\nC:" + (Dir + "files/readme.txt").Replace('/', '\\') + "\nFALSE\n$TARGETDIR$\nFALSE\nFALSE\nFALSE\nFALSE\nFALSE\nFALSE\nFALSE\nFALSE\nFALSE\n"
        + G[3] + "\n\nRESULT\nFALSE\nFALSE\n$\n\n\n\n\n$\n\n\n\n\n$\n");
      string B = "";
      for (int i = 0; i < 4; i++) B += (i < Breaks.Length ? Breaks[i] : "") + "\n";
      File.WriteAllText(Dir + "demo.mpr", "demo.mia\n$\n$\n" + B + "$\n$\n0\nStructured\nTRUE\n\nAcme\nDemo\n{AAAAAAAA-1111-2222-3333-444444444444}\n"
        + "{BBBBBBBB-1111-2222-3333-444444444444}\n1.0.0\nGerman\nDemo Title\nDemo Subject\nAuthor\nComments\n{CCCCCCCC-1111-2222-3333-444444444444}\n"
        + "Acme Inc\ncontact\nhelp\nupdates\narcomments\nTRUE\n\nFALSE\n" + Tail);
      U.LoadProject(Dir + "demo.mpr");
      // The test's thread stands for the program's main thread (xunit may change threads between
      // classes); as Application.Run does first, its loop then runs what the build thread synchronizes.
      const System.Reflection.BindingFlags NS = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static, NI = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
      typeof(Elrevia.Delphi.Units.System).GetField("FMainThread", NS).SetValue(null, System.Threading.Thread.CurrentThread);
      typeof(TApplication).GetField("FSyncWindow", NI).SetValue(Elrevia.Vcl.Units.Forms.Application, null);
      Elrevia.Vcl.Units.Forms.Application.ProcessMessages();
      return U;
    }

    /// <summary>Runs Job while Poll is called every 100 ms on the message loop (for a paused run);
    /// message boxes are answered OK, and after 60 s the run is reset and an open build form closed,
    /// so that no test hangs.</summary>
    internal static void WithTimer(Action Job, Action Poll)
    {
      var T = new WF.Timer { Interval = 100 };
      DateTime End = DateTime.Now.AddSeconds(60);
      T.Tick += (s, e) =>
      {
        foreach (WF.Form F in WF.Application.OpenForms)
          if (F.Modal && F.GetType().Name.Contains("MessageBox")) { F.DialogResult = WF.DialogResult.OK; return; }
        if (Poll != null) Poll();
        if (DateTime.Now > End) { mui.Units.mui.BreakRun = mui.Units.mui.ContinueDebug = true; mbuild.Units.mbuild.Build.ModalResult = 2; }
      };
      T.Start();
      try { Job(); }
      finally { T.Stop(); T.Dispose(); }
    }

    internal static void Build(mui.TUI U)
    {
      WithTimer(() => U.Build1Click(U), null);
    }

    static string Var(string Name)
    {
      int i = Exec.Variables.IndexOf(Name);
      return i == -1 ? null : Exec.Variables[i + 1];
    }

    [Fact]
    public void CompileWritesTheInstallDatabaseOfTheProject()
    {
      var U = Load();
      if (Directory.Exists(Dir + "Release")) Directory.Delete(Dir + "Release", true);
      U.Compile1Click(U);
      byte[] Msi = File.ReadAllBytes(Out + "demo.msi");
      Assert.Equal(new byte[] { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 }, Msi.Take(8).ToArray());
      string Text = Encoding.ASCII.GetString(Msi);
      foreach (string S in new[] { "Acme", "{AAAAAAAA-1111-2222-3333-444444444444}", "readme.txt", "LINE3=\"TRUE\"", "PARAMETER3_1", "1031" })
        Assert.Contains(S, Text);
      // Without the build form nothing is copied into the media.
      Assert.False(Directory.Exists(Out + "data"));
    }

    [Fact]
    public void BuildMakesPackageSetupRuntimeAndMedia()
    {
      var U = Load();
      Build(U);
      Assert.True(mbuildthread.Units.mbuildthread.Success);
      Assert.Equal("hello readme\n", File.ReadAllText(Out + "data/0/readme.txt"));
      Assert.True(File.Exists(Out + "demo.msi") && File.Exists(Out + "data/demo.msi") && File.Exists(Out + "demo.res") && File.Exists(Out + "mia.dll"));
      // The setup exe is the stub followed by the script's sections, its records included.
      byte[] Stub = File.ReadAllBytes(mUtils.Units.mUtils.EXEDIR + "interop/miastub.exe"), Exe = File.ReadAllBytes(Out + "demo.exe");
      Assert.Equal(Stub, Exe.Take(Stub.Length).ToArray());
      string Tail = Encoding.Default.GetString(Exe, Stub.Length, Exe.Length - Stub.Length);
      Assert.StartsWith("Set Variable\r\nMessageBox\r\n", Tail);
      Assert.Contains("GREETING\r\nHello $TITLE$\r\n", Tail);
    }

    [Fact]
    public void BatchBuildBuildsEachTickedLayout()
    {
      Load();
      var B = MainWindow.Form(ref mbatchbuild.Units.mbatchbuild.BatchBuild, mbatchbuild.TBatchBuild.MetaClass.Instance);
      B.CD.Checked = true; B.SFX.Checked = true; B.Web.Checked = false;
      WithTimer(() => B.BitBtn1Click(B), null);
      Assert.Equal(TModalResult.mrOk, (TModalResult)B.ModalResult);
      Assert.True(File.Exists(Out + "demo.exe"));
      // A debug SFX build keeps the runtime under both names and skips the self-extractor.
      Assert.True(File.Exists(Dir + "Release/Single/demo.res") && File.Exists(Dir + "Release/Single/mia.res"));
    }

    [Fact]
    public void RunWithoutDebuggingRunsTheScriptAndAppliesTheChanges()
    {
      var U = Load();
      Build(U);
      File.Delete(mUtils.Units.mUtils.EXEDIR + "interop/miamsi.log");
      WithTimer(() => U.RunwithoutDebugging1Click(U), null);
      Assert.Equal("Hello Demo", Var("GREETING"));
      // miamsi.exe got the package and the variables, and its reply (1) gives COMPLETE.
      Assert.Equal("COMPLETE", Var("RESULT"));
      string Log = File.ReadAllText(mUtils.Units.mUtils.EXEDIR + "interop/miamsi.log");
      Assert.Contains("demo.msi", Log);
      Assert.Contains("GREETING=Hello Demo", Log);
      // X is 1; each letter is set when its branch runs: B of the first chain, E of the one inside a taken If.
      WriteScript("Set Variable|X|1",
        "If|X|0|2|FALSE", "Set Variable|A|1", "Else If|X|0|1|FALSE", "Set Variable|B|1", "Else If|X|0|1|FALSE", "Set Variable|C|1", "End",
        "If|X|0|1|FALSE", "If|X|0|2|FALSE", "Set Variable|D|1", "Else If|X|0|1|FALSE", "Set Variable|E|1", "End",
        "Else If|X|0|1|FALSE", "Set Variable|F|1", "End");
      U.LoadProject(Dir + "demo.mpr");
      Build(U);
      WithTimer(() => U.RunwithoutDebugging1Click(U), null);
      Assert.Equal("BE", string.Concat("ABCDEF".Where(c => Var(c.ToString()) != null)));
      // Each dialog of a Wizard Loop shows in turn; the comment in the loop, which the compile allows, is no page.
      foreach (string N in new[] { "one", "two" }) File.WriteAllText(Dir + N + ".dfm", "object F: TForm\n  Caption = '" + N + "'\nend\n");
      WriteScript("Wizard Loop", "Comment|pages", "Display Dialog|one||TRUE|||FALSE", "Display Dialog|two||TRUE|||FALSE", "End");
      U.LoadProject(Dir + "demo.mpr");
      Build(U);
      var Shown = new System.Collections.Generic.List<string>();
      MainWindow.Modal(() => U.RunwithoutDebugging1Click(U), F => Shown.Add(F.Caption), 6);
      Assert.Equal(new[] { "one", "two" }, Shown);
      // A value read from a file that holds its own placeholder is expanded a bounded number of times.
      File.WriteAllText(Dir + "self.ini", "[S]\r\nK=$V$;more\r\n");
      WriteScript("Get INI File Settings|V|" + Dir + "self.ini|S|K", "Set Variable|W|$V$");
      U.LoadProject(Dir + "demo.mpr");
      Build(U);
      WithTimer(() => U.RunwithoutDebugging1Click(U), null);
      Assert.StartsWith("$V$;more", Var("W"));
    }

    [Fact]
    public void SecondRunOfAnInstallFindsItsSetupSourcesInTheBuild()
    {
      var U = Load();
      // Apply Changes installs (field 3), so the second run is a maintenance run, which looks for its setup sources.
      File.WriteAllText(Dir + "demo.mia", File.ReadAllText(Dir + "demo.mia").Replace("\nRESULT\nFALSE\n", "\nRESULT\nTRUE\n"));
      U.LoadProject(Dir + "demo.mpr");
      Build(U);
      for (int i = 0; i < 2; i++)
        WithTimer(() => MainWindow.Modal(() => U.RunwithoutDebugging1Click(U)), null);
      Assert.Equal("TRUE", Var("MAINTENANCE"));
      Assert.Equal("COMPLETE", Var("RESULT"));
    }

    /// <summary>Writes the script of Lines as demo.mia through the automation unit's script writer:
    /// each line its type, then its fields, split by "|".</summary>
    static void WriteScript(params string[] Lines)
    {
      mautomate.Units.mautomate.InitializeScript();
      foreach (string L in Lines)
        mautomate.Units.mautomate.EmitAddCommand(L.Split('|')[0], string.Join(",", L.Split('|').Skip(1)));
      mautomate.Units.mautomate.FinalizeScript(Dir + "demo.mia");
    }

    [Fact]
    public void RunStopsAtBreakpointShowsWatchAndContinues()
    {
      var U = Load("", "", "B", "");
      Build(U);
      var W = mwatches.Units.mwatches.Watches;
      var A = MainWindow.Form(ref maddwatch.Units.maddwatch.AddWatch, maddwatch.TAddWatch.MetaClass.Instance);
      mui.Units.mui.VarWatches.Clear();
      MainWindow.Modal(() => U.AddWatch1Click(U), F => { A.Variable.Text = "greeting"; }, 1);
      Assert.Equal("GREETING", mui.Units.mui.VarWatches[0]);
      int Line = -1; string Shown = null, Result = "unset";
      mui.Units.mui.ContinueDebug = true;
      WithTimer(() => U.Run2Click(U), () =>
      {
        if (!mui.Units.mui.Running || Line != -1 || mui.Units.mui.ContinueDebug || U.Script.ItemIndex != 2) return;
        Line = U.Script.ItemIndex; Shown = W.Value.Items[0].Caption; Result = Var("RESULT");
        // The watch window edits the live variable.
        W.Value.Items[0].Caption = "Edited"; W.ValueChange(W, W.Value.Items[0], default);
        U.Run2Click(U);
      });
      Assert.Equal(2, Line);
      Assert.Equal("Hello Demo", Shown);
      Assert.Null(Result);
      Assert.Equal("Edited", Var("GREETING"));
      Assert.Equal("COMPLETE", Var("RESULT"));
      Assert.False(mui.Units.mui.Running);
    }

    [Fact]
    public void StepPausesOnEachLineAndResetEndsTheRun()
    {
      var U = Load();
      Build(U);
      var Lines = new System.Collections.Generic.List<int>(); string First = "unset";
      mui.Units.mui.ContinueDebug = true;
      WithTimer(() => U.Step1Click(U), () =>
      {
        if (!mui.Units.mui.Running || mui.Units.mui.ContinueDebug) return;
        Lines.Add(U.Script.ItemIndex);
        if (Lines.Count == 1) { First = Var("GREETING"); U.Step1Click(U); }
        else U.Reset1Click(U);
      });
      Assert.Equal(new[] { 0, 1 }, Lines);
      Assert.Null(First);
      Assert.Equal("Hello Demo", Var("GREETING"));
      // Reset before Apply Changes: RESULT was never set.
      Assert.Null(Var("RESULT"));
    }

    /// <summary>Code signing: the setup program signed with the certificate and key given (a test pair
    /// made with makecert, its root trusted as the user's); a key that does not exist fails the build.</summary>
    [Fact]
    public void SignedBuildSignsTheSetupProgramAndFailsWithoutTheKey()
    {
      string D = Path.Combine(Path.GetTempPath(), "ElreviaSignTests") + "/";
      Directory.CreateDirectory(D);
      File.Delete(D + "my.pvk");
      // A name of its own: a root of the same name left trusted would be taken for its issuer.
      string Name = "ElreviaTest" + DateTime.Now.Ticks;
      Run("makecert", "-r -n CN=" + Name + " -sv " + D + "my.pvk " + D + "my.cer");
      Run("cert2spc", D + "my.cer " + D + "my.spc");
      var Root = new System.Security.Cryptography.X509Certificates.X509Certificate2(D + "my.cer");
      var Store = new System.Security.Cryptography.X509Certificates.X509Store(System.Security.Cryptography.X509Certificates.StoreName.Root, System.Security.Cryptography.X509Certificates.StoreLocation.CurrentUser);
      Store.Open(System.Security.Cryptography.X509Certificates.OpenFlags.ReadWrite);
      Store.Add(Root);
      try
      {
        var U = LoadIn(D, "TRUE\n" + D + "my.spc\n" + D + "none.pvk\nhttp://timestamp.example/ts\nhttp://info.example/\n\n$\n");
        // The failed build's form, left open with its Close button, is closed.
        WithTimer(() => U.Build1Click(U), () => { if (mbuildthread.Units.mbuildthread.Finished) mbuild.Units.mbuild.Build.ModalResult = 2; });
        Assert.False(mbuildthread.Units.mbuildthread.Success);
        Assert.Contains("Unable to sign package", mbuild.Units.mbuild.Build.Output.Lines.Text);
        U = LoadIn(D, "TRUE\n" + D + "my.spc\n" + D + "my.pvk\nhttp://timestamp.example/ts\nhttp://info.example/\n\n$\n");
        Build(U);
        Assert.True(mbuildthread.Units.mbuildthread.Success);
        Assert.Contains("Signing installation", mbuild.Units.mbuild.Build.Output.Lines.Text);
        string Signature = Run("osslsigncode", "verify -in " + D + "Release/Uncompressed/demo.exe");
        Assert.Contains("Subject: /CN=" + Name, Signature);
        Assert.Contains("Text description: Demo", Signature);
        Assert.Contains("URL description: http://info.example/", Signature);
      }
      finally { Store.Remove(Root); Store.Close(); }
    }

    static string Run(string Exe, string Args)
    {
      var P = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(Exe, Args) { UseShellExecute = false, RedirectStandardOutput = true });
      string O = P.StandardOutput.ReadToEnd(); P.WaitForExit(); return O;
    }

    [Fact]
    public void BuildMergesTheModuleIntoTheInstallDatabase()
    {
      string D = Path.Combine(Path.GetTempPath(), "ElreviaMergeTests") + "/";
      if (Directory.Exists(D + "Release")) Directory.Delete(D + "Release", true);
      Directory.CreateDirectory(D); File.Delete(D + "m.msm");
      // The module's cabinet (made with gcab) holds its one file under the file's key.
      File.WriteAllText(D + "MODFILE", "module file\n");
      Run("gcab", "-c -n " + D + "m.cab " + D + "MODFILE");
      // The module (made with msitools' msibuild): one component with that file, in its own folder below TARGETDIR.
      Run("msibuild", D + "m.msm -a MergeModule.CABinet " + D + "m.cab -q \"CREATE TABLE `Component` (`Component` CHAR(72) NOT NULL, `ComponentId` CHAR(38), `Directory_` CHAR(72) NOT NULL, `Attributes` SHORT NOT NULL, `Condition` CHAR(255), `KeyPath` CHAR(72) PRIMARY KEY `Component`)\""
        + " -q \"CREATE TABLE `Directory` (`Directory` CHAR(72) NOT NULL, `Directory_Parent` CHAR(72), `DefaultDir` CHAR(255) NOT NULL LOCALIZABLE PRIMARY KEY `Directory`)\""
        + " -q \"CREATE TABLE `File` (`File` CHAR(72) NOT NULL, `Component_` CHAR(72) NOT NULL, `FileName` CHAR(255) NOT NULL, `FileSize` LONG NOT NULL, `Version` CHAR(72), `Language` CHAR(20), `Attributes` SHORT, `Sequence` SHORT NOT NULL PRIMARY KEY `File`)\""
        + " -q \"INSERT INTO `Directory` (`Directory`,`Directory_Parent`,`DefaultDir`) VALUES ('MODDIR','TARGETDIR','Shared')\""
        + " -q \"INSERT INTO `Component` (`Component`,`ComponentId`,`Directory_`,`Attributes`,`KeyPath`) VALUES ('MODCOMP','{55555555-5555-5555-5555-555555555555}','MODDIR',0,'MODFILE')\""
        + " -q \"INSERT INTO `File` (`File`,`Component_`,`FileName`,`FileSize`,`Attributes`,`Sequence`) VALUES ('MODFILE','MODCOMP','modfile.txt|module file.txt',12,0,1)\"");
      var U = LoadIn(D, "FALSE\n\n\n\n\n\nm.msm\n$\n");
      Build(U);
      Assert.True(mbuildthread.Units.mbuildthread.Success);
      Assert.Contains("Merged Windows Installer database with module m", mbuild.Units.mbuild.Build.Output.Lines.Text);
      Assert.Contains("FEATURE_ID\tMODCOMP", Run("msiinfo", "export " + D + "Release/Uncompressed/demo.msi FeatureComponents"));
      // The module's file lies in the data\ folder that the build hands the merge.
      Assert.Equal("module file\n", File.ReadAllText(D + "Release/Uncompressed/data/Shared/module file.txt"));
    }

    [Fact]
    public void RunHandsThePlugInCommandToItsLibraryAndKeepsItsVariables()
    {
      string D = Path.Combine(Path.GetTempPath(), "ElreviaPlugTests") + "/";
      Directory.CreateDirectory(D + "plug"); File.Delete(D + "trial.so");
      // Installed as the plug-in manager reads it: its library's path and its run-time file, which the build copies beside the project.
      const string Key = mplugins.TPlugIns.PlugInsKey + "\\Trial Plug-In";
      using (var K = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(Key)) { K.SetValue("Path", D + "plug/trial.so"); K.SetValue("Exec", "trial.so"); }
      var U = LoadIn(D, "FALSE\n\n\n\n\n\n$\n");
      // The MessageBox line becomes the plug-in's command, whose record holds its state and run-time file.
      File.WriteAllText(D + "demo.mia", File.ReadAllText(D + "demo.mia").Replace("MessageBox", "Trial Plug-In").Replace("\nDemo\n$GREETING$\n0\n1\n\n", "\nMyState\ntrial.so\n"));
      // The plug-in library: at run time it adds PLUGGED = its state to the variables.
      try
      {
        MainWindow.WithPlugIn(D + "plug/trial.so", "#include <stdio.h>\nint Plug_RunTime(int W, const char *V, const char *S, int (*P)(int, const char *), int *R, char *N) { char B[8192]; int L = snprintf(B, sizeof B, \"%s,PLUGGED,%s\", V, S); if (N) sprintf(N, \"%s\", B); *R = 1; return L; }\n"
          + "int Plug_CompileTime(int M, const char *S, const char *P, int B, int *F) { return 0; }\n", "trial.so", () =>
        {
          U.LoadProject(D + "demo.mpr");
          Build(U);
          Assert.True(mbuildthread.Units.mbuildthread.Success);
          WithTimer(() => U.RunwithoutDebugging1Click(U), null);
          Assert.Equal("MyState", Var("PLUGGED"));
          Assert.Equal("Hello Demo", Var("GREETING"));
          Assert.Equal("COMPLETE", Var("RESULT"));
        });
      }
      finally { Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(Key); }
    }

    /// <summary>Terminate Program closes the window of this display with the title given, another
    /// program's or this program's own (the floating Watches window).</summary>
    [Fact]
    public void RunTerminatesTheProgramsWithTheTitlesGiven()
    {
      string D = Path.Combine(Path.GetTempPath(), "ElreviaKillTests") + "/";
      Directory.CreateDirectory(D);
      // Another program: a window titled "Elrevia kill test", which writes the file "shown" once shown.
      File.WriteAllText(D + "other.cs", "class P { static void Main() { var F = new System.Windows.Forms.Form { Text = \"Elrevia kill test\" };"
        + " F.Shown += (s, e) => System.IO.File.WriteAllText(\"" + D + "shown\", \"\"); System.Windows.Forms.Application.Run(F); } }");
      File.Delete(D + "shown");
      Run("mcs", "-r:System.Windows.Forms -out:" + D + "other.exe " + D + "other.cs");
      var Other = System.Diagnostics.Process.Start("mono", D + "other.exe");
      var U = LoadIn(D, "FALSE\n\n\n\n\n\n$\n");
      // The first two lines terminate the programs titled so.
      File.WriteAllText(D + "demo.mia", File.ReadAllText(D + "demo.mia").Replace("Set Variable\nMessageBox", "Terminate Program\nTerminate Program")
        .Replace("\nGREETING\nHello $TITLE$\n", "\nElrevia kill test\n\n").Replace("\nDemo\n$GREETING$\n0\n1\n\n", "\nWatches\n\n"));
      U.LoadProject(D + "demo.mpr");
      var W = mwatches.Units.mwatches.Watches;
      W.ManualFloat(Elrevia.Vcl.Units.Types.Rect(100, 100, 460, 260));
      W.Show();
      try
      {
        Build(U);
        for (int i = 0; i < 200 && !File.Exists(D + "shown"); i++) System.Threading.Thread.Sleep(100);
        WithTimer(() => U.RunwithoutDebugging1Click(U), null);
        Assert.True(Other.WaitForExit(20000));
        Elrevia.Vcl.Units.Forms.Application.ProcessMessages();
        Assert.False(W.Visible);
      }
      finally { if (!Other.HasExited) Other.Kill(); W.Hide(); }
    }

    /// <summary>Every line of a data source's attributes (Create ODBC DSN) becomes a row of the package's ODBCSourceAttribute.</summary>
    [Fact]
    public void CompileWritesEachAttributeOfTheDataSource()
    {
      string D = Path.Combine(Path.GetTempPath(), "ElreviaOdbcTests") + "/";
      var U = LoadIn(D, "FALSE\n\n\n\n\n\n$\n");
      File.WriteAllText(D + "demo.mia", File.ReadAllText(D + "demo.mia").Replace("MessageBox", "Create ODBC DSN")
        .Replace("\nDemo\n$GREETING$\n0\n1\n\n", "\nMy DSN\nSQL Server\nFALSE\nDatabase=r3db$NEWLINE$Server=db85\n"));
      U.LoadProject(D + "demo.mpr");
      U.Compile1Click(U);
      string Rows = Run("msiinfo", "export " + D + "Release/Uncompressed/demo.msi ODBCSourceAttribute");
      Assert.Contains("\tDatabase\tr3db", Rows);
      Assert.Contains("\tServer\tdb85", Rows);
    }

    /// <summary>CompileScript's checks (compile, run, build): the message and the line it selects.</summary>
    [Theory]
    [InlineData("Demo", "Set Variable,End", "{1},A,1,{2}", "Too many END statements", 1)]
    [InlineData("Demo", "Set Variable,GoTo Label", "{1},A,1,{2},NOWHERE", "LABEL undefined: NOWHERE", 1)]
    [InlineData("", "Set Variable", "{1},A,1", "Please give your project a name", 2)]
    [InlineData("Demo", "Compiler Variable If,Set Variable", "{1},BUILDMODE,0,CD,FALSE,{2},A,1", "Insufficient COMPILER VARIABLE END statements", 1)]
    public void CompileScriptReportsScriptFaults(string Name, string Types, string Derefs, string Error, int Line)
    {
      MainWindow.Form(ref mwatches.Units.mwatches.Watches, mwatches.TWatches.MetaClass.Instance);
      var T = new TStringList();
      foreach (string S in Types.Split(',')) T.Add(S);
      TStringList R = new TStringList(), C = new TStringList(), D = new TStringList { CommaText = Derefs };
      for (int i = 1; i <= T.Count; i++) { R.Add("{" + i + "}"); C.Add(""); }
      var L = new TList(); L.Add(D);
      string Old = mui.Units.mui.ProjectStruct.Name, M = null;
      mui.Units.mui.ProjectStruct.Name = Name;
      try { Assert.Equal(Line, Exec.CompileScript(T, R, C, L, ref M)); }
      finally { mui.Units.mui.ProjectStruct.Name = Old; }
      Assert.StartsWith(Error, M);
      // A later script whose false Compiler Variable If holds a jump to a missing label compiles,
      // as the make context drops that branch, whatever the check before it found.
      T = new TStringList { CommaText = "\"Compiler Variable If\",\"GoTo Label\",\"Compiler Variable End\"" };
      R = new TStringList { CommaText = "{1},{2},{3}" }; C = new TStringList(); C.Add(""); C.Add(""); C.Add("");
      L = new TList(); L.Add(new TStringList { CommaText = "{1},BUILDMODE,0,NONE,FALSE,{2},NOWHERE,{3}" });
      mui.Units.mui.ProjectStruct.Name = "Demo";
      try { Assert.Equal(-1, Exec.CompileScript(T, R, C, L, ref M)); }
      finally { mui.Units.mui.ProjectStruct.Name = Old; }
    }
  }
}
