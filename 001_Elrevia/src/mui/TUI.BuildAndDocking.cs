/*
 * Event handlers of the main form. They turn the edited script and project settings into a build,
 * edit project options, manage docked tool panels and saved layouts, and edit the script list.
 * Most handlers read or write shared project state in mui.Units.mui (ProjectStruct, the parallel
 * script lists and the Dirty flag), so changes made here are seen elsewhere. Build1Click copies
 * that state into mautomate's th* fields before the build dialog runs and restores the edit
 * context afterwards. Layout files are written and read by paired save and load calls whose order
 * must match, and the move-up and move-down commands reuse the clipboard handlers to shift lines.
 */
namespace mui {
    
    
    /// <summary>
    /// Application's main form. Shows MiAuto UI and provides some controls.
    /// </summary>
    public partial class TUI : Elrevia.Vcl.TForm {
        
        /// <summary>
        /// Compiles current project
        /// </summary>
        public void Build1Click(object Sender) {
            // Loops in this method follow a 1-based pattern: the limit is raised by one and the
            // loop runs until the counter reaches it, so a count of 3 visits 1, 2, 3 (list slots 0
            // to 2) and a count of 0 skips the loop.
            System.Int32 itemLimit;
            System.Int32 item;
            System.Int32 index;
            System.Int32 listLimit;
            System.String message = default(System.String);
            // CompileScript checks the script against the shared lists and may return text in
            // message; a result other than -1 sends control to Compile1Click instead of starting
            // the build.
            index = mscriptexec.Units.mscriptexec.CompileScript(mui.Units.mui.ScriptTypes, mui.Units.mui.ScriptReferences, mui.Units.mui.ScriptComments, mui.Units.mui.GlobalLists, ref message);
            Elrevia.Vcl.TList lists = default(Elrevia.Vcl.TList);
            if ((index != -1)) {
                this.Compile1Click(this);
            }
            else {
                // With auto increment on, each build attempt stamps a fresh GUID string as the
                // revision and marks the project as changed.
                if (mui.Units.mui.ProjectStruct.AutoIncrement) {
                    mui.Units.mui.ProjectStruct.Revision = mUtils.Units.mUtils.CreateGUIDUp();
                    mui.Units.mui.Dirty = true;
                }
                // The try/finally ensures SetEditContext runs even if anything below throws, so
                // the lists are switched back to their edit state.
                try {
                    // SetMakeContext fills lists (passed by ref) from the global lists, script
                    // data, conditionals and build layout; that same lists object is used below
                    // and later handed back to SetEditContext.
                    mscriptexec.Units.mscriptexec.SetMakeContext(mui.Units.mui.GlobalLists, mui.Units.mui.ScriptTypes, mui.Units.mui.ScriptReferences, mui.Units.mui.ScriptComments, mui.Units.mui.ProjectStruct.Conditionals, ref lists, ref message, mui.Units.mui.ProjectStruct.BuildLayout);
                    // The build dialog takes its input from these mautomate fields, so they must
                    // all be set before ShowModal; thGlobalLists gets the make-context lists
                    // rather than the edit-time GlobalLists.
                    mautomate.Units.mautomate.thCurrentProjectName = mui.Units.mui.CurrentProjectName;
                    mautomate.Units.mautomate.thProjectStruct = mui.Units.mui.ProjectStruct;
                    mautomate.Units.mautomate.thScriptTypes = mui.Units.mui.ScriptTypes;
                    mautomate.Units.mautomate.thScriptReferences = mui.Units.mui.ScriptReferences;
                    mautomate.Units.mautomate.thScriptComments = mui.Units.mui.ScriptComments;
                    mautomate.Units.mautomate.thScriptFetches = mui.Units.mui.ScriptFetches;
                    mautomate.Units.mautomate.thProhibitedScriptFetches = mui.Units.mui.ProhibitedScriptFetches;
                    mautomate.Units.mautomate.thDialogFiles = mui.Units.mui.DialogFiles;
                    mautomate.Units.mautomate.thSupportFiles = mui.Units.mui.SupportFiles;
                    mautomate.Units.mautomate.thMergeFiles = mui.Units.mui.MergeFiles;
                    mautomate.Units.mautomate.thGlobalLists = lists;
                    // thGlobal receives every string of every list, in order, flattened into one
                    // list; for two lists holding 2 and 3 strings it ends up with 5 entries.
                    mautomate.Units.mautomate.thGlobal = new Elrevia.Vcl.TStringList();
                    System.Int32 firstList = 1;
                    listLimit = lists.Count;
                    index = firstList;
                    if ((listLimit >= index)) {
                        listLimit = (listLimit + 1);
                        do {
                            System.Int32 firstItem = 1;
                            itemLimit = ((Elrevia.Vcl.TStrings)(((Elrevia.Vcl.TStringList)(lists[(index - 1)])))).Count;
                            item = firstItem;
                            if ((itemLimit >= item)) {
                                itemLimit = (itemLimit + 1);
                                do {
                                    mautomate.Units.mautomate.thGlobal.Add(((Elrevia.Vcl.TStringList)(lists[(index - 1)])).get_Strings((item - 1)));
                                    item = (item + 1);
                                }
                                while ((item != itemLimit));
                            }
                            index = (index + 1);
                        }
                        while ((index != listLimit));
                    }
                    // The build runs modally; thGlobal is released only after the dialog returns.
                    mbuild.Units.mbuild.Build.ShowModal();
                    mautomate.Units.mautomate.thGlobal.Free();
                }
                finally {
                    // Restores the edit context from the same lists that SetMakeContext produced.
                    mscriptexec.Units.mscriptexec.SetEditContext(lists, mui.Units.mui.ScriptTypes);
                }
            }
        }
        
