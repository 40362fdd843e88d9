/*
 * Loads a script file into shared parallel string lists, renders those lists into the Script list
 * box, and keeps the lists aligned as lines are inserted, edited or deleted. The lists in
 * mui.Units.mui (ScriptTypes, ScriptReferences, ScriptComments, ScriptFetches, Breakpoints,
 * RenderCache) are indexed by script line, so entry N of each describes line N. LoadScript fills
 * them from "$"-terminated sections and then calls RenderScript. RenderLine turns one line into
 * display text and requires the parallel entries at that position to exist first. The file also
 * has project save and close helpers, build-folder and output-name derivation, and
 * GetFunctionOffsets, which maps a command kind to its storage list and parameter count. The Dirty
 * flag records unsaved edits.
 */
using System;
using Elrevia.Vcl;
namespace mui
{
    public partial class TUI : Elrevia.Vcl.TForm
    {
        #region Event handlers
        /// <summary>
        /// Returns false and changes nothing when the save dialog is cancelled. Once the dialog is
        /// accepted it returns true whatever SaveExistingProject reports, so callers cannot use the
        /// result to detect a failed write.
        /// </summary>
        public bool SaveExistingProjectAs()
        {
            bool Result = false;

            if (SaveProject.Execute())
            {
                Result = true;

                // First, let's copy the old project...
                String OLDPATH = mUtils.Units.mUtils.PROJDIR;

                // Set the new filename
                mui.Units.mui.CurrentProjectName = SaveProject.FileName;
                // OLDPATH is read before this assignment, so SaveExistingProject below receives
                // the previous project directory rather than the new one. The new directory is the
                // directory part of the chosen file name, passed through AssertDir.
                mUtils.Units.mUtils.PROJDIR = mUtils.Units.mUtils.AssertDir(Elrevia.Vcl.Units.SysUtils.ExtractFilePath(mui.Units.mui.CurrentProjectName));

                SaveExistingProject(OLDPATH);
                // Runs only after the save, when CurrentProjectName and PROJDIR already hold the
                // new location.
                AdjustUIProjectChanged();
            }
            return Result;
        }

        /// <summary>
        /// Returns true when nothing is dirty or the user answers anything other than Yes. Only a
        /// Yes answer triggers a save into the current PROJDIR, and then the save's own result is
        /// returned.
        /// </summary>
        public bool IsSafeToCloseProject()
        {
            bool Result = true;

            // The && short-circuits, so the question is shown only when there are unsaved changes.
            if (mui.Units.mui.Dirty && Elrevia.Vcl.Units.Forms.Application.MessageBox("Save changes to current project?", mui.Units.mui.CurrentProjectName, 36/* MB_YESNO + MB_ICONQUESTION */) == 6/* IDYES */)
            {
                Result = SaveExistingProject(mUtils.Units.mUtils.PROJDIR);
            }
            return Result;
        }

        public bool IsDirty()
        {
            bool Result = mui.Units.mui.Dirty;
            return Result;
        }

