/*
 * Prepares install scripts for building: it replaces $name$ placeholders from the Variables list
 * and #name# placeholders from a comma-separated NAME=VALUE string, and runs a
 * conditional-compilation pass. That pass works over parallel per-line lists (Types, References,
 * Comments), and their Compiler Variable If, Else and End lines decide which script lines survive.
 * SetMakeContext flattens the reference lists, evaluates the conditions and overwrites each
 * dropped line's type with "Ignore"; SetEditContext undoes this, and the two must be paired, as
 * CompileMSI does around CompileMSIEx. BackCounter and BackTypes are the state that pair shares,
 * so a nested call reuses the outer context. RenderInstallFilesMSI adds one file to an MSI action,
 * rewrites its source path into a numbered folder tracked in NewSourceListSource, and copies the
 * file into the build's data folder.
 */
using System;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using MSIDBWrap;
using mbuildthread;
using static Elrevia.Delphi.Units.System;
using static Elrevia.Vcl.Units.Windows;
using static Elrevia.Vcl.Units.Classes;
using static Elrevia.Vcl.Units.CheckLst;
using static Elrevia.Vcl.Units.ComCtrls;
using static mUtils.Units.mUtils;
using static mextend.Units.mextend;
using static mscriptexecthread.Units.mscriptexecthread;
using static Elrevia.Vcl.Units.Forms;
using static Elrevia.Vcl.Units.Controls;
using static uTrans.Units.uTrans;
using static Elrevia.Vcl.Units.Messages;
using static uDlgAPIIntfOp.Units.uDlgAPIIntfOp;
using static Elrevia.Vcl.Units.MMSystem;
using static mui.Units.mui;
using static MSIDBWrap.Units.MSIDBWrap;
using static mbuildthread.Units.mbuildthread;
using static mplugins.Units.mplugins;
using static mautomate.Units.mautomate;
using static uExtractMedia.Units.uExtractMedia;
using static uRetryExtract.Units.uRetryExtract;
using static uGrabMedia.Units.uGrabMedia;
using static uCopyMedia.Units.uCopyMedia;
using static Elrevia.Vcl.Units.FileCtrl;
using static Elrevia.Vcl.Units.SysUtils;
using static uMIASysInfo.Units.uMIASysInfo;
using static Elrevia.Vcl.Units.Registry;
using static uRetryDownload.Units.uRetryDownload;
using static uRetryDownloadEx.Units.uRetryDownloadEx;
using static uRunApp.Units.uRunApp;
using static Elrevia.Vcl.Units.StdCtrls;

namespace mscriptexec.Units
{
    public partial class mscriptexec
    {
        public static TStringList PlugAct;
        public static TStringList Variables;
        public static TStringList Labels;
        public static TStringList Lines;
        public static TStringList Components;
        public static TStringList Selections;
        public static TStringList ComponentHints;
        public static TStringList ComponentSpaces;
        public static TStringList OverrideVars;
        public static bool SilentInstall = false;
        public static string LoggedInstall = "";
        public static string CommandLine = "";
        public static string SFXFileName = "";
        /// <summary>
        /// Lowercased source folders seen by RenderInstallFilesMSI; a folder's position in this
        /// list is the number that names its folder in built paths, so the same folder keeps the
        /// same number for as long as the list lives.
        /// </summary>
        public static TStringList NewSourceListSource;
        /// <summary>
        /// Copy of Types taken by the outermost SetMakeContext; SetEditContext copies it back and
        /// frees it.
        /// </summary>
        internal static TStringList BackTypes;
        /// <summary>
        /// Depth of open SetMakeContext calls: 0 means none, 1 means the outermost context owns the
        /// flattened lists, and higher values are nested calls that changed nothing.
        /// </summary>
        internal static int BackCounter = 0;

        /// <summary>
        /// Creates the shared lists before any member of the class is used.
        /// </summary>
        static mscriptexec()
        {
            InitializeLists();
        }

        /// <summary>
        /// Case-sensitive: "a$NEWLINE$b" becomes "a", CR LF, "b", while "$newline$" is left alone.
        /// </summary>
        public static string SingleLineToMultiLine(string Single)
        {
            string result;
            result = SysUtils.StringReplace(Single, "$NEWLINE$", "\r\n", TReplaceFlags.rfReplaceAll);
            return result;
        }

        /// <summary>
        /// Wraps the name in # and resolves it against the NAME=VALUE list. With Conditionals
        /// "LANG=EN,BUILDMODE=SFX", "BUILDMODE" gives "SFX"; an unknown name comes back unchanged
        /// as "#name#".
        /// </summary>
        public static string CompilerGetVariable(string Variable, string Conditionals)
        {
            string result;
            Variable = "#" + Variable + "#";
            result = SubstituteCompilerVariables(Variable, Conditionals);
            return result;
        }