        /// <summary>
        /// Shows project options dialog
        /// </summary>
        public void Options1Click(object Sender) {
            System.Boolean enabled = true;
            // Plug-ins stay loaded while the dialog is open and are freed at the end whether or
            // not the user confirms.
            ZalnoZa.Units.Codex.LoadPlugIns();
            moptions.Units.moptions.Options.RefreshProfiles();
            // BuildLayout 0, 1 and 2 map to the CD, SFX and Web choices; the same mapping is
            // applied in reverse when the dialog closes.
            moptions.Units.moptions.Options.CD.Checked = (mui.Units.mui.ProjectStruct.BuildLayout == 0);
            moptions.Units.moptions.Options.SFX.Checked = (mui.Units.mui.ProjectStruct.BuildLayout == 1);
            moptions.Units.moptions.Options.Web.Checked = (mui.Units.mui.ProjectStruct.BuildLayout == 2);
            moptions.Units.moptions.Options.Debug.Checked = (mui.Units.mui.ProjectStruct.BuildDebug == enabled);
            // The stored compression profile is selected only if it still exists among the
            // refreshed profiles; otherwise the list keeps its current selection.
            if ((moptions.Units.moptions.Options.Profiles.Items.IndexOf(mui.Units.mui.ProjectStruct.CompressProfile) != -1)) {
                moptions.Units.moptions.Options.Profiles.ItemIndex = moptions.Units.moptions.Options.Profiles.Items.IndexOf(mui.Units.mui.ProjectStruct.CompressProfile);
            }
            moptions.Units.moptions.Options.ProjectFolder.Checked = mui.Units.mui.ProjectStruct.BuildInFolder;
            moptions.Units.moptions.Options.CustomFolder.Checked = mui.Units.mui.ProjectStruct.BuildInFolder.Equals(false);
            moptions.Units.moptions.Options.BuildFolder.Text = mui.Units.mui.ProjectStruct.BuildCustomFolder;
            moptions.Units.moptions.Options.AutoUpdate.Checked = mui.Units.mui.ProjectStruct.AutoIncrement;
            moptions.Units.moptions.Options.BuildFilename.Text = mui.Units.mui.ProjectStruct.OutputFile;
            moptions.Units.moptions.Options.CodeSign.Checked = mui.Units.mui.ProjectStruct.aSign;
            moptions.Units.moptions.Options.SPC.Text = mui.Units.mui.ProjectStruct.aCertificate;
            moptions.Units.moptions.Options.PVK.Text = mui.Units.mui.ProjectStruct.aKey;
            moptions.Units.moptions.Options.TimeStamp.Text = mui.Units.mui.ProjectStruct.aTimeStamp;
            moptions.Units.moptions.Options.InfoURL.Text = mui.Units.mui.ProjectStruct.aInfo;
            moptions.Units.moptions.Options.Manufacturer.Text = mui.Units.mui.ProjectStruct.Manufacturer;
            moptions.Units.moptions.Options.ProductName.Text = mui.Units.mui.ProjectStruct.Name;
            moptions.Units.moptions.Options.ProductCode.Text = mui.Units.mui.ProjectStruct.Code;
            moptions.Units.moptions.Options.UpgradeCode.Text = mui.Units.mui.ProjectStruct.UpgradeCode;
            moptions.Units.moptions.Options.ProductVersion.Text = mui.Units.mui.ProjectStruct.Version;
            moptions.Units.moptions.Options.Title.Text = mui.Units.mui.ProjectStruct.Title;
            moptions.Units.moptions.Options.Subject.Text = mui.Units.mui.ProjectStruct.Subject;
            moptions.Units.moptions.Options.Author.Text = mui.Units.mui.ProjectStruct.Author;
            moptions.Units.moptions.Options.Comments.Text = mui.Units.mui.ProjectStruct.Comments;
            moptions.Units.moptions.Options.Revision.Text = mui.Units.mui.ProjectStruct.Revision;
            moptions.Units.moptions.Options.arPublisher.Text = mui.Units.mui.ProjectStruct.arPublisher;
            moptions.Units.moptions.Options.arContact.Text = mui.Units.mui.ProjectStruct.arContact;
            moptions.Units.moptions.Options.arHelpLink.Text = mui.Units.mui.ProjectStruct.arHelp;
            moptions.Units.moptions.Options.arUpdates.Text = mui.Units.mui.ProjectStruct.arUpdates;
            moptions.Units.moptions.Options.arComments.Text = mui.Units.mui.ProjectStruct.arComments;
            System.Int32 index;
            // Conditionals are stored as one comma-separated string of name=value pairs and shown
            // as list rows, with the name as caption and the value as the first sub-item.
            Elrevia.Vcl.TStringList conditionals = new Elrevia.Vcl.TStringList();
            conditionals.CommaText = mui.Units.mui.ProjectStruct.Conditionals;
            // BeginUpdate/EndUpdate wrap the refill so the list view is redrawn once rather than
            // once per row.
            moptions.Units.moptions.Options.Conditional.Items.BeginUpdate();
            moptions.Units.moptions.Options.Conditional.Items.Clear();
            System.Int32 first = 1;
            Elrevia.Vcl.TListItem listItem;
            System.Int32 limit = conditionals.Count;
            index = first;
            System.Int32 count;
            if ((limit >= index)) {
                limit = (limit + 1);
                do {
                    listItem = moptions.Units.moptions.Options.Conditional.Items.Add();
                    // The caption takes the text before the first "=" and the sub-item everything
                    // after it: for "DEBUG=1", Pos gives 6, the caption is Copy(s, 1, 5) =
                    // "DEBUG", and the value starts at 7, giving "1". Passing the whole length as
                    // the count simply reads to the end.
                    listItem.Caption = Elrevia.Delphi.Units.System.Copy(conditionals.get_Strings((index - 1)), 1, (Elrevia.Delphi.Units.System.Pos("=", conditionals.get_Strings((index - 1))) - 1));
                    Elrevia.Vcl.TStrings subItems = listItem.SubItems;
                    System.String entry = conditionals.get_Strings((index - 1));
                    System.Int32 valueStart = (Elrevia.Delphi.Units.System.Pos("=", conditionals.get_Strings((index - 1))) + 1);
                    System.String wholeEntry = conditionals.get_Strings((index - 1));
                    subItems.Add(Elrevia.Delphi.Units.System.Copy(entry, valueStart, ((wholeEntry != null) ? wholeEntry.Length : 0)));
                    index = (index + 1);
                }
                while ((index != limit));
            }
            moptions.Units.moptions.Options.Conditional.Items.EndUpdate();
            conditionals.Free();
            // Nothing is written back unless the dialog returns 1; any other result leaves
            // ProjectStruct untouched.
            if ((moptions.Units.moptions.Options.ShowModal() == 1)) {
                conditionals = new Elrevia.Vcl.TStringList();
                System.Int32 firstRow = 1;
                count = moptions.Units.moptions.Options.Conditional.Items.Count;
                index = firstRow;
                if ((count >= index)) {
                    count = (count + 1);
                    do {
                        // Rows are rebuilt in list order as caption, "=", and the first sub-item.
                        conditionals.Add((moptions.Units.moptions.Options.Conditional.Items[(index - 1)].Caption + ("=" + moptions.Units.moptions.Options.Conditional.Items[(index - 1)].SubItems.get_Strings(0))));
                        index = (index + 1);
                    }
                    while ((index != count));
                }
                // CommaText joins the rows back into the single-string format parsed at the top of
                // this method.
                mui.Units.mui.ProjectStruct.Conditionals = conditionals.CommaText;
                conditionals.Free();
                mui.Units.mui.ProjectStruct.aSign = moptions.Units.moptions.Options.CodeSign.Checked;
                mui.Units.mui.ProjectStruct.aCertificate = moptions.Units.moptions.Options.SPC.Text;
                mui.Units.mui.ProjectStruct.aKey = moptions.Units.moptions.Options.PVK.Text;
                mui.Units.mui.ProjectStruct.aTimeStamp = moptions.Units.moptions.Options.TimeStamp.Text;
                mui.Units.mui.ProjectStruct.aInfo = moptions.Units.moptions.Options.InfoURL.Text;
                // The three checks run in order, so if more than one box is checked the last one
                // wins, and if none is checked BuildLayout keeps its old value.
                if (moptions.Units.moptions.Options.CD.Checked) {
                    mui.Units.mui.ProjectStruct.BuildLayout = 0;
                }
                if (moptions.Units.moptions.Options.SFX.Checked) {
                    mui.Units.mui.ProjectStruct.BuildLayout = 1;
                }
                if (moptions.Units.moptions.Options.Web.Checked) {
                    mui.Units.mui.ProjectStruct.BuildLayout = 2;
                }
                mui.Units.mui.ProjectStruct.BuildDebug = moptions.Units.moptions.Options.Debug.Checked;
                // The profile is only replaced when one is selected in the list.
                if ((moptions.Units.moptions.Options.Profiles.ItemIndex != -1)) {
                    mui.Units.mui.ProjectStruct.CompressProfile = moptions.Units.moptions.Options.Profiles.Items.get_Strings(moptions.Units.moptions.Options.Profiles.ItemIndex);
                }
                mui.Units.mui.ProjectStruct.BuildInFolder = moptions.Units.moptions.Options.ProjectFolder.Checked;
                mui.Units.mui.ProjectStruct.BuildCustomFolder = moptions.Units.moptions.Options.BuildFolder.Text;
                mui.Units.mui.ProjectStruct.AutoIncrement = moptions.Units.moptions.Options.AutoUpdate.Checked;
                mui.Units.mui.ProjectStruct.OutputFile = moptions.Units.moptions.Options.BuildFilename.Text;
                mui.Units.mui.ProjectStruct.Manufacturer = moptions.Units.moptions.Options.Manufacturer.Text;
                mui.Units.mui.ProjectStruct.Name = moptions.Units.moptions.Options.ProductName.Text;
                mui.Units.mui.ProjectStruct.Code = moptions.Units.moptions.Options.ProductCode.Text;
                mui.Units.mui.ProjectStruct.UpgradeCode = moptions.Units.moptions.Options.UpgradeCode.Text;
                mui.Units.mui.ProjectStruct.Language = moptions.Units.moptions.Options.Language.Text;
                mui.Units.mui.ProjectStruct.Version = moptions.Units.moptions.Options.ProductVersion.Text;
                mui.Units.mui.ProjectStruct.Title = moptions.Units.moptions.Options.Title.Text;
                mui.Units.mui.ProjectStruct.Subject = moptions.Units.moptions.Options.Subject.Text;
                mui.Units.mui.ProjectStruct.Author = moptions.Units.moptions.Options.Author.Text;
                mui.Units.mui.ProjectStruct.Comments = moptions.Units.moptions.Options.Comments.Text;
                mui.Units.mui.ProjectStruct.Revision = moptions.Units.moptions.Options.Revision.Text;
                mui.Units.mui.ProjectStruct.arPublisher = moptions.Units.moptions.Options.arPublisher.Text;
                mui.Units.mui.ProjectStruct.arContact = moptions.Units.moptions.Options.arContact.Text;
                mui.Units.mui.ProjectStruct.arHelp = moptions.Units.moptions.Options.arHelpLink.Text;
                mui.Units.mui.ProjectStruct.arUpdates = moptions.Units.moptions.Options.arUpdates.Text;
                mui.Units.mui.ProjectStruct.arComments = moptions.Units.moptions.Options.arComments.Text;
                // Marks the project changed and refreshes the UI so it reflects the new options.
                mui.Units.mui.Dirty = true;
                this.AdjustVisualUI();
            }
            ZalnoZa.Units.Codex.FreePlugIns();
        }
        
