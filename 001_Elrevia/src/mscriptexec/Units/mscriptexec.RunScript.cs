/*
 * Runs a compiled setup script line by line inside the IDE against a debug build, so a project's
 * setup logic can be tried without running a real installer. Script variables live in one flat
 * name/value list. The list is seeded with predefined values, then changed by overrides, and is
 * pushed to the dialog helper before every command and pulled back after each dialog. Flow control
 * (If, Else If, Else, End, GoTo Label and Wizard Loop) works by moving the line pointer i together
 * with a few flags and a nest counter, and these must stay in step. Most commands that change the
 * system only record their substituted parameters. Apply Changes then hands those records, the
 * variables and the executed-line flags to an external helper through a text file and reads its
 * result back, while plug-ins and launched programs run on worker threads as this method pumps
 * messages.
 */
using System;
using System.Text;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using mscriptexecthread;
using uRunApp;
using static mUtils.Units.mUtils;
using static mscriptexecthread.Units.mscriptexecthread;
using static uRunApp.Units.uRunApp;
using static uTrans.Units.uTrans;

namespace mscriptexec.Units
{
    using System = Elrevia.Delphi.Units.System;

    public partial class mscriptexec
    {
        /// <summary>
        /// Types, References, Comments and Webs are parallel lists with one entry per script line,
        /// so entry k of each belongs to script line k + 1. A line's parameters are fetched with
        /// ReadOffset from Derefs using that line's References entry, and are numbered from 1.
        /// Comments holds "C" for a commented-out line, and Webs names the web media folder a line
        /// needs, if any. Callback, when given, is asked before each executed line whether to go
        /// on. MSIFile's folder and base name also locate the .res, .exe, .dat and .par files used
        /// during the run.
        /// </summary>
        public static void RunScriptEx(TStrings Types, TStrings References, TStrings Comments, TStrings Webs, TList Derefs, TRunScriptCallback Callback, string MSIFile)
        {
            // Description: A routine that will run the entire ALRELOR script based on the
            //              contents of the StringList containing the script commands.
            ScriptRunState frame = default(ScriptRunState);
            // Buffer, Key and Value are shared scratch strings that nearly every command reuses. A
            // command that reads one of them before assigning it sees whatever the previous
            // command or setup step left there, so each branch below sets them before use.
            string Buffer = null;
            string Key = null;
            string Value = null;
            string RootDir = null;
            string EofVar = null;
            string a2 = null;
            int i = 0;
            // i2, RetVal, RetVal2 and temp are integer scratch values shared by many commands,
            // such as operands, registry roots, message box styles, dialog handles and result
            // codes. Their contents are left over from whichever command used them last.
            int i2 = 0;
            int temp = 0;
            int RetVal = 0;
            int RetVal2 = 0;
            // helper counts nesting depth during the forward scans for Else, Else If and End. Each
            // uncommented If or Wizard Loop raises it, and each uncommented End lowers it, so only
            // a line at depth zero can end a scan.
            int helper = 0;
            // tOc is the step direction used to walk through a wizard loop: +1 after Next and -1
            // after Back.
            int tOc = 0;
            // a marks, during a scan, that the current line itself opened or closed a nested
            // block. Elsewhere it is reused as the cancel flag of the folder prompts.
            bool a = false;
            bool OK = false;
            bool Found = false;
            bool invert = false;
            bool matched = false;
            // Skip is set when an If or Else If condition turns out false. On the next pass the
            // loop then scans forward to the matching Else, Else If or End before advancing.
            bool Skip;
            // Revert is set when an Else or Else If is met after a branch has already run. On the
            // next pass the loop then scans forward to the block's End, so the remaining branches
            // never execute.
            bool Revert;
            // closeNest marks that the pointer was stepped back to just before an End. When that
            // End is then read, it lowers nest exactly once through its own branch instead of
            // through the general End handling.
            bool closeNest;
            // wizardMode is true between a Wizard Loop and its End. While it is set, the pointer
            // moves from dialog to dialog using Counter instead of advancing line by line.
            bool wizardMode;
            // skipStandardCheck exempts the next command from the rule that an Else, Else If or
            // End met inside an open block ends that block. Any command that reaches the general
            // command branch clears it again.
            bool skipStandardCheck;
            // nest counts If blocks that have been entered but not yet closed. Every evaluated If
            // or Else If raises it whatever the result, and each closing End lowers it.
            int nest;
            // Counter holds the step from the last wizard button: 1 for Next, -1 for Back and 0
            // for Cancel. In this method it only ever takes those three values.
            int Counter;
            // wizardIndex is the 1-based position of the current dialog within the preloaded
            // WizardHandles list of the active wizard loop.
            int wizardIndex;
            // The ver parts receive a file's version and the req parts receive the version it is
            // compared with. Only the first four parts of each are ever compared.
            int verMajor = 0, verMinor = 0, verRelease = 0, verBuild = 0, verExtra1 = 0, verExtra2 = 0;
            int reqMajor = 0, reqMinor = 0, reqRelease = 0, reqBuild = 0, reqExtra1 = 0, reqExtra2 = 0;
            // GetFreeMemory fills all three disk figures, but only availBytes is tested by the
            // free-space checks.
            long availBytes = 0, totalBytes = 0, freeBytes = 0;
            int screenWidth = 0, screenHeight = 0;
            long colorCount = 0;
            int colorBits = 0;
            // osMajor, osMinor and ieLevel are filled by GetWindowsVersion for the operating
            // system and ieLevel checks of Get System Settings.
            int osMajor = 0, osMinor = 0, ieLevel = 0;
            // uninstallRoot selects the registry root under which the uninstall entry is written
            // after a successful Apply Changes.
            uint uninstallRoot;
            TRegDataInfo Info2 = default(TRegDataInfo);
            TRegistry Reg;
            TStringList Strings;
            StringBuilder PathBuf;
            TScriptThread Thread;
            // fs is reused for three files in turn: the interop request file, the helper's reply
            // read back from that same file, and the ident.cache marker.
            Elrevia.Delphi.Text fs = null;
            // sysFilePath and tempPath are set by a Web Media Block and passed to every later
            // GrabMedia call. Until a Web Media Block runs they are null.
            string sysFilePath = null;
            string tempPath = null;
            // userInput, userPass, serverFile, serverPath and serverIgnorePath are passed by ref
            // to every GrabMedia call, so whatever one call stores in them is handed to the next
            // call in the same run.
            string userInput = "";
            string userPass = "";
            string serverFile = null;
            string serverPath = null;
            bool serverIgnorePath = true;
            frame.activeText = ""; // need to flush active buffer
            // ParameterCache collects this run's PARAMETER name and value pairs and is saved as
            // the .par file after a successful Apply Changes. ParameterCacheRelay holds the pairs
            // loaded from an earlier run's .par file in maintenance mode. The relay is handed to
            // the helper as it was loaded.
            frame.ParameterCache = new TStringList();
            frame.ParameterCacheRelay = new TStringList();
            // RootFolder is taken from the project folder here and converted to directory form
            // further down. InitializeDlgAPI receives it before that conversion.
            RootFolder = PROJDIR;
            // throw some error if they haven't built the project first
            if (!SysUtils.FileExists(AssertDir(SysUtils.ExtractFilePath(MSIFile)) + ExtractFileNameOnly(MSIFile) + ".res"))
            {
                // The build check looks for a .res file with the MSI's base name beside it; for
                // example C:\Proj\setup.msi needs C:\Proj\setup.res. Style 16 is the stop icon,
                // the same value the MessageBox command uses for its stop style.
                Forms.Application.MessageBox("Please make a debug build of your project before running it in the IDE.\r" + "Remember to refresh your build whenever you change your setup files and script.", Forms.Application.Title, 16);
                return;
            }

            // CachedDataDirEx is emptied at the start of each run so that no value from an earlier
            // run is carried into this one.
            CachedDataDirEx = "";

            // bind the dlgapi to the root folder
            uDlgAPIIntfOp.Units.uDlgAPIIntfOp.InitializeDlgAPI(RootFolder);

            // keep cached variables for states
            ProductGUID = mui.Units.mui.ProjectStruct.Code;
            RevisionGUID = mui.Units.mui.ProjectStruct.Revision;
            CachedTitle = mui.Units.mui.ProjectStruct.Name;
            carPublisher = mui.Units.mui.ProjectStruct.arPublisher;
            carContact = mui.Units.mui.ProjectStruct.arContact;
            carHelp = mui.Units.mui.ProjectStruct.arHelp;
            carUpdates = mui.Units.mui.ProjectStruct.arUpdates;
            carComments = mui.Units.mui.ProjectStruct.arComments;
            // MediaLayout is copied from BuildLayout once here. The data folder choice below reads
            // BuildLayout, while every web media check reads MediaLayout; both start out holding
            // the same value.
            MediaLayout = mui.Units.mui.ProjectStruct.BuildLayout;

            // get the target dir (for the moment use default program files dir)
            uMIASysInfo.Units.uMIASysInfo.GetSpecialFolder(38, ref CachedTargetDir);
            // The target folder is the special folder with id 38 followed directly by the project
            // title and a backslash, with no separator inserted between them. For a folder text of
            // C:\Programs\ and a title of Demo, the result is C:\Programs\Demo\.
            CachedTargetDir = CachedTargetDir + CachedTitle + "\\";

            // make sure the rootfolder is directory-based
            RootFolder = AssertDir(RootFolder);

            // ready our wizard handles
            frame.WizardHandles = new TStringList();

            // start executing setup file
            nest = 0;
            Revert = false;
            Skip = false;
            closeNest = false;
            wizardMode = false;
            skipStandardCheck = false;
            Counter = 0;
            wizardIndex = 0;
            // A PrimaryWindowHandle of 0 means no modeless dialog is showing. While it is 0, the
            // progress update done before each command is skipped entirely.
            PrimaryWindowHandle = 0;
            // CompileScript returns -1 on success, and the script runs only then.
            if (CompileScript(Types, References, Comments, Derefs, ref Key) == -1)
            {
                // Labels is rebuilt on every run from the compiled script. The name is matched in
                // upper case.
                Labels.Clear();
                // Types is walked with a 1-based counter, so the stored index i - 1 is the 0-based
                // Types index of the label line. A label name that appears twice is added twice,
                // and IndexOf then finds the first occurrence.
                for (i = 1; i <= Types.Count; i++)
                {
                    if (System.WStrCmp(Types[i - 1], "Label") == 0)
                    {
                        Key = ReadOffset(Derefs, References[i - 1], 1);
                        Labels.Add(((Key != null) ? Key.ToUpper() : ""));
                        Labels.Add(Convert.ToString(i - 1));
                    }
                }
                // An empty or missing MSI path skips execution silently, after the labels are
                // rebuilt.
                if (SysUtils.FileExists(MSIFile) && System.WStrCmp(MSIFile, "") != 0)
                {
                    try
                    {
                        // clear the variables and add the predefined ones
                        i = 0;
                        // Variables and the component lists are emptied before the predefined
                        // entries are added, so nothing from an earlier run remains in them.
                        Variables.Clear();
                        ClearComponents();
                        // A predefined component always exists, so the component lists are never
                        // empty when passed to the dialog helper.
                        AddComponent("MYAH-PREDEF-COMPONENT", "", true);
                        // Variables stores a name, then its value. Every Add of a name must be
                        // followed by exactly one Add of its value, or every later lookup shifts
                        // by one.
                        Variables.Add("UNINSTALLLINK");
                        // UNINSTALLLINK points at the setup executable's copy in the per-revision
                        // information folder. That folder is the special folder with id 43, then a
                        // fixed vendor subfolder, then the product code and the revision code.
                        // Apply Changes copies the executable to this same place when uninstall
                        // support is on.
                        uMIASysInfo.Units.uMIASysInfo.GetSpecialFolder(43, ref Key);
                        Key = Key + "ZalnoZa\\Installation Information\\" + ProductGUID + "\\" + RevisionGUID + "\\";
                        Buffer = AssertDir(SysUtils.ExtractFilePath(MSIFile)) + ExtractFileNameOnly(MSIFile);
                        // Buffer is the MSI path without its extension, so ExtractFileName yields
                        // just the base name. For MSIFile C:\Proj\setup.msi the stored value ends
                        // in \setup.exe.
                        Variables.Add(Key + SysUtils.ExtractFileName(Buffer) + ".exe");
                        // GetLicenseInfo overwrites Key with the user name and Buffer with the
                        // company name. Neither may be reassigned before they are added as the
                        // values of USERNAME and USERCOMPANY below.
                        uMIASysInfo.Units.uMIASysInfo.GetLicenseInfo(ref Key, ref Buffer);
                        Variables.Add("EXEFILE");
                        // EXEFILE and EXEDIR describe the running tool itself, not the setup that
                        // is being tested.
                        Variables.Add(System.ParamStr(0));
                        Variables.Add("EXEDIR");
                        Variables.Add(AssertDir(SysUtils.ExtractFilePath(System.ParamStr(0))));
                        // the progress variables
                        Variables.Add("PROGRESSTEXT");
                        // PROGRESSTEXT and PROGRESS feed the progress display before every
                        // command. PROGRESS starts as "0" because it is converted with StrToInt on
                        // each update.
                        Variables.Add("");
                        Variables.Add("ABORT");
                        // ABORT starts as FALSE and is rewritten before every command from the
                        // dialog helper's cancel state.
                        Variables.Add("FALSE");
                        Variables.Add("PROGRESS");
                        Variables.Add("0");
                        // the important variables
                        Variables.Add("LASTERROR");
                        // LASTERROR starts empty. Apply Changes sets it both for a cancelled media
                        // search and for any error text the helper reports.
                        Variables.Add("");
                        Variables.Add("LICENSE");
                        Variables.Add("FALSE");
                        Variables.Add("USERNAME");
                        Variables.Add(Key);
                        Variables.Add("USERCOMPANY");
                        Variables.Add(Buffer);
                        Variables.Add("REBOOTCOMPUTER");
                        // REBOOTCOMPUTER is switched to TRUE only by an Apply Changes result of 2.
                        // The two reboot commands do not touch it.
                        Variables.Add("FALSE");
                        Variables.Add("RUNAPP");
                        Variables.Add("TRUE");
                        Variables.Add("WIZARD");
                        Variables.Add("NEXT");
                        Variables.Add("ALLUSERS");
                        // ALLUSERS starts as whether the user is an administrator. After a
                        // successful Apply Changes it decides whether the uninstall entry goes
                        // under the machine root or the user root.
                        Variables.Add(BoolToStr(uMIASysInfo.Units.uMIASysInfo.IsUserAdmin()));
                        Variables.Add("SILENT");
                        // SILENT is a snapshot of SilentInstall at startup. Only the Set Variable
                        // command keeps the two in step later; an override from OverrideVars
                        // changes just the variable.
                        Variables.Add(BoolToStr(SilentInstall));
                        Variables.Add("LOGGED");
                        Variables.Add(LoggedInstall);
                        Variables.Add("CMDLINE");
                        Variables.Add(CommandLine);
                        Variables.Add("SFXPATH");
                        Variables.Add(AssertDir(SysUtils.ExtractFilePath(SFXFileName)));
                        Variables.Add("SFXFILE");
                        Variables.Add(SysUtils.ExtractFileName(SFXFileName));
                        Variables.Add("COMPLETE");
                        // COMPLETE, MINIMUM and PERSONALIZED, and MODIFY, REPAIR and REMOVE start
                        // with fixed defaults. The uninstall command written after Apply Changes
                        // passes REMOVE=TRUE MODIFY=FALSE on its command line.
                        Variables.Add("TRUE");
                        Variables.Add("MINIMUM");
                        Variables.Add("FALSE");
                        Variables.Add("PERSONALIZED");
                        Variables.Add("FALSE");
                        Variables.Add("MODIFY");
                        Variables.Add("TRUE");
                        Variables.Add("REPAIR");
                        Variables.Add("FALSE");
                        Variables.Add("REMOVE");
                        Variables.Add("FALSE");
                        // now set the expected startup variables for the MSI loader
                        Variables.Add("DATADIR");
                        // The data folder is one of a custom folder, the tool's folder (no project
                        // open) or the project folder. Below it come Release, then the layout
                        // folder, then data. For example, a single-file layout gives
                        // PROJDIR\Release\Single\data\.
                        if (!mui.Units.mui.ProjectStruct.BuildInFolder)
                        {
                            // A project whose build output is not kept in its own folder uses the
                            // custom build folder, converted to directory form.
                            CachedDataDir = AssertDir(mui.Units.mui.ProjectStruct.BuildCustomFolder);
                        }
                        else if (System.WStrCmp(mui.Units.mui.CurrentProjectName, "") == 0)
                        {
                            CachedDataDir = EXEDIR;
                        }
                        else
                        {
                            CachedDataDir = PROJDIR;
                        }
                        // Release is appended whatever the base folder. Only layouts 0, 1 and 2
                        // add a subfolder, so any other layout value yields the base folder, then
                        // Release\, then data\.
                        CachedDataDir += "Release\\";
                        if (mui.Units.mui.ProjectStruct.BuildLayout == 0) // Uncompressed
                        {
                            CachedDataDir += "Uncompressed\\";
                        }
                        if (mui.Units.mui.ProjectStruct.BuildLayout == 1) // Single
                        {
                            CachedDataDir += "Single\\";
                        }
                        if (mui.Units.mui.ProjectStruct.BuildLayout == 2) // Serverside web
                        {
                            CachedDataDir += "Web\\";
                        }
                        CachedDataDir += "data\\";
                        // Plug-in DLLs are looked up under CachedPlugRootDir. It starts equal to
                        // the data folder and, unlike CachedDataDir, is not moved when the user
                        // later points the run at other media.
                        CachedPlugRootDir = CachedDataDir;
                        // For server-side web media, the local build folder is kept in
                        // SuperCachedDataDir. Data and plug-ins are then read from the
                        // per-revision information folder, where downloaded media is placed.
                        if (MediaLayout == 2) // Serverside web
                        {
                            SuperCachedDataDir = CachedDataDir;
                            uMIASysInfo.Units.uMIASysInfo.GetSpecialFolder(43, ref CachedDataDir);
                            CachedDataDir = CachedDataDir + "ZalnoZa\\Installation Information\\" + ProductGUID + "\\" + RevisionGUID + "\\";
                            CachedPlugRootDir = CachedDataDir;
                        }
                        // This is the value for the DATADIR name that was added before the folder
                        // was worked out. Nothing else may be added to Variables in between, or
                        // DATADIR and every later name would pair with the wrong value.
                        Variables.Add(CachedDataDir);
                        Variables.Add("PRODUCTCODE");
                        Variables.Add(ProductGUID);
                        Variables.Add("REVISIONCODE");
                        Variables.Add(RevisionGUID);
                        Variables.Add("ROOTDIR");
                        Variables.Add(RootFolder);
                        Variables.Add("TITLE");
                        Variables.Add(CachedTitle);
                        Variables.Add("COMPANY");
                        Variables.Add(carPublisher);
                        Variables.Add("TARGETDIR");
                        // TARGETDIR and STARTMENU are only defaults that the script may overwrite.
                        // STARTMENU starts as the bare project title.
                        Variables.Add(CachedTargetDir);
                        Variables.Add("STARTMENU");
                        Variables.Add(CachedTitle);
                        try
                        {
                            // Every path below adds exactly one value after the NEEDSUPGRADE name.
                            // The inner try and catch cover the revision query, and the outer
                            // catch runs only when the product query throws before anything has
                            // been added.
                            Variables.Add("NEEDSUPGRADE");
                            // NEEDSUPGRADE is TRUE only when the product is registered (state 5)
                            // but this revision is not. Any error from the helper counts as FALSE.
                            if (uDlgAPIIntfOp.Units.uDlgAPIIntfOp.QueryProductState(ProductGUID) == 5)
                            {
                                try
                                {
                                    Variables.Add(BoolToStr((uDlgAPIIntfOp.Units.uDlgAPIIntfOp.msinQueryRevisionState(ProductGUID, RevisionGUID) == 0))); // check actual installed revision
                                }
                                catch (Exception)
                                {
                                    Variables.Add("FALSE");
                                }
                            }
                            else
                            {
                                Variables.Add("FALSE");
                            }
                        }
                        catch (Exception)
                        {
                            Variables.Add("FALSE");
                        }
                        // MAINTENANCE reads NEEDSUPGRADE back through GetVariable, so NEEDSUPGRADE
                        // must already hold its value here. As with NEEDSUPGRADE, every path adds
                        // exactly one value.
                        Variables.Add("MAINTENANCE");
                        try
                        {
                            // MAINTENANCE is TRUE only for a registered product whose installed
                            // revision matches. An upgrade is never run in maintenance mode.
                            if (IsVarDefined("NEEDSUPGRADE"))
                            {
                                if (System.WStrCmp(GetVariable("NEEDSUPGRADE"), "FALSE") == 0)
                                {
                                    Variables.Add(BoolToStr(uDlgAPIIntfOp.Units.uDlgAPIIntfOp.QueryProductState(ProductGUID) == 5)); // 5=Default (Registered)
                                }
                                else
                                {
                                    Variables.Add("FALSE");
                                }
                            }
                            else
                            {
                                Variables.Add(BoolToStr(uDlgAPIIntfOp.Units.uDlgAPIIntfOp.QueryProductState(ProductGUID) == 5)); // 5=Default (Registered)
                            }
                        }
                        catch (Exception)
                        {
                            Variables.Add("FALSE");
                        }
                        Variables.Add("TEMPDIR");
                        // The temp folder is read with GetTempPath into a 260-character buffer. It
                        // is converted to directory form before it is cached and stored.
                        PathBuf = new StringBuilder(260);
                        Windows.GetTempPath(260, PathBuf);
                        CachedTempDir = AssertDir(PathBuf.ToString());
                        TObjectHelper.Free(PathBuf);
                        Variables.Add(CachedTempDir);
                        Variables.Add("SUPPORTDIR");
                        // SUPPORTDIR is the project folder. Plug-ins that have no web media are
                        // loaded from here by file name only.
                        CachedSupportDir = PROJDIR;
                        TObjectHelper.Free(PathBuf);
                        Variables.Add(CachedSupportDir);
                        Variables.Add("MSIFILE");
                        Variables.Add(MSIFile);
                        // InstalledSize is reset on every run and filled only in maintenance mode,
                        // so a fresh install always starts from 0.
                        InstalledSize = 0;
                        // In maintenance mode, InstalledSize is the sum of the required space of
                        // the components selected in the saved .dat file.
                        if (StrToBool(GetVariable("MAINTENANCE")))
                        {
                            // load installed selections, and calculate installed size based on those selections
                            uMIASysInfo.Units.uMIASysInfo.GetSpecialFolder(43, ref Key);
                            Key = Key + "ZalnoZa\\Installation Information\\" + ProductGUID + "\\" + RevisionGUID + "\\";
                            Key = Key + ExtractFileNameOnly(MSIFile) + ".dat";
                            // LoadComponents reads the .dat file that SaveComponents wrote for
                            // this revision after the last successful Apply Changes.
                            LoadComponents(Key);
                            // Components and Selections are parallel lists: Selections[k] holds
                            // TRUE or FALSE for Components[k]. For example, with three components
                            // selected as TRUE, FALSE, TRUE, only the first and third required
                            // sizes are added.
                            for (RetVal = 1; RetVal <= Components.Count; RetVal++)
                            {
                                if (StrToBool(Selections[RetVal - 1]))
                                {
                                    InstalledSize += GetComponentRequiredSpace(Components[RetVal - 1]);
                                }
                            }
                            // load install loader cache
                            uMIASysInfo.Units.uMIASysInfo.GetSpecialFolder(43, ref Key);
                            Key = Key + "ZalnoZa\\Installation Information\\" + ProductGUID + "\\" + RevisionGUID + "\\";
                            Key = Key + ExtractFileNameOnly(MSIFile) + ".par";
                            if (SysUtils.FileExists(Key))
                            {
                                // The relay cache is loaded here and left unchanged for the rest
                                // of the run. Apply Changes passes it to the helper as the last
                                // line of the request file.
                                frame.ParameterCacheRelay.LoadFromFile(Key);
                            }
                        }
                        // The dialog helper gets the full startup state before any Run-key cleanup
                        // or script line runs.
                        uDlgAPIIntfOp.Units.uDlgAPIIntfOp.SetInternalStructs(Variables.CommaText, Components.CommaText, Selections.CommaText, ComponentHints.CommaText, ComponentSpaces.CommaText);
                        // OverrideVars holds name/value pairs, with names at even 0-based
                        // positions. Command-line values replace predefined ones or add new
                        // variables.
                        for (RetVal = 1; RetVal <= OverrideVars.Count; RetVal++)
                        {
                            // With OverrideVars holding SILENT, TRUE, LOGGED, x, the loop handles
                            // positions 0 and 2 and reads the values at positions 1 and 3. The
                            // list must hold whole pairs, because each name's value is read from
                            // the entry after it. Names are upper-cased before they are looked up
                            // or added.
                            if ((RetVal - 1) % 2 == 0)
                            {
                                Key = (OverrideVars[RetVal - 1] != null) ? OverrideVars[RetVal - 1].ToUpper() : "";
                                if (IsVarDefined(Key))
                                {
                                    // An existing variable, whether predefined or from an earlier
                                    // override, keeps its position and only its value changes. A
                                    // name not yet defined is appended as a new pair.
                                    SetVariable(Key, OverrideVars[RetVal]);
                                }
                                else
                                {
                                    Variables.Add(Key);
                                    Variables.Add(OverrideVars[RetVal]);
                                }
                            }
                        }
                        // clear any Run entry left for this product (current user)
                        try
                        {
                            // The Run values are removed before any script line executes. Any
                            // registry error here is swallowed, so neither Run cleanup can stop
                            // the run.
                            Reg = new TRegistry();
                            Reg.RootKey = 0x80000001/*HKEY_CURRENT_USER*/;
                            Reg.Access = 0x00020006; // KEY_WRITE
                            if (Reg.OpenKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run\\", true))
                            {
                                // Characters 2 to 9 of the product code name the Run value, so a
                                // "{"-wrapped code such as "{1234ABCD-..." gives "1234ABCD".
                                Reg.DeleteValue(System.Copy(ProductGUID, 2, 8));
                                Reg.CloseKey();
                            }
                            Reg.Free();
                        }
                        catch (Exception)
                        {
                        }
                        // clear any Run entry left for this product (local machine)
                        try
                        {
                            // The same value name is then removed under the machine root, again
                            // ignoring any failure.
                            Reg = new TRegistry();
                            Reg.RootKey = 0x80000002/*HKEY_LOCAL_MACHINE*/;
                            Reg.Access = 0x00020006; // KEY_WRITE
                            if (Reg.OpenKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run\\", true))
                            {
                                Reg.DeleteValue(System.Copy(ProductGUID, 2, 8));
                                Reg.CloseKey();
                            }
                            Reg.Free();
                        }
                        catch (Exception)
                        {
                        }
                        // begin script execution
                        while (i < Types.Count)
                        {
                            // If/Else clause evaluator
                            if (Skip)
                            {
                                // For If A (false), If B, End, Else, the scan meets If B and
                                // raises helper to 1 and sets a. It then meets the first End,
                                // which lowers helper to 0 but sets a because it closed B, so the
                                // scan goes on. It stops at Else, where helper is 0 and a is
                                // false.
                                helper = 0;
                                while (true)
                                {
                                    i++;
                                    a = false;
                                    if (System.WStrCmp(Types[i - 1], "If") == 0 || System.WStrCmp(Types[i - 1], "Wizard Loop") == 0)
                                    {
                                        if (System.WStrCmp(Comments[i - 1], "C") != 0)
                                        {
                                            helper++;
                                            a = true;
                                        }
                                    }
                                    if (System.WStrCmp(Types[i - 1], "End") == 0 && System.WStrCmp(Comments[i - 1], "C") != 0)
                                    {
                                        helper--;
                                        if (helper >= 0)
                                        {
                                            a = true;
                                        }
                                    }
                                    // Lines other than Else, Else If and End can never end the
                                    // scan, whatever the depth.
                                    if (System.WStrCmp(Types[i - 1], "Else") != 0 && System.WStrCmp(Types[i - 1], "Else If") != 0 && System.WStrCmp(Types[i - 1], "End") != 0)
                                    {
                                        continue;
                                    }
                                    // The scan stops only at depth zero, on a line that did not
                                    // itself open or close a nested block, and that is not
                                    // commented out.
                                    if (helper <= 0 && !a && ((object)Comments == null || System.WStrCmp(Comments[i - 1], "C") != 0))
                                    {
                                        break;
                                    }
                                }
                                // Skip is cleared before the landing line is examined, so each
                                // false condition causes exactly one forward scan.
                                Skip = false;
                                // On an Else If, the line is stepped back so the normal advance
                                // re-reads it and the Else If is evaluated as a fresh condition.
                                // nest is lowered first because its evaluation will raise it
                                // again, and skipStandardCheck keeps an enclosing branch's nest
                                // from taking it for the end of a taken branch.
                                if (System.WStrCmp(Types[i - 1], "Else If") == 0)
                                {
                                    // they've arrived at ElseIf instead of Else, so trace back a little.
                                    if (!Revert)
                                    {
                                        i--;
                                        nest--;
                                        skipStandardCheck = true;
                                    }
                                }
                                else if (System.WStrCmp(Types[i - 1], "End") == 0)
                                {
                                    // Reaching End means no branch of this If ran. Stepping back
                                    // one line and setting closeNest makes the re-read End lower
                                    // nest once, balancing the raise made when the If was
                                    // evaluated.
                                    i--;
                                    closeNest = true;
                                }
                            }
                            // Else encountered inside structure, and no skipping is occuring, so skip forward
                            if (Revert)
                            {
                                // For If A (true), X, Else, Y, End, the Else sets Revert after X
                                // has run. This scan then passes Y and stops on the End at depth
                                // zero, so Y never executes.
                                helper = 0;
                                do
                                {
                                    i++;
                                    a = false;
                                    if (System.WStrCmp(Types[i - 1], "If") == 0 || System.WStrCmp(Types[i - 1], "Wizard Loop") == 0)
                                    {
                                        if (System.WStrCmp(Comments[i - 1], "C") != 0)
                                        {
                                            helper++;
                                            a = true;
                                        }
                                    }
                                    if (System.WStrCmp(Types[i - 1], "End") == 0 && System.WStrCmp(Comments[i - 1], "C") != 0)
                                    {
                                        helper--;
                                        if (helper >= 0)
                                        {
                                            a = true;
                                        }
                                    }
                                }
                                while (System.WStrCmp(Types[i - 1], "End") != 0 || helper > 0 || a || ((object)Comments != null && System.WStrCmp(Comments[i - 1], "C") == 0));
                                Revert = false;
                                // Stopping one line short of End and setting closeNest lets the
                                // next pass decrement nest exactly once for this If chain.
                                i--;
                                closeNest = true;
                            }
                            // Outside wizard mode the script moves forward to the next line that
                            // is not commented out. i is 1-based throughout: line i is Types[i -
                            // 1].
                            if (!wizardMode)
                            {
                                // The advance also stops at the last line even when that line is
                                // commented out. The comment check further down then skips that
                                // line rather than running it.
                                do
                                {
                                    i++;
                                }
                                while (!(i >= Types.Count || ((object)Comments == null) || System.WStrCmp(Comments[i - 1], "C") != 0));
                            }
                            else
                            {
                                // Counter is 1 after Next, -1 after Back and 0 after Cancel.
                                // wizardIndex is clamped to 1..WizardHandles.Count, so Back on the
                                // first dialog stays on the first one and Next on the last stays
                                // on the last.
                                wizardIndex += Counter;
                                if (wizardIndex == 0)
                                {
                                    wizardIndex = 1;
                                }
                                if (wizardIndex > frame.WizardHandles.Count)
                                {
                                    wizardIndex = frame.WizardHandles.Count;
                                }
                                if (Counter == 1)
                                {
                                    // tOc keeps the direction for the walk below. Counter 0 never
                                    // reaches it, because the Cancel branch leaves this pass
                                    // first.
                                    tOc = 1;
                                }
                                else if (Counter == -1)
                                {
                                    tOc = -1;
                                }
                                else
                                {
                                    // Cancel moves forward to the loop's own End. Only an End that
                                    // is not commented out counts.
                                    do
                                    {
                                        // Cancel stops at the first uncommented End after the
                                        // current dialog and does not count nested blocks on the
                                        // way.
                                        i++;
                                    }
                                    while (System.WStrCmp(Types[i - 1], "End") != 0 || ((object)Comments != null && System.WStrCmp(Comments[i - 1], "C") == 0));
                                    wizardMode = false;
                                    skipStandardCheck = true;
                                    // The line before End is left as the current line, so the
                                    // standard advance at the top of the next pass lands on End.
                                    // skipStandardCheck stops that End from being treated as
                                    // closing an If nest.
                                    i--;
                                    // i holds the line where the wizard code ended last
                                    // that way, the next time if block will go in order
                                    continue;
                                }
                                // Walks one line at a time in the direction of travel (tOc) until
                                // it reaches a Display Dialog, the Wizard Loop line itself or the
                                // End that is not commented out. Every other command inside a
                                // wizard loop is stepped over and never run.
                                while (true)
                                {
                                    // The first step leaves the current line, so the walk never
                                    // re-runs the dialog just shown. A dialog skipped by its
                                    // condition still uses one step of wizardIndex, which keeps
                                    // the index in line with the dialog the walk lands on.
                                    i += tOc;
                                    if (System.WStrCmp(Types[i - 1], "Display Dialog") != 0 && System.WStrCmp(Types[i - 1], "Wizard Loop") != 0 && System.WStrCmp(Types[i - 1], "End") != 0)
                                    {
                                        continue;
                                    }
                                    if ((object)Comments == null || System.WStrCmp(Comments[i - 1], "C") != 0)
                                    {
                                        break;
                                    }
                                }
                                // Moving Next from the last dialog reaches the loop's End. Wizard
                                // mode then ends, and the standard advance re-reads the End, so
                                // the script continues after the loop.
                                if (System.WStrCmp(Types[i - 1], "End") == 0)
                                {
                                    if ((object)Comments == null || System.WStrCmp(Comments[i - 1], "C") != 0)
                                    {
                                        wizardMode = false;
                                        skipStandardCheck = true;
                                        i--;
                                        continue;
                                    }
                                }
                                // Stepping Back past the first dialog reaches the Wizard Loop
                                // header. The loop is then left by jumping to its End, the same
                                // way as Cancel.
                                if (System.WStrCmp(Types[i - 1], "Wizard Loop") == 0)
                                {
                                    if ((object)Comments == null || System.WStrCmp(Comments[i - 1], "C") != 0)
                                    {
                                        do
                                        {
                                            i++;
                                        }
                                        while (System.WStrCmp(Types[i - 1], "End") != 0 || ((object)Comments != null && System.WStrCmp(Comments[i - 1], "C") == 0));
                                        wizardMode = false;
                                        skipStandardCheck = true;
                                        i--;
                                        continue;
                                    }
                                }
                            }
                            // Running past the last line ends the script normally and falls
                            // through to FinishScript.
                            if (i > Types.Count)
                            {
                                // stop the flow of execution
                                break;
                            }
                            else
                            {
                                // A "C" in Comments marks a commented-out script line, which is
                                // never executed.
                                if (System.WStrCmp(Comments[i - 1], "C") != 0)
                                {
                                    // assert variable data into dialogue dll before command exec
                                    uDlgAPIIntfOp.Units.uDlgAPIIntfOp.SetInternalStructs(Variables.CommaText, Components.CommaText, Selections.CommaText, ComponentHints.CommaText, ComponentSpaces.CommaText);
                                    // assert cancel status into dll before each command
                                    if (uDlgAPIIntfOp.Units.uDlgAPIIntfOp.IsCancelled() == -1)
                                    {
                                        // ABORT is rewritten before every command, so a script can
                                        // test it on any line after the user cancels in a dialog.
                                        // A value the script stores in ABORT itself is replaced at
                                        // the next command.
                                        SetVariable("ABORT", "TRUE");
                                    }
                                    else
                                    {
                                        SetVariable("ABORT", "FALSE");
                                    }
                                    // grab progress info and pass it to the current progress handle
                                    SwapVectors(true); // B/C dialog dll is runing inside its own address space, we need to direct it's handler to the right procedure
                                    if (PrimaryWindowHandle != 0)
                                    {
                                        // Variables is a flat list of name/value pairs, so the
                                        // value of a name sits at IndexOf(name) + 1. PROGRESS must
                                        // hold an integer here, or StrToInt throws and the whole
                                        // script stops through the outer catch.
                                        uDlgAPIIntfOp.Units.uDlgAPIIntfOp.DelegateBindProgress(Variables[Variables.IndexOf("PROGRESSTEXT") + 1], SysUtils.StrToInt(Variables[Variables.IndexOf("PROGRESS") + 1]), 100, 0);
                                        // Message 0 with no parameters is sent, not posted, to the
                                        // modeless dialog's window, so this call returns only
                                        // after that window has processed it.
                                        Windows.SendMessage((uint)PrimaryWindowHandle, 0, 0, 0);
                                        if (!SilentInstall)
                                        {
                                            // One pending message is handled per script line so
                                            // the dialog can repaint. In silent mode no messages
                                            // are pumped here.
                                            Forms.Application.HandleMessage();
                                        }
                                    }
                                    SwapVectors(false);
                                    // A callback that returns false stops the run at line i.
                                    // FinishScript still runs so the saved state is restored.
                                    if ((object)Callback != null && !Callback(i))
                                    {
                                        FinishScript(ref frame, true);
                                        return;
                                    }
                                    // Commands listed in PlugAct run a plug-in library on a worker
                                    // thread. The plug-in DLL path depends on the media layout:
                                    // downloaded web media, the data folder, or the support
                                    // folder.
                                    if (PlugAct.IndexOf(Types[i - 1]) != -1)
                                    {
                                        // Plug-Ins and Special Tasks
                                        if (MediaLayout == 2 && System.WStrCmp(Webs[i - 1], "") != 0) // Serverside web
                                        {
                                            // For web media the DLL path is the per-revision
                                            // information folder, then the line's web folder name,
                                            // then parameter 2. GrabMedia receives the web folder
                                            // name and the shared media state.
                                            thPlugDLL = CachedPlugRootDir + Webs[i - 1] + ReadOffset(Derefs, References[i - 1], 2);
                                            try
                                            {
                                                GrabMedia(Webs[i - 1], sysFilePath, tempPath, ref userInput, ref userPass, ref serverFile, ref serverPath, ref serverIgnorePath);
                                            }
                                            catch (Exception ex)
                                            {
                                                Windows.MessageBox((uint)PrimaryWindowHandle, ex.Message, "SyteTor", 16);
                                                // break leaves the main loop, so a failed GrabMedia
                                                // call ends the script through the normal
                                                // FinishScript call that reports success.
                                                break;
                                            }
                                        }
                                        else if (MediaLayout != 2 && System.WStrCmp(Webs[i - 1], "") != 0)
                                        {
                                            thPlugDLL = CachedPlugRootDir + ReadOffset(Derefs, References[i - 1], 2);
                                            // When the plug-in is missing from the data folder,
                                            // the user is asked for the media folder until the
                                            // file is found or the dialog is cancelled.
                                            // CachedDataDir is then moved to the parent of the
                                            // folder that holds the plug-in.
                                            if (!SysUtils.FileExists(thPlugDLL))
                                            {
                                                a = false;
                                                do
                                                {
                                                    // SelectDirectory returns false when the dialog is
                                                    // cancelled, so a becomes true on cancel and ends
                                                    // the loop. Each accepted folder is tried with the
                                                    // plug-in's relative path appended to it.
                                                    a = !FileCtrl.SelectDirectory(msg16, "", ref Buffer, (TSelectDirExtOpts)(1 << (int)TSelectDirExtOpt.sdNewUI), null);
                                                    if (!a)
                                                    {
                                                        thPlugDLL = AssertDir(Buffer) + ReadOffset(Derefs, References[i - 1], 2);
                                                    }
                                                }
                                                while (!a && !SysUtils.FileExists(thPlugDLL));
                                                if (SysUtils.FileExists(thPlugDLL))
                                                {
                                                    // The data folder becomes the parent of the folder
                                                    // holding the plug-in. For a plug-in found at
                                                    // E:\Media\data\plug.dll, CachedDataDir becomes
                                                    // E:\Media\.
                                                    CachedDataDir = AssertDir(SysUtils.ExtractFilePath(DeAssertDir(SysUtils.ExtractFilePath(thPlugDLL))));
                                                }
                                                else
                                                {
                                                    // Cancelling the search throws, which the outer
                                                    // catch reports with the script line number.
                                                    // FinishScript is then told the run failed.
                                                    throw new Exception(msg17);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Only the file name of parameter 2 is kept here, so a
                                            // plug-in given as sub\plug.dll is looked for as
                                            // plug.dll directly in the project folder.
                                            thPlugDLL = CachedSupportDir + SysUtils.ExtractFileName(ReadOffset(Derefs, References[i - 1], 2));
                                        }
                                        // The worker thread reads its input from the th* fields.
                                        // Those fields must be set before TScriptThread is
                                        // created, because it is created already running (false).
                                        thVariables = Variables.CommaText;
                                        // thVariables gives the worker the whole variable list,
                                        // and thState gives it parameter 1 of the line.
                                        thState = ReadOffset(Derefs, References[i - 1], 1);
                                        if (!SysUtils.FileExists(thPlugDLL))
                                        {
                                            // A missing DLL is reported and the line is skipped.
                                            // Variables stays as it was, and the run continues
                                            // with the next line.
                                            Windows.MessageBox((uint)PrimaryWindowHandle, "Unable to load plug-in library. Please rebuild your project and make sure all required plug-ins are installed.\r\rAction skipped", "SyteTor", 16);
                                        }
                                        else
                                        {
                                            // thFinished and thCancelled are reset before the
                                            // thread starts, so a flag left set by the previous
                                            // plug-in cannot end the wait early or cancel the new
                                            // one.
                                            thFinished = false;
                                            thCancelled = false;
                                            thPrimaryWindowHandle = PrimaryWindowHandle;
                                            SwapVectors(true); // B/C dll is runing inside its own address space, we need to direct it's handler to the right procedure
                                            // thProgressText is seeded from PROGRESSTEXT so the
                                            // display shows the script's current text until the
                                            // worker changes it.
                                            thProgressText = GetVariable("PROGRESSTEXT");
                                            Thread = new TScriptThread(false);
                                            // This busy-waits on thFinished and pumps messages so
                                            // the UI stays responsive. The cancel flag is passed
                                            // to the plug-in on each pass.
                                            do
                                            {
                                                uDlgAPIIntfOp.Units.uDlgAPIIntfOp.DelegateBindProgress(thProgressText, thProgress, 100, 0);
                                                if (!SilentInstall)
                                                {
                                                    Forms.Application.HandleMessage();
                                                }
                                                // The cancel state is re-read on every pass, so a
                                                // cancel in a dialog reaches the running plug-in
                                                // while the loop is still waiting for it. In silent
                                                // mode no messages are pumped, and the loop only
                                                // polls.
                                                thCancelled = uDlgAPIIntfOp.Units.uDlgAPIIntfOp.IsCancelled() == -1;
                                            }
                                            while (!(thFinished));
                                            SwapVectors(false);
                                            // The plug-in returns the entire variable list in ths,
                                            // which replaces Variables wholesale. Any variable the
                                            // plug-in drops is lost.
                                            Variables.CommaText = ths;
                                        }
                                    }
                                    else if (System.WStrCmp(Types[i - 1], "Web Media Block") == 0)
                                    {
                                        // A Web Media Block only prepares state for later
                                        // commands. Parameter 2, after substitution, becomes
                                        // sysFilePath, and the archive path is built from
                                        // parameter 1.
                                        sysFilePath = SubstituteVariables(ReadOffset(Derefs, References[i - 1], 2));
                                        // For parameter 1 of pack1 and a data folder of D:\Data\,
                                        // the archive path is D:\Data\pack1.7zip.
                                        tempPath = CachedDataDir + ReadOffset(Derefs, References[i - 1], 1) + ".7zip";
                                    }
                                    else if (System.WStrCmp(Types[i - 1], "GoTo Label") == 0)
                                    {
                                        // go to the selected label
                                        Key = ReadOffset(Derefs, References[i - 1], 1);
                                        // Labels holds pairs of an upper-case label name and the
                                        // label's 0-based line index, stored as text. With i set
                                        // to that index, the next advance executes the label line
                                        // itself. A label name that is not found makes IndexOf
                                        // return -1, so Labels[0] is read instead.
                                        i = SysUtils.StrToInt(Labels[Labels.IndexOf(((Key != null) ? Key.ToUpper() : "")) + 1]);
                                        // reset if/else info
                                        nest = 0;
                                        Revert = false;
                                        Skip = false;
                                        closeNest = false;
                                        wizardMode = false;
                                        // Clearing wizardMode means a jump made from inside a
                                        // wizard loop continues with the standard line-by-line
                                        // advance from the label.
                                        skipStandardCheck = false;
                                    }
                                    else
                                    {
                                        // Delete Registry acts on the registry at once, unlike
                                        // Write Registry, which only records values. Parameter 1
                                        // is a root index from 0 to 4, parameter 2 the key path,
                                        // parameter 3 the value name, and parameter 4 whether the
                                        // whole key is deleted.
                                        if (System.WStrCmp(Types[i - 1], "Delete Registry") == 0)
                                        {
                                            //
                                            // *Registry Commands*
                                            //
                                            Reg = new TRegistry();
                                            try
                                            {
                                                // determine root key
                                                switch (SysUtils.StrToInt(ReadOffset(Derefs, References[i - 1], 1)))
                                                {
                                                    case 0: // HKEY_CLASSES_ROOT
                                                        Reg.RootKey = 0x80000000;
                                                        break;
                                                    case 1: // HKEY_CURRENT_USER
                                                        Reg.RootKey = 0x80000001;
                                                        break;
                                                    case 2: // HKEY_LOCAL_MACHINE
                                                        Reg.RootKey = 0x80000002;
                                                        break;
                                                    case 3: // HKEY_USERS
                                                        Reg.RootKey = 0x80000003;
                                                        break;
                                                    case 4: // HKEY_CURRENT_CONFIG
                                                        Reg.RootKey = 0x80000005;
                                                        break;
                                                }
                                                Reg.Access = 0x0002001F; // KEY_READ | KEY_WRITE
                                                if (StrToBool(ReadOffset(Derefs, References[i - 1], 4)))
                                                {
                                                    Reg.DeleteKey(ElimDoubles(ReadOffset(Derefs, References[i - 1], 2)));
                                                }
                                                else if (Reg.OpenKey(ElimDoubles(ReadOffset(Derefs, References[i - 1], 2)), false))
                                                {
                                                    Reg.DeleteValue(ElimDoubles(ReadOffset(Derefs, References[i - 1], 3)));
                                                    Reg.CloseKey();
                                                }
                                            }
                                            catch (Exception)
                                            {
                                            }
                                            // Errors from the root index conversion or from the
                                            // delete are swallowed, so this command never stops
                                            // the run.
                                            Reg.Free();
                                        }
                                        // Is MSI Setup Installed and Delete Registry are plain if
                                        // statements. A line of either type also passes through
                                        // the chain that follows without matching anything and
                                        // reaches the general command branch at its end.
                                        if (System.WStrCmp(Types[i - 1], "Is MSI Setup Installed") == 0)
                                        {
                                            Key = ReadOffset(Derefs, References[i - 1], 2);
                                            if (!IsVarDefined(Key))
                                            {
                                                Variables.Add(((Key != null) ? Key.ToUpper() : ""));
                                                Variables.Add("");
                                            }
                                            // The variable named by parameter 2 becomes TRUE only
                                            // when the product code in parameter 1 is in state 5.
                                            SetVariable(Key, BoolToStr(uDlgAPIIntfOp.Units.uDlgAPIIntfOp.QueryProductState(ElimDoubles(ReadOffset(Derefs, References[i - 1], 1))) == 5));
                                        }
                                        // Write Registry does not write to the registry here. It
                                        // marks the line as reached and records its substituted
                                        // values for the helper.
                                        if (System.WStrCmp(Types[i - 1], "Write Registry") == 0)
                                        {
                                            // Lines marks which script lines were reached. It is
                                            // handed to the MSI helper in Apply Changes so only
                                            // executed commands take effect.
                                            Lines[i - 1] = "TRUE";
                                            // Parameters 3, 4 and 5 become slots 1, 2 and 3. Each
                                            // is substituted and passed through ElimDoubles before
                                            // both the MSI property cache and ParameterCache
                                            // receive it.
                                            Buffer = SubstituteVariables(ReadOffset(Derefs, References[i - 1], 3));
                                            // Parameters are named PARAMETER<line>_<slot>. For
                                            // example, the second value of line 12 becomes
                                            // PARAMETER12_2. The same name and value pair is also
                                            // kept in ParameterCache, which is saved as the .par
                                            // file on success.
                                            CacheSetMSIPropertyEx("PARAMETER" + Convert.ToString(i) + "_" + "1", ElimDoubles(Buffer));
                                            frame.ParameterCache.Add("PARAMETER" + Convert.ToString(i) + "_" + "1");
                                            frame.ParameterCache.Add(ElimDoubles(Buffer));
                                            Buffer = SubstituteVariables(ReadOffset(Derefs, References[i - 1], 4));
                                            CacheSetMSIPropertyEx("PARAMETER" + Convert.ToString(i) + "_" + "2", ElimDoubles(Buffer));
                                            frame.ParameterCache.Add("PARAMETER" + Convert.ToString(i) + "_" + "2");
                                            frame.ParameterCache.Add(ElimDoubles(Buffer));
                                            Buffer = SubstituteVariables(ReadOffset(Derefs, References[i - 1], 5));
                                            CacheSetMSIPropertyEx("PARAMETER" + Convert.ToString(i) + "_" + "3", ElimDoubles(Buffer));
                                            frame.ParameterCache.Add("PARAMETER" + Convert.ToString(i) + "_" + "3");
                                            frame.ParameterCache.Add(ElimDoubles(Buffer));
                                        }
                                        else if (System.WStrCmp(Types[i - 1], "Terminate Program") == 0)
                                        {
                                            // AppKill is repeated 10 times with the same
                                            // arguments.
                                            for (RetVal = 1; RetVal <= 10; RetVal++)
                                            {
                                                // Parameter 2 is passed first and parameter 1
                                                // second, on every one of the repeated calls.
                                                AppKill(ElimDoubles(ReadOffset(Derefs, References[i - 1], 2)), ElimDoubles(ReadOffset(Derefs, References[i - 1], 1)), true);
                                            }
                                        }
                                        else if (System.WStrCmp(Types[i - 1], "Create Folder") == 0)
                                        {
                                            //
                                            // *File Commands*
                                            //
                                            Lines[i - 1] = "TRUE";
                                            // Create Folder records only parameter 1, as slot 1,
                                            // and the folder itself is not created here.
                                            Buffer = SubstituteVariables(ReadOffset(Derefs, References[i - 1], 1));
                                            CacheSetMSIPropertyEx("PARAMETER" + Convert.ToString(i) + "_" + "1", ElimDoubles(Buffer));
                                            frame.ParameterCache.Add("PARAMETER" + Convert.ToString(i) + "_" + "1");
                                            frame.ParameterCache.Add(ElimDoubles(Buffer));
                                        }
                                        else if (System.WStrCmp(Types[i - 1], "Create Shortcut") == 0)
                                        {
                                            Lines[i - 1] = "TRUE";
                                            // Create Shortcut records parameters 3, 1, 5 and 6 as
                                            // slots 1 to 4, in that order.
                                            Buffer = SubstituteVariables(ReadOffset(Derefs, References[i - 1], 3));
                                            CacheSetMSIPropertyEx("PARAMETER" + Convert.ToString(i) + "_" + "1", ElimDoubles(Buffer));
                                            frame.ParameterCache.Add("PARAMETER" + Convert.ToString(i) + "_" + "1");
                                            frame.ParameterCache.Add(ElimDoubles(Buffer));
                                            Buffer = SubstituteVariables(ReadOffset(Derefs, References[i - 1], 1));
                                            CacheSetMSIPropertyEx("PARAMETER" + Convert.ToString(i) + "_" + "2", ElimDoubles(Buffer));
                                            frame.ParameterCache.Add("PARAMETER" + Convert.ToString(i) + "_" + "2");
                                            frame.ParameterCache.Add(ElimDoubles(Buffer));
                                            Buffer = SubstituteVariables(ReadOffset(Derefs, References[i - 1], 5));
                                            CacheSetMSIPropertyEx("PARAMETER" + Convert.ToString(i) + "_" + "3", ElimDoubles(Buffer));
                                            frame.ParameterCache.Add("PARAMETER" + Convert.ToString(i) + "_" + "3");
                                            frame.ParameterCache.Add(ElimDoubles(Buffer));
                                            Buffer = SubstituteVariables(ReadOffset(Derefs, References[i - 1], 6));
                                            CacheSetMSIPropertyEx("PARAMETER" + Convert.ToString(i) + "_" + "4", ElimDoubles(Buffer));
                                            frame.ParameterCache.Add("PARAMETER" + Convert.ToString(i) + "_" + "4");
                                            frame.ParameterCache.Add(ElimDoubles(Buffer));
                                        }
                                        else if (System.WStrCmp(Types[i - 1], "Copy/Move Local Files") == 0)
                                        {
                                            Lines[i - 1] = "TRUE";
                                            // Copy/Move Local Files records parameter 1 as slot 1
                                            // and parameter 3 as slot 2. Each value is substituted
                                            // twice, once for the property cache and once for
                                            // ParameterCache.
                                            CacheSetMSIPropertyEx("PARAMETER" + Convert.ToString(i) + "_" + "1", ElimDoubles(SubstituteVariables(ReadOffset(Derefs, References[i - 1], 1))));
                                            frame.ParameterCache.Add("PARAMETER" + Convert.ToString(i) + "_" + "1");
                                            frame.ParameterCache.Add(ElimDoubles(SubstituteVariables(ReadOffset(Derefs, References[i - 1], 1))));
                                            CacheSetMSIPropertyEx("PARAMETER" + Convert.ToString(i) + "_" + "2", ElimDoubles(SubstituteVariables(ReadOffset(Derefs, References[i - 1], 3))));
                                            frame.ParameterCache.Add("PARAMETER" + Convert.ToString(i) + "_" + "2");
                                            frame.ParameterCache.Add(ElimDoubles(SubstituteVariables(ReadOffset(Derefs, References[i - 1], 3))));
                                        }
                                        else if (System.WStrCmp(Types[i - 1], "Delete Files") == 0)
                                        {
                                            Lines[i - 1] = "TRUE";
                                            // Delete Files records only parameter 1, as slot 1.
                                            CacheSetMSIPropertyEx("PARAMETER" + Convert.ToString(i) + "_" + "1", ElimDoubles(SubstituteVariables(ReadOffset(Derefs, References[i - 1], 1))));
                                            frame.ParameterCache.Add("PARAMETER" + Convert.ToString(i) + "_" + "1");
                                            frame.ParameterCache.Add(ElimDoubles(SubstituteVariables(ReadOffset(Derefs, References[i - 1], 1))));
                                        }
                                        else if (System.WStrCmp(Types[i - 1], "Edit INI File") == 0)
                                        {
                                            Lines[i - 1] = "TRUE";
                                            // Edit INI File records parameters 1, 4, 5 and 6 as
                                            // slots 1 to 4.
                                            CacheSetMSIPropertyEx("PARAMETER" + Convert.ToString(i) + "_" + "1", ElimDoubles(SubstituteVariables(ReadOffset(Derefs, References[i - 1], 1))));
                                            frame.ParameterCache.Add("PARAMETER" + Convert.ToString(i) + "_" + "1");
                                            frame.ParameterCache.Add(ElimDoubles(SubstituteVariables(ReadOffset(Derefs, References[i - 1], 1))));
                                            CacheSetMSIPropertyEx("PARAMETER" + Convert.ToString(i) + "_" + "2", ElimDoubles(SubstituteVariables(ReadOffset(Derefs, References[i - 1], 4))));
                                            frame.ParameterCache.Add("PARAMETER" + Convert.ToString(i) + "_" + "2");
                                            frame.ParameterCache.Add(ElimDoubles(SubstituteVariables(ReadOffset(Derefs, References[i - 1], 4))));
                                            CacheSetMSIPropertyEx("PARAMETER" + Convert.ToString(i) + "_" + "3", ElimDoubles(SubstituteVariables(ReadOffset(Derefs, References[i - 1], 5))));
                                            frame.ParameterCache.Add("PARAMETER" + Convert.ToString(i) + "_" + "3");
                                            frame.ParameterCache.Add(ElimDoubles(SubstituteVariables(ReadOffset(Derefs, References[i - 1], 5))));
                                            CacheSetMSIPropertyEx("PARAMETER" + Convert.ToString(i) + "_" + "4", ElimDoubles(SubstituteVariables(ReadOffset(Derefs, References[i - 1], 6))));
                                            frame.ParameterCache.Add("PARAMETER" + Convert.ToString(i) + "_" + "4");
                                            frame.ParameterCache.Add(ElimDoubles(SubstituteVariables(ReadOffset(Derefs, References[i - 1], 6))));
                                        }
                                        else if (System.WStrCmp(Types[i - 1], "Install Files") == 0)
                                        {
                                            Lines[i - 1] = "TRUE";
                                            //
                                            // *Install Commands*
                                            //
                                            if (MediaLayout == 2 && System.WStrCmp(Webs[i - 1], "") != 0) // Serverside web
                                            {
                                                // For web media, GrabMedia runs before anything is
                                                // recorded. A failure shows its message and leaves
                                                // the main loop, so this line's parameter is never
                                                // cached.
                                                try
                                                {
                                                    GrabMedia(Webs[i - 1], sysFilePath, tempPath, ref userInput, ref userPass, ref serverFile, ref serverPath, ref serverIgnorePath);
                                                }
                                                catch (Exception ex)
                                                {
                                                    Windows.MessageBox((uint)PrimaryWindowHandle, ex.Message, "SyteTor", 16);
                                                    break;
                                                }
                                            }
                                            // Parameter 3 becomes slot 1 of Install Files.
                                            Buffer = SubstituteVariables(ReadOffset(Derefs, References[i - 1], 3));
                                            CacheSetMSIPropertyEx("PARAMETER" + Convert.ToString(i) + "_" + "1", ElimDoubles(Buffer));
                                            frame.ParameterCache.Add("PARAMETER" + Convert.ToString(i) + "_" + "1");
                                            frame.ParameterCache.Add(ElimDoubles(Buffer));
                                        }
                                        else if (System.WStrCmp(Types[i - 1], "Control Service") == 0)
                                        {
                                            //
                                            // *Control Service*
                                            //
                                            Lines[i - 1] = "TRUE";
                                            // Control Service records parameters 1 and 2 as slots
                                            // 1 and 2.
                                            Buffer = SubstituteVariables(ReadOffset(Derefs, References[i - 1], 1));
                                            CacheSetMSIPropertyEx("PARAMETER" + Convert.ToString(i) + "_" + "1", ElimDoubles(Buffer));
                                            frame.ParameterCache.Add("PARAMETER" + Convert.ToString(i) + "_" + "1");
                                            frame.ParameterCache.Add(ElimDoubles(Buffer));
                                            Buffer = SubstituteVariables(ReadOffset(Derefs, References[i - 1], 2));
                                            CacheSetMSIPropertyEx("PARAMETER" + Convert.ToString(i) + "_" + "2", ElimDoubles(Buffer));
                                            frame.ParameterCache.Add("PARAMETER" + Convert.ToString(i) + "_" + "2");
                                            frame.ParameterCache.Add(ElimDoubles(Buffer));
                                        }
                                        else if (System.WStrCmp(Types[i - 1], "Create ODBC DSN") == 0)
                                        {
                                            // Create ODBC DSN only marks its line as reached and
                                            // records no parameters.
                                            Lines[i - 1] = "TRUE";
                                        }
                                        else if (System.WStrCmp(Types[i - 1], "Install ODBC Driver") == 0)
                                        {
                                            Lines[i - 1] = "TRUE";
                                            //
                                            // *Install ODBC*
                                            //
                                            if (MediaLayout == 2 && System.WStrCmp(Webs[i - 1], "") != 0) // Serverside web
                                            {
                                                try
                                                {
                                                    GrabMedia(Webs[i - 1], sysFilePath, tempPath, ref userInput, ref userPass, ref serverFile, ref serverPath, ref serverIgnorePath);
                                                }
                                                catch (Exception ex)
                                                {
                                                    Windows.MessageBox((uint)PrimaryWindowHandle, ex.Message, "SyteTor", 16);
                                                    break;
                                                }
                                            }
                                            // Install ODBC Driver records parameter 4 as slot 1,
                                            // after any web media has been fetched.
                                            Buffer = SubstituteVariables(ReadOffset(Derefs, References[i - 1], 4));
                                            CacheSetMSIPropertyEx("PARAMETER" + Convert.ToString(i) + "_" + "1", ElimDoubles(Buffer));
                                            frame.ParameterCache.Add("PARAMETER" + Convert.ToString(i) + "_" + "1");
                                            frame.ParameterCache.Add(ElimDoubles(Buffer));
                                        }
                                        else if (System.WStrCmp(Types[i - 1], "Install Service") == 0)
                                        {
                                            Lines[i - 1] = "TRUE";
                                            //
                                            // *Install Service*
                                            //
                                            if (MediaLayout == 2 && System.WStrCmp(Webs[i - 1], "") != 0) // Serverside web
                                            {
                                                try
                                                {
                                                    GrabMedia(Webs[i - 1], sysFilePath, tempPath, ref userInput, ref userPass, ref serverFile, ref serverPath, ref serverIgnorePath);
                                                }
                                                catch (Exception ex)
                                                {
                                                    Windows.MessageBox((uint)PrimaryWindowHandle, ex.Message, "SyteTor", 16);
                                                    break;
                                                }
                                            }
                                            // Install Service records parameters 2, 4, 5, 9, 10,
                                            // 15, 14, 13 and 6 as slots 1 to 9, in that order. For
                                            // example, parameter 15 becomes PARAMETERi_6.
                                            Buffer = SubstituteVariables(ReadOffset(Derefs, References[i - 1], 2));
                                            CacheSetMSIPropertyEx("PARAMETER" + Convert.ToString(i) + "_" + "1", ElimDoubles(Buffer));
                                            frame.ParameterCache.Add("PARAMETER" + Convert.ToString(i) + "_" + "1");
                                            frame.ParameterCache.Add(ElimDoubles(Buffer));
                                            Buffer = SubstituteVariables(ReadOffset(Derefs, References[i - 1], 4));
                                            CacheSetMSIPropertyEx("PARAMETER" + Convert.ToString(i) + "_" + "2", ElimDoubles(Buffer));
                                            frame.ParameterCache.Add("PARAMETER" + Convert.ToString(i) + "_" + "2");
                                            frame.ParameterCache.Add(ElimDoubles(Buffer));
                                            Buffer = SubstituteVariables(ReadOffset(Derefs, References[i - 1], 5));
                                            CacheSetMSIPropertyEx("PARAMETER" + Convert.ToString(i) + "_" + "3", ElimDoubles(Buffer));
                                            frame.ParameterCache.Add("PARAMETER" + Convert.ToString(i) + "_" + "3");
                                            frame.ParameterCache.Add(ElimDoubles(Buffer));
                                            Buffer = SubstituteVariables(ReadOffset(Derefs, References[i - 1], 9));
                                            CacheSetMSIPropertyEx("PARAMETER" + Convert.ToString(i) + "_" + "4", ElimDoubles(Buffer));
                                            frame.ParameterCache.Add("PARAMETER" + Convert.ToString(i) + "_" + "4");
                                            frame.ParameterCache.Add(ElimDoubles(Buffer));
                                            Buffer = SubstituteVariables(ReadOffset(Derefs, References[i - 1], 10));
                                            CacheSetMSIPropertyEx("PARAMETER" + Convert.ToString(i) + "_" + "5", ElimDoubles(Buffer));
                                            frame.ParameterCache.Add("PARAMETER" + Convert.ToString(i) + "_" + "5");
                                            frame.ParameterCache.Add(ElimDoubles(Buffer));
                                            Buffer = SubstituteVariables(ReadOffset(Derefs, References[i - 1], 15));
                                            CacheSetMSIPropertyEx("PARAMETER" + Convert.ToString(i) + "_" + "6", ElimDoubles(Buffer));
                                            frame.ParameterCache.Add("PARAMETER" + Convert.ToString(i) + "_" + "6");
                                            frame.ParameterCache.Add(ElimDoubles(Buffer));
                                            Buffer = SubstituteVariables(ReadOffset(Derefs, References[i - 1], 14));
                                            CacheSetMSIPropertyEx("PARAMETER" + Convert.ToString(i) + "_" + "7", ElimDoubles(Buffer));
                                            frame.ParameterCache.Add("PARAMETER" + Convert.ToString(i) + "_" + "7");
                                            frame.ParameterCache.Add(ElimDoubles(Buffer));
                                            Buffer = SubstituteVariables(ReadOffset(Derefs, References[i - 1], 13));
                                            CacheSetMSIPropertyEx("PARAMETER" + Convert.ToString(i) + "_" + "8", ElimDoubles(Buffer));
                                            frame.ParameterCache.Add("PARAMETER" + Convert.ToString(i) + "_" + "8");
                                            frame.ParameterCache.Add(ElimDoubles(Buffer));
                                            Buffer = SubstituteVariables(ReadOffset(Derefs, References[i - 1], 6));
                                            CacheSetMSIPropertyEx("PARAMETER" + Convert.ToString(i) + "_" + "9", ElimDoubles(Buffer));
                                            frame.ParameterCache.Add("PARAMETER" + Convert.ToString(i) + "_" + "9");
                                            frame.ParameterCache.Add(ElimDoubles(Buffer));
                                        }
                                        else if (System.WStrCmp(Types[i - 1], "Apply Changes") == 0)
                                        {
                                            //
                                            // *Apply Changes*
                                            //
                                            if (!SysUtils.FileExists(CachedDataDir + ProductGUID) && StrToBool(GetVariable("MAINTENANCE")) && MediaLayout != 2 && StrToBool(ReadOffset(Derefs, References[i - 1], 3))) // Serverside web
                                            {
                                                // Media is asked for only in maintenance mode, for
                                                // non-web layouts, when uninstall support is on and
                                                // the product-code file is not in the current data
                                                // folder.
                                                a = false;
                                                do
                                                {
                                                    // In silent mode no folder is asked for, so the loop
                                                    // makes one check with the current Buffer and then
                                                    // ends.
                                                    if (SilentInstall)
                                                    {
                                                        a = true;
                                                    }
                                                    else
                                                    {
                                                        a = !FileCtrl.SelectDirectory(msg16, "", ref Buffer, (TSelectDirExtOpts)(1 << (int)TSelectDirExtOpt.sdNewUI), null);
                                                    }
                                                    // Both the chosen folder and its data subfolder are
                                                    // accepted as the media location.
                                                    Found = SysUtils.FileExists(AssertDir(Buffer) + ProductGUID) || SysUtils.FileExists(AssertDir(Buffer) + "data\\" + ProductGUID);
                                                }
                                                while (!(a || Found));
                                                // The data folder becomes the chosen folder itself
                                                // when the product-code file is directly in it, or
                                                // its data subfolder otherwise. For E:\ with the
                                                // file only in E:\data\, the data folder becomes
                                                // E:\data\.
                                                if (Found)
                                                {
                                                    if (SysUtils.FileExists(AssertDir(Buffer) + ProductGUID))
                                                    {
                                                        CachedDataDir = AssertDir(Buffer);
                                                    }
                                                    else
                                                    {
                                                        CachedDataDir = AssertDir(Buffer) + "data\\";
                                                    }
                                                }
                                                else if (a)
                                                {
                                                    SetVariable("LASTERROR", msg17);
                                                    // A cancelled media search writes CANCEL to the
                                                    // optional result variable and skips the rest of
                                                    // Apply Changes for this line.
                                                    if (System.WStrCmp(ReadOffset(Derefs, References[i - 1], 2), "") == 0)
                                                    {
                                                        continue;
                                                    }
                                                    // The result variable's name may come indirectly
                                                    // from a string variable. The literal parameter is
                                                    // used when that lookup yields an empty string.
                                                    Buffer = GetStringVar(ReadOffset(Derefs, References[i - 1], 2));
                                                    if (System.WStrCmp(Buffer, "") == 0)
                                                    {
                                                        Buffer = ReadOffset(Derefs, References[i - 1], 2);
                                                    }
                                                    SetVariable(Buffer, "CANCEL");
                                                    continue;
                                                }
                                            }
                                            // Serverside web
                                            if (MediaLayout == 2)
                                            {
                                                // For web media, the OFFLINE folder is passed to
                                                // GrabMedia before the helper runs. A failure shows
                                                // the message and leaves the main loop.
                                                try
                                                {
                                                    GrabMedia("OFFLINE\\", sysFilePath, tempPath, ref userInput, ref userPass, ref serverFile, ref serverPath, ref serverIgnorePath);
                                                }
                                                catch (Exception ex)
                                                {
                                                    Windows.MessageBox((uint)PrimaryWindowHandle, ex.Message, "SyteTor", 16);
                                                    break;
                                                }
                                            }
                                            // flush cached data to file
                                            uDlgAPIIntfOp.Units.uDlgAPIIntfOp.FlushMSICache(MSIFile);
                                            // The line order of miamsi.txt is the interface to
                                            // miamsi.exe. Do not reorder, add or remove lines
                                            // without changing the helper to match. The "$EOLN$"
                                            // line separates the variable list from the
                                            // line-execution flags.
                                            System.AssignFile(ref fs, EXEDIR + "interop\\miamsi.txt");
                                            // Rewrite creates or truncates the request file in the
                                            // tool's interop folder, so each Apply Changes starts
                                            // from an empty file.
                                            System.Rewrite(fs);
                                            fs.WriteWideString(RootFolder, 0).WriteLn();
                                            fs.WriteWideString(MSIFile, 0).WriteLn();
                                            // The third line is the resource path of the dialog
                                            // named by parameter 1.
                                            fs.WriteWideString(GetDialogResourcePath(ReadOffset(Derefs, References[i - 1], 1)), 0).WriteLn();
                                            fs.WriteWideString(Variables.CommaText, 0).WriteLn();
                                            fs.WriteWideString("$EOLN$", 0).WriteLn();
                                            // Lines carries TRUE for every recording command that
                                            // was reached, as marked by the command branches
                                            // above.
                                            fs.WriteWideString(Lines.CommaText, 0).WriteLn();
                                            fs.WriteWideString(Components.CommaText, 0).WriteLn();
                                            fs.WriteWideString(Selections.CommaText, 0).WriteLn();
                                            fs.WriteWideString(ProductGUID, 0).WriteLn();
                                            // Parameter 3 is the uninstall-support flag, written
                                            // as the script text gives it.
                                            fs.WriteWideString(ReadOffset(Derefs, References[i - 1], 3), 0).WriteLn();
                                            // ShowingDesign is the resource of the modeless dialog
                                            // showing at this moment. Hide Dialog clears it.
                                            fs.WriteWideString(ShowingDesign, 0).WriteLn();
                                            // CachedDataDir may already have been moved by a media
                                            // prompt earlier in the run, so the helper receives
                                            // the current folder.
                                            fs.WriteWideString(CachedDataDir, 0).WriteLn();
                                            fs.WriteWideString(frame.ParameterCacheRelay.CommaText, 0).WriteLn();
                                            System.CloseFile(fs);
                                            // miamsi.exe is only launched when the dialog helper
                                            // has not been cancelled. A cancel counts as result 0
                                            // (CANCEL) with no error text.
                                            if (uDlgAPIIntfOp.Units.uDlgAPIIntfOp.IsCancelled() != -1)
                                            {
                                                // The request path is quoted so folders with spaces
                                                // reach the helper as one argument. The call waits
                                                // for the helper to exit before the reply is read.
                                                LaunchAppAndWait(EXEDIR + "interop\\miamsi.exe", "\"" + EXEDIR + "interop\\miamsi.txt\"", true, true);
                                                try
                                                {
                                                    // fs still points at miamsi.txt, so the helper's
                                                    // reply is read from the same file. The reply is a
                                                    // result code on the first line and an error message
                                                    // on the second. An unreadable reply counts as a
                                                    // failure (-1) and shows msg18.
                                                    System.Reset(fs);
                                                    // The reply is read from the start of the same file
                                                    // the request was written to. A reply without an
                                                    // integer first line throws, which the catch below
                                                    // turns into -1.
                                                    RetVal = fs.ReadInteger();
                                                    fs.ReadLn(); // advance to the next line
                                                    Buffer = fs.ReadWideString();
                                                    fs.ReadLn(); // advance to the next line
                                                    System.CloseFile(fs);
                                                }
                                                catch (Exception)
                                                {
                                                    // The trailing spaces keep the message non-empty, so
                                                    // it is always shown and stored in LASTERROR.
                                                    Buffer = msg18 + "    ";
                                                    try
                                                    {
                                                        System.CloseFile(fs);
                                                    }
                                                    catch (Exception)
                                                    {
                                                    }
                                                    RetVal = -1;
                                                }
                                            }
                                            else
                                            {
                                                // A cancel in the dialog helper skips the helper
                                                // run. RetVal and Buffer are set as if it had
                                                // reported a cancel.
                                                RetVal = 0;
                                                Buffer = "";
                                            }
                                            if (System.WStrCmp(Buffer, "") != 0)
                                            {
                                                SetVariable("LASTERROR", Buffer);
                                                // The error box uses the information icon, 64, and
                                                // is shown whether or not SilentInstall is set.
                                                Forms.Application.MessageBox("The following error occured while applying changes to system:\r" + Buffer + "\r\r" + "Please review your installation commands.", "Windows Installer Error Notification", 64);
                                            }
                                            if (System.WStrCmp(ReadOffset(Derefs, References[i - 1], 2), "") != 0)
                                            {
                                                // The name here is parameter 2 taken literally,
                                                // without the indirect lookup used on the
                                                // cancelled-media path.
                                                Buffer = ReadOffset(Derefs, References[i - 1], 2);
                                                if (!IsVarDefined(Buffer))
                                                {
                                                    Variables.Add(((Buffer != null) ? Buffer.ToUpper() : ""));
                                                    Variables.Add("");
                                                }
                                                // The result codes map as follows: -1 is ERROR, 0 is
                                                // CANCEL, 1 is COMPLETE and 2 is REBOOT. Only REBOOT
                                                // also sets REBOOTCOMPUTER.
                                                switch (RetVal)
                                                {
                                                    case -1: // failure
                                                        Value = "ERROR";
                                                        break;
                                                    case 0: // cancel
                                                        Value = "CANCEL";
                                                        break;
                                                    case 1: // success
                                                        Value = "COMPLETE";
                                                        break;
                                                    case 2: // reboot
                                                        Value = "REBOOT";
                                                        SetVariable("REBOOTCOMPUTER", "TRUE");
                                                        break;
                                                }
                                                // A result code outside -1 to 2 stores whatever
                                                // Value held from earlier code.
                                                SetVariable(Buffer, Value);
                                            }
                                            // finish transaction
                                            if (RetVal == 1 || RetVal == 2)
                                            {
                                                // Create MIA source directory
                                                uMIASysInfo.Units.uMIASysInfo.GetSpecialFolder(43, ref Buffer);
                                                // RootDir keeps the special folder itself, because
                                                // ident.cache is written one level above the
                                                // revision folder.
                                                RootDir = Buffer;
                                                Buffer = Buffer + "ZalnoZa\\Installation Information\\" + ProductGUID + "\\" + RevisionGUID + "\\";
                                                // Value is the MSI path without its extension. For
                                                // C:\Proj\setup.msi it is C:\Proj\setup, and the
                                                // copies below are named setup.exe, setup.msi and
                                                // setup.res.
                                                Value = AssertDir(SysUtils.ExtractFilePath(MSIFile)) + ExtractFileNameOnly(MSIFile);
                                                // The third parameter of Apply Changes controls
                                                // uninstall support. When it is true, the setup
                                                // files are copied into the per-revision information
                                                // folder, which is also where UninstallString
                                                // points. When it is false, that folder and the
                                                // uninstall key are removed.
                                                if (StrToBool(ReadOffset(Derefs, References[i - 1], 3)))
                                                {
                                                    // ident cache
                                                    SysUtils.ForceDirectories(Buffer);
                                                    // ident.cache sits in the product folder above the
                                                    // revision folders and records which revision folder
                                                    // is current.
                                                    System.AssignFile(ref fs, RootDir + "ZalnoZa\\Installation Information\\" + ProductGUID + "\\" + "ident.cache");
                                                    // ident.cache is rewritten on each successful run
                                                    // and holds one line: the full path of this
                                                    // revision's folder.
                                                    System.Rewrite(fs);
                                                    fs.WriteWideString(RootDir + "ZalnoZa\\Installation Information\\" + ProductGUID + "\\" + RevisionGUID + "\\", 0).WriteLn();
                                                    System.CloseFile(fs);
                                                    // Attributes are reset to normal first so CopyFile
                                                    // can overwrite a read-only copy left by an earlier
                                                    // run.
                                                    Windows.SetFileAttributes(Buffer + SysUtils.ExtractFileName(Value) + ".exe", Windows.FILE_ATTRIBUTE_NORMAL);
                                                    // CopyFile is told to overwrite existing files. The
                                                    // bitmap comes from the MSI's folder and the interop
                                                    // library from the tool's interop folder.
                                                    Windows.CopyFile(Value + ".exe", Buffer + SysUtils.ExtractFileName(Value) + ".exe", false);
                                                    Windows.SetFileAttributes(Buffer + SysUtils.ExtractFileName(Value) + ".msi", Windows.FILE_ATTRIBUTE_NORMAL);
                                                    Windows.CopyFile(Value + ".msi", Buffer + SysUtils.ExtractFileName(Value) + ".msi", false);
                                                    Windows.SetFileAttributes(Buffer + SysUtils.ExtractFileName(Value) + ".res", Windows.FILE_ATTRIBUTE_NORMAL);
                                                    Windows.CopyFile(Value + ".res", Buffer + SysUtils.ExtractFileName(Value) + ".res", false);
                                                    Windows.SetFileAttributes(Buffer + "setup.bmp", Windows.FILE_ATTRIBUTE_NORMAL);
                                                    Windows.CopyFile(AssertDir(SysUtils.ExtractFilePath(Value)) + "setup.bmp", Buffer + "setup.bmp", false);
                                                    Windows.SetFileAttributes(Buffer + "mia.dll", Windows.FILE_ATTRIBUTE_NORMAL);
                                                    Windows.CopyFile(EXEDIR + "interop\\mia.dll", Buffer + "mia.dll", false);
                                                    // then save the result data for command duplication check
                                                    SaveComponents(Buffer + SysUtils.ExtractFileName(Value) + ".dat");
                                                    // save install loader cache
                                                    frame.ParameterCache.SaveToFile(Buffer + SysUtils.ExtractFileName(Value) + ".par");
                                                }
                                                else
                                                {
                                                    // remove source files
                                                    WipeFolder(Buffer, true);
                                                    // WipeFolder empties the revision folder before
                                                    // RemoveDirectory, which can only remove an empty
                                                    // folder.
                                                    Windows.RemoveDirectory(Buffer);
                                                    // A folder that could not be removed now, usually
                                                    // because a file in it is in use, is left to
                                                    // MarkFileForDeletion.
                                                    if (SysUtils.DirectoryExists(Buffer))
                                                    {
                                                        // Only the executable, the interop library and the
                                                        // folder are marked. The .msi, .res, .dat and .par
                                                        // copies are not marked.
                                                        MarkFileForDeletion(Buffer + SysUtils.ExtractFileName(Value) + ".exe");
                                                        MarkFileForDeletion(Buffer + "mia.dll");
                                                        MarkFileForDeletion(Buffer);
                                                    }
                                                }
                                                // The uninstall root follows ALLUSERS as it stands
                                                // after the script has run, not its startup value.
                                                if (StrToBool(GetVariable("ALLUSERS")))
                                                {
                                                    uninstallRoot = 0x80000002/*HKEY_LOCAL_MACHINE*/;
                                                }
                                                else
                                                {
                                                    uninstallRoot = 0x80000001/*HKEY_CURRENT_USER*/;
                                                }
                                                // Win32Platform 1 is the Windows 9x family, which
                                                // has no per-user uninstall list. The entry there
                                                // always goes under HKEY_LOCAL_MACHINE.
                                                if (SysUtils.Win32Platform == 1)
                                                {
                                                    uninstallRoot = 0x80000002/*HKEY_LOCAL_MACHINE*/;
                                                }
                                                if (StrToBool(ReadOffset(Derefs, References[i - 1], 3)))
                                                {
                                                    // create uninstall
                                                    Reg = new TRegistry();
                                                    Reg.RootKey = uninstallRoot;
                                                    Reg.Access = 0x00020006; // KEY_WRITE
                                                    // OpenKey is told to create the key, which is named
                                                    // after the current TITLE variable. A TITLE changed
                                                    // by the script therefore changes the key name.
                                                    Reg.OpenKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\" + GetVariable("TITLE"), true);
                                                    Reg.WriteString("DisplayName", GetVariable("TITLE"));
                                                    // For a revision folder R and setup base name setup,
                                                    // UninstallString is "Rsetup.exe" REMOVE=TRUE
                                                    // MODIFY=FALSE, with the quotes included, while
                                                    // ModifyPath is the same path with no quotes or
                                                    // arguments.
                                                    Reg.WriteString("UninstallString", "\"" + Buffer + SysUtils.ExtractFileName(Value) + ".exe\" REMOVE=TRUE MODIFY=FALSE");
                                                    Reg.WriteString("ModifyPath", Buffer + SysUtils.ExtractFileName(Value) + ".exe");
                                                    Reg.WriteString("Publisher", carPublisher);
                                                    Reg.WriteString("Contact", carContact);
                                                    Reg.WriteString("HelpLink", carHelp);
                                                    Reg.WriteString("URLUpdateInfo", carUpdates);
                                                    Reg.WriteString("Comments", carComments);
                                                    Reg.CloseKey();
                                                    Reg.Free();
                                                }
                                                else
                                                {
                                                    // remove entry
                                                    Reg = new TRegistry();
                                                    // When uninstall support is off, the entry is
                                                    // deleted under both roots whatever ALLUSERS says,
                                                    // so an entry left by an earlier run with a
                                                    // different setting is also removed.
                                                    Reg.RootKey = 0x80000002/*HKEY_LOCAL_MACHINE*/;
                                                    Reg.DeleteKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\" + GetVariable("TITLE"));
                                                    Reg.RootKey = 0x80000001/*HKEY_CURRENT_USER*/;
                                                    Reg.DeleteKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\" + GetVariable("TITLE"));
                                                    Reg.Free();
                                                }
                                            }
                                        }
                                        else if (System.WStrCmp(Types[i - 1], "Comment") != 0 && System.WStrCmp(Types[i - 1], "Ignore") != 0)
                                        {
                                            // Set Variable creates the variable if needed, stores
                                            // the substituted value of parameter 2 and, for LOGGED
                                            // and SILENT, updates the runner's own state.
                                            if (System.WStrCmp(Types[i - 1], "Set Variable") == 0)
                                            {
                                                //
                                                // *Variable Commands*
                                                //
                                                Key = GetStringVar(ReadOffset(Derefs, References[i - 1], 1));
                                                // The name is taken indirectly from a string
                                                // variable when that gives text. Otherwise the
                                                // literal parameter is used.
                                                if (System.WStrCmp(Key, "") == 0)
                                                {
                                                    Key = ReadOffset(Derefs, References[i - 1], 1);
                                                }
                                                if (!IsVarDefined(Key))
                                                {
                                                    Variables.Add(((Key != null) ? Key.ToUpper() : ""));
                                                    Variables.Add("");
                                                }
                                                // Parameter 2 is substituted once for the variable,
                                                // and the LOGGED and SILENT updates below substitute
                                                // it again.
                                                SetVariable(Key, SubstituteVariables(ReadOffset(Derefs, References[i - 1], 2)));
                                                // Setting LOGGED or SILENT through the script also
                                                // updates the runner's own state, so a change to
                                                // SILENT takes effect on the next message box or
                                                // message pump.
                                                if (System.WStrCmp(((Key != null) ? Key.ToUpper() : ""), "LOGGED") == 0)
                                                {
                                                    LoggedInstall = SubstituteVariables(ReadOffset(Derefs, References[i - 1], 2));
                                                }
                                                if (System.WStrCmp(((Key != null) ? Key.ToUpper() : ""), "SILENT") == 0)
                                                {
                                                    SilentInstall = StrToBool(SubstituteVariables(ReadOffset(Derefs, References[i - 1], 2)));
                                                }
                                            }
                                            else
                                            {
                                                if (System.WStrCmp(Types[i - 1], "Does File/Folder Exist") == 0)
                                                {
                                                    // Parameter 1 names the result variable and
                                                    // parameter 2 the path. The path is substituted
                                                    // before it is tested.
                                                    Key = ReadOffset(Derefs, References[i - 1], 1);
                                                    // create the variable if it isnt defined
                                                    if (!IsVarDefined(Key))
                                                    {
                                                        Variables.Add(((Key != null) ? Key.ToUpper() : ""));
                                                        Variables.Add("");
                                                    }
                                                    if (StrToBool(ReadOffset(Derefs, References[i - 1], 3)))
                                                    {
                                                        // A true third parameter tests for a file, and false
                                                        // tests for a folder.
                                                        Buffer = BoolToStr(SysUtils.FileExists(ElimDoubles(SubstituteVariables(ReadOffset(Derefs, References[i - 1], 2)))));
                                                    }
                                                    else
                                                    {
                                                        Buffer = BoolToStr(SysUtils.DirectoryExists(ElimDoubles(SubstituteVariables(ReadOffset(Derefs, References[i - 1], 2)))));
                                                    }
                                                    SetVariable(Key, Buffer);
                                                }
                                                if (System.WStrCmp(Types[i - 1], "Run Program") == 0)
                                                {
                                                    // Run Program reads parameter 1 as the program, 2 as
                                                    // the hide flag, 3 as its arguments and 4 as the
                                                    // wait flag. Parameter 5 optionally names a variable
                                                    // for the exit code.
                                                    raCmd = ElimDoubles(SubstituteVariables(ReadOffset(Derefs, References[i - 1], 1)));
                                                    raHide = StrToBool(ReadOffset(Derefs, References[i - 1], 2));
                                                    raParams = ElimDoubles(SubstituteVariables(ReadOffset(Derefs, References[i - 1], 3)));
                                                    raWait = StrToBool(ReadOffset(Derefs, References[i - 1], 4));
                                                    raFinished = false;
                                                    SwapVectors(true); // B/C dialog dll is runing inside its own address space, we need to direct it's handler to the right procedure
                                                    // The program runs on a TRunApp thread reading the
                                                    // ra* fields set above. This loop waits for
                                                    // raFinished while pumping messages. raOut carries
                                                    // the exit code into the optional variable.
                                                    new TRunApp(false);
                                                    do
                                                    {
                                                        // The wait loop refreshes progress from the
                                                        // PROGRESSTEXT and PROGRESS variables on every pass,
                                                        // and only pumps messages when not silent.
                                                        uDlgAPIIntfOp.Units.uDlgAPIIntfOp.DelegateBindProgress(GetVariable("PROGRESSTEXT"), SysUtils.StrToInt(GetVariable("PROGRESS")), 100, 0);
                                                        if (!SilentInstall)
                                                        {
                                                            Forms.Application.HandleMessage();
                                                        }
                                                    }
                                                    while (!(raFinished));
                                                    SwapVectors(false);
                                                    // raOut is copied right after the wait so the exit
                                                    // code survives the later reuse of the ra fields.
                                                    RetVal = raOut;
                                                    // optional variable
                                                    Key = ReadOffset(Derefs, References[i - 1], 5);
                                                    if (System.WStrCmp(Key, "") != 0)
                                                    {
                                                        if (!IsVarDefined(Key))
                                                        {
                                                            Variables.Add(((Key != null) ? Key.ToUpper() : ""));
                                                            Variables.Add("");
                                                        }
                                                        SetVariable(Key, Convert.ToString(RetVal));
                                                    }
                                                }
                                                if (System.WStrCmp(Types[i - 1], "Convert Path") == 0)
                                                {
                                                    // Parameter 1 names a variable whose current value
                                                    // is converted in place. Parameter 2 chooses the
                                                    // short form when true and the long form when false.
                                                    Key = ReadOffset(Derefs, References[i - 1], 1);
                                                    OK = StrToBool(ReadOffset(Derefs, References[i - 1], 2));
                                                    // A path that does not exist empties the variable
                                                    // rather than keeping the unconverted text.
                                                    Buffer = ElimDoubles(GetVariable(Key));
                                                    if (SysUtils.DirectoryExists(Buffer) || SysUtils.FileExists(Buffer))
                                                    {
                                                        if (OK)
                                                        {
                                                            // The same string is both input and output, so
                                                            // Buffer is replaced by the converted path.
                                                            uMIASysInfo.Units.uMIASysInfo.GetShortPath(Buffer, ref Buffer);
                                                        }
                                                        else
                                                        {
                                                            uMIASysInfo.Units.uMIASysInfo.GetLongPath(Buffer, ref Buffer);
                                                        }
                                                        SetVariable(Key, Buffer);
                                                    }
                                                    else
                                                    {
                                                        SetVariable(Key, "");
                                                    }
                                                }
                                                if (System.WStrCmp(Types[i - 1], "Extract Path") == 0)
                                                {
                                                    // Parameter 1 names the variable that is both read
                                                    // and overwritten. Parameter 2 selects the part,
                                                    // from 0 to 5. A selector outside that range stores
                                                    // the value back unchanged.
                                                    Key = ReadOffset(Derefs, References[i - 1], 1);
                                                    Buffer = ElimDoubles(GetVariable(Key));
                                                    switch (SysUtils.StrToInt(ReadOffset(Derefs, References[i - 1], 2)))
                                                    {
                                                        case 0:
                                                            // For C:\A\B\f.txt, case 0 keeps the file name with
                                                            // its extension, f.txt.
                                                            Buffer = SysUtils.ExtractFileName(Buffer);
                                                            break;
                                                        case 1:
                                                            Buffer = ExtractFileNameOnly(Buffer);
                                                            break;
                                                        case 2:
                                                            Buffer = SysUtils.ExtractFileExt(Buffer);
                                                            // Case 2 returns the extension without its dot, so
                                                            // "a.txt" gives "txt".
                                                            if ((Buffer?.Length ?? 0) > 0 && Buffer[0] == '.')
                                                            {
                                                                System.Delete(ref Buffer, 1, 1);
                                                            }
                                                            break;
                                                        case 3:
                                                            // For C:\A\B\f.txt, case 3 gives the folder C:\A\B\
                                                            // with its trailing backslash.
                                                            Buffer = AssertDir(SysUtils.ExtractFilePath(Buffer));
                                                            break;
                                                        case 4:
                                                            // Case 4 gives the parent of the file's folder, so
                                                            // "C:\A\B\f.txt" gives "C:\A\".
                                                            Buffer = AssertDir(SysUtils.ExtractFilePath(DeAssertDir(SysUtils.ExtractFilePath(Buffer))));
                                                            break;
                                                        case 5:
                                                            // For C:\A\B\f.txt, case 5 takes the drive C: and
                                                            // converts it to directory form.
                                                            Buffer = AssertDir(SysUtils.ExtractFileDrive(Buffer));
                                                            break;
                                                    }
                                                    SetVariable(Key, Buffer);
                                                }
                                                if (System.WStrCmp(Types[i - 1], "Get INI File Settings") == 0)
                                                {
                                                    Key = ReadOffset(Derefs, References[i - 1], 1);
                                                    if (!IsVarDefined(Key))
                                                    {
                                                        Variables.Add(((Key != null) ? Key.ToUpper() : ""));
                                                        Variables.Add("");
                                                    }
                                                    // Parameter 1 names the result variable, parameter 2
                                                    // the INI file, parameter 3 the section and
                                                    // parameter 4 the key.
                                                    PathBuf = new StringBuilder(260);
                                                    // The value is read into a 260-character buffer, the
                                                    // Win32 MAX_PATH. A missing key gives an empty
                                                    // string.
                                                    Windows.GetPrivateProfileString(ElimDoubles(ReadOffset(Derefs, References[i - 1], 3)), ElimDoubles(ReadOffset(Derefs, References[i - 1], 4)), "", PathBuf, 260, ElimDoubles(ReadOffset(Derefs, References[i - 1], 2)));
                                                    Buffer = PathBuf.ToString();
                                                    TObjectHelper.Free(PathBuf);
                                                    SetVariable(Key, Buffer);
                                                }
                                                else if (System.WStrCmp(Types[i - 1], "Read Registry") == 0)
                                                {
                                                    //
                                                    // *Registry Commands*
                                                    //
                                                    Key = ReadOffset(Derefs, References[i - 1], 1);
                                                    // Parameter 1 names the result variable, parameter 2
                                                    // the root index in the same order as Delete
                                                    // Registry, parameter 3 the key path and parameter 4
                                                    // the value name.
                                                    if (!IsVarDefined(Key))
                                                    {
                                                        Variables.Add(((Key != null) ? Key.ToUpper() : ""));
                                                        Variables.Add("");
                                                    }
                                                    // determine root key
                                                    switch (SysUtils.StrToInt(ReadOffset(Derefs, References[i - 1], 2)))
                                                    {
                                                        case 0: // HKEY_CLASSES_ROOT
                                                            // A root index outside 0 to 4 leaves RetVal as the
                                                            // previous command set it, and that value is then
                                                            // used as the root.
                                                            RetVal = -2147483648;
                                                            break;
                                                        case 1: // HKEY_CURRENT_USER
                                                            RetVal = -2147483647;
                                                            break;
                                                        case 2: // HKEY_LOCAL_MACHINE
                                                            RetVal = -2147483646;
                                                            break;
                                                        case 3: // HKEY_USERS
                                                            RetVal = -2147483645;
                                                            break;
                                                        case 4: // HKEY_CURRENT_CONFIG
                                                            RetVal = -2147483643;
                                                            break;
                                                    }
                                                    // read setting
                                                    Buffer = "";
                                                    try
                                                    {
                                                        Reg = new TRegistry();
                                                        // The negative constants are the predefined registry
                                                        // roots as 32-bit values, for example -2147483647
                                                        // becomes 0x80000001. Only string and integer values
                                                        // are read. Other types leave the variable empty.
                                                        Reg.RootKey = (uint)RetVal;
                                                        // This mask is READ_CONTROL | KEY_QUERY_VALUE |
                                                        // KEY_ENUMERATE_SUB_KEYS | KEY_NOTIFY, which is
                                                        // KEY_READ.
                                                        Reg.Access = (0x00020000 | 0x00000001 | 0x00000008 | 0x00000010);
                                                        // The key is opened read-only, so this command
                                                        // cannot create the key. A key that cannot be opened
                                                        // leaves the variable empty.
                                                        if (Reg.OpenKeyReadOnly(ElimDoubles(ReadOffset(Derefs, References[i - 1], 3))))
                                                        {
                                                            if (Reg.ValueExists(ElimDoubles(ReadOffset(Derefs, References[i - 1], 4))))
                                                            {
                                                                Reg.GetDataInfo(ElimDoubles(ReadOffset(Derefs, References[i - 1], 4)), ref Info2);
                                                                // Integer data is stored as decimal text, so a value
                                                                // of 255 becomes "255".
                                                                switch (Info2.RegData)
                                                                {
                                                                    case TRegDataType.rdString: // string
                                                                        Buffer = Reg.ReadString(ElimDoubles(ReadOffset(Derefs, References[i - 1], 4)));
                                                                        break;
                                                                    case TRegDataType.rdInteger: // integer
                                                                        Buffer = Convert.ToString(Reg.ReadInteger(ElimDoubles(ReadOffset(Derefs, References[i - 1], 4))));
                                                                        break;
                                                                }
                                                            }
                                                            Reg.CloseKey();
                                                        }
                                                        Reg.Free();
                                                    }
                                                    catch (Exception)
                                                    {
                                                        // Any registry error here becomes an empty value
                                                        // rather than stopping the run.
                                                        Buffer = "";
                                                    }
                                                    SetVariable(Key, Buffer);
                                                }
                                                else if (System.WStrCmp(Types[i - 1], "Get System Settings") == 0)
                                                {
                                                    //
                                                    // *Get System Settings*
                                                    //
                                                    Key = ReadOffset(Derefs, References[i - 1], 1);
                                                    // Parameter 1 names the result variable and
                                                    // parameter 2 selects the check. Every check except
                                                    // the language, user and company ones stores TRUE or
                                                    // FALSE.
                                                    if (!IsVarDefined(Key))
                                                    {
                                                        Variables.Add(((Key != null) ? Key.ToUpper() : ""));
                                                        Variables.Add("");
                                                    }
                                                    switch (SysUtils.StrToInt(ReadOffset(Derefs, References[i - 1], 2)))
                                                    {
                                                        case 0: // Administrative permissions
                                                            // Case 0 reports whether the current user is an
                                                            // administrator, the same test that seeds ALLUSERS.
                                                            Buffer = BoolToStr(uMIASysInfo.Units.uMIASysInfo.IsUserAdmin());
                                                            break;
                                                        case 1:
                                                        case 2:
                                                        case 3:
                                                        case 4:
                                                        case 5:
                                                        case 6:
                                                        case 7:
                                                            // free space
                                                            switch (SysUtils.StrToInt(ReadOffset(Derefs, References[i - 1], 2)))
                                                            {
                                                                case 1:
                                                                    // Selectors 1 to 7 pick a size from 32 to 2048, each
                                                                    // one double the one before.
                                                                    RetVal = 32;
                                                                    break;
                                                                case 2:
                                                                    RetVal = 64;
                                                                    break;
                                                                case 3:
                                                                    RetVal = 128;
                                                                    break;
                                                                case 4:
                                                                    RetVal = 256;
                                                                    break;
                                                                case 5:
                                                                    RetVal = 512;
                                                                    break;
                                                                case 6:
                                                                    RetVal = 1024;
                                                                    break;
                                                                case 7:
                                                                    RetVal = 2048;
                                                                    break;
                                                            }
                                                            // The required free space is the chosen size minus
                                                            // 2, shifted left by 20 bits into bytes. For
                                                            // example, case 1 gives (32 - 2) << 20 = 31457280
                                                            // bytes. The largest, case 7, gives 2046 << 20 =
                                                            // 2145386496, which still fits in an int.
                                                            RetVal = RetVal - 2;
                                                            RetVal = RetVal << 10;
                                                            RetVal = RetVal << 10;
                                                            uMIASysInfo.Units.uMIASysInfo.GetFreeMemory(true, ref availBytes, ref totalBytes, ref freeBytes);
                                                            // availBytes is a long and RetVal an int, so the
                                                            // comparison is done in 64 bits and cannot wrap.
                                                            Buffer = BoolToStr((availBytes >= RetVal));
                                                            break;
                                                        case 8:
                                                        case 9:
                                                        case 10:
                                                        case 11:
                                                        case 12:
                                                            // screen resolution
                                                            switch (SysUtils.StrToInt(ReadOffset(Derefs, References[i - 1], 2)))
                                                            {
                                                                // Selectors 8 to 12 pick a minimum width and height,
                                                                // which are held in RetVal and i2.
                                                                case 8:
                                                                    RetVal = 800;
                                                                    i2 = 600;
                                                                    break;
                                                                case 9:
                                                                    RetVal = 1024;
                                                                    i2 = 768;
                                                                    break;
                                                                case 10:
                                                                    RetVal = 1280;
                                                                    i2 = 1024;
                                                                    break;
                                                                case 11:
                                                                    RetVal = 1600;
                                                                    i2 = 1200;
                                                                    break;
                                                                case 12:
                                                                    RetVal = 1920;
                                                                    i2 = 1440;
                                                                    break;
                                                            }
                                                            uMIASysInfo.Units.uMIASysInfo.GetScreenResolution(ref screenWidth, ref screenHeight);
                                                            // Both sizes must be met. A 1280 by 800 screen
                                                            // passes selector 9, which needs 1024 by 768, but
                                                            // fails selector 10, which needs 1280 by 1024, on
                                                            // height alone.
                                                            Buffer = BoolToStr(!(screenWidth < RetVal || screenHeight < i2));
                                                            break;
                                                        case 13:
                                                        case 14:
                                                        case 15:
                                                        case 16:
                                                            // color depth
                                                            switch (SysUtils.StrToInt(ReadOffset(Derefs, References[i - 1], 2)))
                                                            {
                                                                // Selectors 13 to 16 pick a minimum of 8, 16, 24 or
                                                                // 32 bits per pixel.
                                                                case 13:
                                                                    RetVal = 8;
                                                                    break;
                                                                case 14:
                                                                    RetVal = 16;
                                                                    break;
                                                                case 15:
                                                                    RetVal = 24;
                                                                    break;
                                                                case 16:
                                                                    RetVal = 32;
                                                                    break;
                                                            }
                                                            uMIASysInfo.Units.uMIASysInfo.GetColorCount(ref colorCount, ref colorBits);
                                                            // Only the bit depth is compared; colorCount is
                                                            // fetched but not used. A 24-bit display passes
                                                            // selectors 13 to 15 and fails 16.
                                                            Buffer = BoolToStr((colorBits >= RetVal));
                                                            break;
                                                        case 17: // system type - win9x/me
                                                            // Win32Platform 2 is the NT family, so any other
                                                            // platform counts as the 9x/Me family.
                                                            Buffer = BoolToStr(!(SysUtils.Win32Platform == 2));
                                                            break;
                                                        case 18: // system type - winnt/2k/xp
                                                            // Cases 17 and 18 are exact opposites, so exactly
                                                            // one of them stores TRUE on any system.
                                                            Buffer = BoolToStr(SysUtils.Win32Platform == 2);
                                                            break;
                                                        case 19:
                                                        case 20:
                                                        case 21:
                                                        case 22:
                                                        case 23:
                                                        case 24:
                                                        case 25:
                                                        case 26:
                                                            // OS Compatibility
                                                            switch (SysUtils.StrToInt(ReadOffset(Derefs, References[i - 1], 2)))
                                                            {
                                                                // Selectors 19 to 26 pick a required major and minor
                                                                // version pair, held in RetVal and i2. Selectors 19
                                                                // and 23 set the same pair.
                                                                case 19:
                                                                    RetVal = 4;
                                                                    i2 = 0;
                                                                    break;
                                                                case 20:
                                                                    RetVal = 4;
                                                                    i2 = 10;
                                                                    break;
                                                                case 21:
                                                                    RetVal = 4;
                                                                    i2 = 11;
                                                                    break;
                                                                case 22:
                                                                    RetVal = 4;
                                                                    i2 = 90;
                                                                    break;
                                                                case 23:
                                                                    RetVal = 4;
                                                                    i2 = 0;
                                                                    break;
                                                                case 24:
                                                                    RetVal = 5;
                                                                    i2 = 0;
                                                                    break;
                                                                case 25:
                                                                    RetVal = 5;
                                                                    i2 = 1;
                                                                    break;
                                                                case 26:
                                                                    RetVal = 5;
                                                                    i2 = 2;
                                                                    break;
                                                            }
                                                            uMIASysInfo.Units.uMIASysInfo.GetWindowsVersion(ref OK, ref osMajor, ref osMinor, ref ieLevel);
                                                            // The check passes when the Windows major version is
                                                            // higher than required, or equal with a minor
                                                            // version at least as high. For example, 5.1 passes
                                                            // a 5.0 requirement and 4.90 fails a 5.0
                                                            // requirement.
                                                            Buffer = BoolToStr(!(osMajor <= RetVal && (osMajor != RetVal || osMinor < i2)));
                                                            break;
                                                        case 27:
                                                        case 28:
                                                        case 29:
                                                        case 30:
                                                        case 31:
                                                        case 32:
                                                            // IE level
                                                            switch (SysUtils.StrToInt(ReadOffset(Derefs, References[i - 1], 2)))
                                                            {
                                                                // Selectors 27 to 32 require an ieLevel of at least
                                                                // 1 to 6. For example, ieLevel 5 passes selectors 27
                                                                // to 31 and fails 32.
                                                                case 27:
                                                                    RetVal = 1;
                                                                    break;
                                                                case 28:
                                                                    RetVal = 2;
                                                                    break;
                                                                case 29:
                                                                    RetVal = 3;
                                                                    break;
                                                                case 30:
                                                                    RetVal = 4;
                                                                    break;
                                                                case 31:
                                                                    RetVal = 5;
                                                                    break;
                                                                case 32:
                                                                    RetVal = 6;
                                                                    break;
                                                            }
                                                            uMIASysInfo.Units.uMIASysInfo.GetWindowsVersion(ref OK, ref osMajor, ref osMinor, ref ieLevel);
                                                            Buffer = BoolToStr((ieLevel >= RetVal));
                                                            break;
                                                        case 33: // internal language
                                                            // Case 33 stores the numeric language value and
                                                            // discards the text into Value.
                                                            uMIASysInfo.Units.uMIASysInfo.GetLanguage(ref Value, ref RetVal);
                                                            Buffer = Convert.ToString(RetVal);
                                                            break;
                                                        case 34: // language
                                                            // Case 34 stores the language text directly into
                                                            // Buffer.
                                                            uMIASysInfo.Units.uMIASysInfo.GetLanguage(ref Buffer, ref RetVal);
                                                            break;
                                                        case 35: // user name
                                                            // GetLicenseInfo fills the user name first and the
                                                            // company second. Case 35 keeps the first and case
                                                            // 36 the second.
                                                            uMIASysInfo.Units.uMIASysInfo.GetLicenseInfo(ref Buffer, ref Value);
                                                            break;
                                                        case 36: // company name
                                                            uMIASysInfo.Units.uMIASysInfo.GetLicenseInfo(ref Value, ref Buffer);
                                                            break;
                                                        case 37:
                                                        case 38:
                                                        case 39:
                                                        case 40:
                                                        case 41:
                                                        case 42:
                                                        case 43:
                                                        case 44:
                                                        case 45:
                                                        case 46:
                                                        case 47:
                                                        case 48:
                                                        case 49:
                                                        case 50:
                                                        case 51:
                                                        case 52:
                                                            // shdocvw.dll version level
                                                            switch (SysUtils.StrToInt(ReadOffset(Derefs, References[i - 1], 2)))
                                                            {
                                                                // Selectors 37 to 52 each pick a required four-part
                                                                // version of shdocvw.dll, from the highest
                                                                // requirement at 37 down to the lowest at 52.
                                                                case 37:
                                                                    reqMajor = 6;
                                                                    reqMinor = 0;
                                                                    reqRelease = 2800;
                                                                    reqBuild = 1106;
                                                                    break;
                                                                case 38:
                                                                    reqMajor = 6;
                                                                    reqMinor = 0;
                                                                    reqRelease = 2600;
                                                                    reqBuild = 0;
                                                                    break;
                                                                case 39:
                                                                    reqMajor = 5;
                                                                    reqMinor = 5;
                                                                    reqRelease = 4807;
                                                                    reqBuild = 2300;
                                                                    break;
                                                                case 40:
                                                                    reqMajor = 5;
                                                                    reqMinor = 5;
                                                                    reqRelease = 4522;
                                                                    reqBuild = 1800;
                                                                    break;
                                                                case 41:
                                                                    reqMajor = 5;
                                                                    reqMinor = 5;
                                                                    reqRelease = 4134;
                                                                    reqBuild = 100;
                                                                    break;
                                                                case 42:
                                                                    reqMajor = 5;
                                                                    reqMinor = 0;
                                                                    reqRelease = 3502;
                                                                    reqBuild = 5400;
                                                                    break;
                                                                case 43:
                                                                    reqMajor = 5;
                                                                    reqMinor = 0;
                                                                    reqRelease = 3314;
                                                                    reqBuild = 2100;
                                                                    break;
                                                                case 44:
                                                                    reqMajor = 5;
                                                                    reqMinor = 0;
                                                                    reqRelease = 2919;
                                                                    reqBuild = 6307;
                                                                    break;
                                                                case 45:
                                                                    reqMajor = 5;
                                                                    reqMinor = 0;
                                                                    reqRelease = 2014;
                                                                    reqBuild = 213;
                                                                    break;
                                                                case 46:
                                                                    reqMajor = 4;
                                                                    reqMinor = 72;
                                                                    reqRelease = 3612;
                                                                    reqBuild = 1707;
                                                                    break;
                                                                case 47:
                                                                    reqMajor = 4;
                                                                    reqMinor = 72;
                                                                    reqRelease = 3110;
                                                                    reqBuild = 3;
                                                                    break;
                                                                case 48:
                                                                    reqMajor = 4;
                                                                    reqMinor = 72;
                                                                    reqRelease = 2106;
                                                                    reqBuild = 7;
                                                                    break;
                                                                case 49:
                                                                    reqMajor = 4;
                                                                    reqMinor = 71;
                                                                    reqRelease = 1712;
                                                                    reqBuild = 5;
                                                                    break;
                                                                case 50:
                                                                    reqMajor = 4;
                                                                    reqMinor = 70;
                                                                    reqRelease = 1300;
                                                                    reqBuild = 0;
                                                                    break;
                                                                case 51:
                                                                    reqMajor = 4;
                                                                    reqMinor = 70;
                                                                    reqRelease = 1215;
                                                                    reqBuild = 0;
                                                                    break;
                                                                case 52:
                                                                    reqMajor = 4;
                                                                    reqMinor = 70;
                                                                    reqRelease = 1155;
                                                                    reqBuild = 0;
                                                                    break;
                                                            }
                                                            // The file is read from the Windows system folder
                                                            // held in WINSYSDIR.
                                                            uMIASysInfo.Units.uMIASysInfo.GetFileVersion(WINSYSDIR + "shdocvw.dll", ref verMajor, ref verMinor, ref verRelease, ref verBuild, ref verExtra1, ref verExtra2);
                                                            OK = true;
                                                            // The four version parts are compared in order, and
                                                            // the first part that differs decides. For example,
                                                            // 6.0.2800.1000 fails a 6.0.2800.1106 requirement
                                                            // and 6.0.2900.0 passes it. The two extra parts are
                                                            // never compared.
                                                            if (verMajor < reqMajor)
                                                            {
                                                                OK = false;
                                                            }
                                                            else if (verMajor == reqMajor)
                                                            {
                                                                if (verMinor < reqMinor)
                                                                {
                                                                    OK = false;
                                                                }
                                                                else if (verMinor == reqMinor)
                                                                {
                                                                    if (verRelease < reqRelease)
                                                                    {
                                                                        OK = false;
                                                                    }
                                                                    else if (verRelease == reqRelease && verBuild < reqBuild)
                                                                    {
                                                                        OK = false;
                                                                    }
                                                                }
                                                            }
                                                            Buffer = BoolToStr(OK);
                                                            break;
                                                        case 53:
                                                        case 54:
                                                        case 55:
                                                        case 56:
                                                        case 57:
                                                            // IIS version
                                                            switch (SysUtils.StrToInt(ReadOffset(Derefs, References[i - 1], 2)))
                                                            {
                                                                // Selectors 53 to 57 require a MajorVersion from 6
                                                                // down to 2.
                                                                case 53:
                                                                    RetVal = 6;
                                                                    break;
                                                                case 54:
                                                                    RetVal = 5;
                                                                    break;
                                                                case 55:
                                                                    RetVal = 4;
                                                                    break;
                                                                case 56:
                                                                    RetVal = 3;
                                                                    break;
                                                                case 57:
                                                                    RetVal = 2;
                                                                    break;
                                                            }
                                                            Reg = new TRegistry();
                                                            Reg.Access = (0x00020000 | 0x00000001 | 0x00000008 | 0x00000010);
                                                            Reg.RootKey = 0x80000002/*HKEY_LOCAL_MACHINE*/;
                                                            // A key that cannot be opened counts as not
                                                            // installed and stores FALSE.
                                                            if (!Reg.OpenKeyReadOnly("SOFTWARE\\Microsoft\\INetStp"))
                                                            {
                                                                OK = false;
                                                            }
                                                            else
                                                            {
                                                                // ReadInteger throws when MajorVersion is missing.
                                                                // The exception reaches the outer catch and ends the
                                                                // script.
                                                                OK = Reg.ReadInteger("MajorVersion") >= RetVal;
                                                                Reg.CloseKey();
                                                            }
                                                            Reg.Free();
                                                            Buffer = BoolToStr(OK);
                                                            break;
                                                    }
                                                    // A selector outside 0 to 57 stores whatever Buffer
                                                    // held from earlier code.
                                                    SetVariable(Key, Buffer);
                                                }
                                                else if (System.WStrCmp(Types[i - 1], "Check File Version") == 0)
                                                {
                                                    // Parameter 1 names the result variable, and
                                                    // parameter 2 is the file whose version is tested,
                                                    // after substitution.
                                                    Key = ReadOffset(Derefs, References[i - 1], 1);
                                                    if (!IsVarDefined(Key))
                                                    {
                                                        Variables.Add(((Key != null) ? Key.ToUpper() : ""));
                                                        Variables.Add("");
                                                    }
                                                    uMIASysInfo.Units.uMIASysInfo.GetFileVersion(ElimDoubles(SubstituteVariables(ReadOffset(Derefs, References[i - 1], 2))), ref verMajor, ref verMinor, ref verRelease, ref verBuild, ref verExtra1, ref verExtra2);
                                                    if (StrToBool(ReadOffset(Derefs, References[i - 1], 3)))
                                                    {
                                                        // When parameter 3 is true, the required version is
                                                        // read from the file named by parameter 4.
                                                        uMIASysInfo.Units.uMIASysInfo.GetFileVersion(ElimDoubles(SubstituteVariables(ReadOffset(Derefs, References[i - 1], 4))), ref reqMajor, ref reqMinor, ref reqRelease, ref reqBuild, ref reqExtra1, ref reqExtra2);
                                                    }
                                                    else
                                                    {
                                                        // Otherwise parameter 5 gives the version as text.
                                                        // For example, "5.1.2600.0" yields 5, 1, 2600 and 0.
                                                        Buffer = SubstituteVariables(ReadOffset(Derefs, References[i - 1], 5));
                                                        // GetNextNumber takes each number off the front of
                                                        // Buffer in turn, so the text holds major, minor,
                                                        // release and build in that order.
                                                        reqMajor = GetNextNumber(ref Buffer);
                                                        reqMinor = GetNextNumber(ref Buffer);
                                                        reqRelease = GetNextNumber(ref Buffer);
                                                        reqBuild = GetNextNumber(ref Buffer);
                                                    }
                                                    // The ordered comparison is the same as for
                                                    // shdocvw.dll, and an equal version passes.
                                                    OK = true;
                                                    if (verMajor < reqMajor)
                                                    {
                                                        OK = false;
                                                    }
                                                    else if (verMajor == reqMajor)
                                                    {
                                                        if (verMinor < reqMinor)
                                                        {
                                                            OK = false;
                                                        }
                                                        else if (verMinor == reqMinor)
                                                        {
                                                            if (verRelease < reqRelease)
                                                            {
                                                                OK = false;
                                                            }
                                                            else if (verRelease == reqRelease && verBuild < reqBuild)
                                                            {
                                                                OK = false;
                                                            }
                                                        }
                                                    }
                                                    SetVariable(Key, BoolToStr(OK));
                                                }
                                                else if (System.WStrCmp(Types[i - 1], "Read from Text File") == 0)
                                                {
                                                    //
                                                    // *File I/O*
                                                    //
                                                    Buffer = ElimDoubles(SubstituteVariables(ReadOffset(Derefs, References[i - 1], 1)));
                                                    // Parameter 1 is the file path after substitution,
                                                    // parameter 2 names the variable that receives each
                                                    // line, and parameter 3 optionally names the
                                                    // end-of-file variable.
                                                    Value = ReadOffset(Derefs, References[i - 1], 2);
                                                    if (!IsVarDefined(Value))
                                                    {
                                                        Variables.Add(((Value != null) ? Value.ToUpper() : ""));
                                                        Variables.Add("");
                                                    }
                                                    // An empty parameter 3 means no end-of-file variable
                                                    // is created or set.
                                                    EofVar = ReadOffset(Derefs, References[i - 1], 3);
                                                    if (System.WStrCmp(EofVar, "") != 0 && !IsVarDefined(EofVar))
                                                    {
                                                        Variables.Add(((EofVar != null) ? EofVar.ToUpper() : ""));
                                                        Variables.Add("");
                                                    }
                                                    // The reader stays open between calls while the same
                                                    // path (ignoring case) is read again. Each call
                                                    // returns the next line. Naming a different file
                                                    // closes the current one and starts the new file
                                                    // from its first line.
                                                    if (System.WStrCmp(((frame.activeText != null) ? frame.activeText.ToLower() : ""), ((Buffer != null) ? Buffer.ToLower() : "")) != 0)
                                                    {
                                                        // special buffer checking is being done, so optimize by keeping file open if its the same
                                                        try
                                                        {
                                                            // Closing a reader that was never opened throws, and
                                                            // that case is caught and ignored.
                                                            System.CloseFile(frame.inText);
                                                            frame.activeText = "";
                                                        }
                                                        catch (Exception)
                                                        {
                                                            frame.activeText = "";
                                                        }
                                                        try
                                                        {
                                                            // The new reader is opened from its first line, and
                                                            // its path becomes activeText so later reads of the
                                                            // same file continue from where this one stops.
                                                            System.AssignFile(ref frame.inText, Buffer);
                                                            System.Reset(frame.inText);
                                                            frame.activeText = Buffer;
                                                        }
                                                        catch (Exception)
                                                        {
                                                            // A file that cannot be opened reports end of file
                                                            // in the EOF variable, if one is given, and leaves
                                                            // the value variable unchanged.
                                                            frame.activeText = "";
                                                            if (System.WStrCmp(EofVar, "") != 0)
                                                            {
                                                                SetVariable(EofVar, "TRUE");
                                                            }
                                                            continue;
                                                        }
                                                    }
                                                    if (!frame.inText.Eof())
                                                    {
                                                        a2 = frame.inText.ReadWideString();
                                                        frame.inText.ReadLn();
                                                        SetVariable(Value, a2);
                                                    }
                                                    // The file is closed as soon as its last line has
                                                    // been read. A later read of the same path reopens
                                                    // it from the top.
                                                    if (frame.inText.Eof())
                                                    {
                                                        a2 = "TRUE";
                                                        frame.activeText = "";
                                                        try
                                                        {
                                                            System.CloseFile(frame.inText);
                                                        }
                                                        catch (Exception)
                                                        {
                                                        }
                                                    }
                                                    else
                                                    {
                                                        a2 = "FALSE";
                                                    }
                                                    // For an empty file no line is stored, the value
                                                    // variable keeps its old content, and the
                                                    // end-of-file variable becomes TRUE.
                                                    if (System.WStrCmp(EofVar, "") != 0)
                                                    {
                                                        SetVariable(EofVar, a2);
                                                    }
                                                }
                                                else if (System.WStrCmp(Types[i - 1], "Write to Text File") == 0)
                                                {
                                                    //
                                                    // *File I/O*
                                                    //
                                                    Buffer = ElimDoubles(SubstituteVariables(ReadOffset(Derefs, References[i - 1], 1)));
                                                    // Parameter 1 is the file path, parameter 2 the line
                                                    // to write and parameter 3 the prepend flag, all
                                                    // substituted.
                                                    Value = SubstituteVariables(ReadOffset(Derefs, References[i - 1], 2));
                                                    // close the read buffer if it holds the same file
                                                    if (System.WStrCmp(((frame.activeText != null) ? frame.activeText.ToLower() : ""), ((Buffer != null) ? Buffer.ToLower() : "")) == 0)
                                                    {
                                                        // Closing the reader on the same file means a later
                                                        // Read from Text File starts again from the top and
                                                        // sees the new line.
                                                        try
                                                        {
                                                            System.CloseFile(frame.inText);
                                                        }
                                                        catch (Exception)
                                                        {
                                                        }
                                                        frame.activeText = "";
                                                    }
                                                    // The whole file is loaded, changed in memory and
                                                    // saved back, so every write rewrites the entire
                                                    // file.
                                                    Strings = new TStringList();
                                                    try
                                                    {
                                                        // A missing or unreadable file is treated as empty,
                                                        // so the write creates it with the single new line.
                                                        Strings.LoadFromFile(Buffer);
                                                    }
                                                    catch (Exception)
                                                    {
                                                        Strings.Clear();
                                                    }
                                                    // A true third parameter prepends the line, and
                                                    // false appends it.
                                                    if (StrToBool(SubstituteVariables(ReadOffset(Derefs, References[i - 1], 3))))
                                                    {
                                                        Strings.Insert(0, Value);
                                                    }
                                                    else
                                                    {
                                                        Strings.Add(Value);
                                                    }
                                                    // The file's attributes are set to normal first so a
                                                    // read-only file can be overwritten.
                                                    Windows.SetFileAttributes(Buffer, Windows.FILE_ATTRIBUTE_NORMAL);
                                                    try
                                                    {
                                                        // A failed save is ignored, and the script goes on
                                                        // without any error being recorded.
                                                        Strings.SaveToFile(Buffer);
                                                    }
                                                    catch (Exception)
                                                    {
                                                    }
                                                    Strings.Free();
                                                }
                                                else
                                                {
                                                    if (System.WStrCmp(Types[i - 1], "Mathematics") == 0)
                                                    {
                                                        // Parameters 1 and 2 are the operands, parameter 3
                                                        // is the operator from 0 to 3, and parameter 4 names
                                                        // the result variable.
                                                        Key = ReadOffset(Derefs, References[i - 1], 4);
                                                        if (!IsVarDefined(Key))
                                                        {
                                                            Variables.Add(((Key != null) ? Key.ToUpper() : ""));
                                                            Variables.Add("");
                                                        }
                                                        // Both operands must be integers after substitution.
                                                        // A non-number or a division by zero leaves the
                                                        // result empty. Division truncates toward zero, so 7
                                                        // / 2 gives 3.
                                                        try
                                                        {
                                                            RetVal = SysUtils.StrToInt(SubstituteVariables(ReadOffset(Derefs, References[i - 1], 1)));
                                                            i2 = SysUtils.StrToInt(SubstituteVariables(ReadOffset(Derefs, References[i - 1], 2)));
                                                            // The operator is not variable-substituted, so it
                                                            // must be a literal number in the script.
                                                            RetVal2 = SysUtils.StrToInt(ReadOffset(Derefs, References[i - 1], 3));
                                                            switch (RetVal2)
                                                            {
                                                                case 0: // '+'
                                                                    temp = RetVal + i2;
                                                                    break;
                                                                case 1: // '-'
                                                                    temp = RetVal - i2;
                                                                    break;
                                                                case 2: // '*'
                                                                    temp = RetVal * i2;
                                                                    break;
                                                                case 3: // '/'
                                                                    temp = RetVal / i2;
                                                                    break;
                                                            }
                                                            // An operator outside 0 to 3 stores temp unchanged,
                                                            // which holds the last result of any earlier
                                                            // Mathematics line or 0.
                                                            Buffer = Convert.ToString(temp);
                                                        }
                                                        catch (Exception)
                                                        {
                                                            Buffer = "";
                                                        }
                                                        SetVariable(Key, Buffer);
                                                    }
                                                    if (System.WStrCmp(Types[i - 1], "Get Folder Location") == 0)
                                                    {
                                                        // Parameter 1 names the result variable, parameter 2
                                                        // picks the folder kind from 0 to 27, and parameter
                                                        // 3 chooses between two folder ids for some kinds.
                                                        Key = ReadOffset(Derefs, References[i - 1], 1);
                                                        if (!IsVarDefined(Key))
                                                        {
                                                            Variables.Add(((Key != null) ? Key.ToUpper() : ""));
                                                            Variables.Add("");
                                                        }
                                                        OK = StrToBool(ReadOffset(Derefs, References[i - 1], 3));
                                                        switch (SysUtils.StrToInt(ReadOffset(Derefs, References[i - 1], 2)))
                                                        {
                                                            case 0:
                                                                RetVal = 32;
                                                                break;
                                                            case 1:
                                                                RetVal = 33;
                                                                break;
                                                            case 2:
                                                                RetVal = 5;
                                                                break;
                                                            case 3:
                                                                // For kinds 3 to 6, 11 to 15, 17, 19 and 20,
                                                                // parameter 3 selects one of two special folder ids;
                                                                // the other kinds ignore it.
                                                                if (OK)
                                                                {
                                                                    RetVal = 31;
                                                                }
                                                                else
                                                                {
                                                                    RetVal = 6;
                                                                }
                                                                break;
                                                            case 4:
                                                                if (OK)
                                                                {
                                                                    RetVal = 53;
                                                                }
                                                                else
                                                                {
                                                                    RetVal = 13;
                                                                }
                                                                break;
                                                            case 5:
                                                                if (OK)
                                                                {
                                                                    RetVal = 54;
                                                                }
                                                                else
                                                                {
                                                                    RetVal = 39;
                                                                }
                                                                break;
                                                            case 6:
                                                                if (OK)
                                                                {
                                                                    RetVal = 55;
                                                                }
                                                                else
                                                                {
                                                                    RetVal = 14;
                                                                }
                                                                break;
                                                            case 7:
                                                                RetVal = 19;
                                                                break;
                                                            case 8:
                                                                RetVal = 27;
                                                                break;
                                                            case 9:
                                                                RetVal = -1;
                                                                // Kinds 9 and 10 fill Buffer from dedicated helpers,
                                                                // and RetVal of -1 stops the special folder lookup
                                                                // below.
                                                                uMIASysInfo.Units.uMIASysInfo.GetBootPath(ref Buffer);
                                                                break;
                                                            case 10:
                                                                RetVal = -1;
                                                                uMIASysInfo.Units.uMIASysInfo.GetCDROMPath(ref Buffer);
                                                                break;
                                                            case 11:
                                                                if (OK)
                                                                {
                                                                    RetVal = 47;
                                                                }
                                                                else
                                                                {
                                                                    RetVal = 48;
                                                                }
                                                                break;
                                                            case 12:
                                                                if (OK)
                                                                {
                                                                    RetVal = 22;
                                                                }
                                                                else
                                                                {
                                                                    RetVal = 11;
                                                                }
                                                                break;
                                                            case 13:
                                                                if (OK)
                                                                {
                                                                    RetVal = 24;
                                                                }
                                                                else
                                                                {
                                                                    RetVal = 7;
                                                                }
                                                                break;
                                                            case 14:
                                                                if (OK)
                                                                {
                                                                    RetVal = 23;
                                                                }
                                                                else
                                                                {
                                                                    RetVal = 2;
                                                                }
                                                                break;
                                                            case 15:
                                                                if (OK)
                                                                {
                                                                    RetVal = 35;
                                                                }
                                                                else
                                                                {
                                                                    RetVal = 28;
                                                                }
                                                                break;
                                                            case 16:
                                                                RetVal = 59;
                                                                break;
                                                            case 17:
                                                                if (OK)
                                                                {
                                                                    RetVal = 25;
                                                                }
                                                                else
                                                                {
                                                                    RetVal = 0;
                                                                }
                                                                break;
                                                            case 18:
                                                                RetVal = 20;
                                                                break;
                                                            case 19:
                                                                if (OK)
                                                                {
                                                                    RetVal = 62;
                                                                }
                                                                else
                                                                {
                                                                    RetVal = 40;
                                                                }
                                                                break;
                                                            case 20:
                                                                if (!OK)
                                                                {
                                                                    RetVal = 38;
                                                                }
                                                                else
                                                                {
                                                                    RetVal = 43;
                                                                }
                                                                break;
                                                            case 21:
                                                                RetVal = 8;
                                                                break;
                                                            case 22:
                                                                RetVal = 9;
                                                                break;
                                                            case 23: // system directory
                                                                RetVal = -1;
                                                                PathBuf = new StringBuilder(260);
                                                                // The system folder is read into a 260-character
                                                                // buffer and converted to directory form.
                                                                Windows.GetSystemDirectory(PathBuf, 260);
                                                                Buffer = AssertDir(PathBuf.ToString());
                                                                TObjectHelper.Free(PathBuf);
                                                                break;
                                                            case 24:
                                                                RetVal = 21;
                                                                break;
                                                            case 25: // windows directory
                                                                RetVal = -1;
                                                                PathBuf = new StringBuilder(260);
                                                                Windows.GetWindowsDirectory(PathBuf, 260);
                                                                Buffer = AssertDir(PathBuf.ToString());
                                                                TObjectHelper.Free(PathBuf);
                                                                break;
                                                            case 26: // quick launch
                                                                RetVal = -1;
                                                                Buffer = "";
                                                                // Quick Launch is built from the AppData entry under
                                                                // the current user's Shell Folders key, and it stays
                                                                // empty when that entry is missing or unreadable.
                                                                Reg = new TRegistry();
                                                                Reg.Access = (0x00020000 | 0x00000001 | 0x00000008 | 0x00000010);
                                                                Reg.RootKey = 0x80000001/*HKEY_CURRENT_USER*/;
                                                                if (Reg.OpenKeyReadOnly("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders\\"))
                                                                {
                                                                    try
                                                                    {
                                                                        Buffer = Reg.ReadString("AppData");
                                                                        if (System.WStrCmp(Buffer, "") != 0)
                                                                        {
                                                                            Buffer = AssertDir(Buffer) + "Microsoft\\Internet Explorer\\Quick Launch\\";
                                                                        }
                                                                    }
                                                                    catch (Exception)
                                                                    {
                                                                        Buffer = "";
                                                                    }
                                                                }
                                                                // CloseKey and Free run whether or not the key was
                                                                // opened.
                                                                Reg.CloseKey();
                                                                Reg.Free();
                                                                break;
                                                            case 27: // web root
                                                                RetVal = -1;
                                                                Buffer = "";
                                                                // The web root is read first from PathWWWRoot. Only
                                                                // when that gives nothing are the older virtual root
                                                                // values "/" and then "/," tried.
                                                                Reg = new TRegistry();
                                                                Reg.Access = (0x00020000 | 0x00000001 | 0x00000008 | 0x00000010);
                                                                Reg.RootKey = 0x80000002/*HKEY_LOCAL_MACHINE*/;
                                                                if (Reg.OpenKeyReadOnly("SOFTWARE\\Microsoft\\InetStp"))
                                                                {
                                                                    try
                                                                    {
                                                                        Buffer = Reg.ReadString("PathWWWRoot");
                                                                    }
                                                                    catch (Exception)
                                                                    {
                                                                        Buffer = "";
                                                                    }
                                                                    Reg.CloseKey();
                                                                }
                                                                // This fallback runs only when the first lookup left
                                                                // Buffer empty.
                                                                if (System.WStrCmp(Buffer, "") == 0 && Reg.OpenKeyReadOnly("SYSTEM\\CurrentControlSet\\Services\\W3SVC\\Parameters\\Virtual Roots\\"))
                                                                {
                                                                    try
                                                                    {
                                                                        Buffer = Reg.ReadString("/");
                                                                    }
                                                                    catch (Exception)
                                                                    {
                                                                        Buffer = "";
                                                                    }
                                                                    // Only the text before the first comma is kept as
                                                                    // the web root. For example, "C:\www,,201" becomes
                                                                    // "C:\www".
                                                                    if (System.Pos(",", Buffer) != 0)
                                                                    {
                                                                        System.Delete(ref Buffer, System.Pos(",", Buffer), Buffer?.Length ?? 0);
                                                                    }
                                                                    if (System.WStrCmp(Buffer, "") == 0)
                                                                    {
                                                                        try
                                                                        {
                                                                            // The second value name is tried only when the first
                                                                            // one gave nothing, and the same comma trimming is
                                                                            // applied to it.
                                                                            Buffer = Reg.ReadString("/,");
                                                                        }
                                                                        catch (Exception)
                                                                        {
                                                                            Buffer = "";
                                                                        }
                                                                        if (System.Pos(",", Buffer) != 0)
                                                                        {
                                                                            System.Delete(ref Buffer, System.Pos(",", Buffer), Buffer?.Length ?? 0);
                                                                        }
                                                                    }
                                                                    Reg.CloseKey();
                                                                }
                                                                Reg.Free();
                                                                break;
                                                        }
                                                        // Folder ids 9, 10, 23, 25, 26 and 27 fill Buffer
                                                        // directly and set RetVal to -1. Every other id is
                                                        // looked up through GetSpecialFolder. The result
                                                        // always ends in a backslash.
                                                        if (RetVal != -1)
                                                        {
                                                            uMIASysInfo.Units.uMIASysInfo.GetSpecialFolder(RetVal, ref Buffer);
                                                        }
                                                        // A folder kind outside 0 to 27 leaves RetVal as
                                                        // earlier code set it, and that value is then looked
                                                        // up as a folder id.
                                                        SetVariable(Key, AssertDir(Buffer));
                                                    }
                                                    else if (closeNest && System.WStrCmp(Types[i - 1], "End") == 0)
                                                    {
                                                        // This branch consumes the End that a scan stopped
                                                        // just before, so the general End rule below does
                                                        // not lower nest a second time.
                                                        nest--;
                                                        closeNest = false;
                                                    }
                                                    else if (System.WStrCmp(Types[i - 1], "Else") == 0)
                                                    {
                                                        // An Else is reached directly only after a branch
                                                        // has run, because a false condition's scan stops on
                                                        // the Else and moves past it. Setting Revert makes
                                                        // the next pass skip to the End.
                                                        Revert = true;
                                                    }
                                                    else
                                                    {
                                                        // Inside a matched branch, a following Else or Else
                                                        // If starts the skip to the block's End, and an End
                                                        // closes one level. skipStandardCheck exempts the
                                                        // End that closes a wizard loop.
                                                        if (nest > 0 && !skipStandardCheck)
                                                        {
                                                            if (System.WStrCmp(Types[i - 1], "Else If") == 0 || System.WStrCmp(Types[i - 1], "Else") == 0)
                                                            {
                                                                Revert = true;
                                                                continue;
                                                            }
                                                            if (System.WStrCmp(Types[i - 1], "End") == 0)
                                                            {
                                                                // Lowering nest here closes the If block whose
                                                                // branch ran to the end. The End line needs nothing
                                                                // else, so the loop moves on.
                                                                nest--;
                                                                continue;
                                                            }
                                                        }
                                                        // Every command that reaches this point clears
                                                        // skipStandardCheck. That includes lines handled
                                                        // earlier by plain if statements, such as Delete
                                                        // Registry, Does File/Folder Exist, Run Program,
                                                        // Convert Path, Extract Path and Mathematics,
                                                        // because they also fall through the else-if chains.
                                                        skipStandardCheck = false;
                                                        if (System.WStrCmp(Types[i - 1], "Get Component State") == 0)
                                                        {
                                                            // Parameter 1 is the component name and parameter 2
                                                            // names the result variable. An empty parameter 2
                                                            // makes the line do nothing.
                                                            Buffer = ReadOffset(Derefs, References[i - 1], 2);
                                                            if (System.WStrCmp(Buffer, "") != 0)
                                                            {
                                                                if (!IsVarDefined(Buffer))
                                                                {
                                                                    Variables.Add(((Buffer != null) ? Buffer.ToUpper() : ""));
                                                                    Variables.Add("");
                                                                }
                                                                SetVariable(Buffer, BoolToStr(GetSelection(ReadOffset(Derefs, References[i - 1], 1))));
                                                            }
                                                        }
                                                        else if (System.WStrCmp(Types[i - 1], "Set Component State") == 0)
                                                        {
                                                            // Parameter 1 is the component name and parameter 2
                                                            // the TRUE or FALSE state to store.
                                                            SetSelection(ReadOffset(Derefs, References[i - 1], 1), StrToBool(ReadOffset(Derefs, References[i - 1], 2)));
                                                        }
                                                        else if (System.WStrCmp(Types[i - 1], "Define Component") == 0)
                                                        {
                                                            // Parameter 1, parameter 3 and the flag in parameter
                                                            // 2 are passed in the same argument order as the
                                                            // predefined component added at startup.
                                                            AddComponent(ReadOffset(Derefs, References[i - 1], 1), ReadOffset(Derefs, References[i - 1], 3), StrToBool(ReadOffset(Derefs, References[i - 1], 2)));
                                                        }
                                                        else if (System.WStrCmp(Types[i - 1], "If") == 0 || System.WStrCmp(Types[i - 1], "Else If") == 0)
                                                        {
                                                            OK = true;
                                                            // The left operand's variable name may come
                                                            // indirectly from a string variable. The literal
                                                            // parameter is used when that lookup yields an empty
                                                            // string.
                                                            Buffer = GetStringVar(ReadOffset(Derefs, References[i - 1], 1));
                                                            if (System.WStrCmp(Buffer, "") == 0)
                                                            {
                                                                Buffer = ReadOffset(Derefs, References[i - 1], 1);
                                                            }
                                                            // The left operand is always a variable's value. The
                                                            // right operand is a literal unless it names a
                                                            // variable.
                                                            Buffer = GetVariable(Buffer);
                                                            // The right operand is resolved the same way, but a
                                                            // literal parameter 3 is used as it stands rather
                                                            // than looked up.
                                                            Value = GetStringVar(ReadOffset(Derefs, References[i - 1], 3));
                                                            if (System.WStrCmp(Value, "") == 0)
                                                            {
                                                                Value = ReadOffset(Derefs, References[i - 1], 3);
                                                            }
                                                            else
                                                            {
                                                                Value = GetVariable(Value);
                                                            }
                                                            // When both sides parse as integers the comparison
                                                            // is numeric, otherwise it is textual. Numerically,
                                                            // operators 0 and 1 both test equality and operator
                                                            // 2 tests greater than. Textually, 0 tests equality,
                                                            // 1 tests whether the left side contains the right,
                                                            // and 2 tests greater than.
                                                            try
                                                            {
                                                                // Both sides must parse for the numeric path. If
                                                                // either throws, OK becomes false and the text
                                                                // comparison is used.
                                                                RetVal = SysUtils.StrToInt(Buffer);
                                                                i2 = SysUtils.StrToInt(Value);
                                                            }
                                                            catch (Exception)
                                                            {
                                                                OK = false;
                                                            }
                                                            // Parameter 4 is the invert flag, and parameter 2 is
                                                            // the operator as the text "0", "1" or "2".
                                                            invert = StrToBool(ReadOffset(Derefs, References[i - 1], 4));
                                                            matched = false;
                                                            if (OK)
                                                            {
                                                                if (System.WStrCmp(ReadOffset(Derefs, References[i - 1], 2), "0") == 0)
                                                                {
                                                                    matched = RetVal == i2;
                                                                }
                                                                if (System.WStrCmp(ReadOffset(Derefs, References[i - 1], 2), "1") == 0)
                                                                {
                                                                    matched = RetVal == i2;
                                                                }
                                                                if (System.WStrCmp(ReadOffset(Derefs, References[i - 1], 2), "2") == 0)
                                                                {
                                                                    // For X holding 10 and a right side of 9, operator 2
                                                                    // takes the numeric path and matches. As text, "10"
                                                                    // would sort before "9".
                                                                    matched = RetVal > i2;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                if (System.WStrCmp(ReadOffset(Derefs, References[i - 1], 2), "0") == 0)
                                                                {
                                                                    matched = System.WStrCmp(Buffer, Value) == 0;
                                                                }
                                                                if (System.WStrCmp(ReadOffset(Derefs, References[i - 1], 2), "1") == 0)
                                                                {
                                                                    // Pos returns the 1-based position of the right side
                                                                    // within the left, or 0. So "abc" contains "b" at
                                                                    // position 2 and matches.
                                                                    matched = System.Pos(Value, Buffer) != 0;
                                                                }
                                                                if (System.WStrCmp(ReadOffset(Derefs, References[i - 1], 2), "2") == 0)
                                                                {
                                                                    // Textual greater-than compares character by
                                                                    // character, so "b" is greater than "abc".
                                                                    matched = System.WStrCmp(Buffer, Value) > 0;
                                                                }
                                                            }
                                                            // The invert flag negates the result. A false result
                                                            // skips to the next Else, Else If or End. Either
                                                            // result opens a nest level.
                                                            matched = matched ^ invert;
                                                            if (!matched)
                                                            {
                                                                Skip = true;
                                                                nest++;
                                                            }
                                                            else
                                                            {
                                                                nest++;
                                                            }
                                                        }
                                                        else if (System.WStrCmp(Types[i - 1], "Wizard Loop") == 0)
                                                        {
                                                            // preload every dialog of the wizard loop
                                                            wizardMode = true;
                                                            // Counter starts as Next, so the first wizard pass
                                                            // moves forward onto the first dialog.
                                                            Counter = 1;
                                                            wizardIndex = 1;
                                                            frame.WizardHandles.Clear();
                                                            // Every Display Dialog that is not commented out
                                                            // between this Wizard Loop and its End is loaded up
                                                            // front, so back and next can move between dialogs
                                                            // that already exist. Types is
                                                            // indexed 0-based here, so starting at RetVal = i
                                                            // begins on the line after the Wizard Loop. Handles
                                                            // are stored in order, so handle n belongs to the
                                                            // nth dialog in the loop.
                                                            for (RetVal = i; System.WStrCmp(Types[RetVal], "End") != 0 || ((object)Comments != null && System.WStrCmp(Comments[RetVal], "C") == 0); RetVal++)
                                                            {
                                                                if (((object)Comments == null || System.WStrCmp(Comments[RetVal], "C") != 0) && System.WStrCmp(Types[RetVal], "Display Dialog") == 0)
                                                                {
                                                                    // Each dialog is loaded under a name that is its
                                                                    // position as text, "1", "2" and so on. Display
                                                                    // Dialog later binds and shows it by that same name.
                                                                    i2 = uDlgAPIIntfOp.Units.uDlgAPIIntfOp.LoadDesign(Convert.ToString(wizardIndex), GetDialogResourcePath(ReadOffset(Derefs, References[RetVal], 1)));
                                                                    wizardIndex++;
                                                                    frame.WizardHandles.Add(Convert.ToString(i2));
                                                                }
                                                            }
                                                            // Resetting to 0 lets the first pass through the
                                                            // wizard branch add Counter (1) and land on index 1,
                                                            // the first dialog.
                                                            wizardIndex = 0;
                                                        }
                                                        else if (System.WStrCmp(Types[i - 1], "MessageBox") == 0)
                                                        {
                                                            //
                                                            // *Display MessageBox*
                                                            //
                                                            switch (SysUtils.StrToInt(ReadOffset(Derefs, References[i - 1], 3)))
                                                            {
                                                                case 0:
                                                                    // Parameter 3 picks the icon. The button set from
                                                                    // parameter 4 is added to it next.
                                                                    i2 = 64; // MB_ICONINFORMATION
                                                                    break;
                                                                case 1:
                                                                    i2 = 32; // MB_ICONQUESTION
                                                                    break;
                                                                case 2:
                                                                    i2 = 48; // MB_ICONWARNING
                                                                    break;
                                                                case 3:
                                                                    i2 = 16; // MB_ICONSTOP
                                                                    break;
                                                            }
                                                            // The icon and button values are added together into
                                                            // one MessageBox style. For example, a warning icon
                                                            // with Yes/No buttons gives 48 + 4 = 52.
                                                            switch (SysUtils.StrToInt(ReadOffset(Derefs, References[i - 1], 4)))
                                                            {
                                                                case 0:
                                                                    i2 = i2 + 2; // MB_ABORTRETRYIGNORE
                                                                    break;
                                                                case 1:
                                                                    i2 = i2 + 0; // MB_OK
                                                                    break;
                                                                case 2:
                                                                    i2 = i2 + 1; // MB_OKCANCEL
                                                                    break;
                                                                case 3:
                                                                    i2 = i2 + 5; // MB_RETRYCANCEL
                                                                    break;
                                                                case 4:
                                                                    i2 = i2 + 4; // MB_YESNO
                                                                    break;
                                                                case 5:
                                                                    i2 = i2 + 3; // MB_YESNOCANCEL
                                                                    break;
                                                            }
                                                            // In silent mode the box is not shown and the result
                                                            // variable is not set at all.
                                                            if (!SilentInstall)
                                                            {
                                                                // Parameter 2 is the message text and parameter 1
                                                                // the caption, both substituted.
                                                                RetVal = Windows.MessageBox((uint)PrimaryWindowHandle, SubstituteVariables(ReadOffset(Derefs, References[i - 1], 2)), SubstituteVariables(ReadOffset(Derefs, References[i - 1], 1)), (uint)i2);
                                                                if (System.WStrCmp(ReadOffset(Derefs, References[i - 1], 5), "") != 0)
                                                                {
                                                                    Buffer = ReadOffset(Derefs, References[i - 1], 5);
                                                                    if (!IsVarDefined(Buffer))
                                                                    {
                                                                        Variables.Add(((Buffer != null) ? Buffer.ToUpper() : ""));
                                                                        Variables.Add("");
                                                                    }
                                                                    // The MessageBox return codes are the standard IDOK
                                                                    // to IDNO values. A return of 0 leaves Value as it
                                                                    // was from earlier code.
                                                                    switch (RetVal)
                                                                    {
                                                                        case 3:
                                                                            Value = "ABORT";
                                                                            break;
                                                                        case 4:
                                                                            Value = "RETRY";
                                                                            break;
                                                                        case 5:
                                                                            Value = "IGNORE";
                                                                            break;
                                                                        case 1:
                                                                            Value = "OK";
                                                                            break;
                                                                        case 2:
                                                                            Value = "CANCEL";
                                                                            break;
                                                                        case 6:
                                                                            Value = "YES";
                                                                            break;
                                                                        case 7:
                                                                            Value = "NO";
                                                                            break;
                                                                        case 0: // Internal Error
                                                                            break;
                                                                    }
                                                                    // Parameter 5 names the result variable. It is
                                                                    // created when needed and then set from the button
                                                                    // the user pressed.
                                                                    SetVariable(Buffer, Value);
                                                                }
                                                            }
                                                        }
                                                        else if (System.WStrCmp(Types[i - 1], "Terminate Install") == 0)
                                                        {
                                                            // bail out of script - "end of script"
                                                            break;
                                                        }
                                                        else if (System.WStrCmp(Types[i - 1], "Reboot Computer") == 0)
                                                        {
                                                            //
                                                            // *Reboot System*
                                                            //
                                                            MyExitWindows(2);
                                                            // The reboot request is issued and the script stops
                                                            // at once, so no later line runs.
                                                            break;
                                                        }
                                                        else if (System.WStrCmp(Types[i - 1], "Reboot and Resume") == 0)
                                                        {
                                                            //
                                                            // *Reboot System*
                                                            //
                                                            MyExitWindows(2);
                                                            // Like Reboot Computer, this stops the script at
                                                            // once after the restart request.
                                                            break;
                                                        }
                                                        else if (System.WStrCmp(Types[i - 1], "Display Dialog") == 0)
                                                        {
                                                            //
                                                            // *Display Dialog*
                                                            //
                                                            if (System.WStrCmp(ReadOffset(Derefs, References[i - 1], 4), "") != 0)
                                                            {
                                                                // Parameter 4 optionally names a variable that must
                                                                // be TRUE for the dialog to show, and parameter 6
                                                                // inverts that test. A dialog that is not shown sets
                                                                // no result.
                                                                invert = StrToBool(ReadOffset(Derefs, References[i - 1], 6));
                                                                Buffer = GetStringVar(ReadOffset(Derefs, References[i - 1], 4));
                                                                if (System.WStrCmp(Buffer, "") == 0)
                                                                {
                                                                    Buffer = ReadOffset(Derefs, References[i - 1], 4);
                                                                }
                                                                Buffer = GetVariable(Buffer);
                                                                // reverse check means just to negate answer if flag is set
                                                                if (!(StrToBool(Buffer) ^ invert))
                                                                {
                                                                    // we dont even load a dialog, as its not going to be running anyway
                                                                    continue;
                                                                }
                                                            }
                                                            // Wizard dialogs use the handle preloaded for their
                                                            // position and are always shown modally. Other
                                                            // dialogs load into a single "temp" slot.
                                                            if (wizardMode)
                                                            {
                                                                // Wizard dialogs reuse the handle preloaded for
                                                                // their position, and that handle becomes
                                                                // PrimaryWindowHandle.
                                                                Buffer = Convert.ToString(wizardIndex);
                                                                PrimaryWindowHandle = SysUtils.StrToInt(frame.WizardHandles[wizardIndex - 1]);
                                                            }
                                                            else
                                                            {
                                                                Buffer = "temp";
                                                                // Every dialog outside a wizard loads into the
                                                                // single "temp" slot, so showing a new one replaces
                                                                // the previous one.
                                                                PrimaryWindowHandle = uDlgAPIIntfOp.Units.uDlgAPIIntfOp.LoadDesign("temp", GetDialogResourcePath(ReadOffset(Derefs, References[i - 1], 1)));
                                                                if (!StrToBool(ReadOffset(Derefs, References[i - 1], 3)))
                                                                {
                                                                    // Only a modeless dialog is recorded in
                                                                    // ShowingDesign, and Apply Changes passes that
                                                                    // resource to the helper.
                                                                    ShowingDesign = GetDialogResourcePath(ReadOffset(Derefs, References[i - 1], 1));
                                                                }
                                                            }
                                                            // bind the dialog components to the dialog scheme in the dll
                                                            uDlgAPIIntfOp.Units.uDlgAPIIntfOp.BindControls(Buffer);
                                                            // show the dialog scheme via the dll
                                                            if (wizardMode)
                                                            {
                                                                // Wizard dialogs are always modal, so their return
                                                                // value is a button code.
                                                                RetVal = uDlgAPIIntfOp.Units.uDlgAPIIntfOp.ShowDesign(Buffer, true);
                                                            }
                                                            else
                                                            {
                                                                RetVal = uDlgAPIIntfOp.Units.uDlgAPIIntfOp.ShowDesign(Buffer, StrToBool(ReadOffset(Derefs, References[i - 1], 3)));
                                                                // A modeless dialog returns its window handle, which
                                                                // becomes PrimaryWindowHandle for progress messages,
                                                                // and is reported as NOTMODAL. A modal dialog has
                                                                // already closed, so the handle is cleared.
                                                                if (!StrToBool(ReadOffset(Derefs, References[i - 1], 3)))
                                                                {
                                                                    PrimaryWindowHandle = RetVal;
                                                                    RetVal = 0;
                                                                }
                                                                else
                                                                {
                                                                    // the ui is set modally, so remove handle to active window
                                                                    PrimaryWindowHandle = 0;
                                                                }
                                                            }
                                                            // just incase it got minimized or something, restore topness
                                                            if (PrimaryWindowHandle != 0)
                                                            {
                                                                // The window is raised only when a handle is held,
                                                                // which means a modeless dialog or a wizard dialog's
                                                                // preloaded handle.
                                                                Windows.BringWindowToTop((uint)PrimaryWindowHandle);
                                                            }
                                                            // refresh the data now
                                                            SyncStructs("Variables");
                                                            // The three lists are pulled back from the dialog
                                                            // helper after the dialog returns, so values the
                                                            // user entered are visible to the result code below
                                                            // and to later lines.
                                                            SyncStructs("Components");
                                                            SyncStructs("Selections");
                                                            // see if they're returning a value
                                                            if (System.WStrCmp(ReadOffset(Derefs, References[i - 1], 2), "") != 0)
                                                            {
                                                                Buffer = ReadOffset(Derefs, References[i - 1], 2);
                                                                if (!IsVarDefined(Buffer))
                                                                {
                                                                    Variables.Add(((Buffer != null) ? Buffer.ToUpper() : ""));
                                                                    Variables.Add("");
                                                                }
                                                                // The result codes are 6 for Next, 7 for Back and 2
                                                                // for Cancel. In a wizard loop the same code sets
                                                                // the direction for the next step.
                                                                switch (RetVal)
                                                                {
                                                                    case 0:
                                                                        Value = "NOTMODAL";
                                                                        break;
                                                                    case 6:
                                                                        Value = "NEXT";
                                                                        break;
                                                                    case 7:
                                                                        Value = "BACK";
                                                                        break;
                                                                    case 2:
                                                                        Value = "CANCEL";
                                                                        break;
                                                                }
                                                                // A return code other than 0, 2, 6 or 7 stores
                                                                // whatever Value held from earlier code.
                                                                SetVariable(Buffer, Value);
                                                            }
                                                            // Outside a wizard loop the result only goes to the
                                                            // variable, so the line ends here.
                                                            if (!wizardMode)
                                                            {
                                                                continue;
                                                            }
                                                            // A code other than 6, 7 or 2 leaves Counter
                                                            // unchanged, so the next pass moves in the same
                                                            // direction as before.
                                                            switch (RetVal)
                                                            {
                                                                case 6:
                                                                    Counter = 1;
                                                                    break;
                                                                case 7:
                                                                    Counter = -1;
                                                                    break;
                                                                case 2:
                                                                    Counter = 0;
                                                                    break;
                                                            }
                                                        }
                                                        else if (System.WStrCmp(Types[i - 1], "Hide Dialog") == 0)
                                                        {
                                                            //
                                                            // *Hide Dialog*
                                                            //
                                                            uDlgAPIIntfOp.Units.uDlgAPIIntfOp.HideDesign("temp");
                                                            // Closing the "temp" dialog also stops progress
                                                            // messages, because the primary handle is cleared.
                                                            SyncStructs("Variables");
                                                            SyncStructs("Components");
                                                            SyncStructs("Selections");
                                                            // ShowingDesign is cleared so a later Apply Changes
                                                            // no longer reports this dialog to the helper.
                                                            ShowingDesign = "";
                                                            PrimaryWindowHandle = 0;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // Any unhandled error stops the script and reports the 1-based line
                        // number. FinishScript is told the run did not succeed.
                        if (!SilentInstall)
                        {
                            // The line shown is the 1-based script line i at the time of the
                            // error. A silent install shows no box and plays no sound.
                            Windows.MessageBox(0, msg19 + "\r\r" + "Line " + Convert.ToString(i) + ": " + e.Message, "SyteTor", 16);
                            // The sound file is played from the tool's audio folder, and the call
                            // returns without waiting for it to finish.
                            MMSystem.PlaySound(EXEDIR + "audio\\exception.wav", 0, 0x00020001); // SND_FILENAME | SND_ASYNC
                        }
                        // FinishScript is told the run failed, and the method returns here instead
                        // of reaching the success call below.
                        FinishScript(ref frame, false);
                        return;
                    }
                    // restore real state
                    FinishScript(ref frame, true);
                }
            }
        }
    }
}