        /// <summary>
        /// Only "TRUE" in any letter case and "-1" count as true; null, empty and every other text
        /// give false.
        /// </summary>
        public static bool StrToBool(string Value)
        {
            bool result;
            result = (Value?.ToUpper() ?? "") == "TRUE" || (Value ?? "") == "-1";
            return result;
        }

        /// <summary>
        /// Replaces $name$ with the value that follows it in Variables, ignoring case. Variables
        /// holds alternating name and value entries: entry 0 is a name, entry 1 its value.
        /// Substitution repeats while a "$" remains and the text still changed. This covers values
        /// that contain other variables, and stops once a pass changes nothing, or after one pass
        /// per variable, as a chain of placeholders that ends needs no more.
        /// </summary>
        public static string SubstituteVariables(string Literal, int Depth = 0)
        {
            // Switches the process's file APIs to the ANSI code page; this happens on every call,
            // recursive ones included.
            Windows.SetFileApisToANSI();
            int I;
            int J;
            string Result;
            // Newlines are expanded before any lookup, so a Variables entry named NEWLINE never
            // replaces $NEWLINE$.
            Result = SingleLineToMultiLine(Literal);
            J = Variables.Count;
            // Walks the name/value pairs in list order within one pass, so a value inserted by an
            // earlier pair is already seen by later pairs. With Variables [A, "$B$x", B, "y"],
            // "$A$" becomes "yx" in one pass; with the pairs in the opposite order the first pass
            // leaves "$B$x" and the recursion below finishes it.
            for (I = 1; I <= J; I += 2)
            {
                if ((I - 1) % 2 == 0)
                {
                    Result = SysUtils.StringReplace(Result, "$" + Variables.get_Strings(I - 1) + "$", Variables.get_Strings(I), TReplaceFlags.rfReplaceAll | TReplaceFlags.rfIgnoreCase);
                }
            };
            // The check compares with this call's own input, so the newline expansion alone also
            // counts as a change. With 2 pairs, depths 0 and 1 may recurse and depth 2 may not, so
            // at most three passes run in all.
            if (Pos("$", Result) != 0 && (Literal ?? "") != (Result ?? "") && Depth < Variables.Count / 2)
            {
                Result = SubstituteVariables(Result, Depth + 1);
            }
            return Result;
        }

        /// <summary>
        /// Returns the inside of a name wrapped in exactly two # signs, else "". "#OS#" gives "OS";
        /// "OS" gives "" because it lacks the leading #; "#A#B#" gives "" because, once the leading
        /// # is gone, the next # is not the last character.
        /// </summary>
        public static string CompilerGetStringVar(string Variable)
        {
            string Result;
            Result = "";
            if (Pos("#", Variable) == 1)
            {
                Delete(ref Variable, 1, 1);
                if (Pos("#", Variable) == (Variable?.Length ?? 0))
                {
                    Delete(ref Variable, (Variable?.Length ?? 0), 1);
                    Result = Variable;
                }
            }
            return Result;
        }

        /// <summary>
        /// Searches each list in Derefs for an entry equal to Guid and returns the entry Offset
        /// places after it. The break leaves only the inner loop, so later lists keep searching and
        /// a match in a later list replaces an earlier one; within one list the first match counts.
        /// Returns "" when nothing matches.
        /// </summary>
        public static string ReadOffset(TList Derefs, string Guid, int Offset)
        {
            int I;
            int J;
            int K;
            string Result;
            Result = "";
            J = Derefs.Count;
            for (K = 1; K <= J; K++)
            {
                for (I = 1; I <= (Derefs[K - 1] as TStrings).Count; I++)
                {
                    if (((Derefs[K - 1] as TStrings).get_Strings(I - 1) ?? "") == (Guid ?? ""))
                    {
                        Result = (Derefs[K - 1] as TStrings).get_Strings(I - 1 + Offset);
                        break;
                    }
                }
            };
            return Result;
        }