        /// <summary>
        /// Shows project manager window
        /// </summary>
        public void ProjectManager1Click(object Sender) {
            mproject.Units.mproject.Project.Show();
        }
        
        /// <summary>
        /// Sets new panel dimensions when docking a window
        /// </summary>
        public void DockPanelDockOver(object Sender, Elrevia.Vcl.TDragDockObject Source, System.Int32 X, System.Int32 Y, Elrevia.Vcl.TDragState State, ref System.Boolean Accept) {
            // Acts only while the target panel is still collapsed: a side panel with zero width,
            // or the bottom panel with zero height. Because && binds tighter than ||, the test
            // reads as (width 0 and not bottom) or (height 0 and bottom).
            if ((((((Elrevia.Vcl.TWinControl)(Sender)).Width == 0) 
                        && object.Equals(Sender, this.BottomDockPanel).Equals(false)) 
                        || (((Elrevia.Vcl.TWinControl)(Sender)).Height == 0) 
                        && object.Equals(Sender, this.BottomDockPanel))) {
                // The dock preview rectangle is resized to the dragged control's size, so the user
                // sees how much space the panel will take.
                Elrevia.Vcl.Types.TRect newRect = Source.DockRect;
                if (object.Equals(Sender, this.RightDockPanel)) {
                    Elrevia.Vcl.Types.TRect rightRect = Source.DockRect;
                    // For the right panel the rectangle grows leftward: with DockRect.Left at 800
                    // and a control 200 wide, Left becomes 600.
                    newRect.Left = (rightRect.Left - Source.Control.Width);
                }
                else {
                    if (object.Equals(Sender, this.LeftDockPanel)) {
                        Elrevia.Vcl.Types.TRect leftRect = Source.DockRect;
                        // For the left panel the rectangle grows rightward from its left edge by
                        // the control's width.
                        newRect.Right = (leftRect.Left + Source.Control.Width);
                    }
                    else {
                        if (object.Equals(Sender, this.BottomDockPanel)) {
                            // For the bottom panel the rectangle grows upward by the control's
                            // height.
                            newRect.Top = (Source.DockRect.Top - Source.Control.Height);
                        }
                    }
                }
                Source.DockRect = newRect;
            }
        }
        
