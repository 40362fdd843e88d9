/*
 * Opens the settings editor for one script step and, only when the user confirms, writes the
 * edited values back into that step's stored record. Each step kind keeps its records in its own
 * shared string list on Units.mui. In that list the step's Guid is one entry and the step's fields
 * follow it at fixed offsets (+1, +2, …). EditFunction finds the Guid and copies those fields into
 * the kind's modal dialog; after an mrOk result it copies the dialog values back to the same
 * offsets. Kinds placed after the command separator in the Actions list go to a plug-in DLL
 * instead. Several branches also fill the shared scrForceValue fields before the dialog opens.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Elrevia.Vcl;

namespace mui
{
  public partial class TUI : TForm
    {
    /// <summary>
    /// Returns true when the step's settings were accepted (dialog closed with mrOk, or the plug-in
    /// returned something other than -1), and false on cancel or when Kind matches none of the
    /// branches. Kind picks the branch and Guid picks the record. The method touches only the list
    /// that belongs to Kind and changes nothing on cancel, so the caller can use the result to
    /// decide whether the script has changed.
    /// </summary>
    public bool EditFunction(String Kind, String Guid)
      {
      // Stays false unless a branch accepts the edit; each accepting branch sets it to true before
      // writing its values back.
      bool d = false;

      //PlugIn function
      if (Actions.Items.IndexOf(Kind) > Actions.Items.IndexOf(Units.mui.CommandSeperator))
        {
        // Picks the DLL from PlugDLL at the position Kind holds in PlugAct, so those two lists
        // must stay parallel. The form's window handle goes in as an int. A plug-in record in
        // PlugIn is the Guid followed by one settings string at +1, which the plug-in receives.
        // scrForceValue is passed by ref and is not reset first, so whatever it last held goes
        // into the call and whatever the plug-in leaves there comes back out.
        int f = mextend.Units.mextend.Plug_DesignTime(mplugins.Units.mplugins.PlugDLL.Strings[mscriptexec.Units.mscriptexec.PlugAct.IndexOf(Kind)], (int) Handle, Units.mui.PlugIn.Strings[Units.mui.PlugIn.IndexOf(Guid)+1], ref mui.Units.mui.scrForceValue);

        // A result of -1 is treated as a cancel: the stored settings string is left as it was and
        // d stays false.
        if (f != -1)
          {
          d = true;
          // On acceptance the value the plug-in left in scrForceValue replaces the settings string
          // at +1, so the plug-in's by-ref output becomes the new stored configuration.
          Units.mui.PlugIn.Strings[Units.mui.PlugIn.IndexOf(Guid)+1] = mui.Units.mui.scrForceValue;
          }

        }
      else
        {
         //Comment
        if (Elrevia.Delphi.Units.System.WStrCmp(Kind, "Comment") == 0)
          {
          // Fills the dialog from the stored text first, so opening and confirming without changes
          // writes back the same text.
          mscrcomment.Units.mscrcomment.scrComment.Comment.Text = Units.mui.Comments.Strings[Units.mui.Comments.IndexOf(Guid)+1];
          // ShowModal blocks until the dialog closes; every branch below follows this same fill,
          // show, then store-on-mrOk order, which is why a cancel leaves the list untouched.
          if (mscrcomment.Units.mscrcomment.scrComment.ShowModal() == Elrevia.Vcl.Controls.Unit.mrOk)
            {
            d = true;
            Units.mui.Comments.Strings[Units.mui.Comments.IndexOf(Guid)+1] = mscrcomment.Units.mscrcomment.scrComment.Comment.Text;
            }
          }

        //Store Variable
        if (Elrevia.Delphi.Units.System.WStrCmp(Kind, "Set Variable") == 0)
          {
          // Copies the stored variable name into the shared scrForceValue before the dialog opens.
          // Nothing here clears or restores it, so it keeps this value after the method returns.
          mui.Units.mui.scrForceValue = Units.mui.SetVariable.Strings[Units.mui.SetVariable.IndexOf(Guid)+1];
          mscrsetvariable.Units.mscrsetvariable.scrSetVariable.Variable.Text = Units.mui.SetVariable.Strings[Units.mui.SetVariable.IndexOf(Guid)+1];
          mscrsetvariable.Units.mscrsetvariable.scrSetVariable.Value.Text = Units.mui.SetVariable.Strings[Units.mui.SetVariable.IndexOf(Guid)+2];
          if (mscrsetvariable.Units.mscrsetvariable.scrSetVariable.ShowModal() == Elrevia.Vcl.Controls.Unit.mrOk)
            {
            d = true;
            // Written back in the same +1, +2 order it was read, so the record layout is kept
            // unchanged.
            Units.mui.SetVariable.Strings[Units.mui.SetVariable.IndexOf(Guid)+1] = mscrsetvariable.Units.mscrsetvariable.scrSetVariable.Variable.Text;
            Units.mui.SetVariable.Strings[Units.mui.SetVariable.IndexOf(Guid)+2] = mscrsetvariable.Units.mscrsetvariable.scrSetVariable.Value.Text;
            }
          }

        //If
        if ((Elrevia.Delphi.Units.System.WStrCmp(Kind, "If") == 0) || (Elrevia.Delphi.Units.System.WStrCmp(Kind, "Else If") == 0) || (Elrevia.Delphi.Units.System.WStrCmp(Kind, "Compiler Variable If") == 0))
          {
          // Sets the dialog caption to Kind, the only thing that tells the three kinds apart while
          // the dialog is open.
          mscrif.Units.mscrif.scrIf.Caption = Kind;
          // xIf record: Guid, variable at +1, comparison index at +2, compare-with text at +3,
          // negation flag at +4; the variable name is also placed in scrForceValue.
          mui.Units.mui.scrForceValue = Units.mui.xIf.Strings[Units.mui.xIf.IndexOf(Guid)+1];
          mscrif.Units.mscrif.scrIf.Variable.Text = Units.mui.xIf.Strings[Units.mui.xIf.IndexOf(Guid)+1];
          // The comparison is stored as the decimal text of a list position, e.g. "2" selects the
          // third comparison. Int32.Parse throws FormatException if that entry is not a whole
          // number, so the record must have been written by this code or in the same format.
          mscrif.Units.mscrif.scrIf.Comparison.ItemIndex = Int32.Parse(Units.mui.xIf.Strings[Units.mui.xIf.IndexOf(Guid)+2]);
          mscrif.Units.mscrif.scrIf.CompareWith.Text = Units.mui.xIf.Strings[Units.mui.xIf.IndexOf(Guid)+3];
          // The negation flag is kept as text and converted with StrToBool here and BoolToStr on
          // save, so the two must stay inverse for the flag to survive repeated edits.
          mscrif.Units.mscrif.scrIf.notCheck.Checked = mscriptexec.Units.mscriptexec.StrToBool(Units.mui.xIf.Strings[Units.mui.xIf.IndexOf(Guid)+4]);
          if (mscrif.Units.mscrif.scrIf.ShowModal() == Elrevia.Vcl.Controls.Unit.mrOk)
            {
            d = true;
            Units.mui.xIf.Strings[Units.mui.xIf.IndexOf(Guid)+1] = mscrif.Units.mscrif.scrIf.Variable.Text;
            int               comparisonIndex = mscrif.Units.mscrif.scrIf.Comparison.ItemIndex;
            // Turns the selected position back into text, e.g. ItemIndex 2 becomes "2", the same
            // form Int32.Parse reads on the next edit. A position of -1 would be stored as "-1".
            String            comparisonText = Convert.ToString(comparisonIndex);
            Units.mui.xIf.Strings[Units.mui.xIf.IndexOf(Guid)+2] = comparisonText;
            Units.mui.xIf.Strings[Units.mui.xIf.IndexOf(Guid)+3] = mscrif.Units.mscrif.scrIf.CompareWith.Text;
            Units.mui.xIf.Strings[Units.mui.xIf.IndexOf(Guid)+4] = mscriptexec.Units.mscriptexec.BoolToStr(mscrif.Units.mscrif.scrIf.notCheck.Checked);
            }
          }

        //Message Box
        if (Elrevia.Delphi.Units.System.WStrCmp(Kind, "MessageBox") == 0)
          {
          mui.Units.mui.scrForceValue = Units.mui.xMessageBox.Strings[Units.mui.xMessageBox.IndexOf(Guid)+5];
          mscrmessagebox.Units.mscrmessagebox.scrMessageBox.Title.Text = Units.mui.xMessageBox.Strings[Units.mui.xMessageBox.IndexOf(Guid)+1];
          // The message goes through SetMemoFlat here and GetMemoFlat on save rather than a plain
          // Text assignment, so those two must round-trip for an unchanged message to be stored
          // back the same.
          SetMemoFlat(mscrmessagebox.Units.mscrmessagebox.scrMessageBox.Message, Units.mui.xMessageBox.Strings[Units.mui.xMessageBox.IndexOf(Guid)+2]);
          // The icon position is handed to the dialog's unit through its IconItemIndex variable
          // rather than set on a control here; on save the value is read from the Icon box's
          // ItemIndex.
          mscrmessagebox.Units.mscrmessagebox.IconItemIndex = Int32.Parse(Units.mui.xMessageBox.Strings[Units.mui.xMessageBox.IndexOf(Guid)+3]);
          // Buttons selection comes from +4 as a parsed number, same format as the icon at +3.
          mscrmessagebox.Units.mscrmessagebox.scrMessageBox.Buttons.ItemIndex = Int32.Parse(Units.mui.xMessageBox.Strings[Units.mui.xMessageBox.IndexOf(Guid) + 4]);
          mscrmessagebox.Units.mscrmessagebox.scrMessageBox.Variable.Text = Units.mui.xMessageBox.Strings[Units.mui.xMessageBox.IndexOf(Guid)+5];
          if (mscrmessagebox.Units.mscrmessagebox.scrMessageBox.ShowModal() == Elrevia.Vcl.Controls.Unit.mrOk)
            {
            d = true;
            Units.mui.xMessageBox.Strings[Units.mui.xMessageBox.IndexOf(Guid)+1] = mscrmessagebox.Units.mscrmessagebox.scrMessageBox.Title.Text;
            Units.mui.xMessageBox.Strings[Units.mui.xMessageBox.IndexOf(Guid)+2] = GetMemoFlat(mscrmessagebox.Units.mscrmessagebox.scrMessageBox.Message);
            int               iconIndex = mscrmessagebox.Units.mscrmessagebox.scrMessageBox.Icon.ItemIndex;
            String            iconText = Convert.ToString( iconIndex);
            // Icon position saved as decimal text at +3, e.g. ItemIndex 1 stored as "1".
            Units.mui.xMessageBox.Strings[Units.mui.xMessageBox.IndexOf(Guid)+3] = iconText;
            int               buttonsIndex = mscrmessagebox.Units.mscrmessagebox.scrMessageBox.Buttons.ItemIndex;
            String            buttonsText = Convert.ToString( buttonsIndex);
            Units.mui.xMessageBox.Strings[Units.mui.xMessageBox.IndexOf(Guid)+4] = buttonsText;
            Units.mui.xMessageBox.Strings[Units.mui.xMessageBox.IndexOf(Guid)+5] = mscrmessagebox.Units.mscrmessagebox.scrMessageBox.Variable.Text;
            }
          }

        //Display Dialog
        if (Elrevia.Delphi.Units.System.WStrCmp(Kind, "Display Dialog") == 0)
          {
          // Sets three shared values before the dialog opens: scrForceValue gets the dialog name
          // (+1), scrForceValueX the variable (+2), scrForceValueY the if-variable (+4). None of
          // them is reset afterward.
          mui.Units.mui.scrForceValue = Units.mui.DisplayDialog.Strings[Units.mui.DisplayDialog.IndexOf(Guid)+1];
          mui.Units.mui.scrForceValueX = Units.mui.DisplayDialog.Strings[Units.mui.DisplayDialog.IndexOf(Guid)+2];
          mui.Units.mui.scrForceValueY = Units.mui.DisplayDialog.Strings[Units.mui.DisplayDialog.IndexOf(Guid)+4];
          mscrdisplaydialog.Units.mscrdisplaydialog.scrDisplayDialog.Dialog.Text = Units.mui.DisplayDialog.Strings[Units.mui.DisplayDialog.IndexOf(Guid)+1];
          mscrdisplaydialog.Units.mscrdisplaydialog.scrDisplayDialog.Variable.Text = Units.mui.DisplayDialog.Strings[Units.mui.DisplayDialog.IndexOf(Guid)+2];
          mscrdisplaydialog.Units.mscrdisplaydialog.scrDisplayDialog.Modal.Checked = mscriptexec.Units.mscriptexec.StrToBool(Units.mui.DisplayDialog.Strings[Units.mui.DisplayDialog.IndexOf(Guid)+3]);
          mscrdisplaydialog.Units.mscrdisplaydialog.scrDisplayDialog.IfVariable.Text = Units.mui.DisplayDialog.Strings[Units.mui.DisplayDialog.IndexOf(Guid)+4];
          // vTrue and vFalse are loaded and saved as two separate flags, not one derived from the
          // other, so both offsets must exist in the record.
          mscrdisplaydialog.Units.mscrdisplaydialog.scrDisplayDialog.vTrue.Checked = mscriptexec.Units.mscriptexec.StrToBool(Units.mui.DisplayDialog.Strings[Units.mui.DisplayDialog.IndexOf(Guid)+5]);
          mscrdisplaydialog.Units.mscrdisplaydialog.scrDisplayDialog.vFalse.Checked = mscriptexec.Units.mscriptexec.StrToBool(Units.mui.DisplayDialog.Strings[Units.mui.DisplayDialog.IndexOf(Guid) + 6]);
          if (mscrdisplaydialog.Units.mscrdisplaydialog.scrDisplayDialog.ShowModal() == Elrevia.Vcl.Controls.Unit.mrOk)
            {
            d = true;
            // On OK all six fields are rewritten from the dialog, in offset order from +1 to +6.
            Units.mui.DisplayDialog.Strings[Units.mui.DisplayDialog.IndexOf(Guid)+1] = mscrdisplaydialog.Units.mscrdisplaydialog.scrDisplayDialog.Dialog.Text;
            Units.mui.DisplayDialog.Strings[Units.mui.DisplayDialog.IndexOf(Guid)+2] = mscrdisplaydialog.Units.mscrdisplaydialog.scrDisplayDialog.Variable.Text;
            Units.mui.DisplayDialog.Strings[Units.mui.DisplayDialog.IndexOf(Guid)+3] = mscriptexec.Units.mscriptexec.BoolToStr(mscrdisplaydialog.Units.mscrdisplaydialog.scrDisplayDialog.Modal.Checked);
            Units.mui.DisplayDialog.Strings[Units.mui.DisplayDialog.IndexOf(Guid)+4] = mscrdisplaydialog.Units.mscrdisplaydialog.scrDisplayDialog.IfVariable.Text;
            Units.mui.DisplayDialog.Strings[Units.mui.DisplayDialog.IndexOf(Guid)+5] = mscriptexec.Units.mscriptexec.BoolToStr(mscrdisplaydialog.Units.mscrdisplaydialog.scrDisplayDialog.vTrue.Checked);
            Units.mui.DisplayDialog.Strings[Units.mui.DisplayDialog.IndexOf(Guid)+6] = mscriptexec.Units.mscriptexec.BoolToStr(mscrdisplaydialog.Units.mscrdisplaydialog.scrDisplayDialog.vFalse.Checked);
            }
          }

        // Define Component record: Guid, component name at +1, selection flag at +2, description
        // at +3 as a memo. This kind sets no scrForceValue.
        if (Elrevia.Delphi.Units.System.WStrCmp(Kind, "Define Component") == 0)
          {
          mscrdefinecomponent.Units.mscrdefinecomponent.scrDefineComponent.ComponentName.Text = Units.mui.DefComponent.Strings[Units.mui.DefComponent.IndexOf(Guid)+1];
          mscrdefinecomponent.Units.mscrdefinecomponent.scrDefineComponent.Selection.Checked = mscriptexec.Units.mscriptexec.StrToBool(Units.mui.DefComponent.Strings[Units.mui.DefComponent.IndexOf(Guid)+2]);
          // The description is a memo and goes through SetMemoFlat, with GetMemoFlat on save, like
          // the message box text.
          SetMemoFlat(mscrdefinecomponent.Units.mscrdefinecomponent.scrDefineComponent.Description, Units.mui.DefComponent.Strings[Units.mui.DefComponent.IndexOf(Guid)+3]);
          if (mscrdefinecomponent.Units.mscrdefinecomponent.scrDefineComponent.ShowModal() == Elrevia.Vcl.Controls.Unit.mrOk)
            {
            d = true;
            Units.mui.DefComponent.Strings[Units.mui.DefComponent.IndexOf(Guid)+1] = mscrdefinecomponent.Units.mscrdefinecomponent.scrDefineComponent.ComponentName.Text;
            Units.mui.DefComponent.Strings[Units.mui.DefComponent.IndexOf(Guid)+2] = mscriptexec.Units.mscriptexec.BoolToStr(mscrdefinecomponent.Units.mscrdefinecomponent.scrDefineComponent.Selection.Checked);
            Units.mui.DefComponent.Strings[Units.mui.DefComponent.IndexOf(Guid)+3] = GetMemoFlat(mscrdefinecomponent.Units.mscrdefinecomponent.scrDefineComponent.Description);
            }
          }

        // Set Component State record: Guid, component name at +1, selection flag at +2; the
        // component name is also copied into scrForceValue.
        if (Elrevia.Delphi.Units.System.WStrCmp(Kind, "Set Component State") == 0)
          {
          mui.Units.mui.scrForceValue = Units.mui.SetComponent.Strings[Units.mui.SetComponent.IndexOf(Guid)+1];
          mscrsetcomponent.Units.mscrsetcomponent.scrSetComponent.ComponentName.Text = Units.mui.SetComponent.Strings[Units.mui.SetComponent.IndexOf(Guid)+1];
          mscrsetcomponent.Units.mscrsetcomponent.scrSetComponent.Selection.Checked = mscriptexec.Units.mscriptexec.StrToBool(Units.mui.SetComponent.Strings[Units.mui.SetComponent.IndexOf(Guid)+2]);
          if (mscrsetcomponent.Units.mscrsetcomponent.scrSetComponent.ShowModal() == Elrevia.Vcl.Controls.Unit.mrOk)
            {
            d = true;
            Units.mui.SetComponent.Strings[Units.mui.SetComponent.IndexOf(Guid)+1] = mscrsetcomponent.Units.mscrsetcomponent.scrSetComponent.ComponentName.Text;
            Units.mui.SetComponent.Strings[Units.mui.SetComponent.IndexOf(Guid)+2] = mscriptexec.Units.mscriptexec.BoolToStr(mscrsetcomponent.Units.mscrsetcomponent.scrSetComponent.Selection.Checked);
            }
          }

        // Get Component State record: Guid, component name at +1, state variable at +2.
        if (Elrevia.Delphi.Units.System.WStrCmp(Kind, "Get Component State") == 0)
          {
          // Here scrForceValue gets the state variable at +2 and scrForceValueX the component name
          // at +1, the reverse of their order in the record.
          mui.Units.mui.scrForceValue = Units.mui.GetComponent.Strings[Units.mui.GetComponent.IndexOf(Guid)+2];
          mui.Units.mui.scrForceValueX = Units.mui.GetComponent.Strings[Units.mui.GetComponent.IndexOf(Guid)+1];
          mscrgetcomponent.Units.mscrgetcomponent.scrGetComponent.ComponentName.Text = Units.mui.GetComponent.Strings[Units.mui.GetComponent.IndexOf(Guid)+1];
          mscrgetcomponent.Units.mscrgetcomponent.scrGetComponent.State.Text = Units.mui.GetComponent.Strings[Units.mui.GetComponent.IndexOf(Guid)+2];
          if (mscrgetcomponent.Units.mscrgetcomponent.scrGetComponent.ShowModal() == Elrevia.Vcl.Controls.Unit.mrOk)
            {
            d = true;
            Units.mui.GetComponent.Strings[Units.mui.GetComponent.IndexOf(Guid)+1] = mscrgetcomponent.Units.mscrgetcomponent.scrGetComponent.ComponentName.Text;
            Units.mui.GetComponent.Strings[Units.mui.GetComponent.IndexOf(Guid)+2] = mscrgetcomponent.Units.mscrgetcomponent.scrGetComponent.State.Text;
            }
          }

        // Create Folder record: Guid and the folder path at +1 only.
        if (Elrevia.Delphi.Units.System.WStrCmp(Kind, "Create Folder") == 0)
          {
          mscrcreatefolder.Units.mscrcreatefolder.scrCreateFolder.Folder.Text = Units.mui.CreateFolder.Strings[Units.mui.CreateFolder.IndexOf(Guid)+1];
          if (mscrcreatefolder.Units.mscrcreatefolder.scrCreateFolder.ShowModal() == Elrevia.Vcl.Controls.Unit.mrOk)
            {
            d = true;
            Units.mui.CreateFolder.Strings[Units.mui.CreateFolder.IndexOf(Guid)+1] = mscrcreatefolder.Units.mscrcreatefolder.scrCreateFolder.Folder.Text;
            }
          }

        // Apply Changes record: Guid, dialog at +1, variable at +2, install flag at +3, uninstall
        // flag at +4; scrForceValue gets the variable from +2.
        if (Elrevia.Delphi.Units.System.WStrCmp(Kind, "Apply Changes") == 0)
          {
          mui.Units.mui.scrForceValue = Units.mui.ApplyChanges.Strings[Units.mui.ApplyChanges.IndexOf(Guid)+2];
          mapplychanges.Units.mapplychanges.scrApplyChanges.Dialog.Text = Units.mui.ApplyChanges.Strings[Units.mui.ApplyChanges.IndexOf(Guid)+1];
          mapplychanges.Units.mapplychanges.scrApplyChanges.Variable.Text = Units.mui.ApplyChanges.Strings[Units.mui.ApplyChanges.IndexOf(Guid)+2];
          // Install and Uninstall are two independent flags, each stored in its own entry.
          mapplychanges.Units.mapplychanges.scrApplyChanges.Install.Checked = mscriptexec.Units.mscriptexec.StrToBool(Units.mui.ApplyChanges.Strings[Units.mui.ApplyChanges.IndexOf(Guid)+3]);
          mapplychanges.Units.mapplychanges.scrApplyChanges.Uninstall.Checked = mscriptexec.Units.mscriptexec.StrToBool(Units.mui.ApplyChanges.Strings[Units.mui.ApplyChanges.IndexOf(Guid)+4]);
          if (mapplychanges.Units.mapplychanges.scrApplyChanges.ShowModal() == Elrevia.Vcl.Controls.Unit.mrOk)
            {
            d = true;
            Units.mui.ApplyChanges.Strings[Units.mui.ApplyChanges.IndexOf(Guid)+1] = mapplychanges.Units.mapplychanges.scrApplyChanges.Dialog.Text;
            Units.mui.ApplyChanges.Strings[Units.mui.ApplyChanges.IndexOf(Guid)+2] = mapplychanges.Units.mapplychanges.scrApplyChanges.Variable.Text;
            Units.mui.ApplyChanges.Strings[Units.mui.ApplyChanges.IndexOf(Guid)+3] = mscriptexec.Units.mscriptexec.BoolToStr(mapplychanges.Units.mapplychanges.scrApplyChanges.Install.Checked);
            Units.mui.ApplyChanges.Strings[Units.mui.ApplyChanges.IndexOf(Guid)+4] = mscriptexec.Units.mscriptexec.BoolToStr(mapplychanges.Units.mapplychanges.scrApplyChanges.Uninstall.Checked);
            }
          }

        // Convert Path record: Guid, variable at +1, short-path flag at +2; the variable is copied
        // into scrForceValue.
        if (Elrevia.Delphi.Units.System.WStrCmp(Kind, "Convert Path") == 0)
          {
          mui.Units.mui.scrForceValue = Units.mui.ConvertPath.Strings[Units.mui.ConvertPath.IndexOf(Guid)+1];
          mscrconvertpath.Units.mscrconvertpath.scrConvertPath.Variable.Text = Units.mui.ConvertPath.Strings[Units.mui.ConvertPath.IndexOf(Guid)+1];
          mscrconvertpath.Units.mscrconvertpath.scrConvertPath.ShortPath.Checked = mscriptexec.Units.mscriptexec.StrToBool(Units.mui.ConvertPath.Strings[Units.mui.ConvertPath.IndexOf(Guid)+2]);
          // Only the short-path flag is stored, and LongPath is set as its opposite. A stored
          // "true" selects ShortPath and clears LongPath, and on save only ShortPath.Checked goes
          // back to +2.
          mscrconvertpath.Units.mscrconvertpath.scrConvertPath.LongPath.Checked = !(mscriptexec.Units.mscriptexec.StrToBool(Units.mui.ConvertPath.Strings[Units.mui.ConvertPath.IndexOf(Guid)+2]));
          if (mscrconvertpath.Units.mscrconvertpath.scrConvertPath.ShowModal() == Elrevia.Vcl.Controls.Unit.mrOk)
            {
            d = true;
            Units.mui.ConvertPath.Strings[Units.mui.ConvertPath.IndexOf(Guid)+1] = mscrconvertpath.Units.mscrconvertpath.scrConvertPath.Variable.Text;
            Units.mui.ConvertPath.Strings[Units.mui.ConvertPath.IndexOf(Guid)+2] = mscriptexec.Units.mscriptexec.BoolToStr(mscrconvertpath.Units.mscrconvertpath.scrConvertPath.ShortPath.Checked);
            }
          }

        // Get Folder Location record: Guid, variable at +1, folder list position at +2, all-users
        // flag at +3.
        if (Elrevia.Delphi.Units.System.WStrCmp(Kind, "Get Folder Location") == 0)
          {
          mui.Units.mui.scrForceValue = Units.mui.GetFolderLocation.Strings[Units.mui.GetFolderLocation.IndexOf(Guid)+1];
          mscrgetfolderlocation.Units.mscrgetfolderlocation.ScrGetFolderLocation.Variable.Text = Units.mui.GetFolderLocation.Strings[Units.mui.GetFolderLocation.IndexOf(Guid)+1];
          // The folder is stored as a list position, so the entries in the Folder box must keep
          // their order for old records to select the same folder.
          mscrgetfolderlocation.Units.mscrgetfolderlocation.ScrGetFolderLocation.Folder.ItemIndex = Int32.Parse(Units.mui.GetFolderLocation.Strings[Units.mui.GetFolderLocation.IndexOf(Guid)+2]);
          mscrgetfolderlocation.Units.mscrgetfolderlocation.ScrGetFolderLocation.AllUsers.Checked = mscriptexec.Units.mscriptexec.StrToBool(Units.mui.GetFolderLocation.Strings[Units.mui.GetFolderLocation.IndexOf(Guid)+3]);
          if (mscrgetfolderlocation.Units.mscrgetfolderlocation.ScrGetFolderLocation.ShowModal() == Elrevia.Vcl.Controls.Unit.mrOk)
            {
            d = true;
            Units.mui.GetFolderLocation.Strings[Units.mui.GetFolderLocation.IndexOf(Guid)+1] = mscrgetfolderlocation.Units.mscrgetfolderlocation.ScrGetFolderLocation.Variable.Text;
            // Position saved as text, e.g. the fifth folder (ItemIndex 4) becomes "4".
            int               folderIndex = mscrgetfolderlocation.Units.mscrgetfolderlocation.ScrGetFolderLocation.Folder.ItemIndex;
            String            folderText = Convert.ToString(folderIndex);
            Units.mui.GetFolderLocation.Strings[Units.mui.GetFolderLocation.IndexOf(Guid)+2] = folderText;
            Units.mui.GetFolderLocation.Strings[Units.mui.GetFolderLocation.IndexOf(Guid)+3] = mscriptexec.Units.mscriptexec.BoolToStr(mscrgetfolderlocation.Units.mscrgetfolderlocation.ScrGetFolderLocation.AllUsers.Checked);
            }
          }

        // Get System Settings record: Guid, variable at +1, capability list position at +2; the
        // variable is copied into scrForceValue.
        if (Elrevia.Delphi.Units.System.WStrCmp(Kind, "Get System Settings") == 0)
          {
          mui.Units.mui.scrForceValue = Units.mui.GetSystemSettings.Strings[Units.mui.GetSystemSettings.IndexOf(Guid)+1];
          mscrgetsystemsettings.Units.mscrgetsystemsettings.scrGetSystemSettings.Variable.Text = Units.mui.GetSystemSettings.Strings[Units.mui.GetSystemSettings.IndexOf(Guid)+1];
          // Parsed with Int32.Parse, which throws FormatException on an entry that is not a whole
          // number.
          mscrgetsystemsettings.Units.mscrgetsystemsettings.scrGetSystemSettings.Capability.ItemIndex = Int32.Parse(Units.mui.GetSystemSettings.Strings[Units.mui.GetSystemSettings.IndexOf(Guid)+2]);
          if (mscrgetsystemsettings.Units.mscrgetsystemsettings.scrGetSystemSettings.ShowModal() == Elrevia.Vcl.Controls.Unit.mrOk)
            {
            d = true;
            Units.mui.GetSystemSettings.Strings[Units.mui.GetSystemSettings.IndexOf(Guid)+1] = mscrgetsystemsettings.Units.mscrgetsystemsettings.scrGetSystemSettings.Variable.Text;
            int               capabilityIndex = mscrgetsystemsettings.Units.mscrgetsystemsettings.scrGetSystemSettings.Capability.ItemIndex;
            String            capabilityText = Convert.ToString(capabilityIndex);
            Units.mui.GetSystemSettings.Strings[Units.mui.GetSystemSettings.IndexOf(Guid)+2] = capabilityText;
            }
          }

        // Check File Version record: Guid, variable at +1, first file at +2, compare-with-file
        // flag at +3, second file at +4, version text at +5.
        if (Elrevia.Delphi.Units.System.WStrCmp(Kind, "Check File Version") == 0)
          {
          mui.Units.mui.scrForceValue = Units.mui.CheckVersion.Strings[Units.mui.CheckVersion.IndexOf(Guid)+1];
          mscrcheckfileversion.Units.mscrcheckfileversion.scrCheckFileVersion.Variable.Text = Units.mui.CheckVersion.Strings[Units.mui.CheckVersion.IndexOf(Guid)+1];
          mscrcheckfileversion.Units.mscrcheckfileversion.scrCheckFileVersion.File1.Text = Units.mui.CheckVersion.Strings[Units.mui.CheckVersion.IndexOf(Guid)+2];
          mscrcheckfileversion.Units.mscrcheckfileversion.scrCheckFileVersion.WithFile.Checked = mscriptexec.Units.mscriptexec.StrToBool(Units.mui.CheckVersion.Strings[Units.mui.CheckVersion.IndexOf(Guid)+3]);
          // WithVersion is derived as the opposite of the stored WithFile flag; only WithFile is
          // saved back to +3, so these two options act as a pair held in one entry.
          mscrcheckfileversion.Units.mscrcheckfileversion.scrCheckFileVersion.WithVersion.Checked = !(mscriptexec.Units.mscriptexec.StrToBool(Units.mui.CheckVersion.Strings[Units.mui.CheckVersion.IndexOf(Guid)+3]));
          mscrcheckfileversion.Units.mscrcheckfileversion.scrCheckFileVersion.File2.Text = Units.mui.CheckVersion.Strings[Units.mui.CheckVersion.IndexOf(Guid)+4];
          // The version text box is the control named Text, whose own Text property holds the
          // value.
          mscrcheckfileversion.Units.mscrcheckfileversion.scrCheckFileVersion.Text.Text = Units.mui.CheckVersion.Strings[Units.mui.CheckVersion.IndexOf(Guid)+5];
          if (mscrcheckfileversion.Units.mscrcheckfileversion.scrCheckFileVersion.ShowModal() == Elrevia.Vcl.Controls.Unit.mrOk)
            {
            d = true;
            Units.mui.CheckVersion.Strings[Units.mui.CheckVersion.IndexOf(Guid)+1] = mscrcheckfileversion.Units.mscrcheckfileversion.scrCheckFileVersion.Variable.Text;
            Units.mui.CheckVersion.Strings[Units.mui.CheckVersion.IndexOf(Guid)+2] = mscrcheckfileversion.Units.mscrcheckfileversion.scrCheckFileVersion.File1.Text;
            Units.mui.CheckVersion.Strings[Units.mui.CheckVersion.IndexOf(Guid)+3] = mscriptexec.Units.mscriptexec.BoolToStr(mscrcheckfileversion.Units.mscrcheckfileversion.scrCheckFileVersion.WithFile.Checked);
            Units.mui.CheckVersion.Strings[Units.mui.CheckVersion.IndexOf(Guid)+4] = mscrcheckfileversion.Units.mscrcheckfileversion.scrCheckFileVersion.File2.Text;
            Units.mui.CheckVersion.Strings[Units.mui.CheckVersion.IndexOf(Guid)+5] = mscrcheckfileversion.Units.mscrcheckfileversion.scrCheckFileVersion.Text.Text;
            }
          }

        // Edit INI File record: Guid, file path at +1, file name at +2, action position at +3,
        // section at +4, key at +5, value at +6. This kind sets no scrForceValue.
        if (Elrevia.Delphi.Units.System.WStrCmp(Kind, "Edit INI File") == 0)
          {
          mscreditinifile.Units.mscreditinifile.scrEditIniFile.FilePath.Text = Units.mui.EditIni.Strings[Units.mui.EditIni.IndexOf(Guid)+1];
          mscreditinifile.Units.mscreditinifile.scrEditIniFile.FileName.Text = Units.mui.EditIni.Strings[Units.mui.EditIni.IndexOf(Guid)+2];
          // The action is stored as a list position, e.g. "0" selects the first action in the
          // Action box.
          mscreditinifile.Units.mscreditinifile.scrEditIniFile.Action.ItemIndex = Int32.Parse(Units.mui.EditIni.Strings[Units.mui.EditIni.IndexOf(Guid)+3]);
          mscreditinifile.Units.mscreditinifile.scrEditIniFile.Section.Text = Units.mui.EditIni.Strings[Units.mui.EditIni.IndexOf(Guid)+4];
          mscreditinifile.Units.mscreditinifile.scrEditIniFile.Key.Text = Units.mui.EditIni.Strings[Units.mui.EditIni.IndexOf(Guid)+5];
          mscreditinifile.Units.mscreditinifile.scrEditIniFile.Value.Text = Units.mui.EditIni.Strings[Units.mui.EditIni.IndexOf(Guid)+6];
          if (mscreditinifile.Units.mscreditinifile.scrEditIniFile.ShowModal() == Elrevia.Vcl.Controls.Unit.mrOk)
            {
            d = true;
            Units.mui.EditIni.Strings[Units.mui.EditIni.IndexOf(Guid)+1] = mscreditinifile.Units.mscreditinifile.scrEditIniFile.FilePath.Text;
            Units.mui.EditIni.Strings[Units.mui.EditIni.IndexOf(Guid)+2] = mscreditinifile.Units.mscreditinifile.scrEditIniFile.FileName.Text;
            // Action position saved as text at +3 so the next edit can parse it back.
            int               actionIndex = mscreditinifile.Units.mscreditinifile.scrEditIniFile.Action.ItemIndex;
            String            actionText = Convert.ToString(actionIndex);
            Units.mui.EditIni.Strings[Units.mui.EditIni.IndexOf(Guid)+3] = actionText;
            Units.mui.EditIni.Strings[Units.mui.EditIni.IndexOf(Guid)+4] = mscreditinifile.Units.mscreditinifile.scrEditIniFile.Section.Text;
            Units.mui.EditIni.Strings[Units.mui.EditIni.IndexOf(Guid)+5] = mscreditinifile.Units.mscreditinifile.scrEditIniFile.Key.Text;
            Units.mui.EditIni.Strings[Units.mui.EditIni.IndexOf(Guid)+6] = mscreditinifile.Units.mscreditinifile.scrEditIniFile.Value.Text;
            }
          }

        // Install Files record: Guid, source at +1, recursive flag at +2, target at +3, then nine
        // flags at +4 through +12 (read-only, hidden, system, vital, checksum, self-register,
        // shared, permanent, overwrite). scrForceValue gets the target from +3.
        if (Elrevia.Delphi.Units.System.WStrCmp(Kind, "Install Files") == 0)
          {
          mui.Units.mui.scrForceValue = Units.mui.InstallFiles.Strings[Units.mui.InstallFiles.IndexOf(Guid)+3];
          mscrinstallfiles.Units.mscrinstallfiles.scrInstallFiles.Source.Text = Units.mui.InstallFiles.Strings[Units.mui.InstallFiles.IndexOf(Guid)+1];
          // Every boolean option uses StrToBool on load and BoolToStr on save, so one record
          // carries ten flags as text entries.
          mscrinstallfiles.Units.mscrinstallfiles.scrInstallFiles.Recursive.Checked = mscriptexec.Units.mscriptexec.StrToBool(Units.mui.InstallFiles.Strings[Units.mui.InstallFiles.IndexOf(Guid)+2]);
          mscrinstallfiles.Units.mscrinstallfiles.scrInstallFiles.Target.Text = Units.mui.InstallFiles.Strings[Units.mui.InstallFiles.IndexOf(Guid)+3];
          mscrinstallfiles.Units.mscrinstallfiles.scrInstallFiles.ReadOnly.Checked = mscriptexec.Units.mscriptexec.StrToBool(Units.mui.InstallFiles.Strings[Units.mui.InstallFiles.IndexOf(Guid)+4]);
          mscrinstallfiles.Units.mscrinstallfiles.scrInstallFiles.Hidden.Checked = mscriptexec.Units.mscriptexec.StrToBool(Units.mui.InstallFiles.Strings[Units.mui.InstallFiles.IndexOf(Guid)+5]);
          mscrinstallfiles.Units.mscrinstallfiles.scrInstallFiles.System.Checked = mscriptexec.Units.mscriptexec.StrToBool(Units.mui.InstallFiles.Strings[Units.mui.InstallFiles.IndexOf(Guid)+6]);
          mscrinstallfiles.Units.mscrinstallfiles.scrInstallFiles.Vital.Checked = mscriptexec.Units.mscriptexec.StrToBool(Units.mui.InstallFiles.Strings[Units.mui.InstallFiles.IndexOf(Guid)+7]);
          mscrinstallfiles.Units.mscrinstallfiles.scrInstallFiles.Checksum.Checked = mscriptexec.Units.mscriptexec.StrToBool(Units.mui.InstallFiles.Strings[Units.mui.InstallFiles.IndexOf(Guid)+8]);
          mscrinstallfiles.Units.mscrinstallfiles.scrInstallFiles.SelfReg.Checked = mscriptexec.Units.mscriptexec.StrToBool(Units.mui.InstallFiles.Strings[Units.mui.InstallFiles.IndexOf(Guid)+9]);
          mscrinstallfiles.Units.mscrinstallfiles.scrInstallFiles.Shared.Checked = mscriptexec.Units.mscriptexec.StrToBool(Units.mui.InstallFiles.Strings[Units.mui.InstallFiles.IndexOf(Guid)+10]);
          mscrinstallfiles.Units.mscrinstallfiles.scrInstallFiles.Permanent.Checked = mscriptexec.Units.mscriptexec.StrToBool(Units.mui.InstallFiles.Strings[Units.mui.InstallFiles.IndexOf(Guid)+11]);
          // Overwrite at +12 is the last field, so each Install Files record spans thirteen
          // entries counting the Guid.
          mscrinstallfiles.Units.mscrinstallfiles.scrInstallFiles.Overwrite.Checked = mscriptexec.Units.mscriptexec.StrToBool(Units.mui.InstallFiles.Strings[Units.mui.InstallFiles.IndexOf(Guid) + 12]);
          if (mscrinstallfiles.Units.mscrinstallfiles.scrInstallFiles.ShowModal() == Elrevia.Vcl.Controls.Unit.mrOk)
            {
            d = true;
            // On OK all twelve fields are rewritten in offset order, so adding a field means
            // adding it at the same offset in both the load and the save sections.
            Units.mui.InstallFiles.Strings[Units.mui.InstallFiles.IndexOf(Guid)+1] = mscrinstallfiles.Units.mscrinstallfiles.scrInstallFiles.Source.Text;
            Units.mui.InstallFiles.Strings[Units.mui.InstallFiles.IndexOf(Guid)+2] = mscriptexec.Units.mscriptexec.BoolToStr(mscrinstallfiles.Units.mscrinstallfiles.scrInstallFiles.Recursive.Checked);
            Units.mui.InstallFiles.Strings[Units.mui.InstallFiles.IndexOf(Guid)+3] = mscrinstallfiles.Units.mscrinstallfiles.scrInstallFiles.Target.Text;
            Units.mui.InstallFiles.Strings[Units.mui.InstallFiles.IndexOf(Guid)+4] = mscriptexec.Units.mscriptexec.BoolToStr(mscrinstallfiles.Units.mscrinstallfiles.scrInstallFiles.ReadOnly.Checked);
            Units.mui.InstallFiles.Strings[Units.mui.InstallFiles.IndexOf(Guid)+5] = mscriptexec.Units.mscriptexec.BoolToStr(mscrinstallfiles.Units.mscrinstallfiles.scrInstallFiles.Hidden.Checked);
            Units.mui.InstallFiles.Strings[Units.mui.InstallFiles.IndexOf(Guid)+6] = mscriptexec.Units.mscriptexec.BoolToStr(mscrinstallfiles.Units.mscrinstallfiles.scrInstallFiles.System.Checked);
            Units.mui.InstallFiles.Strings[Units.mui.InstallFiles.IndexOf(Guid)+7] = mscriptexec.Units.mscriptexec.BoolToStr(mscrinstallfiles.Units.mscrinstallfiles.scrInstallFiles.Vital.Checked);
            Units.mui.InstallFiles.Strings[Units.mui.InstallFiles.IndexOf(Guid)+8] = mscriptexec.Units.mscriptexec.BoolToStr(mscrinstallfiles.Units.mscrinstallfiles.scrInstallFiles.Checksum.Checked);
            Units.mui.InstallFiles.Strings[Units.mui.InstallFiles.IndexOf(Guid)+9] = mscriptexec.Units.mscriptexec.BoolToStr(mscrinstallfiles.Units.mscrinstallfiles.scrInstallFiles.SelfReg.Checked);
            Units.mui.InstallFiles.Strings[Units.mui.InstallFiles.IndexOf(Guid)+10] = mscriptexec.Units.mscriptexec.BoolToStr(mscrinstallfiles.Units.mscrinstallfiles.scrInstallFiles.Shared.Checked);
            Units.mui.InstallFiles.Strings[Units.mui.InstallFiles.IndexOf(Guid)+11] = mscriptexec.Units.mscriptexec.BoolToStr(mscrinstallfiles.Units.mscrinstallfiles.scrInstallFiles.Permanent.Checked);
            Units.mui.InstallFiles.Strings[Units.mui.InstallFiles.IndexOf(Guid)+12] = mscriptexec.Units.mscriptexec.BoolToStr(mscrinstallfiles.Units.mscrinstallfiles.scrInstallFiles.Overwrite.Checked);
            }
          }

        // Does File/Folder Exist record: Guid, variable at +1, path at +2, check-file flag at +3;
        // the variable is copied into scrForceValue.
        if (Elrevia.Delphi.Units.System.WStrCmp(Kind, "Does File/Folder Exist") == 0)
          {
          mui.Units.mui.scrForceValue = Units.mui.DoesExist.Strings[Units.mui.DoesExist.IndexOf(Guid)+1];
          mscrfilefolderexist.Units.mscrfilefolderexist.scrFileFolderExist.Variable.Text = Units.mui.DoesExist.Strings[Units.mui.DoesExist.IndexOf(Guid)+1];
          mscrfilefolderexist.Units.mscrfilefolderexist.scrFileFolderExist.Path.Text = Units.mui.DoesExist.Strings[Units.mui.DoesExist.IndexOf(Guid)+2];
          mscrfilefolderexist.Units.mscrfilefolderexist.scrFileFolderExist.CheckFile.Checked = mscriptexec.Units.mscriptexec.StrToBool(Units.mui.DoesExist.Strings[Units.mui.DoesExist.IndexOf(Guid)+3]);
          // CheckFolder is the opposite of the stored CheckFile flag; only CheckFile is saved,
          // e.g. a stored "false" selects CheckFolder.
          mscrfilefolderexist.Units.mscrfilefolderexist.scrFileFolderExist.CheckFolder.Checked = !(mscriptexec.Units.mscriptexec.StrToBool(Units.mui.DoesExist.Strings[Units.mui.DoesExist.IndexOf(Guid)+3]));
          if (mscrfilefolderexist.Units.mscrfilefolderexist.scrFileFolderExist.ShowModal() == Elrevia.Vcl.Controls.Unit.mrOk)
            {
            d = true;
            Units.mui.DoesExist.Strings[Units.mui.DoesExist.IndexOf(Guid)+1] = mscrfilefolderexist.Units.mscrfilefolderexist.scrFileFolderExist.Variable.Text;
            Units.mui.DoesExist.Strings[Units.mui.DoesExist.IndexOf(Guid)+2] = mscrfilefolderexist.Units.mscrfilefolderexist.scrFileFolderExist.Path.Text;
            Units.mui.DoesExist.Strings[Units.mui.DoesExist.IndexOf(Guid)+3] = mscriptexec.Units.mscriptexec.BoolToStr(mscrfilefolderexist.Units.mscrfilefolderexist.scrFileFolderExist.CheckFile.Checked);
            }
          }

        // Run Program record: Guid, program at +1, hide-window flag at +2, command line at +3,
        // wait flag at +4, result variable at +5; scrForceValue gets the variable from +5.
        if (Elrevia.Delphi.Units.System.WStrCmp(Kind, "Run Program") == 0)
          {
          mui.Units.mui.scrForceValue = Units.mui.RunProgram.Strings[Units.mui.RunProgram.IndexOf(Guid)+5];
          mscrrunprogram.Units.mscrrunprogram.scrRunProgram.RunProgram.Text = Units.mui.RunProgram.Strings[Units.mui.RunProgram.IndexOf(Guid)+1];
          mscrrunprogram.Units.mscrrunprogram.scrRunProgram.HideWindow.Checked = mscriptexec.Units.mscriptexec.StrToBool(Units.mui.RunProgram.Strings[Units.mui.RunProgram.IndexOf(Guid)+2]);
          mscrrunprogram.Units.mscrrunprogram.scrRunProgram.CommandLine.Text = Units.mui.RunProgram.Strings[Units.mui.RunProgram.IndexOf(Guid)+3];
          mscrrunprogram.Units.mscrrunprogram.scrRunProgram.WaitFor.Checked = mscriptexec.Units.mscriptexec.StrToBool(Units.mui.RunProgram.Strings[Units.mui.RunProgram.IndexOf(Guid)+4]);
          mscrrunprogram.Units.mscrrunprogram.scrRunProgram.Variable.Text = Units.mui.RunProgram.Strings[Units.mui.RunProgram.IndexOf(Guid)+5];
          if (mscrrunprogram.Units.mscrrunprogram.scrRunProgram.ShowModal() == Elrevia.Vcl.Controls.Unit.mrOk)
            {
            d = true;
            Units.mui.RunProgram.Strings[Units.mui.RunProgram.IndexOf(Guid)+1] = mscrrunprogram.Units.mscrrunprogram.scrRunProgram.RunProgram.Text;
            // HideWindow and WaitFor are stored as separate flags at +2 and +4, between the text
            // fields.
            Units.mui.RunProgram.Strings[Units.mui.RunProgram.IndexOf(Guid) + 2] = mscriptexec.Units.mscriptexec.BoolToStr(mscrrunprogram.Units.mscrrunprogram.scrRunProgram.HideWindow.Checked);
            Units.mui.RunProgram.Strings[Units.mui.RunProgram.IndexOf(Guid)+3] = mscrrunprogram.Units.mscrrunprogram.scrRunProgram.CommandLine.Text;
            Units.mui.RunProgram.Strings[Units.mui.RunProgram.IndexOf(Guid)+4] = mscriptexec.Units.mscriptexec.BoolToStr(mscrrunprogram.Units.mscrrunprogram.scrRunProgram.WaitFor.Checked);
            Units.mui.RunProgram.Strings[Units.mui.RunProgram.IndexOf(Guid)+5] = mscrrunprogram.Units.mscrrunprogram.scrRunProgram.Variable.Text;
            }
          }

        // Create Shortcut record: Guid, target at +1, source at +2, location at +3, description at
        // +4, parameters at +5, startup folder at +6, icon path at +7, icon index at +8,
        // window-size position at +9; scrForceValue gets the location from +3.
        if (Elrevia.Delphi.Units.System.WStrCmp(Kind, "Create Shortcut") == 0)
          {
          mui.Units.mui.scrForceValue = Units.mui.Short.Strings[Units.mui.Short.IndexOf(Guid)+3];
          mscrcreateshortcut.Units.mscrcreateshortcut.scrCreateShortcut.Target.Text = Units.mui.Short.Strings[Units.mui.Short.IndexOf(Guid)+1];
          mscrcreateshortcut.Units.mscrcreateshortcut.scrCreateShortcut.Source.Text = Units.mui.Short.Strings[Units.mui.Short.IndexOf(Guid)+2];
          mscrcreateshortcut.Units.mscrcreateshortcut.scrCreateShortcut.Location.Text = Units.mui.Short.Strings[Units.mui.Short.IndexOf(Guid)+3];
          mscrcreateshortcut.Units.mscrcreateshortcut.scrCreateShortcut.Description.Text = Units.mui.Short.Strings[Units.mui.Short.IndexOf(Guid)+4];
          mscrcreateshortcut.Units.mscrcreateshortcut.scrCreateShortcut.Params.Text = Units.mui.Short.Strings[Units.mui.Short.IndexOf(Guid)+5];
          mscrcreateshortcut.Units.mscrcreateshortcut.scrCreateShortcut.Startup.Text = Units.mui.Short.Strings[Units.mui.Short.IndexOf(Guid)+6];
          mscrcreateshortcut.Units.mscrcreateshortcut.scrCreateShortcut.IconPath.Text = Units.mui.Short.Strings[Units.mui.Short.IndexOf(Guid)+7];
          // The icon index is kept as plain text in a text box and is not parsed, unlike the
          // window size below, so any string the user types is stored as is.
          mscrcreateshortcut.Units.mscrcreateshortcut.scrCreateShortcut.IconIndex.Text = Units.mui.Short.Strings[Units.mui.Short.IndexOf(Guid)+8];
          // Window size is a list position parsed from +9 and throws FormatException if that entry
          // is not a whole number.
          mscrcreateshortcut.Units.mscrcreateshortcut.scrCreateShortcut.WindowSize.ItemIndex = Int32.Parse(Units.mui.Short.Strings[Units.mui.Short.IndexOf(Guid)+9]);
          if (mscrcreateshortcut.Units.mscrcreateshortcut.scrCreateShortcut.ShowModal() == Elrevia.Vcl.Controls.Unit.mrOk)
            {
            d = true;
            Units.mui.Short.Strings[Units.mui.Short.IndexOf(Guid)+1] = mscrcreateshortcut.Units.mscrcreateshortcut.scrCreateShortcut.Target.Text;
            Units.mui.Short.Strings[Units.mui.Short.IndexOf(Guid)+2] = mscrcreateshortcut.Units.mscrcreateshortcut.scrCreateShortcut.Source.Text;
            Units.mui.Short.Strings[Units.mui.Short.IndexOf(Guid)+3] = mscrcreateshortcut.Units.mscrcreateshortcut.scrCreateShortcut.Location.Text;
            Units.mui.Short.Strings[Units.mui.Short.IndexOf(Guid)+4] = mscrcreateshortcut.Units.mscrcreateshortcut.scrCreateShortcut.Description.Text;
            Units.mui.Short.Strings[Units.mui.Short.IndexOf(Guid)+5] = mscrcreateshortcut.Units.mscrcreateshortcut.scrCreateShortcut.Params.Text;
            Units.mui.Short.Strings[Units.mui.Short.IndexOf(Guid)+6] = mscrcreateshortcut.Units.mscrcreateshortcut.scrCreateShortcut.Startup.Text;
            Units.mui.Short.Strings[Units.mui.Short.IndexOf(Guid)+7] = mscrcreateshortcut.Units.mscrcreateshortcut.scrCreateShortcut.IconPath.Text;
            Units.mui.Short.Strings[Units.mui.Short.IndexOf(Guid)+8] = mscrcreateshortcut.Units.mscrcreateshortcut.scrCreateShortcut.IconIndex.Text;
            // Window-size position saved as text, e.g. ItemIndex 2 becomes "2" at +9.
            int               windowSizeIndex = mscrcreateshortcut.Units.mscrcreateshortcut.scrCreateShortcut.WindowSize.ItemIndex;
            String            windowSizeText = Convert.ToString(windowSizeIndex);
            Units.mui.Short.Strings[Units.mui.Short.IndexOf(Guid)+9] = windowSizeText;
            }
          }

        // Read Registry record: Guid, variable at +1, root position at +2, key at +3, value name
        // at +4; the variable is copied into scrForceValue.
        if (Elrevia.Delphi.Units.System.WStrCmp(Kind, "Read Registry") == 0)
          {
          mui.Units.mui.scrForceValue = Units.mui.ReadReg.Strings[Units.mui.ReadReg.IndexOf(Guid)+1];
          mscrreadregistry.Units.mscrreadregistry.scrReadRegistry.Variable.Text = Units.mui.ReadReg.Strings[Units.mui.ReadReg.IndexOf(Guid)+1];
          // The root hive is stored as a position in the Root box, so that box's item order
          // defines what each stored number means.
          mscrreadregistry.Units.mscrreadregistry.scrReadRegistry.Root.ItemIndex = Int32.Parse(Units.mui.ReadReg.Strings[Units.mui.ReadReg.IndexOf(Guid)+2]);
          mscrreadregistry.Units.mscrreadregistry.scrReadRegistry.Key.Text = Units.mui.ReadReg.Strings[Units.mui.ReadReg.IndexOf(Guid)+3];
          mscrreadregistry.Units.mscrreadregistry.scrReadRegistry.Value.Text = Units.mui.ReadReg.Strings[Units.mui.ReadReg.IndexOf(Guid)+4];
          if (mscrreadregistry.Units.mscrreadregistry.scrReadRegistry.ShowModal() == Elrevia.Vcl.Controls.Unit.mrOk)
            {
            d = true;
            Units.mui.ReadReg.Strings[Units.mui.ReadReg.IndexOf(Guid)+1] = mscrreadregistry.Units.mscrreadregistry.scrReadRegistry.Variable.Text;
            int               rootIndex = mscrreadregistry.Units.mscrreadregistry.scrReadRegistry.Root.ItemIndex;
            String            rootText = Convert.ToString(rootIndex);
            Units.mui.ReadReg.Strings[Units.mui.ReadReg.IndexOf(Guid)+2] = rootText;
            Units.mui.ReadReg.Strings[Units.mui.ReadReg.IndexOf(Guid)+3] = mscrreadregistry.Units.mscrreadregistry.scrReadRegistry.Key.Text;
            Units.mui.ReadReg.Strings[Units.mui.ReadReg.IndexOf(Guid)+4] = mscrreadregistry.Units.mscrreadregistry.scrReadRegistry.Value.Text;
            }
          }

        // Write Registry record: Guid, operation position at +1, root position at +2, key at +3,
        // value name at +4, data at +5, as-string flag at +6, as-integer flag at +7. This kind
        // sets no scrForceValue.
        if (Elrevia.Delphi.Units.System.WStrCmp(Kind, "Write Registry") == 0)
          {
          mscrwriteregistry.Units.mscrwriteregistry.scrWriteRegistry.Operation.ItemIndex = Int32.Parse(Units.mui.WriteReg.Strings[Units.mui.WriteReg.IndexOf(Guid)+1]);
          mscrwriteregistry.Units.mscrwriteregistry.scrWriteRegistry.Root.ItemIndex = Int32.Parse(Units.mui.WriteReg.Strings[Units.mui.WriteReg.IndexOf(Guid)+2]);
          mscrwriteregistry.Units.mscrwriteregistry.scrWriteRegistry.Key.Text = Units.mui.WriteReg.Strings[Units.mui.WriteReg.IndexOf(Guid)+3];
          mscrwriteregistry.Units.mscrwriteregistry.scrWriteRegistry.Value.Text = Units.mui.WriteReg.Strings[Units.mui.WriteReg.IndexOf(Guid)+4];
          mscrwriteregistry.Units.mscrwriteregistry.scrWriteRegistry.Data.Text = Units.mui.WriteReg.Strings[Units.mui.WriteReg.IndexOf(Guid)+5];
          mscrwriteregistry.Units.mscrwriteregistry.scrWriteRegistry.asString.Checked = mscriptexec.Units.mscriptexec.StrToBool(Units.mui.WriteReg.Strings[Units.mui.WriteReg.IndexOf(Guid)+6]);
          // asString and asInteger are loaded and saved as two separate flags; neither is derived
          // from the other here.
          mscrwriteregistry.Units.mscrwriteregistry.scrWriteRegistry.asInteger.Checked = mscriptexec.Units.mscriptexec.StrToBool(Units.mui.WriteReg.Strings[Units.mui.WriteReg.IndexOf(Guid)+7]);
          if (mscrwriteregistry.Units.mscrwriteregistry.scrWriteRegistry.ShowModal() == Elrevia.Vcl.Controls.Unit.mrOk)
            {
            d = true;
            // Both list positions (operation and root) are saved as decimal text, e.g. operation 1
            // and root 2 become "1" and "2".
            int               operationIndex = mscrwriteregistry.Units.mscrwriteregistry.scrWriteRegistry.Operation.ItemIndex;
            String            operationText = Convert.ToString(operationIndex);
            Units.mui.WriteReg.Strings[Units.mui.WriteReg.IndexOf(Guid)+1] = operationText;
            int               rootIndex = mscrwriteregistry.Units.mscrwriteregistry.scrWriteRegistry.Root.ItemIndex;
            String            rootText = Convert.ToString(rootIndex);
            Units.mui.WriteReg.Strings[Units.mui.WriteReg.IndexOf(Guid)+2] = rootText;
            Units.mui.WriteReg.Strings[Units.mui.WriteReg.IndexOf(Guid)+3] = mscrwriteregistry.Units.mscrwriteregistry.scrWriteRegistry.Key.Text;
            Units.mui.WriteReg.Strings[Units.mui.WriteReg.IndexOf(Guid)+4] = mscrwriteregistry.Units.mscrwriteregistry.scrWriteRegistry.Value.Text;
            Units.mui.WriteReg.Strings[Units.mui.WriteReg.IndexOf(Guid)+5] = mscrwriteregistry.Units.mscrwriteregistry.scrWriteRegistry.Data.Text;
            Units.mui.WriteReg.Strings[Units.mui.WriteReg.IndexOf(Guid)+6] = mscriptexec.Units.mscriptexec.BoolToStr(mscrwriteregistry.Units.mscrwriteregistry.scrWriteRegistry.asString.Checked);
            Units.mui.WriteReg.Strings[Units.mui.WriteReg.IndexOf(Guid)+7] = mscriptexec.Units.mscriptexec.BoolToStr(mscrwriteregistry.Units.mscrwriteregistry.scrWriteRegistry.asInteger.Checked);
            }
          }

        // Delete Files record: Guid, folder at +1, file mask or list at +2, on-install flag at +3,
        // on-uninstall flag at +4.
        if (Elrevia.Delphi.Units.System.WStrCmp(Kind, "Delete Files") == 0)
          {
          mscrdeletefiles.Units.mscrdeletefiles.scrDeleteFiles.Folder.Text = Units.mui.DeleteFiles.Strings[Units.mui.DeleteFiles.IndexOf(Guid)+1];
          mscrdeletefiles.Units.mscrdeletefiles.scrDeleteFiles.Files.Text = Units.mui.DeleteFiles.Strings[Units.mui.DeleteFiles.IndexOf(Guid)+2];
          // Installing and Uninstalling are independent flags, so a record can have both, either
          // or neither set.
          mscrdeletefiles.Units.mscrdeletefiles.scrDeleteFiles.Installing.Checked = mscriptexec.Units.mscriptexec.StrToBool(Units.mui.DeleteFiles.Strings[Units.mui.DeleteFiles.IndexOf(Guid)+3]);
          mscrdeletefiles.Units.mscrdeletefiles.scrDeleteFiles.Uninstalling.Checked = mscriptexec.Units.mscriptexec.StrToBool(Units.mui.DeleteFiles.Strings[Units.mui.DeleteFiles.IndexOf(Guid) + 4]);
          if (mscrdeletefiles.Units.mscrdeletefiles.scrDeleteFiles.ShowModal() == Elrevia.Vcl.Controls.Unit.mrOk)
            {
            d = true;
            Units.mui.DeleteFiles.Strings[Units.mui.DeleteFiles.IndexOf(Guid)+1] = mscrdeletefiles.Units.mscrdeletefiles.scrDeleteFiles.Folder.Text;
            Units.mui.DeleteFiles.Strings[Units.mui.DeleteFiles.IndexOf(Guid)+2] = mscrdeletefiles.Units.mscrdeletefiles.scrDeleteFiles.Files.Text;
            Units.mui.DeleteFiles.Strings[Units.mui.DeleteFiles.IndexOf(Guid)+3] = mscriptexec.Units.mscriptexec.BoolToStr(mscrdeletefiles.Units.mscrdeletefiles.scrDeleteFiles.Installing.Checked);
            Units.mui.DeleteFiles.Strings[Units.mui.DeleteFiles.IndexOf(Guid)+4] = mscriptexec.Units.mscriptexec.BoolToStr(mscrdeletefiles.Units.mscrdeletefiles.scrDeleteFiles.Uninstalling.Checked);
            }
          }

        // Copy/Move Local Files record: Guid, source folder at +1, source files at +2, target
        // folder at +3, target files at +4, copy flag at +5, move flag at +6.
        if (Elrevia.Delphi.Units.System.WStrCmp(Kind, "Copy/Move Local Files")==0)
          {
          mscrlocalfiles.Units.mscrlocalfiles.scrLocalFiles.SourceFolder.Text = Units.mui.LocalFiles.Strings[Units.mui.LocalFiles.IndexOf(Guid)+1];
          mscrlocalfiles.Units.mscrlocalfiles.scrLocalFiles.SourceFiles.Text = Units.mui.LocalFiles.Strings[Units.mui.LocalFiles.IndexOf(Guid)+2];
          mscrlocalfiles.Units.mscrlocalfiles.scrLocalFiles.TargetFolder.Text = Units.mui.LocalFiles.Strings[Units.mui.LocalFiles.IndexOf(Guid)+3];
          mscrlocalfiles.Units.mscrlocalfiles.scrLocalFiles.TargetFiles.Text = Units.mui.LocalFiles.Strings[Units.mui.LocalFiles.IndexOf(Guid)+4];
          mscrlocalfiles.Units.mscrlocalfiles.scrLocalFiles.CopyFiles.Checked = mscriptexec.Units.mscriptexec.StrToBool(Units.mui.LocalFiles.Strings[Units.mui.LocalFiles.IndexOf(Guid)+5]);
          // CopyFiles and MoveFiles are each stored in their own entry rather than one being
          // derived from the other.
          mscrlocalfiles.Units.mscrlocalfiles.scrLocalFiles.MoveFiles.Checked = mscriptexec.Units.mscriptexec.StrToBool(Units.mui.LocalFiles.Strings[Units.mui.LocalFiles.IndexOf(Guid)+6]);
          if (mscrlocalfiles.Units.mscrlocalfiles.scrLocalFiles.ShowModal() == Elrevia.Vcl.Controls.Unit.mrOk)
            {
            d = true;
            Units.mui.LocalFiles.Strings[Units.mui.LocalFiles.IndexOf(Guid) + 1] = mscrlocalfiles.Units.mscrlocalfiles.scrLocalFiles.SourceFolder.Text;
            Units.mui.LocalFiles.Strings[Units.mui.LocalFiles.IndexOf(Guid)+2] = mscrlocalfiles.Units.mscrlocalfiles.scrLocalFiles.SourceFiles.Text;
            Units.mui.LocalFiles.Strings[Units.mui.LocalFiles.IndexOf(Guid)+3] = mscrlocalfiles.Units.mscrlocalfiles.scrLocalFiles.TargetFolder.Text;
            Units.mui.LocalFiles.Strings[Units.mui.LocalFiles.IndexOf(Guid)+4] = mscrlocalfiles.Units.mscrlocalfiles.scrLocalFiles.TargetFiles.Text;
            Units.mui.LocalFiles.Strings[Units.mui.LocalFiles.IndexOf(Guid)+5] = mscriptexec.Units.mscriptexec.BoolToStr(mscrlocalfiles.Units.mscrlocalfiles.scrLocalFiles.CopyFiles.Checked);
            Units.mui.LocalFiles.Strings[Units.mui.LocalFiles.IndexOf(Guid)+6] = mscriptexec.Units.mscriptexec.BoolToStr(mscrlocalfiles.Units.mscrlocalfiles.scrLocalFiles.MoveFiles.Checked);
            }
          }

        // Web Media Block record: Guid, block name at +1, download address at +2, skip flag at +3.
        if (Elrevia.Delphi.Units.System.WStrCmp(Kind, "Web Media Block") == 0)
          {
          mscrwebmediablock.Units.mscrwebmediablock.scrWebMediaBlock.BlockName.Text = Units.mui.MediaBlock.Strings[Units.mui.MediaBlock.IndexOf(Guid)+1];
          mscrwebmediablock.Units.mscrwebmediablock.scrWebMediaBlock.DownURL.Text = Units.mui.MediaBlock.Strings[Units.mui.MediaBlock.IndexOf(Guid)+2];
          mscrwebmediablock.Units.mscrwebmediablock.scrWebMediaBlock.Skip.Checked = mscriptexec.Units.mscriptexec.StrToBool(Units.mui.MediaBlock.Strings[Units.mui.MediaBlock.IndexOf(Guid)+3]);
          if (mscrwebmediablock.Units.mscrwebmediablock.scrWebMediaBlock.ShowModal() == Elrevia.Vcl.Controls.Unit.mrOk)
            {
            d = true;
            Units.mui.MediaBlock.Strings[Units.mui.MediaBlock.IndexOf(Guid)+1] = mscrwebmediablock.Units.mscrwebmediablock.scrWebMediaBlock.BlockName.Text;
            Units.mui.MediaBlock.Strings[Units.mui.MediaBlock.IndexOf(Guid)+2] = mscrwebmediablock.Units.mscrwebmediablock.scrWebMediaBlock.DownURL.Text;
            Units.mui.MediaBlock.Strings[Units.mui.MediaBlock.IndexOf(Guid)+3] = mscriptexec.Units.mscriptexec.BoolToStr(mscrwebmediablock.Units.mscrwebmediablock.scrWebMediaBlock.Skip.Checked);
            }
          }

        // Label record: Guid and the label name at +1.
        if (Elrevia.Delphi.Units.System.WStrCmp(Kind, "Label") == 0)
          {
          mscrlabel.Units.mscrlabel.scrLabel.eLabel.Text = Units.mui.eLabel.Strings[Units.mui.eLabel.IndexOf(Guid)+1];
          if (mscrlabel.Units.mscrlabel.scrLabel.ShowModal() == Elrevia.Vcl.Controls.Unit.mrOk)
            {
            d = true;
            Units.mui.eLabel.Strings[Units.mui.eLabel.IndexOf(Guid)+1] = mscrlabel.Units.mscrlabel.scrLabel.eLabel.Text;
            }
          }

        // GoTo Label record: Guid and the target label name at +1, which is also copied into
        // scrForceValue.
        if (Elrevia.Delphi.Units.System.WStrCmp(Kind, "GoTo Label") == 0)
          {
          mui.Units.mui.scrForceValue = Units.mui.gLabel.Strings[Units.mui.gLabel.IndexOf(Guid)+1];
          mscrgotolabel.Units.mscrgotolabel.scrGoToLabel.gLabelEx.Text = Units.mui.gLabel.Strings[Units.mui.gLabel.IndexOf(Guid)+1];
          if (mscrgotolabel.Units.mscrgotolabel.scrGoToLabel.ShowModal() == Elrevia.Vcl.Controls.Unit.mrOk)
            {
            d = true;
            Units.mui.gLabel.Strings[Units.mui.gLabel.IndexOf(Guid)+1] = mscrgotolabel.Units.mscrgotolabel.scrGoToLabel.gLabelEx.Text;
            }
          }

        // Mathematics record: Guid, first operand at +1, second operand at +2, operation position
        // at +3, result variable at +4. This kind sets no scrForceValue.
        if (Elrevia.Delphi.Units.System.WStrCmp(Kind, "Mathematics") == 0)
          {
          mscrmathematics.Units.mscrmathematics.scrMathematics.Operand1.Text = Units.mui.Maths.Strings[Units.mui.Maths.IndexOf(Guid)+1];
          mscrmathematics.Units.mscrmathematics.scrMathematics.Operand2.Text = Units.mui.Maths.Strings[Units.mui.Maths.IndexOf(Guid)+2];
          // Parses the operation position from +3; a non-numeric entry throws FormatException
          // before the dialog opens.
          mscrmathematics.Units.mscrmathematics.scrMathematics.Operation.ItemIndex =Int32.Parse(Units.mui.Maths.Strings[Units.mui.Maths.IndexOf(Guid)+3]);
          mscrmathematics.Units.mscrmathematics.scrMathematics.Variable.Text = Units.mui.Maths.Strings[Units.mui.Maths.IndexOf(Guid)+4];
          if (mscrmathematics.Units.mscrmathematics.scrMathematics.ShowModal() == Elrevia.Vcl.Controls.Unit.mrOk)
            {
            d = true;
            Units.mui.Maths.Strings[Units.mui.Maths.IndexOf(Guid)+1] = mscrmathematics.Units.mscrmathematics.scrMathematics.Operand1.Text;
            Units.mui.Maths.Strings[Units.mui.Maths.IndexOf(Guid)+2] = mscrmathematics.Units.mscrmathematics.scrMathematics.Operand2.Text;
            // Operation position saved as text, e.g. the fourth operation (ItemIndex 3) is stored
            // as "3".
            int               operationIndex = mscrmathematics.Units.mscrmathematics.scrMathematics.Operation.ItemIndex;
            String            operationText = Convert.ToString(operationIndex);
            Units.mui.Maths.Strings[Units.mui.Maths.IndexOf(Guid)+3] = operationText;
            Units.mui.Maths.Strings[Units.mui.Maths.IndexOf(Guid)+4] = mscrmathematics.Units.mscrmathematics.scrMathematics.Variable.Text;
            }
          }

        // Read from Text File record: Guid, file at +1, value at +2, variable at +3; scrForceValue
        // gets the variable (+3) and scrForceValueX the value (+2).
        if (Elrevia.Delphi.Units.System.WStrCmp(Kind, "Read from Text File")==0)
          {
          mui.Units.mui.scrForceValue = Units.mui.ReadText.Strings[Units.mui.ReadText.IndexOf(Guid)+3];
          mui.Units.mui.scrForceValueX = Units.mui.ReadText.Strings[Units.mui.ReadText.IndexOf(Guid)+2];
          // The file box is the control named Text, so the value is read and written through
          // Text.Text.
          mscrreadtext.Units.mscrreadtext.scrReadText.Text.Text = Units.mui.ReadText.Strings[Units.mui.ReadText.IndexOf(Guid)+1];
          mscrreadtext.Units.mscrreadtext.scrReadText.Value.Text = Units.mui.ReadText.Strings[Units.mui.ReadText.IndexOf(Guid)+2];
          mscrreadtext.Units.mscrreadtext.scrReadText.Variable.Text = Units.mui.ReadText.Strings[Units.mui.ReadText.IndexOf(Guid)+3];
          if (mscrreadtext.Units.mscrreadtext.scrReadText.ShowModal() == Elrevia.Vcl.Controls.Unit.mrOk)
            {
            d = true;
            Units.mui.ReadText.Strings[Units.mui.ReadText.IndexOf(Guid)+1] = mscrreadtext.Units.mscrreadtext.scrReadText.Text.Text;
            Units.mui.ReadText.Strings[Units.mui.ReadText.IndexOf(Guid)+2] = mscrreadtext.Units.mscrreadtext.scrReadText.Value.Text;
            Units.mui.ReadText.Strings[Units.mui.ReadText.IndexOf(Guid)+3] = mscrreadtext.Units.mscrreadtext.scrReadText.Variable.Text;
            }
          }

        // Write to Text File record: Guid, file at +1, value at +2, start-of-file flag at +3,
        // end-of-file flag at +4.
        if (Elrevia.Delphi.Units.System.WStrCmp(Kind, "Write to Text File")==0)
          {
          mscrwritetext.Units.mscrwritetext.scrWriteText.Text.Text = Units.mui.WriteText.Strings[Units.mui.WriteText.IndexOf(Guid)+1];
          mscrwritetext.Units.mscrwritetext.scrWriteText.Value.Text = Units.mui.WriteText.Strings[Units.mui.WriteText.IndexOf(Guid)+2];
          mscrwritetext.Units.mscrwritetext.scrWriteText.StartFile.Checked = mscriptexec.Units.mscriptexec.StrToBool(Units.mui.WriteText.Strings[Units.mui.WriteText.IndexOf(Guid)+3]);
          // StartFile and EndFile are each loaded and saved from their own entry.
          mscrwritetext.Units.mscrwritetext.scrWriteText.EndFile.Checked = mscriptexec.Units.mscriptexec.StrToBool(Units.mui.WriteText.Strings[Units.mui.WriteText.IndexOf(Guid)+4]);
          if (mscrwritetext.Units.mscrwritetext.scrWriteText.ShowModal() == Elrevia.Vcl.Controls.Unit.mrOk)
            {
            d = true;
            Units.mui.WriteText.Strings[Units.mui.WriteText.IndexOf(Guid)+1] = mscrwritetext.Units.mscrwritetext.scrWriteText.Text.Text;
            Units.mui.WriteText.Strings[Units.mui.WriteText.IndexOf(Guid)+2] = mscrwritetext.Units.mscrwritetext.scrWriteText.Value.Text;
            Units.mui.WriteText.Strings[Units.mui.WriteText.IndexOf(Guid)+3] = mscriptexec.Units.mscriptexec.BoolToStr(mscrwritetext.Units.mscrwritetext.scrWriteText.StartFile.Checked);
            Units.mui.WriteText.Strings[Units.mui.WriteText.IndexOf(Guid)+4] = mscriptexec.Units.mscriptexec.BoolToStr(mscrwritetext.Units.mscrwritetext.scrWriteText.EndFile.Checked);
            }
          }

        // Get INI File Settings record: Guid, variable at +1, file name at +2, section at +3, key
        // at +4; the variable is copied into scrForceValue.
        if (Elrevia.Delphi.Units.System.WStrCmp(Kind, "Get INI File Settings")==0)
          {
          mui.Units.mui.scrForceValue = Units.mui.GetINI.Strings[Units.mui.GetINI.IndexOf(Guid)+1];
          mscrgetinifile.Units.mscrgetinifile.scrGetINI.Variable.Text = Units.mui.GetINI.Strings[Units.mui.GetINI.IndexOf(Guid)+1];
          mscrgetinifile.Units.mscrgetinifile.scrGetINI.FileName.Text = Units.mui.GetINI.Strings[Units.mui.GetINI.IndexOf(Guid)+2];
          mscrgetinifile.Units.mscrgetinifile.scrGetINI.Section.Text = Units.mui.GetINI.Strings[Units.mui.GetINI.IndexOf(Guid)+3];
          mscrgetinifile.Units.mscrgetinifile.scrGetINI.Key.Text = Units.mui.GetINI.Strings[Units.mui.GetINI.IndexOf(Guid)+4];
          if (mscrgetinifile.Units.mscrgetinifile.scrGetINI.ShowModal() == Elrevia.Vcl.Controls.Unit.mrOk)
            {
            d = true;
            Units.mui.GetINI.Strings[Units.mui.GetINI.IndexOf(Guid)+1] = mscrgetinifile.Units.mscrgetinifile.scrGetINI.Variable.Text;
            Units.mui.GetINI.Strings[Units.mui.GetINI.IndexOf(Guid)+2] = mscrgetinifile.Units.mscrgetinifile.scrGetINI.FileName.Text;
            Units.mui.GetINI.Strings[Units.mui.GetINI.IndexOf(Guid)+3] = mscrgetinifile.Units.mscrgetinifile.scrGetINI.Section.Text;
            Units.mui.GetINI.Strings[Units.mui.GetINI.IndexOf(Guid)+4] = mscrgetinifile.Units.mscrgetinifile.scrGetINI.Key.Text;
            }
          }

        // Install Service record, fifteen fields after the Guid: service file, target path,
        // languages, service name, display name, description (+1 to +6), service type position at
        // +7, interacts flag at +8, load order group at +9, dependencies at +10, startup position
        // at +11, error-handling position at +12, account name at +13, account password at +14,
        // arguments at +15.
        if (Elrevia.Delphi.Units.System.WStrCmp(Kind, "Install Service")==0)
          {
          mscrinstallservice.Units.mscrinstallservice.scrService.ServiceFile.Text = Units.mui.Service.Strings[Units.mui.Service.IndexOf(Guid)+1];
          mscrinstallservice.Units.mscrinstallservice.scrService.TargetPath.Text = Units.mui.Service.Strings[Units.mui.Service.IndexOf(Guid)+2];
          mscrinstallservice.Units.mscrinstallservice.scrService.Languages.Text = Units.mui.Service.Strings[Units.mui.Service.IndexOf(Guid)+3];
          mscrinstallservice.Units.mscrinstallservice.scrService.ServiceName.Text = Units.mui.Service.Strings[Units.mui.Service.IndexOf(Guid)+4];
          mscrinstallservice.Units.mscrinstallservice.scrService.DisplayName.Text = Units.mui.Service.Strings[Units.mui.Service.IndexOf(Guid)+5];
          mscrinstallservice.Units.mscrinstallservice.scrService.ServiceDescription.Text = Units.mui.Service.Strings[Units.mui.Service.IndexOf(Guid)+6];
          // Three of the fields (+7, +11, +12) are list positions read with Int32.Parse, and any
          // one of them that is not a whole number throws before the dialog opens.
          mscrinstallservice.Units.mscrinstallservice.scrService.ServiceType.ItemIndex = Int32.Parse(Units.mui.Service.Strings[Units.mui.Service.IndexOf(Guid)+7]);
          mscrinstallservice.Units.mscrinstallservice.scrService.ServiceInteracts.Checked = mscriptexec.Units.mscriptexec.StrToBool(Units.mui.Service.Strings[Units.mui.Service.IndexOf(Guid)+8]);
          mscrinstallservice.Units.mscrinstallservice.scrService.LoadOrderGroup.Text = Units.mui.Service.Strings[Units.mui.Service.IndexOf(Guid)+9];
          mscrinstallservice.Units.mscrinstallservice.scrService.Dependencies.Text = Units.mui.Service.Strings[Units.mui.Service.IndexOf(Guid)+10];
          mscrinstallservice.Units.mscrinstallservice.scrService.ServiceStartup.ItemIndex = Int32.Parse(Units.mui.Service.Strings[Units.mui.Service.IndexOf(Guid)+11]);
          mscrinstallservice.Units.mscrinstallservice.scrService.ErrorHandling.ItemIndex = Int32.Parse(Units.mui.Service.Strings[Units.mui.Service.IndexOf(Guid)+12]);
          mscrinstallservice.Units.mscrinstallservice.scrService.AccountName.Text = Units.mui.Service.Strings[Units.mui.Service.IndexOf(Guid)+13];
          // The account password is moved between the record and the dialog as plain text, like
          // every other text field here.
          mscrinstallservice.Units.mscrinstallservice.scrService.AccountPassword.Text = Units.mui.Service.Strings[Units.mui.Service.IndexOf(Guid)+14];
          mscrinstallservice.Units.mscrinstallservice.scrService.Arguments.Text = Units.mui.Service.Strings[Units.mui.Service.IndexOf(Guid)+15];
          if (mscrinstallservice.Units.mscrinstallservice.scrService.ShowModal() == Elrevia.Vcl.Controls.Unit.mrOk)
            {
            d = true;
            Units.mui.Service.Strings[Units.mui.Service.IndexOf(Guid)+1] = mscrinstallservice.Units.mscrinstallservice.scrService.ServiceFile.Text;
            Units.mui.Service.Strings[Units.mui.Service.IndexOf(Guid)+2] = mscrinstallservice.Units.mscrinstallservice.scrService.TargetPath.Text;
            Units.mui.Service.Strings[Units.mui.Service.IndexOf(Guid)+3] = mscrinstallservice.Units.mscrinstallservice.scrService.Languages.Text;
            Units.mui.Service.Strings[Units.mui.Service.IndexOf(Guid)+4] = mscrinstallservice.Units.mscrinstallservice.scrService.ServiceName.Text;
            Units.mui.Service.Strings[Units.mui.Service.IndexOf(Guid)+5] = mscrinstallservice.Units.mscrinstallservice.scrService.DisplayName.Text;
            Units.mui.Service.Strings[Units.mui.Service.IndexOf(Guid)+6] = mscrinstallservice.Units.mscrinstallservice.scrService.ServiceDescription.Text;
            // List positions go back as decimal text at the same offsets they were read from, e.g.
            // startup ItemIndex 2 becomes "2" at +11.
            int               serviceTypeIndex = mscrinstallservice.Units.mscrinstallservice.scrService.ServiceType.ItemIndex;
            String            serviceTypeText = Convert.ToString(serviceTypeIndex);
            Units.mui.Service.Strings[Units.mui.Service.IndexOf(Guid)+7] = serviceTypeText;
            Units.mui.Service.Strings[Units.mui.Service.IndexOf(Guid)+8] = mscriptexec.Units.mscriptexec.BoolToStr(mscrinstallservice.Units.mscrinstallservice.scrService.ServiceInteracts.Checked);
            Units.mui.Service.Strings[Units.mui.Service.IndexOf(Guid)+9] = mscrinstallservice.Units.mscrinstallservice.scrService.LoadOrderGroup.Text;
            Units.mui.Service.Strings[Units.mui.Service.IndexOf(Guid)+10] = mscrinstallservice.Units.mscrinstallservice.scrService.Dependencies.Text;
            int               startupIndex = mscrinstallservice.Units.mscrinstallservice.scrService.ServiceStartup.ItemIndex;
            String            startupText = Convert.ToString(startupIndex);
            Units.mui.Service.Strings[Units.mui.Service.IndexOf(Guid)+11] = startupText;
            int               errorHandlingIndex = mscrinstallservice.Units.mscrinstallservice.scrService.ErrorHandling.ItemIndex;
            String            errorHandlingText = Convert.ToString(errorHandlingIndex);
            Units.mui.Service.Strings[Units.mui.Service.IndexOf(Guid)+12] = errorHandlingText;
            Units.mui.Service.Strings[Units.mui.Service.IndexOf(Guid)+13] = mscrinstallservice.Units.mscrinstallservice.scrService.AccountName.Text;
            Units.mui.Service.Strings[Units.mui.Service.IndexOf(Guid)+14] = mscrinstallservice.Units.mscrinstallservice.scrService.AccountPassword.Text;
            Units.mui.Service.Strings[Units.mui.Service.IndexOf(Guid)+15] = mscrinstallservice.Units.mscrinstallservice.scrService.Arguments.Text;
            }
          }

        // Control Service record: Guid, service name at +1, arguments at +2, on-install action
        // position at +3, on-uninstall action position at +4, wait flag at +5.
        if (Elrevia.Delphi.Units.System.WStrCmp(Kind, "Control Service")==0)
          {
          mscrcontrolservice.Units.mscrcontrolservice.scrControlService.ServiceName.Text = Units.mui.Control.Strings[Units.mui.Control.IndexOf(Guid)+1];
          mscrcontrolservice.Units.mscrcontrolservice.scrControlService.Arguments.Text = Units.mui.Control.Strings[Units.mui.Control.IndexOf(Guid)+2];
          // OnInstall and OnUninstall share the parse-as-position format, each in its own entry.
          mscrcontrolservice.Units.mscrcontrolservice.scrControlService.OnInstall.ItemIndex = Int32.Parse(Units.mui.Control.Strings[Units.mui.Control.IndexOf(Guid)+3]);
          mscrcontrolservice.Units.mscrcontrolservice.scrControlService.OnUninstall.ItemIndex = Int32.Parse(Units.mui.Control.Strings[Units.mui.Control.IndexOf(Guid)+4]);
          mscrcontrolservice.Units.mscrcontrolservice.scrControlService.WaitFor.Checked = mscriptexec.Units.mscriptexec.StrToBool(Units.mui.Control.Strings[Units.mui.Control.IndexOf(Guid) + 5]);
          if (mscrcontrolservice.Units.mscrcontrolservice.scrControlService.ShowModal() == Elrevia.Vcl.Controls.Unit.mrOk)
            {
            d = true;
            Units.mui.Control.Strings[Units.mui.Control.IndexOf(Guid)+1] = mscrcontrolservice.Units.mscrcontrolservice.scrControlService.ServiceName.Text;
            Units.mui.Control.Strings[Units.mui.Control.IndexOf(Guid)+2] = mscrcontrolservice.Units.mscrcontrolservice.scrControlService.Arguments.Text;
            // Both action positions are saved as text, e.g. on-install 0 and on-uninstall 1 become
            // "0" and "1".
            int               onInstallIndex = mscrcontrolservice.Units.mscrcontrolservice.scrControlService.OnInstall.ItemIndex;
            String            onInstallText = Convert.ToString(onInstallIndex);
            Units.mui.Control.Strings[Units.mui.Control.IndexOf(Guid)+3] = onInstallText;
            int               onUninstallIndex = mscrcontrolservice.Units.mscrcontrolservice.scrControlService.OnUninstall.ItemIndex;
            String            onUninstallText = Convert.ToString(onUninstallIndex);
            Units.mui.Control.Strings[Units.mui.Control.IndexOf(Guid)+4] = onUninstallText;
            Units.mui.Control.Strings[Units.mui.Control.IndexOf(Guid) + 5] = mscriptexec.Units.mscriptexec.BoolToStr(mscrcontrolservice.Units.mscrcontrolservice.scrControlService.WaitFor.Checked);
            }
          }

        // Install ODBC Driver record: Guid, driver name at +1, driver DLL at +2, setup file at +3,
        // target at +4, languages at +5, attributes memo at +6; the driver name is also copied
        // into scrForceValue.
        if (Elrevia.Delphi.Units.System.WStrCmp(Kind, "Install ODBC Driver")==0)
          {
          mui.Units.mui.scrForceValue = Units.mui.Driver.Strings[Units.mui.Driver.IndexOf(Guid)+1];
          mscrinstallodbcdriver.Units.mscrinstallodbcdriver.scrInstallODBCDriver.Driver.Text = Units.mui.Driver.Strings[Units.mui.Driver.IndexOf(Guid)+1];
          mscrinstallodbcdriver.Units.mscrinstallodbcdriver.scrInstallODBCDriver.DLL.Text = Units.mui.Driver.Strings[Units.mui.Driver.IndexOf(Guid)+2];
          mscrinstallodbcdriver.Units.mscrinstallodbcdriver.scrInstallODBCDriver.Setup.Text = Units.mui.Driver.Strings[Units.mui.Driver.IndexOf(Guid)+3];
          mscrinstallodbcdriver.Units.mscrinstallodbcdriver.scrInstallODBCDriver.Target.Text = Units.mui.Driver.Strings[Units.mui.Driver.IndexOf(Guid)+4];
          mscrinstallodbcdriver.Units.mscrinstallodbcdriver.scrInstallODBCDriver.Languages.Text = Units.mui.Driver.Strings[Units.mui.Driver.IndexOf(Guid)+5];
          // The attributes are a memo and go through SetMemoFlat, with GetMemoFlat on save, so the
          // record still uses one entry at +6 for them.
          SetMemoFlat(mscrinstallodbcdriver.Units.mscrinstallodbcdriver.scrInstallODBCDriver.Attributes, Units.mui.Driver.Strings[Units.mui.Driver.IndexOf(Guid)+6]);
          if (mscrinstallodbcdriver.Units.mscrinstallodbcdriver.scrInstallODBCDriver.ShowModal() == Elrevia.Vcl.Controls.Unit.mrOk)
            {
            d = true;
            Units.mui.Driver.Strings[Units.mui.Driver.IndexOf(Guid)+1] = mscrinstallodbcdriver.Units.mscrinstallodbcdriver.scrInstallODBCDriver.Driver.Text;
            Units.mui.Driver.Strings[Units.mui.Driver.IndexOf(Guid)+2] = mscrinstallodbcdriver.Units.mscrinstallodbcdriver.scrInstallODBCDriver.DLL.Text;
            Units.mui.Driver.Strings[Units.mui.Driver.IndexOf(Guid)+3] = mscrinstallodbcdriver.Units.mscrinstallodbcdriver.scrInstallODBCDriver.Setup.Text;
            Units.mui.Driver.Strings[Units.mui.Driver.IndexOf(Guid)+4] = mscrinstallodbcdriver.Units.mscrinstallodbcdriver.scrInstallODBCDriver.Target.Text;
            Units.mui.Driver.Strings[Units.mui.Driver.IndexOf(Guid)+5] = mscrinstallodbcdriver.Units.mscrinstallodbcdriver.scrInstallODBCDriver.Languages.Text;
            Units.mui.Driver.Strings[Units.mui.Driver.IndexOf(Guid)+6] = GetMemoFlat(mscrinstallodbcdriver.Units.mscrinstallodbcdriver.scrInstallODBCDriver.Attributes);
            }
          }

        // Create ODBC DSN record: Guid, data source name at +1, driver at +2, machine-wide flag at
        // +3, attributes memo at +4.
        if (Elrevia.Delphi.Units.System.WStrCmp(Kind, "Create ODBC DSN")==0)
          {
          // The +1 value is placed only in scrForceValue before the dialog opens; the dialog
          // controls are filled from +2 to +4.
          mui.Units.mui.scrForceValue = Units.mui.DSN.Strings[Units.mui.DSN.IndexOf(Guid)+1];
          mscrdsn.Units.mscrdsn.scrDSN.Driver.Text = Units.mui.DSN.Strings[Units.mui.DSN.IndexOf(Guid)+2];
          mscrdsn.Units.mscrdsn.scrDSN.Machine.Checked = mscriptexec.Units.mscriptexec.StrToBool(Units.mui.DSN.Strings[Units.mui.DSN.IndexOf(Guid)+3]);
          SetMemoFlat(mscrdsn.Units.mscrdsn.scrDSN.Attributes, Units.mui.DSN.Strings[Units.mui.DSN.IndexOf(Guid)+4]);
          if (mscrdsn.Units.mscrdsn.scrDSN.ShowModal() == Elrevia.Vcl.Controls.Unit.mrOk)
            {
            d = true;
            // On OK, +1 is taken from the dialog's DataSource box.
            Units.mui.DSN.Strings[Units.mui.DSN.IndexOf(Guid)+1] = mscrdsn.Units.mscrdsn.scrDSN.DataSource.Text;
            Units.mui.DSN.Strings[Units.mui.DSN.IndexOf(Guid)+2] = mscrdsn.Units.mscrdsn.scrDSN.Driver.Text;
            Units.mui.DSN.Strings[Units.mui.DSN.IndexOf(Guid)+3] = mscriptexec.Units.mscriptexec.BoolToStr(mscrdsn.Units.mscrdsn.scrDSN.Machine.Checked);
            Units.mui.DSN.Strings[Units.mui.DSN.IndexOf(Guid)+4] = GetMemoFlat(mscrdsn.Units.mscrdsn.scrDSN.Attributes);
            }
          }

        // Delete Registry record: Guid, root position at +1, key at +2, value name at +3,
        // delete-key flag at +4.
        if (Elrevia.Delphi.Units.System.WStrCmp(Kind, "Delete Registry")==0)
          {
          mscrdeleteregistry.Units.mscrdeleteregistry.scrDeleteRegistry.Root.ItemIndex = Int32.Parse(Units.mui.DeleteReg.Strings[Units.mui.DeleteReg.IndexOf(Guid)+1]);
          mscrdeleteregistry.Units.mscrdeleteregistry.scrDeleteRegistry.Key.Text = Units.mui.DeleteReg.Strings[Units.mui.DeleteReg.IndexOf(Guid)+2];
          mscrdeleteregistry.Units.mscrdeleteregistry.scrDeleteRegistry.Value.Text = Units.mui.DeleteReg.Strings[Units.mui.DeleteReg.IndexOf(Guid)+3];
          mscrdeleteregistry.Units.mscrdeleteregistry.scrDeleteRegistry.delKey.Checked = mscriptexec.Units.mscriptexec.StrToBool(Units.mui.DeleteReg.Strings[Units.mui.DeleteReg.IndexOf(Guid)+4]);
          // delValue is set from the delKey box that was filled on the line above, so this line
          // must stay after it. Only delKey is saved back, e.g. a stored "false" selects
          // delete-value.
          mscrdeleteregistry.Units.mscrdeleteregistry.scrDeleteRegistry.delValue.Checked = !(mscrdeleteregistry.Units.mscrdeleteregistry.scrDeleteRegistry.delKey.Checked);
          if (mscrdeleteregistry.Units.mscrdeleteregistry.scrDeleteRegistry.ShowModal() == Elrevia.Vcl.Controls.Unit.mrOk)
            {
            d = true;
            int               rootIndex = mscrdeleteregistry.Units.mscrdeleteregistry.scrDeleteRegistry.Root.ItemIndex;
            String            rootText = Convert.ToString(rootIndex);
            Units.mui.DeleteReg.Strings[Units.mui.DeleteReg.IndexOf(Guid)+1] = rootText;
            Units.mui.DeleteReg.Strings[Units.mui.DeleteReg.IndexOf(Guid)+2] = mscrdeleteregistry.Units.mscrdeleteregistry.scrDeleteRegistry.Key.Text;
            Units.mui.DeleteReg.Strings[Units.mui.DeleteReg.IndexOf(Guid)+3] = mscrdeleteregistry.Units.mscrdeleteregistry.scrDeleteRegistry.Value.Text;
            Units.mui.DeleteReg.Strings[Units.mui.DeleteReg.IndexOf(Guid)+4] = mscriptexec.Units.mscriptexec.BoolToStr(mscrdeleteregistry.Units.mscrdeleteregistry.scrDeleteRegistry.delKey.Checked);
            }
          }

        // Is MSI Setup Installed record: Guid, product identifier at +1, result variable at +2;
        // scrForceValue gets the variable from +2.
        if (Elrevia.Delphi.Units.System.WStrCmp(Kind, "Is MSI Setup Installed")==0)
          {
          mui.Units.mui.scrForceValue = Units.mui.IsMSI.Strings[Units.mui.IsMSI.IndexOf(Guid)+2];
          // The dialog's Guid box holds the product identifier stored at +1, not the step's own
          // Guid used to find the record.
          mscrismsi.Units.mscrismsi.scrIsMSI.Guid.Text = Units.mui.IsMSI.Strings[Units.mui.IsMSI.IndexOf(Guid)+1];
          mscrismsi.Units.mscrismsi.scrIsMSI.Variable.Text = Units.mui.IsMSI.Strings[Units.mui.IsMSI.IndexOf(Guid)+2];
          if (mscrismsi.Units.mscrismsi.scrIsMSI.ShowModal()== Elrevia.Vcl.Controls.Unit.mrOk)
            {
            d = true;
            Units.mui.IsMSI.Strings[Units.mui.IsMSI.IndexOf(Guid) + 1] = mscrismsi.Units.mscrismsi.scrIsMSI.Guid.Text;
            Units.mui.IsMSI.Strings[Units.mui.IsMSI.IndexOf(Guid)+2] = mscrismsi.Units.mscrismsi.scrIsMSI.Variable.Text;
            }
          }

        // Terminate Program record: Guid, window title at +1, window class name at +2. This kind
        // sets no scrForceValue.
        if (Elrevia.Delphi.Units.System.WStrCmp(Kind, "Terminate Program")==0)
          {
          mscrkillprogram.Units.mscrkillprogram.scrKillProgram.Title.Text = Units.mui.Kill.Strings[Units.mui.Kill.IndexOf(Guid)+1];
          mscrkillprogram.Units.mscrkillprogram.scrKillProgram.ClassName.Text = Units.mui.Kill.Strings[Units.mui.Kill.IndexOf(Guid)+2];
          if (mscrkillprogram.Units.mscrkillprogram.scrKillProgram.ShowModal()== Elrevia.Vcl.Controls.Unit.mrOk)
            {
            d = true;
            Units.mui.Kill.Strings[Units.mui.Kill.IndexOf(Guid)+1] = mscrkillprogram.Units.mscrkillprogram.scrKillProgram.Title.Text;
            Units.mui.Kill.Strings[Units.mui.Kill.IndexOf(Guid)+2] = mscrkillprogram.Units.mscrkillprogram.scrKillProgram.ClassName.Text;
            }
          }

        // Extract Path record: Guid, variable at +1, operation position at +2; the variable is
        // copied into scrForceValue.
        if (Elrevia.Delphi.Units.System.WStrCmp(Kind, "Extract Path") == 0)
          {
          mui.Units.mui.scrForceValue = Units.mui.ExtractPath.Strings[Units.mui.ExtractPath.IndexOf(Guid)+1];
          mscrextractpath.Units.mscrextractpath.scrExtractPath.Variable.Text = Units.mui.ExtractPath.Strings[Units.mui.ExtractPath.IndexOf(Guid)+1];
          mscrextractpath.Units.mscrextractpath.scrExtractPath.Operation.ItemIndex = Int32.Parse(Units.mui.ExtractPath.Strings[Units.mui.ExtractPath.IndexOf(Guid) + 2]);
          if (mscrextractpath.Units.mscrextractpath.scrExtractPath.ShowModal()==Elrevia.Vcl.Controls.Unit.mrOk)
            {
            d = true;
            Units.mui.ExtractPath.Strings[Units.mui.ExtractPath.IndexOf(Guid)+1] = mscrextractpath.Units.mscrextractpath.scrExtractPath.Variable.Text;
            // Operation position saved as text at +2, e.g. ItemIndex 1 becomes "1".
            int               operationIndex = mscrextractpath.Units.mscrextractpath.scrExtractPath.Operation.ItemIndex;
            String            operationText = Convert.ToString(operationIndex);
            Units.mui.ExtractPath.Strings[Units.mui.ExtractPath.IndexOf(Guid)+2] = operationText;
            }
          }
        }

      // Reaches here from every path, including an unmatched Kind, which returns false with no
      // list changed.
      return d;
      }

  }
}