        /// <summary>
        /// Only runs when Text contains a #; otherwise Text comes back untouched. Inside this
        /// method Variables is the comma-text parameter, not the static list of the same name.
        /// </summary>
        public static string SubstituteCompilerVariables(string Text, string Variables)
        {
            string Result;
            TStringList VariablesString;
            TStringList VarsStr = default(TStringList);
            TStringList VarsStr1;
            Result = Text;
            if (Pos("#", Text) != 0)
            {
                VariablesString = new TStringList();
                VarsStr = new TStringList();
                VarsStr1 = new TStringList();
                VariablesString.CommaText = Variables;
                int I;
                int J;
                J = VariablesString.Count;
                for (I = 1; I <= J; I++)
                {
                    // Each entry splits at its first "=": "A=B=C" gives name "A" and value "B=C".
                    // An entry with no "=" gets an empty name and the whole entry as its value, so
                    // it would replace "##".
                    VarsStr.Add(Copy(VariablesString.get_Strings(I - 1), 1, Pos("=", VariablesString.get_Strings(I - 1)) - 1));
                    VarsStr1.Add(Copy(VariablesString.get_Strings(I - 1), Pos("=", VariablesString.get_Strings(I - 1)) + 1, VariablesString.get_Strings(I - 1)?.Length ?? 0));
                }
                VariablesString.Free();
                J = VarsStr.Count;
                for (I = 1; I <= J; I++)
                {
                    // Names are replaced in list order, ignoring case; when a name repeats, the
                    // first entry wins because its placeholders are already gone before the later
                    // one is tried.
                    Result = SysUtils.StringReplace(Result, "#" + VarsStr.get_Strings(I - 1) + "#", VarsStr1.get_Strings(I - 1), TReplaceFlags.rfReplaceAll | TReplaceFlags.rfIgnoreCase);
                }

                // Leftover # text after a change goes to SubstituteVariables, which expands $name$
                // placeholders from the static Variables list; no second # pass runs, so a #other#
                // inserted by a value is not resolved again.
                if (Pos("#", Result) != 0 && (Text ?? "") != (Result ?? ""))
                {
                    Result = SubstituteVariables(Result);
                }
                VarsStr.Free();
                VarsStr1.Free();
            }
            return Result;
        }

        /// <summary>
        /// At the outermost level (depth 1), frees the flattened lists built by SetMakeContext and
        /// restores Types from BackTypes; a nested call handed the caller's own lists back, so they
        /// stay. The nesting depth is lowered either way.
        /// </summary>
        public static void SetEditContext(TList Derefs, TStrings Types)
        {
            int I;
            int J;
            if (BackCounter == 1)
            {
                J = Derefs.Count;
                for (I = 1; I <= J; I++)
                {
                    (Derefs[I - 1] as TStringList).Free();
                };
                Derefs.Free();
                // Putting the saved comma text back undoes the "Ignore" entries SetMakeContext
                // wrote, so the script's line types are whole again for editing.
                Types.CommaText = BackTypes.CommaText;
                BackTypes.Free();
            }
            BackCounter -= 1;
        }

