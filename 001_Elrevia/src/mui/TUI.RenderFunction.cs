using System;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace mui {

  public partial class TUI : TForm {
    
    /// <summary>
    /// Removes one stored function record from the list GetFunctionOffsets picks for Kind: the Guid
    /// entry plus the Offset data lines that follow it. Deleting at the same Index on each pass
    /// works because every Delete shifts the later entries down into that slot. For example, Offset
    /// 2 means three deletions: the Guid line, then field 1, then field 2.
    /// </summary>
    public void DeleteFunction(String Kind, String Guid)
    {
      Int32 Offset = 0;
      TStringList Item = default(TStringList);
      Int32 Index = 0;
      // GetFunctionOffsets fills both ref arguments: Item becomes the list that holds records of
      // this Kind, and Offset becomes how many data lines follow each Guid in it.
      GetFunctionOffsets(Kind, ref Item, ref Offset);
      if (Item != null) 
        Index = Item.IndexOf(Guid);
      else 
        Index = 0;
      // Calc counts the Guid line plus its Offset fields. An Offset of -1 gives a Calc of 0, so
      // the loop is skipped and nothing is deleted.
      int Calc = 0;
      Calc = Offset + 1;
      if (Calc >= 1) {
        do {
          Item.Delete(Index);
          Calc--;
        } while (Calc != 0);
      }
    }
    
    /// <summary>
    /// Builds the one-line text shown for a script function. Each Kind keeps its data in its own
    /// flat string list, where the Guid entry is followed by that record's fields at Guid index +1,
    /// +2 and so on. Every field is fetched by looking up the Guid's index again and adding the
    /// field number. A Kind that matches none of the branches below returns null.
    /// </summary>
    public String RenderFunction(String Kind, String Guid)
    {
      // Kinds listed after the separator entry in Actions.Items take the plugin path. Their text
      // is the PlugScript string at the same position that Kind has in PlugAct, not something
      // built from Guid fields.
      if (Actions.Items.IndexOf(Kind) > Actions.Items.IndexOf(mui.Units.mui.CommandSeperator))
        return mplugins.Units.mplugins.PlugScript.get_Strings(mscriptexec.Units.mscriptexec.PlugAct.IndexOf(Kind));
      else 
      {
        // Every Kind branch below is tested on its own, not as an else-if chain. Res keeps
        // whatever the matching branch last set, and stays null when no branch matches.
        String Res = null;
        if (System.String.Compare(Kind, "Comment") == 0)
        {
          // An empty comment text renders as a single space rather than a bare "// ".
          if (System.String.Compare(mui.Units.mui.Comments.get_Strings(mui.Units.mui.Comments.IndexOf(Guid) + 1), "") == 0)
            Res = " ";
          else 
            Res = "// " + mui.Units.mui.Comments.get_Strings(mui.Units.mui.Comments.IndexOf(Guid) + 1);
        }
        if (System.String.Compare(Kind, "Set Variable") == 0) 
          Res = "Set Variable " + mui.Units.mui.SetVariable.get_Strings(mui.Units.mui.SetVariable.IndexOf(Guid) + 1) + " to " + mui.Units.mui.SetVariable.get_Strings(mui.Units.mui.SetVariable.IndexOf(Guid) + 2);
        // The three If forms share one layout: field 1 is the variable, field 2 is the operator
        // index, field 3 is the compared value, and field 4 is a negation flag.
        if (System.String.Compare(Kind, "If") == 0 || System.String.Compare(Kind, "Else If") == 0 || System.String.Compare(Kind, "Compiler Variable If") == 0)
        {
          String Op = String.Empty;
          Int32 OpIndex = SysUtils.StrToInt(mui.Units.mui.xIf.get_Strings(mui.Units.mui.xIf.IndexOf(Guid) + 2));
          // Operator indexes 0 to 2 map to text. Any other value leaves Op empty, so the line
          // reads with two spaces between the variable and the value.
          if (OpIndex == 0)
            Op = "Equals";
          else if (OpIndex == 1)
            Op = "Contains";
          else if (OpIndex == 2) 
            Op = "Greater Than";
          // With the negation flag set, "not " is prefixed to the operator. For example, variable
          // X, operator 1, value 5 and negation true give "if Variable X not Contains 5".
          if (mscriptexec.Units.mscriptexec.StrToBool(mui.Units.mui.xIf.get_Strings(mui.Units.mui.xIf.IndexOf(Guid) + 4)))
            Op = "not " + Op;
          Res = "if Variable " + mui.Units.mui.xIf.get_Strings(mui.Units.mui.xIf.IndexOf(Guid) + 1) + " " + Op + " " + mui.Units.mui.xIf.get_Strings(mui.Units.mui.xIf.IndexOf(Guid) + 3);
          // The prefixes wrap the shared text, so Else If gives "else if Variable ..." and
          // Compiler Variable If gives "[compiler if Variable ...]". Only the plain If text starts
          // with "if", which is the prefix RehashIndents indents after.
          if (System.String.Compare(Kind, "Else If") == 0)
            Res = "else " + Res;
          if (System.String.Compare(Kind, "Compiler Variable If") == 0)
            Res = "[compiler " + Res + "]";
        }
        if (System.String.Compare(Kind, "End") == 0) 
          Res = "end";
        if (System.String.Compare(Kind, "Compiler Variable End") == 0) 
          Res = "[compiler end]";
        if (System.String.Compare(Kind, "Else") == 0) 
          Res = "else";
        if (System.String.Compare(Kind, "Compiler Variable Else") == 0) 
          Res = "[compiler else]";
        if (System.String.Compare(Kind, "MessageBox") == 0) 
          Res = "MessageBox: " + mui.Units.mui.xMessageBox.get_Strings(mui.Units.mui.xMessageBox.IndexOf(Guid) + 1) + ", " + mui.Units.mui.xMessageBox.get_Strings(mui.Units.mui.xMessageBox.IndexOf(Guid) + 2);
        if (System.String.Compare(Kind, "Display Dialog") == 0)
        {
          Res = "Display Dialog: " + mui.Units.mui.DisplayDialog.get_Strings(mui.Units.mui.DisplayDialog.IndexOf(Guid) + 1);
          // The condition suffix is added only when field 4, the variable name, is non-empty.
          // Field 5 supplies the value it is compared with.
          if (System.String.Compare(mui.Units.mui.DisplayDialog.get_Strings(mui.Units.mui.DisplayDialog.IndexOf(Guid) + 4), "") != 0) 
            Res = Res + " (if variable " + mui.Units.mui.DisplayDialog.get_Strings(mui.Units.mui.DisplayDialog.IndexOf(Guid) + 4) + " is " + mui.Units.mui.DisplayDialog.get_Strings(mui.Units.mui.DisplayDialog.IndexOf(Guid) + 5) + ")";
        }
        if (System.String.Compare(Kind, "Hide Dialog") == 0) 
          Res = "Hide Dialog";
        if (System.String.Compare(Kind, "Wizard Loop") == 0) 
          Res = "wizard loop";
        if (System.String.Compare(Kind, "Terminate Install") == 0) 
          Res = "Terminate Installation";
        if (System.String.Compare(Kind, "Reboot and Resume") == 0) 
          Res = "Reboot Computer and Resume Setup";
        if (System.String.Compare(Kind, "Reboot Computer") == 0) 
          Res = "Reboot Computer";
        if (System.String.Compare(Kind, "Apply Changes") == 0)
        {
          // Field 3 chooses between Install and Uninstall. Field 2, when non-empty, names the
          // variable that receives the result.
          if (mscriptexec.Units.mscriptexec.StrToBool(mui.Units.mui.ApplyChanges.get_Strings(mui.Units.mui.ApplyChanges.IndexOf(Guid) + 3)))
            Res = "Apply Install";
          else 
            Res = "Apply Uninstall";
          String ract = String.Empty;
          if (System.String.Compare(mui.Units.mui.ApplyChanges.get_Strings(mui.Units.mui.ApplyChanges.IndexOf(Guid) + 2), "") != 0) 
            ract = " (get result into variable " + mui.Units.mui.ApplyChanges.get_Strings(mui.Units.mui.ApplyChanges.IndexOf(Guid) + 2) + ")";
          Res = Res + ract;
        }
        if (System.String.Compare(Kind, "Define Component") == 0) 
          Res = "Define Component: " + mui.Units.mui.DefComponent.get_Strings(mui.Units.mui.DefComponent.IndexOf(Guid) + 1);
        if (System.String.Compare(Kind, "Set Component State") == 0)
        {
          String Item = String.Empty;
          if (mscriptexec.Units.mscriptexec.StrToBool(mui.Units.mui.SetComponent.get_Strings(mui.Units.mui.SetComponent.IndexOf(Guid) + 2)))
            Item = "Select";
          else 
            Item = "Deselect";
          Res = Item + " Component: " + mui.Units.mui.SetComponent.get_Strings(mui.Units.mui.SetComponent.IndexOf(Guid) + 1);
        }
        if (System.String.Compare(Kind, "Get Component State") == 0) 
          Res = "Get Component " + mui.Units.mui.GetComponent.get_Strings(mui.Units.mui.GetComponent.IndexOf(Guid) + 1) + " Selection State into Variable " + mui.Units.mui.GetComponent.get_Strings(mui.Units.mui.GetComponent.IndexOf(Guid) + 2);
        if (System.String.Compare(Kind, "Create Folder") == 0) 
          Res = "Create Folder " + mui.Units.mui.CreateFolder.get_Strings(mui.Units.mui.CreateFolder.IndexOf(Guid) + 1);
        if (System.String.Compare(Kind, "Convert Path") == 0)
        {
          String Cmd = String.Empty;
          if (mscriptexec.Units.mscriptexec.StrToBool(mui.Units.mui.ConvertPath.get_Strings(mui.Units.mui.ConvertPath.IndexOf(Guid) + 2)))
            Cmd = "Convert to Short Path: ";
          else 
            Cmd = "Convert to Long Path: ";
          Res = Cmd + mui.Units.mui.ConvertPath.get_Strings(mui.Units.mui.ConvertPath.IndexOf(Guid) + 1) + " ";
        }
        if (System.String.Compare(Kind, "Get Folder Location") == 0)
        {
          String Cmd = String.Empty;
          if (mscriptexec.Units.mscriptexec.StrToBool(mui.Units.mui.GetFolderLocation.get_Strings(mui.Units.mui.GetFolderLocation.IndexOf(Guid) + 3)))
            Cmd = "Get Common Folder Location ";
          else 
            Cmd = "Get Folder Location ";
          // Field 2 is a numeric index into the folder list on the get-folder-location form, so
          // the shown name is that list's entry at that position. Field 1 is the target variable.
          // Get System Settings below resolves its field 2 against the capability list in the same
          // way.
          Res = Cmd + mscrgetfolderlocation.Units.mscrgetfolderlocation.ScrGetFolderLocation.Folder.Items.get_Strings(SysUtils.StrToInt(mui.Units.mui.GetFolderLocation.get_Strings(mui.Units.mui.GetFolderLocation.IndexOf(Guid) + 2))) + " into " + mui.Units.mui.GetFolderLocation.get_Strings(mui.Units.mui.GetFolderLocation.IndexOf(Guid) + 1);
        }
        if (System.String.Compare(Kind, "Get System Settings") == 0) 
          Res = "Get System Setting " + mscrgetsystemsettings.Units.mscrgetsystemsettings.scrGetSystemSettings.Capability.Items.get_Strings(SysUtils.StrToInt(mui.Units.mui.GetSystemSettings.get_Strings(mui.Units.mui.GetSystemSettings.IndexOf(Guid) + 2))) + " into " + mui.Units.mui.GetSystemSettings.get_Strings(mui.Units.mui.GetSystemSettings.IndexOf(Guid) + 1);
        if (System.String.Compare(Kind, "Check File Version") == 0) 
          Res = "Check File Version " + mui.Units.mui.CheckVersion.get_Strings(mui.Units.mui.CheckVersion.IndexOf(Guid) + 2) + " into Variable " + mui.Units.mui.CheckVersion.get_Strings(mui.Units.mui.CheckVersion.IndexOf(Guid) + 1);
        // Field 3 is not used in this text. The line is built from fields 1 and 2 joined by a
        // backslash, then the section from field 4 in brackets, then key=value from fields 5 and
        // 6.
        if (System.String.Compare(Kind, "Edit INI File") == 0) 
          Res = "Edit INI File " + mui.Units.mui.EditIni.get_Strings(mui.Units.mui.EditIni.IndexOf(Guid) + 1) + "\\" + mui.Units.mui.EditIni.get_Strings(mui.Units.mui.EditIni.IndexOf(Guid) + 2) + ", [" + mui.Units.mui.EditIni.get_Strings(mui.Units.mui.EditIni.IndexOf(Guid) + 4) + "] " + mui.Units.mui.EditIni.get_Strings(mui.Units.mui.EditIni.IndexOf(Guid) + 5) + "=" + mui.Units.mui.EditIni.get_Strings(mui.Units.mui.EditIni.IndexOf(Guid) + 6);
        if (System.String.Compare(Kind, "Install Files") == 0)
        {
          Res = "Install Files " + mui.Units.mui.InstallFiles.get_Strings(mui.Units.mui.InstallFiles.IndexOf(Guid) + 1) + " to " + mui.Units.mui.InstallFiles.get_Strings(mui.Units.mui.InstallFiles.IndexOf(Guid) + 3);
          // The bracketed options part is written only when at least one of the flags at fields
          // 10, 11 and 12 is true.
          if (mscriptexec.Units.mscriptexec.StrToBool(mui.Units.mui.InstallFiles.get_Strings(mui.Units.mui.InstallFiles.IndexOf(Guid) + 10)) || mscriptexec.Units.mscriptexec.StrToBool(mui.Units.mui.InstallFiles.get_Strings(mui.Units.mui.InstallFiles.IndexOf(Guid) + 11)) || mscriptexec.Units.mscriptexec.StrToBool(mui.Units.mui.InstallFiles.get_Strings(mui.Units.mui.InstallFiles.IndexOf(Guid) + 12)))
          {
            Res += " (";
            if (mscriptexec.Units.mscriptexec.StrToBool(mui.Units.mui.InstallFiles.get_Strings(mui.Units.mui.InstallFiles.IndexOf(Guid) + 10)))
              Res += "Shared, ";
            if (mscriptexec.Units.mscriptexec.StrToBool(mui.Units.mui.InstallFiles.get_Strings(mui.Units.mui.InstallFiles.IndexOf(Guid) + 11)))
              Res += "Permanent, ";
            if (mscriptexec.Units.mscriptexec.StrToBool(mui.Units.mui.InstallFiles.get_Strings(mui.Units.mui.InstallFiles.IndexOf(Guid) + 12)))
              Res += "Never Overwrite, ";
            // Each chosen option ends with ", ". This branch runs only when some option was added,
            // so there is always a trailing ", " to strip. For example, Shared and Never Overwrite
            // give " (Shared, Never Overwrite)".
            Res = Res.Remove(Res.Length - 2, 2);
            Res += ")";
          }
        }
        if (System.String.Compare(Kind, "Does File/Folder Exist") == 0)
        {
          if (mscriptexec.Units.mscriptexec.StrToBool(mui.Units.mui.DoesExist.get_Strings(mui.Units.mui.DoesExist.IndexOf(Guid) + 3)))
            Res = "Does File Exist ";
          else 
            Res = "Does Folder Exist ";
          Res = Res + mui.Units.mui.DoesExist.get_Strings(mui.Units.mui.DoesExist.IndexOf(Guid) + 2) + " (get result into variable " + mui.Units.mui.DoesExist.get_Strings(mui.Units.mui.DoesExist.IndexOf(Guid) + 1) + ")";
        }
        if (System.String.Compare(Kind, "Run Program") == 0)
        {
          // The program comes from field 1 and its parameters from field 3, and the field 4 flag
          // appends " (WAIT)".
          Res = "Run Program " + mui.Units.mui.RunProgram.get_Strings(mui.Units.mui.RunProgram.IndexOf(Guid) + 1) + " " + mui.Units.mui.RunProgram.get_Strings(mui.Units.mui.RunProgram.IndexOf(Guid) + 3);
          if (mscriptexec.Units.mscriptexec.StrToBool(mui.Units.mui.RunProgram.get_Strings(mui.Units.mui.RunProgram.IndexOf(Guid) + 4))) 
            Res = Res + " (WAIT)";
        }
        // The path is shown as field 3, a backslash, then field 2, and the target as field 1.
        if (System.String.Compare(Kind, "Create Shortcut") == 0) 
          Res = "Create Shortcut " + mui.Units.mui.Short.get_Strings(mui.Units.mui.Short.IndexOf(Guid) + 3) + "\\" + mui.Units.mui.Short.get_Strings(mui.Units.mui.Short.IndexOf(Guid) + 2) + " to " + mui.Units.mui.Short.get_Strings(mui.Units.mui.Short.IndexOf(Guid) + 1);
        if (System.String.Compare(Kind, "Read Registry") == 0)
        {
          String Root = String.Empty;
          // Field 2 holds the root key as an index from 0 to 4. Any other value leaves Root empty,
          // and the line then starts with a backslash. Field 3 is the key path, field 4 the value
          // name and field 1 the variable.
          Int32 RootIndex = SysUtils.StrToInt(mui.Units.mui.ReadReg.get_Strings(mui.Units.mui.ReadReg.IndexOf(Guid) + 2));
          if (RootIndex == 0)
            Root = "HKCR";
          else if (RootIndex == 1)
            Root = "HKCU";
          else if (RootIndex == 2)
            Root = "HKLM";
          else if (RootIndex == 3)
            Root = "HKU";
          else if (RootIndex == 4) 
            Root = "HKCC";
          Res = "Read Registry Key " + Root + "\\" + mui.Units.mui.ReadReg.get_Strings(mui.Units.mui.ReadReg.IndexOf(Guid) + 3) + "\\" + mui.Units.mui.ReadReg.get_Strings(mui.Units.mui.ReadReg.IndexOf(Guid) + 4) + " into " + mui.Units.mui.ReadReg.get_Strings(mui.Units.mui.ReadReg.IndexOf(Guid) + 1);
        }
        if (System.String.Compare(Kind, "Write Registry") == 0)
        {
          String Root = String.Empty;
          // Write Registry uses the same field layout as Read Registry, except field 5 is the data
          // written. Its index 4 maps to its own root text.
          Int32 RootIndex = SysUtils.StrToInt(mui.Units.mui.WriteReg.get_Strings(mui.Units.mui.WriteReg.IndexOf(Guid) + 2));
          if (RootIndex == 0)
            Root = "HKCR";
          else if (RootIndex == 1)
            Root = "HKCU";
          else if (RootIndex == 2)
            Root = "HKLM";
          else if (RootIndex == 3)
            Root = "HKU";
          else if (RootIndex == 4) 
            Root = "HKUD";
          Res = "Write Registry Key " + Root + "\\" + mui.Units.mui.WriteReg.get_Strings(mui.Units.mui.WriteReg.IndexOf(Guid) + 3) + "\\" + mui.Units.mui.WriteReg.get_Strings(mui.Units.mui.WriteReg.IndexOf(Guid) + 4) + ", " + mui.Units.mui.WriteReg.get_Strings(mui.Units.mui.WriteReg.IndexOf(Guid) + 5);
        }
        if (System.String.Compare(Kind, "Delete Files") == 0) 
          Res = "Delete Files " + mui.Units.mui.DeleteFiles.get_Strings(mui.Units.mui.DeleteFiles.IndexOf(Guid) + 1) + "\\" + mui.Units.mui.DeleteFiles.get_Strings(mui.Units.mui.DeleteFiles.IndexOf(Guid) + 2);
        if (System.String.Compare(Kind, "Copy/Move Local Files") == 0)
        {
          String Mode = String.Empty;
          // The field 5 flag picks Copy when true and Move when false. The source is field 1\field
          // 2 and the destination is field 3\field 4.
          if (mscriptexec.Units.mscriptexec.StrToBool(mui.Units.mui.LocalFiles.get_Strings(mui.Units.mui.LocalFiles.IndexOf(Guid) + 5)))
            Mode = "Copy";
          else 
            Mode = "Move";
          Res = Mode + " Local Files " + mui.Units.mui.LocalFiles.get_Strings(mui.Units.mui.LocalFiles.IndexOf(Guid) + 1) + "\\" + mui.Units.mui.LocalFiles.get_Strings(mui.Units.mui.LocalFiles.IndexOf(Guid) + 2) + " to " + mui.Units.mui.LocalFiles.get_Strings(mui.Units.mui.LocalFiles.IndexOf(Guid) + 3) + "\\" + mui.Units.mui.LocalFiles.get_Strings(mui.Units.mui.LocalFiles.IndexOf(Guid) + 4);
        }
        if (System.String.Compare(Kind, "Web Media Block") == 0)
        {
          // An empty field 1 marks the offline block. Otherwise field 1 is named, and the field 3
          // flag adds the exclusion note. Both forms are closed by the shared "]" below.
          if (System.String.Compare(mui.Units.mui.MediaBlock.get_Strings(mui.Units.mui.MediaBlock.IndexOf(Guid) + 1), "") == 0)
            Res = "[OFFLINE CONTENT";
          else 
          {
            Res = "[DEFINE WEB MEDIA " + mui.Units.mui.MediaBlock.get_Strings(mui.Units.mui.MediaBlock.IndexOf(Guid) + 1);
            if (mscriptexec.Units.mscriptexec.StrToBool(mui.Units.mui.MediaBlock.get_Strings(mui.Units.mui.MediaBlock.IndexOf(Guid) + 3)))
              Res += ", Exclude from Build";
          }
          Res += "]";
        }
        if (System.String.Compare(Kind, "Label") == 0) 
          Res = "label: " + mui.Units.mui.eLabel.get_Strings(mui.Units.mui.eLabel.IndexOf(Guid) + 1);
        if (System.String.Compare(Kind, "GoTo Label") == 0) 
          Res = "GoTo Label: " + mui.Units.mui.gLabel.get_Strings(mui.Units.mui.gLabel.IndexOf(Guid) + 1);
        if (System.String.Compare(Kind, "Mathematics") == 0)
        {
          // The line reads as an assignment: field 4 is the result, field 1 the left operand,
          // field 3 the operator index and field 2 the right operand. For example, fields "A",
          // "B", "2", "C" give "C = A * B".
          Res = mui.Units.mui.Maths.get_Strings(mui.Units.mui.Maths.IndexOf(Guid) + 4) + " = " + mui.Units.mui.Maths.get_Strings(mui.Units.mui.Maths.IndexOf(Guid) + 1) + " ";
          Int32 OperatorIndex = SysUtils.StrToInt(mui.Units.mui.Maths.get_Strings(mui.Units.mui.Maths.IndexOf(Guid) + 3));
          if (OperatorIndex == 0)
            Res += "+";
          else if (OperatorIndex == 1)
            Res += "-";
          else if (OperatorIndex == 2)
            Res += "*";
          else if (OperatorIndex == 3)
            Res += "/";
          Res += " " + mui.Units.mui.Maths.get_Strings(mui.Units.mui.Maths.IndexOf(Guid) + 2);
        }
        if (System.String.Compare(Kind, "Read from Text File") == 0)
        {
          Res = "Read from Text File " + mui.Units.mui.ReadText.get_Strings(mui.Units.mui.ReadText.IndexOf(Guid) + 1) + " into Variable " + mui.Units.mui.ReadText.get_Strings(mui.Units.mui.ReadText.IndexOf(Guid) + 2);
          if (System.String.Compare(mui.Units.mui.ReadText.get_Strings(mui.Units.mui.ReadText.IndexOf(Guid) + 3), "") != 0) 
            Res = Res + " (get EOF into " + mui.Units.mui.ReadText.get_Strings(mui.Units.mui.ReadText.IndexOf(Guid) + 3) + ")";
        }
        if (System.String.Compare(Kind, "Write to Text File") == 0)
        {
          Res = "Write into Text File " + mui.Units.mui.WriteText.get_Strings(mui.Units.mui.WriteText.IndexOf(Guid) + 1) + " from Value " + mui.Units.mui.WriteText.get_Strings(mui.Units.mui.WriteText.IndexOf(Guid) + 2) + " (";
          // A true field 3 flag means the value is written at the start of the file. Otherwise it
          // goes at the end.
          if (mscriptexec.Units.mscriptexec.StrToBool(mui.Units.mui.WriteText.get_Strings(mui.Units.mui.WriteText.IndexOf(Guid) + 3)))
            Res += "at start of file";
          else 
            Res += "at end of file";
          Res += ")";
        }
        if (System.String.Compare(Kind, "Get INI File Settings") == 0) 
          Res = "Get INI " + mui.Units.mui.GetINI.get_Strings(mui.Units.mui.GetINI.IndexOf(Guid) + 2) + ", [" + mui.Units.mui.GetINI.get_Strings(mui.Units.mui.GetINI.IndexOf(Guid) + 3) + "] " + mui.Units.mui.GetINI.get_Strings(mui.Units.mui.GetINI.IndexOf(Guid) + 4) + " Value into Variable " + mui.Units.mui.GetINI.get_Strings(mui.Units.mui.GetINI.IndexOf(Guid) + 1);
        if (System.String.Compare(Kind, "Install Service") == 0) 
          Res = "Install Service " + mui.Units.mui.Service.get_Strings(mui.Units.mui.Service.IndexOf(Guid) + 1) + " to " + mui.Units.mui.Service.get_Strings(mui.Units.mui.Service.IndexOf(Guid) + 2) + " as " + mui.Units.mui.Service.get_Strings(mui.Units.mui.Service.IndexOf(Guid) + 4);
        if (System.String.Compare(Kind, "Control Service") == 0)
        {
          Res = "Control Service " + mui.Units.mui.Control.get_Strings(mui.Units.mui.Control.IndexOf(Guid) + 1);
          Res += ": ";
          // Field 3 is an action index from 0 to 5: the first three are install-time actions and
          // the last three their uninstall-time mirrors. An index outside that range leaves only
          // "Control Service name: ".
          Int32 ActionIndex = SysUtils.StrToInt(mui.Units.mui.Control.get_Strings(mui.Units.mui.Control.IndexOf(Guid) + 3));
          if (ActionIndex == 0)
            Res += "start on install";
          else if (ActionIndex == 1)
            Res += "stop on install";
          else if (ActionIndex == 2)
            Res += "stop and delete on install";
          else if (ActionIndex == 3)
            Res += "start on uninstall";
          else if (ActionIndex == 4)
            Res += "stop on uninstall";
          else if (ActionIndex == 5)
            Res += "stop and delete on uninstall";
          if (mscriptexec.Units.mscriptexec.StrToBool(mui.Units.mui.Control.get_Strings(mui.Units.mui.Control.IndexOf(Guid) + 5))) 
            Res += " [wait for completion]";
        }
        if (System.String.Compare(Kind, "Install ODBC Driver") == 0) 
          Res = "Install ODBC Driver " + mui.Units.mui.Driver.get_Strings(mui.Units.mui.Driver.IndexOf(Guid) + 2) + " as " + mui.Units.mui.Driver.get_Strings(mui.Units.mui.Driver.IndexOf(Guid) + 1);
        if (System.String.Compare(Kind, "Create ODBC DSN") == 0) 
          Res = "Create ODBC DSN " + mui.Units.mui.DSN.get_Strings(mui.Units.mui.DSN.IndexOf(Guid) + 1) + " (uses driver " + mui.Units.mui.DSN.get_Strings(mui.Units.mui.DSN.IndexOf(Guid) + 2) + ")";
        if (System.String.Compare(Kind, "Delete Registry") == 0)
        {
          String Root = String.Empty;
          // The field 4 flag decides both the label and the tail. When it is true the text says
          // KEY and ends in "*.*"; when false it says VALUE and ends with the value name from
          // field 3. The root index is in field 1 here, not field 2 as in Read Registry.
          if (mscriptexec.Units.mscriptexec.StrToBool(mui.Units.mui.DeleteReg.get_Strings(mui.Units.mui.DeleteReg.IndexOf(Guid) + 4)))
            Root = "KEY";
          else 
            Root = "VALUE";
          Int32 RootIndex = SysUtils.StrToInt(mui.Units.mui.DeleteReg.get_Strings(mui.Units.mui.DeleteReg.IndexOf(Guid) + 1));
          if (RootIndex == 0)
            Root += " " + "HKCR";
          else if (RootIndex == 1)
            Root += " " + "HKCU";
          else if (RootIndex == 2)
            Root += " " + "HKLM";
          else if (RootIndex == 3)
            Root += " " + "HKU";
          else if (RootIndex == 4)
            Root += " " + "HKCC";
          Res = "Delete Registry " + Root + "\\" + mui.Units.mui.DeleteReg.get_Strings(mui.Units.mui.DeleteReg.IndexOf(Guid) + 2) + "\\";
          if (!mscriptexec.Units.mscriptexec.StrToBool(mui.Units.mui.DeleteReg.get_Strings(mui.Units.mui.DeleteReg.IndexOf(Guid) + 4))) 
            Res += mui.Units.mui.DeleteReg.get_Strings(mui.Units.mui.DeleteReg.IndexOf(Guid) + 3);
          else 
            Res += "*.*";
        }
        if (System.String.Compare(Kind, "Is MSI Setup Installed") == 0) 
          Res = "Get Installed State for " + mui.Units.mui.IsMSI.get_Strings(mui.Units.mui.IsMSI.IndexOf(Guid) + 1) + " into Variable " + mui.Units.mui.IsMSI.get_Strings(mui.Units.mui.IsMSI.IndexOf(Guid) + 2);
        if (System.String.Compare(Kind, "Terminate Program") == 0) 
          Res = "Terminate Program " + mui.Units.mui.Kill.get_Strings(mui.Units.mui.Kill.IndexOf(Guid) + 1);
        if (System.String.Compare(Kind, "Extract Path") == 0)
        {
          // An index outside 0 to 5 leaves Res null. C# string concatenation treats null as empty,
          // so the line becomes ": " followed by the path in field 1.
          Int32 PartIndex = SysUtils.StrToInt(mui.Units.mui.ExtractPath.get_Strings(mui.Units.mui.ExtractPath.IndexOf(Guid) + 2));
          if (PartIndex == 0)
            Res = "Extract Full File Name";
          else if (PartIndex == 1)
            Res = "Extract File Name Only";
          else if (PartIndex == 2)
            Res = "Extract File Extension Only";
          else if (PartIndex == 3)
            Res = "Extract File Folder";
          else if (PartIndex == 4)
            Res = "Extract Parent Folder";
          else if (PartIndex == 5)
            Res = "Extract Parent Drive";
          Res = Res + ": " + mui.Units.mui.ExtractPath.get_Strings(mui.Units.mui.ExtractPath.IndexOf(Guid) + 1);
        }
        return Res;
      }
    }
    
    /// <summary>
    /// Appends a record's Offset data fields, in order, to AppendToList. The Guid itself is not
    /// added. An Offset of 0 or -1 appends nothing.
    /// </summary>
    public void RenderFunctionToClipboard(String Kind, String Guid, TStrings AppendToList)
    {
      Int32 Offset = 0;
      TStringList Dest = default(TStringList);
      GetFunctionOffsets(Kind, ref Dest, ref Offset);
      for (int Index = 1; Index <= Offset; Index++)
        AppendToList.Add(Dest.get_Strings(Dest.IndexOf(Guid) + Index));
    }
    
    /// <summary>
    /// Rebuilds a record in the list GetFunctionOffsets picks for Kind. It adds Guid first, then
    /// copies the Offset lines that follow Guid in Items. It returns how many data lines were
    /// consumed, with -1 reported as 0 so callers can step past them.
    /// </summary>
    public Int32 RenderFunctionFromClipboard(String Kind, String Guid, TStrings Items)
    {
      Int32 Offset = 0;
      TStringList Dest = default(TStringList);
      GetFunctionOffsets(Kind, ref Dest, ref Offset);
      if (Dest != null) 
        Dest.Add(Guid);
      // Items must contain Guid followed by at least Offset lines. Each copy looks up the Guid
      // again and reads the entry Cnt places after it.
      for (int Cnt = 1; Cnt <= Offset; Cnt++)
        Dest.Add(Items.get_Strings(Items.IndexOf(Guid) + Cnt));
      if (Offset == -1) 
        Offset = 0;
      return Offset;
    }
        
    /// <summary>
    /// Recomputes one pixel indent per Script line into IndentHash, where entry n belongs to line
    /// n. The base indent grows with the number of digits in the line count: IndentDepth is the
    /// digit count plus 3, up to 9999 lines. From 10000 lines on, the previous IndentDepth stays.
    /// </summary>
    public void RehashIndents()
    {
      if (Script.Items.Count < 10) 
        mui.Units.mui.IndentDepth = 4;
      else if (Script.Items.Count < 100) 
        mui.Units.mui.IndentDepth = 5;
      else if (Script.Items.Count < 1000) 
        mui.Units.mui.IndentDepth = 6;
      else if (Script.Items.Count < 10000) 
        mui.Units.mui.IndentDepth = 7;
      bool IfLoopWizLoopFlag = false;
      int Indent = 0;
      // Indent starts at the base, FontWidth × IndentDepth. For example, FontWidth 7 with 5 lines
      // gives 7 × 4 = 28 pixels.
      Indent = mui.Units.mui.FontWidth * mui.Units.mui.IndentDepth;
      // The hash is cleared first so its entries line up with Script item indexes from zero.
      mui.Units.mui.IndentHash.Clear();
      for (int Cnt = 1; Cnt <= Script.Items.Count; Cnt++)
      {
        String Line = Script.Items.get_Strings(Cnt - 1);
        if (Line != null) 
          Line = Line.ToLower();
        else 
          Line = "";
        // Lines are lowered first, so the prefix tests ignore case. A Pos result of 1 means the
        // line starts with the text. An end line drops by two font widths before its own indent is
        // recorded, so it aligns with its opening line. It never drops below the base.
        if (Elrevia.Delphi.Units.System.Pos("end", Line) == 1) 
        {
          if (Indent > mui.Units.mui.FontWidth * mui.Units.mui.IndentDepth) 
            Indent -= mui.Units.mui.FontWidth * 2;
        }
        // The indent is recorded before any increase from this line, so an if or wizard loop line
        // stays at the outer level and only the lines after it move in. For example, "if", "set",
        // "end" at base 28 with FontWidth 7 record 28, 42, 28.
        mui.Units.mui.IndentHash.Add(System.Convert.ToString(Indent));
        // Only lines that start with "if" or "wizard loop" open a level. "else if" and the
        // bracketed compiler forms do not, because they start with other text.
        if (Elrevia.Delphi.Units.System.Pos("if", Line) == 1) 
          IfLoopWizLoopFlag = true;
        else 
          IfLoopWizLoopFlag = Elrevia.Delphi.Units.System.Pos("wizard loop", Line) == 1;
        if (IfLoopWizLoopFlag) 
          Indent += mui.Units.mui.FontWidth * 2;
      }
      // These are the counts just below and at each point where IndentDepth changes. Repainting
      // there means the list is redrawn when the base indent may have moved, which a plain item
      // change might not trigger.
      if (Script.Items.Count == 9 || Script.Items.Count == 10 || Script.Items.Count == 99 || Script.Items.Count == 100 || Script.Items.Count == 999 || Script.Items.Count == 1000) 
        Script.Repaint();
      mui.Units.mui.SetHorizontalScrollBar(Script);
    }
  }
}
