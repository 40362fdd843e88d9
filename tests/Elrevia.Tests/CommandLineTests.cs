using System.Diagnostics;
using System.IO;
using Xunit;
using A = alrelor.Units.alrelor;

namespace Elrevia.Tests
{
  /// <summary>The command-line builder (quatarel.exe) and the automation library (alrelor).</summary>
  public class CommandLineTests
  {
    // The program's folder (bin/<configuration>/net48 of the repository), where quatarel.exe and
    // the folders the build reads from EXEDIR stand.
    static readonly string Bin = Path.GetDirectoryName(typeof(CommandLineTests).Assembly.Location).Replace("tests/Elrevia.Tests/bin", "bin") + "/";

    /// <summary>Makes the project Dir/Project through alrelor's calls: a script installing one file.</summary>
    static void MakeProject(string Dir, string Name, string Project)
    {
      Directory.CreateDirectory(Dir);
      File.WriteAllText(Dir + "readme.txt", "Hello");
      A.miaInitializeScript();
      A.miaAddCommand("Comment", "\"A small project\"");
      A.miaAddCommand("Install Files", "\"" + Dir + "readme.txt\",FALSE,$TARGETDIR$,FALSE,FALSE,FALSE,FALSE,FALSE,FALSE,FALSE,FALSE,FALSE");
      int Lines = A.miaGetTotalLines();
      A.miaFinalizeScript(Dir + "hello.mia");
      A.miaInitializeProject(false, 0, "Default", true, "", "hello", false, "", "Example Co", Name,
        "{5A3B6C1E-0D2F-4E7A-9B1C-2D3E4F5A6B7C}", "{6B4C7D2F-1E3A-4F8B-AC2D-3E4F5A6B7C8D}", "1.0.0", "English",
        "Hello", "", "", "", "", "", "", "", "", "");
      A.miaSetScriptFile(Dir + "hello.mia");
      A.miaFinalizeProject(Dir + Project, Lines);
    }

    static int Quatarel(string Dir, string Args)
    {
      var P = Process.Start(new ProcessStartInfo("mono", "\"" + Bin + "quatarel.exe\" " + Args) { WorkingDirectory = Dir, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
      P.StandardError.ReadToEndAsync();
      P.StandardOutput.ReadToEndAsync();
      if (!P.WaitForExit(60000)) P.Kill();
      return P.WaitForExit(5000) ? P.ExitCode : -1;
    }

    [Fact]
    public void BuilderBuildsTheProjectAndAnswersWithItsExitCode()
    {
      string Dir = Path.Combine(Path.GetTempPath(), "CommandLineTests.X1") + "/";
      try
      {
        MakeProject(Dir, "Hello", "hello.mpr");
        MakeProject(Dir, "", "noname.mpr");
        File.WriteAllText(Dir + "bad.mpr", "hello.mia\n$\n$\n$\n$\nabc\n");
        Assert.Equal(2, Quatarel(Dir, "hello.mpr /b=5"));
        Assert.Equal(3, Quatarel(Dir, "bad.mpr"));
        // A project cut short before its sections end is refused, not read forever.
        File.WriteAllText(Dir + "cut.mpr", "hello.mia\n$\n");
        Assert.Equal(3, Quatarel(Dir, "cut.mpr"));
        // A project without a product name: the build reports the error and fails.
        Assert.Equal(1, Quatarel(Dir, "noname.mpr /o=failed"));
        Assert.Equal(0, Quatarel(Dir, "hello.mpr /o=out /b=1 GREETING=hi"));
        Assert.True(File.Exists(Dir + "out/Release/Single/hello.exe"));
      }
      finally { Directory.Delete(Dir, true); }
    }

    [Fact]
    public void AlrelorMakesAProjectAndBuildsIt()
    {
      string Dir = Path.Combine(Path.GetTempPath(), "CommandLineTests.X2") + "/", Exedir = mUtils.Units.mUtils.EXEDIR;
      BuildTests.ProgramFiles();
      mUtils.Units.mUtils.EXEDIR = Bin;
      // The build form closes itself when the build ends; this closes it if the build stalls.
      var T = new System.Windows.Forms.Timer { Interval = 60000 };
      T.Tick += (s, e) => { T.Stop(); mbuild.Units.mbuild.Build.ModalResult = Elrevia.Vcl.TModalResult.mrCancel; };
      T.Start();
      try
      {
        MakeProject(Dir, "Hello", "hello.mpr");
        Assert.StartsWith("hello.mia", File.ReadAllText(Dir + "hello.mpr"));
        Assert.True(A.quataRelProject(Dir + "hello.mpr", "", Dir + "build.log", "", 0), File.ReadAllText(Dir + "build.log"));
        Assert.Contains("Copied file " + Dir + "readme.txt", File.ReadAllText(Dir + "build.log"));
        Assert.True(File.Exists(Dir + "Release/Uncompressed/data/0/readme.txt"));
        Assert.True(File.Exists(Dir + "Release/Uncompressed/hello.msi"));
      }
      finally { T.Stop(); mUtils.Units.mUtils.EXEDIR = Exedir; mbuild.Units.mbuild.IsConsole = false; Directory.Delete(Dir, true); }
    }
  }
}
