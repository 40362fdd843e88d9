/*
 * Resolves compiler-variable If/Else/End blocks in a script and turns the chosen lines into an MSI
 * build. SetMakeContext merges the deref lists and substitutes compiler variables, including a
 * BUILDMODE entry. It then decides which lines are active and retypes the rest as "Ignore".
 * CompileMSI runs SetMakeContext, calls CompileMSIEx and always passes OutDerefs and Types to
 * SetEditContext afterwards. RenderInstallFilesMSI adds one file to the MSI, copies it under the
 * build folder's data directory and numbers source folders through the shared NewSourceListSource
 * list, which dcc creates and Finalization frees.
 */
using System;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using mbuildthread;
using MSIDBWrap;
using Naming = mautomate.Units.mautomate;

namespace mscriptexec.Units
{
    /// <summary>
    /// This unit contains the objects that are responsible for executing the
    /// scripting structures contained in the master source tree.
    /// </summary>
    public partial class mscriptexec {
        /// <summary>
        /// Returns -1 on success; when the If and End counts differ it returns Types.Count - 1 and
        /// puts the message in Error. On a nested call, when BackCounter is already above zero, it
        /// only passes Derefs through as OutDerefs and raises the depth, with nothing evaluated
        /// again. Types is rewritten in place, so the lines of inactive branches end up typed
        /// "Ignore".
        /// </summary>
        public static int SetMakeContext(TList Derefs, TStrings Types, TStrings References, TStrings Comments, string Conditionals, ref TList OutDerefs, ref string Error, int BuildMode) {
            int i = 0;
            bool bo = false;
            int n = 0;
            int rightValue = 0;
            int p = -1;
            Error = "Script compiled successfully";
            if (BackCounter > 0) {
                OutDerefs = Derefs;
                BackCounter++;
            } else {
                BackCounter = 1;
                // The build mode becomes one more conditional. For example, Conditionals "X=1"
                // with BuildMode 1 gives "X=1,BUILDMODE=SFX". A BuildMode other than 0, 1 or 2
                // leaves "BUILDMODE=" with no value.
                if (!string.IsNullOrEmpty(Conditionals)) {
                    Conditionals = Conditionals + ",BUILDMODE=";
                } else {
                    Conditionals = "BUILDMODE=";
                }
                if (BuildMode == 0) {
                    Conditionals = Conditionals + "CD";
                }
                if (BuildMode == 1) {
                    Conditionals = Conditionals + "SFX";
                }
                if (BuildMode == 2) {
                    Conditionals = Conditionals + "WEB";
                }
                // BackTypes keeps a copy of the type list taken before the walk below rewrites
                // Types.
                BackTypes = new TStringList();
                BackTypes.CommaText = Types.CommaText;
                int r = 0;
                int endCount = 0;
                // Counts the uncommented If and End lines. The forward scans in the walk below
                // rely on each If finding its End.
                for (int k = 1; k <= Types.Count; k++) {
                    // Lines marked "C" in Comments are commented out and take no part in block
                    // matching. A null Comments marks no line.
                    if (Comments == null || Comments[k - 1] != "C") {
                        if (Types[k - 1] == "Compiler Variable If") {
                            r = r + 1;
                        }
                        if (Types[k - 1] == "Compiler Variable End") {
                            endCount = endCount + 1;
                        }
                    }
                }
                // A mismatch is reported before any evaluation, so Types is left untouched and
                // OutDerefs is not assigned; no SetEditContext follows, so the depth is put back.
                if (r != endCount) {
                    if (r > endCount) {
                        Error = "Insufficient COMPILER VARIABLE END statements";
                    } else {
                        Error = "Too many COMPILER VARIABLE END statements";
                    }
                    // p marks the last line as the position of the error.
                    p = Types.Count - 1;
                    BackCounter = 0;
                } else {
                    // All deref lists are merged, in order, into one list s, which becomes the
                    // only entry of OutDerefs. The If lines read their operands from it through
                    // ReadOffset.
                    TStringList s = new TStringList();
                    for (int k = 1; k <= Derefs.Count; k++) {
                        for (int j = 1; j <= (Derefs[k - 1] as TStringList).Count; j++) {
                            s.Add((Derefs[k - 1] as TStringList)[j - 1]);
                        }
                    }
                    OutDerefs = new TList();
                    OutDerefs.Add(s);
                    // Each entry is passed through SubstituteCompilerVariables with the extended
                    // Conditionals before any If is evaluated.
                    for (int k = 1; k <= s.Count; k++) {
                        s[k - 1] = SubstituteCompilerVariables(s[k - 1], Conditionals);
                    }
                    // t holds one flag per line. Only lines reached while every enclosing If is
                    // taken are set to "TRUE".
                    TStringList t = new TStringList();
                    for (int k = 1; k <= Types.Count; k++) {
                        t.Add("FALSE");
                    }
                    i = 0;
                    r = 0;
                    bool scoping = false;
                    bool escape = false;
                    bool dest = false;
                    // i is the 1-based number of the current line and r counts the Ifs opened and
                    // not yet closed. dest means the last If was false, so the walk skips to its
                    // Else or End. scoping means an Else ended a taken branch, so the walk skips
                    // to its End. escape means the End that a skip landed on comes next.
                    while (i < Types.Count) {
                        // Skips a false branch. n counts nested Ifs so that their Else and End
                        // lines are passed over. The scan stops at an Else or End at depth 0 that
                        // does not close a nested If. For example, If, A, Else, B, End with a
                        // false If stops at the Else, so the increment below moves into B and B is
                        // marked active.
                        if (dest) {
                            n = 0;
                            do {
                                i++;
                                bo = false;
                                if (Types[i - 1] == "Compiler Variable If" && (Comments == null || Comments[i - 1] != "C")) {
                                    n++;
                                    bo = true;
                                }
                                if (Types[i - 1] == "Compiler Variable End" && (Comments == null || Comments[i - 1] != "C")) {
                                    n--;
                                    if (n >= 0) {
                                        bo = true;
                                    }
                                }
                            } while (!((Types[i - 1] == "Compiler Variable Else" || Types[i - 1] == "Compiler Variable End") && n <= 0 && !bo && (Comments == null || Comments[i - 1] != "C")));
                            dest = false;
                            // Stopping on an End, when there is no Else, steps back one line so
                            // that the increment below lands on this End again, where escape makes
                            // it close the block.
                            if (Types[i - 1] == "Compiler Variable End") {
                                i--;
                                escape = true;
                            }
                        }
                        // An Else was reached after a taken branch, so the whole else part is
                        // skipped to its matching End with the same nesting count, stepping back
                        // so that End is consumed through escape. For example, with If, A, Else,
                        // B, End and a true If, A is marked, B is skipped, and every other line
                        // becomes "Ignore".
                        if (scoping) {
                            n = 0;
                            do {
                                i++;
                                bo = false;
                                if (Types[i - 1] == "Compiler Variable If" && (Comments == null || Comments[i - 1] != "C")) {
                                    n++;
                                    bo = true;
                                }
                                if (Types[i - 1] == "Compiler Variable End" && (Comments == null || Comments[i - 1] != "C")) {
                                    n--;
                                    if (n >= 0) {
                                        bo = true;
                                    }
                                }
                            } while (!(Types[i - 1] == "Compiler Variable End" && n <= 0 && !bo && (Comments == null || Comments[i - 1] != "C")));
                            scoping = false;
                            i = i - 1;
                            escape = true;
                        }
                        // Moves to the next line, passing over lines marked "C". The loop also
                        // stops at the last line even when that line is commented, which the test
                        // at 138 guards.
                        do {
                            i++;
                        } while (!(i >= Types.Count || Comments == null || Comments[i - 1] != "C"));
                        // i passes Types.Count only after the last line has been handled, and that
                        // ends the walk.
                        if (i > Types.Count) {
                            break;
                        }
                        if (Comments == null || Comments[i - 1] != "C") {
                            if (Types[i - 1] == "Compiler Variable If") {
                                bo = true;
                                // Each operand is first looked up with CompilerGetStringVar, and
                                // if that gives nothing, the raw text at reference offset 1 or 3
                                // is used. The left term then always passes through
                                // CompilerGetVariable, while the right term does so only when the
                                // lookup found something.
                                string leftterm = CompilerGetStringVar(ReadOffset(OutDerefs, References[i - 1], 1));
                                if (string.IsNullOrEmpty(leftterm)) leftterm = ReadOffset(OutDerefs, References[i - 1], 1);
                                leftterm = CompilerGetVariable(leftterm, Conditionals);
                                string rightterm = CompilerGetStringVar(ReadOffset(OutDerefs, References[i - 1], 3));
                                if (string.IsNullOrEmpty(rightterm))
                                    rightterm = ReadOffset(OutDerefs, References[i - 1], 3);
                                else
                                    rightterm = CompilerGetVariable(rightterm, Conditionals);
                                // bo was set true above and stays true only when both terms parse
                                // as integers; the comparison is then numeric, otherwise textual.
                                // For example, "10" and "9" with operator "2" give 10 > 9, which
                                // is true, while the ordinal text compare of the same terms would
                                // give false.
                                try {
                                    n = SysUtils.StrToInt(leftterm);
                                    rightValue = SysUtils.StrToInt(rightterm);
                                } catch (Exception) {
                                    bo = false;
                                }
                                // The flag at offset 4 inverts the result, and offset 2 holds the
                                // operator.
                                bool notequal = StrToBool(ReadOffset(OutDerefs, References[i - 1], 4));
                                bool cond = false;
                                if (bo) {
                                    // Numerically, operators "0" and "1" both test equality and
                                    // "2" tests whether left is greater than right. Any other
                                    // operator leaves cond false before the inversion.
                                    if (ReadOffset(OutDerefs, References[i - 1], 2) == "0") cond = n == rightValue;
                                    if (ReadOffset(OutDerefs, References[i - 1], 2) == "1") cond = n == rightValue;
                                    if (ReadOffset(OutDerefs, References[i - 1], 2) == "2") cond = n > rightValue;
                                } else {
                                    if (ReadOffset(OutDerefs, References[i - 1], 2) == "0") cond = leftterm == rightterm;
                                    // In text mode, "1" is true when the right term is non-empty
                                    // and occurs in the left term, compared ordinally and
                                    // case-sensitively.
                                    if (ReadOffset(OutDerefs, References[i - 1], 2) == "1") cond = !string.IsNullOrEmpty(rightterm) && leftterm != null && leftterm.IndexOf(rightterm, StringComparison.Ordinal) != -1;
                                    if (ReadOffset(OutDerefs, References[i - 1], 2) == "2") cond = string.CompareOrdinal(leftterm, rightterm) > 0;
                                }
                                // For example, if the terms are equal and the offset-4 flag is
                                // true, cond becomes false and the branch is skipped.
                                cond = cond ^ notequal;
                                // A false condition skips to the Else or End. Either way the If
                                // opens a block, counted in r, whose End is later consumed without
                                // being marked active.
                                if (!cond){
                                    dest = true;
                                }
                                r = r + 1;
                            } else if (escape && Types[i - 1] == "Compiler Variable End") {
                                // This End was reached through escape after a skip, and it closes
                                // the block its If opened.
                                r--;
                                escape = false;
                            } else if (Types[i - 1] == "Compiler Variable Else") {
                                // An Else met while not skipping means the taken branch has ended,
                                // so the else part is skipped on the next pass.
                                scoping = true;
                            } else {
                                // For any other line, an End closes a block whose branch was
                                // taken, and every remaining line is marked active.
                                if (r > 0 && Types[i - 1] == "Compiler Variable Else") {
                                    scoping = true;
                                } else if (r > 0 && Types[i - 1] == "Compiler Variable End") {
                                    r--;
                                } else
                                    t[i - 1] = "TRUE";
                            }
                        }
                    }
                    // Every line not marked "TRUE" is retyped "Ignore". This covers commented
                    // lines, all If and Else lines, and the Ends that close blocks.
                    for (int k = Types.Count; k >= 1; --k) {
                        if (t[k - 1] != "TRUE")
                            Types[k - 1] = "Ignore";
                    }
                    t.Free();
                }
            }
            // p stays -1 both on success and on a nested call.
            return p;
        }