        /// <summary>
        /// Runs the conditional-compilation pass. It returns -1 on success, or the last line index
        /// when If and End counts differ; Error always receives a message. Types, References and
        /// Comments are parallel, one entry per script line, and References holds the key
        /// ReadOffset looks up for each If line. Derefs is not changed: OutDerefs receives a new
        /// flattened list for the caller to use and later hand to SetEditContext.
        /// </summary>
        public static int SetMakeContext(TList Derefs, TStrings Types, TStrings References, TStrings Comments, string Conditionals, ref TList OutDerefs, ref string Error, int BuildMode)
        {
            int result;
            int I;
            int J;
            int K;
            int Level;
            int Advance;
            bool Skip1;
            bool IfFound;
            bool Skipping;
            bool ElseSkipping;
            int ConSize = 0;
            TStringList Derefs1;
            TStringList Skip;
            result = -1;
            Error = "Script compiled successfully";
            if (BackCounter > 0)
            {
                OutDerefs = Derefs;
                BackCounter += 1;
                return result;
            }
            BackCounter = 1;
            // Adds the build mode as a conditional: "LANG=EN" with BuildMode 1 becomes
            // "LANG=EN,BUILDMODE=SFX", and empty Conditionals with BuildMode 2 becomes
            // "BUILDMODE=WEB". Any BuildMode other than 0, 1 or 2 leaves BUILDMODE with an empty
            // value.
            if ((Conditionals ?? "") != "")
            {
                Conditionals = Conditionals + ",BUILDMODE=";
            }
            else
            {
                Conditionals = "BUILDMODE=";
            }
            if (BuildMode == 0)
            {
                Conditionals = Conditionals + "CD";
            }
            if (BuildMode == 1)
            {
                Conditionals = Conditionals + "SFX";
            }
            if (BuildMode == 2)
            {
                Conditionals = Conditionals + "WEB";
            }
            // Types is saved before anything changes it, so SetEditContext can restore it.
            BackTypes = new TStringList();
            BackTypes.CommaText = Types.CommaText;
            J = 0;
            K = 0;
            // Counts if and end lines that are not flagged "C". A mismatch stops processing before
            // anything is changed: the error text is set, the depth is put back (no SetEditContext
            // follows) and the last line index is returned instead of -1. When Comments is null,
            // every line is counted.
            for (I = 1; I <= Types.Count; I++)
            {
                if ((Comments == null) || (Comments.get_Strings(I - 1) ?? "") != "C")
                {
                    if ((Types.get_Strings(I - 1) ?? "") == "Compiler Variable If")
                    {
                        J += 1;
                        continue;
                    }
                    if ((Types.get_Strings(I - 1) ?? "") == "Compiler Variable End")
                    {
                        K += 1;
                        continue;
                    }
                }
            };
            if (J != K)
            {
                if (J > K)
                {
                    Error = "Insufficient COMPILER VARIABLE END statements";
                }
                else
                {
                    Error = "Too many COMPILER VARIABLE END statements";
                }
                result = Types.Count - 1;
                BackCounter = 0;
                return result;
            };
            // All reference lists are copied, in order, into one list, so every ReadOffset below
            // searches a single list and an offset can run across what were list boundaries.
            Derefs1 = new TStringList();
            for (I = 1; I <= Derefs.Count; I++)
            {
                for (J = 1; J <= (Derefs[I - 1] as TStringList).Count; J++)
                {
                    Derefs1.Add((Derefs[I - 1] as TStringList).get_Strings(J - 1));
                };
            }
            OutDerefs = new TList();
            OutDerefs.Add(Derefs1);
            for (I = 1; I <= Derefs1.Count; I++)
            {
                // Every copied entry gets #name# substitution with the build-mode conditionals, so
                // entries written as #name# are already resolved when the operands are read.
                Derefs1.set_Strings(I - 1, SubstituteCompilerVariables(Derefs1.get_Strings(I - 1), Conditionals));
            };
            // One flag per line; only lines set to "TRUE" survive and everything else is renamed
            // "Ignore" at the end, so comment lines and the If and Else lines themselves are
            // always dropped.
            Skip = new TStringList();
            for (I = 1; I <= Types.Count; I++)
            {
                Skip.Add("FALSE");
            };
            I = 0;
            Level = 0;
            IfFound = false;
            Skipping = false;
            ElseSkipping = false;
            while (I < Types.Count)
            {
                // A false If skips forward to the Else or End that belongs to it. Advance tracks
                // nested If blocks met on the way, and Skip1 marks a line that opens or closes one
                // of them, so their own Else and End lines do not stop the scan. Comment lines
                // never count and never stop it.
                if (Skipping)
                {
                    Advance = 0;
                    while (true)
                    {
                        I += 1;
                        Skip1 = false;
                        if ((Types.get_Strings(I - 1) ?? "") == "Compiler Variable If" && ((Comments == null) || (Comments.get_Strings(I - 1) ?? "") != "C"))
                        {
                            Advance += 1;
                            Skip1 = true;
                        }
                        if ((Types.get_Strings(I - 1) ?? "") == "Compiler Variable End" && ((Comments == null) || (Comments.get_Strings(I - 1) ?? "") != "C"))
                        {
                            Advance -= 1;
                            if (Advance >= 0)
                            {
                                Skip1 = true;
                            }
                        }
                        if ((Types.get_Strings(I - 1) ?? "") != "Compiler Variable Else" && (Types.get_Strings(I - 1) ?? "") != "Compiler Variable End")
                        {
                            continue;
                        }
                        if (Advance <= 0 && !Skip1 && ((Comments == null) || ((Comments.get_Strings(I - 1) ?? "") != "C")))
                        {
                            break;
                        }
                    }
                    Skipping = false;
                    // If the skip stopped on an end, the index steps back one so the end is read
                    // again below. IfFound makes that pass close the block, lowering Level once for
                    // the if, which added to it whether or not it held.
                    if ((Types.get_Strings(I - 1) ?? "") == "Compiler Variable End")
                    {
                        I -= 1;
                        IfFound = true;
                    }
                }
                if (ElseSkipping)
                {
                    Advance = 0;
                    do
                    {
                        I += 1;
                        Skip1 = false;
                        if ((Types.get_Strings(I - 1) ?? "") == "Compiler Variable If" && ((Comments == null) || (Comments.get_Strings(I - 1) ?? "") != "C"))
                        {
                            Advance += 1;
                            Skip1 = true;
                        }
                        if ((Types.get_Strings(I - 1) ?? "") == "Compiler Variable End" && ((Comments == null) || (Comments.get_Strings(I - 1) ?? "") != "C"))
                        {
                            Advance -= 1;
                            if (Advance >= 0)
                            {
                                Skip1 = true;
                            }
                        }
                    } while ((Types.get_Strings(I - 1) ?? "") != "Compiler Variable End" || Advance > 0 || Skip1 || ((Comments != null) && (Comments.get_Strings(I - 1) ?? "") == "C"));
                    ElseSkipping = false;
                    I -= 1;
                    IfFound = true;
                }
                // Moves to the next line that is not a comment, but stops at the last line even if
                // it is one; the comment check below still passes that line over.
                do
                {
                    I += 1;
                } while (I < Types.Count ? ((Comments != null) && (Comments.get_Strings(I - 1) ?? "") == "C") : false);
                // Passing the last line ends the pass.
                if (I > Types.Count)
                {
                    break;
                }
                if ((Comments == null) || (Comments.get_Strings(I - 1) ?? "") != "C")
                {
                    if ((Types.get_Strings(I - 1) ?? "") == "Compiler Variable If")
                    {
                        string Var1;
                        string Var2;
                        bool Invert;
                        bool IsInt;
                        int Integer1 = 0;
                        IsInt = true;
                        // Each If line's reference key is found in the flattened list; the entries
                        // after it hold the left operand (offset 1), the operator code (2), the
                        // right operand (3) and the invert flag (4). A left operand wrapped as
                        // #name# is unwrapped first; anything else is used as written.
                        Var1 = CompilerGetStringVar(ReadOffset(OutDerefs, References.get_Strings(I - 1), 1));
                        if ((Var1 ?? "") == "")
                        {
                            Var1 = ReadOffset(OutDerefs, References.get_Strings(I - 1), 1);
                        }
                        // The left operand is always looked up as a name, with or without
                        // surrounding # signs; a name missing from Conditionals comes back as
                        // "#name#", which then compares as text.
                        Var1 = CompilerGetVariable(Var1, Conditionals);
                        // The right operand is looked up only when written as #name#; otherwise it
                        // is a literal, so "5" stays "5".
                        Var2 = CompilerGetStringVar(ReadOffset(OutDerefs, References.get_Strings(I - 1), 3));
                        if ((Var2 ?? "") == "")
                        {
                            Var2 = ReadOffset(OutDerefs, References.get_Strings(I - 1), 3);
                        }
                        else
                        {
                            Var2 = CompilerGetVariable(Var2, Conditionals);
                        }
                        // Both operands must parse as integers for a numeric comparison; if either
                        // fails, the comparison is made on the text. ConSize holds the right
                        // operand's number.
                        try
                        {
                            Integer1 = StrToInt(Var1);
                            ConSize = StrToInt(Var2);
                        }
                        catch (Exception)
                        {
                            IsInt = false;
                        }
                        Invert = StrToBool(ReadOffset(OutDerefs, References.get_Strings(I - 1), 4));
                        bool IfRes;
                        IfRes = false;
                        // Operator "0" tests equality and "2" tests left greater than right; "1"
                        // tests equality for numbers but, for text, whether the right operand
                        // occurs in the left. Parsing matters for "2": "10" against "9" is true as
                        // numbers but false as ordinal text, since "1" sorts before "9". Any other
                        // code leaves the result false.
                        if (IsInt)
                        {
                            if ((ReadOffset(OutDerefs, References.get_Strings(I - 1), 2) ?? "") == "0")
                            {
                                IfRes = Integer1 == ConSize;
                            }
                            if ((ReadOffset(OutDerefs, References.get_Strings(I - 1), 2) ?? "") == "1")
                            {
                                IfRes = Integer1 == ConSize;
                            }
                            if ((ReadOffset(OutDerefs, References.get_Strings(I - 1), 2) ?? "") == "2")
                            {
                                IfRes = Integer1 > ConSize;
                            }
                        }
                        else
                        {
                            if ((ReadOffset(OutDerefs, References.get_Strings(I - 1), 2) ?? "") == "0")
                            {
                                IfRes = (Var1 ?? "") == (Var2 ?? "");
                            }
                            if ((ReadOffset(OutDerefs, References.get_Strings(I - 1), 2) ?? "") == "1")
                            {
                                IfRes = Pos(Var2, Var1) != 0;
                            }
                            if ((ReadOffset(OutDerefs, References.get_Strings(I - 1), 2) ?? "") == "2")
                            {
                                IfRes = string.CompareOrdinal(Var1 ?? "", Var2 ?? "") > 0;
                            }
                        }
                        // Invert flips the outcome: a true test with the invert flag "TRUE" or
                        // "-1" skips the block, and a false one keeps it.
                        IfRes = IfRes != Invert;
                        if (!IfRes)
                        {
                            Skipping = true;
                        }
                        // Level rises for every If, kept or skipped, because its End is reached
                        // later and lowers it.
                        Level += 1;
                        continue;
                    }
                    // This End was reached by stepping back after a skip; it closes the block and
                    // is dropped.
                    if (IfFound && (Types.get_Strings(I - 1) ?? "") == "Compiler Variable End")
                    {
                        Level -= 1;
                        IfFound = false;
                        continue;
                    }
                    // An Else met in the normal flow means the If branch was kept, so the Else
                    // branch is dropped on the next turn.
                    if ((Types.get_Strings(I - 1) ?? "") == "Compiler Variable Else")
                    {
                        ElseSkipping = true;
                        continue;
                    }
                    // An End met in the normal flow closes a kept block. With Level at 0 it falls
                    // through and is kept like an ordinary line.
                    if (Level > 0)
                    {
                        if ((Types.get_Strings(I - 1) ?? "") == "Compiler Variable End")
                        {
                            Level -= 1;
                            continue;
                        }
                    }
                    // Any other non-comment line reached here belongs to a kept branch.
                    Skip.set_Strings(I - 1, "TRUE");
                }
                continue;
            }
            // Unmarked lines are renamed "Ignore" in Types; the real types stay in BackTypes until
            // SetEditContext.
            for (I = Types.Count; I >= 1; I--)
            {
                if ((Skip.get_Strings(I - 1) ?? "") != "TRUE")
                {
                    Types.set_Strings(I - 1, "Ignore");
                }
            };
            Skip.Free();
            return result;
        }