        /// <summary>
        /// Rebuilds both watch columns from VarWatches. It does nothing when the watch window does
        /// not exist.
        /// </summary>
        public void RefreshWatches()
        {
            if (mwatches.Units.mwatches.Watches != null)
            {
                // Both columns are cleared before refilling, so repeated calls do not accumulate
                // items.
                mwatches.Units.mwatches.Watches.Variable.Items.Clear();
                mwatches.Units.mwatches.Watches.Value.Items.Clear();

                Elrevia.Vcl.TListItem Item = null;
                int WatchCount = mui.Units.mui.VarWatches.Count;
                for (int WatchIndex = 0; WatchIndex < WatchCount; WatchIndex++)
                {
                    Item = mwatches.Units.mwatches.Watches.Variable.Items.Add();
                    Item.Caption = mui.Units.mui.VarWatches.get_Strings(WatchIndex);

                    // While not running, only the Variable column is filled, so the Value column
                    // stays empty.
                    if (mui.Units.mui.Running)
                    {
                        Item = mwatches.Units.mwatches.Watches.Value.Items.Add();

                        // Variables holds names and values in adjacent entries, and the value sits
                        // one index after its name. For example, with Variables =
                        // ["Count","3","Path","C:\"], the watch "Path" is found at 2 and its value
                        // is read from 3, giving "C:\".
                        if (mscriptexec.Units.mscriptexec.Variables.IndexOf(mui.Units.mui.VarWatches.get_Strings(WatchIndex)) != -1)
                        {
                            Item.Caption = mscriptexec.Units.mscriptexec.Variables.get_Strings(mscriptexec.Units.mscriptexec.Variables.IndexOf(mui.Units.mui.VarWatches.get_Strings(WatchIndex)) + 1);
                            // The sub-item marks whether the watched name was found ("VAR") or not
                            // ("VARNOT").
                            Item.SubItems.Add("VAR");
                        }
                        else
                        {
                            Item.Caption = "Variable not defined";
                            Item.SubItems.Add("VARNOT");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Appends to the shared lists without clearing them first. The file is read as five
        /// sections, each ended by a line holding only "$": ScriptTypes, ScriptReferences, command
        /// data blocks, ScriptComments, ScriptFetches. Reaching end of file also ends the current
        /// section.
        /// </summary>
        public void LoadScript(String Script)
        {
            String LastScript = null;
            // Loads Script
            System.IO.StreamReader sr = null;
            // A bare file name with no directory part is opened from the current project's
            // directory instead of the working directory.
            if (Elrevia.Vcl.Units.SysUtils.ExtractFilePath(Script) == null || Elrevia.Vcl.Units.SysUtils.ExtractFilePath(Script).Length == 0)
            {
                sr = new System.IO.StreamReader(mUtils.Units.mUtils.AssertDir(Elrevia.Vcl.Units.SysUtils.ExtractFilePath(mui.Units.mui.CurrentProjectName)) + Script);
            }
            else
            {
                sr = new System.IO.StreamReader(Script);
            }

            // ScriptTypes
            string sr_temp = "";
            sr_temp = "";
            // The "$" terminator ends the loop but is never stored. An empty section is just a "$"
            // line.
            while ((sr.Peek() != -1) && (sr_temp != "$"))
            {
                sr_temp = sr.ReadLine();
                if (sr_temp != "$")
                {
                    mui.Units.mui.ScriptTypes.Add(sr_temp);
                }
            }

            // ScriptReferences
            sr_temp = "";
            // ScriptReferences is read after ScriptTypes and lines up with it index for index. The
            // data section below depends on that pairing.
            while ((sr.Peek() != -1) && (sr_temp != "$"))
            {
                sr_temp = sr.ReadLine();
                if (sr_temp != "$")
                {
                    mui.Units.mui.ScriptReferences.Add(sr_temp);
                }
            }

            // The data section stores each command block in the list for its type. The block is
            // the reference line followed by a fixed number of parameter lines.
            sr_temp = "";
            int p = 0;
            try
            {
                while ((sr.Peek() != -1) && (sr_temp != "$"))
                {
                    // Lines that are not a known reference are skipped. ReadLine returns null at
                    // end of file, which also stops the skip, so a truncated file ends the section
                    // instead of looping.
                    do
                    {
                        sr_temp = sr.ReadLine();
                    }
                    while (!((mui.Units.mui.ScriptReferences.IndexOf(sr_temp) != -1) || (sr_temp == "$") || (sr_temp == null)));
                    // LastScript and p exist only to build the error message below. p counts
                    // blocks reached, not physical file lines.
                    LastScript = sr_temp;
                    p = p + 1;
                    if (sr_temp != "$" && sr_temp != null)
                    {
                        // Any type not matched below keeps these defaults: the plug-in list and
                        // two parameter lines.
                        TStringList VarPointer = mui.Units.mui.PlugIn;
                        int VarParameters = 2;
                        // The type is found through the reference's index in ScriptReferences. For
                        // example, with types ["Comment","Label"] and references ["r1","r2"], the
                        // line "r2" gives index 1, type "Label", list eLabel and one parameter
                        // line. The checks are separate ifs rather than else-ifs, but the type
                        // names are distinct, so at most one matches.
                        if (mui.Units.mui.ScriptTypes.get_Strings(mui.Units.mui.ScriptReferences.IndexOf(sr_temp)) == "Comment")
                        {
                            VarParameters = 1;
                            VarPointer = mui.Units.mui.Comments;
                        }

                        if (mui.Units.mui.ScriptTypes.get_Strings(mui.Units.mui.ScriptReferences.IndexOf(sr_temp)) == "Set Variable")
                        {
                            VarParameters = 2;
                            VarPointer = mui.Units.mui.SetVariable;
                        }

                        // All three conditional kinds share xIf and a four-line record.
                        if ((mui.Units.mui.ScriptTypes.get_Strings(mui.Units.mui.ScriptReferences.IndexOf(sr_temp)) == "If") || (mui.Units.mui.ScriptTypes.get_Strings(mui.Units.mui.ScriptReferences.IndexOf(sr_temp)) == "Else If") || (mui.Units.mui.ScriptTypes.get_Strings(mui.Units.mui.ScriptReferences.IndexOf(sr_temp)) == "Compiler Variable If"))
                        {
                            VarParameters = 4;
                            VarPointer = mui.Units.mui.xIf;
                        }

                        if (mui.Units.mui.ScriptTypes.get_Strings(mui.Units.mui.ScriptReferences.IndexOf(sr_temp)) == "MessageBox")
                        {
                            VarParameters = 5;
                            VarPointer = mui.Units.mui.xMessageBox;
                        }

                        if (mui.Units.mui.ScriptTypes.get_Strings(mui.Units.mui.ScriptReferences.IndexOf(sr_temp)) == "Display Dialog")
                        {
                            VarParameters = 6;
                            VarPointer = mui.Units.mui.DisplayDialog;
                        }

                        if (mui.Units.mui.ScriptTypes.get_Strings(mui.Units.mui.ScriptReferences.IndexOf(sr_temp)) == "Define Component")
                        {
                            VarParameters = 3;
                            VarPointer = mui.Units.mui.DefComponent;
                        }

                        if (mui.Units.mui.ScriptTypes.get_Strings(mui.Units.mui.ScriptReferences.IndexOf(sr_temp)) == "Set Component State")
                        {
                            VarParameters = 2;
                            VarPointer = mui.Units.mui.SetComponent;
                        }

                        if (mui.Units.mui.ScriptTypes.get_Strings(mui.Units.mui.ScriptReferences.IndexOf(sr_temp)) == "Get Component State")
                        {
                            VarParameters = 2;
                            VarPointer = mui.Units.mui.GetComponent;
                        }

                        if (mui.Units.mui.ScriptTypes.get_Strings(mui.Units.mui.ScriptReferences.IndexOf(sr_temp)) == "Create Folder")
                        {
                            VarParameters = 1;
                            VarPointer = mui.Units.mui.CreateFolder;
                        }

                        if (mui.Units.mui.ScriptTypes.get_Strings(mui.Units.mui.ScriptReferences.IndexOf(sr_temp)) == "Apply Changes")
                        {
                            VarParameters = 4;
                            VarPointer = mui.Units.mui.ApplyChanges;
                        }

                        if (mui.Units.mui.ScriptTypes.get_Strings(mui.Units.mui.ScriptReferences.IndexOf(sr_temp)) == "Convert Path")
                        {
                            VarParameters = 2;
                            VarPointer = mui.Units.mui.ConvertPath;
                        }

                        if (mui.Units.mui.ScriptTypes.get_Strings(mui.Units.mui.ScriptReferences.IndexOf(sr_temp)) == "Get Folder Location")
                        {
                            VarParameters = 3;
                            VarPointer = mui.Units.mui.GetFolderLocation;
                        }

                        if (mui.Units.mui.ScriptTypes.get_Strings(mui.Units.mui.ScriptReferences.IndexOf(sr_temp)) == "Get System Settings")
                        {
                            VarParameters = 2;
                            VarPointer = mui.Units.mui.GetSystemSettings;
                        }

                        if (mui.Units.mui.ScriptTypes.get_Strings(mui.Units.mui.ScriptReferences.IndexOf(sr_temp)) == "Check File Version")
                        {
                            VarParameters = 5;
                            VarPointer = mui.Units.mui.CheckVersion;
                        }

                        if (mui.Units.mui.ScriptTypes.get_Strings(mui.Units.mui.ScriptReferences.IndexOf(sr_temp)) == "Edit INI File")
                        {
                            VarParameters = 6;
                            VarPointer = mui.Units.mui.EditIni;
                        }

                        if (mui.Units.mui.ScriptTypes.get_Strings(mui.Units.mui.ScriptReferences.IndexOf(sr_temp)) == "Install Files")
                        {
                            // The parameter counts in this chain equal the Index values
                            // GetFunctionOffsets returns for the same kinds. Changing one table
                            // without the other would make them disagree about how long a record
                            // is.
                            VarParameters = 12;
                            VarPointer = mui.Units.mui.InstallFiles;
                        }

                        if (mui.Units.mui.ScriptTypes.get_Strings(mui.Units.mui.ScriptReferences.IndexOf(sr_temp)) == "Does File/Folder Exist")
                        {
                            VarParameters = 3;
                            VarPointer = mui.Units.mui.DoesExist;
                        }

                        if (mui.Units.mui.ScriptTypes.get_Strings(mui.Units.mui.ScriptReferences.IndexOf(sr_temp)) == "Run Program")
                        {
                            VarParameters = 5;
                            VarPointer = mui.Units.mui.RunProgram;
                        }

                        if (mui.Units.mui.ScriptTypes.get_Strings(mui.Units.mui.ScriptReferences.IndexOf(sr_temp)) == "Create Shortcut")
                        {
                            VarParameters = 9;
                            VarPointer = mui.Units.mui.Short;
                        }

                        if (mui.Units.mui.ScriptTypes.get_Strings(mui.Units.mui.ScriptReferences.IndexOf(sr_temp)) == "Read Registry")
                        {
                            VarParameters = 4;
                            VarPointer = mui.Units.mui.ReadReg;
                        }

                        if (mui.Units.mui.ScriptTypes.get_Strings(mui.Units.mui.ScriptReferences.IndexOf(sr_temp)) == "Write Registry")
                        {
                            VarParameters = 7;
                            VarPointer = mui.Units.mui.WriteReg;
                        }

                        if (mui.Units.mui.ScriptTypes.get_Strings(mui.Units.mui.ScriptReferences.IndexOf(sr_temp)) == "Delete Files")
                        {
                            VarParameters = 4;
                            VarPointer = mui.Units.mui.DeleteFiles;
                        }

                        if (mui.Units.mui.ScriptTypes.get_Strings(mui.Units.mui.ScriptReferences.IndexOf(sr_temp)) == "Copy/Move Local Files")
                        {
                            VarParameters = 6;
                            VarPointer = mui.Units.mui.LocalFiles;
                        }

                        if (mui.Units.mui.ScriptTypes.get_Strings(mui.Units.mui.ScriptReferences.IndexOf(sr_temp)) == "Web Media Block")
                        {
                            VarParameters = 3;
                            VarPointer = mui.Units.mui.MediaBlock;
                        }

                        if (mui.Units.mui.ScriptTypes.get_Strings(mui.Units.mui.ScriptReferences.IndexOf(sr_temp)) == "Label")
                        {
                            VarParameters = 1;
                            VarPointer = mui.Units.mui.eLabel;
                        }

                        if (mui.Units.mui.ScriptTypes.get_Strings(mui.Units.mui.ScriptReferences.IndexOf(sr_temp)) == "GoTo Label")
                        {
                            VarParameters = 1;
                            VarPointer = mui.Units.mui.gLabel;
                        }

                        if (mui.Units.mui.ScriptTypes.get_Strings(mui.Units.mui.ScriptReferences.IndexOf(sr_temp)) == "Mathematics")
                        {
                            VarParameters = 4;
                            VarPointer = mui.Units.mui.Maths;
                        }

                        if (mui.Units.mui.ScriptTypes.get_Strings(mui.Units.mui.ScriptReferences.IndexOf(sr_temp)) == "Read from Text File")
                        {
                            VarParameters = 3;
                            VarPointer = mui.Units.mui.ReadText;
                        }

                        if (mui.Units.mui.ScriptTypes.get_Strings(mui.Units.mui.ScriptReferences.IndexOf(sr_temp)) == "Write to Text File")
                        {
                            VarParameters = 4;
                            VarPointer = mui.Units.mui.WriteText;
                        }

                        if (mui.Units.mui.ScriptTypes.get_Strings(mui.Units.mui.ScriptReferences.IndexOf(sr_temp)) == "Get INI File Settings")
                        {
                            VarParameters = 4;
                            VarPointer = mui.Units.mui.GetINI;
                        }

                        if (mui.Units.mui.ScriptTypes.get_Strings(mui.Units.mui.ScriptReferences.IndexOf(sr_temp)) == "Install Service")
                        {
                            VarParameters = 15;
                            VarPointer = mui.Units.mui.Service;
                        }

                        if (mui.Units.mui.ScriptTypes.get_Strings(mui.Units.mui.ScriptReferences.IndexOf(sr_temp)) == "Control Service")
                        {
                            VarParameters = 5;
                            VarPointer = mui.Units.mui.Control;
                        }

                        if (mui.Units.mui.ScriptTypes.get_Strings(mui.Units.mui.ScriptReferences.IndexOf(sr_temp)) == "Install ODBC Driver")
                        {
                            VarParameters = 6;
                            VarPointer = mui.Units.mui.Driver;
                        }

                        if (mui.Units.mui.ScriptTypes.get_Strings(mui.Units.mui.ScriptReferences.IndexOf(sr_temp)) == "Create ODBC DSN")
                        {
                            VarParameters = 4;
                            VarPointer = mui.Units.mui.DSN;
                        }

                        if (mui.Units.mui.ScriptTypes.get_Strings(mui.Units.mui.ScriptReferences.IndexOf(sr_temp)) == "Delete Registry")
                        {
                            VarParameters = 4;
                            VarPointer = mui.Units.mui.DeleteReg;
                        }

                        if (mui.Units.mui.ScriptTypes.get_Strings(mui.Units.mui.ScriptReferences.IndexOf(sr_temp)) == "Is MSI Setup Installed")
                        {
                            VarParameters = 2;
                            VarPointer = mui.Units.mui.IsMSI;
                        }

                        if (mui.Units.mui.ScriptTypes.get_Strings(mui.Units.mui.ScriptReferences.IndexOf(sr_temp)) == "Terminate Program")
                        {
                            VarParameters = 2;
                            VarPointer = mui.Units.mui.Kill;
                        }

                        if (mui.Units.mui.ScriptTypes.get_Strings(mui.Units.mui.ScriptReferences.IndexOf(sr_temp)) == "Extract Path")
                        {
                            VarParameters = 2;
                            VarPointer = mui.Units.mui.ExtractPath;
                        }

                        if (VarPointer != null)
                        {
                            // Each record starts with its reference line, so a Comment block is
                            // stored as [reference, text].
                            VarPointer.Add(sr_temp);
                        }

                        // Exactly VarParameters lines are read without checking for "$", so every
                        // block must carry its full parameter count.
                        for (int ParamIndex = 1; ParamIndex <= VarParameters; ParamIndex++)
                        {
                            sr_temp = sr.ReadLine();
                            VarPointer.Add(sr_temp);
                        }
                    }
                }
            }
            catch (System.Exception)
            {
                // Any failure in the data section is replaced by an exception naming the block
                // counter and the last reference read. The original exception is not attached.
                throw new System.Exception("Error loading line #" + System.Convert.ToString(p) + " (while dereferencing {" + LastScript + "})");
            }

            // ScriptComments
            sr_temp = "";
            // ScriptComments holds one entry per script line. RenderLine reads the value "C" there
            // as a commented-out line.
            while ((sr.Peek() != -1) && (sr_temp != "$"))
            {
                sr_temp = sr.ReadLine();
                if (sr_temp != "$")
                {
                    mui.Units.mui.ScriptComments.Add(sr_temp);
                }
            }

            // ScriptFetches
            sr_temp = "";
            // ScriptFetches is read after ScriptComments and follows the same per-line layout.
            while ((sr.Peek() != -1) && (sr_temp != "$"))
            {
                sr_temp = sr.ReadLine();
                if (sr_temp != "$")
                {
                    mui.Units.mui.ScriptFetches.Add(sr_temp);
                }
            }

            // Close File
            sr.Close();

            // Render Script
            RenderScript();
        }

        #endregion

        #region Script Files

        /// <summary>
        /// The base folder is the custom build folder when BuildInFolder is false. Otherwise it is
        /// the project directory, or the executable's directory when no project name is set.
        /// "Release\" and a layout subfolder are then appended.
        /// </summary>
        public String GetBuildFolder()
        {
            String Result = null;
            if (mui.Units.mui.ProjectStruct.BuildInFolder == false)
            {
                Result = mui.Units.mui.ProjectStruct.BuildCustomFolder;
            }
            else
            {
                if (mui.Units.mui.CurrentProjectName == null || mui.Units.mui.CurrentProjectName.Length == 0)
                {
                    Result = mUtils.Units.mUtils.EXEDIR;
                }
                else
                {
                    Result = mUtils.Units.mUtils.PROJDIR;
                }
            }

            // For example, BuildLayout 2 yields AssertDir(base) + "Release\Web\". A BuildLayout
            // outside 0 to 2 leaves only "Release\" appended.
            Result = mUtils.Units.mUtils.AssertDir(Result) + "Release\\";
            if (mui.Units.mui.ProjectStruct.BuildLayout == 0)
            {
                Result = Result + "Uncompressed\\";
            }

            if (mui.Units.mui.ProjectStruct.BuildLayout == 1)
            {
                Result = Result + "Single\\";
            }

            if (mui.Units.mui.ProjectStruct.BuildLayout == 2)
            {
                Result = Result + "Web\\";
            }

            return Result;
        }

        /// <summary>
        /// An explicit OutputFile wins. Otherwise the name comes from the project file name through
        /// ExtractFileNameOnly. With neither set, the result is "untitled".
        /// </summary>
        public String GetProjectFileNameOnly()
        {
            String Result = null;
            if (mui.Units.mui.ProjectStruct.OutputFile == null || mui.Units.mui.ProjectStruct.OutputFile.Length == 0)
            {
                // No output file, assume project name
                if (mui.Units.mui.CurrentProjectName == null || mui.Units.mui.CurrentProjectName.Length == 0)
                {
                    Result = "untitled";
                }
                else
                {
                    Result = mUtils.Units.mUtils.ExtractFileNameOnly(mui.Units.mui.CurrentProjectName);
                }
            }
            else
            {
                Result = mui.Units.mui.ProjectStruct.OutputFile;
            }

            return Result;
        }

        #endregion

        #region Render Functions

        /// <summary>
        /// Creates items based off ScriptReferences as Data in Listbox
        /// </summary>
        public void RenderScript()
        {
            // Only the list box is cleared. RenderCache gets one empty entry per line appended
            // after whatever it already holds.
            Script.Items.Clear();

            int LineCount = mui.Units.mui.ScriptTypes.Count;
            for (int LineIndex = 0; LineIndex < LineCount; LineIndex++)
            {
                // The list box item must exist before RenderLine runs, because RenderLine throws
                // when Position is past the last item.
                Script.Items.Add("");
                mui.Units.mui.RenderCache.Add("");
                RenderLine(LineIndex, false);
            }

            // Indentation is recomputed once, after every line has text.
            RehashIndents();
        }

        /// <summary>
        /// Render Items to Line
        /// </summary>
        public void RenderLine(int Position, bool ReCache)
        {
            // These guards require the list box, ScriptReferences, ScriptTypes and ScriptComments
            // to each have an entry at Position. They fire when a parallel list has fallen out of
            // step.
            if (Script.Items.Count - 1 < Position)
            {
                throw new System.Exception("Attempt to render non-existent line!");
            }

            if (mui.Units.mui.ScriptReferences.Count - 1 < Position)
            {
                throw new System.Exception("Attempt to render non-referenced line!");
            }


            if (mui.Units.mui.ScriptTypes.Count - 1 < Position)
            {
                throw new System.Exception("Attempt to render untyped line!");
            }


            if (mui.Units.mui.ScriptComments.Count - 1 < Position)
            {
                throw new System.Exception("Attempt to render null-comment line!");
            }


            String Result = "";
            // RenderFunction builds the display text from the line's type and reference. An empty
            // result is treated as a command with no renderer.
            Result = RenderFunction(mui.Units.mui.ScriptTypes.get_Strings(Position), mui.Units.mui.ScriptReferences.get_Strings(Position));
            if (Result == null || Result.Length == 0)
            {
                throw new System.Exception("Attempt to render unsupported command! Please make sure all plug-ins required by project are installed.");
            }


            String VarLineSeperator = "";
            // A ScriptComments entry of exactly "C" marks the line as commented out, so a rendered
            // text R is shown as "// R". Any other value shows R unchanged.
            if (mui.Units.mui.ScriptComments.get_Strings(Position) == "C")
            {
                VarLineSeperator = "// ";
            }
            else
            {
                VarLineSeperator = "";
            }

            Script.Items.set_Strings(Position, VarLineSeperator + Result);
        }

        #endregion

        #region Script Render Function I/D

        /// <summary>
        /// InsertFunction creates the command's data and returns the reference for it. An empty or
        /// null reference leaves every list untouched and returns false.
        /// </summary>
        public bool RenderInsertScript(String Command, int Position)
        {
            bool Result = false;
            String AppendedReference = null;
            // Run InsertFunction
            AppendedReference = InsertFunction(Command);

            if (AppendedReference != null && AppendedReference.Length != 0)
            {
                // Insert Comment And Reference
                Result = true;
                // The new line is inserted at the same Position in every parallel list, including
                // the list box, Breakpoints and RenderCache, so all later indices shift together.
                // A new line starts uncommented because its ScriptComments entry is "".
                mui.Units.mui.ScriptComments.Insert(Position, "");
                mui.Units.mui.ScriptFetches.Insert(Position, "");
                mui.Units.mui.ScriptTypes.Insert(Position, Command);
                mui.Units.mui.ScriptReferences.Insert(Position, AppendedReference);
                Script.Items.Insert(Position, "");
                mui.Units.mui.Breakpoints.Insert(Position, "");

                mui.Units.mui.RenderCache.Insert(Position, "");

                // ReRender
                RenderLine(Position, true);
                RehashIndents();

                // Dirty is set only when a line was actually inserted.
                mui.Units.mui.Dirty = true;
            }

            return Result;
        }

        /// <summary>
        /// EditFunction edits the existing command data in place. When it reports no change,
        /// nothing is re-rendered and Dirty is left as it was.
        /// </summary>
        public bool RenderUpdateScript(int Position)
        {
            // Run Edit Function
            bool Output = EditFunction(mui.Units.mui.ScriptTypes.get_Strings(Position), mui.Units.mui.ScriptReferences.get_Strings(Position));

            if (Output)
            {
                // ReDraw
                RenderLine(Position, true);
                // The edited line is selected again after its text is replaced.
                Script.set_Selected(Position, true);

                mui.Units.mui.Dirty = true;

                mui.Units.mui.SetHorizontalScrollBar(Script);
            }

            return Output;
        }

        /// <summary>
        /// Deletes one line and then recomputes indentation. RenderDeleteScriptEx performs the same
        /// deletion without the rehash.
        /// </summary>
        public void RenderDeleteScript(int Position)
        {
            RenderDeleteScriptEx(Position);
            RehashIndents();
        }

        /// <summary>
        /// Every parallel list loses the entry at Position, so later lines shift up together and
        /// the indices stay aligned.
        /// </summary>
        public void RenderDeleteScriptEx(int Position)
        {
            // Remove from UI
            Script.Items.Delete(Position);
            mui.Units.mui.Breakpoints.Delete(Position);

            // Process Deletion
            DeleteFunction(mui.Units.mui.ScriptTypes.get_Strings(Position), mui.Units.mui.ScriptReferences.get_Strings(Position));

            // Remove Reference
            mui.Units.mui.ScriptReferences.Delete(Position);
            mui.Units.mui.ScriptTypes.Delete(Position);
            mui.Units.mui.ScriptComments.Delete(Position);
            mui.Units.mui.ScriptFetches.Delete(Position);

            mui.Units.mui.RenderCache.Delete(Position);

            mui.Units.mui.Dirty = true;
        }
        #endregion

        #region Script Control Helpers
        /// <summary>
        /// True only when the Script list box is the main form's active control and the main form
        /// is the application's active form.
        /// </summary>
        public bool InDesigner()
        {
            bool Result = false;
            if (object.Equals(mui.Units.mui.ui.ActiveControl, Script) && (Elrevia.Vcl.Units.Forms.Application.ActiveFormHandle == mui.Units.mui.ui.Handle))
            {
                Result = true;
            }

            return Result;
        }
        #endregion

        #region Mini-Profiler Tools
        /// <summary>
        /// Reports which shared list stores records of a command kind, and how many parameter lines
        /// follow a record's reference. An unknown kind yields List null and Index -1.
        /// </summary>
        public void GetFunctionOffsets(String Kind, ref Elrevia.Vcl.TStringList List /* ByRef */, ref int Index /* ByRef */)
        {
            // Both outputs are reset first, so a kind that matches nothing returns null and -1
            // rather than the caller's old values.
            List = null;
            Index = -1;

            // Kinds listed after the separator in Actions are plug-in commands and share the
            // PlugIn list. For example, with Actions ["Comment", separator, "MyTool"], "MyTool" is
            // at 2, which is greater than 1. A kind missing from Actions has IndexOf -1, so it
            // never takes this branch.
            if (Actions.Items.IndexOf(Kind) > Actions.Items.IndexOf(mui.Units.mui.CommandSeperator))
            {
                List = mui.Units.mui.PlugIn;
                // [Command Pointer, Param(s)...]
                // [Plug-in Containers...], Command Pointer, [ Embedded Script...], Param...
                Index = 2; // Offset at Param Position
            }
            else
            {
                // Built-in kinds are tested as separate ifs. The names are distinct, so at most
                // one assignment happens.
                if (Kind == ("Comment"))
                {
                    List = mui.Units.mui.Comments;
                    // [Type\, Info]
                    Index = 1; // Offset at Params
                }

                if (Kind == ("Set Variable"))
                {
                    List = mui.Units.mui.SetVariable;
                    // [Type\, Var, Val]
                    Index = 2; // Offset at Params
                }

                // The three conditional kinds share one list and the same offset, as they do in
                // LoadScript.
                if (Kind == ("If") || Kind == ("Else If") || Kind == ("Compiler Variable If"))
                {
                    List = mui.Units.mui.xIf;
                    // [Type\, Op[0=,1!,2>,3<,4>=,5<=], Val1, Val2, Then_Script[multiline], Else{If,Then...}[multiline]]
                    Index = 4; // Offset at Params
                }

                if (Kind == ("MessageBox"))
                {
                    List = mui.Units.mui.xMessageBox;
                    // [Type\, Message, Title, Buttons, Icon]
                    Index = 5; // Offset at Params
                }

                if (Kind == ("Display Dialog"))
                {
                    List = mui.Units.mui.DisplayDialog;
                    // [Type\, Title, Subtitle, Icon, Items[multiline wi/Definition markers *return Offset*], Buttons, Width, Height]
                    Index = 6; // Offset at Params
                }

                if (Kind == ("Define Component"))
                {
                    List = mui.Units.mui.DefComponent;
                    // [Type\, ComponentName, ComponentType, ComponentData]
                    Index = 3; // Offset at Params
                }

                if (Kind == ("Set Component State"))
                {
                    List = mui.Units.mui.SetComponent;
                    // [Type\, ComponentName, ComponentData]
                    Index = 2; // Offset at Params
                }

                if (Kind == ("Get Component State"))
                {
                    List = mui.Units.mui.GetComponent;
                    // [Type\, ComponentName, ComponentVariableStore]
                    Index = 2; // Offset at Params
                }

                if (Kind == ("Create Folder"))
                {
                    List = mui.Units.mui.CreateFolder;
                    // [type\, Path]
                    Index = 1; // Offset at Params
                }

                if (Kind == ("Apply Changes"))
                {
                    List = mui.Units.mui.ApplyChanges;
                    // [type\, File, Content, AppendChanges]
                    Index = 4; // Offset at Params
                }

                if (Kind == ("Convert Path"))
                {
                    List = mui.Units.mui.ConvertPath;
                    // [type\, Path]
                    Index = 2; // Offset at Params
                }

                if (Kind == ("Get Folder Location"))
                {
                    List = mui.Units.mui.GetFolderLocation;
                    // [type\, Folder, Output]
                    Index = 3; // Offset at Params
                }

                if (Kind == ("Get System Settings"))
                {
                    List = mui.Units.mui.GetSystemSettings;
                    // [type\, Setting, Output]
                    Index = 2; // Offset at Params
                }

                if (Kind == ("Check File Version"))
                {
                    List = mui.Units.mui.CheckVersion;
                    // [type\, Path, Min, Max, Return]
                    Index = 5; // Offset at Params
                }

                if (Kind == ("Edit INI File"))
                {
                    List = mui.Units.mui.EditIni;
                    // [type\, File, [Action::Section::[Key::Value]], [Action::Section::[Key::Value]], [Action::Section::[Key::Value]], Update]
                    Index = 6; // Offset at Params
                }

                // With 12 parameter lines, this and Install Service (15) have the longest records.
                if (Kind == ("Install Files"))
                {
                    List = mui.Units.mui.InstallFiles;
                    // [type\, safemode, forceexists, processsubfolders, cleanupmode, compressionmode, accessmode, service, startparams, displaymode, dest, headerloc]
                    Index = 12; // Offset at Params
                }

                if (Kind == ("Does File/Folder Exist"))
                {
                    List = mui.Units.mui.DoesExist;
                    // [type\, File, Variable]
                    Index = 3; // Offset at Params
                }

                if (Kind == ("Run Program"))
                {
                    List = mui.Units.mui.RunProgram;
                    // type\, dir, file, params, wait
                    Index = 5; // Offset at Params
                }

                if (Kind == ("Create Shortcut"))
                {
                    List = mui.Units.mui.Short;
                    // [type\, ace, asa, fil, diw, scut, iff, shp, inl]
                    Index = 9; // Offset at Params
                }
                if (Kind == ("Read Registry"))
                {
                    List = mui.Units.mui.ReadReg;
                    // [type\, Key, Value, Var] 
                    Index = 4; // Offset at Params
                }
                if (Kind == ("Write Registry"))
                {
                    List = mui.Units.mui.WriteReg;
                    // [type\, Key, Value, Data, DataType, cKey, cValue, cData] 
                    Index = 7; // Offset at Params
                }
                if (Kind == ("Delete Files"))
                {
                    List = mui.Units.mui.DeleteFiles;
                    // [type\, sfi, dir, limit, limitsubdir]
                    Index = 4; // Offset at Params
                }
                if (Kind == ("Copy/Move Local Files"))
                {
                    List = mui.Units.mui.LocalFiles;
                    // [type\, Verb, Source, Dest, Overwrite, Recurse] 
                    Index = 6; // Offset at Params
                }
                if (Kind == ("Web Media Block"))
                {
                    List = mui.Units.mui.MediaBlock;
                    // [type\, Temp, Server, User, Pass]
                    Index = 3; // Offset at Params
                }
                if (Kind == ("Label"))
                {
                    List = mui.Units.mui.eLabel;
                    // [type\, Label]
                    Index = 1; // Offset at Params
                }
                if (Kind == ("GoTo Label"))
                {
                    List = mui.Units.mui.gLabel;
                    // [type\, Label]
                    Index = 1; // Offset at Params
                }
                if (Kind == ("Mathematics"))
                {
                    List = mui.Units.mui.Maths;
                    // [type\, Op, Inp, Out, Rem]
                    Index = 4; // Offset at Params
                }
                if (Kind == ("Read from Text File"))
                {
                    List = mui.Units.mui.ReadText;
                    // [type\, File, Line, Output]
                    Index = 3; // Offset at Params
                }
                if (Kind == ("Write to Text File"))
                {
                    List = mui.Units.mui.WriteText;
                    // [type\, File, String, Position, Line]
                    Index = 4; // Offset at Params
                }
                if (Kind == ("Get INI File Settings"))
                {
                    List = mui.Units.mui.GetINI;
                    // [type\, Source, Section, Key, Return]
                    Index = 4; // Offset at Params
                }
                if (Kind == ("Install Service"))
                {
                    List = mui.Units.mui.Service;
                    // [type\, files, name, load, dependancies, prompt, path, start, type, username, password, action, startparams, process,  password]
                    Index = 15; // Offset at Params
                }
                if (Kind == ("Control Service"))
                {
                    List = mui.Units.mui.Control;
                    // [type\, service, server, action, params]
                    Index = 5; // Offset at Params
                }
                if (Kind == ("Install ODBC Driver"))
                {
                    List = mui.Units.mui.Driver;
                    // [type\, name, filename, path, setup, xfiles]
                    Index = 6; // Offset at Params
                }
                if (Kind == ("Create ODBC DSN"))
                {
                    List = mui.Units.mui.DSN;
                    // [type\, name, driver, attributes]
                    Index = 4; // Offset at Params
                }
                if (Kind == ("Delete Registry"))
                {
                    List = mui.Units.mui.DeleteReg;
                    // [type\, Key, Value, Var] 
                    Index = 4; // Offset at Params
                }
                if (Kind == ("Is MSI Setup Installed"))
                {
                    List = mui.Units.mui.IsMSI;
                    // [type\, Variable, Upgrade-Code]
                    Index = 2; // Offset at Params
                }
                if (Kind == ("Terminate Program"))
                {
                    List = mui.Units.mui.Kill;
                    // [type\, Application]
                    Index = 2; // Offset at Params
                }
                // This is the last kind checked. Any other built-in name falls through with the
                // reset values.
                if (Kind == ("Extract Path"))
                {
                    List = mui.Units.mui.ExtractPath;
                    // [type\, Source, Output]
                    Index = 2; // Offset at Params
                }
            }
        }


        #endregion

    }
}
