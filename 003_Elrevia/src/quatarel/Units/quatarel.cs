/*
 * Runs a build from the command line. It takes a project path, an optional /o= output folder, an
 * optional /b= build type from 0 to 2, and NAME=VALUE arguments that become conditionals. If any
 * check fails, it prints usage and the last error, then halts with code 2. Otherwise it loads the
 * project through InitializeBuildContext, applies the overrides to thProjectStruct, and registers
 * plug-ins listed in the registry. It then runs the build form modally in console mode, prints the
 * form's Settings and Output lines, and frees everything, ending with FinalizeBuildContext. Halt
 * gives 0 when ShowModal returned 1, 1 for any other result, and 3 if an exception escaped the
 * build.
 */
using System;
using System.Text;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using Elrevia.Vcl;
using Elrevia.Delphi;
using mautomate.Units;
using mbuild.Units;
using uExtractMedia.Units;
using uRetryExtract.Units;
using uGrabMedia.Units;
using uRetryDownload.Units;
using uRunApp.Units;
using mbuildthread.Units;
using mplugins.Units;
using mscriptexec.Units;
using uCopyMedia.Units;
using uTrans.Units;
using mUtils.Units;
using uRetryDownloadEx.Units;

namespace quatarel.Units {
  public class quatarel {
    /// <summary>
    /// Forces the static constructors of every unit this method calls to run first, in the listed
    /// order.
    /// </summary>
    static quatarel() {
		RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(mautomate.Units.mautomate).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(mbuild.Units.mbuild).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(uExtractMedia.Units.uExtractMedia).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(uRetryExtract.Units.uRetryExtract).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(uGrabMedia.Units.uGrabMedia).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(uRetryDownload.Units.uRetryDownload).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(uRunApp.Units.uRunApp).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(mbuildthread.Units.mbuildthread).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(mplugins.Units.mplugins).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(mscriptexec.Units.mscriptexec).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(uCopyMedia.Units.uCopyMedia).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(uTrans.Units.uTrans).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(mUtils.Units.mUtils).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(uRetryDownloadEx.Units.uRetryDownloadEx).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StdCtrls).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Forms).TypeHandle);
}
public static void RunCommandLineBuild () {
  // The runtime's IsConsole is set before any build work; mbuild's own IsConsole flag is set
  // separately further down.
  Elrevia.Delphi.Units.System.IsConsole = true;
  int BuildType;
  StringBuilder StrBuf;
  string CurrentPath;
  string ProjectFile;
  string OutputFolder;
  string Conditionals;
  string BuildTypeText;
  bool Param;
  int CmdParam;
  string ThisParam;
  int Count;
  TStringList PCFile;
  int PCi;
  // Starts at 2 so that, if ShowModal never sets it, the final mapping still gives exit code 1.
  int ModalResult = 2;
  string ErrorMessage = "";
  // The buffer capacity and the size passed to GetCurrentDirectory are the same value, 260.
  StrBuf= new StringBuilder(260);
  Elrevia.Vcl.Units.Windows.GetCurrentDirectory(260u, StrBuf);
  CurrentPath = mUtils.Units.mUtils.AssertDir(StrBuf.ToString());
  Console.WriteLine();
  Console.WriteLine("SyteTor");
  Console.WriteLine("Command Line Build Utility");
  Console.WriteLine();
  // A project argument with no drive is joined to the current directory, so p.prj becomes
  // CurrentPath followed by p.prj.
  ProjectFile = Elrevia.Delphi.Units.System.ParamStr(1);
  if (!string.IsNullOrEmpty(ProjectFile)) {
    if (string.IsNullOrEmpty(Elrevia.Vcl.Units.SysUtils.ExtractFileDrive(ProjectFile)))
      ProjectFile = CurrentPath + ProjectFile;
  };
  // Errors are only recorded here. Later checks can overwrite ErrorMessage, so only the last one
  // found is printed.
  if (!(uTrans.Units.uTrans.FileExists(ProjectFile)))
    ErrorMessage = "ERROR: Project file not found";

  OutputFolder = "";
  // Options are searched from the second argument on, ignoring case. The first argument containing
  // /o= or -o= wins, and Substring(3) drops three characters from the argument in its original
  // case.
  CmdParam = 2;
  Count = Elrevia.Delphi.Units.System.ParamCount();
  for (PCi = CmdParam; PCi <= Count; PCi++)
  {
    ThisParam = (Elrevia.Delphi.Units.System.ParamStr(PCi) ?? "").ToLower();
    Param = ThisParam.Contains("/o=") || ThisParam.Contains("-o=");
    if (Param) {
      OutputFolder = Elrevia.Delphi.Units.System.ParamStr(PCi).Substring(3);
      break;
    }
  };
  // A relative output folder is joined to the current directory. A folder that does not exist is
  // created, and either a false result from ForceDirectories or an exception records the same
  // error.
  if (!string.IsNullOrEmpty(OutputFolder)) {
    if (string.IsNullOrEmpty(Elrevia.Vcl.Units.SysUtils.ExtractFileDrive(OutputFolder)))
      OutputFolder = CurrentPath + OutputFolder;
    if (!(uTrans.Units.uTrans.DirectoryExists(OutputFolder))) {
      try
      {
        if (!Elrevia.Vcl.Units.SysUtils.ForceDirectories(OutputFolder))
          ErrorMessage = "ERROR: Invalid output folder";

      }
      catch (System.Exception)
      {
        ErrorMessage = "ERROR: Invalid output folder";
      }
    }
  };
  // -1 means no /b= was given, which leaves the project's BuildLayout untouched. For example, /b=1
  // parses to 1, while /b=x fails to parse and /b=5 is out of range, and both record the error.
  BuildType = -1;
  CmdParam = 2;
  Count = Elrevia.Delphi.Units.System.ParamCount();
  for (PCi = CmdParam; PCi <= Count; PCi++)
  {
    ThisParam = (Elrevia.Delphi.Units.System.ParamStr(PCi) ?? "").ToLower();
    Param = ThisParam.Contains("/b=") || ThisParam.Contains("-b=");
    if (Param) {
      BuildTypeText = Elrevia.Delphi.Units.System.ParamStr(PCi).Substring(3);
      try
      {
        BuildType = Elrevia.Vcl.Units.SysUtils.StrToInt(BuildTypeText);
      }
      catch (System.Exception)
      {
        ErrorMessage = "ERROR: Invalid build type";
        BuildType = -1;
      }
      if ((BuildType < 0) || (BuildType > 2))
        ErrorMessage = "ERROR: Invalid build type";
      break;
    }
  };
  Conditionals = "";
  CmdParam = 2;
  Count = Elrevia.Delphi.Units.System.ParamCount();
  // Any argument from the second on that does not start with / or - and contains = becomes a
  // conditional wrapped in double quotes. For example, A=1 and B=2 give both names quoted and
  // joined by a comma.
  for (PCi = CmdParam; PCi <= Count; PCi++)
  {
    ThisParam = Elrevia.Delphi.Units.System.ParamStr(PCi) ?? "";
    if ((ThisParam.Length > 0) && (ThisParam[0] != '/') && (ThisParam[0] != '-') && ThisParam.Contains("=")) {
      if (Conditionals == "")
        Conditionals = "\"" + ThisParam + "\"";
      else
        Conditionals = Conditionals + ",\"" + ThisParam + "\"";
    }
  };
  // Halt(2) stops the run here, so none of the build steps below execute.
  if (!string.IsNullOrEmpty(ErrorMessage)) {
    Console.WriteLine("Usage: quatarel <projectfile> [/o=<outputfolder>] [/b=<buildtype>]");
    Console.WriteLine("                [COMPILERVAR1=VALUE1 ... COMPILERVARN=VALUEN]");
    Console.WriteLine();
    Console.WriteLine("<buildtype>");
    Console.WriteLine();
    Console.WriteLine("  0  Uncompressed directory layout");
    Console.WriteLine("  1  Compressed Single Self Installing EXE");
    Console.WriteLine("  2  Compressed Web-Based EXE");
    Console.WriteLine();
    Console.WriteLine(ErrorMessage);
    Elrevia.Delphi.Units.System.Halt(2);
  };
  try
  {
    // The project is loaded before the overrides are applied because InitializeBuildContext
    // rewrites thProjectStruct from the file; setting the fields afterwards lets the command line
    // take precedence.
    mautomate.Units.mautomate.InitializeBuildContext(ProjectFile,Conditionals);
    mUtils.Units.mUtils.PROJDIR = mUtils.Units.mUtils.AssertDir(Elrevia.Vcl.Units.SysUtils.ExtractFilePath(ProjectFile));
    if (!string.IsNullOrEmpty(OutputFolder)) {
      // A given output folder clears BuildInFolder and stores the folder, passed through
      // AssertDir, in BuildCustomFolder.
      mautomate.Units.mautomate.thProjectStruct.BuildInFolder = false;
      mautomate.Units.mautomate.thProjectStruct.BuildCustomFolder = mUtils.Units.mUtils.AssertDir(OutputFolder);
    };
    if ((BuildType != -1)) {
      mautomate.Units.mautomate.thProjectStruct.BuildLayout = BuildType;
    };
    mplugins.Units.mplugins.PlugIns = new mplugins.TPlugIns((System.ComponentModel.Component)null);
    // For each plug-in name, its path, action, script and exec values are appended to four
    // separate lists, so the same index refers to the same plug-in in each. PCi counts from 1, and
    // item PCi-1 is read.
    PCFile = mplugins.Units.mplugins.PlugIns.ReadPlugListFromRegistry();
    Count = PCFile.Count;
    for (PCi = 1; PCi <= Count; PCi++)
    {
      mplugins.Units.mplugins.PlugDLL.Add(mplugins.Units.mplugins.PlugIns.GetPlugInPathFromName(PCFile.get_Strings(PCi-1)));
      mscriptexec.Units.mscriptexec.PlugAct.Add(mplugins.Units.mplugins.PlugIns.GetPlugInActionFromName(PCFile.get_Strings(PCi-1)));
      mplugins.Units.mplugins.PlugScript.Add(mplugins.Units.mplugins.PlugIns.GetPlugInScriptFromName(PCFile.get_Strings(PCi-1)));
      mplugins.Units.mplugins.PlugExec.Add(mplugins.Units.mplugins.PlugIns.GetPlugInExecFromName(PCFile.get_Strings(PCi-1)));
    };
    PCFile.Free();
    mbuild.Units.mbuild.Build = new mbuild.TBuild((System.ComponentModel.Component)null);
    mbuild.Units.mbuild.IsConsole = true;
    // ShowModal's result is kept for the exit code. The Settings lines and then the Output lines
    // are copied to standard output, with a blank line between them.
    ModalResult = mbuild.Units.mbuild.Build.ShowModal();
    Count = mbuild.Units.mbuild.Build.Settings.Lines.Count;
    for (PCi = 1; PCi <= Count; PCi++)
      Console.WriteLine(mbuild.Units.mbuild.Build.Settings.Lines.get_Strings(PCi-1));

    Console.WriteLine();
    Count = mbuild.Units.mbuild.Build.Output.Lines.Count;
    for (PCi = 1; PCi <= Count; PCi++)
      Console.WriteLine(mbuild.Units.mbuild.Build.Output.Lines.get_Strings(PCi-1));

    // Frees the build form, then the plug-ins, then the build context; FinalizeBuildContext
    // returns the lists through SetEditContext before it frees them.
    mbuild.Units.mbuild.Build.Free();
    mplugins.Units.mplugins.PlugIns.Free();
    mautomate.Units.mautomate.FinalizeBuildContext();
  }
  catch (System.Exception E)
  {
    // An exception during loading, plug-in setup or the build prints its message and ends with
    // code 3, which skips the frees above.
    Console.WriteLine("ERROR: " + E.Message);
    Elrevia.Delphi.Units.System.Halt(3);
  }
  // A ShowModal result of 1 becomes exit code 0; anything else, including the initial 2, becomes
  // 1.
  if (ModalResult == 1)
    ModalResult = 0;
  else
    ModalResult = 1;
  Elrevia.Delphi.Units.System.Halt(ModalResult);
}
  }
}
