/*
 * Creates one script step of the kind named by Kind. It shows that kind's modal editor form and,
 * when the user confirms, appends a record to a shared string list in mui.Units.mui and returns a
 * new GUID that heads the record. Kinds listed after the command separator in Actions.Items are
 * plugin actions, handled through Plug_DesignTime and the parallel PlugAct, PlugDLL and PlugExec
 * lists. All other kinds go through a chain of exact name checks, one per built-in kind. Each
 * record is flat: the id first, then the form's values as strings, with check boxes passed through
 * BoolToStr and list selections stored as decimal ItemIndex text.
 */
namespace mui
{
    public partial class TUI : global::Elrevia.Vcl.TForm
    {

        /// <summary>
        /// The caller gets back only the id; the values go into global lists and not into this
        /// form. Each built-in kind writes to its own list, and several kinds write to none, so a
        /// caller that later needs the kind of a step has to keep Kind alongside the returned id.
        /// The Display Dialog branch can call this method again before it returns.
        /// </summary>
        public string InsertFunction(string Kind)
        {
            // pluginData starts as the default string value and is passed by ref to
            // Plug_DesignTime, so its value can come only from that call. Whatever the plugin
            // leaves in it is added to PlugIn as the second string of the plugin record.
            string pluginData = default;
            // The three scrForceValue fields are cleared on every call, before Kind is examined. A
            // value left in them by an earlier step therefore does not carry into this one.
            // Because Display Dialog can call this method again, the clear also runs again inside
            // that nested call.
            mui.Units.mui.scrForceValue = "";
            mui.Units.mui.scrForceValueX = "";
            mui.Units.mui.scrForceValueY = "";

            // id stays empty unless a branch assigns a GUID. It comes back empty when the form is
            // cancelled, when a plugin returns -1, or when Kind matches no built-in name. Several
            // kinds assign an id without showing any form.
            string id = "";

            // designResult holds the plugin's return code. comparison and icon hold list indexes
            // only long enough to turn them into text.
            int designResult, comparison, icon;

            // The route is chosen by position in Actions.Items, not by name. For example, with the
            // separator at index 30, a Kind at index 33 gives 33 > 30 and takes the plugin path,
            // while a Kind at index 12 goes to the built-in checks. A built-in kind must therefore
            // be listed before the separator, and a plugin action after it.
            if (Actions.Items.IndexOf(Kind) > Actions.Items.IndexOf(mui.Units.mui.CommandSeperator))
            {
                // PlugAct.IndexOf(Kind) picks the slot in the parallel lists. The same index is
                // used here for PlugDLL and again for PlugDLL and PlugExec below, so the three
                // lists must stay aligned entry for entry. The form's Handle is passed as an int,
                // together with an empty string and the by-ref pluginData.
                designResult = mextend.Units.mextend.Plug_DesignTime(mplugins.Units.mplugins.PlugDLL.get_Strings(mscriptexec.Units.mscriptexec.PlugAct.IndexOf(Kind)), (int)Handle, "", ref pluginData);
                // Only -1 counts as a refusal. Any other return value, including 0, goes on to
                // create and store a record.
                if (designResult != -1)
                {
                    // The GUID is created only after the plugin accepts. A refused design-time
                    // call therefore uses no id and adds nothing to PlugIn.
                    id = mUtils.Units.mUtils.CreateGUID();
                    mui.Units.mui.PlugIn.Add(id);
                    mui.Units.mui.PlugIn.Add(pluginData);

                    // The library is looked up again with the same PlugAct index used for the
                    // design-time call, so it names the same library that call went to.
                    string DLL = mplugins.Units.mplugins.PlugDLL.get_Strings(mscriptexec.Units.mscriptexec.PlugAct.IndexOf(Kind));
                    // GetFileName keeps only the last path segment. For example,
                    // "plugins\tool.dll" becomes "tool.dll", so no directory part of the PlugDLL
                    // entry reaches the stored record.
                    string DLLName = global::System.IO.Path.GetFileName(DLL);

                    // The third string joins AssertDir applied to the bare file name with the
                    // PlugExec entry at the same index. Only the file name is stored, not the full
                    // PlugDLL path.
                    mui.Units.mui.PlugIn.Add(mUtils.Units.mUtils.AssertDir(DLLName) + mplugins.Units.mplugins.PlugExec.get_Strings(mscriptexec.Units.mscriptexec.PlugAct.IndexOf(Kind)));
                }
            }
            else
            {
                // WStrCmp returns 0 when the strings match. The kind checks are separate ifs rather
                // than else-ifs, but the names differ, so at most one branch runs for a given
                // Kind. A new kind must use a name that no other check matches.
                if (global::Elrevia.Delphi.Units.System.WStrCmp(Kind, "Comment") == 0)
                {
                    // Each editor is one shared form object that keeps its field values between
                    // showings. That is why every branch clears or presets its inputs before
                    // ShowModal; without this, the form would open showing the previous step's
                    // values.
                    mscrcomment.Units.mscrcomment.scrComment.Comment.Text = "";
                    // Only mrOk stores anything. Any other modal result leaves id empty and the
                    // Comments list unchanged, and that empty id is what the caller receives.
                    if (mscrcomment.Units.mscrcomment.scrComment.ShowModal() == global::Elrevia.Vcl.Units.Controls.mrOk)
                    {
                        // In every branch the GUID is created only on OK and is added first. The
                        // id always heads its record, and the form values follow in a fixed order.
                        id = mUtils.Units.mUtils.CreateGUID();
                        // A Comments record is two strings: the id, then the comment text. Any
                        // code that walks the list in steps of two depends on this; adding a field
                        // here would change every later offset.
                        mui.Units.mui.Comments.Add(id);
                        mui.Units.mui.Comments.Add(mscrcomment.Units.mscrcomment.scrComment.Comment.Text);
                    }
                }

                if (global::Elrevia.Delphi.Units.System.WStrCmp(Kind, "Set Variable") == 0)
                {
                    // Set Variable clears both fields. Its record is three strings: the id, the
                    // variable name, then the value.
                    mscrsetvariable.Units.mscrsetvariable.scrSetVariable.Variable.Text = "";
                    mscrsetvariable.Units.mscrsetvariable.scrSetVariable.Value.Text = "";
                    if (mscrsetvariable.Units.mscrsetvariable.scrSetVariable.ShowModal() == global::Elrevia.Vcl.Units.Controls.mrOk)
                    {
                        id = mUtils.Units.mUtils.CreateGUID();
                        mui.Units.mui.SetVariable.Add(id);
                        mui.Units.mui.SetVariable.Add(mscrsetvariable.Units.mscrsetvariable.scrSetVariable.Variable.Text);
                        mui.Units.mui.SetVariable.Add(mscrsetvariable.Units.mscrsetvariable.scrSetVariable.Value.Text);
                    }
                }

                // Three kinds share the scrIf form and the xIf list. Kind is written only to the
                // form Caption, so the user can see which one is being edited. The stored record
                // carries no kind, so xIf alone cannot tell an If from an Else If or a Compiler
                // Variable If; that link has to be kept through the returned id.
                if (global::Elrevia.Delphi.Units.System.WStrCmp(Kind, "If") == 0 || global::Elrevia.Delphi.Units.System.WStrCmp(Kind, "Else If") == 0 || global::Elrevia.Delphi.Units.System.WStrCmp(Kind, "Compiler Variable If") == 0)
                {
                    mscrif.Units.mscrif.scrIf.Caption = Kind;

                    // The condition form is reset to a known state each time: empty variable and
                    // compare-with text, the first comparison entry, and Not unticked.
                    mscrif.Units.mscrif.scrIf.Variable.Text = "";
                    mscrif.Units.mscrif.scrIf.Comparison.ItemIndex = 0;
                    mscrif.Units.mscrif.scrIf.CompareWith.Text = "";
                    mscrif.Units.mscrif.scrIf.notCheck.Checked = false;

                    if (mscrif.Units.mscrif.scrIf.ShowModal() == global::Elrevia.Vcl.Units.Controls.mrOk)
                    {
                        id = mUtils.Units.mUtils.CreateGUID();
                        mui.Units.mui.xIf.Add(id);
                        mui.Units.mui.xIf.Add(mscrif.Units.mscrif.scrIf.Variable.Text);
                        // The comparison is stored as the decimal text of its ItemIndex. For
                        // example, choosing the third entry gives ItemIndex 2, which is stored as
                        // "2". A reader has to convert the text back to an index.
                        comparison = mscrif.Units.mscrif.scrIf.Comparison.ItemIndex;
                        string v = global::System.Convert.ToString(comparison);
                        mui.Units.mui.xIf.Add(v);
                        mui.Units.mui.xIf.Add(mscrif.Units.mscrif.scrIf.CompareWith.Text);
                        // BoolToStr turns the Not box into text. The xIf record is five strings:
                        // the id, the variable, the comparison index, the compare-with text, and
                        // the not flag.
                        mui.Units.mui.xIf.Add(mscriptexec.Units.mscriptexec.BoolToStr(mscrif.Units.mscrif.scrIf.notCheck.Checked));
                    }
                }

                // End and Compiler Variable End open no form and add nothing to any list. They
                // only receive a new id, so for these kinds the return value is always a GUID and
                // never empty.
                if (global::Elrevia.Delphi.Units.System.WStrCmp(Kind, "End") == 0 || global::Elrevia.Delphi.Units.System.WStrCmp(Kind, "Compiler Variable End") == 0)
                {
                    id = mUtils.Units.mUtils.CreateGUID();
                }

                // Else and Compiler Variable Else also only receive an id; this step has no
                // settings to collect and no list to write.
                if (global::Elrevia.Delphi.Units.System.WStrCmp(Kind, "Else") == 0 || global::Elrevia.Delphi.Units.System.WStrCmp(Kind, "Compiler Variable Else") == 0)
                {
                    id = mUtils.Units.mUtils.CreateGUID();
                }

                if (global::Elrevia.Delphi.Units.System.WStrCmp(Kind, "MessageBox") == 0)
                {
                    // The message form opens with an empty title, an empty message memo and an
                    // empty variable. The unit variable IconItemIndex is set to 0, and Buttons is
                    // set to index 1.
                    mscrmessagebox.Units.mscrmessagebox.scrMessageBox.Title.Text = "";
                    mscrmessagebox.Units.mscrmessagebox.scrMessageBox.Message.Lines.Clear();
                    mscrmessagebox.Units.mscrmessagebox.IconItemIndex = 0;
                    mscrmessagebox.Units.mscrmessagebox.scrMessageBox.Buttons.ItemIndex = 1;
                    mscrmessagebox.Units.mscrmessagebox.scrMessageBox.Variable.Text = "";

                    // As in every branch, a cancel here skips the block below and leaves
                    // xMessageBox and id untouched.
                    if (mscrmessagebox.Units.mscrmessagebox.scrMessageBox.ShowModal() == global::Elrevia.Vcl.Units.Controls.mrOk)
                    {
                        id = mUtils.Units.mUtils.CreateGUID();
                        mui.Units.mui.xMessageBox.Add(id);
                        mui.Units.mui.xMessageBox.Add(mscrmessagebox.Units.mscrmessagebox.scrMessageBox.Title.Text);
                        // GetMemoFlat turns the memo's lines into one string, so a multi-line
                        // message still fills a single slot. The record stays six strings long:
                        // id, title, message, icon index, buttons index, variable.
                        mui.Units.mui.xMessageBox.Add(GetMemoFlat(mscrmessagebox.Units.mscrmessagebox.scrMessageBox.Message));
                        // The icon index is read from the Icon control at the moment of OK. For
                        // example, choosing the fourth entry gives 3, stored as "3".
                        icon = mscrmessagebox.Units.mscrmessagebox.scrMessageBox.Icon.ItemIndex;
                        string vv = global::System.Convert.ToString(icon);
                        mui.Units.mui.xMessageBox.Add(vv);
                        // The buttons index is converted the same way. If the user leaves the
                        // preset alone, "1" is stored.
                        int xx = mscrmessagebox.Units.mscrmessagebox.scrMessageBox.Buttons.ItemIndex;
                        string yy = global::System.Convert.ToString(xx);
                        mui.Units.mui.xMessageBox.Add(yy);
                        mui.Units.mui.xMessageBox.Add(mscrmessagebox.Units.mscrmessagebox.scrMessageBox.Variable.Text);
                    }
                }

                if (global::Elrevia.Delphi.Units.System.WStrCmp(Kind, "Display Dialog") == 0)
                {
                    // With no dialog files yet there is nothing to choose from, so the AddDialog
                    // form is shown before the display form.
                    if (mui.Units.mui.DialogFiles.Count == 0)
                    {
                        // On OK the method calls itself with the same Kind and returns that call's
                        // id. The inner call clears the scrForceValue fields again. If AddDialog
                        // has raised DialogFiles.Count above 0, it takes the else branch to
                        // scrDisplayDialog. If the count is still 0, it shows AddDialog once more.
                        // The chain ends when AddDialog is cancelled, which returns an empty id.
                        if (madddialog.Units.madddialog.AddDialog.ShowModal() == global::Elrevia.Vcl.Units.Controls.mrOk)
                            id = InsertFunction("Display Dialog");
                    }
                    else
                    {
                        // The display form opens with empty Dialog, Variable and IfVariable text,
                        // Modal ticked, vTrue ticked and vFalse unticked.
                        mscrdisplaydialog.Units.mscrdisplaydialog.scrDisplayDialog.Dialog.Text = "";
                        mscrdisplaydialog.Units.mscrdisplaydialog.scrDisplayDialog.Variable.Text = "";
                        mscrdisplaydialog.Units.mscrdisplaydialog.scrDisplayDialog.Modal.Checked = true;
                        mscrdisplaydialog.Units.mscrdisplaydialog.scrDisplayDialog.IfVariable.Text = "";
                        mscrdisplaydialog.Units.mscrdisplaydialog.scrDisplayDialog.vTrue.Checked = true;
                        mscrdisplaydialog.Units.mscrdisplaydialog.scrDisplayDialog.vFalse.Checked = false;

                        if (mscrdisplaydialog.Units.mscrdisplaydialog.scrDisplayDialog.ShowModal() == global::Elrevia.Vcl.Units.Controls.mrOk)
                        {
                            id = mUtils.Units.mUtils.CreateGUID();
                            // A DisplayDialog record is seven strings: id, dialog, variable, modal
                            // flag, if-variable, vTrue flag, vFalse flag. vTrue and vFalse are
                            // stored as two separate flags rather than one.
                            mui.Units.mui.DisplayDialog.Add(id);
                            mui.Units.mui.DisplayDialog.Add(mscrdisplaydialog.Units.mscrdisplaydialog.scrDisplayDialog.Dialog.Text);
                            mui.Units.mui.DisplayDialog.Add(mscrdisplaydialog.Units.mscrdisplaydialog.scrDisplayDialog.Variable.Text);
                            mui.Units.mui.DisplayDialog.Add(mscriptexec.Units.mscriptexec.BoolToStr(mscrdisplaydialog.Units.mscrdisplaydialog.scrDisplayDialog.Modal.Checked));
                            mui.Units.mui.DisplayDialog.Add(mscrdisplaydialog.Units.mscrdisplaydialog.scrDisplayDialog.IfVariable.Text);
                            mui.Units.mui.DisplayDialog.Add(mscriptexec.Units.mscriptexec.BoolToStr(mscrdisplaydialog.Units.mscrdisplaydialog.scrDisplayDialog.vTrue.Checked));
                            mui.Units.mui.DisplayDialog.Add(mscriptexec.Units.mscriptexec.BoolToStr(mscrdisplaydialog.Units.mscrdisplaydialog.scrDisplayDialog.vFalse.Checked));
                        }
                    }
                }

                // Hide Dialog needs no settings. It only gets a new id and adds no record.
                if (global::Elrevia.Delphi.Units.System.WStrCmp(Kind, "Hide Dialog") == 0)
                {
                    id = mUtils.Units.mUtils.CreateGUID();
                }

                // Wizard Loop also only gets an id and adds no record, so its return value is
                // never empty.
                if (global::Elrevia.Delphi.Units.System.WStrCmp(Kind, "Wizard Loop") == 0)
                {
                    id = mUtils.Units.mUtils.CreateGUID();
                }

                // Terminate Install also only gets an id; no list is written.
                if (global::Elrevia.Delphi.Units.System.WStrCmp(Kind, "Terminate Install") == 0)
                {
                    id = mUtils.Units.mUtils.CreateGUID();
                }

                // Reboot Computer also only gets an id; no list is written.
                if (global::Elrevia.Delphi.Units.System.WStrCmp(Kind, "Reboot Computer") == 0)
                {
                    id = mUtils.Units.mUtils.CreateGUID();
                }

                // Reboot and Resume also only gets an id; no list is written.
                if (global::Elrevia.Delphi.Units.System.WStrCmp(Kind, "Reboot and Resume") == 0)
                {
                    id = mUtils.Units.mUtils.CreateGUID();
                }

                // Define Component opens with an empty name, Selection ticked and the Description
                // memo cleared.
                if (global::Elrevia.Delphi.Units.System.WStrCmp(Kind, "Define Component") == 0)
                {
                    mscrdefinecomponent.Units.mscrdefinecomponent.scrDefineComponent.ComponentName.Text = "";
                    mscrdefinecomponent.Units.mscrdefinecomponent.scrDefineComponent.Selection.Checked = true;
                    mscrdefinecomponent.Units.mscrdefinecomponent.scrDefineComponent.Description.Lines.Clear();

                    if (mscrdefinecomponent.Units.mscrdefinecomponent.scrDefineComponent.ShowModal() == global::Elrevia.Vcl.Units.Controls.mrOk)
                    {
                        // A DefComponent record is four strings: id, component name, selection
                        // flag, and the description flattened by GetMemoFlat into one slot.
                        id = mUtils.Units.mUtils.CreateGUID();
                        mui.Units.mui.DefComponent.Add(id);
                        mui.Units.mui.DefComponent.Add(mscrdefinecomponent.Units.mscrdefinecomponent.scrDefineComponent.ComponentName.Text);
                        mui.Units.mui.DefComponent.Add(mscriptexec.Units.mscriptexec.BoolToStr(mscrdefinecomponent.Units.mscrdefinecomponent.scrDefineComponent.Selection.Checked));
                        mui.Units.mui.DefComponent.Add(GetMemoFlat(mscrdefinecomponent.Units.mscrdefinecomponent.scrDefineComponent.Description));
                    }
                }

                // Set Component State opens with an empty name and Selection ticked. Its record is
                // three strings: id, name, selection flag.
                if (global::Elrevia.Delphi.Units.System.WStrCmp(Kind, "Set Component State") == 0)
                {
                    mscrsetcomponent.Units.mscrsetcomponent.scrSetComponent.ComponentName.Text = "";
                    mscrsetcomponent.Units.mscrsetcomponent.scrSetComponent.Selection.Checked = true;

                    if (mscrsetcomponent.Units.mscrsetcomponent.scrSetComponent.ShowModal() == global::Elrevia.Vcl.Units.Controls.mrOk)
                    {
                        id = mUtils.Units.mUtils.CreateGUID();
                        mui.Units.mui.SetComponent.Add(id);
                        mui.Units.mui.SetComponent.Add(mscrsetcomponent.Units.mscrsetcomponent.scrSetComponent.ComponentName.Text);
                        mui.Units.mui.SetComponent.Add(mscriptexec.Units.mscriptexec.BoolToStr(mscrsetcomponent.Units.mscrsetcomponent.scrSetComponent.Selection.Checked));
                    }
                }

                // Get Component State opens with empty name and State text. Its record is three
                // strings: id, component name, state text.
                if (global::Elrevia.Delphi.Units.System.WStrCmp(Kind, "Get Component State") == 0)
                {
                    mscrgetcomponent.Units.mscrgetcomponent.scrGetComponent.ComponentName.Text = "";
                    mscrgetcomponent.Units.mscrgetcomponent.scrGetComponent.State.Text = "";
                    if (mscrgetcomponent.Units.mscrgetcomponent.scrGetComponent.ShowModal() == global::Elrevia.Vcl.Units.Controls.mrOk)
                    {
                        id = mUtils.Units.mUtils.CreateGUID();
                        mui.Units.mui.GetComponent.Add(id);
                        mui.Units.mui.GetComponent.Add(mscrgetcomponent.Units.mscrgetcomponent.scrGetComponent.ComponentName.Text);
                        mui.Units.mui.GetComponent.Add(mscrgetcomponent.Units.mscrgetcomponent.scrGetComponent.State.Text);
                    }
                }

                // Apply Changes opens with Install ticked and Uninstall unticked. Its record is
                // five strings: id, dialog, variable, install flag, uninstall flag.
                if (global::Elrevia.Delphi.Units.System.WStrCmp(Kind, "Apply Changes") == 0)
                {
                    mapplychanges.Units.mapplychanges.scrApplyChanges.Dialog.Text = "";
                    mapplychanges.Units.mapplychanges.scrApplyChanges.Variable.Text = "";
                    mapplychanges.Units.mapplychanges.scrApplyChanges.Install.Checked = true;
                    mapplychanges.Units.mapplychanges.scrApplyChanges.Uninstall.Checked = false;

                    if (mapplychanges.Units.mapplychanges.scrApplyChanges.ShowModal() == global::Elrevia.Vcl.Units.Controls.mrOk)
                    {
                        id = mUtils.Units.mUtils.CreateGUID();
                        mui.Units.mui.ApplyChanges.Add(id);
                        mui.Units.mui.ApplyChanges.Add(mapplychanges.Units.mapplychanges.scrApplyChanges.Dialog.Text);
                        mui.Units.mui.ApplyChanges.Add(mapplychanges.Units.mapplychanges.scrApplyChanges.Variable.Text);
                        mui.Units.mui.ApplyChanges.Add(mscriptexec.Units.mscriptexec.BoolToStr(mapplychanges.Units.mapplychanges.scrApplyChanges.Install.Checked));
                        mui.Units.mui.ApplyChanges.Add(mscriptexec.Units.mscriptexec.BoolToStr(mapplychanges.Units.mapplychanges.scrApplyChanges.Uninstall.Checked));
                    }
                }

                // Create Folder has a single field. Its record is two strings: the id and the
                // folder text.
                if (global::Elrevia.Delphi.Units.System.WStrCmp(Kind, "Create Folder") == 0)
                {
                    mscrcreatefolder.Units.mscrcreatefolder.scrCreateFolder.Folder.Text = "";
                    if (mscrcreatefolder.Units.mscrcreatefolder.scrCreateFolder.ShowModal() == global::Elrevia.Vcl.Units.Controls.mrOk)
                    {
                        id = mUtils.Units.mUtils.CreateGUID();
                        mui.Units.mui.CreateFolder.Add(id);
                        mui.Units.mui.CreateFolder.Add(mscrcreatefolder.Units.mscrcreatefolder.scrCreateFolder.Folder.Text);
                    }
                }

                // Convert Path opens with ShortPath ticked. Its record is three strings: id,
                // variable, short-path flag.
                if (global::Elrevia.Delphi.Units.System.WStrCmp(Kind, "Convert Path") == 0)
                {
                    mscrconvertpath.Units.mscrconvertpath.scrConvertPath.Variable.Text = "";
                    mscrconvertpath.Units.mscrconvertpath.scrConvertPath.ShortPath.Checked = true;

                    if (mscrconvertpath.Units.mscrconvertpath.scrConvertPath.ShowModal() == global::Elrevia.Vcl.Units.Controls.mrOk)
                    {
                        id = mUtils.Units.mUtils.CreateGUID();
                        mui.Units.mui.ConvertPath.Add(id);
                        mui.Units.mui.ConvertPath.Add(mscrconvertpath.Units.mscrconvertpath.scrConvertPath.Variable.Text);
                        mui.Units.mui.ConvertPath.Add(mscriptexec.Units.mscriptexec.BoolToStr(mscrconvertpath.Units.mscrconvertpath.scrConvertPath.ShortPath.Checked));
                    }
                }

                // Get Folder Location opens with the first Folder entry selected and AllUsers
                // ticked. Its record is four strings: id, variable, folder index, all-users flag.
                if (global::Elrevia.Delphi.Units.System.WStrCmp(Kind, "Get Folder Location") == 0)
                {
                    mscrgetfolderlocation.Units.mscrgetfolderlocation.ScrGetFolderLocation.Variable.Text = "";
                    mscrgetfolderlocation.Units.mscrgetfolderlocation.ScrGetFolderLocation.Folder.ItemIndex = 0;
                    mscrgetfolderlocation.Units.mscrgetfolderlocation.ScrGetFolderLocation.AllUsers.Checked = true;

                    if (mscrgetfolderlocation.Units.mscrgetfolderlocation.ScrGetFolderLocation.ShowModal() == global::Elrevia.Vcl.Units.Controls.mrOk)
                    {
                        id = mUtils.Units.mUtils.CreateGUID();
                        mui.Units.mui.GetFolderLocation.Add(id);
                        mui.Units.mui.GetFolderLocation.Add(mscrgetfolderlocation.Units.mscrgetfolderlocation.ScrGetFolderLocation.Variable.Text);
                        // The folder choice is stored as index text. For example, the fifth entry
                        // gives 4, stored as "4".
                        int kk = mscrgetfolderlocation.Units.mscrgetfolderlocation.ScrGetFolderLocation.Folder.ItemIndex;
                        string aa = global::System.Convert.ToString(kk);
                        mui.Units.mui.GetFolderLocation.Add(aa);
                        mui.Units.mui.GetFolderLocation.Add(mscriptexec.Units.mscriptexec.BoolToStr(mscrgetfolderlocation.Units.mscrgetfolderlocation.ScrGetFolderLocation.AllUsers.Checked));
                    }
                }

                // Get System Settings opens with the first Capability entry selected. Its record
                // is three strings: id, variable, capability index as text.
                if (global::Elrevia.Delphi.Units.System.WStrCmp(Kind, "Get System Settings") == 0)
                {
                    mscrgetsystemsettings.Units.mscrgetsystemsettings.scrGetSystemSettings.Variable.Text = "";
                    mscrgetsystemsettings.Units.mscrgetsystemsettings.scrGetSystemSettings.Capability.ItemIndex = 0;
                    if (mscrgetsystemsettings.Units.mscrgetsystemsettings.scrGetSystemSettings.ShowModal() == global::Elrevia.Vcl.Units.Controls.mrOk)
                    {
                        id = mUtils.Units.mUtils.CreateGUID();
                        mui.Units.mui.GetSystemSettings.Add(id);
                        mui.Units.mui.GetSystemSettings.Add(mscrgetsystemsettings.Units.mscrgetsystemsettings.scrGetSystemSettings.Variable.Text);
                        int cc = mscrgetsystemsettings.Units.mscrgetsystemsettings.scrGetSystemSettings.Capability.ItemIndex;
                        string b = global::System.Convert.ToString(cc);
                        mui.Units.mui.GetSystemSettings.Add(b);
                    }
                }

                // Check File Version opens with WithFile ticked and all text empty. Its record is
                // six strings: id, variable, File1, with-file flag, File2, Text. File2 and Text
                // are both stored whatever the flag is.
                if (global::Elrevia.Delphi.Units.System.WStrCmp(Kind, "Check File Version") == 0)
                {
                    mscrcheckfileversion.Units.mscrcheckfileversion.scrCheckFileVersion.Variable.Text = "";
                    mscrcheckfileversion.Units.mscrcheckfileversion.scrCheckFileVersion.File1.Text = "";
                    mscrcheckfileversion.Units.mscrcheckfileversion.scrCheckFileVersion.WithFile.Checked = true;
                    mscrcheckfileversion.Units.mscrcheckfileversion.scrCheckFileVersion.File2.Text = "";
                    mscrcheckfileversion.Units.mscrcheckfileversion.scrCheckFileVersion.Text.Text = "";

                    if (mscrcheckfileversion.Units.mscrcheckfileversion.scrCheckFileVersion.ShowModal() == global::Elrevia.Vcl.Units.Controls.mrOk)
                    {
                        id = mUtils.Units.mUtils.CreateGUID();
                        mui.Units.mui.CheckVersion.Add(id);
                        mui.Units.mui.CheckVersion.Add(mscrcheckfileversion.Units.mscrcheckfileversion.scrCheckFileVersion.Variable.Text);
                        mui.Units.mui.CheckVersion.Add(mscrcheckfileversion.Units.mscrcheckfileversion.scrCheckFileVersion.File1.Text);
                        mui.Units.mui.CheckVersion.Add(mscriptexec.Units.mscriptexec.BoolToStr(mscrcheckfileversion.Units.mscrcheckfileversion.scrCheckFileVersion.WithFile.Checked));
                        mui.Units.mui.CheckVersion.Add(mscrcheckfileversion.Units.mscrcheckfileversion.scrCheckFileVersion.File2.Text);
                        mui.Units.mui.CheckVersion.Add(mscrcheckfileversion.Units.mscrcheckfileversion.scrCheckFileVersion.Text.Text);
                    }
                }

                // Edit INI File opens with empty text fields and the first Action entry. Its
                // record is seven strings: id, path, file name, action index, section, key, value.
                // The action index sits between the file name and the section.
                if (global::Elrevia.Delphi.Units.System.WStrCmp(Kind, "Edit INI File") == 0)
                {
                    mscreditinifile.Units.mscreditinifile.scrEditIniFile.FilePath.Text = "";
                    mscreditinifile.Units.mscreditinifile.scrEditIniFile.FileName.Text = "";
                    mscreditinifile.Units.mscreditinifile.scrEditIniFile.Action.ItemIndex = 0;
                    mscreditinifile.Units.mscreditinifile.scrEditIniFile.Section.Text = "";
                    mscreditinifile.Units.mscreditinifile.scrEditIniFile.Key.Text = "";
                    mscreditinifile.Units.mscreditinifile.scrEditIniFile.Value.Text = "";

                    if (mscreditinifile.Units.mscreditinifile.scrEditIniFile.ShowModal() == global::Elrevia.Vcl.Units.Controls.mrOk)
                    {
                        id = mUtils.Units.mUtils.CreateGUID();
                        mui.Units.mui.EditIni.Add(id);
                        mui.Units.mui.EditIni.Add(mscreditinifile.Units.mscreditinifile.scrEditIniFile.FilePath.Text);
                        mui.Units.mui.EditIni.Add(mscreditinifile.Units.mscreditinifile.scrEditIniFile.FileName.Text);
                        int dd = mscreditinifile.Units.mscreditinifile.scrEditIniFile.Action.ItemIndex;
                        string c = global::System.Convert.ToString(dd);
                        mui.Units.mui.EditIni.Add(c);
                        mui.Units.mui.EditIni.Add(mscreditinifile.Units.mscreditinifile.scrEditIniFile.Section.Text);
                        mui.Units.mui.EditIni.Add(mscreditinifile.Units.mscreditinifile.scrEditIniFile.Key.Text);
                        mui.Units.mui.EditIni.Add(mscreditinifile.Units.mscreditinifile.scrEditIniFile.Value.Text);
                    }
                }

                // Install Files opens with every flag unticked, Recursive included, and empty
                // Source and Target, so a new step starts with no attributes set.
                if (global::Elrevia.Delphi.Units.System.WStrCmp(Kind, "Install Files") == 0)
                {
                    mscrinstallfiles.Units.mscrinstallfiles.scrInstallFiles.Source.Text = "";
                    mscrinstallfiles.Units.mscrinstallfiles.scrInstallFiles.Recursive.Checked = false;
                    mscrinstallfiles.Units.mscrinstallfiles.scrInstallFiles.Target.Text = "";
                    mscrinstallfiles.Units.mscrinstallfiles.scrInstallFiles.ReadOnly.Checked = false;
                    mscrinstallfiles.Units.mscrinstallfiles.scrInstallFiles.Hidden.Checked = false;
                    mscrinstallfiles.Units.mscrinstallfiles.scrInstallFiles.System.Checked = false;
                    mscrinstallfiles.Units.mscrinstallfiles.scrInstallFiles.Vital.Checked = false;
                    mscrinstallfiles.Units.mscrinstallfiles.scrInstallFiles.Checksum.Checked = false;
                    mscrinstallfiles.Units.mscrinstallfiles.scrInstallFiles.SelfReg.Checked = false;
                    mscrinstallfiles.Units.mscrinstallfiles.scrInstallFiles.Shared.Checked = false;
                    mscrinstallfiles.Units.mscrinstallfiles.scrInstallFiles.Permanent.Checked = false;
                    mscrinstallfiles.Units.mscrinstallfiles.scrInstallFiles.Overwrite.Checked = false;
                    if (mscrinstallfiles.Units.mscrinstallfiles.scrInstallFiles.ShowModal() == global::Elrevia.Vcl.Units.Controls.mrOk)
                    {
                        id = mUtils.Units.mUtils.CreateGUID();
                        // The record is thirteen strings. After the id come Source, the Recursive
                        // flag and Target. Then come the ReadOnly, Hidden, System, Vital,
                        // Checksum, SelfReg, Shared, Permanent and Overwrite flags. Recursive sits
                        // between Source and Target rather than with the other flags, so these
                        // Adds must keep this order.
                        mui.Units.mui.InstallFiles.Add(id);
                        mui.Units.mui.InstallFiles.Add(mscrinstallfiles.Units.mscrinstallfiles.scrInstallFiles.Source.Text);
                        mui.Units.mui.InstallFiles.Add(mscriptexec.Units.mscriptexec.BoolToStr(mscrinstallfiles.Units.mscrinstallfiles.scrInstallFiles.Recursive.Checked));
                        mui.Units.mui.InstallFiles.Add(mscrinstallfiles.Units.mscrinstallfiles.scrInstallFiles.Target.Text);
                        mui.Units.mui.InstallFiles.Add(mscriptexec.Units.mscriptexec.BoolToStr(mscrinstallfiles.Units.mscrinstallfiles.scrInstallFiles.ReadOnly.Checked));
                        mui.Units.mui.InstallFiles.Add(mscriptexec.Units.mscriptexec.BoolToStr(mscrinstallfiles.Units.mscrinstallfiles.scrInstallFiles.Hidden.Checked));
                        mui.Units.mui.InstallFiles.Add(mscriptexec.Units.mscriptexec.BoolToStr(mscrinstallfiles.Units.mscrinstallfiles.scrInstallFiles.System.Checked));
                        mui.Units.mui.InstallFiles.Add(mscriptexec.Units.mscriptexec.BoolToStr(mscrinstallfiles.Units.mscrinstallfiles.scrInstallFiles.Vital.Checked));
                        mui.Units.mui.InstallFiles.Add(mscriptexec.Units.mscriptexec.BoolToStr(mscrinstallfiles.Units.mscrinstallfiles.scrInstallFiles.Checksum.Checked));
                        mui.Units.mui.InstallFiles.Add(mscriptexec.Units.mscriptexec.BoolToStr(mscrinstallfiles.Units.mscrinstallfiles.scrInstallFiles.SelfReg.Checked));
                        mui.Units.mui.InstallFiles.Add(mscriptexec.Units.mscriptexec.BoolToStr(mscrinstallfiles.Units.mscrinstallfiles.scrInstallFiles.Shared.Checked));
                        mui.Units.mui.InstallFiles.Add(mscriptexec.Units.mscriptexec.BoolToStr(mscrinstallfiles.Units.mscrinstallfiles.scrInstallFiles.Permanent.Checked));
                        mui.Units.mui.InstallFiles.Add(mscriptexec.Units.mscriptexec.BoolToStr(mscrinstallfiles.Units.mscrinstallfiles.scrInstallFiles.Overwrite.Checked));
                    }
                }

                // Does File/Folder Exist opens with CheckFile ticked and CheckFolder unticked.
                // Only CheckFile's state is stored. The record is four strings: id, variable,
                // path, check-file flag.
                if (global::Elrevia.Delphi.Units.System.WStrCmp(Kind, "Does File/Folder Exist") == 0)
                {
                    mscrfilefolderexist.Units.mscrfilefolderexist.scrFileFolderExist.Variable.Text = "";
                    mscrfilefolderexist.Units.mscrfilefolderexist.scrFileFolderExist.Path.Text = "";
                    mscrfilefolderexist.Units.mscrfilefolderexist.scrFileFolderExist.CheckFile.Checked = true;
                    mscrfilefolderexist.Units.mscrfilefolderexist.scrFileFolderExist.CheckFolder.Checked = false;

                    if (mscrfilefolderexist.Units.mscrfilefolderexist.scrFileFolderExist.ShowModal() == global::Elrevia.Vcl.Units.Controls.mrOk)
                    {
                        id = mUtils.Units.mUtils.CreateGUID();
                        mui.Units.mui.DoesExist.Add(id);
                        mui.Units.mui.DoesExist.Add(mscrfilefolderexist.Units.mscrfilefolderexist.scrFileFolderExist.Variable.Text);
                        mui.Units.mui.DoesExist.Add(mscrfilefolderexist.Units.mscrfilefolderexist.scrFileFolderExist.Path.Text);
                        mui.Units.mui.DoesExist.Add(mscriptexec.Units.mscriptexec.BoolToStr(mscrfilefolderexist.Units.mscrfilefolderexist.scrFileFolderExist.CheckFile.Checked));
                    }
                }

                // Run Program opens with both boxes unticked. Its record is six strings: id,
                // program, hide-window flag, command line, wait flag, variable.
                if (global::Elrevia.Delphi.Units.System.WStrCmp(Kind, "Run Program") == 0)
                {
                    mscrrunprogram.Units.mscrrunprogram.scrRunProgram.RunProgram.Text = "";
                    mscrrunprogram.Units.mscrrunprogram.scrRunProgram.HideWindow.Checked = false;
                    mscrrunprogram.Units.mscrrunprogram.scrRunProgram.CommandLine.Text = "";
                    mscrrunprogram.Units.mscrrunprogram.scrRunProgram.WaitFor.Checked = false;
                    mscrrunprogram.Units.mscrrunprogram.scrRunProgram.Variable.Text = "";

                    if (mscrrunprogram.Units.mscrrunprogram.scrRunProgram.ShowModal() == global::Elrevia.Vcl.Units.Controls.mrOk)
                    {
                        id = mUtils.Units.mUtils.CreateGUID();
                        mui.Units.mui.RunProgram.Add(id);
                        mui.Units.mui.RunProgram.Add(mscrrunprogram.Units.mscrrunprogram.scrRunProgram.RunProgram.Text);
                        mui.Units.mui.RunProgram.Add(mscriptexec.Units.mscriptexec.BoolToStr(mscrrunprogram.Units.mscrrunprogram.scrRunProgram.HideWindow.Checked));
                        mui.Units.mui.RunProgram.Add(mscrrunprogram.Units.mscrrunprogram.scrRunProgram.CommandLine.Text);
                        mui.Units.mui.RunProgram.Add(mscriptexec.Units.mscriptexec.BoolToStr(mscrrunprogram.Units.mscrrunprogram.scrRunProgram.WaitFor.Checked));
                        mui.Units.mui.RunProgram.Add(mscrrunprogram.Units.mscrrunprogram.scrRunProgram.Variable.Text);
                    }
                }

                // Create Shortcut clears eight text fields and selects the first WindowSize entry.
                // IconIndex is stored as the text typed, not as a list index. The record is ten
                // strings: id, the eight texts in the order reset here, then the window-size
                // index.
                if (global::Elrevia.Delphi.Units.System.WStrCmp(Kind, "Create Shortcut") == 0)
                {
                    mscrcreateshortcut.Units.mscrcreateshortcut.scrCreateShortcut.Target.Text = "";
                    mscrcreateshortcut.Units.mscrcreateshortcut.scrCreateShortcut.Source.Text = "";
                    mscrcreateshortcut.Units.mscrcreateshortcut.scrCreateShortcut.Location.Text = "";
                    mscrcreateshortcut.Units.mscrcreateshortcut.scrCreateShortcut.Description.Text = "";
                    mscrcreateshortcut.Units.mscrcreateshortcut.scrCreateShortcut.Params.Text = "";
                    mscrcreateshortcut.Units.mscrcreateshortcut.scrCreateShortcut.Startup.Text = "";
                    mscrcreateshortcut.Units.mscrcreateshortcut.scrCreateShortcut.IconPath.Text = "";
                    mscrcreateshortcut.Units.mscrcreateshortcut.scrCreateShortcut.IconIndex.Text = "";
                    mscrcreateshortcut.Units.mscrcreateshortcut.scrCreateShortcut.WindowSize.ItemIndex = 0;

                    if (mscrcreateshortcut.Units.mscrcreateshortcut.scrCreateShortcut.ShowModal() == global::Elrevia.Vcl.Units.Controls.mrOk)
                    {
                        id = mUtils.Units.mUtils.CreateGUID();
                        mui.Units.mui.Short.Add(id);
                        mui.Units.mui.Short.Add(mscrcreateshortcut.Units.mscrcreateshortcut.scrCreateShortcut.Target.Text);
                        mui.Units.mui.Short.Add(mscrcreateshortcut.Units.mscrcreateshortcut.scrCreateShortcut.Source.Text);
                        mui.Units.mui.Short.Add(mscrcreateshortcut.Units.mscrcreateshortcut.scrCreateShortcut.Location.Text);
                        mui.Units.mui.Short.Add(mscrcreateshortcut.Units.mscrcreateshortcut.scrCreateShortcut.Description.Text);
                        mui.Units.mui.Short.Add(mscrcreateshortcut.Units.mscrcreateshortcut.scrCreateShortcut.Params.Text);
                        mui.Units.mui.Short.Add(mscrcreateshortcut.Units.mscrcreateshortcut.scrCreateShortcut.Startup.Text);
                        mui.Units.mui.Short.Add(mscrcreateshortcut.Units.mscrcreateshortcut.scrCreateShortcut.IconPath.Text);
                        mui.Units.mui.Short.Add(mscrcreateshortcut.Units.mscrcreateshortcut.scrCreateShortcut.IconIndex.Text);
                        int ee = mscrcreateshortcut.Units.mscrcreateshortcut.scrCreateShortcut.WindowSize.ItemIndex;
                        string f1 = global::System.Convert.ToString(ee);
                        mui.Units.mui.Short.Add(f1);
                    }
                }

                // Read Registry presets Root to index 2, the same preset used by Write Registry
                // and Delete Registry. Its record is five strings: id, variable, root index, key,
                // value.
                if (global::Elrevia.Delphi.Units.System.WStrCmp(Kind, "Read Registry") == 0)
                {
                    mscrreadregistry.Units.mscrreadregistry.scrReadRegistry.Variable.Text = "";
                    mscrreadregistry.Units.mscrreadregistry.scrReadRegistry.Root.ItemIndex = 2;
                    mscrreadregistry.Units.mscrreadregistry.scrReadRegistry.Key.Text = "";
                    mscrreadregistry.Units.mscrreadregistry.scrReadRegistry.Value.Text = "";

                    if (mscrreadregistry.Units.mscrreadregistry.scrReadRegistry.ShowModal() == global::Elrevia.Vcl.Units.Controls.mrOk)
                    {
                        id = mUtils.Units.mUtils.CreateGUID();
                        mui.Units.mui.ReadReg.Add(id);
                        mui.Units.mui.ReadReg.Add(mscrreadregistry.Units.mscrreadregistry.scrReadRegistry.Variable.Text);
                        int ff = mscrreadregistry.Units.mscrreadregistry.scrReadRegistry.Root.ItemIndex;
                        string f2 = global::System.Convert.ToString(ff);
                        mui.Units.mui.ReadReg.Add(f2);
                        mui.Units.mui.ReadReg.Add(mscrreadregistry.Units.mscrreadregistry.scrReadRegistry.Key.Text);
                        mui.Units.mui.ReadReg.Add(mscrreadregistry.Units.mscrreadregistry.scrReadRegistry.Value.Text);
                    }
                }

                // Write Registry presets Operation to 0 and Root to 2, with asString ticked. Its
                // record is eight strings: id, operation index, root index, key, value, data,
                // as-string flag, as-integer flag. The operation comes before the root here.
                if (global::Elrevia.Delphi.Units.System.WStrCmp(Kind, "Write Registry") == 0)
                {
                    mscrwriteregistry.Units.mscrwriteregistry.scrWriteRegistry.Operation.ItemIndex = 0;
                    mscrwriteregistry.Units.mscrwriteregistry.scrWriteRegistry.Root.ItemIndex = 2;
                    mscrwriteregistry.Units.mscrwriteregistry.scrWriteRegistry.Key.Text = "";
                    mscrwriteregistry.Units.mscrwriteregistry.scrWriteRegistry.Value.Text = "";
                    mscrwriteregistry.Units.mscrwriteregistry.scrWriteRegistry.Data.Text = "";
                    mscrwriteregistry.Units.mscrwriteregistry.scrWriteRegistry.asString.Checked = true;
                    mscrwriteregistry.Units.mscrwriteregistry.scrWriteRegistry.asInteger.Checked = false;

                    if (mscrwriteregistry.Units.mscrwriteregistry.scrWriteRegistry.ShowModal() == global::Elrevia.Vcl.Units.Controls.mrOk)
                    {
                        id = mUtils.Units.mUtils.CreateGUID();
                        mui.Units.mui.WriteReg.Add(id);
                        int f3 = mscrwriteregistry.Units.mscrwriteregistry.scrWriteRegistry.Operation.ItemIndex;
                        string f4 = global::System.Convert.ToString(f3);
                        mui.Units.mui.WriteReg.Add(f4);
                        int f5 = mscrwriteregistry.Units.mscrwriteregistry.scrWriteRegistry.Root.ItemIndex;
                        string f6 = global::System.Convert.ToString(f5);
                        mui.Units.mui.WriteReg.Add(f6);
                        mui.Units.mui.WriteReg.Add(mscrwriteregistry.Units.mscrwriteregistry.scrWriteRegistry.Key.Text);
                        mui.Units.mui.WriteReg.Add(mscrwriteregistry.Units.mscrwriteregistry.scrWriteRegistry.Value.Text);
                        mui.Units.mui.WriteReg.Add(mscrwriteregistry.Units.mscrwriteregistry.scrWriteRegistry.Data.Text);
                        mui.Units.mui.WriteReg.Add(mscriptexec.Units.mscriptexec.BoolToStr(mscrwriteregistry.Units.mscrwriteregistry.scrWriteRegistry.asString.Checked));
                        mui.Units.mui.WriteReg.Add(mscriptexec.Units.mscriptexec.BoolToStr(mscrwriteregistry.Units.mscrwriteregistry.scrWriteRegistry.asInteger.Checked));
                    }
                }

                // Delete Files opens with Installing ticked and Uninstalling unticked. Its record
                // is five strings: id, folder, files, installing flag, uninstalling flag.
                if (global::Elrevia.Delphi.Units.System.WStrCmp(Kind, "Delete Files") == 0)
                {
                    mscrdeletefiles.Units.mscrdeletefiles.scrDeleteFiles.Folder.Text = "";
                    mscrdeletefiles.Units.mscrdeletefiles.scrDeleteFiles.Files.Text = "";
                    mscrdeletefiles.Units.mscrdeletefiles.scrDeleteFiles.Installing.Checked = true;
                    mscrdeletefiles.Units.mscrdeletefiles.scrDeleteFiles.Uninstalling.Checked = false;

                    if (mscrdeletefiles.Units.mscrdeletefiles.scrDeleteFiles.ShowModal() == global::Elrevia.Vcl.Units.Controls.mrOk)
                    {
                        id = mUtils.Units.mUtils.CreateGUID();
                        mui.Units.mui.DeleteFiles.Add(id);
                        mui.Units.mui.DeleteFiles.Add(mscrdeletefiles.Units.mscrdeletefiles.scrDeleteFiles.Folder.Text);
                        mui.Units.mui.DeleteFiles.Add(mscrdeletefiles.Units.mscrdeletefiles.scrDeleteFiles.Files.Text);
                        mui.Units.mui.DeleteFiles.Add(mscriptexec.Units.mscriptexec.BoolToStr(mscrdeletefiles.Units.mscrdeletefiles.scrDeleteFiles.Installing.Checked));
                        mui.Units.mui.DeleteFiles.Add(mscriptexec.Units.mscriptexec.BoolToStr(mscrdeletefiles.Units.mscrdeletefiles.scrDeleteFiles.Uninstalling.Checked));
                    }
                }

                // Copy/Move Local Files opens with CopyFiles ticked. Its record is seven strings:
                // id, source folder, source files, target folder, target files, copy flag, move
                // flag.
                if (global::Elrevia.Delphi.Units.System.WStrCmp(Kind, "Copy/Move Local Files") == 0)
                {
                    mscrlocalfiles.Units.mscrlocalfiles.scrLocalFiles.SourceFolder.Text = "";
                    mscrlocalfiles.Units.mscrlocalfiles.scrLocalFiles.SourceFiles.Text = "";
                    mscrlocalfiles.Units.mscrlocalfiles.scrLocalFiles.TargetFolder.Text = "";
                    mscrlocalfiles.Units.mscrlocalfiles.scrLocalFiles.TargetFiles.Text = "";
                    mscrlocalfiles.Units.mscrlocalfiles.scrLocalFiles.CopyFiles.Checked = true;
                    mscrlocalfiles.Units.mscrlocalfiles.scrLocalFiles.MoveFiles.Checked = false;

                    if (mscrlocalfiles.Units.mscrlocalfiles.scrLocalFiles.ShowModal() == global::Elrevia.Vcl.Units.Controls.mrOk)
                    {
                        id = mUtils.Units.mUtils.CreateGUID();
                        mui.Units.mui.LocalFiles.Add(id);
                        mui.Units.mui.LocalFiles.Add(mscrlocalfiles.Units.mscrlocalfiles.scrLocalFiles.SourceFolder.Text);
                        mui.Units.mui.LocalFiles.Add(mscrlocalfiles.Units.mscrlocalfiles.scrLocalFiles.SourceFiles.Text);
                        mui.Units.mui.LocalFiles.Add(mscrlocalfiles.Units.mscrlocalfiles.scrLocalFiles.TargetFolder.Text);
                        mui.Units.mui.LocalFiles.Add(mscrlocalfiles.Units.mscrlocalfiles.scrLocalFiles.TargetFiles.Text);
                        mui.Units.mui.LocalFiles.Add(mscriptexec.Units.mscriptexec.BoolToStr(mscrlocalfiles.Units.mscrlocalfiles.scrLocalFiles.CopyFiles.Checked));
                        mui.Units.mui.LocalFiles.Add(mscriptexec.Units.mscriptexec.BoolToStr(mscrlocalfiles.Units.mscrlocalfiles.scrLocalFiles.MoveFiles.Checked));
                    }
                }

                if (global::Elrevia.Delphi.Units.System.WStrCmp(Kind, "Web Media Block") == 0)
                {
                    mscrwebmediablock.Units.mscrwebmediablock.scrWebMediaBlock.BlockName.Text = "";
                    // DownURL is prefilled with a URL scheme prefix rather than left empty. If the
                    // user leaves it unchanged, that prefix is stored as the URL. The record is
                    // four strings: id, block name, URL, skip flag.
                    mscrwebmediablock.Units.mscrwebmediablock.scrWebMediaBlock.DownURL.Text = "http://";
                    mscrwebmediablock.Units.mscrwebmediablock.scrWebMediaBlock.Skip.Checked = false;

                    if (mscrwebmediablock.Units.mscrwebmediablock.scrWebMediaBlock.ShowModal() == global::Elrevia.Vcl.Units.Controls.mrOk)
                    {
                        id = mUtils.Units.mUtils.CreateGUID();
                        mui.Units.mui.MediaBlock.Add(id);
                        mui.Units.mui.MediaBlock.Add(mscrwebmediablock.Units.mscrwebmediablock.scrWebMediaBlock.BlockName.Text);
                        mui.Units.mui.MediaBlock.Add(mscrwebmediablock.Units.mscrwebmediablock.scrWebMediaBlock.DownURL.Text);
                        mui.Units.mui.MediaBlock.Add(mscriptexec.Units.mscriptexec.BoolToStr(mscrwebmediablock.Units.mscrwebmediablock.scrWebMediaBlock.Skip.Checked));
                    }
                }

                // Label and GoTo Label write to separate lists, eLabel and gLabel. Each record is
                // two strings: the id and the label text.
                if (global::Elrevia.Delphi.Units.System.WStrCmp(Kind, "Label") == 0)
                {
                    mscrlabel.Units.mscrlabel.scrLabel.eLabel.Text = "";

                    if (mscrlabel.Units.mscrlabel.scrLabel.ShowModal() == global::Elrevia.Vcl.Units.Controls.mrOk)
                    {
                        id = mUtils.Units.mUtils.CreateGUID();
                        mui.Units.mui.eLabel.Add(id);
                        mui.Units.mui.eLabel.Add(mscrlabel.Units.mscrlabel.scrLabel.eLabel.Text);
                    }
                }

                // GoTo Label stores the text of gLabelEx. The shown code does not check that a
                // matching Label exists.
                if (global::Elrevia.Delphi.Units.System.WStrCmp(Kind, "GoTo Label") == 0)
                {
                    mscrgotolabel.Units.mscrgotolabel.scrGoToLabel.gLabelEx.Text = "";

                    if (mscrgotolabel.Units.mscrgotolabel.scrGoToLabel.ShowModal() == global::Elrevia.Vcl.Units.Controls.mrOk)
                    {
                        id = mUtils.Units.mUtils.CreateGUID();
                        mui.Units.mui.gLabel.Add(id);
                        mui.Units.mui.gLabel.Add(mscrgotolabel.Units.mscrgotolabel.scrGoToLabel.gLabelEx.Text);
                    }
                }

                // Mathematics opens with empty operands and variable and the first Operation
                // entry. Its record is five strings: id, operand 1, operand 2, operation index,
                // variable. The operation index sits between the operands and the result variable.
                if (global::Elrevia.Delphi.Units.System.WStrCmp(Kind, "Mathematics") == 0)
                {
                    mscrmathematics.Units.mscrmathematics.scrMathematics.Operand1.Text = "";
                    mscrmathematics.Units.mscrmathematics.scrMathematics.Operand2.Text = "";
                    mscrmathematics.Units.mscrmathematics.scrMathematics.Operation.ItemIndex = 0;
                    mscrmathematics.Units.mscrmathematics.scrMathematics.Variable.Text = "";

                    if (mscrmathematics.Units.mscrmathematics.scrMathematics.ShowModal() == global::Elrevia.Vcl.Units.Controls.mrOk)
                    {
                        id = mUtils.Units.mUtils.CreateGUID();
                        mui.Units.mui.Maths.Add(id);
                        mui.Units.mui.Maths.Add(mscrmathematics.Units.mscrmathematics.scrMathematics.Operand1.Text);
                        mui.Units.mui.Maths.Add(mscrmathematics.Units.mscrmathematics.scrMathematics.Operand2.Text);
                        int ff = mscrmathematics.Units.mscrmathematics.scrMathematics.Operation.ItemIndex;
                        string f = global::System.Convert.ToString(ff);
                        mui.Units.mui.Maths.Add(f);
                        mui.Units.mui.Maths.Add(mscrmathematics.Units.mscrmathematics.scrMathematics.Variable.Text);
                    }
                }

                // Read from Text File has three text fields and no flags. Its record is four
                // strings: id, the Text field, value, variable.
                if (global::Elrevia.Delphi.Units.System.WStrCmp(Kind, "Read from Text File") == 0)
                {
                    mscrreadtext.Units.mscrreadtext.scrReadText.Text.Text = "";
                    mscrreadtext.Units.mscrreadtext.scrReadText.Value.Text = "";
                    mscrreadtext.Units.mscrreadtext.scrReadText.Variable.Text = "";
                    if (mscrreadtext.Units.mscrreadtext.scrReadText.ShowModal() == global::Elrevia.Vcl.Units.Controls.mrOk)
                    {
                        id = mUtils.Units.mUtils.CreateGUID();
                        mui.Units.mui.ReadText.Add(id);
                        mui.Units.mui.ReadText.Add(mscrreadtext.Units.mscrreadtext.scrReadText.Text.Text);
                        mui.Units.mui.ReadText.Add(mscrreadtext.Units.mscrreadtext.scrReadText.Value.Text);
                        mui.Units.mui.ReadText.Add(mscrreadtext.Units.mscrreadtext.scrReadText.Variable.Text);
                    }
                }

                // Write to Text File opens with EndFile ticked and StartFile unticked. Its record
                // is five strings: id, the Text field, value, start flag, end flag.
                if (global::Elrevia.Delphi.Units.System.WStrCmp(Kind, "Write to Text File") == 0)
                {
                    mscrwritetext.Units.mscrwritetext.scrWriteText.Text.Text = "";
                    mscrwritetext.Units.mscrwritetext.scrWriteText.Value.Text = "";
                    mscrwritetext.Units.mscrwritetext.scrWriteText.StartFile.Checked = false;
                    mscrwritetext.Units.mscrwritetext.scrWriteText.EndFile.Checked = true;

                    if (mscrwritetext.Units.mscrwritetext.scrWriteText.ShowModal() == global::Elrevia.Vcl.Units.Controls.mrOk)
                    {
                        id = mUtils.Units.mUtils.CreateGUID();
                        mui.Units.mui.WriteText.Add(id);
                        mui.Units.mui.WriteText.Add(mscrwritetext.Units.mscrwritetext.scrWriteText.Text.Text);
                        mui.Units.mui.WriteText.Add(mscrwritetext.Units.mscrwritetext.scrWriteText.Value.Text);
                        mui.Units.mui.WriteText.Add(mscriptexec.Units.mscriptexec.BoolToStr(mscrwritetext.Units.mscrwritetext.scrWriteText.StartFile.Checked));
                        mui.Units.mui.WriteText.Add(mscriptexec.Units.mscriptexec.BoolToStr(mscrwritetext.Units.mscrwritetext.scrWriteText.EndFile.Checked));
                    }
                }

                // Get INI File Settings puts the variable first. This differs from Edit INI File,
                // whose record begins with path and file name. Its record is five strings: id,
                // variable, file name, section, key.
                if (global::Elrevia.Delphi.Units.System.WStrCmp(Kind, "Get INI File Settings") == 0)
                {
                    mscrgetinifile.Units.mscrgetinifile.scrGetINI.Variable.Text = "";
                    mscrgetinifile.Units.mscrgetinifile.scrGetINI.FileName.Text = "";
                    mscrgetinifile.Units.mscrgetinifile.scrGetINI.Section.Text = "";
                    mscrgetinifile.Units.mscrgetinifile.scrGetINI.Key.Text = "";

                    if (mscrgetinifile.Units.mscrgetinifile.scrGetINI.ShowModal() == global::Elrevia.Vcl.Units.Controls.mrOk)
                    {
                        id = mUtils.Units.mUtils.CreateGUID();
                        mui.Units.mui.GetINI.Add(id);
                        mui.Units.mui.GetINI.Add(mscrgetinifile.Units.mscrgetinifile.scrGetINI.Variable.Text);
                        mui.Units.mui.GetINI.Add(mscrgetinifile.Units.mscrgetinifile.scrGetINI.FileName.Text);
                        mui.Units.mui.GetINI.Add(mscrgetinifile.Units.mscrgetinifile.scrGetINI.Section.Text);
                        mui.Units.mui.GetINI.Add(mscrgetinifile.Units.mscrgetinifile.scrGetINI.Key.Text);
                    }
                }

                // Install Service resets fifteen controls. ServiceType and ServiceStartup go to
                // index 0, ErrorHandling to index 1, ServiceInteracts is unticked, and all text is
                // cleared.
                if (global::Elrevia.Delphi.Units.System.WStrCmp(Kind, "Install Service") == 0)
                {
                    mscrinstallservice.Units.mscrinstallservice.scrService.ServiceFile.Text = "";
                    mscrinstallservice.Units.mscrinstallservice.scrService.TargetPath.Text = "";
                    mscrinstallservice.Units.mscrinstallservice.scrService.Languages.Text = "";
                    mscrinstallservice.Units.mscrinstallservice.scrService.ServiceName.Text = "";
                    mscrinstallservice.Units.mscrinstallservice.scrService.DisplayName.Text = "";
                    mscrinstallservice.Units.mscrinstallservice.scrService.ServiceDescription.Text = "";
                    mscrinstallservice.Units.mscrinstallservice.scrService.ServiceType.ItemIndex = 0;
                    mscrinstallservice.Units.mscrinstallservice.scrService.ServiceInteracts.Checked = false;
                    mscrinstallservice.Units.mscrinstallservice.scrService.LoadOrderGroup.Text = "";
                    mscrinstallservice.Units.mscrinstallservice.scrService.Dependencies.Text = "";
                    mscrinstallservice.Units.mscrinstallservice.scrService.ServiceStartup.ItemIndex = 0;
                    mscrinstallservice.Units.mscrinstallservice.scrService.ErrorHandling.ItemIndex = 1;
                    mscrinstallservice.Units.mscrinstallservice.scrService.AccountName.Text = "";
                    mscrinstallservice.Units.mscrinstallservice.scrService.AccountPassword.Text = "";
                    mscrinstallservice.Units.mscrinstallservice.scrService.Arguments.Text = "";

                    if (mscrinstallservice.Units.mscrinstallservice.scrService.ShowModal() == global::Elrevia.Vcl.Units.Controls.mrOk)
                    {
                        id = mUtils.Units.mUtils.CreateGUID();
                        mui.Units.mui.Service.Add(id);
                        mui.Units.mui.Service.Add(mscrinstallservice.Units.mscrinstallservice.scrService.ServiceFile.Text);
                        mui.Units.mui.Service.Add(mscrinstallservice.Units.mscrinstallservice.scrService.TargetPath.Text);
                        mui.Units.mui.Service.Add(mscrinstallservice.Units.mscrinstallservice.scrService.Languages.Text);
                        mui.Units.mui.Service.Add(mscrinstallservice.Units.mscrinstallservice.scrService.ServiceName.Text);
                        mui.Units.mui.Service.Add(mscrinstallservice.Units.mscrinstallservice.scrService.DisplayName.Text);
                        mui.Units.mui.Service.Add(mscrinstallservice.Units.mscrinstallservice.scrService.ServiceDescription.Text);
                        // The service record is sixteen strings. Counting the id as slot 1, the
                        // three list indexes are stored as text in slots 8 (type), 12 (startup)
                        // and 13 (error handling), and the interacts flag is in slot 9.
                        int s = mscrinstallservice.Units.mscrinstallservice.scrService.ServiceType.ItemIndex;
                        string s1 = global::System.Convert.ToString(s);
                        mui.Units.mui.Service.Add(s1);
                        mui.Units.mui.Service.Add(mscriptexec.Units.mscriptexec.BoolToStr(mscrinstallservice.Units.mscrinstallservice.scrService.ServiceInteracts.Checked));
                        mui.Units.mui.Service.Add(mscrinstallservice.Units.mscrinstallservice.scrService.LoadOrderGroup.Text);
                        mui.Units.mui.Service.Add(mscrinstallservice.Units.mscrinstallservice.scrService.Dependencies.Text);
                        int s2 = mscrinstallservice.Units.mscrinstallservice.scrService.ServiceStartup.ItemIndex;
                        string s3 = global::System.Convert.ToString(s2);
                        mui.Units.mui.Service.Add(s3);
                        int s4 = mscrinstallservice.Units.mscrinstallservice.scrService.ErrorHandling.ItemIndex;
                        string s5 = global::System.Convert.ToString(s4);
                        mui.Units.mui.Service.Add(s5);
                        mui.Units.mui.Service.Add(mscrinstallservice.Units.mscrinstallservice.scrService.AccountName.Text);
                        mui.Units.mui.Service.Add(mscrinstallservice.Units.mscrinstallservice.scrService.AccountPassword.Text);
                        mui.Units.mui.Service.Add(mscrinstallservice.Units.mscrinstallservice.scrService.Arguments.Text);
                    }
                }

                // Control Service presets OnInstall to index 0 and OnUninstall to index 2, with
                // WaitFor unticked. Its record is six strings: id, service name, arguments,
                // install index, uninstall index, wait flag.
                if (global::Elrevia.Delphi.Units.System.WStrCmp(Kind, "Control Service") == 0)
                {
                    mscrcontrolservice.Units.mscrcontrolservice.scrControlService.ServiceName.Text = "";
                    mscrcontrolservice.Units.mscrcontrolservice.scrControlService.Arguments.Text = "";
                    mscrcontrolservice.Units.mscrcontrolservice.scrControlService.OnInstall.ItemIndex = 0;
                    mscrcontrolservice.Units.mscrcontrolservice.scrControlService.OnUninstall.ItemIndex = 2;
                    mscrcontrolservice.Units.mscrcontrolservice.scrControlService.WaitFor.Checked = false;

                    if (mscrcontrolservice.Units.mscrcontrolservice.scrControlService.ShowModal() == global::Elrevia.Vcl.Units.Controls.mrOk)
                    {
                        id = mUtils.Units.mUtils.CreateGUID();
                        mui.Units.mui.Control.Add(id);
                        mui.Units.mui.Control.Add(mscrcontrolservice.Units.mscrcontrolservice.scrControlService.ServiceName.Text);
                        mui.Units.mui.Control.Add(mscrcontrolservice.Units.mscrcontrolservice.scrControlService.Arguments.Text);
                        int s = mscrcontrolservice.Units.mscrcontrolservice.scrControlService.OnInstall.ItemIndex;
                        string s1 = global::System.Convert.ToString(s);
                        mui.Units.mui.Control.Add(s1);
                        int s2 = mscrcontrolservice.Units.mscrcontrolservice.scrControlService.OnUninstall.ItemIndex;
                        string s3 = global::System.Convert.ToString(s2);
                        mui.Units.mui.Control.Add(s3);
                        mui.Units.mui.Control.Add(mscriptexec.Units.mscriptexec.BoolToStr(mscrcontrolservice.Units.mscrcontrolservice.scrControlService.WaitFor.Checked));
                    }
                }

                // Install ODBC Driver clears five text fields and the Attributes memo. Its record
                // is seven strings, ending with the attributes flattened into one slot by
                // GetMemoFlat.
                if (global::Elrevia.Delphi.Units.System.WStrCmp(Kind, "Install ODBC Driver") == 0)
                {
                    mscrinstallodbcdriver.Units.mscrinstallodbcdriver.scrInstallODBCDriver.Driver.Text = "";
                    mscrinstallodbcdriver.Units.mscrinstallodbcdriver.scrInstallODBCDriver.DLL.Text = "";
                    mscrinstallodbcdriver.Units.mscrinstallodbcdriver.scrInstallODBCDriver.Setup.Text = "";
                    mscrinstallodbcdriver.Units.mscrinstallodbcdriver.scrInstallODBCDriver.Target.Text = "";
                    mscrinstallodbcdriver.Units.mscrinstallodbcdriver.scrInstallODBCDriver.Languages.Text = "";
                    mscrinstallodbcdriver.Units.mscrinstallodbcdriver.scrInstallODBCDriver.Attributes.Lines.Clear();

                    if (mscrinstallodbcdriver.Units.mscrinstallodbcdriver.scrInstallODBCDriver.ShowModal() == global::Elrevia.Vcl.Units.Controls.mrOk)
                    {
                        id = mUtils.Units.mUtils.CreateGUID();
                        mui.Units.mui.Driver.Add(id);
                        mui.Units.mui.Driver.Add(mscrinstallodbcdriver.Units.mscrinstallodbcdriver.scrInstallODBCDriver.Driver.Text);
                        mui.Units.mui.Driver.Add(mscrinstallodbcdriver.Units.mscrinstallodbcdriver.scrInstallODBCDriver.DLL.Text);
                        mui.Units.mui.Driver.Add(mscrinstallodbcdriver.Units.mscrinstallodbcdriver.scrInstallODBCDriver.Setup.Text);
                        mui.Units.mui.Driver.Add(mscrinstallodbcdriver.Units.mscrinstallodbcdriver.scrInstallODBCDriver.Target.Text);
                        mui.Units.mui.Driver.Add(mscrinstallodbcdriver.Units.mscrinstallodbcdriver.scrInstallODBCDriver.Languages.Text);
                        mui.Units.mui.Driver.Add(GetMemoFlat(mscrinstallodbcdriver.Units.mscrinstallodbcdriver.scrInstallODBCDriver.Attributes));
                    }
                }

                // Create ODBC DSN opens with Machine ticked and the Attributes memo cleared. Its
                // record is five strings: id, data source, driver, machine flag, flattened
                // attributes.
                if (global::Elrevia.Delphi.Units.System.WStrCmp(Kind, "Create ODBC DSN") == 0)
                {
                    mscrdsn.Units.mscrdsn.scrDSN.DataSource.Text = "";
                    mscrdsn.Units.mscrdsn.scrDSN.Driver.Text = "";
                    mscrdsn.Units.mscrdsn.scrDSN.Machine.Checked = true;
                    mscrdsn.Units.mscrdsn.scrDSN.Attributes.Lines.Clear();

                    if (mscrdsn.Units.mscrdsn.scrDSN.ShowModal() == global::Elrevia.Vcl.Units.Controls.mrOk)
                    {
                        id = mUtils.Units.mUtils.CreateGUID();
                        mui.Units.mui.DSN.Add(id);
                        mui.Units.mui.DSN.Add(mscrdsn.Units.mscrdsn.scrDSN.DataSource.Text);
                        mui.Units.mui.DSN.Add(mscrdsn.Units.mscrdsn.scrDSN.Driver.Text);
                        mui.Units.mui.DSN.Add(mscriptexec.Units.mscriptexec.BoolToStr(mscrdsn.Units.mscrdsn.scrDSN.Machine.Checked));
                        mui.Units.mui.DSN.Add(GetMemoFlat(mscrdsn.Units.mscrdsn.scrDSN.Attributes));
                    }
                }

                // Delete Registry presets Root to index 2 and ticks delKey. Its record is five
                // strings: id, root index, key, value, delete-key flag.
                if (global::Elrevia.Delphi.Units.System.WStrCmp(Kind, "Delete Registry") == 0)
                {
                    mscrdeleteregistry.Units.mscrdeleteregistry.scrDeleteRegistry.Root.ItemIndex = 2;
                    mscrdeleteregistry.Units.mscrdeleteregistry.scrDeleteRegistry.Key.Text = "";
                    mscrdeleteregistry.Units.mscrdeleteregistry.scrDeleteRegistry.Value.Text = "";
                    mscrdeleteregistry.Units.mscrdeleteregistry.scrDeleteRegistry.delKey.Checked = true;

                    if (mscrdeleteregistry.Units.mscrdeleteregistry.scrDeleteRegistry.ShowModal() == global::Elrevia.Vcl.Units.Controls.mrOk)
                    {
                        id = mUtils.Units.mUtils.CreateGUID();
                        mui.Units.mui.DeleteReg.Add(id);
                        int s = mscrdeleteregistry.Units.mscrdeleteregistry.scrDeleteRegistry.Root.ItemIndex;
                        string s1 = global::System.Convert.ToString(s);
                        mui.Units.mui.DeleteReg.Add(s1);
                        mui.Units.mui.DeleteReg.Add(mscrdeleteregistry.Units.mscrdeleteregistry.scrDeleteRegistry.Key.Text);
                        mui.Units.mui.DeleteReg.Add(mscrdeleteregistry.Units.mscrdeleteregistry.scrDeleteRegistry.Value.Text);
                        mui.Units.mui.DeleteReg.Add(mscriptexec.Units.mscriptexec.BoolToStr(mscrdeleteregistry.Units.mscrdeleteregistry.scrDeleteRegistry.delKey.Checked));
                    }
                }

                // Is MSI Setup Installed stores the Guid text exactly as typed; the shown code
                // does not check its format. The record is three strings: id, guid, variable.
                if (global::Elrevia.Delphi.Units.System.WStrCmp(Kind, "Is MSI Setup Installed") == 0)
                {
                    mscrismsi.Units.mscrismsi.scrIsMSI.Guid.Text = "";
                    mscrismsi.Units.mscrismsi.scrIsMSI.Variable.Text = "";

                    if (mscrismsi.Units.mscrismsi.scrIsMSI.ShowModal() == global::Elrevia.Vcl.Units.Controls.mrOk)
                    {
                        id = mUtils.Units.mUtils.CreateGUID();
                        mui.Units.mui.IsMSI.Add(id);
                        mui.Units.mui.IsMSI.Add(mscrismsi.Units.mscrismsi.scrIsMSI.Guid.Text);
                        mui.Units.mui.IsMSI.Add(mscrismsi.Units.mscrismsi.scrIsMSI.Variable.Text);
                    }
                }

                // Terminate Program has two text fields. Its record is three strings: id, title,
                // class name.
                if (global::Elrevia.Delphi.Units.System.WStrCmp(Kind, "Terminate Program") == 0)
                {
                    mscrkillprogram.Units.mscrkillprogram.scrKillProgram.Title.Text = "";
                    mscrkillprogram.Units.mscrkillprogram.scrKillProgram.ClassName.Text = "";

                    if (mscrkillprogram.Units.mscrkillprogram.scrKillProgram.ShowModal() == global::Elrevia.Vcl.Units.Controls.mrOk)
                    {
                        id = mUtils.Units.mUtils.CreateGUID();
                        mui.Units.mui.Kill.Add(id);
                        mui.Units.mui.Kill.Add(mscrkillprogram.Units.mscrkillprogram.scrKillProgram.Title.Text);
                        mui.Units.mui.Kill.Add(mscrkillprogram.Units.mscrkillprogram.scrKillProgram.ClassName.Text);
                    }
                }

                // Extract Path opens with the first Operation entry. Its record is three strings:
                // id, variable, operation index as text.
                if (global::Elrevia.Delphi.Units.System.WStrCmp(Kind, "Extract Path") == 0)
                {
                    mscrextractpath.Units.mscrextractpath.scrExtractPath.Variable.Text = "";
                    mscrextractpath.Units.mscrextractpath.scrExtractPath.Operation.ItemIndex = 0;

                    if (mscrextractpath.Units.mscrextractpath.scrExtractPath.ShowModal() == global::Elrevia.Vcl.Units.Controls.mrOk)
                    {
                        id = mUtils.Units.mUtils.CreateGUID();
                        mui.Units.mui.ExtractPath.Add(id);
                        mui.Units.mui.ExtractPath.Add(mscrextractpath.Units.mscrextractpath.scrExtractPath.Variable.Text);
                        int s = mscrextractpath.Units.mscrextractpath.scrExtractPath.Operation.ItemIndex;
                        string s1 = global::System.Convert.ToString(s);
                        mui.Units.mui.ExtractPath.Add(s1);
                    }
                }
            }
            // An empty string means nothing was stored: a cancelled form, a plugin that returned
            // -1, a Kind that matched no branch, or an AddDialog chain that ended in a cancel. Any
            // other value is the GUID created above.
            return id;
        }
    }
}