        /// <summary>
        /// Sets visibility state to left dock panel when it is docked
        /// </summary>
        public void LeftDockPanelDockDrop(object Sender, Elrevia.Vcl.TDragDockObject Source, System.Int32 X, System.Int32 Y) {
            // After a drop the splitter is shown and AutoSize is switched off, so the panel keeps
            // a size the user can adjust instead of shrinking to fit; the UnDock handlers reverse
            // both settings.
            this.SplitterLeft.Visible = true;
            this.LeftDockPanel.Left = 0;
            this.LeftDockPanel.AutoSize = false;
        }
        
        /// <summary>
        /// Sets visibility state to right dock panel when it is docked
        /// </summary>
        public void RightDockPanelDockDrop(object Sender, Elrevia.Vcl.TDragDockObject Source, System.Int32 X, System.Int32 Y) {
            this.SplitterRight.Visible = true;
            // Places the panel just to the right of its splitter.
            this.RightDockPanel.Left = (this.SplitterRight.Left + this.SplitterRight.Width);
            this.RightDockPanel.AutoSize = false;
        }
        
        /// <summary>
        /// Sets visibility state to bottom dock panel when it is docked
        /// </summary>
        public void BottomDockPanelDockDrop(object Sender, Elrevia.Vcl.TDragDockObject Source, System.Int32 X, System.Int32 Y) {
            this.SplitterBottom.Visible = true;
            // Places the panel below its splitter, offset by a splitter height.
            this.BottomDockPanel.Top = (this.SplitterBottom.Top + this.SplitterRight.Height);
            this.BottomDockPanel.AutoSize = false;
        }
        
        /// <summary>
        /// Hides docking panel when all its client windows under it are undocked
        /// </summary>
        public void BottomDockPanelUnDock(object Sender, Elrevia.Vcl.TControl Client, Elrevia.Vcl.TWinControl NewTarget, ref System.Boolean Allow) {
            // The client being undocked is still counted, so a count of 1 means the last visible
            // client is leaving; the splitter is hidden and AutoSize lets the panel collapse.
            if ((this.BottomDockPanel.VisibleDockClientCount == 1)) {
                this.SplitterBottom.Visible = false;
                this.BottomDockPanel.AutoSize = true;
            }
        }
        
        /// <summary>
        /// Hides docking panel when all its client windows under it are undocked
        /// </summary>
        public void LeftDockPanelUnDock(object Sender, Elrevia.Vcl.TControl Client, Elrevia.Vcl.TWinControl NewTarget, ref System.Boolean Allow) {
            // Same rule as the bottom panel: a count of 1 means the last visible client is
            // leaving, so the left splitter is hidden and the panel collapses.
            if ((this.LeftDockPanel.VisibleDockClientCount == 1)) {
                this.SplitterLeft.Visible = false;
                this.LeftDockPanel.AutoSize = true;
            }
        }
        
        /// <summary>
        /// Hides docking panel when all its client windows under it are undocked
        /// </summary>
        public void RightDockPanelUnDock(object Sender, Elrevia.Vcl.TControl Client, Elrevia.Vcl.TWinControl NewTarget, ref System.Boolean Allow) {
            // Same rule for the right panel: the last visible client leaving hides the splitter
            // and lets the panel collapse.
            if ((this.RightDockPanel.VisibleDockClientCount == 1)) {
                this.SplitterRight.Visible = false;
                this.RightDockPanel.AutoSize = true;
            }
        }
        
