/*
 * Paints the script list and drives compiling, running and debugging of the script from the form's
 * menu handlers. ScriptDrawItem draws each owner-drawn line with its number, breakpoint colour,
 * indent guides and a font picked by the line's leading keyword, reading IndentHash, Breakpoints
 * and ScriptTypes from Units.mui. The compile, run and step handlers all call CompileScript first,
 * which returns -1 on success; on any other result they fall back to Compile1Click, which compiles
 * again, reports the error and otherwise builds an MSI. Debugging is coordinated through the
 * shared flags Running, Stepping, ContinueDebug and BreakRun in Units.mui, which the run, step,
 * reset and close handlers set in pairs. Breakpoints and watches are kept as string lists in
 * Units.mui, and the list lines and the watch window are refreshed after each change.
 */
using System;

using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace mui
{
    public partial class TUI : Elrevia.Vcl.TForm
    {
        /// <summary>
        /// Owner-draw handler for one line of the script list box. It draws nothing at all, not
        /// even the background, unless IndentHash has exactly one entry per script item, so the two
        /// lists must be kept in step by the code that fills them.
        /// </summary>
        public void ScriptDrawItem(TWinControl Control, int Index, TRect Rect, TOwnerDrawState State)
        {
            if (Units.mui.IndentHash.Count == this.Script.Items.Count)
            {
                int i;
                TCanvas d;
                int f;
                int j;
                string n, p;
                // IndentHash stores each line's text offset in pixels as a string; i starts as
                // that offset and may be changed below before the text is drawn at Rect.Left + i.
                i = SysUtils.StrToInt(Units.mui.IndentHash[Index]);
                d = ((TListBox)Control).Canvas;
                d.FillRect(Rect);
                // Breakpoints grows on demand while lines are painted: with Count 3 and Index 5,
                // three empty entries are added so indexes 3, 4 and 5 exist. AddBreakpoint1Click
                // relies on this padding when it indexes Breakpoints directly.
                while (!(Units.mui.Breakpoints.Count - 1 >= Index))
                {
                    Units.mui.Breakpoints.Add("");
                }
                // An empty entry means no breakpoint and the number uses the normal line font; any
                // non-empty entry draws the number in red with the same style.
                if (System.String.IsNullOrEmpty(Units.mui.Breakpoints[Index]))
                {
                    d.Font.Color = Units.mui.fontLine.Color;
                    d.Font.Style = Units.mui.fontLine.Style;
                }
                else
                {
                    d.Font.Color = Graphics.clRed;
                    d.Font.Style = Units.mui.fontLine.Style;
                }
                // Line numbers shown to the user are one-based, so item 0 is labelled "1".
                j = Index + 1;
                n = Convert.ToString(j);
                d.TextOut(Rect.Left + 2, Rect.Top, n);
                d.Pen.Color = Units.mui.fontLine.Color;
                d.Pen.Style = TPenStyle.psSolid;
                // The separator between the number column and the script text sits at FontWidth *
                // (IndentDepth - 2), measured from the canvas origin rather than from Rect.Left.
                d.MoveTo(Units.mui.FontWidth * (Units.mui.IndentDepth - 2), Rect.Top);
                d.LineTo(Units.mui.FontWidth * (Units.mui.IndentDepth - 2), Rect.Bottom);
                // Draws one faint guide per indent level above the base indent, stepping two
                // characters at a time. With FontWidth 8 and IndentDepth 4 the base is 32; for i =
                // 64 guides go at Rect.Left + 2 + 48 and Rect.Left + 2 + 32, and the loop stops
                // when f reaches 32.
                for (f = i; f > Units.mui.FontWidth * Units.mui.IndentDepth; f -= Units.mui.FontWidth << 1)
                {
                    d.Pen.Color = Graphics.clBtnFace;
                    d.Pen.Style = TPenStyle.psSolid;
                    d.MoveTo(2 + Rect.Left + f - (Units.mui.FontWidth << 1), Rect.Top);
                    d.LineTo(2 + Rect.Left + f - (Units.mui.FontWidth << 1), Rect.Bottom);
                }
                // The style is cleared here so a style left from the line number does not carry
                // over into the text font chosen below.
                d.Font.Style = 0;
                // Each test below uses IndexOf(...) == 0 as a starts-with check, and the first
                // test that matches decides the font. The comment test is made on the raw text,
                // while the later keyword tests are made on the lower-cased text.
                if (0 == (this.Script.Items[Index] ?? "").IndexOf("//", StringComparison.Ordinal))
                {
                    d.Font.Color = Units.mui.fontComment.Color;
                    d.Font.Style = Units.mui.fontComment.Style;
                }
                else
                {
                    // Commands listed after the separator entry in the Actions list are drawn in
                    // the plug-in font. If a line's type is not in Actions its index is -1, which
                    // is never greater than the separator's position, so it goes on to the keyword
                    // tests.
                    if (this.Actions.Items.IndexOf(Units.mui.ScriptTypes[Index]) > this.Actions.Items.IndexOf(Units.mui.CommandSeperator))
                    {
                        d.Font.Color = Units.mui.fontPlugIn.Color;
                        d.Font.Style = Units.mui.fontPlugIn.Style;
                    }
                    else
                    {
                        // Keyword lines are matched case-insensitively by lower-casing the text. A
                        // line beginning with "if" is taken as flow control even when "if" is only
                        // the start of a longer word.
                        p = (this.Script.Items[Index] ?? "").ToLower();
                        if (0 == p.IndexOf("if", StringComparison.Ordinal))
                        {
                            d.Font.Color = Units.mui.fontFlowControl.Color;
                            d.Font.Style = Units.mui.fontFlowControl.Style;
                        }
                        else
                        {
                            p = (this.Script.Items[Index] ?? "").ToLower();
                            if (0 == p.IndexOf("end", StringComparison.Ordinal))
                            {
                                d.Font.Color = Units.mui.fontFlowControl.Color;
                                d.Font.Style = Units.mui.fontFlowControl.Style;
                            }
                            else
                            {
                                p = (this.Script.Items[Index] ?? "").ToLower();
                                // A line beginning with "else", which also covers "else if", is
                                // drawn two characters further left than its stored indent so it
                                // lines up with its "if". It is never pulled left of the base
                                // indent: with base 32, i = 48 becomes 32, but i = 32 stays 32.
                                if (0 == p.IndexOf("else", StringComparison.Ordinal))
                                {
                                    d.Font.Color = Units.mui.fontFlowControl.Color;
                                    d.Font.Style = Units.mui.fontFlowControl.Style;
                                    if (i > Units.mui.FontWidth * Units.mui.IndentDepth)
                                    {
                                        i -= (int)(Units.mui.FontWidth << 1);
                                    }
                                }
                                else
                                {
                                    p = (this.Script.Items[Index] ?? "").ToLower();
                                    if (0 == p.IndexOf("else if", StringComparison.Ordinal))
                                    {
                                        d.Font.Color = Units.mui.fontFlowControl.Color;
                                        d.Font.Style = Units.mui.fontFlowControl.Style;
                                        if (i > Units.mui.FontWidth * Units.mui.IndentDepth)
                                        {
                                            i -= (int)(Units.mui.FontWidth << 1);
                                        }
                                    }
                                    else
                                    {
                                        p = (this.Script.Items[Index] ?? "").ToLower();
                                        if (0 == p.IndexOf("wizard loop", StringComparison.Ordinal))
                                        {
                                            d.Font.Color = Units.mui.fontFlowControl.Color;
                                            d.Font.Style = Units.mui.fontFlowControl.Style;
                                        }
                                        else
                                        {
                                            p = (this.Script.Items[Index] ?? "").ToLower();
                                            // "apply", "terminate" and "reboot" share the font
                                            // used for commands that change the running system.
                                            if (0 == p.IndexOf("apply", StringComparison.Ordinal))
                                            {
                                                d.Font.Color = Units.mui.fontModifySystem.Color;
                                                d.Font.Style = Units.mui.fontModifySystem.Style;
                                            }
                                            else
                                            {
                                                p = (this.Script.Items[Index] ?? "").ToLower();
                                                if (0 == p.IndexOf("terminate", StringComparison.Ordinal))
                                                {
                                                    d.Font.Color = Units.mui.fontModifySystem.Color;
                                                    d.Font.Style = Units.mui.fontModifySystem.Style;
                                                }
                                                else
                                                {
                                                    p = (this.Script.Items[Index] ?? "").ToLower();
                                                    if (0 == p.IndexOf("reboot", StringComparison.Ordinal))
                                                    {
                                                        d.Font.Color = Units.mui.fontModifySystem.Color;
                                                        d.Font.Style = Units.mui.fontModifySystem.Style;
                                                    }
                                                    else
                                                    {
                                                        p = (this.Script.Items[Index] ?? "").ToLower();
                                                        // The installer-action keywords from here to "write
                                                        // registry" all share the Windows Installer font.
                                                        if (0 == p.IndexOf("edit ini file", StringComparison.Ordinal))
                                                        {
                                                            d.Font.Color = Units.mui.fontWindowsInstaller.Color;
                                                            d.Font.Style = Units.mui.fontWindowsInstaller.Style;
                                                        }
                                                        else
                                                        {
                                                            p = (this.Script.Items[Index] ?? "").ToLower();
                                                            if (0 == p.IndexOf("create folder", StringComparison.Ordinal))
                                                            {
                                                                d.Font.Color = Units.mui.fontWindowsInstaller.Color;
                                                                d.Font.Style = Units.mui.fontWindowsInstaller.Style;
                                                            }
                                                            else
                                                            {
                                                                p = (this.Script.Items[Index] ?? "").ToLower();
                                                                if (0 == p.IndexOf("install files", StringComparison.Ordinal))
                                                                {
                                                                    d.Font.Color = Units.mui.fontWindowsInstaller.Color;
                                                                    d.Font.Style = Units.mui.fontWindowsInstaller.Style;
                                                                }
                                                                else
                                                                {
                                                                    p = (this.Script.Items[Index] ?? "").ToLower();
                                                                    if (0 == p.IndexOf("install service", StringComparison.Ordinal))
                                                                    {
                                                                        d.Font.Color = Units.mui.fontWindowsInstaller.Color;
                                                                        d.Font.Style = Units.mui.fontWindowsInstaller.Style;
                                                                    }
                                                                    else
                                                                    {
                                                                        p = (this.Script.Items[Index] ?? "").ToLower();
                                                                        if (0 == p.IndexOf("create odbc dsn", StringComparison.Ordinal))
                                                                        {
                                                                            d.Font.Color = Units.mui.fontWindowsInstaller.Color;
                                                                            d.Font.Style = Units.mui.fontWindowsInstaller.Style;
                                                                        }
                                                                        else
                                                                        {
                                                                            p = (this.Script.Items[Index] ?? "").ToLower();
                                                                            if (0 == p.IndexOf("install odbc driver", StringComparison.Ordinal))
                                                                            {
                                                                                d.Font.Color = Units.mui.fontWindowsInstaller.Color;
                                                                                d.Font.Style = Units.mui.fontWindowsInstaller.Style;
                                                                            }
                                                                            else
                                                                            {
                                                                                p = (this.Script.Items[Index] ?? "").ToLower();
                                                                                if (0 == p.IndexOf("control service", StringComparison.Ordinal))
                                                                                {
                                                                                    d.Font.Color = Units.mui.fontWindowsInstaller.Color;
                                                                                    d.Font.Style = Units.mui.fontWindowsInstaller.Style;
                                                                                }
                                                                                else
                                                                                {
                                                                                    p = (this.Script.Items[Index] ?? "").ToLower();
                                                                                    if (0 == p.IndexOf("create shortcut", StringComparison.Ordinal))
                                                                                    {
                                                                                        d.Font.Color = Units.mui.fontWindowsInstaller.Color;
                                                                                        d.Font.Style = Units.mui.fontWindowsInstaller.Style;
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        p = (this.Script.Items[Index] ?? "").ToLower();
                                                                                        if (0 == p.IndexOf("delete files", StringComparison.Ordinal))
                                                                                        {
                                                                                            d.Font.Color = Units.mui.fontWindowsInstaller.Color;
                                                                                            d.Font.Style = Units.mui.fontWindowsInstaller.Style;
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            p = (this.Script.Items[Index] ?? "").ToLower();
                                                                                            if (0 == p.IndexOf("copy local files", StringComparison.Ordinal))
                                                                                            {
                                                                                                d.Font.Color = Units.mui.fontWindowsInstaller.Color;
                                                                                                d.Font.Style = Units.mui.fontWindowsInstaller.Style;
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                p = (this.Script.Items[Index] ?? "").ToLower();
                                                                                                if (0 == p.IndexOf("move local files", StringComparison.Ordinal))
                                                                                                {
                                                                                                    d.Font.Color = Units.mui.fontWindowsInstaller.Color;
                                                                                                    d.Font.Style = Units.mui.fontWindowsInstaller.Style;
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    p = (this.Script.Items[Index] ?? "").ToLower();
                                                                                                    if (0 == p.IndexOf("write registry", StringComparison.Ordinal))
                                                                                                    {
                                                                                                        d.Font.Color = Units.mui.fontWindowsInstaller.Color;
                                                                                                        d.Font.Style = Units.mui.fontWindowsInstaller.Style;
                                                                                                    }
                                                                                                    else
                                                                                                    {
                                                                                                        p = (this.Script.Items[Index] ?? "").ToLower();
                                                                                                        // Lines starting with "[" are directives. They are
                                                                                                        // drawn at the base indent whatever offset
                                                                                                        // IndentHash holds for them.
                                                                                                        if (0 == p.IndexOf("[", StringComparison.Ordinal))
                                                                                                        {
                                                                                                            d.Font.Color = Units.mui.fontDirective.Color;
                                                                                                            d.Font.Style = Units.mui.fontDirective.Style;
                                                                                                            i = Units.mui.FontWidth * Units.mui.IndentDepth;
                                                                                                        }
                                                                                                        else
                                                                                                        {
                                                                                                            p = (this.Script.Items[Index] ?? "").ToLower();
                                                                                                            // Labels also ignore their stored indent and start
                                                                                                            // at the base indent. A "goto label: " line does not
                                                                                                            // match here because it starts with "g", so it
                                                                                                            // reaches the next test.
                                                                                                            if (0 == p.IndexOf("label: ", StringComparison.Ordinal))
                                                                                                            {
                                                                                                                d.Font.Color = Units.mui.fontLabel.Color;
                                                                                                                d.Font.Style = Units.mui.fontLabel.Style;
                                                                                                                i = Units.mui.FontWidth * Units.mui.IndentDepth;
                                                                                                            }
                                                                                                            else
                                                                                                            {
                                                                                                                p = (this.Script.Items[Index] ?? "").ToLower();
                                                                                                                if (0 == p.IndexOf("goto label: ", StringComparison.Ordinal))
                                                                                                                {
                                                                                                                    d.Font.Color = Units.mui.fontFlowControl.Color;
                                                                                                                    d.Font.Style = Units.mui.fontFlowControl.Style;
                                                                                                                }
                                                                                                                else
                                                                                                                {
                                                                                                                    // Any line that none of the prefixes match is drawn
                                                                                                                    // as a plain statement.
                                                                                                                    d.Font.Color = Units.mui.fontStatement.Color;
                                                                                                                    d.Font.Style = Units.mui.fontStatement.Style;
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
                                }
                            }
                        }
                    }
                }
                // The text comes from the Control argument's items, not from this.Script, and is
                // drawn at the possibly adjusted offset i.
                d.TextOut(Rect.Left + i, Rect.Top, ((TListBox)Control).Items[Index]);
            }
        }

        /// <summary>
        /// Acts only inside the designer and only when a line is selected (ItemIndex -1 means
        /// none), passing that line's index to RenderUpdateScript. Compile1Click calls this after
        /// selecting a failing line.
        /// </summary>
        public void EditAction1Click(object Sender)
        {
            if ((this.InDesigner()) && (-1 != this.Script.ItemIndex))
            {
                this.RenderUpdateScript(this.Script.ItemIndex);
            }
        }

        /// <summary>
        /// Switching to the visual page removes the shortcut from EditAction1 and Action2. That
        /// shortcut is the Enter key, which Code1Click assigns to them.
        /// </summary>
        public void Visual1Click(object Sender)
        {
            this.Notebook.ActivePage = "Visual";
            this.TabSet.TabIndex = 0;
            this.EditAction1.ShortCut = Menus.ShortCut((byte)0, new TShiftState());
            this.Action2.ShortCut = Menus.ShortCut((byte)0, new TShiftState());
            this.AdjustVisualUI();
        }

        /// <summary>
        /// In the code view, Enter (key code 13) becomes the shortcut for EditAction1 and Action2,
        /// so pressing it on a selected line acts on that line.
        /// </summary>
        public void Code1Click(object Sender)
        {
            this.Notebook.ActivePage = "Code";
            this.EditAction1.ShortCut = Menus.ShortCut((byte)13, new TShiftState());
            this.Action2.ShortCut = Menus.ShortCut((byte)13, new TShiftState());
            this.TabSet.TabIndex = 1;
        }

        /// <summary>
        /// Checks the script and, if it compiles, builds an MSI into a Release folder.
        /// CompileScript, SetMakeContext and CompileMSI are called in that order, and
        /// SetEditContext runs after the build even when it throws. The previous cursor is restored
        /// on each branch that ends normally; an exception from the build leaves the loaded cursor
        /// in place and skips validation.
        /// </summary>
        public void Compile1Click(object Sender)
        {
            int Cursor;
            int i, l;
            string Message = null;
            int j, m, k;
            string Directory;
            TList GlobalLists = default;

            // Loads a system cursor by its numeric id and keeps the returned previous cursor so it
            // can be put back later.
            Cursor = (int)Windows.LoadCursor(0, 32514);
            int OldCursor = (int)Windows.SetCursor((uint)Cursor);

            // A result of -1 means the script compiled. ScriptTypes.Count + 1 means an error not
            // tied to any line, and any other value is the index of the failing line; Message
            // receives the error text in both cases.
            i = mscriptexec.Units.mscriptexec.CompileScript(Units.mui.ScriptTypes, Units.mui.ScriptReferences, Units.mui.ScriptComments, Units.mui.GlobalLists, ref Message);
            if (-1 != i)
            {
                // Switching to the code view first makes the failing line visible in the list
                // before it is selected.
                this.Code1Click(this);
                Windows.SetCursor((uint)OldCursor);
                // A project-level error has no line to select, so after the message the options
                // are opened instead.
                if (i == Units.mui.ScriptTypes.Count + 1)
                {
                    Forms.Application.MessageBox(Message, "Compile Error", 16);
                    this.Options1Click(this);
                }
                else
                {
                    this.Script.ClearSelection();
                    this.Script.set_Selected(i, true);
                    this.Script.ItemIndex = i;
                    // Pending messages are handled so the list repaints with the new selection
                    // before the modal message box blocks the UI.
                    Forms.Application.ProcessMessages();
                    Forms.Application.MessageBox(Message, "Compile Error", 16);
                    // Goes straight to editing the failing line; this has an effect only when the
                    // form is in the designer.
                    this.EditAction1Click(this);
                }
            }
            else
            {
                // Output root: the custom folder when BuildInFolder is false, otherwise the
                // project's folder, or the executable's folder when the project has no name yet.
                if (!Units.mui.ProjectStruct.BuildInFolder)
                {
                    Directory = Units.mui.ProjectStruct.BuildCustomFolder;
                }
                else
                {
                    if (System.String.IsNullOrEmpty(Units.mui.CurrentProjectName))
                    {
                        Directory = mUtils.Units.mUtils.EXEDIR;
                    }
                    else
                    {
                        Directory = mUtils.Units.mUtils.PROJDIR;
                    }
                }
                // An empty root ends the command quietly after restoring the cursor, with no build
                // and no message.
                if (System.String.IsNullOrEmpty(Directory))
                {
                    Windows.SetCursor((uint)OldCursor);
                }
                else
                {
                    // The target is Release\ under the root, plus one subfolder chosen by
                    // BuildLayout: 0 gives Release\Uncompressed\, 1 gives Release\Single\ and 2
                    // gives Release\Web\. Any other layout value leaves the target at Release\
                    // itself.
                    Directory = (string)(mUtils.Units.mUtils.AssertDir(Directory) + "Release\\");
                    if (0 == Units.mui.ProjectStruct.BuildLayout)
                    {
                        Directory += "Uncompressed\\";
                    }
                    if (1 == Units.mui.ProjectStruct.BuildLayout)
                    {
                        Directory += "Single\\";
                    }
                    if (2 == Units.mui.ProjectStruct.BuildLayout)
                    {
                        Directory += "Web\\";
                    }
                    // ForceDirectories creates any missing folders in the chain. The existence
                    // check after it ends the command quietly if creation did not succeed.
                    FileCtrl.ForceDirectories(Directory);
                    if (!FileCtrl.DirectoryExists(Directory))
                    {
                        Windows.SetCursor((uint)OldCursor);
                    }
                    else
                    {
                        // From here Message holds the output file path: the target folder plus
                        // "untitled.msi" for an unnamed project, or the project's base file name
                        // with ".msi".
                        if (System.String.IsNullOrEmpty(Units.mui.CurrentProjectName))
                        {
                            Message = "untitled.msi";
                        }
                        else
                        {
                            Message = (string)(mUtils.Units.mUtils.ExtractFileNameOnly(Units.mui.CurrentProjectName) + ".msi");
                        }
                        Message = Directory + Message;
                        try
                        {
                            // SetMakeContext fills GlobalLists by ref and its message goes to
                            // MakeError, so Message keeps the path passed on to CompileMSI.
                            string MakeError = null;
                            mscriptexec.Units.mscriptexec.SetMakeContext(
                                Units.mui.GlobalLists,
                                Units.mui.ScriptTypes,
                                Units.mui.ScriptReferences,
                                Units.mui.ScriptComments,
                                Units.mui.ProjectStruct.Conditionals,
                                ref GlobalLists,
                                ref MakeError,
                                Units.mui.ProjectStruct.BuildLayout);
                            // The th* fields of mautomate receive the project's script lists and
                            // settings. CompileMSI below reads several of its arguments back from
                            // these fields, so they must be set first.
                            mautomate.Units.mautomate.thCurrentProjectName = Units.mui.CurrentProjectName;
                            mautomate.Units.mautomate.thProjectStruct = Units.mui.ProjectStruct;
                            mautomate.Units.mautomate.thScriptTypes = Units.mui.ScriptTypes;
                            mautomate.Units.mautomate.thScriptReferences = Units.mui.ScriptReferences;
                            mautomate.Units.mautomate.thScriptComments = Units.mui.ScriptComments;
                            mautomate.Units.mautomate.thScriptFetches = Units.mui.ScriptFetches;
                            mautomate.Units.mautomate.thProhibitedScriptFetches = Units.mui.ProhibitedScriptFetches;
                            mautomate.Units.mautomate.thDialogFiles = Units.mui.DialogFiles;
                            mautomate.Units.mautomate.thSupportFiles = Units.mui.SupportFiles;
                            mautomate.Units.mautomate.thMergeFiles = Units.mui.MergeFiles;
                            mautomate.Units.mautomate.thGlobalLists = GlobalLists;
                            mautomate.Units.mautomate.thGlobal = new TStringList();
                            // Flattens GlobalLists into thGlobal in order, using one-based
                            // inclusive bounds turned into do-while loops whose end bounds are
                            // raised by one. Inner lists of 2 and 3 strings give thGlobal 5
                            // entries. An empty GlobalLists, or an empty inner list, is skipped by
                            // the bound checks before its do-while starts.
                            i = 1; //inclusive
                            l = GlobalLists.Count; //inclusive
                            if (l >= i)
                            {
                                l++;
                                do
                                {
                                    j = ((TStringList)(GlobalLists[i - 1])).Count;
                                    m = 1; //inclusive 
                                    k = j; //inclusive
                                    if (k >= m)
                                    {
                                        k++;
                                        do
                                        {
                                            mautomate.Units.mautomate.thGlobal.Add(((TStringList)GlobalLists[i - 1])[m - 1]);
                                            m++;
                                        } while (m != k);
                                    }
                                    i++;
                                } while (i != l);
                            }
                            // The build-thread status flags are cleared before each build so
                            // results from an earlier build are not read as this one's.
                            mbuildthread.Units.mbuildthread.Finished = false;
                            mbuildthread.Units.mbuildthread.Cancelled = false;
                            mbuildthread.Units.mbuildthread.Success = false;
                            // The second argument is null, and the third is true only for the Web
                            // layout (2). The path in Message is the file name worked out above.
                            mscriptexec.Units.mscriptexec.CompileMSI(Message,
                                        null,
                                        (bool)(2 == mautomate.Units.mautomate.thProjectStruct.BuildLayout),
                                        mautomate.Units.mautomate.thGlobalLists,
                                        mautomate.Units.mautomate.thScriptTypes,
                                        mautomate.Units.mautomate.thScriptReferences,
                                        mautomate.Units.mautomate.thScriptComments,
                                        mautomate.Units.mautomate.thProjectStruct.Conditionals,
                                        mautomate.Units.mautomate.thProjectStruct.BuildLayout);
                            // thGlobal is freed only when CompileMSI returns normally. An
                            // exception skips this line and goes through the finally block.
                            mautomate.Units.mautomate.thGlobal.Free();
                        }
                        finally
                        {
                            // Runs whether or not the build throws, passing the GlobalLists
                            // produced by SetMakeContext. If SetMakeContext itself threw before
                            // filling it, GlobalLists is still null here.
                            mscriptexec.Units.mscriptexec.SetEditContext(
                                GlobalLists,
                                Units.mui.ScriptTypes);
                        }
                        // When validation is on, miaCUB.exe from the cub folder next to the
                        // executable is started on the new MSI. The path is quoted so spaces in it
                        // survive as a single argument.
                        if (Units.mui.Validating)
                        {
                            ShellAPI.ShellExecute(Handle,
                                "open",
                                (string)(mUtils.Units.mUtils.EXEDIR + "cub\\miaCUB.exe"),
                                (string)("\"" + Message + "\""),
                                null,
                                5);
                        }
                        Windows.SetCursor((uint)OldCursor);
                    }
                }
            }
        }

        /// <summary>
        /// Runs the script without debug support, passing a null callback and leaving Running
        /// unchanged. While a debug run is active the command does nothing.
        /// </summary>
        public void RunwithoutDebugging1Click(object Sender)
        {
            int i;
            string Message = null;

            if (false == Units.mui.Running)
            {
                i = mscriptexec.Units.mscriptexec.CompileScript(Units.mui.ScriptTypes, Units.mui.ScriptReferences, Units.mui.ScriptComments, Units.mui.GlobalLists, ref Message);
                if (-1 != i)
                {
                    // On a compile failure Compile1Click compiles again to report and locate the
                    // error; the result here only decides which path to take.
                    this.Compile1Click(this);
                }
                else
                {
                    // The MSI path is built from the build folder plus the project file name with
                    // ".msi" added.
                    mscriptexec.Units.mscriptexec.RunScript(
                        Units.mui.ScriptTypes,
                        Units.mui.ScriptReferences,
                        Units.mui.ScriptComments,
                        Units.mui.ScriptFetches,
                        Units.mui.GlobalLists,
                        null,
                        (string)(this.GetBuildFolder() + this.GetProjectFileNameOnly() + ".msi"));
                }
            }
        }

        /// <summary>
        /// Start or continue a debug run. When a run is active it only clears Stepping and sets
        /// ContinueDebug, so execution resumes without stopping at each line.
        /// </summary>
        public void Run2Click(object Sender)
        {
            int i;
            string Message = null;
            if (Units.mui.Running)
            {
                Units.mui.Stepping = false;
                Units.mui.ContinueDebug = true;
            }
            else
            {
                // The code view is shown first so the lines being debugged are visible in the
                // list.
                this.Code1Click(this);
                i = mscriptexec.Units.mscriptexec.CompileScript(Units.mui.ScriptTypes, Units.mui.ScriptReferences, Units.mui.ScriptComments, Units.mui.GlobalLists, ref Message);
                if (-1 != i)
                {
                    this.Compile1Click(this);
                }
                else
                {
                    // Running is set and the list disabled for the whole RunScript call, with
                    // RunCallback passed for debug handling. Running is cleared and the list
                    // enabled again once RunScript returns, and the UI state is refreshed after
                    // each change.
                    Units.mui.BreakRun = false;
                    Units.mui.Stepping = false;
                    Units.mui.Running = true;
                    this.AdjustUIProjectChanged();
                    this.Script.Enabled = false;
                    mscriptexec.Units.mscriptexec.RunScript(
                        Units.mui.ScriptTypes,
                        Units.mui.ScriptReferences,
                        Units.mui.ScriptComments,
                        Units.mui.ScriptFetches,
                        Units.mui.GlobalLists,
                        Units.mui.RunCallback,
                        (string)(this.GetBuildFolder() + this.GetProjectFileNameOnly() + ".msi"));
                    Units.mui.Running = false;
                    this.AdjustUIProjectChanged();
                    this.Script.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Toggles a breakpoint on every selected line, turning an empty entry into "B" and any
        /// non-empty entry into "". Breakpoints must already have an entry for each selected index,
        /// which ScriptDrawItem's padding provides for lines that have been painted.
        /// </summary>
        public void AddBreakpoint1Click(object Sender)
        {
            int j, k;
            string l;
            // j runs one-based from 1 to the item count, so every list and selection index below
            // uses j - 1.
            for (j = 1, k = this.Script.Items.Count; j <= k; j++)
            {
                if (this.Script.get_Selected(j-1))
                {
                    l = Units.mui.Breakpoints[j-1];
                    if (System.String.IsNullOrEmpty(l))
                    {
                        l = "B";
                    }
                    else
                    {
                        l = "";
                    }
                    Units.mui.Breakpoints[j - 1] = l;
                    // The line is redrawn so the number's colour shows the new state. It is then
                    // selected again so the selection is kept after RenderLine.
                    this.RenderLine(j - 1, false);
                    this.Script.set_Selected(j - 1, true);
                }
            }
        }

        /// <summary>
        /// Same as Run2Click except that Stepping is set, so a new run pauses after each line. When
        /// a run is active it sets Stepping and ContinueDebug to advance by one step.
        /// </summary>
        public void Step1Click(object Sender)
        {
            int i;
            string Message = null;

            if (false == Units.mui.Running)
            {
                this.Code1Click(this);
                i = mscriptexec.Units.mscriptexec.CompileScript(Units.mui.ScriptTypes, Units.mui.ScriptReferences, Units.mui.ScriptComments, Units.mui.GlobalLists, ref Message);
                if (-1 != i)
                {
                    this.Compile1Click(this);
                }
                else
                {
                    // BreakRun is cleared so a stop request left over from an earlier Reset1Click
                    // does not end the new run at once.
                    Units.mui.BreakRun = false;
                    Units.mui.Stepping = true;
                    Units.mui.Running = true;
                    this.Script.Enabled = false;
                    this.AdjustUIProjectChanged();
                    mscriptexec.Units.mscriptexec.RunScript(
                        Units.mui.ScriptTypes,
                        Units.mui.ScriptReferences,
                        Units.mui.ScriptComments,
                        Units.mui.ScriptFetches,
                        Units.mui.GlobalLists,
                        Units.mui.RunCallback,
                        (string)(this.GetBuildFolder() + this.GetProjectFileNameOnly() + ".msi"));
                    // Once RunScript returns, the running state is cleared and the list is enabled
                    // again.
                    Units.mui.Running = false;
                    this.AdjustUIProjectChanged();
                    this.Script.Enabled = true;
                }
            }
            else
            {
                Units.mui.Stepping = true;
                Units.mui.ContinueDebug = true;
            }
        }

        /// <summary>
        /// Asks an active run to stop. ContinueDebug is set along with BreakRun so a run paused at
        /// a line is released and can see the stop request.
        /// </summary>
        public void Reset1Click(object Sender)
        {
            Units.mui.BreakRun = true;
            Units.mui.ContinueDebug = true;
        }

        /// <summary>
        /// Adds a watch when the dialog returns 1. Names are stored upper-cased and a name already
        /// in VarWatches is not added again, so watches added here differ only in case as well.
        /// </summary>
        public void AddWatch1Click(object Sender)
        {
            string Variable;
            if (maddwatch.Units.maddwatch.AddWatch.ShowModal() == 1)
            {
                Variable = maddwatch.Units.maddwatch.AddWatch.Variable.Text;
                // CompareOrdinal against null is non-zero for any non-null string, so only a null
                // Text becomes the empty string here.
                if (System.String.CompareOrdinal(Variable, null) != 0)
                {
                    Variable = Variable.ToUpper();
                }
                else
                {
                    Variable = "";
                }
                if (Units.mui.VarWatches.IndexOf(Variable) == -1)
                {
                    // The name is read and upper-cased again from the same dialog field, giving
                    // the same value that passed the duplicate check.
                    Variable = maddwatch.Units.maddwatch.AddWatch.Variable.Text;
                    if (System.String.CompareOrdinal(Variable, null) != 0)
                    {
                        Variable = Variable.ToUpper();
                    }
                    else
                    {
                        Variable = "";
                    }
                    // After a new watch is stored, the values are refreshed and the watch window
                    // is shown.
                    Units.mui.VarWatches.Add(Variable);
                    this.RefreshWatches();
                    mwatches.Units.mwatches.Watches.Show();
                }
            }
        }

        /// <summary>
        /// Shows the watch window without changing the watch list.
        /// </summary>
        public void Watches1Click(object Sender)
        {
            mwatches.Units.mwatches.Watches.Show();
        }

        /// <summary>
        /// A debug run still active when the form closes is asked to stop through Reset1Click
        /// before the UI settings are saved.
        /// </summary>
        public void FormClose(object Sender, ref TCloseAction Action)
        {
            if (Units.mui.Running)
            {
                this.Reset1Click(this);
            }
            this.SaveUISettings();
        }
    }
}
