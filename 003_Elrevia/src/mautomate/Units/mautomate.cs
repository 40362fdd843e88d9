/*
 * Loads a build project into static fields and hands it to the script executor.
 * InitializeBuildContext reads a line-based project file whose list sections each end with a line
 * holding only "$". It fills the th lists and thProjectStruct, then reads a second script-list
 * file and merges the caller's conditionals. It then calls SetMakeContext, whose returned list set
 * replaces thGlobalLists and thGlobal. FinalizeBuildContext passes the lists back through
 * SetEditContext and frees every th list. The two methods share all of these statics, so they must
 * run in that order.
 */
using System;
using System.Runtime.CompilerServices;
using Elrevia.Vcl;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Delphi;
using mUtils;
using mscriptexec;

namespace mautomate.Units {
  public class mautomate {
    /// <summary>
    /// Runs the static constructors of the units this class calls before InitializeStatics, so
    /// their state exists before anything here uses it.
    /// </summary>
    static mautomate() {
		RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(mUtils.Units.mUtils).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(mscriptexec.Units.mscriptexec).TypeHandle);
		InitializeStatics();
}

      public static string thBuildToFolder;
      public static string thCurrentProjectName;
      /// <summary>
      /// Filled field by field from the project file by InitializeBuildContext; callers may
      /// overwrite fields afterwards, as the command-line build does for the output folder and
      /// layout.
      /// </summary>
      public static TProjectStruct thProjectStruct;
      public static TStringList thScriptTypes;
      public static TStringList thScriptReferences;
      public static TStringList thScriptComments;
      public static TStringList thScriptFetches;
      public static TStringList thProhibitedScriptFetches;
      public static TStringList thDialogFiles;
      public static TStringList thSupportFiles;
      public static TStringList thMergeFiles;
      public static TStringList thGlobal;
      /// <summary>
      /// Starts with thGlobal as its only entry, then is replaced by the list set that
      /// SetMakeContext returns.
      /// </summary>
      public static TList thGlobalLists;

/// <summary>
/// Project is the path of the project file. Conditionals may be empty; when it is not, it is placed
/// in front of any conditionals stored in the file.
/// </summary>
public static void InitializeBuildContext (String Project,String Conditionals) {
  TList ListObjects = null;
  // Fresh lists are created on each call, and thGlobal becomes entry 0 of thGlobalLists.
  thScriptTypes = new TStringList();
  thScriptReferences = new TStringList();
  thScriptComments = new TStringList();
  thScriptFetches = new TStringList();
  thProhibitedScriptFetches = new TStringList();
  thDialogFiles = new TStringList();
  thSupportFiles = new TStringList();
  thMergeFiles = new TStringList();
  thGlobal = new TStringList();
  thGlobalLists = new TList();
  thGlobalLists.Add(thGlobal);
  thCurrentProjectName = Project;
  System.IO.StreamReader PROJECTFILE = new System.IO.StreamReader(thCurrentProjectName);
  string DataString;
  // The first line names the script-list file that is read later; a name with no folder part is
  // resolved against the project's folder.
  string ScriptListName = PROJECTFILE.ReadLine();
  DataString = PROJECTFILE.ReadLine();
  // First section: dialog files, one per line, up to a line that is exactly "$".
  while (DataString.CompareTo("$") != 0) {
    thDialogFiles.Add(DataString);
    DataString = PROJECTFILE.ReadLine();
  };
  DataString = PROJECTFILE.ReadLine();
  // Second section: support files, ended the same way.
  while (DataString.CompareTo("$") != 0) {
    thSupportFiles.Add(DataString);
    DataString = PROJECTFILE.ReadLine();
  };
  DataString = PROJECTFILE.ReadLine();
  // The third and fourth sections are read only to skip past them to the fixed-position fields.
  while (DataString.CompareTo("$") != 0) {
    DataString = PROJECTFILE.ReadLine();
  };
  DataString = PROJECTFILE.ReadLine();
  while (DataString.CompareTo("$") != 0) {
    DataString = PROJECTFILE.ReadLine();
  };
  // From here on, each line is one field in a fixed order. BuildLayout is parsed as an integer and
  // the flag fields go through StrToBool, so adding or moving a line shifts every field after it.
  thProjectStruct.BuildLayout = Elrevia.Vcl.Units.SysUtils.StrToInt(PROJECTFILE.ReadLine());
  thProjectStruct.CompressProfile = PROJECTFILE.ReadLine();
  thProjectStruct.BuildInFolder = mscriptexec.Units.mscriptexec.StrToBool(PROJECTFILE.ReadLine());
  thProjectStruct.BuildCustomFolder = PROJECTFILE.ReadLine();
  thProjectStruct.Manufacturer = PROJECTFILE.ReadLine();
  thProjectStruct.Name = PROJECTFILE.ReadLine();
  thProjectStruct.Code = PROJECTFILE.ReadLine();
  thProjectStruct.UpgradeCode = PROJECTFILE.ReadLine();
  thProjectStruct.Version = PROJECTFILE.ReadLine();
  thProjectStruct.Language = PROJECTFILE.ReadLine();
  thProjectStruct.Title = PROJECTFILE.ReadLine();
  thProjectStruct.Subject = PROJECTFILE.ReadLine();
  thProjectStruct.Author = PROJECTFILE.ReadLine();
  thProjectStruct.Comments = PROJECTFILE.ReadLine();
  thProjectStruct.Revision = PROJECTFILE.ReadLine();
  thProjectStruct.arPublisher = PROJECTFILE.ReadLine();
  thProjectStruct.arContact = PROJECTFILE.ReadLine();
  thProjectStruct.arHelp = PROJECTFILE.ReadLine();
  thProjectStruct.arUpdates = PROJECTFILE.ReadLine();
  thProjectStruct.arComments = PROJECTFILE.ReadLine();
  thProjectStruct.BuildDebug = mscriptexec.Units.mscriptexec.StrToBool(PROJECTFILE.ReadLine());
  thProjectStruct.OutputFile = PROJECTFILE.ReadLine();
  thProjectStruct.AutoIncrement = mscriptexec.Units.mscriptexec.StrToBool(PROJECTFILE.ReadLine());
  // The signing block, the conditionals line and the merge section are optional. Peek returning -1
  // means the stream has ended, and each missing part then gets false or an empty default.
  if ((PROJECTFILE.Peek() != -1)) {
    thProjectStruct.aSign = mscriptexec.Units.mscriptexec.StrToBool(PROJECTFILE.ReadLine());
    thProjectStruct.aCertificate = PROJECTFILE.ReadLine();
    thProjectStruct.aKey = PROJECTFILE.ReadLine();
    thProjectStruct.aTimeStamp = PROJECTFILE.ReadLine();
    thProjectStruct.aInfo = PROJECTFILE.ReadLine();
  }
  else {
    thProjectStruct.aSign = false;
    thProjectStruct.aCertificate = "";
    thProjectStruct.aKey = "";
    thProjectStruct.aTimeStamp = "";
    thProjectStruct.aInfo = "";
  };
  if ((PROJECTFILE.Peek() != -1)) {
    thProjectStruct.Conditionals = PROJECTFILE.ReadLine();
  }
  else {
    thProjectStruct.Conditionals = "";
  };
  if ((PROJECTFILE.Peek() != -1)) {
    DataString = PROJECTFILE.ReadLine();
    while (DataString.CompareTo("$") != 0) {
      thMergeFiles.Add(DataString);
      DataString = PROJECTFILE.ReadLine();
    }
  }
  else {
    thMergeFiles.Clear();
  };
  PROJECTFILE.Close();
  // An empty folder part means the script-list name is relative, so the project file's folder,
  // passed through AssertDir, is put in front of it.
  if ((Elrevia.Vcl.Units.SysUtils.ExtractFilePath(ScriptListName).CompareTo("") == 0)) {
    ScriptListName = mUtils.Units.mUtils.AssertDir(Elrevia.Vcl.Units.SysUtils.ExtractFilePath(thCurrentProjectName)) + ScriptListName;
  };
  DataString = "";
  PROJECTFILE = new System.IO.StreamReader(ScriptListName);
  // Unlike the project-file loops, each script-list loop also stops at end of stream, so a missing
  // trailing "$" just ends the section. DataString is reset to "" before each loop so that the
  // previous "$" does not end the next loop at once.
  while (((PROJECTFILE.Peek() != -1) && (DataString.CompareTo("$") != 0))) {
    DataString = PROJECTFILE.ReadLine();
    if ((DataString.CompareTo("$") != 0)) {
      thScriptTypes.Add(DataString);
    };
  };
  DataString = "";
  while (((PROJECTFILE.Peek() != -1) && (DataString.CompareTo("$") != 0))) {
    DataString = PROJECTFILE.ReadLine();
    if ((DataString.CompareTo("$") != 0)) {
      thScriptReferences.Add(DataString);
    };
  };
  DataString = "";
  // Global lines go into thGlobal, which at this point is still entry 0 of thGlobalLists.
  while (((PROJECTFILE.Peek() != -1) && (DataString.CompareTo("$") != 0))) {
    DataString = PROJECTFILE.ReadLine();
    if ((DataString.CompareTo("$") == 0)) {
      break;
    };
    thGlobal.Add(DataString);
  };
  DataString = "";
  while (((PROJECTFILE.Peek() != -1) && (DataString.CompareTo("$") != 0))) {
    DataString = PROJECTFILE.ReadLine();
    if ((DataString.CompareTo("$") != 0)) {
      thScriptComments.Add(DataString);
    };
  };
  DataString = "";
  while (((PROJECTFILE.Peek() != -1) && (DataString.CompareTo("$") != 0))) {
    DataString = PROJECTFILE.ReadLine();
    if ((DataString.CompareTo("$") != 0)) {
      thScriptFetches.Add(DataString);
    };
  };
  PROJECTFILE.Close();
  // Example: an argument of "A=1" in quotes with a stored value of B=2 gives the quoted "A=1"
  // followed by ",B=2". An empty argument leaves the stored value unchanged.
  if ((Conditionals.CompareTo("") != 0)) {
    if ((thProjectStruct.Conditionals.CompareTo("") == 0)) {
      thProjectStruct.Conditionals = Conditionals;
    }
    else {
      thProjectStruct.Conditionals = (Conditionals + ("," + thProjectStruct.Conditionals));
    }
  };
  // SetMakeContext hands back a new list set in ListObjects; DataString is passed by ref but is
  // not read afterwards.
  mscriptexec.Units.mscriptexec.SetMakeContext(thGlobalLists, thScriptTypes, thScriptReferences, thScriptComments, thProjectStruct.Conditionals, ref ListObjects, ref DataString, thProjectStruct.BuildLayout);
  // The starting list holder and its thGlobal are freed and replaced by the returned set. The as
  // cast makes thGlobal null if entry 0 of that set is not a TStringList.
  thGlobalLists.Free();
  thGlobalLists = ListObjects;
  thGlobal.Free();
  thGlobal = ListObjects[0] as TStringList;
}

/// <summary>
/// Needs InitializeBuildContext to have run first. The lists go back to the script executor before
/// they are freed, and the fields are not reset to null afterwards.
/// </summary>
public static void FinalizeBuildContext () {
  mscriptexec.Units.mscriptexec.SetEditContext(thGlobalLists, thScriptTypes);
  thScriptTypes.Free();
  thScriptReferences.Free();
  thScriptComments.Free();
  thScriptFetches.Free();
  thProhibitedScriptFetches.Free();
  thDialogFiles.Free();
  thSupportFiles.Free();
  thMergeFiles.Free();
  thGlobal.Free();
  thGlobalLists.Free();
}

/// <summary>
/// Called last by the static constructor. Its body is empty, so the statics keep their default
/// values until InitializeBuildContext runs.
/// </summary>
public static void InitializeStatics() {
}

  }
}
