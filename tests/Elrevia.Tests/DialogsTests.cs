/*
 * Drives the script-command dialogs the way a user does. The UI property creates every command
 * form once. Insert double-clicks an entry in the Actions list, lets a callback fill the dialog
 * that opens and presses its OK button. Edit reopens the first script line's dialog the same way.
 * Each test checks the script line's text and, through Record, the fields saved for that line in
 * the command's own list in mui; those fields sit just after the line's reference. Failures raised
 * inside a dialog are held and rethrown after OK, so no modal dialog stays open. InProject and the
 * ODBC and plug-in tests set up and restore folders, paths and registry keys around their work.
 */
using System;
using System.Linq;
using Elrevia.Vcl;
using Xunit;
using WF = System.Windows.Forms;

namespace Elrevia.Tests
{
  /// <summary>The script-command dialogs, built from their text layouts (run under Xvfb): each command
  /// is double-clicked in the main window's Actions list, its dialog filled and closed with its OK
  /// button; the line and the record it adds are checked, then the line is edited (the dialog comes
  /// back filled with the record).</summary>
  public class DialogsTests : IDisposable
  {
    /// <summary>The commands a test added are left unsaved, but the project is not marked as changed
    /// (no save prompt for the tests after).</summary>
    public void Dispose() { mui.Units.mui.Dirty = false; }

    /// <summary>
    /// Static, so the form creation and fresh project in UI happen once for all tests in the class.
    /// </summary>
    static bool Made;

    /// <summary>The main window and every command dialog global, made as melvirio.Main makes them.</summary>
    static mui.TUI UI
    {
      get
      {
        var U = MainWindow.UI;
        if (!Made)
        {
          Made = true;
          // Form types are taken from the namespaces holding command dialogs: those starting with
          // mscr, plus three named ones.
          foreach (var T in typeof(mui.TUI).Assembly.GetTypes().Where(t => t.Namespace != null && typeof(TCustomForm).IsAssignableFrom(t)
            && (t.Namespace.StartsWith("mscr") || t.Namespace == "mapplychanges" || t.Namespace == "madddialog" || t.Namespace == "mproject")))
          {
            // Each unit keeps its form in a static field of the form's own type, on the class
            // <namespace>.Units.<namespace>. The first such field is used.
            var G = T.Assembly.GetType(T.Namespace + ".Units." + T.Namespace)?.GetFields().FirstOrDefault(f => f.FieldType == T);
            // A type with no such field, or whose field is already set, is skipped, so no form is
            // created twice.
            if (G == null || G.GetValue(null) != null) continue;
            object F = null;
            // The form is created through Application.CreateForm with the class reference held in
            // the type's nested MetaClass.Instance, then stored in the unit's field.
            Elrevia.Vcl.Units.Forms.Application.CreateForm((Elrevia.Delphi.ClassReference)T.GetNestedType("MetaClass").GetField("Instance").GetValue(null), ref F);
            G.SetValue(null, F);
          }
          // A fresh project, whatever the tests before left in the script, in the code view (where
          // the Actions list and the script are).
          mui.Units.mui.Dirty = false;
          // Dirty is cleared first so that CreateNewProject raises no save prompt.
          U.CreateNewProject();
          U.Code1Click(U);
        }
        return U;
      }
    }

    /// <summary>Presses the dialog's OK button (BitBtn1, or OK) as the user does.</summary>
    static void OK(TCustomForm F)
    {
      // The button is looked up by field name: BitBtn1 first, then OK. Its native button is
      // clicked so the dialog's own click handling runs.
      var B = (TWinControl)(F.GetType().GetField("BitBtn1") ?? F.GetType().GetField("OK")).GetValue(F);
      ((WF.Button)WF.Control.FromHandle((IntPtr)B.Handle)).PerformClick();
    }