        /// <summary>
        /// Handles form show event, important initialization occurs here
        /// </summary>
        public void FormShow(object Sender) {
            System.Int32 index;
            // Reads plug-in names from the registry and fills four parallel lists (path, action,
            // script, exec), so index i in each list refers to the same plug-in.
            Elrevia.Vcl.TStringList plugNames = mplugins.Units.mplugins.PlugIns.ReadPlugListFromRegistry();
            System.Int32 first = 1;
            System.Int32 limit = plugNames.Count;
            index = first;
            if ((limit >= index)) {
                limit = (limit + 1);
                do {
                    mplugins.Units.mplugins.PlugDLL.Add(mplugins.Units.mplugins.PlugIns.GetPlugInPathFromName(plugNames.get_Strings((index - 1))));
                    mscriptexec.Units.mscriptexec.PlugAct.Add(mplugins.Units.mplugins.PlugIns.GetPlugInActionFromName(plugNames.get_Strings((index - 1))));
                    mplugins.Units.mplugins.PlugScript.Add(mplugins.Units.mplugins.PlugIns.GetPlugInScriptFromName(plugNames.get_Strings((index - 1))));
                    mplugins.Units.mplugins.PlugExec.Add(mplugins.Units.mplugins.PlugIns.GetPlugInExecFromName(plugNames.get_Strings((index - 1))));
                    // The action just appended to PlugAct is also added to the Actions list,
                    // keeping the two in step.
                    this.Actions.Items.Add(mscriptexec.Units.mscriptexec.PlugAct.get_Strings((mscriptexec.Units.mscriptexec.PlugAct.Count - 1)));
                    index = (index + 1);
                }
                while ((index != limit));
            }
            // The name list is freed once its entries have been copied.
            plugNames.Free();
            // The shortcut of these two actions depends on the selected tab: it is cleared on tab
            // 0 and set to another key on the other tabs.
            if ((this.TabSet.TabIndex == 0)) {
                this.EditAction1.ShortCut = Elrevia.Vcl.Units.Menus.ShortCut(0, 0);
                this.Action2.ShortCut = Elrevia.Vcl.Units.Menus.ShortCut(0, 0);
            }
            else {
                this.EditAction1.ShortCut = Elrevia.Vcl.Units.Menus.ShortCut(13, 0);
                this.Action2.ShortCut = Elrevia.Vcl.Units.Menus.ShortCut(13, 0);
            }
            // The move commands and two further actions get the same Ctrl shortcuts.
            this.MoveUo2.ShortCut = Elrevia.Vcl.Units.Menus.ShortCut(38, Elrevia.Vcl.Classes.TShiftState.ssCtrl);
            this.MoveDown2.ShortCut = Elrevia.Vcl.Units.Menus.ShortCut(40, Elrevia.Vcl.Classes.TShiftState.ssCtrl);
            this.Action23.ShortCut = Elrevia.Vcl.Units.Menus.ShortCut(38, Elrevia.Vcl.Classes.TShiftState.ssCtrl);
            this.Action24.ShortCut = Elrevia.Vcl.Units.Menus.ShortCut(40, Elrevia.Vcl.Classes.TShiftState.ssCtrl);
            msplash.Units.msplash.Splash.Refresh();
            // A new project is created before UI settings load and before any project named on the
            // command line is opened.
            this.CreateNewProject();
            this.LoadUISettings();
            // If the first command-line argument names an existing file, it is opened as the
            // project; otherwise, when no project name is set, the timer shows the new-project
            // dialog shortly after the form has finished showing.
            if (uTrans.Units.uTrans.FileExists(Elrevia.Delphi.Units.System.ParamStr(1))) {
                this.LoadProject(Elrevia.Delphi.Units.System.ParamStr(1));
            }
            else {
                if ((Elrevia.Delphi.Units.System.WStrCmp(mui.Units.mui.CurrentProjectName, "") == 0)) {
                    this.NewShowTimer.Interval = 100;
                    this.NewShowTimer.Enabled = true;
                }
            }
            this.RepaintMRUF();
            // Selects the first item of the first category and runs its click handler to set up
            // the matching view.
            this.Categories.SelectedItem = this.Categories.Categories[0].Items[0];
            this.CategoriesButtonClicked(this, null);
            this.PopulateSystemFolders(this.SourceFolders);
            // Sorting of SourceFiles is routed to SourceFilesCompare.
            this.SourceFiles.set_OnCompare(new TLVCompareEvent(this.SourceFilesCompare));
            this.PopulateSystemRegistry(this.RegSourceTree);
            // The splash is hidden and then freed at the end of start-up.
            msplash.Units.msplash.Splash.Hide();
            msplash.Units.msplash.Splash.Free();
        }
        
        /// <summary>
        /// Saves current layout
        /// </summary>
        public void SaveCurrentLayout1Click(object Sender) {
            // Pre-fills the dialog with the current layout name.
            msavelayout.Units.msavelayout.SaveLayout.Layout.Text = mui.Units.mui.CurrentLayout;
            var strm = default(Elrevia.Delphi.Text);
            if ((msavelayout.Units.msavelayout.SaveLayout.ShowModal() == 1)) {
                // A layout is stored as EXEDIR plus the name plus ".mil"; Rewrite creates the file
                // or empties an existing one.
                Elrevia.Delphi.Units.System.AssignFile(ref strm, (mUtils.Units.mUtils.EXEDIR + (msavelayout.Units.msavelayout.SaveLayout.Layout.Text + ".mil")));
                Elrevia.Delphi.Units.System.Rewrite(strm);
                // Project state is written before Watches state; LayoutsChange reads them back in
                // this same order, so the two methods must change together.
                this.SaveControlState(ref strm, mproject.Units.mproject.Project);
                this.SaveControlState(ref strm, mwatches.Units.mwatches.Watches);
                Elrevia.Delphi.Units.System.CloseFile(strm);
                // The saved name becomes the current layout, and the layout list is reloaded to
                // include it.
                mui.Units.mui.CurrentLayout = msavelayout.Units.msavelayout.SaveLayout.Layout.Text;
                this.RefreshLayoutList();
            }
        }
        