        /// <summary>
        /// Maps an English language name, in any letter case, to a numeric language code as a
        /// string. Unknown, empty or null names give "1033", the same code as "ENGLISH". Names must
        /// match exactly as written here, spelling and parenthesised region included, e.g.
        /// "Portugese (Brazil)".
        /// </summary>
        internal static string LangToCode(string Language)
        {
            string result;
            result = "1033";
            if ((Language?.ToUpper() ?? "") == "ARABIC")
            {
                result = "1025";
            }
            if ((Language?.ToUpper() ?? "") == "CATALAN")
            {
                result = "1027";
            }
            if ((Language?.ToUpper() ?? "") == "CHINESE (TAIWAN)")
            {
                result = "1028";
            }
            if ((Language?.ToUpper() ?? "") == "CHINESE (PRC)")
            {
                result = "2052";
            }
            if ((Language?.ToUpper() ?? "") == "CZECH")
            {
                result = "1029";
            }
            if ((Language?.ToUpper() ?? "") == "DANISH")
            {
                result = "1030";
            }
            if ((Language?.ToUpper() ?? "") == "GERMAN")
            {
                result = "1031";
            }
            if ((Language?.ToUpper() ?? "") == "GREEK")
            {
                result = "1032";
            }
            if ((Language?.ToUpper() ?? "") == "ENGLISH")
            {
                result = "1033";
            }
            if ((Language?.ToUpper() ?? "") == "SPANISH")
            {
                result = "3082";
            }
            if ((Language?.ToUpper() ?? "") == "ESTONIAN")
            {
                result = "1061";
            }
            if ((Language?.ToUpper() ?? "") == "FINNISH")
            {
                result = "1035";
            }
            if ((Language?.ToUpper() ?? "") == "FRENCH")
            {
                result = "1036";
            }
            if ((Language?.ToUpper() ?? "") == "HEBREW")
            {
                result = "1037";
            }
            if ((Language?.ToUpper() ?? "") == "HUNGARIAN")
            {
                result = "1038";
            }
            if ((Language?.ToUpper() ?? "") == "ITALIAN")
            {
                result = "1040";
            }
            if ((Language?.ToUpper() ?? "") == "JAPANESE")
            {
                result = "1041";
            }
            if ((Language?.ToUpper() ?? "") == "KOREAN")
            {
                result = "1042";
            }
            if ((Language?.ToUpper() ?? "") == "LITHUANIAN")
            {
                result = "1063";
            }
            if ((Language?.ToUpper() ?? "") == "LATVIAN")
            {
                result = "1062";
            }
            if ((Language?.ToUpper() ?? "") == "DUTCH")
            {
                result = "1043";
            }
            if ((Language?.ToUpper() ?? "") == "NORWEGIAN")
            {
                result = "1044";
            }
            if ((Language?.ToUpper() ?? "") == "POLISH")
            {
                result = "1045";
            }
            if ((Language?.ToUpper() ?? "") == "PORTUGESE (BRAZIL)")
            {
                result = "1046";
            }
            if ((Language?.ToUpper() ?? "") == "PORTUGESE (PORTUGAL)")
            {
                result = "2070";
            }
            if ((Language?.ToUpper() ?? "") == "ROMANIAN")
            {
                result = "1048";
            }
            if ((Language?.ToUpper() ?? "") == "RUSSIAN")
            {
                result = "1049";
            }
            if ((Language?.ToUpper() ?? "") == "CROATIAN")
            {
                result = "1050";
            }
            if ((Language?.ToUpper() ?? "") == "SLOVAK")
            {
                result = "1051";
            }
            if ((Language?.ToUpper() ?? "") == "SWEDISH")
            {
                result = "1053";
            }
            if ((Language?.ToUpper() ?? "") == "THAI")
            {
                result = "1054";
            }
            if ((Language?.ToUpper() ?? "") == "TURKISH")
            {
                result = "1055";
            }
            if ((Language?.ToUpper() ?? "") == "SLOVENIAN")
            {
                result = "1060";
            }
            if ((Language?.ToUpper() ?? "") == "VIETNAMESE")
            {
                result = "1066";
            }
            if ((Language?.ToUpper() ?? "") == "BASQUE")
            {
                result = "1069";
            }
            return result;
        }