    /// <summary>Double-clicks Kind in the Actions list with no line selected: each dialog that opens
    /// and is a T gets Fill, then OK. Returns the text of the added first line.</summary>
    static string Insert<T>(string Kind, Action<T> Fill) where T : TCustomForm
    {
      var U = UI;
      // With no line selected, the new line goes to the top of the script, which is why Items[0]
      // is returned.
      U.Script.ItemIndex = -1;
      // The Actions entry is chosen by its text; a name missing from the list gives -1.
      U.Actions.ItemIndex = U.Actions.Items.IndexOf(Kind);
      // The count taken before the double-click lets the check below prove that exactly one line
      // was added.
      int N = U.Script.Items.Count;
      WF.Application.DoEvents(); // the program's message loop runs before a double-click
      Exception E = null;
      // Fill runs only for dialogs that are a T; any other dialog is just confirmed. The first
      // exception from Fill is kept and OK is still pressed, so the modal loop ends before the
      // failure is reported.
      MainWindow.Modal(() => U.ActionsDblClick(U.Actions), F => { try { if (F is T D) Fill(D); } catch (Exception X) { E = E ?? X; } OK(F); });
      // Rethrowing through ExceptionDispatchInfo keeps the assertion's original stack trace.
      if (E != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(E).Throw();
      Assert.Equal(N + 1, U.Script.Items.Count);
      return U.Script.Items[0];
    }

    /// <summary>Edits the first line: its dialog (a T) is checked and changed by Fill, then OK.</summary>
    static string Edit<T>(Action<T> Fill) where T : TCustomForm
    {
      Exception E = null;
      Assert.Equal(1, MainWindow.Modal(() => Assert.True(UI.RenderUpdateScript(0)), F => { try { Fill((T)F); } catch (Exception X) { E = E ?? X; } OK(F); }));
      if (E != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(E).Throw();
      return UI.Script.Items[0];
    }

    /// <summary>The fields of the first line's record in List (after its GUID).</summary>
    static string[] Record(TStringList List, int N)
    {
      // The first line's reference marks where its record starts in List. For a comment "Hello",
      // the one entry after the reference is "Hello".
      int I = List.IndexOf(mui.Units.mui.ScriptReferences[0]);
      Assert.NotEqual(-1, I);
      return Enumerable.Range(I + 1, N).Select(i => List[i]).ToArray();
    }

    /// <summary>
    /// Selecting by text and asserting the index isn't -1 makes an entry that isn't offered fail
    /// here rather than later.
    /// </summary>
    static void Pick(Elrevia.Vcl.StdCtrls.TCustomComboBox C, string S) { C.ItemIndex = C.Items.IndexOf(S); Assert.NotEqual(-1, C.ItemIndex); }

    /// <summary>Runs Job in a new project folder with no dialogs (for Display Dialog and Apply
    /// Changes), beside the themes' dialogs (copied beside the tests too); then the project as it was.</summary>
    static void InProject(Action<string> Job)
    {
      // The folder name ends in '/' so callers can append names such as "Test.mpr" or
      // "welcome.dfm" directly. The current EXEDIR, PROJDIR and project name are kept for the
      // finally.
      string D = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "dialogstests" + Guid.NewGuid().ToString("N")) + "/", Exedir = mUtils.Units.mUtils.EXEDIR,
        Projdir = mUtils.Units.mUtils.PROJDIR, Name = mui.Units.mui.CurrentProjectName;
      System.IO.Directory.CreateDirectory(D);
      // EXEDIR points at the test assembly's folder, where the themes' dialogs are found.
      mUtils.Units.mUtils.EXEDIR = System.IO.Path.GetDirectoryName(typeof(DialogsTests).Assembly.Location) + "/";
      mUtils.Units.mUtils.PROJDIR = D;
      mui.Units.mui.CurrentProjectName = D + "Test.mpr";
      // Clearing DialogFiles before and after keeps dialogs from passing between this job and
      // other tests.
      mui.Units.mui.DialogFiles.Clear();
      try { Job(D); }
      finally
      {
        mUtils.Units.mUtils.EXEDIR = Exedir;
        mui.Units.mui.CurrentProjectName = Name;
        mUtils.Units.mUtils.PROJDIR = Projdir;
        mui.Units.mui.DialogFiles.Clear();
        System.IO.Directory.Delete(D, true);
      }
    }

    [Fact]
    public void CommentIsAddedAndEdited()
    {
      // The line shows the comment after "// ", and its Comments record holds the one field.
      Assert.Equal("// Hello", Insert<mscrcomment.TscrComment>("Comment", D => D.Comment.Text = "Hello"));
      Assert.Equal(new[] { "Hello" }, Record(mui.Units.mui.Comments, 1));
      Assert.Equal("// Bye", Edit<mscrcomment.TscrComment>(D => { Assert.Equal("Hello", D.Comment.Text); D.Comment.Text = "Bye"; }));
    }

    [Fact]
    public void SetVariableIsOfferedByTheVariableLists()
    {
      Assert.Equal("Set Variable COLOUR to red", Insert<mscrsetvariable.TscrSetVariable>("Set Variable", D => { D.Variable.Text = "COLOUR"; D.Value.Text = "red"; }));
      Assert.Equal(new[] { "COLOUR", "red" }, Record(mui.Units.mui.SetVariable, 2));
      // The dialog comes back with the stored variable and value. Only the value changes, so the
      // line ends in blue.
      Assert.Equal("Set Variable COLOUR to blue", Edit<mscrsetvariable.TscrSetVariable>(D => { Assert.Equal("COLOUR", D.Variable.Text); Assert.Equal("red", D.Value.Text); D.Value.Text = "blue"; }));
      // Convert Path offers the variable set above; short or long path.
      Assert.Equal("Convert to Long Path: COLOUR ", Insert<mscrconvertpath.TscrConvertPath>("Convert Path", D => { Pick(D.Variable, "COLOUR"); D.LongPath.Checked = true; }));
      Assert.Equal(new[] { "COLOUR", "FALSE" }, Record(mui.Units.mui.ConvertPath, 2));
      // Choosing ShortPath on edit changes the line's wording only.
      Assert.Equal("Convert to Short Path: COLOUR ", Edit<mscrconvertpath.TscrConvertPath>(D => { Assert.Equal("COLOUR", D.Variable.Text); Assert.True(D.LongPath.Checked); D.ShortPath.Checked = true; }));
    }

    [Fact]
    public void IfKindsShareOneDialog()
    {
      string Caption = null;
      // Comparison index 1 reads as Contains, and the not check puts "not" before it.
      Assert.Equal("if Variable A not Contains b", Insert<mscrif.TscrIf>("If", D => { Caption = D.Caption; D.Variable.Text = "A"; D.Comparison.ItemIndex = 1; D.CompareWith.Text = "b"; D.notCheck.Checked = true; }));
      Assert.Equal("If", Caption);
      // The record keeps the comparison by index, "1", and the not flag as "TRUE".
      Assert.Equal(new[] { "A", "1", "b", "TRUE" }, Record(mui.Units.mui.xIf, 4));
      // Index 2 reads as Greater Than, and clearing not drops the word.
      Assert.Equal("if Variable A Greater Than 3", Edit<mscrif.TscrIf>(D => { Assert.Equal(1, D.Comparison.ItemIndex); Assert.True(D.notCheck.Checked); D.Comparison.ItemIndex = 2; D.CompareWith.Text = "3"; D.notCheck.Checked = false; }));
      // Else If and Compiler Variable If open the same TscrIf form; only its caption and the
      // line's prefix differ. Left at its first comparison, the line reads Equals.
      Assert.Equal("else if Variable A Equals b", Insert<mscrif.TscrIf>("Else If", D => { Caption = D.Caption; D.Variable.Text = "A"; D.CompareWith.Text = "b"; }));
      Assert.Equal("Else If", Caption);
      Assert.Equal("[compiler if Variable BUILDMODE Equals CD]", Insert<mscrif.TscrIf>("Compiler Variable If", D => { Caption = D.Caption; D.Variable.Text = "BUILDMODE"; D.CompareWith.Text = "CD"; }));
      Assert.Equal("Compiler Variable If", Caption);
    }

    [Fact]
    public void CommandsWithoutSettingsAddTheirLineAtOnce()
    {
      // Pairs of an Actions entry and its expected line text, walked two at a time below.
      var Lines = new[] { "End", "end", "Else", "else", "Compiler Variable End", "[compiler end]", "Compiler Variable Else", "[compiler else]",
        "Hide Dialog", "Hide Dialog", "Wizard Loop", "wizard loop", "Terminate Install", "Terminate Installation",
        "Reboot Computer", "Reboot Computer", "Reboot and Resume", "Reboot Computer and Resume Setup" };
      for (int i = 0; i < Lines.Length; i += 2)
      {
        int Opened = 0;
        Assert.Equal(Lines[i + 1], Insert<TCustomForm>(Lines[i], D => Opened++));
        // No dialog opened, so Fill never ran.
        Assert.Equal(0, Opened);
        // RenderUpdateScript(0) gives false because such a line has nothing to edit.
        Assert.False(UI.RenderUpdateScript(0));
      }
    }

    [Fact]
    public void MessageBoxKeepsItsMessageOnOneLine()
    {
      // The message's line break is stored and shown as $NEWLINE$, so the script line stays one
      // line.
      Assert.Equal("MessageBox: Setup, Ready?$NEWLINE$Go", Insert<mscrmessagebox.TscrMessageBox>("MessageBox", D =>
      {
        // The Buttons list starts at index 1.
        Assert.Equal(1, D.Buttons.ItemIndex);
        D.Title.Text = "Setup"; D.Message.Lines.Text = "Ready?\r\nGo"; D.Icon.ItemIndex = 2; D.Variable.Text = "ANSWER";
      }));
      // Record order: title, message, icon index, buttons index, variable.
      Assert.Equal(new[] { "Setup", "Ready?$NEWLINE$Go", "2", "1", "ANSWER" }, Record(mui.Units.mui.xMessageBox, 5));
      // Editing splits $NEWLINE$ back into two memo lines.
      Edit<mscrmessagebox.TscrMessageBox>(D => { Assert.Equal(2, D.Message.Lines.Count); Assert.Equal(2, D.Icon.ItemIndex); Assert.Equal("ANSWER", D.Variable.Text); D.Buttons.ItemIndex = 3; });
      // The buttons choice is the fourth field, now "3".
      Assert.Equal("3", Record(mui.Units.mui.xMessageBox, 4)[3]);
    }

    [Fact]
    public void DisplayDialogAndApplyChangesListTheProjectsDialogs()
    {
      // Everything runs in the empty project folder P, so the first Display Dialog finds no dialog
      // to list.
      InProject(P => {
      // No dialog in the project yet: Add Dialog comes first (a whole theme), then Display Dialog.
      bool Added = false;
      Assert.Equal("Display Dialog: welcome", Insert<TCustomForm>("Display Dialog", F =>
      {
        // Add Dialog opens first with Auto checked. Display Dialog opens after it, and by then
        // welcome is offered.
        if (F is madddialog.TAddDialog A) { Assert.True(A.Auto.Checked); Added = true; }
        if (F is mscrdisplaydialog.TscrDisplayDialog D) { Assert.True(D.Modal.Checked); Pick(D.Dialog, "welcome"); D.Variable.Text = "RESULT"; }
      }));
      Assert.True(Added);
      // Adding the dialog wrote welcome.dfm into the project folder.
      Assert.True(System.IO.File.Exists(P + "welcome.dfm"));
      Assert.Equal(new[] { "welcome", "RESULT", "TRUE", "", "TRUE", "FALSE" }, Record(mui.Units.mui.DisplayDialog, 6));
      // Showing it only if a variable holds TRUE or FALSE: the choice is offered once a variable is named.
      Assert.Equal("Display Dialog: welcome (if variable SHOW is FALSE)", Edit<mscrdisplaydialog.TscrDisplayDialog>(D =>
      {
        Assert.Equal("welcome", D.Dialog.Text); Assert.Equal("RESULT", D.Variable.Text); Assert.False(D.vFalse.Enabled);
        // The test calls IfVariableChange itself after naming SHOW, and only then is vFalse
        // enabled.
        D.Modal.Checked = false; D.IfVariable.Text = "SHOW"; D.IfVariableChange(D.IfVariable); Assert.True(D.vFalse.Enabled); D.vFalse.Checked = true;
      }));
      // After the edit, the modal flag is FALSE, SHOW fills the empty fourth field, and the last
      // two flags have swapped.
      Assert.Equal(new[] { "welcome", "RESULT", "FALSE", "SHOW", "FALSE", "TRUE" }, Record(mui.Units.mui.DisplayDialog, 6));
      // Apply Changes: the progress dialog is one of the project's dialogs.
      Assert.Equal("Apply Uninstall (get result into variable DONE)", Insert<mapplychanges.TscrApplyChanges>("Apply Changes", D =>
      {
        // Install is the default; choosing Uninstall changes the line's verb.
        Assert.True(D.Install.Checked); Pick(D.Dialog, "welcome"); D.Variable.Text = "DONE"; D.Uninstall.Checked = true;
      }));
      // The record keeps the chosen dialog, the variable, then the install and uninstall flags.
      Assert.Equal(new[] { "welcome", "DONE", "FALSE", "TRUE" }, Record(mui.Units.mui.ApplyChanges, 4));
      Assert.Equal("Apply Install (get result into variable DONE)", Edit<mapplychanges.TscrApplyChanges>(D => { Assert.Equal("welcome", D.Dialog.Text); D.Install.Checked = true; }));
      });
    }

    [Fact]
    public void ComponentStateDialogsOfferTheDefinedComponents()
    {
      Assert.Equal("Define Component: Core", Insert<mscrdefinecomponent.TscrDefineComponent>("Define Component", D =>
      {
        // Selection starts checked, and the two-line description is stored joined by $NEWLINE$.
        Assert.True(D.Selection.Checked); D.ComponentName.Text = "Core"; D.Description.Lines.Text = "Main\r\nfiles";
      }));
      Assert.Equal(new[] { "Core", "TRUE", "Main$NEWLINE$files" }, Record(mui.Units.mui.DefComponent, 3));
      Edit<mscrdefinecomponent.TscrDefineComponent>(D => { Assert.Equal(2, D.Description.Lines.Count); D.Selection.Checked = false; });
      // Unchecking Selection on edit turns the second field to FALSE.
      Assert.Equal("FALSE", Record(mui.Units.mui.DefComponent, 2)[1]);
      // Core is offered because the Define Component line above defined it; unchecked Selection
      // reads as Deselect.
      Assert.Equal("Deselect Component: Core", Insert<mscrsetcomponent.TscrSetComponent>("Set Component State", D => { Pick(D.ComponentName, "Core"); D.Selection.Checked = false; }));
      Assert.Equal("Select Component: Core", Edit<mscrsetcomponent.TscrSetComponent>(D => { Assert.Equal("Core", D.ComponentName.Text); D.Selection.Checked = true; }));
      // Get Component State offers the same defined component, and the state variable is its
      // second field.
      Assert.Equal("Get Component Core Selection State into Variable PICKED", Insert<mscrgetcomponent.TscrGetComponent>("Get Component State", D => { Pick(D.ComponentName, "Core"); D.State.Text = "PICKED"; }));
      Assert.Equal(new[] { "Core", "PICKED" }, Record(mui.Units.mui.GetComponent, 2));
      Assert.Equal("Get Component Core Selection State into Variable TAKEN", Edit<mscrgetcomponent.TscrGetComponent>(D => { Assert.Equal("PICKED", D.State.Text); D.State.Text = "TAKEN"; }));
    }

    [Fact]
    public void FolderAndSystemQueries()
    {
      Assert.Equal("Create Folder $TARGETDIR$\\Data", Insert<mscrcreatefolder.TscrCreateFolder>("Create Folder", D => D.Folder.Text = "$TARGETDIR$\\Data"));
      Assert.Equal("Create Folder $TARGETDIR$\\Logs", Edit<mscrcreatefolder.TscrCreateFolder>(D => { Assert.Equal("$TARGETDIR$\\Data", D.Folder.Text); D.Folder.Text = "$TARGETDIR$\\Logs"; }));
      // The folder list's entry is stored by position; all users gives the common folder.
      Assert.Equal("Get Common Folder Location Desktop into DESKTOPDIR", Insert<mscrgetfolderlocation.TScrGetFolderLocation>("Get Folder Location", D =>
      {
        // The folder list starts at its first entry with All users checked, which puts "Common" in
        // the line.
        Assert.Equal(0, D.Folder.ItemIndex); Assert.True(D.AllUsers.Checked); D.Variable.Text = "DESKTOPDIR"; Pick(D.Folder, "Desktop");
      }));
      // Desktop is kept as "17" rather than by name, followed by TRUE for all users.
      Assert.Equal(new[] { "DESKTOPDIR", "17", "TRUE" }, Record(mui.Units.mui.GetFolderLocation, 3));
      // Clearing All users drops "Common" from the line.
      Assert.Equal("Get Folder Location Desktop into DESKTOPDIR", Edit<mscrgetfolderlocation.TScrGetFolderLocation>(D => { Assert.Equal("Desktop", D.Folder.Text); Assert.Equal("DESKTOPDIR", D.Variable.Text); D.AllUsers.Checked = false; }));
      // A shortcut's location offers $TARGETDIR$ and the folder variables.
      Assert.Equal("Create Shortcut $DESKTOPDIR$\\App to $TARGETDIR$\\app.exe", Insert<mscrcreateshortcut.TscrCreateShortcut>("Create Shortcut", D =>
      {
        // $DESKTOPDIR$ is offered because the Get Folder Location line above set DESKTOPDIR.
        Assert.Equal(0, D.WindowSize.ItemIndex); Pick(D.Location, "$DESKTOPDIR$"); D.Target.Text = "$TARGETDIR$\\app.exe"; D.Source.Text = "App";
        D.Description.Text = "Runs it"; D.IconIndex.Text = "0"; D.WindowSize.ItemIndex = 1;
      }));
      // The empty entries are fields left blank; the icon index "0" and the window size "1" come
      // last.
      Assert.Equal(new[] { "$TARGETDIR$\\app.exe", "App", "$DESKTOPDIR$", "Runs it", "", "", "", "0", "1" }, Record(mui.Units.mui.Short, 9));
      Edit<mscrcreateshortcut.TscrCreateShortcut>(D => { Assert.Equal("$DESKTOPDIR$", D.Location.Text); Assert.Equal(1, D.WindowSize.ItemIndex); D.Params.Text = "/s"; });
      // The parameters typed on edit are the fifth field.
      Assert.Equal("/s", Record(mui.Units.mui.Short, 5)[4]);
      // Capability starts at index 0, which reads as Administrative permissions.
      Assert.Equal("Get System Setting Administrative permissions into ADMIN", Insert<mscrgetsystemsettings.TscrGetSystemSettings>("Get System Settings", D => { Assert.Equal(0, D.Capability.ItemIndex); D.Variable.Text = "ADMIN"; }));
      Assert.Equal(new[] { "ADMIN", "0" }, Record(mui.Units.mui.GetSystemSettings, 2));
      // Compared with a file or with a version text: only the chosen one can be typed in.
      Assert.Equal("Check File Version $TARGETDIR$\\app.exe into Variable NEWER", Insert<mscrcheckfileversion.TscrCheckFileVersion>("Check File Version", D =>
      {
        // Comparing with a file is the default: File2 is enabled and Text disabled until
        // WithFileClick runs for the version choice, which the test calls itself.
        Assert.True(D.File2.Enabled); Assert.False(D.Text.Enabled);
        D.Variable.Text = "NEWER"; D.File1.Text = "$TARGETDIR$\\app.exe"; D.WithVersion.Checked = true; D.WithFileClick(D.WithVersion);
        Assert.False(D.File2.Enabled); Assert.True(D.Text.Enabled); D.Text.Text = "1.2.0.0";
      }));
      // With a version text chosen, the third field is FALSE and the second-file field is empty;
      // the version text follows.
      Assert.Equal(new[] { "NEWER", "$TARGETDIR$\\app.exe", "FALSE", "", "1.2.0.0" }, Record(mui.Units.mui.CheckVersion, 5));
      // On edit, the version choice comes back with Text already enabled.
      Edit<mscrcheckfileversion.TscrCheckFileVersion>(D => { Assert.True(D.WithVersion.Checked); Assert.True(D.Text.Enabled); Assert.Equal("1.2.0.0", D.Text.Text); });
    }

    [Fact]
    public void FileCommands()
    {
      Assert.Equal("Edit INI File $WINDIR$\\app.ini, [Main] Mode=fast", Insert<mscreditinifile.TscrEditIniFile>("Edit INI File", D =>
      {
        // Action starts at 0, and the path and file name are separate fields.
        Assert.Equal(0, D.Action.ItemIndex); D.FilePath.Text = "$WINDIR$"; D.FileName.Text = "app.ini"; D.Section.Text = "Main"; D.Key.Text = "Mode"; D.Value.Text = "fast";
      }));
      Assert.Equal(new[] { "$WINDIR$", "app.ini", "0", "Main", "Mode", "fast" }, Record(mui.Units.mui.EditIni, 6));
      Edit<mscreditinifile.TscrEditIniFile>(D => { Assert.Equal("Mode", D.Key.Text); D.Action.ItemIndex = 1; });
      // The action index is the third field, now "1".
      Assert.Equal("1", Record(mui.Units.mui.EditIni, 3)[2]);
      Assert.Equal("Install Files C:\\src\\*.* to $TARGETDIR$ (Shared, Permanent)", Insert<mscrinstallfiles.TscrInstallFiles>("Install Files", D =>
      {
        // Only the target is picked from its list. Recursive and Vital don't show in the line;
        // Shared and Permanent do.
        Pick(D.Target, "$TARGETDIR$"); D.Source.Text = "C:\\src\\*.*"; D.Recursive.Checked = true; D.Vital.Checked = true; D.Shared.Checked = true; D.Permanent.Checked = true;
      }));
      Assert.Equal(new[] { "C:\\src\\*.*", "TRUE", "$TARGETDIR$", "FALSE", "FALSE", "FALSE", "TRUE", "FALSE", "FALSE", "TRUE", "TRUE", "FALSE" }, Record(mui.Units.mui.InstallFiles, 12));
      // Never Overwrite is added after the two flags already shown.
      Assert.Equal("Install Files C:\\src\\*.* to $TARGETDIR$ (Shared, Permanent, Never Overwrite)", Edit<mscrinstallfiles.TscrInstallFiles>(D => { Assert.True(D.Recursive.Checked); Assert.Equal("$TARGETDIR$", D.Target.Text); D.Overwrite.Checked = true; }));
      Assert.Equal("Does Folder Exist $TARGETDIR$ (get result into variable THERE)", Insert<mscrfilefolderexist.TscrFileFolderExist>("Does File/Folder Exist", D =>
      {
        // CheckFile is the default; choosing CheckFolder turns the line into Does Folder Exist.
        Assert.True(D.CheckFile.Checked); D.Variable.Text = "THERE"; D.Path.Text = "$TARGETDIR$"; D.CheckFolder.Checked = true;
      }));
      Assert.Equal("Does File Exist $TARGETDIR$ (get result into variable THERE)", Edit<mscrfilefolderexist.TscrFileFolderExist>(D => { Assert.True(D.CheckFolder.Checked); D.CheckFile.Checked = true; }));
      // Installing is the default. In the line, the folder and the file mask are joined by a
      // backslash.
      Assert.Equal("Delete Files $TARGETDIR$\\*.tmp", Insert<mscrdeletefiles.TscrDeleteFiles>("Delete Files", D => { Assert.True(D.Installing.Checked); D.Folder.Text = "$TARGETDIR$"; D.Files.Text = "*.tmp"; D.Uninstalling.Checked = true; }));
      // The last two fields are the installing and uninstalling flags.
      Assert.Equal(new[] { "$TARGETDIR$", "*.tmp", "TRUE", "TRUE" }, Record(mui.Units.mui.DeleteFiles, 4));
      Assert.Equal("Move Local Files C:\\a\\*.txt to C:\\b\\*.bak", Insert<mscrlocalfiles.TscrLocalFiles>("Copy/Move Local Files", D =>
      {
        // Copy is the default; choosing Move gives Move Local Files.
        Assert.True(D.CopyFiles.Checked); D.SourceFolder.Text = "C:\\a"; D.SourceFiles.Text = "*.txt"; D.TargetFolder.Text = "C:\\b"; D.TargetFiles.Text = "*.bak"; D.MoveFiles.Checked = true;
      }));
      Assert.Equal("Copy Local Files C:\\a\\*.txt to C:\\b\\*.bak", Edit<mscrlocalfiles.TscrLocalFiles>(D => { Assert.True(D.MoveFiles.Checked); D.CopyFiles.Checked = true; }));
      Assert.Equal("Get INI C:\\app.ini, [Main] Mode Value into Variable MODE", Insert<mscrgetinifile.TscrGetINI>("Get INI File Settings", D =>
      {
        D.Variable.Text = "MODE"; D.FileName.Text = "C:\\app.ini"; D.Section.Text = "Main"; D.Key.Text = "Mode";
      }));
      // Changing the key on edit replaces it in the line.
      Assert.Equal("Get INI C:\\app.ini, [Main] Level Value into Variable MODE", Edit<mscrgetinifile.TscrGetINI>(D => { Assert.Equal("MODE", D.Variable.Text); D.Key.Text = "Level"; }));
    }

    [Fact]
    public void RegistryCommands()
    {
      Assert.Equal("Read Registry Key HKCU\\Software\\App\\Path into APPPATH", Insert<mscrreadregistry.TscrReadRegistry>("Read Registry", D =>
      {
        // Root starts at index 2; index 1 shows as HKCU in the line.
        Assert.Equal(2, D.Root.ItemIndex); D.Variable.Text = "APPPATH"; D.Root.ItemIndex = 1; D.Key.Text = "Software\\App"; D.Value.Text = "Path";
      }));
      Assert.Equal(new[] { "APPPATH", "1", "Software\\App", "Path" }, Record(mui.Units.mui.ReadReg, 4));
      // Root index 4 shows as HKCC.
      Assert.Equal("Read Registry Key HKCC\\Software\\App\\Path into APPPATH", Edit<mscrreadregistry.TscrReadRegistry>(D => { Assert.Equal(1, D.Root.ItemIndex); D.Root.ItemIndex = 4; }));
      Assert.Equal("Write Registry Key HKLM\\Software\\App\\Count, 3", Insert<mscrwriteregistry.TscrWriteRegistry>("Write Registry", D =>
      {
        // Operation 0 and string data are the defaults. Choosing integer gives the FALSE, TRUE
        // pair at the end of the record.
        Assert.Equal(0, D.Operation.ItemIndex); Assert.True(D.asString.Checked); D.Key.Text = "Software\\App"; D.Value.Text = "Count"; D.Data.Text = "3"; D.asInteger.Checked = true;
      }));
      // Root is stored as "2", which shows as HKLM in the line.
      Assert.Equal(new[] { "0", "2", "Software\\App", "Count", "3", "FALSE", "TRUE" }, Record(mui.Units.mui.WriteReg, 7));
      Edit<mscrwriteregistry.TscrWriteRegistry>(D => { Assert.True(D.asInteger.Checked); Assert.Equal("3", D.Data.Text); D.Operation.ItemIndex = 1; });
      // The operation is the first field, now "1".
      Assert.Equal("1", Record(mui.Units.mui.WriteReg, 1)[0]);
      // A deleted key shows with \*.* appended. On edit, choosing a value shows VALUE and the
      // value's name instead.
      Assert.Equal("Delete Registry KEY HKLM\\Software\\App\\*.*", Insert<mscrdeleteregistry.TscrDeleteRegistry>("Delete Registry", D => { Assert.True(D.delKey.Checked); D.Key.Text = "Software\\App"; }));
      Assert.Equal("Delete Registry VALUE HKLM\\Software\\App\\Count", Edit<mscrdeleteregistry.TscrDeleteRegistry>(D => { Assert.Equal(2, D.Root.ItemIndex); D.delValue.Checked = true; D.Value.Text = "Count"; }));
    }

    [Fact]
    public void FlowAndTextCommands()
    {
      Assert.Equal("Run Program $TARGETDIR$\\app.exe /setup (WAIT)", Insert<mscrrunprogram.TscrRunProgram>("Run Program", D =>
      {
        // The exit-code variable isn't shown in the line but is saved last; WaitFor adds (WAIT).
        D.RunProgram.Text = "$TARGETDIR$\\app.exe"; D.CommandLine.Text = "/setup"; D.WaitFor.Checked = true; D.Variable.Text = "EXITCODE";
      }));
      Assert.Equal(new[] { "$TARGETDIR$\\app.exe", "FALSE", "/setup", "TRUE", "EXITCODE" }, Record(mui.Units.mui.RunProgram, 5));
      // Clearing WaitFor on edit drops (WAIT).
      Assert.Equal("Run Program $TARGETDIR$\\app.exe /setup", Edit<mscrrunprogram.TscrRunProgram>(D => { Assert.Equal("EXITCODE", D.Variable.Text); D.WaitFor.Checked = false; }));
      // A web media block with no name is the offline content.
      Assert.Equal("[OFFLINE CONTENT]", Insert<mscrwebmediablock.TscrWebMediaBlock>("Web Media Block", D => { Assert.Equal("http://", D.DownURL.Text); D.BlockName.Text = ""; D.BlockNameChange(D.BlockName); }));
      // Naming the block and calling BlockNameChange turns the offline line into a web media
      // definition; Skip shows as Exclude from Build.
      Assert.Equal("[DEFINE WEB MEDIA Extras, Exclude from Build]", Edit<mscrwebmediablock.TscrWebMediaBlock>(D =>
      {
        D.BlockName.Text = "Extras"; D.BlockNameChange(D.BlockName); D.DownURL.Text = "http://example.org/extras"; D.Skip.Checked = true;
      }));
      Assert.Equal(new[] { "Extras", "http://example.org/extras", "TRUE" }, Record(mui.Units.mui.MediaBlock, 3));
      // GoTo offers the labels defined.
      Assert.Equal("label: Again", Insert<mscrlabel.TscrLabel>("Label", D => D.eLabel.Text = "Again"));
      // GoTo offers the label Again, defined by the line just added.
      Assert.Equal("GoTo Label: Again", Insert<mscrgotolabel.TscrGoToLabel>("GoTo Label", D => Pick(D.gLabelEx, "Again")));
      Assert.Equal("GoTo Label: Again", Edit<mscrgotolabel.TscrGoToLabel>(D => Assert.Equal("Again", D.gLabelEx.Text)));
      Assert.Equal("TOTAL = $A$ * 2", Insert<mscrmathematics.TscrMathematics>("Mathematics", D =>
      {
        // Operation index 2 reads as *, and index 1 on edit reads as -.
        Assert.Equal(0, D.Operation.ItemIndex); D.Operand1.Text = "$A$"; D.Operand2.Text = "2"; D.Operation.ItemIndex = 2; D.Variable.Text = "TOTAL";
      }));
      Assert.Equal("TOTAL = $A$ - 2", Edit<mscrmathematics.TscrMathematics>(D => { Assert.Equal(2, D.Operation.ItemIndex); D.Operation.ItemIndex = 1; }));
      Assert.Equal("Read from Text File C:\\list.txt into Variable LINE (get EOF into DONE)", Insert<mscrreadtext.TscrReadText>("Read from Text File", D =>
      {
        // Value names the variable for the line read, and Variable gets the end-of-file result.
        D.Text.Text = "C:\\list.txt"; D.Value.Text = "LINE"; D.Variable.Text = "DONE";
      }));
      Assert.Equal(new[] { "C:\\list.txt", "LINE", "DONE" }, Record(mui.Units.mui.ReadText, 3));
      Edit<mscrreadtext.TscrReadText>(D => { Assert.Equal("LINE", D.Value.Text); Assert.Equal("DONE", D.Variable.Text); });
      Assert.Equal("Write into Text File C:\\log.txt from Value $LINE$ (at start of file)", Insert<mscrwritetext.TscrWriteText>("Write to Text File", D =>
      {
        // EndFile is the default; StartFile gives "at start of file".
        Assert.True(D.EndFile.Checked); D.Text.Text = "C:\\log.txt"; D.Value.Text = "$LINE$"; D.StartFile.Checked = true;
      }));
      Assert.Equal("Write into Text File C:\\log.txt from Value $LINE$ (at end of file)", Edit<mscrwritetext.TscrWriteText>(D => { Assert.True(D.StartFile.Checked); D.EndFile.Checked = true; }));
      Assert.Equal("Get Installed State for {11111111-2222-3333-4444-555555555555} into Variable INSTALLED", Insert<mscrismsi.TscrIsMSI>("Is MSI Setup Installed", D =>
      {
        D.Guid.Text = "{11111111-2222-3333-4444-555555555555}"; D.Variable.Text = "INSTALLED";
      }));
      Assert.Equal(new[] { "{11111111-2222-3333-4444-555555555555}", "INSTALLED" }, Record(mui.Units.mui.IsMSI, 2));
      // The class name is saved but not shown in the line.
      Assert.Equal("Terminate Program Notepad", Insert<mscrkillprogram.TscrKillProgram>("Terminate Program", D => { D.Title.Text = "Notepad"; D.ClassName.Text = "Edit"; }));
      Assert.Equal(new[] { "Notepad", "Edit" }, Record(mui.Units.mui.Kill, 2));
      // Operation index 2 gives Extension Only, and index 5 on edit gives Parent Drive.
      Assert.Equal("Extract File Extension Only: FILE", Insert<mscrextractpath.TscrExtractPath>("Extract Path", D => { Assert.Equal(0, D.Operation.ItemIndex); D.Variable.Text = "FILE"; D.Operation.ItemIndex = 2; }));
      Assert.Equal("Extract Parent Drive: FILE", Edit<mscrextractpath.TscrExtractPath>(D => { Assert.Equal(2, D.Operation.ItemIndex); D.Operation.ItemIndex = 5; }));
    }

    [Fact]
    public void ServiceAndOdbcCommands()
    {
      Assert.Equal("Install Service $TARGETDIR$\\svc.exe to $TARGETDIR$ as AppSvc", Insert<mscrinstallservice.TscrService>("Install Service", D =>
      {
        // ErrorHandling starts at index 1.
        Assert.Equal(1, D.ErrorHandling.ItemIndex); D.ServiceFile.Text = "$TARGETDIR$\\svc.exe"; D.TargetPath.Text = "$TARGETDIR$"; D.ServiceName.Text = "AppSvc";
        D.DisplayName.Text = "App Service"; D.ServiceStartup.ItemIndex = 1; D.ServiceInteracts.Checked = true; D.Arguments.Text = "-run";
      }));
      // The record has 15 fields; the first three are skipped in the check below.
      var R = Record(mui.Units.mui.Service, 15);
      Assert.Equal(new[] { "AppSvc", "App Service", "", "0", "TRUE", "", "", "1", "1", "", "", "-run" }, R.Skip(3).ToArray());
      Edit<mscrinstallservice.TscrService>(D => { Assert.Equal("App Service", D.DisplayName.Text); Assert.Equal(1, D.ServiceStartup.ItemIndex); D.AccountName.Text = "LocalSystem"; });
      // The account name typed on edit is the thirteenth field.
      Assert.Equal("LocalSystem", Record(mui.Units.mui.Service, 13)[12]);
      Assert.Equal("Control Service AppSvc: stop on install [wait for completion]", Insert<mscrcontrolservice.TscrControlService>("Control Service", D =>
      {
        // The defaults are index 0 on install and 2 on uninstall. Index 1 on install reads as
        // stop, and WaitFor adds the bracketed note.
        Assert.Equal(0, D.OnInstall.ItemIndex); Assert.Equal(2, D.OnUninstall.ItemIndex); D.ServiceName.Text = "AppSvc"; D.OnInstall.ItemIndex = 1; D.WaitFor.Checked = true;
      }));
      Assert.Equal(new[] { "AppSvc", "", "1", "2", "TRUE" }, Record(mui.Units.mui.Control, 5));
      // Back at index 0 the line reads start, and without WaitFor the note goes.
      Assert.Equal("Control Service AppSvc: start on install", Edit<mscrcontrolservice.TscrControlService>(D => { Assert.True(D.WaitFor.Checked); D.OnInstall.ItemIndex = 0; D.WaitFor.Checked = false; }));
      // The installed ODBC drivers and data sources are offered; picking one fills in its settings.
      const string Ini = "SOFTWARE\\ODBC\\ODBCINST.INI", Odbc = "SOFTWARE\\ODBC\\ODBC.INI";
      // The test driver and data source are written to the registry so the dialogs have them to
      // offer; the finally removes exactly these keys and values.
      using (var K = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(Ini + "\\ODBC Drivers")) K.SetValue("Elrevia Test Driver", "Installed");
      using (var K = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(Ini + "\\Elrevia Test Driver")) { K.SetValue("Driver", "C:\\odbc\\etd.dll"); K.SetValue("Setup", "C:\\odbc\\etds.dll"); K.SetValue("FileUsage", "1"); }
      using (var K = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Odbc + "\\ODBC Data Sources")) K.SetValue("Elrevia Test DSN", "Elrevia Test Driver");
      using (var K = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Odbc + "\\Elrevia Test DSN")) { K.SetValue("Driver", "C:\\odbc\\etd.dll"); K.SetValue("Database", "test"); }
      try
      {
        Assert.Equal("Install ODBC Driver C:\\odbc\\etd.dll as Elrevia Test Driver", Insert<mscrinstallodbcdriver.TscrInstallODBCDriver>("Install ODBC Driver", D =>
        {
          // DriverChange fills Setup from the driver's registry entry.
          Pick(D.Driver, "Elrevia Test Driver"); D.DriverChange(D.Driver); Assert.Equal("C:\\odbc\\etds.dll", D.Setup.Text); D.Target.Text = "$WINSYSDIR$";
        }));
        // Only FileUsage ends up in the attributes, ended by $NEWLINE$; Driver and Setup have
        // fields of their own.
        Assert.Equal(new[] { "Elrevia Test Driver", "C:\\odbc\\etd.dll", "C:\\odbc\\etds.dll", "$WINSYSDIR$", "", "FileUsage=1$NEWLINE$" }, Record(mui.Units.mui.Driver, 6));
        Edit<mscrinstallodbcdriver.TscrInstallODBCDriver>(D => { Assert.Equal("Elrevia Test Driver", D.Driver.Text); Assert.Equal("FileUsage=1", D.Attributes.Lines.Text.Trim()); });
        Assert.Equal("Create ODBC DSN Elrevia Test DSN (uses driver Elrevia Test Driver)", Insert<mscrdsn.TscrDSN>("Create ODBC DSN", D =>
        {
          // Machine is the default. RadioButton2 gives FALSE as the third field, and
          // DataSourceChange fills the driver and the attributes.
          Assert.True(D.Machine.Checked); Pick(D.DataSource, "Elrevia Test DSN"); D.DataSourceChange(D.DataSource); D.RadioButton2.Checked = true;
        }));
        Assert.Equal(new[] { "Elrevia Test DSN", "Elrevia Test Driver", "FALSE", "Database=test$NEWLINE$" }, Record(mui.Units.mui.DSN, 4));
      }
      finally
      {
        Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(Ini + "\\Elrevia Test Driver");
        using (var K = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(Ini + "\\ODBC Drivers", true)) K.DeleteValue("Elrevia Test Driver");
        Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(Odbc + "\\Elrevia Test DSN");
        using (var K = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(Odbc + "\\ODBC Data Sources", true)) K.DeleteValue("Elrevia Test DSN");
      }
    }