        /// <summary>
        /// Changes current layout by selecting one from the layout being quick changed
        /// </summary>
        public void LayoutsChange(object Sender) {
            var strm = default(Elrevia.Delphi.Text);
            if ((this.Layouts.ItemIndex != -1)) {
                // Hides the splitters and resets the panels to AutoSize before loading, returning
                // docking to the collapsed state that the drop handlers start from.
                this.SplitterLeft.Visible = false;
                this.SplitterBottom.Visible = false;
                this.SplitterRight.Visible = false;
                this.LeftDockPanel.AutoSize = true;
                this.BottomDockPanel.AutoSize = true;
                this.RightDockPanel.AutoSize = true;
                Elrevia.Delphi.Units.System.AssignFile(ref strm, (mUtils.Units.mUtils.EXEDIR + (this.Layouts.Text + ".mil")));
                Elrevia.Delphi.Units.System.Reset(strm);
                // Reads state in the order SaveCurrentLayout1Click wrote it.
                this.LoadControlState(ref strm, mproject.Units.mproject.Project);
                this.LoadControlState(ref strm, mwatches.Units.mwatches.Watches);
                Elrevia.Delphi.Units.System.CloseFile(strm);
                mui.Units.mui.CurrentLayout = this.Layouts.Text;
                // When called from the control (non-null Sender), the load runs a second time with
                // a null Sender, which ends the recursion after one repeat.
                if (!(Sender == null)) {
                    this.LayoutsChange(null);
                }
            }
        }
        
        /// <summary>
        /// Deletes the layout chosen in the delete layout dialog
        /// </summary>
        public void Delete2Click(object Sender) {
            // Deletes only when the dialog returns 7 and a layout is selected.
            if (((mdeletelayout.Units.mdeletelayout.DeleteLayout.ShowModal() == 7) 
                        && (mdeletelayout.Units.mdeletelayout.DeleteLayout.Layout.ItemIndex != -1))) {
                // Removes the ".mil" file under EXEDIR named by the selection and refreshes the
                // layout list.
                Elrevia.Vcl.Units.SysUtils.DeleteFile((mUtils.Units.mUtils.EXEDIR + (mdeletelayout.Units.mdeletelayout.DeleteLayout.Layout.Items.get_Strings(mdeletelayout.Units.mdeletelayout.DeleteLayout.Layout.ItemIndex) + ".mil")));
                this.RefreshLayoutList();
            }
        }
        
        /// <summary>
        /// Moves selected items on the ScriptFX panel up by one line
        /// </summary>
        public void MoveUo2Click(object Sender) {
            System.Int32 index;
            System.Int32 limit;
            // position will hold the 1-based line of the first selected item, or -1 when nothing
            // is selected.
            System.Int32 position = -1;
            System.Int32 first = 1;
            limit = this.Script.Items.Count;
            index = first;
            if ((limit >= index)) {
                limit = (limit + 1);
                do {
                    if (this.Script.get_Selected((index - 1))) {
                        position = index;
                        break;
                    }
                    index = (index + 1);
                }
                while ((index != limit));
            }
            // No move happens when nothing is selected or when the first selected line is already
            // the top line.
            if ((position != -1 && position != 1)) {
                // LockWindowUpdate holds painting of the form while lines are cut and pasted; the
                // call with 0 releases it.
                Elrevia.Vcl.Units.Windows.LockWindowUpdate(this.Handle);
                this.Copy1Click(this);
                this.Delete1Click(this);
                this.Script.ClearSelection();
                this.Script.ItemIndex = (position - 2);
                this.Paste1Click(this);
                this.Script.ClearSelection();
                // After the paste, the line at its new index is selected again.
                this.Script.ItemIndex = (position - 2);
                this.Script.set_Selected((position - 2), true);
                Elrevia.Vcl.Units.Windows.LockWindowUpdate(0);
            }
        }
        
        /// <summary>
        /// Moves selected items on the ScriptFX panel down by one line
        /// </summary>
        public void MoveDown2Click(object Sender) {
            System.Int32 index;
            System.Int32 position = -1;
            // Scans from the bottom, so position becomes the 1-based line of the last selected
            // item.
            index = this.Script.Items.Count;
            if ((index >= 1)) {
                do {
                    if (this.Script.get_Selected((index - 1))) {
                        position = index;
                        break;
                    }
                    index = (index - 1);
                }
                while ((index != 0));
            }
            // Moves only when something is selected and the last selected line is not the final
            // line.
            if ((position < this.Script.Items.Count && position != -1)) {
                // The first selected line is then found again from the top, and position now names
                // that line in 1-based form.
                System.Int32 first = 1;
                System.Int32 limit = this.Script.Items.Count;
                index = first;
                if ((limit >= index)) {
                    limit = (limit + 1);
                    do {
                        if (this.Script.get_Selected((index - 1))) {
                            position = index;
                            break;
                        }
                        index = (index + 1);
                    }
                    while ((index != limit));
                }
                Elrevia.Vcl.Units.Windows.LockWindowUpdate(this.Handle);
                this.Copy1Click(this);
                this.Delete1Click(this);
                this.Script.ClearSelection();
                this.Script.ItemIndex = position;
                this.Paste1Click(this);
                this.Script.ClearSelection();
                this.Script.ItemIndex = position;
                this.Script.set_Selected(position, true);
                Elrevia.Vcl.Units.Windows.LockWindowUpdate(0);
            }
        }
        
        /// <summary>
        /// Toggle between comment in and out selected lines
        /// </summary>
        public void CommentOutIn2Click(object Sender) {
            // ScriptComments runs parallel to Script.Items: slot i holds "C" when line i is
            // commented out and is empty otherwise.
            System.Int32 first = 1;
            System.Int32 index;
            System.Int32 limit = this.Script.Items.Count;
            index = first;
            if ((limit >= index)) {
                limit = (limit + 1);
                do {
                    if (this.Script.get_Selected((index - 1))) {
                        mui.Units.mui.Dirty = true;
                        // Each selected line flips between "C" and empty and is redrawn with
                        // RenderLine; any selected line marks the project as changed.
                        if ((Elrevia.Delphi.Units.System.WStrCmp(mui.Units.mui.ScriptComments.get_Strings((index - 1)), "C") == 0)) {
                            mui.Units.mui.ScriptComments.set_Strings((index - 1), "");
                        }
                        else {
                            mui.Units.mui.ScriptComments.set_Strings((index - 1), "C");
                        }
                        this.RenderLine((index - 1), false);
                    }
                    index = (index + 1);
                }
                while ((index != limit));
            }
        }
        
