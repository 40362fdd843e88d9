/*
 * Validates a script held as parallel per-line lists of statement types, reference keys and
 * comment flags, and fills the shared Variables, Labels and Lines lists as it goes. CompileScript
 * opens a make context that yields the Derefs lists. It then runs CompileScriptEx against them and
 * closes the context with SetEditContext, which frees those lists when the outermost context ends.
 * CompileScriptEx reads each statement's parameters through ReadOffset, which finds a reference
 * key in Derefs and reads the value a fixed number of slots after it. The variable checks rely on
 * Variables holding alternating upper-case name and value entries. SubstituteCompilerVariables
 * separately expands #name# markers from a comma list of name=value pairs.
 */
using System;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Registry;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.Clipbrd;
using Elrevia.Vcl.CommCtrl;
using Elrevia.Vcl.SysConst;
using Elrevia.Vcl.StdActns;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Buttons;
using Elrevia.Vcl.FileCtrl;
using mui.Units;
namespace mscriptexec.Units
{
    public partial class mscriptexec
    {
        /// <summary>
        /// Decides whether an operand names a usable variable. With AcceptLiteral false the operand
        /// must be a bare name already in Variables, or a $name$ wrapper whose inner name is
        /// defined. With AcceptLiteral true, any text without a $...$ wrapper passes as a literal,
        /// and only a wrapped name is looked up. Example with X undefined: "$X$" fails in both
        /// modes, while "hello" fails with false but passes with true.
        /// </summary>
        public static bool IsProperVariable(string Variable, bool AcceptLiteral)
        {
            // Starts as accepted; each branch below only ever turns the answer to false.
            bool Result = true;
            if (!AcceptLiteral)
            {
                // GetStringVar returns empty for anything that is not a single $name$ wrapper, so
                // this branch treats the whole operand as a bare variable name.
                if (Elrevia.Delphi.Units.System.WStrCmp(GetStringVar(Variable), @"") == 0)
                {
                    if (!IsVarDefined(Variable))
                    {
                        Result = false;
                    }
                }
                else
                {
                    // For a wrapped operand, the inner name without its dollar signs must be
                    // defined.
                    if ((Elrevia.Delphi.Units.System.WStrCmp(GetStringVar(Variable), @"") != 0) && !IsVarDefined(GetStringVar(Variable)))
                    {
                        Result = false;
                    }
                }
            }
            else
            {
                // Literals are allowed here, so an unwrapped operand is accepted without any
                // lookup.
                if ((Elrevia.Delphi.Units.System.WStrCmp(GetStringVar(Variable), @"") != 0) && !IsVarDefined(GetStringVar(Variable)))
                {
                    Result = false;
                }
            }
            return Result;
        }
        /// <summary>
        /// Strips one $ from each end and returns the inner name. The result is empty unless the
        /// text is exactly $name$ with no other $ inside. Examples: "$PATH$" gives "PATH"; "$PATH"
        /// gives empty; "$$" gives empty, because both signs are removed and nothing is left.
        /// </summary>
        public static string GetStringVar(string Variable)
        {
            string Result = "";
            if (Elrevia.Delphi.Units.System.Pos("$", Variable) == 1)
            {
                Elrevia.Delphi.Units.System.Delete(ref Variable, 1, 1);
                // Pos is one-based and finds the first match. Requiring the first remaining $ to
                // sit at the last position checks both that the text ends in $ and that no $ comes
                // earlier. For "$A$B$" the remainder "A$B$" has its first $ at 2 of 4, so the
                // result stays empty.
                if (Elrevia.Delphi.Units.System.Pos("$", Variable) == (Variable?.Length ?? 0))
                {
                    Elrevia.Delphi.Units.System.Delete(ref Variable, Variable?.Length ?? 0, 1);
                    Result = Variable;
                }
            }
            return Result;
        }
        /// <summary>
        /// Same unwrapping as GetStringVar but with # as the delimiter: "#VER#" gives "VER", while
        /// "#VER" or "#A#B#" give empty.
        /// </summary>
        public static string CompilerGetStringVar(string Variable)
        {
            string Result = "";
            if (Elrevia.Delphi.Units.System.Pos("#", Variable) == 1)
            {
                Elrevia.Delphi.Units.System.Delete(ref Variable, 1, 1);
                if (Elrevia.Delphi.Units.System.Pos("#", Variable) == (Variable?.Length ?? 0))
                {
                    Elrevia.Delphi.Units.System.Delete(ref Variable, Variable?.Length ?? 0, 1);
                    Result = Variable;
                }
            }
            return Result;
        }
        /// <summary>
        /// Variables stores pairs, with each name at an even index and its value right after it. A
        /// name counts as defined only when the first upper-cased match lands on an even index.
        /// With the seeded list, "abort" matches "ABORT" at index 6 and is defined. "false" first
        /// matches ABORT's value at index 7, so it is not.
        /// </summary>
        public static bool IsVarDefined(string Variable)
        {
            bool Result;
            // Null and empty both look up the empty string. In the seeded list its first match is
            // EXEDIR's empty value at index 1, so they read as undefined.
            if (Variables.IndexOf(((Elrevia.Delphi.Units.System.WStrCmp(Variable, null) != 0) ? ((Variable).ToUpper()) : (@""))) != -1)
            {
                Result = ((Variables.IndexOf(((Elrevia.Delphi.Units.System.WStrCmp(Variable, null) != 0) ? ((Variable).ToUpper()) : (@""))) % 2) == 0);
            }
            else
            {
                Result = false;
            }
            return Result;
        }
        /// <summary>
        /// Each entry of Derefs is a string list of keys followed by their parameter values. The
        /// result is the item Offset slots after the item equal to Guid, or empty when no list
        /// holds Guid. Example: for a list "K1", "SETUP", "DLURL", Offset 1 gives "SETUP" and
        /// Offset 2 gives "DLURL".
        /// </summary>
        public static string ReadOffset(TList Derefs, string Guid, int Offset)
        {
            string Result = "";
            int ListFirst = 1;
            int ListCount = Derefs.Count;
            for (int ListIndex = ListFirst; ListIndex <= ListCount; ListIndex++)
            {
                int ItemFirst = 1;
                // Every entry of Derefs is read as TStrings, so each one must be a string list.
                int ItemCount = (Derefs[(ListIndex) - 1] as TStrings).Count;
                for (int ItemIndex = ItemFirst; ItemIndex <= ItemCount; ItemIndex++)
                {
                    if (Elrevia.Delphi.Units.System.WStrCmp((Derefs[(ListIndex) - 1] as TStrings)[(ItemIndex) - 1], Guid) == 0)
                    {
                        // The caller must keep Offset within the list past the matched item; the
                        // callers in this file pass 1 to 5.
                        Result = (Derefs[(ListIndex) - 1] as TStrings)[(ItemIndex) - 1 + Offset];
                        // The break leaves only the inner loop. The scan goes on through later
                        // lists, so the last list holding Guid decides the result, while within
                        // one list the first match wins.
                        break;
                    }
                }
            }
            return Result;
        }
        /// <summary>
        /// Expands #name# markers in Text from Variables, a comma list of name=value entries. Text
        /// without any # comes back unchanged, and no lists are built for it. Each entry splits at
        /// its first =, so "PATH=a=b" gives name PATH and value "a=b".
        /// </summary>
        public static string SubstituteCompilerVariables(string Text, string Variables)
        {
            string Result = Text;
            if (Elrevia.Delphi.Units.System.Pos("#", Text) != 0)
            {
                var Pairs = new TStringList();
                var Names = new TStringList();
                var Values = new TStringList();
                // Names and Values are filled in step from Pairs, so the same index always refers
                // to one entry's name and value.
                Pairs.CommaText = Variables;
                int PairFirst = 1;
                int PairCount = Pairs.Count;
                for (int PairIndex = PairFirst; PairIndex <= PairCount; PairIndex++)
                {
                    // An entry with no = has Pos 0, so its name copies zero characters and comes
                    // out empty. Its value is the whole entry, and such an entry therefore
                    // replaces "##" in the text.
                    Names.Add(Elrevia.Delphi.Units.System.Copy(Pairs[(PairIndex) - 1], 1, Elrevia.Delphi.Units.System.Pos("=", Pairs[(PairIndex) - 1]) - 1));
                    Values.Add(Elrevia.Delphi.Units.System.Copy(Pairs[(PairIndex) - 1], Elrevia.Delphi.Units.System.Pos("=", Pairs[(PairIndex) - 1]) + 1, Pairs[(PairIndex) - 1]?.Length ?? 0));
                }
                // Pairs is freed as soon as its entries are split; Names and Values live until the
                // substitution is done.
                Pairs.Free();
                int NameFirst = 1;
                int NameCount = Names.Count;
                for (int NameIndex = NameFirst; NameIndex <= NameCount; NameIndex++)
                {
                    // Replacement is case-insensitive and covers every occurrence: with "VER=1.2",
                    // the text "v#ver#" becomes "v1.2". Names are applied in list order to the
                    // running result. A value that contains #other# is therefore expanded as well
                    // when other comes later in the list, but not when it came earlier.
                    Result = Elrevia.Vcl.Units.SysUtils.StringReplace(Result, @"#" + Names[(NameIndex) - 1] + @"#", Values[(NameIndex) - 1], (TReplaceFlags.rfReplaceAll | TReplaceFlags.rfIgnoreCase));
                }
                // Text is handed on to SubstituteVariables only when a # remains and at least one
                // replacement changed it. Text that no pair touched is returned as is, even if it
                // still holds #.
                if ((Elrevia.Delphi.Units.System.Pos("#", Result) != 0) && (Elrevia.Delphi.Units.System.WStrCmp(Text, Result) != 0))
                {
                    Result = mscriptexec.SubstituteVariables(Result);
                }
                Names.Free();
                Values.Free();
            }
            return Result;
        }
        /// <summary>
        /// Wraps CompileScriptEx in a make context. SetMakeContext builds D from Derefs, the script
        /// lists and the project's Conditionals and BuildLayout. The script is compiled against D
        /// only when that call returns -1. Otherwise its result and Error go straight back to the
        /// caller, and SetEditContext is not called.
        /// </summary>
        public static int CompileScript(TStrings Types, TStrings References, TStrings Comments, TList Derefs, ref string Error)
        {
            int Result;
            TList D = default;
            // D is passed by ref so SetMakeContext can hand back the lists that CompileScriptEx
            // will read in place of the caller's Derefs.
            Result = mscriptexec.SetMakeContext(Derefs, Types, References, Comments, mui.Units.mui.ProjectStruct.Conditionals, ref D, ref Error, mui.Units.mui.ProjectStruct.BuildLayout);
            if (Result == -1)
            {
                Result = mscriptexec.CompileScriptEx(Types, References, Comments, D, ref Error);
                // CompileScriptEx reports script errors through its return value rather than by
                // throwing, so the context is closed after both a clean and a failed compile.
                mscriptexec.SetEditContext(D, Types);
            }
            return Result;
        }
        /// <summary>
        /// Checks the script in four passes over Types, References and Comments, which are indexed
        /// in parallel with one entry per script line. On success it returns -1 and sets a success
        /// message. On failure it returns a zero-based line index and puts the reason in Error. A
        /// missing project name returns Types.Count + 1 and unbalanced END statements return
        /// Types.Count - 1; neither points at a specific offending line.
        /// </summary>
        public static int CompileScriptEx(TStrings Types, TStrings References, TStrings Comments, TList Derefs, ref string Error)
        {
            int Result;
            string V;
            // The project name is checked before anything else. On this failure Labels, Lines and
            // Variables keep whatever an earlier call left in them.
            if (Elrevia.Delphi.Units.System.WStrCmp(mui.Units.mui.ProjectStruct.Name, @"") == 0)
            {
                Error = @"Please give your project a name. Fill in the ""Product Name"" field in the ""Project Properties"" window.";
                Result = Types.Count + 1;
            }
            else
            {
                // Labels, Lines and Variables are shared across calls and rebuilt from scratch on
                // every compile that passes the name check.
                mscriptexec.Labels.Clear();
                mscriptexec.Lines.Clear();
                mscriptexec.Variables.Clear();
                // Seeds 38 built-in variables as 76 name/value entries in the layout IsVarDefined
                // expects. Names are upper case because every lookup upper-cases its argument.
                // PROGRESS starts at "0"; ABORT, REBOOTCOMPUTER, MODIFY, REPAIR, REMOVE and
                // MAINTENANCE start at "FALSE"; the rest start empty.
                mscriptexec.Variables.Add("EXEDIR");
                mscriptexec.Variables.Add(@"");
                mscriptexec.Variables.Add("EXEFILE");
                mscriptexec.Variables.Add(@"");
                mscriptexec.Variables.Add("UNINSTALLLINK");
                mscriptexec.Variables.Add(@"");
                mscriptexec.Variables.Add("ABORT");
                mscriptexec.Variables.Add(@"FALSE");
                mscriptexec.Variables.Add("SILENT");
                mscriptexec.Variables.Add(@"");
                mscriptexec.Variables.Add("LOGGED");
                mscriptexec.Variables.Add(@"");
                mscriptexec.Variables.Add("CMDLINE");
                mscriptexec.Variables.Add(@"");
                mscriptexec.Variables.Add("SFXPATH");
                mscriptexec.Variables.Add(@"");
                mscriptexec.Variables.Add("SFXFILE");
                mscriptexec.Variables.Add(@"");
                mscriptexec.Variables.Add("LASTERROR");
                mscriptexec.Variables.Add(@"");
                mscriptexec.Variables.Add("PROGRESSTEXT");
                mscriptexec.Variables.Add(@"");
                mscriptexec.Variables.Add("PROGRESS");
                mscriptexec.Variables.Add(@"0");
                mscriptexec.Variables.Add("LICENSE");
                mscriptexec.Variables.Add(@"");
                mscriptexec.Variables.Add("USERNAME");
                mscriptexec.Variables.Add(@"");
                mscriptexec.Variables.Add("USERCOMPANY");
                mscriptexec.Variables.Add(@"");
                mscriptexec.Variables.Add("REBOOTCOMPUTER");
                mscriptexec.Variables.Add(@"FALSE");
                mscriptexec.Variables.Add("RUNAPP");
                mscriptexec.Variables.Add(@"");
                mscriptexec.Variables.Add("WIZARD");
                mscriptexec.Variables.Add(@"");
                mscriptexec.Variables.Add("TARGETDIR");
                mscriptexec.Variables.Add(@"");
                mscriptexec.Variables.Add("STARTMENU");
                mscriptexec.Variables.Add(@"");
                mscriptexec.Variables.Add("ALLUSERS");
                mscriptexec.Variables.Add(@"");
                mscriptexec.Variables.Add("COMPLETE");
                mscriptexec.Variables.Add(@"");
                mscriptexec.Variables.Add("MINIMUM");
                mscriptexec.Variables.Add(@"");
                mscriptexec.Variables.Add("PERSONALIZED");
                mscriptexec.Variables.Add(@"");
                mscriptexec.Variables.Add("MODIFY");
                mscriptexec.Variables.Add(@"FALSE");
                mscriptexec.Variables.Add("REPAIR");
                mscriptexec.Variables.Add(@"FALSE");
                mscriptexec.Variables.Add("REMOVE");
                mscriptexec.Variables.Add(@"FALSE");
                mscriptexec.Variables.Add("DATADIR");
                mscriptexec.Variables.Add(@"");
                mscriptexec.Variables.Add("PRODUCTCODE");
                mscriptexec.Variables.Add(@"");
                mscriptexec.Variables.Add("REVISIONCODE");
                mscriptexec.Variables.Add(@"");
                mscriptexec.Variables.Add("ROOTDIR");
                mscriptexec.Variables.Add(@"");
                mscriptexec.Variables.Add("MAINTENANCE");
                mscriptexec.Variables.Add(@"FALSE");
                mscriptexec.Variables.Add("NEEDSUPGRADE");
                mscriptexec.Variables.Add(@"");
                mscriptexec.Variables.Add("TITLE");
                mscriptexec.Variables.Add(@"");
                mscriptexec.Variables.Add("COMPANY");
                mscriptexec.Variables.Add(@"");
                mscriptexec.Variables.Add("TEMPDIR");
                mscriptexec.Variables.Add(@"");
                mscriptexec.Variables.Add("SUPPORTDIR");
                mscriptexec.Variables.Add(@"");
                mscriptexec.Variables.Add("MSIFILE");
                mscriptexec.Variables.Add(@"");
                // Success is assumed up front. Each failing check below overwrites Result and
                // Error, and all but the wizard pass return at once.
                Result = -1;
                Error = @"Script compiled successfully";
                bool Wizard = false;
                int IfCount = 0;
                int EndCount = 0;
                // Nests tracks the current depth for the label check, while IfCount and EndCount
                // keep totals for the balance check after the pass.
                int Nests = 0;
                int NestFirst = 1;
                int NestCount = Types.Count;
                // Comments, when given, must have an entry for every line in Types, since it is
                // read with the same index.
                for (int NestLine = NestFirst; NestLine <= NestCount; NestLine++)
                {
                    // Lines flagged "C" in Comments are skipped here; when Comments is null every
                    // line is checked for nesting and label placement.
                    if ((Comments == null) || (Elrevia.Delphi.Units.System.WStrCmp(Comments[(NestLine) - 1], @"C") != 0))
                    {
                        // If and Wizard Loop each open a block and End closes one; Else If opens
                        // nothing, so it needs no End of its own.
                        if (Elrevia.Delphi.Units.System.WStrCmp(Types[(NestLine) - 1], @"If") == 0)
                        {
                            IfCount = IfCount + 1;
                            Nests = Nests + 1;
                        }
                        if (Elrevia.Delphi.Units.System.WStrCmp(Types[(NestLine) - 1], @"Wizard Loop") == 0)
                        {
                            IfCount = IfCount + 1;
                            Nests = Nests + 1;
                        }
                        if (Elrevia.Delphi.Units.System.WStrCmp(Types[(NestLine) - 1], @"End") == 0)
                        {
                            EndCount = EndCount + 1;
                            Nests = Nests - 1;
                        }
                        // A label at any nonzero depth is rejected. Example: If, Label, End gives
                        // depth 1 on the second line, so the result is 1. Depth goes negative when
                        // an End comes first, and a label at that depth is rejected as well.
                        if ((Elrevia.Delphi.Units.System.WStrCmp(Types[(NestLine) - 1], @"Label") == 0) && (Nests != 0))
                        {
                            Result = NestLine - 1;
                            Error = @"LABEL statements cannot be nested inside loops/conditionals";
                            return Result;
                        }
                    }
                }
                // Only totals are compared, so block order is not checked here: End followed by If
                // has one of each and passes.
                if (IfCount != EndCount)
                {
                    if (IfCount > EndCount)
                    {
                        Error = @"Insufficient END statements";
                    }
                    else
                    {
                        Error = @"Too many END statements";
                    }
                    // An unbalanced script is reported at the last line rather than at any
                    // particular If or End.
                    Result = Types.Count - 1;
                }
                else
                {
                    int LabelFirst = 1;
                    int LabelCount = Types.Count;
                    // Labels are gathered in a pass of their own before any GoTo is checked, so a
                    // GoTo may name a label defined further down. This pass reads every line,
                    // including those flagged "C" in Comments.
                    for (int LabelLine = LabelFirst; LabelLine <= LabelCount; LabelLine++)
                    {
                        if (Elrevia.Delphi.Units.System.WStrCmp(Types[(LabelLine) - 1], @"Label") == 0)
                        {
                            // Offset 1 after a Label statement's key holds its name. Names are
                            // stored upper case, so "Start" and "START" clash, and the second is
                            // reported as re-defined.
                            V = mscriptexec.ReadOffset(Derefs, References[(LabelLine) - 1], 1);
                            if (mscriptexec.Labels.IndexOf((Elrevia.Delphi.Units.System.WStrCmp(V, null) != 0) ? ((V).ToUpper()) : (@"")) == -1)
                            {
                                mscriptexec.Labels.Add((Elrevia.Delphi.Units.System.WStrCmp(V, null) != 0) ? ((V).ToUpper()) : (@""));
                            }
                            else
                            {
                                Result = LabelLine - 1;
                                Error = @"LABEL re-defined: " + V;
                                return Result;
                            }
                        }
                    }
                    int LineFirst = 1;
                    int LineCount = Types.Count;
                    for (int Line = LineFirst; Line <= LineCount; Line++)
                    {
                        // Each line gets its Lines entry before any check or continue, so Lines
                        // stays index-aligned with Types. The entry becomes "FALSE" for the action
                        // types marked below and stays "SKIP" for every other type, for Comment
                        // statements and for lines flagged "C".
                        mscriptexec.Lines.Add(@"SKIP");
                        if ((Comments == null) || (Elrevia.Delphi.Units.System.WStrCmp(Comments[(Line) - 1], @"C") != 0))
                        {
                            // A Web Media Block's name at offset 1 may be at most 8 characters,
                            // and a non-empty name needs a URL at offset 2. Both checks write V,
                            // so the later one wins: a 9-character name with no URL is reported as
                            // missing its URL.
                            if (Elrevia.Delphi.Units.System.WStrCmp(Types[(Line) - 1], @"Web Media Block") == 0)
                            {
                                V = "";
                                if ((mscriptexec.ReadOffset(Derefs, References[(Line) - 1], 1)?.Length ?? 0) > 8)
                                {
                                    V = @"Web Media Block name must not exceed 8 characters";
                                }
                                if ((Elrevia.Delphi.Units.System.WStrCmp(mscriptexec.ReadOffset(Derefs, References[(Line) - 1], 1), @"") != 0) && (Elrevia.Delphi.Units.System.WStrCmp(mscriptexec.ReadOffset(Derefs, References[(Line) - 1], 2), @"") == 0))
                                {
                                    V = @"Web Media Block must have a download URL";
                                }
                                if (Elrevia.Delphi.Units.System.WStrCmp(V, @"") != 0)
                                {
                                    Result = Line - 1;
                                    Error = V;
                                    return Result;
                                }
                            }
                            // Comment statements skip every remaining check; any other type
                            // matches at most one of the blocks below.
                            if (Elrevia.Delphi.Units.System.WStrCmp(Types[(Line) - 1], @"Comment") != 0)
                            {
                                // A statement that writes a result declares its target variable
                                // here, appending the upper-case name with an empty value unless
                                // it is already defined. Declarations happen in script order, so a
                                // later check such as Convert Path or If only sees variables
                                // declared on earlier lines or built in.
                                if (Elrevia.Delphi.Units.System.WStrCmp(Types[(Line) - 1], @"Get Folder Location") == 0)
                                {
                                    V = mscriptexec.ReadOffset(Derefs, References[(Line) - 1], 1);
                                    if (!mscriptexec.IsVarDefined(V))
                                    {
                                        mscriptexec.Variables.Add((Elrevia.Delphi.Units.System.WStrCmp(V, null) != 0) ? ((V).ToUpper()) : (@""));
                                        mscriptexec.Variables.Add(@"");
                                    }
                                }
                                // Mathematics keeps its result variable at offset 4 rather than
                                // offset 1.
                                if (Elrevia.Delphi.Units.System.WStrCmp(Types[(Line) - 1], @"Mathematics") == 0)
                                {
                                    V = mscriptexec.ReadOffset(Derefs, References[(Line) - 1], 4);
                                    if (!mscriptexec.IsVarDefined(V))
                                    {
                                        mscriptexec.Variables.Add((Elrevia.Delphi.Units.System.WStrCmp(V, null) != 0) ? ((V).ToUpper()) : (@""));
                                        mscriptexec.Variables.Add(@"");
                                    }
                                }
                                // Is MSI Setup Installed must name a result variable at offset 2.
                                // An empty one fails with "Variable required" instead of being
                                // declared.
                                if (Elrevia.Delphi.Units.System.WStrCmp(Types[(Line) - 1], @"Is MSI Setup Installed") == 0)
                                {
                                    if (Elrevia.Delphi.Units.System.WStrCmp(mscriptexec.ReadOffset(Derefs, References[(Line) - 1], 2), @"") == 0)
                                    {
                                        Result = Line - 1;
                                        Error = @"Variable required";
                                        return Result;
                                    }
                                    V = mscriptexec.ReadOffset(Derefs, References[(Line) - 1], 2);
                                    if (!mscriptexec.IsVarDefined(V))
                                    {
                                        mscriptexec.Variables.Add((Elrevia.Delphi.Units.System.WStrCmp(V, null) != 0) ? ((V).ToUpper()) : (@""));
                                        mscriptexec.Variables.Add(@"");
                                    }
                                }
                                if (Elrevia.Delphi.Units.System.WStrCmp(Types[(Line) - 1], @"Get INI File Settings") == 0)
                                {
                                    V = mscriptexec.ReadOffset(Derefs, References[(Line) - 1], 1);
                                    if (!mscriptexec.IsVarDefined(V))
                                    {
                                        mscriptexec.Variables.Add((Elrevia.Delphi.Units.System.WStrCmp(V, null) != 0) ? ((V).ToUpper()) : (@""));
                                        mscriptexec.Variables.Add(@"");
                                    }
                                }
                                // Read from Text File always declares its offset 2 variable, and
                                // declares the one at offset 3 only when it is filled in.
                                if (Elrevia.Delphi.Units.System.WStrCmp(Types[(Line) - 1], @"Read from Text File") == 0)
                                {
                                    V = mscriptexec.ReadOffset(Derefs, References[(Line) - 1], 2);
                                    if (!mscriptexec.IsVarDefined(V))
                                    {
                                        mscriptexec.Variables.Add((Elrevia.Delphi.Units.System.WStrCmp(V, null) != 0) ? ((V).ToUpper()) : (@""));
                                        mscriptexec.Variables.Add(@"");
                                    }
                                    V = mscriptexec.ReadOffset(Derefs, References[(Line) - 1], 3);
                                    if ((Elrevia.Delphi.Units.System.WStrCmp(V, @"") != 0) && !mscriptexec.IsVarDefined(V))
                                    {
                                        mscriptexec.Variables.Add((Elrevia.Delphi.Units.System.WStrCmp(V, null) != 0) ? ((V).ToUpper()) : (@""));
                                        mscriptexec.Variables.Add(@"");
                                    }
                                }
                                if (Elrevia.Delphi.Units.System.WStrCmp(Types[(Line) - 1], @"Check File Version") == 0)
                                {
                                    V = mscriptexec.ReadOffset(Derefs, References[(Line) - 1], 1);
                                    if (!mscriptexec.IsVarDefined(V))
                                    {
                                        mscriptexec.Variables.Add((Elrevia.Delphi.Units.System.WStrCmp(V, null) != 0) ? ((V).ToUpper()) : (@""));
                                        mscriptexec.Variables.Add(@"");
                                    }
                                }
                                if (Elrevia.Delphi.Units.System.WStrCmp(Types[(Line) - 1], @"Delete Files") == 0)
                                {
                                    // Delete Files needs at least one of the mode flags at offsets
                                    // 3 and 4 to read as true through StrToBool. With both false
                                    // the line is rejected before it is marked in Lines.
                                    if (!mscriptexec.StrToBool(mscriptexec.ReadOffset(Derefs, References[(Line) - 1], 3)) && !mscriptexec.StrToBool(mscriptexec.ReadOffset(Derefs, References[(Line) - 1], 4)))
                                    {
                                        Result = Line - 1;
                                        Error = @"At least one delete mode must be selected";
                                        return Result;
                                    }
                                    mscriptexec.Lines[(Line) - 1] = @"FALSE";
                                }
                                if (Elrevia.Delphi.Units.System.WStrCmp(Types[(Line) - 1], @"Copy/Move Local Files") == 0)
                                {
                                    mscriptexec.Lines[(Line) - 1] = @"FALSE";
                                }
                                if (Elrevia.Delphi.Units.System.WStrCmp(Types[(Line) - 1], @"Create Folder") == 0)
                                {
                                    mscriptexec.Lines[(Line) - 1] = @"FALSE";
                                }
                                if (Elrevia.Delphi.Units.System.WStrCmp(Types[(Line) - 1], @"Create Shortcut") == 0)
                                {
                                    mscriptexec.Lines[(Line) - 1] = @"FALSE";
                                }
                                if (Elrevia.Delphi.Units.System.WStrCmp(Types[(Line) - 1], @"Edit INI File") == 0)
                                {
                                    mscriptexec.Lines[(Line) - 1] = @"FALSE";
                                }
                                if (Elrevia.Delphi.Units.System.WStrCmp(Types[(Line) - 1], @"Install Files") == 0)
                                {
                                    mscriptexec.Lines[(Line) - 1] = @"FALSE";
                                }
                                if (Elrevia.Delphi.Units.System.WStrCmp(Types[(Line) - 1], @"Install Service") == 0)
                                {
                                    mscriptexec.Lines[(Line) - 1] = @"FALSE";
                                }
                                if (Elrevia.Delphi.Units.System.WStrCmp(Types[(Line) - 1], @"Install ODBC Driver") == 0)
                                {
                                    mscriptexec.Lines[(Line) - 1] = @"FALSE";
                                }
                                if (Elrevia.Delphi.Units.System.WStrCmp(Types[(Line) - 1], @"Create ODBC DSN") == 0)
                                {
                                    mscriptexec.Lines[(Line) - 1] = @"FALSE";
                                }
                                if (Elrevia.Delphi.Units.System.WStrCmp(Types[(Line) - 1], @"Control Service") == 0)
                                {
                                    mscriptexec.Lines[(Line) - 1] = @"FALSE";
                                }
                                if (Elrevia.Delphi.Units.System.WStrCmp(Types[(Line) - 1], @"Write Registry") == 0)
                                {
                                    mscriptexec.Lines[(Line) - 1] = @"FALSE";
                                }
                                // Convert Path and Extract Path only read offset 1 and never
                                // declare it, so that variable must come from an earlier declaring
                                // line or the built-in list.
                                if (Elrevia.Delphi.Units.System.WStrCmp(Types[(Line) - 1], @"Convert Path") == 0)
                                {
                                    V = mscriptexec.ReadOffset(Derefs, References[(Line) - 1], 1);
                                    if (!mscriptexec.IsVarDefined(V))
                                    {
                                        Result = Line - 1;
                                        Error = @"Variable not defined: " + V;
                                        return Result;
                                    }
                                }
                                if (Elrevia.Delphi.Units.System.WStrCmp(Types[(Line) - 1], @"Extract Path") == 0)
                                {
                                    V = mscriptexec.ReadOffset(Derefs, References[(Line) - 1], 1);
                                    if (!mscriptexec.IsVarDefined(V))
                                    {
                                        Result = Line - 1;
                                        Error = @"Variable not defined: " + V;
                                        return Result;
                                    }
                                }
                                if (Elrevia.Delphi.Units.System.WStrCmp(Types[(Line) - 1], @"Get System Settings") == 0)
                                {
                                    V = mscriptexec.ReadOffset(Derefs, References[(Line) - 1], 1);
                                    if (!mscriptexec.IsVarDefined(V))
                                    {
                                        mscriptexec.Variables.Add((Elrevia.Delphi.Units.System.WStrCmp(V, null) != 0) ? ((V).ToUpper()) : (@""));
                                        mscriptexec.Variables.Add(@"");
                                    }
                                }
                                if (Elrevia.Delphi.Units.System.WStrCmp(Types[(Line) - 1], @"Read Registry") == 0)
                                {
                                    V = mscriptexec.ReadOffset(Derefs, References[(Line) - 1], 1);
                                    if (!mscriptexec.IsVarDefined(V))
                                    {
                                        mscriptexec.Variables.Add((Elrevia.Delphi.Units.System.WStrCmp(V, null) != 0) ? ((V).ToUpper()) : (@""));
                                        mscriptexec.Variables.Add(@"");
                                    }
                                }
                                if (Elrevia.Delphi.Units.System.WStrCmp(Types[(Line) - 1], @"Does File/Folder Exist") == 0)
                                {
                                    V = mscriptexec.ReadOffset(Derefs, References[(Line) - 1], 1);
                                    if (!mscriptexec.IsVarDefined(V))
                                    {
                                        mscriptexec.Variables.Add((Elrevia.Delphi.Units.System.WStrCmp(V, null) != 0) ? ((V).ToUpper()) : (@""));
                                        mscriptexec.Variables.Add(@"");
                                    }
                                }
                                if (Elrevia.Delphi.Units.System.WStrCmp(Types[(Line) - 1], @"Run Program") == 0)
                                {
                                    V = mscriptexec.ReadOffset(Derefs, References[(Line) - 1], 4);
                                    if (Elrevia.Delphi.Units.System.WStrCmp(V, @"") == 0)
                                    {
                                        // The result variable at offset 4 is optional. Continue
                                        // moves to the next line; this line's Lines entry was
                                        // already added, so alignment holds.
                                        continue;
                                    }
                                    if (!mscriptexec.IsVarDefined(V))
                                    {
                                        mscriptexec.Variables.Add((Elrevia.Delphi.Units.System.WStrCmp(V, null) != 0) ? ((V).ToUpper()) : (@""));
                                        mscriptexec.Variables.Add(@"");
                                    }
                                }
                                if (Elrevia.Delphi.Units.System.WStrCmp(Types[(Line) - 1], @"Set Variable") == 0)
                                {
                                    V = mscriptexec.ReadOffset(Derefs, References[(Line) - 1], 1);
                                    if (!mscriptexec.IsVarDefined(V))
                                    {
                                        mscriptexec.Variables.Add((Elrevia.Delphi.Units.System.WStrCmp(V, null) != 0) ? ((V).ToUpper()) : (@""));
                                        mscriptexec.Variables.Add(@"");
                                    }
                                }
                                // A GoTo target is looked up among the labels gathered in the
                                // earlier pass, upper-cased the same way.
                                if (Elrevia.Delphi.Units.System.WStrCmp(Types[(Line) - 1], @"GoTo Label") == 0)
                                {
                                    V = mscriptexec.ReadOffset(Derefs, References[(Line) - 1], 1);
                                    if (mscriptexec.Labels.IndexOf((Elrevia.Delphi.Units.System.WStrCmp(V, null) != 0) ? ((V).ToUpper()) : (@"")) == -1)
                                    {
                                        Result = Line - 1;
                                        Error = @"LABEL undefined: " + V;
                                        return Result;
                                    }
                                }
                                // If and Else If need a left operand at offset 1 that is a
                                // variable, bare or $name$, while the operand at offset 3 may also
                                // be a literal. Offset 3 is checked second, so its raw text is
                                // reported when both fail. With A and B undefined, "A" and "$B$"
                                // give "Variable not defined: $B$".
                                if ((Elrevia.Delphi.Units.System.WStrCmp(Types[(Line) - 1], @"If") == 0) || (Elrevia.Delphi.Units.System.WStrCmp(Types[(Line) - 1], @"Else If") == 0))
                                {
                                    if (Elrevia.Delphi.Units.System.WStrCmp(mscriptexec.ReadOffset(Derefs, References[(Line) - 1], 1), @"") == 0)
                                    {
                                        Result = Line - 1;
                                        Error = @"Variable required";
                                        return Result;
                                    }
                                    V = "";
                                    if (!mscriptexec.IsProperVariable(mscriptexec.ReadOffset(Derefs, References[(Line) - 1], 1), false))
                                    {
                                        V = mscriptexec.ReadOffset(Derefs, References[(Line) - 1], 1);
                                    }
                                    if (!mscriptexec.IsProperVariable(mscriptexec.ReadOffset(Derefs, References[(Line) - 1], 3), true))
                                    {
                                        V = mscriptexec.ReadOffset(Derefs, References[(Line) - 1], 3);
                                    }
                                    if (Elrevia.Delphi.Units.System.WStrCmp(V, @"") != 0)
                                    {
                                        Result = Line - 1;
                                        Error = @"Variable not defined: " + V;
                                        return Result;
                                    }
                                }
                                if (Elrevia.Delphi.Units.System.WStrCmp(Types[(Line) - 1], @"MessageBox") == 0)
                                {
                                    V = mscriptexec.ReadOffset(Derefs, References[(Line) - 1], 5);
                                    if (Elrevia.Delphi.Units.System.WStrCmp(V, @"") == 0)
                                    {
                                        // A MessageBox without a result variable at offset 5 has
                                        // nothing to declare, so the line is done.
                                        continue;
                                    }
                                    if (!mscriptexec.IsVarDefined(V))
                                    {
                                        mscriptexec.Variables.Add((Elrevia.Delphi.Units.System.WStrCmp(V, null) != 0) ? ((V).ToUpper()) : (@""));
                                        mscriptexec.Variables.Add(@"");
                                    }
                                }
                                if (Elrevia.Delphi.Units.System.WStrCmp(Types[(Line) - 1], @"Apply Changes") == 0)
                                {
                                    V = mscriptexec.ReadOffset(Derefs, References[(Line) - 1], 2);
                                    if (Elrevia.Delphi.Units.System.WStrCmp(V, @"") == 0)
                                    {
                                        // Apply Changes declares its offset 2 variable only when
                                        // one is given.
                                        continue;
                                    }
                                    if (!mscriptexec.IsVarDefined(V))
                                    {
                                        mscriptexec.Variables.Add((Elrevia.Delphi.Units.System.WStrCmp(V, null) != 0) ? ((V).ToUpper()) : (@""));
                                        mscriptexec.Variables.Add(@"");
                                    }
                                }
                                // Display Dialog needs a dialog name at offset 1 and may declare a
                                // result variable at offset 2. When offset 4 is set it must be a
                                // defined variable, with no literal allowed.
                                if (Elrevia.Delphi.Units.System.WStrCmp(Types[(Line) - 1], @"Display Dialog") == 0)
                                {
                                    V = "";
                                    if (Elrevia.Delphi.Units.System.WStrCmp(mscriptexec.ReadOffset(Derefs, References[(Line) - 1], 1), @"") == 0)
                                    {
                                        Result = Line - 1;
                                        Error = @"Dialog name not specified";
                                        return Result;
                                    }
                                    V = mscriptexec.ReadOffset(Derefs, References[(Line) - 1], 2);
                                    if (Elrevia.Delphi.Units.System.WStrCmp(V, @"") != 0)
                                    {
                                        if (!mscriptexec.IsVarDefined(V))
                                        {
                                            mscriptexec.Variables.Add((Elrevia.Delphi.Units.System.WStrCmp(V, null) != 0) ? ((V).ToUpper()) : (@""));
                                            mscriptexec.Variables.Add(@"");
                                        }
                                        // V is cleared after the declaration so only the offset 4
                                        // check below can produce the error.
                                        V = "";
                                    }
                                    if ((Elrevia.Delphi.Units.System.WStrCmp(mscriptexec.ReadOffset(Derefs, References[(Line) - 1], 4), @"") != 0) && !mscriptexec.IsProperVariable(mscriptexec.ReadOffset(Derefs, References[(Line) - 1], 4), false))
                                    {
                                        V = mscriptexec.ReadOffset(Derefs, References[(Line) - 1], 4);
                                    }
                                    if (Elrevia.Delphi.Units.System.WStrCmp(V, @"") != 0)
                                    {
                                        Result = Line - 1;
                                        Error = @"Variable not defined: " + V;
                                        return Result;
                                    }
                                }
                                // Get Component State declares its offset 2 variable only when one
                                // is given.
                                if (Elrevia.Delphi.Units.System.WStrCmp(Types[(Line) - 1], @"Get Component State") == 0)
                                {
                                    V = mscriptexec.ReadOffset(Derefs, References[(Line) - 1], 2);
                                    if ((Elrevia.Delphi.Units.System.WStrCmp(V, @"") != 0) && !mscriptexec.IsVarDefined(V))
                                    {
                                        mscriptexec.Variables.Add((Elrevia.Delphi.Units.System.WStrCmp(V, null) != 0) ? ((V).ToUpper()) : (@""));
                                        mscriptexec.Variables.Add(@"");
                                    }
                                }
                            }
                        }
                    }
                    // This last pass allows only Display Dialog and Comment statements, or lines
                    // flagged "C", between a Wizard Loop and the next End. It runs only when the
                    // block counts balance and after the main pass, so a main-pass error on any
                    // line is reported ahead of a wizard violation on an earlier one.
                    Wizard = false;
                    int WizardFirst = 1;
                    int WizardCount = Types.Count;
                    for (int WizardLine = WizardFirst; WizardLine <= WizardCount; WizardLine++)
                    {
                        if (Elrevia.Delphi.Units.System.WStrCmp(Types[(WizardLine) - 1], @"Wizard Loop") == 0)
                        {
                            Wizard = true;
                        }
                        else
                        {
                            // The first End after a Wizard Loop closes it whatever its comment
                            // flag, and blocks inside the loop are not counted here.
                            if ((Elrevia.Delphi.Units.System.WStrCmp(Types[(WizardLine) - 1], @"End") == 0) && Wizard)
                            {
                                Wizard = false;
                            }
                            else
                            {
                                if (Wizard && (Elrevia.Delphi.Units.System.WStrCmp(Types[(WizardLine) - 1], @"Display Dialog") != 0) && (Elrevia.Delphi.Units.System.WStrCmp(Types[(WizardLine) - 1], @"Comment") != 0))
                                {
                                    if ((Comments == null) || (Elrevia.Delphi.Units.System.WStrCmp(Comments[(WizardLine) - 1], @"C") != 0))
                                    {
                                        Result = WizardLine - 1;
                                        Error = @"Statements other than DISPLAY DIALOG not allowed inside WIZARD LOOP";
                                        // Unlike the other checks this one breaks instead of
                                        // returning. Result and Error fall through to the final
                                        // return, which reports the first offending line.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return Result;
        }
        /// <summary>
        /// When this call closes the outermost make context (BackCounter is 1), frees every list
        /// in Derefs and Derefs itself, so the caller must not use them afterwards, and restores
        /// Types from BackTypes. A nested make context handed the outer lists straight back, and
        /// they stay for the outer caller. BackCounter drops by one on every call.
        /// </summary>
        public static void SetEditContext(TList Derefs, TStrings Types)
        {
            if (mscriptexec.BackCounter == 1)
            {
                int ListFirst = 1;
                int ListCount = Derefs.Count;
                for (int ListIndex = ListFirst; ListIndex <= ListCount; ListIndex++)
                {
                    (Derefs[(ListIndex) - 1] as TStringList).Free();
                }
                Derefs.Free();
                // The saved types are copied into Types through CommaText before BackTypes is
                // freed, so Types keeps its own object and only its contents change.
                Types.CommaText = mscriptexec.BackTypes.CommaText;
                mscriptexec.BackTypes.Free();
            }
            mscriptexec.BackCounter = mscriptexec.BackCounter - 1;
        }
    }
}