        /// <summary>
        /// Compiles the MSI with the conditional pass applied. When a context is already open,
        /// SetMakeContext hands Derefs straight back and SetEditContext only lowers the depth, so a
        /// nested call compiles against the outer pass.
        /// </summary>
        public static void CompileMSI(string MSIFile, TBuildThread Build, bool Web, TList Derefs, TStrings Types, TStrings References, TStrings Comments, string Conditionals, int BuildMode)
        {
            TList OutDerefs = null;
            string Error = "";
            // A failed make context hands back no lists for SetEditContext, so its error is raised
            // before the try.
            if (SetMakeContext(Derefs, Types, References, Comments, Conditionals, ref OutDerefs, ref Error, BuildMode) != -1)
                throw new Exception(Error);
            try
            {
                // CompileMSIEx sees Types with excluded lines set to "Ignore"; the finally
                // restores them even if compiling throws.
                CompileMSIEx(MSIFile, Build, Web);
            }
            finally
            {
                SetEditContext(OutDerefs, Types);
            }
        }

        /// <summary>
        /// Adds one script file to an MSI install-files action and, when Build is given, copies it
        /// into the build folder. Index selects the entry in thScriptReferences whose key, found in
        /// thGlobal, is followed by that file's options. SizeCount grows by the file's size.
        /// Returns true when Build is null, otherwise whatever Build.DisplayUpdateEx returns;
        /// failures to add or copy throw.
        /// </summary>
        public static bool RenderInstallFilesMSI(int Index, int SequenceNr, string Source, string Target, TMSIDBActionCtx Context, TBuildThread Build, string WebStore, ref long SizeCount)
        {
            bool result = default;
            uint I;
            string FWC;
            int VerMajor = 0;
            int VerMinor = 0;
            int VerRelease = 0;
            int VerBuild = 0;
            int Dummy1 = 0;
            int Dummy2 = 0;
            TMSIDBWrapFileInfo DatFileInfo = default(TMSIDBWrapFileInfo);
            TFileStream DatFile;
            string SrcName;
            int DirIndex;
            result = true;
            I = 0;
            // Options at offsets 4 to 9 after the key set bits 1, 2, 4, 512, 1024 and 1048576 in
            // the attributes passed to InstallFile; each is read with StrToBool, so only "TRUE" or
            // "-1" sets one.
            if (StrToBool(thGlobal.get_Strings(thGlobal.IndexOf(thScriptReferences.get_Strings(Index)) + 4)))
            {
                I = I | 1;
            }
            if (StrToBool(thGlobal.get_Strings(thGlobal.IndexOf(thScriptReferences.get_Strings(Index)) + 5)))
            {
                I = I | 2;
            }
            if (StrToBool(thGlobal.get_Strings(thGlobal.IndexOf(thScriptReferences.get_Strings(Index)) + 6)))
            {
                I = I | 4;
            }
            if (StrToBool(thGlobal.get_Strings(thGlobal.IndexOf(thScriptReferences.get_Strings(Index)) + 7)))
            {
                I = I | 512;
            }
            if (StrToBool(thGlobal.get_Strings(thGlobal.IndexOf(thScriptReferences.get_Strings(Index)) + 8)))
            {
                I = I | 1024;
            }
            if (StrToBool(thGlobal.get_Strings(thGlobal.IndexOf(thScriptReferences.get_Strings(Index)) + 9)))
            {
                I = I | 1048576;
            }
            // Options at offsets 10 to 12 are ORed into Context.dwAttributes as 8, 16 and 128
            // instead of into the file attributes.
            if (StrToBool(thGlobal.get_Strings(thGlobal.IndexOf(thScriptReferences.get_Strings(Index)) + 10)))
            {
                Context.dwAttributes = Context.dwAttributes | 8u;
            }
            if (StrToBool(thGlobal.get_Strings(thGlobal.IndexOf(thScriptReferences.get_Strings(Index)) + 11)))
            {
                Context.dwAttributes = Context.dwAttributes | 16u;
            }
            if (StrToBool(thGlobal.get_Strings(thGlobal.IndexOf(thScriptReferences.get_Strings(Index)) + 12)))
            {
                Context.dwAttributes = Context.dwAttributes | 128u;
            }
            // Turns the source path into a relative one. "C:\Files\app.exe" loses "C:\" and the
            // drive becomes "C_", giving "C_\Files\app.exe"; a UNC drive such as "\\srv\share"
            // becomes "__srv_share". The folder part is then registered below and replaced by its
            // number.
            SrcName = Source;
            FWC = SysUtils.ExtractFileDrive(SrcName);
            Delete(ref Source, 1, ((FWC?.Length ?? 0) + 1));
            FWC = SysUtils.StringReplace(FWC, ":", "_", TReplaceFlags.rfReplaceAll);
            FWC = SysUtils.StringReplace(FWC, "\\", "_", TReplaceFlags.rfReplaceAll);
            FWC = FWC + "\\" + Source;
            string DirName = AssertDir(SysUtils.ExtractFilePath(FWC));
            string DirLower;
            if (DirName != null)
            {
                DirLower = DirName.ToLower();
            }
            else
            {
                DirLower = "";
            }
            // The folder is stored lowercased, so paths differing only in case share one number; a
            // new folder gets the next position, starting at 0. FWC then becomes AssertDir of that
            // number followed by the file name.
            if (NewSourceListSource.IndexOf(DirLower) == -1)
            {
                NewSourceListSource.Add(DirLower);
            }
            DirIndex = NewSourceListSource.IndexOf(DirLower);
            FWC = AssertDir(Convert.ToString(DirIndex)) + SysUtils.ExtractFileName(FWC);
            GetFileVersion(SrcName, ref VerMajor, ref VerMinor, ref VerRelease, ref VerBuild, ref Dummy1, ref Dummy2);
            DatFileInfo.lpFileVersion = Convert.ToString(VerMajor) + "." + Convert.ToString(VerMinor) + "." + Convert.ToString(VerRelease) + "." + Convert.ToString(VerBuild);
            // The file is opened only to read its size, which goes both into the file info and
            // into SizeCount.
            DatFile = new TFileStream(SrcName, 0, 32);
            DatFileInfo.uiFileSize = DatFile.Size;
            SizeCount = SizeCount + DatFile.Size;
            DatFile.Free();
            // The source path stored in the action is WebStore followed by the numbered path.
            if (InstallFile(ref Context, (uint) SequenceNr, WebStore + FWC, Target, ref DatFileInfo, "", I) != 0)
            {
                throw new Exception("Unable to compile MSI action install files");
            }
            if (Build != null)
            {
                // An empty WebStore or "OFFLINE\" copies the file under data\ in the build folder
                // at its numbered path, creating folders as needed; an existing target is
                // overwritten, since CopyFile is told not to fail if it exists.
                if ((WebStore ?? "") == "OFFLINE\\" || (WebStore ?? "") == "")
                {
                    SysUtils.ForceDirectories(SysUtils.ExtractFilePath(thBuildToFolder + "data\\" + WebStore + FWC));
                    if (!Windows.CopyFile(SrcName, thBuildToFolder + "data\\" + WebStore + FWC, false))
                        throw new Exception("Unable to copy file " + SrcName);
                    result = Build.DisplayUpdateEx("Copied file " + SrcName);
                }
                else if (thProhibitedScriptFetches.IndexOf(WebStore) == -1)
                {
                    // Any other store not listed in thProhibitedScriptFetches copies under data\
                    // plus WebStore, with the folder number turned back into its lowercased folder
                    // name: the number folder from FWC is stripped by DeAssertDir, parsed, and
                    // used as the index into NewSourceListSource.
                    SysUtils.ForceDirectories(SysUtils.ExtractFilePath(thBuildToFolder + "data\\" + WebStore + AssertDir(NewSourceListSource.get_Strings(SysUtils.StrToInt(DeAssertDir(SysUtils.ExtractFilePath(FWC)))))));
                    if (!Windows.CopyFile(SrcName, thBuildToFolder + "data\\" + WebStore + AssertDir(NewSourceListSource.get_Strings(SysUtils.StrToInt(DeAssertDir(SysUtils.ExtractFilePath(FWC))))) + SysUtils.ExtractFileName(FWC), false))
                        throw new Exception("Unable to copy file " + SrcName);
                    result = Build.DisplayUpdateEx("Copied file " + SrcName);
                }
                else
                {
                    // A prohibited store copies nothing and only reports the skip.
                    result = Build.DisplayUpdateEx("Skipped file " + SrcName);
                }
            }
            return result;
        }

        /// <summary>
        /// Frees the shared lists. The fields still point at the freed lists, so InitializeLists
        /// must run again before any of them is used.
        /// </summary>
        public static void Finalization()
        {
            try
            {
                Variables.Free();
                Labels.Free();
                Lines.Free();
                Components.Free();
                Selections.Free();
                ComponentHints.Free();
                ComponentSpaces.Free();
                OverrideVars.Free();
                NewSourceListSource.Free();
            }
            finally
            {
            }
        }

        /// <summary>
        /// Creates the nine shared lists. It assigns new lists without freeing the old ones, so a
        /// repeat call should follow Finalization.
        /// </summary>
        static public void InitializeLists()
        {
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