        /// <summary>
        /// Duplicates clicked action item to script box
        /// </summary>
        public void ActionsDblClick(object Sender) {
            if ((this.Actions.ItemIndex != -1)) {
                System.Int32 position;
                // With no selected line the action goes to index 0; otherwise it is inserted at
                // the selected index.
                if ((this.Script.ItemIndex == -1)) {
                    position = 0;
                }
                else {
                    position = this.Script.ItemIndex;
                }
                // Selection moves to the inserted line only if RenderInsertScript reports success.
                if (this.RenderInsertScript(this.Actions.Items.get_Strings(this.Actions.ItemIndex), position)) {
                    this.Script.ItemIndex = position;
                    this.Script.ClearSelection();
                    this.Script.set_Selected(position, true);
                }
            }
        }
        
        /// <summary>
        /// Launches external dialog editor to edit active project dialogs
        /// </summary>
        public void StartDialogEditor1Click(object Sender) {
            // Starts the dialog editor from the interop folder under EXEDIR, passing the quoted
            // PROJDIR as the directory argument.
            Elrevia.Vcl.Units.ShellAPI.ShellExecute(this.Handle, "open", (mUtils.Units.mUtils.EXEDIR + "interop\\miaui.exe"), "", ("\"" + (mUtils.Units.mUtils.PROJDIR + "\"")), Elrevia.Vcl.Units.Windows.SW_SHOW);
        }
        
        /// <summary>
        /// Launches explorer to default project build folder
        /// </summary>
        public void OpenBuildFolde1Click(object Sender) {
            System.String folder;
            // When a custom folder is chosen, that path is used; otherwise PROJDIR is used, or
            // EXEDIR when there is no current project name.
            if ((mui.Units.mui.ProjectStruct.BuildInFolder.Equals(false))) {
                folder = mui.Units.mui.ProjectStruct.BuildCustomFolder;
            }
            else {
                if ((Elrevia.Delphi.Units.System.WStrCmp(mui.Units.mui.CurrentProjectName, "") == 0)) {
                    folder = mUtils.Units.mUtils.EXEDIR;
                }
                else {
                    folder = mUtils.Units.mUtils.PROJDIR;
                }
            }
            // Appends Release and a layout subfolder to the base folder: layout 1 adds Single\, so
            // the path ends in Release\Single\, while a layout outside 0 to 2 adds no subfolder.
            folder = (mUtils.Units.mUtils.AssertDir(folder) + "Release\\");
            if ((mui.Units.mui.ProjectStruct.BuildLayout == 0)) {
                folder = (folder + "Uncompressed\\");
            }
            if ((mui.Units.mui.ProjectStruct.BuildLayout == 1)) {
                folder = (folder + "Single\\");
            }
            if ((mui.Units.mui.ProjectStruct.BuildLayout == 2)) {
                folder = (folder + "Web\\");
            }
            // Opens the resulting folder through the shell.
            Elrevia.Vcl.Units.ShellAPI.ShellExecute(this.Handle, "open", folder, "", ("\"" + (folder + "\"")), Elrevia.Vcl.Units.Windows.SW_SHOW);
        }
        
        /// <summary>
        /// Opens plugins window
        /// </summary>
        public void PlugIns1Click(object Sender) {
            mplugins.Units.mplugins.PlugIns.ShowModal();
        }
        
        /// <summary>
        /// Executes Find dialog box
        /// </summary>
        public void Find1Click(object Sender) {
            // The search itself runs in FindDialogFind when the dialog raises its find event.
            this.FindDialog.Execute();
        }
        
        /// <summary>
        /// Searches & highlights matching script lines
        /// </summary>
        public void FindDialogFind(object Sender) {
            // LastFindIndex is 1-based: ItemIndex 4 gives 5, and no selection (-1) gives 0, which
            // is raised to 1.
            mui.Units.mui.LastFindIndex = (this.Script.ItemIndex + 1);
            if ((mui.Units.mui.LastFindIndex == 0)) {
                mui.Units.mui.LastFindIndex = 1;
            }
            System.Int32 line;
            // The test is true when frDown is set, meaning a downward search.
            if ((((this.FindDialog.Options & TFindOptions.frDown)
                        == 0).Equals(false))) {
                mui.Units.mui.LastFindIndex = (mui.Units.mui.LastFindIndex + 1);
                System.Int32 start = mui.Units.mui.LastFindIndex;
                System.Int32 limit = this.Script.Items.Count;
                line = start;
                if ((limit >= line)) {
                    limit = (limit + 1);
                    do {
                        // The needle and each line are both lowercased so the match ignores case;
                        // null text becomes an empty string.
                        System.String findText = this.FindDialog.FindText;
                        System.String needle;
                        if ((Elrevia.Delphi.Units.System.WStrCmp(findText, null) != 0)) {
                            needle = findText.ToLower();
                        }
                        else {
                            needle = "";
                        }
                        System.String lineText = this.Script.Items.get_Strings((line - 1));
                        System.String haystack;
                        if ((Elrevia.Delphi.Units.System.WStrCmp(lineText, null) != 0)) {
                            haystack = lineText.ToLower();
                        }
                        else {
                            haystack = "";
                        }
                        // Pos returns 0 when there is no match; the first match is selected,
                        // remembered in LastFindIndex, and a sound plays before the loop stops.
                        if ((Elrevia.Delphi.Units.System.Pos(needle, haystack) != 0)) {
                            this.Script.ClearSelection();
                            mui.Units.mui.LastFindIndex = line;
                            this.Script.ItemIndex = (line - 1);
                            this.Script.set_Selected((line - 1), true);
                            Elrevia.Vcl.Units.MMSystem.PlaySound((mUtils.Units.mUtils.EXEDIR + "audio\\find_in_path.wav"), 0, (0x00020000 | 0x00000001));
                            break;
                        }
                        line = (line + 1);
                    }
                    while ((line != limit));
                }
            }
            else {
                mui.Units.mui.LastFindIndex = (mui.Units.mui.LastFindIndex - 1);
                line = mui.Units.mui.LastFindIndex;
                if ((line >= 1)) {
                    do {
                        System.String findText = this.FindDialog.FindText;
                        System.String needle;
                        if ((Elrevia.Delphi.Units.System.WStrCmp(findText, null) != 0)) {
                            needle = findText.ToLower();
                        }
                        else {
                            needle = "";
                        }
                        System.String lineText = this.Script.Items.get_Strings((line - 1));
                        System.String haystack;
                        if ((Elrevia.Delphi.Units.System.WStrCmp(lineText, null) != 0)) {
                            haystack = lineText.ToLower();
                        }
                        else {
                            haystack = "";
                        }
                        // Same case-insensitive match as the downward branch; the nearest match
                        // above the start is selected and remembered.
                        if ((Elrevia.Delphi.Units.System.Pos(needle, haystack) != 0)) {
                            this.Script.ClearSelection();
                            mui.Units.mui.LastFindIndex = line;
                            this.Script.ItemIndex = (line - 1);
                            this.Script.set_Selected((line - 1), true);
                            Elrevia.Vcl.Units.MMSystem.PlaySound((mUtils.Units.mUtils.EXEDIR + "audio\\find_in_path.wav"), 0, (0x00020000 | 0x00000001));
                            break;
                        }
                        line = (line - 1);
                    }
                    while ((line != 0));
                }
            }
        }
        