        /// <summary>
        /// Maps a language name, compared after upper-casing, to a numeric code string. Null, empty
        /// and unknown names give "1033", the same code as "ENGLISH". Names must match the listed
        /// spellings exactly, such as "PORTUGESE (BRAZIL)".
        /// </summary>
        internal static string LangToCode(string Language) {
            string lc = "1033";
            string upper;
            if (Language != null) {
                upper = Language.ToUpper();
            } else {
                upper = "";
            }
            // The names are all distinct, so at most one test matches and no later test overwrites
            // it.
            if (upper == "ARABIC")
                lc = "1025";
            if (upper == "CATALAN")
                lc = "1027";
            if (upper == "CHINESE (TAIWAN)")
                lc = "1028";
            if (upper == "CHINESE (PRC)")
                lc = "2052";
            if (upper == "CZECH")
                lc = "1029";
            if (upper == "DANISH")
                lc = "1030";
            if (upper == "GERMAN")
                lc = "1031";
            if (upper == "GREEK")
                lc = "1032";
            if (upper == "ENGLISH")
                lc = "1033";
            if (upper == "SPANISH")
                lc = "3082";
            if (upper == "ESTONIAN")
                lc = "1061";
            if (upper == "FINNISH")
                lc = "1035";
            if (upper == "FRENCH")
                lc = "1036";
            if (upper == "HEBREW")
                lc = "1037";
            if (upper == "HUNGARIAN")
                lc = "1038";
            if (upper == "ITALIAN")
                lc = "1040";
            if (upper == "JAPANESE")
                lc = "1041";
            if (upper == "KOREAN")
                lc = "1042";
            if (upper == "LITHUANIAN")
                lc = "1063";
            if (upper == "LATVIAN")
                lc = "1062";
            if (upper == "DUTCH")
                lc = "1043";
            if (upper == "NORWEGIAN")
                lc = "1044";
            if (upper == "POLISH")
                lc = "1045";
            if (upper == "PORTUGESE (BRAZIL)")
                lc = "1046";
            if (upper == "PORTUGESE (PORTUGAL)")
                lc = "2070";
            if (upper == "ROMANIAN")
                lc = "1048";
            if (upper == "RUSSIAN")
                lc = "1049";
            if (upper == "CROATIAN")
                lc = "1050";
            if (upper == "SLOVAK")
                lc = "1051";
            if (upper == "SWEDISH")
                lc = "1053";
            if (upper == "THAI")
                lc = "1054";
            if (upper == "TURKISH")
                lc = "1055";
            if (upper == "SLOVENIAN")
                lc = "1060";
            if (upper == "VIETNAMESE")
                lc = "1066";
            if (upper == "BASQUE")
                lc = "1069";
            return lc;
        }

