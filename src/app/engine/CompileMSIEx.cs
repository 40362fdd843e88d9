/*
 * Turns the prepared script into a Windows Installer database. CompileMSIEx creates the database,
 * writes summary information and Add/Remove Programs properties, then walks the script lines in
 * order. Across that walk it keeps the current disk number, the current media folder (WebStore),
 * the defined feature paths and a running installed size. Each supported line becomes MSIDBWrap
 * rows conditioned on its LINE<i> property, and a nonzero result aborts the build with the line
 * number. StageFileMSI numbers source folders in NewSourceListSource and copies files into the
 * build output; ClampMSI and AttributeBlockMSI prepare the arguments.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using mbuildthread;
using MSIDBWrap;
using Naming = mautomate.Units.mautomate;
using DB = MSIDBWrap.Units.MSIDBWrap;

namespace mscriptexec.Units
{
    public partial class mscriptexec
    {
        /// <summary>
        /// Builds the Windows Installer database MSIFile from the script that SetMakeContext
        /// prepared (Naming.thScriptTypes / thScriptReferences / thScriptComments, the fields in
        /// Naming.thGlobal after each reference). It walks the lines as RunScriptEx does: every
        /// action that RunScriptEx hands to the installer (it sets Lines[i-1] = "TRUE" and the
        /// properties PARAMETER&lt;i&gt;_&lt;n&gt;) becomes the table rows of its own component,
        /// joined to the FEATURE_ID feature and conditioned on LINE&lt;i&gt;="TRUE" (set from the
        /// Lines list by the installer helper), its run-time values referenced as
        /// [PARAMETER&lt;i&gt;_&lt;n&gt;]. Files go to the media of their Web Media Block (Web) or
        /// to disk 1, and are copied into the build output through RenderInstallFilesMSI.
        /// </summary>
        public static void CompileMSIEx(string MSIFile, TBuildThread Build, bool Web)
        {
            // Database handle filled by CreateMSIDatabaseWithInfo; the finally block closes it
            // however the build ends.
            int h = 0;
            // Checked before creation, so a missing product name means no database is created at
            // all.
            if (string.IsNullOrEmpty(Naming.thProjectStruct.Name))
                throw new Exception("Product name required");
            // Any nonzero return is failure; this throw comes before the try, so the finally block
            // below does not run for it.
            if (DB.CreateMSIDatabaseWithInfo(MSIFile, ref h, Naming.thProjectStruct.Manufacturer, Naming.thProjectStruct.Name, Naming.thProjectStruct.Code, Naming.thProjectStruct.Version, LangToCode(Naming.thProjectStruct.Language), Naming.thProjectStruct.UpgradeCode) != 0)
                throw new Exception("Unable to create Windows Installer database " + MSIFile);
            try
            {
                _FILETIME now = default;
                // The local time as a 64-bit FILETIME, split in two: the cast keeps the low 32
                // bits and the shift by 32 keeps the high ones.
                long ft = DateTime.Now.ToFileTime();
                now.dwLowDateTime = (uint)ft;
                now.dwHighDateTime = (uint)(ft >> 32);
                // The summary stream gets code page 1252. The remaining summary values are
                // constants or project fields, and the revision is written only when the project
                // has one.
                DB.SetSummaryInfo_Codepage(h, 1252);
                DB.SetSummaryInfo_Title(h, Naming.thProjectStruct.Title);
                DB.SetSummaryInfo_Subject(h, Naming.thProjectStruct.Subject);
                DB.SetSummaryInfo_Author(h, Naming.thProjectStruct.Author);
                DB.SetSummaryInfo_Keywords(h, "Installer");
                DB.SetSummaryInfo_Comments(h, Naming.thProjectStruct.Comments);
                DB.SetSummaryInfo_LastSavedBy(h, Naming.thProjectStruct.Author);
                if (!string.IsNullOrEmpty(Naming.thProjectStruct.Revision))
                    DB.SetSummaryInfo_RevisionNumber(h, Naming.thProjectStruct.Revision);
                DB.SetSummaryInfo_CreateTimeDate(h, now);
                DB.SetSummaryInfo_LastSaveTimeDate(h, now);
                DB.SetSummaryInfo_PageCount(h, 200);
                DB.SetSummaryInfo_WordCount(h, 2);
                DB.SetSummaryInfo_CreatingApplication(h, "SyteTor");
                DB.SetSummaryInfo_Security(h, 2);
                // Name/value pairs: each even index holds a property name and the next index holds
                // its value.
                string[] props = { "ARPCONTACT", Naming.thProjectStruct.arContact, "ARPHELPLINK", Naming.thProjectStruct.arHelp, "ARPURLUPDATEINFO", Naming.thProjectStruct.arUpdates, "ARPCOMMENTS", Naming.thProjectStruct.arComments, "ARPURLINFOABOUT", Naming.thProjectStruct.arPublisher };
                // Empty values are skipped, so no empty property row is written; a failed write
                // stops the build.
                for (int k = 0; k < props.Length; k += 2)
                    if (!string.IsNullOrEmpty(props[k + 1]) && DB.SetProperty(h, props[k], props[k + 1]) != 0)
                        throw new Exception("Unable to set property " + props[k]);
                // Parallel lists indexed by line, where line i uses entry i-1 of each. Types
                // decides the line count, and Comments may be null.
                TStrings Types = Naming.thScriptTypes, References = Naming.thScriptReferences, Comments = Naming.thScriptComments;
                // The root feature keeps the name the merge modules are merged into; each Define
                // Component becomes a sub-feature under its parent path.
                if (DB.CreateFeature(h, "FEATURE_ID", "", Naming.thProjectStruct.Name, Naming.thProjectStruct.Name, 1) != 0)
                    throw new Exception("Unable to create feature");
                // Upper-cased paths of the Define Component lines seen so far; the feature for
                // list index k is named FEATURE<k+1>.
                TStringList features = new TStringList();
                // Cleared for each build, so StageFileMSI numbers source folders from 0 again.
                NewSourceListSource.Clear();
                // Each line's fetch names the media its files are staged in (WebStore, set below
                // on the lines that stage files); the media of blocks excluded from the build are
                // listed as prohibited. The build archives and the run fetches by these names.
                Naming.thProhibitedScriptFetches.Clear();
                // Pads the fetch list so every line index used below exists; each entry is then
                // reset as its line is reached.
                while (Naming.thScriptFetches.Count < Types.Count)
                    Naming.thScriptFetches.Add("");
                // Running total of staged file sizes in bytes, passed by reference to staging.
                long SizeCount = 0;
                // Current disk number; it only goes up, by one for each named Web Media Block,
                // starting from media 1 created just below.
                uint disk = 1;
                // In a web build, files outside any named block are staged under OFFLINE\;
                // otherwise they go to the top of data\.
                string WebStore = Web ? "OFFLINE\\" : "";
                // Disk 1 exists before any line is read, so lines before the first named block use
                // it.
                if (DB.CreateMedia(h, disk, Naming.thProjectStruct.Name, "DISK1") != 0)
                    throw new Exception("Unable to create media");
                // Beside the media lies the file named after the product code, by which a run of the
                // installed product (Apply Changes in maintenance) knows its original setup sources.
                if (Build != null)
                {
                    SysUtils.ForceDirectories(Naming.thBuildToFolder + "data\\");
                    // FileCreate followed by FileClose leaves an empty file whose name alone
                    // carries the information.
                    SysUtils.FileClose(SysUtils.FileCreate(Naming.thBuildToFolder + "data\\" + Naming.thProjectStruct.Code));
                }
                for (int i = 1; i <= Types.Count; i++)
                {
                    string t = Types[i - 1];
                    // Reset first, so skipped lines and lines that stage nothing end with an empty
                    // fetch.
                    Naming.thScriptFetches[i - 1] = "";
                    // Commented-out lines and Ignore/Comment lines produce no rows and keep their
                    // fetch empty.
                    if ((Comments != null && Comments[i - 1] == "C") || t == "Ignore" || t == "Comment")
                        continue;
                    // The fields of line i follow its reference in thGlobal; a reference that is
                    // not found gives at = -1.
                    int at = Naming.thGlobal.IndexOf(References[i - 1]);
                    // F(k) is the k-th field after the reference, or "" when the reference is
                    // missing or the list ends, so absent fields read as empty instead of
                    // throwing.
                    Func<int, string> F = k => at >= 0 && at + k < Naming.thGlobal.Count ? Naming.thGlobal[at + k] : "";
                    // P(n) builds the installer property reference for field n of this line, e.g.
                    // i = 3 and n = 2 give [PARAMETER3_2], whose value is filled in at install
                    // time.
                    Func<int, string> P = n => "[PARAMETER" + Convert.ToString(i) + "_" + Convert.ToString(n) + "]";
                    TMSIDBActionCtx ctx = new TMSIDBActionCtx();
                    ctx.hMSIDBHandle = h;
                    ctx.lpFeature = "FEATURE_ID";
                    ctx.lpCondition = "LINE" + Convert.ToString(i) + "=\"TRUE\"";
                    // Stays 0 for types that create nothing, so those lines pass the check at the
                    // end of the loop.
                    uint r = 0;
                    if (t == "Define Component")
                    {
                        // Trailing backslash removed; e.g. "Tools\Docs" gives cut = 5, and the
                        // parent is looked up as "TOOLS".
                        string path = mUtils.Units.mUtils.DeAssertDir(F(1));
                        int cut = path.LastIndexOf('\\');
                        // A parent is found only when its Define Component line came earlier; a
                        // top-level path (cut <= 0) or an unknown parent goes under FEATURE_ID.
                        int pi = cut > 0 ? features.IndexOf(path.Substring(0, cut).ToUpper()) : -1;
                        // If TOOLS was the first entry (index 0), the parent is FEATURE1.
                        string parent = pi != -1 ? "FEATURE" + Convert.ToString(pi + 1) : "FEATURE_ID";
                        // Added after the parent search, so the new feature is named
                        // FEATURE<count>, e.g. FEATURE2 when it is the second path.
                        features.Add(path.ToUpper());
                        // The title is the last path segment (the whole path when there is no
                        // backslash) and the description is field 3. Field 2 true gives attribute
                        // value 1, otherwise 4.
                        r = DB.CreateFeature(h, "FEATURE" + Convert.ToString(features.Count), parent, path.Substring(cut + 1), F(3), StrToBool(F(2)) ? 1 : 4);
                    }
                    else if (t == "Web Media Block")
                    {
                        // Offline content (no media name) is staged under OFFLINE\ (Web) and stays on the
                        // current media, whose LastSequence only grows.
                        if (Web && F(1) != "")
                        {
                            // Later files go to this block's folder, and a new media is opened
                            // with the next disk number and the block name in both name arguments.
                            WebStore = mUtils.Units.mUtils.AssertDir(F(1));
                            // With field 3 set, the block's folder is listed as prohibited, and
                            // StageFileMSI then copies nothing into it.
                            if (StrToBool(F(3)))
                                Naming.thProhibitedScriptFetches.Add(WebStore);
                            disk++;
                            r = DB.CreateMedia(h, disk, F(1), F(1));
                        }
                        else
                            WebStore = Web ? "OFFLINE\\" : "";
                    }
                    else if (PlugAct.IndexOf(t) != -1)
                    {
                        // Set by the plug-in when its DLL must travel with the setup.
                        bool Fetch = false;
                        // The DLL is always taken from the project folder by file name, whatever
                        // folder field 2 names.
                        string dll = mUtils.Units.mUtils.PROJDIR + SysUtils.ExtractFileName(F(2));
                        // A negative result is failure; the fifth argument tells the plug-in
                        // whether a build output is being produced.
                        if (mextend.Units.mextend.Plug_CompileTime(dll, h, F(1), Naming.thBuildToFolder, Build != null, ref Fetch) < 0)
                            throw new Exception("Unable to compile plug-in action " + t);
                        // The line's fetch names the current media folder only when the plug-in
                        // asks for it.
                        if (Fetch)
                            Naming.thScriptFetches[i - 1] = WebStore;
                        if (Fetch && Build != null)
                        {
                            SysUtils.ForceDirectories(Naming.thBuildToFolder + "data\\" + WebStore);
                            // The DLL is copied into the current media folder, overwriting any
                            // earlier copy.
                            if (!Windows.CopyFile(dll, Naming.thBuildToFolder + "data\\" + WebStore + SysUtils.ExtractFileName(dll), false))
                                throw new Exception("Unable to copy file " + dll);
                        }
                    }
                    else if (t == "Install Files")
                    {
                        // Set before staging, so a line whose search finds no files still names
                        // its media folder.
                        Naming.thScriptFetches[i - 1] = WebStore;
                        // A folder source (…\*.*) takes its files, and with Recursive (field 2)
                        // those of its subfolders, each below the same relative folder of the target.
                        string src = F(1);
                        TStringList files;
                        // Wildcards trigger a search; a plain path is installed as a single file.
                        if (src.IndexOf('*') != -1 || src.IndexOf('?') != -1)
                            files = mUtils.Units.mUtils.FindAllFilesEx(src, StrToBool(F(2)), false);
                        else
                        {
                            files = new TStringList();
                            files.Add(src);
                        }
                        // The folder of the source, with a trailing backslash, against which each
                        // file's relative folder is measured.
                        string root = mUtils.Units.mUtils.AssertDir(SysUtils.ExtractFilePath(src));
                        try
                        {
                            for (int k = 0; k < files.Count; k++)
                            {
                                string rel = SysUtils.ExtractFilePath(files[k]);
                                // E.g. root C:\src\ and file C:\src\sub\a.txt give rel sub\, so
                                // the file goes to [PARAMETERi_1]\sub\; files directly in root
                                // give an empty rel.
                                rel = rel.Length > root.Length ? rel.Substring(root.Length) : "";
                                // The current disk is passed, so files land on the media of the
                                // latest Web Media Block.
                                if (!RenderInstallFilesMSI(i - 1, (int)disk, files[k], mUtils.Units.mUtils.AssertDir(P(1)) + rel, ctx, Build, WebStore, ref SizeCount))
                                    throw new Exception("Aborted by user");
                            }
                        }
                        finally
                        {
                            // Freed even when a copy fails or the user aborts.
                            files.Free();
                        }
                    }
                    else if (t == "Write Registry")
                    {
                        // Root: HKCR, HKCU, HKLM, HKU, user dependent; operation: write value,
                        // create key, delete key at uninstall, create key and delete it at uninstall.
                        uint[] roots = { 1, 2, 3, 4, 0 };
                        uint[] ops = { 0, 1, 2, 4 };
                        TMSIDBRegValue v = new TMSIDBRegValue();
                        // Field 7 true writes the number in field 5 (0 if it is not numeric) as
                        // type 1; otherwise the value is the line's parameter 3, as type 2.
                        if (StrToBool(F(7)))
                        {
                            v.dwType = 1;
                            v.iValue = SysUtils.StrToIntDef(F(5), 0);
                        }
                        else
                        {
                            v.dwType = 2;
                            v.lpValue = P(3);
                        }
                        // Both indexes are clamped: a root of 9 uses the last entry, 0, and an
                        // operation of -1 uses the first; a missing root reads as 2, giving 3.
                        r = DB.SetRegistryEntryValue(ref ctx, roots[ClampMSI(4, SysUtils.StrToIntDef(F(2), 2))], P(1), P(2), ref v, ops[ClampMSI(3, SysUtils.StrToIntDef(F(1), 0))]);
                    }
                    else if (t == "Create Folder")
                        r = DB.CreateFolder(ref ctx, P(1));
                    else if (t == "Create Shortcut")
                    {
                        // Field 9 picks one of these three values, clamped to the array.
                        int[] sizes = { 0, 3, 7 };
                        TMSIDBWrapShortcutHotKey hk = new TMSIDBWrapShortcutHotKey();
                        // Fields 5 and 6 only decide whether parameters 3 and 4 are referenced,
                        // with an empty string otherwise; the hot-key record keeps its defaults.
                        r = DB.CreateShortcut(ref ctx, mUtils.Units.mUtils.AssertDir(P(1)) + F(2), P(2), F(5) != "" ? P(3) : "", F(6) != "" ? P(4) : "", F(4), F(7), SysUtils.StrToIntDef(F(8), 0), sizes[ClampMSI(2, SysUtils.StrToIntDef(F(9), 0))], ref hk);
                    }
                    else if (t == "Copy/Move Local Files")
                        r = DB.MoveLocalFiles(ref ctx, mUtils.Units.mUtils.AssertDir(P(1)) + F(2), P(2), F(4), StrToBool(F(5)) ? 0u : 1u);
                    else if (t == "Delete Files")
                    {
                        // Field 3 sets bit 1 and field 4 sets bit 2, so both true give 3.
                        uint mode = (StrToBool(F(3)) ? 1u : 0u) | (StrToBool(F(4)) ? 2u : 0u);
                        // With neither bit set, no row is written and r stays 0.
                        if (mode != 0)
                            r = DB.DeleteLocalFiles(ref ctx, mUtils.Units.mUtils.AssertDir(P(1)) + F(2), mode);
                    }
                    else if (t == "Edit INI File")
                        r = DB.SetINIEntryValue(ref ctx, mUtils.Units.mUtils.AssertDir(P(1)) + F(2), P(2), F(5) != "" ? P(3) : null, P(4), (uint)SysUtils.StrToIntDef(F(3), 0));
                    else if (t == "Control Service")
                    {
                        // Lookup tables for the install and uninstall choices, indexed by fields 3
                        // and 4.
                        uint[] onInstall = { 1, 2, 2 | 8 }, onUninstall = { 16, 32, 32 | 128 };
                        int a = SysUtils.StrToIntDef(F(3), -1), b = SysUtils.StrToIntDef(F(4), -1);
                        // Out-of-range or non-numeric choices add nothing; e.g. a = 2, b = 1 and
                        // field 5 true give 10 | 32 | 256 = 298.
                        uint events = (a >= 0 && a < 3 ? onInstall[a] : 0) | (b >= 0 && b < 3 ? onUninstall[b] : 0) | (StrToBool(F(5)) ? 256u : 0u);
                        r = DB.ControlService(ref ctx, P(1), events, P(2));
                    }
                    else if (t == "Install Service")
                    {
                        // Start value from field 11 and error value from field 12, each clamped to
                        // three entries; a missing field 12 picks index 1.
                        uint[] starts = { 2, 3, 4 }, errors = { 0, 1, 3 };
                        Naming.thScriptFetches[i - 1] = WebStore;
                        // Stages the service file named in field 1 and returns its version and
                        // size; staged receives its source path within the media.
                        TMSIDBWrapFileInfo fi = StageFileMSI(F(1), WebStore, Build, ref SizeCount, out string staged);
                        // Field 7 equal to 1 gives 32, anything else 16, and field 8 adds 256;
                        // parameters 8 and 7 are referenced only when fields 13 and 14 are filled.
                        r = DB.InstallService(ref ctx, disk, staged, ref fi, P(1), F(3), 0, P(2), P(3), (SysUtils.StrToIntDef(F(7), 0) == 1 ? 32u : 16u) | (StrToBool(F(8)) ? 256u : 0u), starts[ClampMSI(2, SysUtils.StrToIntDef(F(11), 0))], errors[ClampMSI(2, SysUtils.StrToIntDef(F(12), 1))], P(4), P(5), F(13) != "" ? P(8) : null, F(14) != "" ? P(7) : null, P(6), P(9));
                    }
                    else if (t == "Install ODBC Driver")
                    {
                        // Allocated before the try, so the finally frees it even when staging
                        // throws.
                        IntPtr attrs = AttributeBlockMSI(F(6));
                        Naming.thScriptFetches[i - 1] = WebStore;
                        try
                        {
                            TMSIDBWrapFileInfo fi = StageFileMSI(F(2), WebStore, Build, ref SizeCount, out string staged);
                            // A setup file named in field 3 is staged and passed as well; without
                            // one, zero pointers are passed for its path and info.
                            if (F(3) != "")
                            {
                                TMSIDBWrapFileInfo si = StageFileMSI(F(3), WebStore, Build, ref SizeCount, out string stagedSetup);
                                r = DB.InstallODBCDriver(ref ctx, disk, staged, ref fi, stagedSetup, ref si, P(1), F(5), 0, F(1), attrs);
                            }
                            else
                                r = DB.InstallODBCDriver(ref ctx, disk, staged, ref fi, IntPtr.Zero, IntPtr.Zero, P(1), F(5), 0, F(1), attrs);
                        }
                        finally
                        {
                            Marshal.FreeHGlobal(attrs);
                        }
                    }
                    else if (t == "Create ODBC DSN")
                    {
                        // Attribute block from field 4, freed after the call whatever it returns.
                        IntPtr attrs = AttributeBlockMSI(F(4));
                        try
                        {
                            // Field 3 true gives 0, otherwise 1.
                            r = DB.InstallODBCDataSource(ref ctx, F(1), F(2), StrToBool(F(3)) ? 0u : 1u, attrs);
                        }
                        finally
                        {
                            Marshal.FreeHGlobal(attrs);
                        }
                    }
                    if (r != 0)
                        throw new Exception("Unable to compile MSI action " + t.ToLower() + " (line " + Convert.ToString(i) + ", error " + Convert.ToString(r) + ")");
                }
                features.Free();
                // Total bytes counted by staging across all lines.
                InstalledSize = SizeCount;
                // ARPSIZE is written in kilobytes, rounded down: 3,500,000 bytes give 3417.
                DB.SetProperty(h, "ARPSIZE", Convert.ToString(SizeCount / 1024));
            }
            finally
            {
                // Runs on success and on every throw after the database was created.
                DB.CloseMSIDatabase(h);
            }
        }

        /// <summary>
        /// Copies a file an action installs (a service or ODBC driver file) into the build output
        /// the way RenderInstallFilesMSI does, returns its version and size, and in Staged its
        /// source path in the media (WebStore + "&lt;source folder index&gt;\name").
        /// </summary>
        internal static TMSIDBWrapFileInfo StageFileMSI(string Source, string WebStore, TBuildThread Build, ref long SizeCount, out string Staged)
        {
            // Lower-cased, with a trailing backslash; e.g. C:\Tools\Bin\x.dll gives c:\tools\bin\.
            string folder = mUtils.Units.mUtils.AssertDir(SysUtils.ExtractFilePath(Source)).ToLower();
            string drive = SysUtils.ExtractFileDrive(folder);
            // Turns the drive into a folder name: c:\tools\bin\ becomes c_\tools\bin\, and a
            // folder that is only the drive gives c_\.
            folder = mUtils.Units.mUtils.AssertDir(drive.Replace(":", "_").Replace("\\", "_") + "\\" + (folder.Length > drive.Length ? folder.Substring(drive.Length + 1) : ""));
            // Each distinct source folder is listed once, and its index in the list names its
            // folder in the media.
            if (NewSourceListSource.IndexOf(folder) == -1)
                NewSourceListSource.Add(folder);
            // E.g. the first folder met gets index 0, so Staged becomes 0\x.dll.
            Staged = mUtils.Units.mUtils.AssertDir(Convert.ToString(NewSourceListSource.IndexOf(folder))) + SysUtils.ExtractFileName(Source);
            int major = 0, minor = 0, release = 0, revision = 0, extraA = 0, extraB = 0;
            // The four version parts are joined below into a dotted string such as 6.1.0.2.
            uMIASysInfo.Units.uMIASysInfo.GetFileVersion(Source, ref major, ref minor, ref release, ref revision, ref extraA, ref extraB);
            TMSIDBWrapFileInfo fi = new TMSIDBWrapFileInfo();
            fi.lpFileVersion = Convert.ToString(major) + "." + Convert.ToString(minor) + "." + Convert.ToString(release) + "." + Convert.ToString(revision);
            // The size is counted even when no copy is made.
            fi.uiFileSize = new System.IO.FileInfo(Windows.Native(Source)).Length;
            SizeCount += fi.uiFileSize;
            // Nothing is copied without a build, or when the current media folder is prohibited.
            if (Build != null && Naming.thProhibitedScriptFetches.IndexOf(WebStore) == -1)
            {
                // OFFLINE\ and the top level use the numbered layout (data\OFFLINE\0\x.dll); a
                // named block keeps the drive-based folder (data\Block1\c_\tools\bin\x.dll).
                string to = Naming.thBuildToFolder + "data\\" + WebStore + (WebStore == "OFFLINE\\" || WebStore == "" ? Staged : folder + SysUtils.ExtractFileName(Source));
                SysUtils.ForceDirectories(SysUtils.ExtractFilePath(to));
                if (!Windows.CopyFile(Source, to, false))
                    throw new Exception("Unable to copy file " + Source);
                // A false result from the build thread stops staging as a user abort.
                if (!Build.DisplayUpdateEx("Copied file " + Source))
                    throw new Exception("Aborted by user");
            }
            // The media folder is prefixed last, e.g. OFFLINE\0\x.dll.
            Staged = WebStore + Staged;
            return fi;
        }

        /// <summary>
        /// Keeps an index inside 0..High: ClampMSI(2, 5) is 2 and ClampMSI(2, -1) is 0.
        /// </summary>
        internal static int ClampMSI(int High, int Value)
        {
            return Value < 0 ? 0 : Value > High ? High : Value;
        }

        /// <summary>
        /// The "key=value\0key=value\0\0" block MSIDBWrap takes for ODBC attributes, from a memo
        /// flattened with $NEWLINE$ between its lines; free it with Marshal.FreeHGlobal.
        /// </summary>
        internal static IntPtr AttributeBlockMSI(string Flat)
        {
            string block = "";
            // Trimming also drops a trailing carriage return, and blank lines are left out; e.g.
            // "DSN=A", "" and " UID=b " give DSN=A\0UID=b\0.
            foreach (string line in SingleLineToMultiLine(Flat ?? "").Split('\n'))
                if (line.Trim() != "")
                    block += line.Trim() + "\0";
            // Every byte of the block (Mono's StringToHGlobalAnsi ends it at the first zero).
            byte[] bytes = System.Text.Encoding.Default.GetBytes(block + "\0");
            // The bytes come from Encoding.Default and end with the extra zero that closes the
            // block; an empty input yields a single zero byte. The caller owns the memory.
            IntPtr p = Marshal.AllocHGlobal(bytes.Length);
            Marshal.Copy(bytes, 0, p, bytes.Length);
            return p;
        }
    }
}