    [Fact]
    public void PlugInCommandKeepsWhatThePlugInReturns()
    {
      // A plug-in library answering the design-time call: new state "Configured", or "Edited" when it is handed a state.
      string Dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "dialogstests" + Guid.NewGuid().ToString("N")) + "/";
      // Each run gets its own folder under the temp path, deleted in the finally.
      System.IO.Directory.CreateDirectory(Dir);
      var U = UI;
      try
      {
        // The C source returns "Edited" for a non-empty state and "Configured" otherwise, copies
        // that text into N when N is given, and returns its length.
        MainWindow.WithPlugIn(Dir + "trial.so", "#include <string.h>\nint Plug_DesignTime(int W, const char *S, char *N) { const char *R = S && *S ? \"Edited\" : \"Configured\"; if (N) strcpy(N, R); return (int)strlen(R); }\n", "trial.exe", () =>
        {
          int Opened = 0;
          // The plug-in's Actions entry adds its line without opening any dialog.
          Assert.Equal("Run the trial plug-in", Insert<TCustomForm>("Trial Plug-In", D => Opened++));
          Assert.Equal(0, Opened);
          // A new line stores the state returned for no state, "Configured".
          Assert.Equal("Configured", Record(mui.Units.mui.PlugIn, 1)[0]);
          // Editing the line hands the stored state back, so it becomes "Edited".
          Assert.True(U.RenderUpdateScript(0));
          Assert.Equal("Edited", Record(mui.Units.mui.PlugIn, 1)[0]);
        });
      }
      finally { System.IO.Directory.Delete(Dir, true); }
    }

    [Fact]
    public void CompilerVariableOkRefusesEqualsSign()
    {
      // The dialog is made directly with no owner, so the finally frees it.
      var D = new mcompilervariable.TCompilerVariable(null);
      try
      {
        // The refusal shows a message box: close it once it is up.
        var T = new WF.Timer { Interval = 200 };
        // Every 200 ms the timer looks for a modal form; it closes the first one, the refusal's
        // message box, and stops.
        T.Tick += (s, e) => { foreach (WF.Form F in WF.Application.OpenForms) if (F.Modal) { F.Close(); T.Stop(); break; } };
        T.Start();
        D.Variable.Text = "NAME=1";
        // The OK handler refuses a name holding '='.
        D.BitBtn1Click(D.BitBtn1);
        // Stopping here also covers the case where no message box came up.
        T.Stop();
        // Accepted, it goes into the options list: NewProjectTests.CompilerVariableIsAddedToTheOptionsList.
        Assert.Equal(0, (int)D.ModalResult);
      }
      finally { D.Free(); }
    }
  }
}