        public static void CompileMSI(string MSIFile, TBuildThread Build, bool Web, TList Derefs, TStrings Types, TStrings References, TStrings Comments, string Conditionals, int BuildMode) {
            TList OutDerefs = default;
            string ErrorMsg = default;
            // A failed make context hands back no lists for SetEditContext, so its error is
            // raised before the try, as CompileScript leaves it too.
            if (SetMakeContext(Derefs, Types, References, Comments, Conditionals, ref OutDerefs, ref ErrorMsg, BuildMode) != -1)
                throw new Exception(ErrorMsg);
            // Types stays rewritten while CompileMSIEx runs. The finally block hands
            // SetEditContext the merged OutDerefs and the rewritten Types whether the compile
            // succeeds or throws.
            try {
                CompileMSIEx(MSIFile, Build, Web);
            } finally {
                SetEditContext(OutDerefs, Types);
            }
        }

        /// <summary>
        /// Adds one file to the MSI through InstallFile and, when Build is given, copies it under
        /// thBuildToFolder's data directory. Returns what Build.DisplayUpdateEx reports, or true
        /// when Build is null. SizeCount grows by the file size before InstallFile runs, so it
        /// includes a file whose install then throws.
        /// </summary>
        public static bool RenderInstallFilesMSI(int Index, int SequenceNr, string Source, string Target, TMSIDBActionCtx Context, TBuildThread Build, string WebStore, ref Int64 SizeCount) {
            uint dwFlags = 0;
            // The entry for this script reference is located in thGlobal. Offsets +4 to +9 after
            // it set bits in dwFlags, which go to InstallFile, and offsets +10 to +12 set bits in
            // Context.dwAttributes.
            if (StrToBool(Naming.thGlobal[Naming.thGlobal.IndexOf(Naming.thScriptReferences[Index]) + 4])) {
                dwFlags |= 1u;
            }
            if (StrToBool(Naming.thGlobal[Naming.thGlobal.IndexOf(Naming.thScriptReferences[Index]) + 5])) {
                dwFlags |= 2u;
            }
            if (StrToBool(Naming.thGlobal[Naming.thGlobal.IndexOf(Naming.thScriptReferences[Index]) + 6])) {
                dwFlags |= 4u;
            }
            if (StrToBool(Naming.thGlobal[Naming.thGlobal.IndexOf(Naming.thScriptReferences[Index]) + 7])) {
                dwFlags |= 512u;
            }
            if (StrToBool(Naming.thGlobal[Naming.thGlobal.IndexOf(Naming.thScriptReferences[Index]) + 8])) {
                dwFlags |= 1024u;
            }
            if (StrToBool(Naming.thGlobal[Naming.thGlobal.IndexOf(Naming.thScriptReferences[Index]) + 9])) {
                dwFlags |= 1048576u;
            }
            if (StrToBool(Naming.thGlobal[Naming.thGlobal.IndexOf(Naming.thScriptReferences[Index]) + 10])) {
                Context.dwAttributes = Context.dwAttributes | 8u;
            }
            if (StrToBool(Naming.thGlobal[Naming.thGlobal.IndexOf(Naming.thScriptReferences[Index]) + 11])) {
                Context.dwAttributes = Context.dwAttributes | 16u;
            }
            if (StrToBool(Naming.thGlobal[Naming.thGlobal.IndexOf(Naming.thScriptReferences[Index]) + 12])) {
                Context.dwAttributes = Context.dwAttributes | 128u;
            }
            // S keeps the full source path for the version, size and copy steps. For example,
            // "C:\dir\a.dll" gives the drive "C:", Source "dir\a.dll" (the +1 drops the separator
            // after the drive) and mapped "C_\dir\a.dll". A Source no longer than its drive gives
            // an empty Source.
            string S = Source;
            string mapped = SysUtils.ExtractFileDrive(S);
            int driveLength = (mapped != null) ? mapped.Length : 0;
            Source = (Source != null && Source.Length > driveLength) ? Source.Substring(driveLength + 1) : "";
            // Colons and backslashes in the drive part become underscores, so the drive turns into
            // a single folder name.
            mapped = SysUtils.StringReplace(mapped, ":", "_", TReplaceFlags.rfReplaceAll);
            mapped = SysUtils.StringReplace(mapped, "\\", "_", TReplaceFlags.rfReplaceAll);
            mapped = mapped + "\\" + Source;
            string folder = mUtils.Units.mUtils.AssertDir(SysUtils.ExtractFilePath(mapped));
            string lowerFolder;
            if (folder != null) {
                lowerFolder = folder.ToLower();
            } else {
                lowerFolder = "";
            }
            // Each distinct lower-cased source folder is stored once. Its index in
            // NewSourceListSource then stands in for the folder, so mapped becomes that index as a
            // directory plus the file name, for example index 0 with "a.dll".
            if (NewSourceListSource.IndexOf(lowerFolder) == -1) {
                NewSourceListSource.Add(lowerFolder);
            }
            int oi = NewSourceListSource.IndexOf(lowerFolder);
            mapped = string.Concat(mUtils.Units.mUtils.AssertDir(Convert.ToString(oi)), SysUtils.ExtractFileName(mapped));
            int major = 0, minor = 0, release = 0, revision = 0, extraA = 0, extraB = 0;
            // Only the first four version parts go into lpFileVersion, for example 1.2.0.5.
            uMIASysInfo.Units.uMIASysInfo.GetFileVersion(S, ref major, ref minor, ref release, ref revision, ref extraA, ref extraB);
            TMSIDBWrapFileInfo FileInfo = new TMSIDBWrapFileInfo();
            FileInfo.lpFileVersion = Convert.ToString(major) + "." + Convert.ToString(minor) + "." + Convert.ToString(release) + "." + Convert.ToString(revision);
            // The file is opened only to read its size, which is stored in FileInfo and added to
            // the caller's running SizeCount.
            TFileStream stream = new TFileStream(S, 0, 32);
            FileInfo.uiFileSize = stream.Size;
            SizeCount += stream.Size;
            stream.Free();
            // The MSI records the file under WebStore plus the numbered path, and any nonzero
            // result aborts with an exception.
            if (MSIDBWrap.Units.MSIDBWrap.InstallFile(ref Context, (uint)SequenceNr, WebStore + mapped, Target, ref FileInfo, "", dwFlags) != 0)
                throw new Exception("Unable to compile MSI action install files");
            bool proceed = true;
            if (Build != null) {
                // For an offline or empty store, the file is copied to the same numbered path
                // under data that InstallFile recorded.
                if (WebStore == "OFFLINE\\" || string.IsNullOrEmpty(WebStore)) {
                    SysUtils.ForceDirectories(SysUtils.ExtractFilePath(Naming.thBuildToFolder + "data\\" + WebStore + mapped));
                    if (!Windows.CopyFile(S, Naming.thBuildToFolder + "data\\" + WebStore + mapped, false))
                        throw new Exception("Unable to copy file " + S);
                    proceed = Build.DisplayUpdateEx("Copied file " + S);
                } else if (Naming.thProhibitedScriptFetches.IndexOf(WebStore) == -1) {
                    // Other stores not listed in thProhibitedScriptFetches get the original folder
                    // layout. The index directory in mapped is parsed back and replaced by its
                    // stored lower-cased folder, so "0" plus "a.dll" becomes the folder c_\dir
                    // plus "a.dll". Prohibited stores are only reported as skipped.
                    string targetPath = SysUtils.ExtractFilePath(Naming.thBuildToFolder + "data\\" + WebStore + mUtils.Units.mUtils.AssertDir(NewSourceListSource[SysUtils.StrToInt(mUtils.Units.mUtils.DeAssertDir(SysUtils.ExtractFilePath(mapped)))]));
                    SysUtils.ForceDirectories(targetPath);
                    if (!Windows.CopyFile(S, Naming.thBuildToFolder + "data\\" + WebStore + mUtils.Units.mUtils.AssertDir(NewSourceListSource[SysUtils.StrToInt(mUtils.Units.mUtils.DeAssertDir(SysUtils.ExtractFilePath(mapped)))]) + SysUtils.ExtractFileName(mapped), false))
                        throw new Exception("Unable to copy file " + S);
                    proceed = Build.DisplayUpdateEx("Copied file " + S);
                } else
                    proceed = Build.DisplayUpdateEx("Skipped file " + S);
            }
            // A false value from DisplayUpdateEx is passed straight back to the caller.
            return proceed;
        }
		
        /// <summary>
        /// Frees the nine shared lists that dcc creates, in the same order.
        /// </summary>
        public static void Finalization() {
            try {
                Variables.Free();
                Labels.Free();
                Lines.Free();
                Components.Free();
                Selections.Free();
                ComponentHints.Free();
                ComponentSpaces.Free();
                OverrideVars.Free();
                NewSourceListSource.Free();
            } finally {
            }
        }

        /// <summary>
        /// Creates the nine shared lists, including NewSourceListSource, which
        /// RenderInstallFilesMSI fills. It must run before any method here that uses them.
        /// </summary>
        public static void dcc() {
            Variables = new TStringList();
            Labels = new TStringList();
            Lines = new TStringList();
            Components = new TStringList();
            Selections = new TStringList();
            ComponentHints = new TStringList();
            ComponentSpaces = new TStringList();
            OverrideVars = new TStringList();
            NewSourceListSource = new TStringList();
        }
    }
}
