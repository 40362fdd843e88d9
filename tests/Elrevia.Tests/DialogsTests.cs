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
          foreach (var T in typeof(mui.TUI).Assembly.GetTypes().Where(t => t.Namespace != null && typeof(TCustomForm).IsAssignableFrom(t)
            && (t.Namespace.StartsWith("mscr") || t.Namespace == "mapplychanges" || t.Namespace == "madddialog" || t.Namespace == "mproject")))
          {
            var G = T.Assembly.GetType(T.Namespace + ".Units." + T.Namespace)?.GetFields().FirstOrDefault(f => f.FieldType == T);
            if (G == null || G.GetValue(null) != null) continue;
            object F = null;
            Elrevia.Vcl.Units.Forms.Application.CreateForm((Elrevia.Delphi.ClassReference)T.GetNestedType("MetaClass").GetField("Instance").GetValue(null), ref F);
            G.SetValue(null, F);
          }
          // A fresh project, whatever the tests before left in the script, in the code view (where
          // the Actions list and the script are).
          mui.Units.mui.Dirty = false;
          U.CreateNewProject();
          U.Code1Click(U);
        }
        return U;
      }
    }

    /// <summary>Presses the dialog's OK button (BitBtn1, or OK) as the user does.</summary>
    static void OK(TCustomForm F)
    {
      var B = (TWinControl)(F.GetType().GetField("BitBtn1") ?? F.GetType().GetField("OK")).GetValue(F);
      ((WF.Button)WF.Control.FromHandle((IntPtr)B.Handle)).PerformClick();
    }

    /// <summary>Double-clicks Kind in the Actions list with no line selected: each dialog that opens
    /// and is a T gets Fill, then OK. Returns the text of the added first line.</summary>
    static string Insert<T>(string Kind, Action<T> Fill) where T : TCustomForm
    {
      var U = UI;
      U.Script.ItemIndex = -1;
      U.Actions.ItemIndex = U.Actions.Items.IndexOf(Kind);
      int N = U.Script.Items.Count;
      WF.Application.DoEvents(); // the program's message loop runs before a double-click
      Exception E = null;
      MainWindow.Modal(() => U.ActionsDblClick(U.Actions), F => { try { if (F is T D) Fill(D); } catch (Exception X) { E = E ?? X; } OK(F); });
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
      int I = List.IndexOf(mui.Units.mui.ScriptReferences[0]);
      Assert.NotEqual(-1, I);
      return Enumerable.Range(I + 1, N).Select(i => List[i]).ToArray();
    }

    static void Pick(Elrevia.Vcl.StdCtrls.TCustomComboBox C, string S) { C.ItemIndex = C.Items.IndexOf(S); Assert.NotEqual(-1, C.ItemIndex); }

    /// <summary>Runs Job in a new project folder with no dialogs (C7, C15), beside the themes' dialogs
    /// (copied beside the tests too); then the project as it was.</summary>
    static void InProject(Action<string> Job)
    {
      string D = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "dialogstests" + Guid.NewGuid().ToString("N")) + "/", Exedir = mUtils.Units.mUtils.EXEDIR,
        Projdir = mUtils.Units.mUtils.PROJDIR, Name = mui.Units.mui.CurrentProjectName;
      System.IO.Directory.CreateDirectory(D);
      mUtils.Units.mUtils.EXEDIR = System.IO.Path.GetDirectoryName(typeof(DialogsTests).Assembly.Location) + "/";
      mUtils.Units.mUtils.PROJDIR = D;
      mui.Units.mui.CurrentProjectName = D + "Test.mpr";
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
    public void CommentIsAddedAndEdited() // C1
    {
      Assert.Equal("// Hello", Insert<mscrcomment.TscrComment>("Comment", D => D.Comment.Text = "Hello"));
      Assert.Equal(new[] { "Hello" }, Record(mui.Units.mui.Comments, 1));
      Assert.Equal("// Bye", Edit<mscrcomment.TscrComment>(D => { Assert.Equal("Hello", D.Comment.Text); D.Comment.Text = "Bye"; }));
    }

    [Fact]
    public void SetVariableIsOfferedByTheVariableLists() // C2, C17
    {
      Assert.Equal("Set Variable COLOUR to red", Insert<mscrsetvariable.TscrSetVariable>("Set Variable", D => { D.Variable.Text = "COLOUR"; D.Value.Text = "red"; }));
      Assert.Equal(new[] { "COLOUR", "red" }, Record(mui.Units.mui.SetVariable, 2));
      Assert.Equal("Set Variable COLOUR to blue", Edit<mscrsetvariable.TscrSetVariable>(D => { Assert.Equal("COLOUR", D.Variable.Text); Assert.Equal("red", D.Value.Text); D.Value.Text = "blue"; }));
      // Convert Path offers the variable set above; short or long path.
      Assert.Equal("Convert to Long Path: COLOUR ", Insert<mscrconvertpath.TscrConvertPath>("Convert Path", D => { Pick(D.Variable, "COLOUR"); D.LongPath.Checked = true; }));
      Assert.Equal(new[] { "COLOUR", "FALSE" }, Record(mui.Units.mui.ConvertPath, 2));
      Assert.Equal("Convert to Short Path: COLOUR ", Edit<mscrconvertpath.TscrConvertPath>(D => { Assert.Equal("COLOUR", D.Variable.Text); Assert.True(D.LongPath.Checked); D.ShortPath.Checked = true; }));
    }

    [Fact]
    public void IfKindsShareOneDialog() // C3, C5
    {
      string Caption = null;
      Assert.Equal("if Variable A not Contains b", Insert<mscrif.TscrIf>("If", D => { Caption = D.Caption; D.Variable.Text = "A"; D.Comparison.ItemIndex = 1; D.CompareWith.Text = "b"; D.notCheck.Checked = true; }));
      Assert.Equal("If", Caption);
      Assert.Equal(new[] { "A", "1", "b", "TRUE" }, Record(mui.Units.mui.xIf, 4));
      Assert.Equal("if Variable A Greater Than 3", Edit<mscrif.TscrIf>(D => { Assert.Equal(1, D.Comparison.ItemIndex); Assert.True(D.notCheck.Checked); D.Comparison.ItemIndex = 2; D.CompareWith.Text = "3"; D.notCheck.Checked = false; }));
      Assert.Equal("else if Variable A Equals b", Insert<mscrif.TscrIf>("Else If", D => { Caption = D.Caption; D.Variable.Text = "A"; D.CompareWith.Text = "b"; }));
      Assert.Equal("Else If", Caption);
      Assert.Equal("[compiler if Variable BUILDMODE Equals CD]", Insert<mscrif.TscrIf>("Compiler Variable If", D => { Caption = D.Caption; D.Variable.Text = "BUILDMODE"; D.CompareWith.Text = "CD"; }));
      Assert.Equal("Compiler Variable If", Caption);
    }

    [Fact]
    public void CommandsWithoutSettingsAddTheirLineAtOnce() // C4, C5, C8, C9, C10, C11
    {
      var Lines = new[] { "End", "end", "Else", "else", "Compiler Variable End", "[compiler end]", "Compiler Variable Else", "[compiler else]",
        "Hide Dialog", "Hide Dialog", "Wizard Loop", "wizard loop", "Terminate Install", "Terminate Installation",
        "Reboot Computer", "Reboot Computer", "Reboot and Resume", "Reboot Computer and Resume Setup" };
      for (int i = 0; i < Lines.Length; i += 2)
      {
        int Opened = 0;
        Assert.Equal(Lines[i + 1], Insert<TCustomForm>(Lines[i], D => Opened++));
        Assert.Equal(0, Opened);
        Assert.False(UI.RenderUpdateScript(0));
      }
    }

    [Fact]
    public void MessageBoxKeepsItsMessageOnOneLine() // C6
    {
      Assert.Equal("MessageBox: Setup, Ready?$NEWLINE$Go", Insert<mscrmessagebox.TscrMessageBox>("MessageBox", D =>
      {
        Assert.Equal(1, D.Buttons.ItemIndex);
        D.Title.Text = "Setup"; D.Message.Lines.Text = "Ready?\r\nGo"; D.Icon.ItemIndex = 2; D.Variable.Text = "ANSWER";
      }));
      Assert.Equal(new[] { "Setup", "Ready?$NEWLINE$Go", "2", "1", "ANSWER" }, Record(mui.Units.mui.xMessageBox, 5));
      Edit<mscrmessagebox.TscrMessageBox>(D => { Assert.Equal(2, D.Message.Lines.Count); Assert.Equal(2, D.Icon.ItemIndex); Assert.Equal("ANSWER", D.Variable.Text); D.Buttons.ItemIndex = 3; });
      Assert.Equal("3", Record(mui.Units.mui.xMessageBox, 4)[3]);
    }

    [Fact]
    public void DisplayDialogAndApplyChangesListTheProjectsDialogs() // C7, C15
    {
      InProject(P => {
      // No dialog in the project yet: Add Dialog comes first (a whole theme), then Display Dialog.
      bool Added = false;
      Assert.Equal("Display Dialog: welcome", Insert<TCustomForm>("Display Dialog", F =>
      {
        if (F is madddialog.TAddDialog A) { Assert.True(A.Auto.Checked); Added = true; }
        if (F is mscrdisplaydialog.TscrDisplayDialog D) { Assert.True(D.Modal.Checked); Pick(D.Dialog, "welcome"); D.Variable.Text = "RESULT"; }
      }));
      Assert.True(Added);
      Assert.True(System.IO.File.Exists(P + "welcome.dfm"));
      Assert.Equal(new[] { "welcome", "RESULT", "TRUE", "", "TRUE", "FALSE" }, Record(mui.Units.mui.DisplayDialog, 6));
      // Showing it only if a variable holds TRUE or FALSE: the choice is offered once a variable is named.
      Assert.Equal("Display Dialog: welcome (if variable SHOW is FALSE)", Edit<mscrdisplaydialog.TscrDisplayDialog>(D =>
      {
        Assert.Equal("welcome", D.Dialog.Text); Assert.Equal("RESULT", D.Variable.Text); Assert.False(D.vFalse.Enabled);
        D.Modal.Checked = false; D.IfVariable.Text = "SHOW"; D.IfVariableChange(D.IfVariable); Assert.True(D.vFalse.Enabled); D.vFalse.Checked = true;
      }));
      Assert.Equal(new[] { "welcome", "RESULT", "FALSE", "SHOW", "FALSE", "TRUE" }, Record(mui.Units.mui.DisplayDialog, 6));
      // Apply Changes: the progress dialog is one of the project's dialogs.
      Assert.Equal("Apply Uninstall (get result into variable DONE)", Insert<mapplychanges.TscrApplyChanges>("Apply Changes", D =>
      {
        Assert.True(D.Install.Checked); Pick(D.Dialog, "welcome"); D.Variable.Text = "DONE"; D.Uninstall.Checked = true;
      }));
      Assert.Equal(new[] { "welcome", "DONE", "FALSE", "TRUE" }, Record(mui.Units.mui.ApplyChanges, 4));
      Assert.Equal("Apply Install (get result into variable DONE)", Edit<mapplychanges.TscrApplyChanges>(D => { Assert.Equal("welcome", D.Dialog.Text); D.Install.Checked = true; }));
      });
    }

    [Fact]
    public void ComponentStateDialogsOfferTheDefinedComponents() // C12, C13, C14
    {
      Assert.Equal("Define Component: Core", Insert<mscrdefinecomponent.TscrDefineComponent>("Define Component", D =>
      {
        Assert.True(D.Selection.Checked); D.ComponentName.Text = "Core"; D.Description.Lines.Text = "Main\r\nfiles";
      }));
      Assert.Equal(new[] { "Core", "TRUE", "Main$NEWLINE$files" }, Record(mui.Units.mui.DefComponent, 3));
      Edit<mscrdefinecomponent.TscrDefineComponent>(D => { Assert.Equal(2, D.Description.Lines.Count); D.Selection.Checked = false; });
      Assert.Equal("FALSE", Record(mui.Units.mui.DefComponent, 2)[1]);
      Assert.Equal("Deselect Component: Core", Insert<mscrsetcomponent.TscrSetComponent>("Set Component State", D => { Pick(D.ComponentName, "Core"); D.Selection.Checked = false; }));
      Assert.Equal("Select Component: Core", Edit<mscrsetcomponent.TscrSetComponent>(D => { Assert.Equal("Core", D.ComponentName.Text); D.Selection.Checked = true; }));
      Assert.Equal("Get Component Core Selection State into Variable PICKED", Insert<mscrgetcomponent.TscrGetComponent>("Get Component State", D => { Pick(D.ComponentName, "Core"); D.State.Text = "PICKED"; }));
      Assert.Equal(new[] { "Core", "PICKED" }, Record(mui.Units.mui.GetComponent, 2));
      Assert.Equal("Get Component Core Selection State into Variable TAKEN", Edit<mscrgetcomponent.TscrGetComponent>(D => { Assert.Equal("PICKED", D.State.Text); D.State.Text = "TAKEN"; }));
    }

    [Fact]
    public void CompilerVariableOkRefusesEqualsSign()
    {
      var D = new mcompilervariable.TCompilerVariable(null);
      try
      {
        // The refusal shows a message box: close it once it is up.
        var T = new WF.Timer { Interval = 200 };
        T.Tick += (s, e) => { foreach (WF.Form F in WF.Application.OpenForms) if (F.Modal) { F.Close(); T.Stop(); break; } };
        T.Start();
        D.Variable.Text = "NAME=1";
        D.BitBtn1Click(D.BitBtn1);
        T.Stop();
        Assert.Equal(0, (int)D.ModalResult);
        D.Variable.Text = "NAME";
        D.Default.Text = "1";
        D.BitBtn1Click(D.BitBtn1);
        Assert.Equal(1, (int)D.ModalResult);
      }
      finally { D.Free(); }
    }
  }
}