        /// <summary>
        /// Runs classic dialog sampler
        /// </summary>
        public void Classic1Click(object Sender) {
            // Each sampler is a separate executable under the dialogs folder of EXEDIR and is
            // launched without arguments.
            Elrevia.Vcl.Units.ShellAPI.ShellExecute(this.Handle, "open", (mUtils.Units.mUtils.EXEDIR + "dialogs\\classic\\classic.exe"), "", "", Elrevia.Vcl.Units.Windows.SW_SHOW);
        }
        
        /// <summary>
        /// Runs modern dialog sampler
        /// </summary>
        public void Modern1Click(object Sender) {
            Elrevia.Vcl.Units.ShellAPI.ShellExecute(this.Handle, "open", (mUtils.Units.mUtils.EXEDIR + "dialogs\\modern\\modern.exe"), "", "", Elrevia.Vcl.Units.Windows.SW_SHOW);
        }
        
        /// <summary>
        /// Runs attractive dialog sampler
        /// </summary>
        public void Attractive1Click(object Sender) {
            Elrevia.Vcl.Units.ShellAPI.ShellExecute(this.Handle, "open", (mUtils.Units.mUtils.EXEDIR + "dialogs\\attractive\\attractive.exe"), "", "", Elrevia.Vcl.Units.Windows.SW_SHOW);
        }
        
        /// <summary>
        /// Runs impact dialog sampler
        /// </summary>
        public void Impact1Click(object Sender) {
            Elrevia.Vcl.Units.ShellAPI.ShellExecute(this.Handle, "open", (mUtils.Units.mUtils.EXEDIR + "dialogs\\impact\\impact.exe"), "", "", Elrevia.Vcl.Units.Windows.SW_SHOW);
        }
        
        /// <summary>
        /// Launches New Project window
        /// </summary>
        public void Other1Click(object Sender) {
            // ProjectSelection is set before the dialog opens; the four new-project handlers use
            // the values 0 to 3.
            mnewproject.Units.mnewproject.ProjectSelection = 3;
            mnewproject.Units.mnewproject.NewProject.ShowModal();
        }
        
        /// <summary>
        /// Fires once after start-up when no project was loaded: the timer disables itself first so
        /// the modal dialog cannot retrigger it, and ProjectSelection is left unchanged.
        /// </summary>
        public void NewShowTimerTimer(object Sender) {
            this.NewShowTimer.Enabled = false;
            mnewproject.Units.mnewproject.NewProject.ShowModal();
        }
        
        /// <summary>
        /// Launches New Wdows32 Application window
        /// </summary>
        public void Win32Application1Click(object Sender) {
            mnewproject.Units.mnewproject.ProjectSelection = 1;
            mnewproject.Units.mnewproject.NewProject.ShowModal();
        }
        
        /// <summary>
        /// Launches New .NET Application window
        /// </summary>
        public void NETApplication1Click(object Sender) {
            mnewproject.Units.mnewproject.ProjectSelection = 2;
            mnewproject.Units.mnewproject.NewProject.ShowModal();
        }
        
        /// <summary>
        /// Launches New Project dialog
        /// </summary>
        public void ProjectWizard1Click(object Sender) {
            mnewproject.Units.mnewproject.ProjectSelection = 0;
            mnewproject.Units.mnewproject.NewProject.ShowModal();
        }
        
        /// <summary>
        /// Runs titanium dialog sampler
        /// </summary>
        public void itaniumDialogSampler1Click(object Sender) {
            Elrevia.Vcl.Units.ShellAPI.ShellExecute(this.Handle, "open", (mUtils.Units.mUtils.EXEDIR + "dialogs\\titanium\\titanium.exe"), "", "", Elrevia.Vcl.Units.Windows.SW_SHOW);
        }
        
        /// <summary>
        /// Starts email client to send feedback to the production team
        /// </summary>
        public void Feedback1Click(object Sender) {
            // Opens a mailto link with a prefilled subject through the shell's default mail
            // handler, with the application handle as owner.
            Elrevia.Vcl.Units.ShellAPI.ShellExecute(Elrevia.Vcl.Units.Forms.Application.Handle, "open", "mailto:sales@vendor.example?subject=SyteTor Feedback", "", "", Elrevia.Vcl.Units.Windows.SW_SHOW);
        }
    }
}
