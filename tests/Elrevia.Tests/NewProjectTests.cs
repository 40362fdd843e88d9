/*
 * Drives the New Project dialog, the project wizard and related dialogs through their own event
 * handlers, then checks the project files and the mui unit's lists they leave behind. InFolder
 * prepares every test that writes a project: it fetches the forms the dialog works with, gives the
 * dialog an emptied temp folder with no subfolder, and points EXEDIR at the test binaries' folder
 * until the job ends. The wizard tests share the one form held in the mwizard unit's Wizard field
 * and its slFiles, slReg and slShortcuts lists. Each of those tests therefore clears or overwrites
 * the list it checks before it starts.
 */
using System;
using System.IO;
using Elrevia.Vcl;
using Xunit;

namespace Elrevia.Tests
{
  /// <summary>New Project, the project wizard and the project's dialogs (Project Options in
  /// MainWindowToolsTests), through the forms' own handlers, with EXEDIR at the folders the build puts
  /// beside the tests (exedir/: Templates, dialogs, trans).</summary>
  public class NewProjectTests
  {
    /// <summary>
    /// The test assembly's folder in AssertDir form; InFolder makes it EXEDIR so templates and
    /// dialogs are read from beside the tests.
    /// </summary>
    static string Bin => mUtils.Units.mUtils.AssertDir(Path.GetDirectoryName(typeof(NewProjectTests).Assembly.Location));

    /// <summary>
    /// Returns the form kept in mwizard's Wizard field, so every test using it works on that same
    /// wizard, its tree views and its lists.
    /// </summary>
    static mwizard.TWizard Wizard => MainWindow.Form(ref mwizard.Units.mwizard.Wizard, mwizard.TWizard.MetaClass.Instance);

    /// <summary>Runs Job on the New Project dialog named Name, with an empty project folder Dir
    /// (no subfolder) and EXEDIR at the test's folder.</summary>
    static void InFolder(string Name, Action<mnewproject.TNewProject, string> Job)
    {
      var U = MainWindow.UI;
      MainWindow.Form(ref mplugins.Units.mplugins.PlugIns, mplugins.TPlugIns.MetaClass.Instance);
      MainWindow.Form(ref mproject.Units.mproject.Project, mproject.TProject.MetaClass.Instance);
      MainWindow.Form(ref madddialog.Units.madddialog.AddDialog, madddialog.TAddDialog.MetaClass.Instance);
      // Script lines are rendered with the item texts of these dialogs' lists.
      MainWindow.Form(ref mscrgetfolderlocation.Units.mscrgetfolderlocation.ScrGetFolderLocation, mscrgetfolderlocation.TScrGetFolderLocation.MetaClass.Instance);
      MainWindow.Form(ref mscrgetsystemsettings.Units.mscrgetsystemsettings.scrGetSystemSettings, mscrgetsystemsettings.TscrGetSystemSettings.MetaClass.Instance);
      var N = MainWindow.Form(ref mnewproject.Units.mnewproject.NewProject, mnewproject.TNewProject.MetaClass.Instance);
      // Old keeps EXEDIR for the finally block; Root is named after the project, e.g. newproj-Wiz,
      // so tests never share a folder.
      string Old = mUtils.Units.mUtils.EXEDIR, Root = Path.Combine(Path.GetTempPath(), "newproj-" + Name);
      // Deleting and recreating leaves the folder empty even after an earlier run left files in
      // it; the wipe test relies on this, since it adds its own file to make the folder non-empty.
      if (Directory.Exists(Root)) Directory.Delete(Root, true);
      Directory.CreateDirectory(Root);
      // Set only after the folder work, and restored in finally even when Job throws.
      mUtils.Units.mUtils.EXEDIR = Bin;
      try
      {
        N.ProjectName.Text = Name;
        N.ProjectFolder.Text = mUtils.Units.mUtils.AssertDir(Root);
        // With Subfolder off the project lands in Root itself, so Dir + "Wiz.mpr" is the expected
        // project path.
        N.Subfolder.Checked = false;
        // Dir is passed in AssertDir form, so tests build full paths by plain concatenation or
        // with In.
        Job(N, mUtils.Units.mUtils.AssertDir(Root));
      }
      finally { mUtils.Units.mUtils.EXEDIR = Old; }
    }

    /// <summary>
    /// The folder goes back through DeAssertDir before the file name is joined to it.
    /// </summary>
    static string In(string Dir, string File) => Path.Combine(mUtils.Units.mUtils.DeAssertDir(Dir), File);

    /// <summary>The wizard's project is written and loaded, and holds every dialog its script displays
    /// (the custom setup and maintenance choices add theirs).</summary>
    [Fact]
    public void WizardWritesItsProjectAndLoadsIt()
    {
      InFolder("Wiz", (N, Dir) =>
      {
        var W = Wizard;
        // The callback sets the wizard's pages while it is shown modally; the project is checked
        // as written and loaded once the wizard has closed.
        MainWindow.Modal(() => N.ProjectWizard(), F =>
        {
          W.Manufacturer.Text = "Acme";
          W.Theme.ItemIndex = W.Theme.Items.IndexOf("classic");
          // Both custom setup and maintenance are on, so their extra dialogs must appear in
          // DisplayDialog too.
          W.CustomSetup.Checked = W.Maintenance.Checked = true;
          W.BuildNow.Checked = false;
          mwizard.Units.mwizard.SafeToClose = true;
        }, 1);
        Assert.Equal(Dir + "Wiz.mpr", mui.Units.mui.CurrentProjectName);
        Assert.True(File.Exists(In(Dir, "Wiz.mia")));
        Assert.NotEqual(-1, mui.Units.mui.DialogFiles.IndexOf("welcome.dfm"));
        Assert.NotEqual(-1, mui.Units.mui.ScriptTypes.IndexOf("Define Component"));
        Assert.Equal("Acme", mui.Units.mui.ProjectStruct.Manufacturer);
        var D = mui.Units.mui.DisplayDialog;
        // DisplayDialog is read as records of seven entries; more than 70 entries means more than
        // ten dialogs.
        Assert.True(D.Count > 7 * 10);
        // i runs 1, 8, 15 and so on, the second entry of each record, which is the dialog name
        // without extension. Each name needs both its .dfm and its .dfm.miaf in the project
        // folder, and a failing assertion reports that name.
        for (int i = 1; i < D.Count; i += 7)
          Assert.True(File.Exists(In(Dir, D[i] + ".dfm")) && File.Exists(In(Dir, D[i] + ".dfm.miaf")), D[i]);
      });
      // A feature deleted on the features page takes its sub-features' files with it.
      var Wz = Wizard;
      // Core and Tools go under the tree's first node and Help under Core, so deleting Core takes
      // Help with it while Tools stays.
      TTreeNode Core = Wz.Features.Items.AddChild(Wz.Features.Items[0], "Core");
      TTreeNode Help = Wz.Features.Items.AddChild(Core, "Help");
      TTreeNode Tools = Wz.Features.Items.AddChild(Wz.Features.Items[0], "Tools");
      try
      {
        // slFiles is a flat list of three-entry records (tree node index, 4, source path): one
        // file belongs to Help and one to Tools.
        mwizard.Units.mwizard.slFiles.CommaText = Help.AbsoluteIndex + ",4,C:\\src\\help.chm," + Tools.AbsoluteIndex + ",4,C:\\src\\tool.exe";
        Wz.Features.Selected = Core;
        Wz.DeleteFeatureClick(Wz);
        // Tools.AbsoluteIndex is read again after the deletion, so the kept record must carry
        // Tools' index as it stands once Core and Help are gone.
        Assert.Equal(Tools.AbsoluteIndex + ",4,C:\\src\\tool.exe", mwizard.Units.mwizard.slFiles.CommaText);
      }
      finally { Tools.Delete(); }
    }

    [Fact]
    public void BlankScriptSavesAnEmptyProject()
    {
      InFolder("Blank", (N, Dir) =>
      {
        // Writes Blank.mia straight into Dir from a blank script.
        N.CreateBlankProject();
        Assert.True(File.Exists(In(Dir, "Blank.mia")));
        // Loaded explicitly, then checked to carry the project's name and no script lines.
        mui.Units.mui.ui.LoadProject(Dir + "Blank.mpr");
        Assert.Equal(Dir + "Blank.mpr", mui.Units.mui.CurrentProjectName);
        Assert.Equal("Blank", mui.Units.mui.ProjectStruct.Name);
        Assert.Equal(0, mui.Units.mui.ScriptTypes.Count);
      });
    }

    [Fact]
    public void OkOnAnExistingFolderWipesItOnlyWhenTheUserAgrees()
    {
      InFolder("Wipe", (N, Dir) =>
      {
        mui.Units.mui.Dirty = false;
        N.Templates.Items[0].Selected = true;
        // Raising the change by hand with ctState runs the same handler a user's selection would,
        // which makes the first template the one OK creates.
        N.WizardsChange(N.Templates, N.Templates.Items[0], Elrevia.Vcl.ComCtrls.TItemChange.ctState);
        // A file in the folder makes it non-empty, so OK has to ask before wiping it.
        File.WriteAllText(In(Dir, "old.txt"), "");
        // Answered No, the folder keeps old.txt and no project is written.
        Assert.Equal(1, MainWindow.Modal(() => N.AllDblClick(N.OK), null, 2, System.Windows.Forms.DialogResult.No));
        Assert.True(File.Exists(In(Dir, "old.txt")));
        Assert.False(File.Exists(In(Dir, "Wipe.mpr")));
        // Answered Yes, the folder's old contents go, Wipe.mpr is written and the dialog ends with
        // mrOk.
        MainWindow.Modal(() => N.AllDblClick(N.OK), null, 2, System.Windows.Forms.DialogResult.Yes);
        Assert.False(File.Exists(In(Dir, "old.txt")));
        Assert.True(File.Exists(In(Dir, "Wipe.mpr")));
        Assert.Equal(TModalResult.mrOk, N.ModalResult);
      });
    }

    [Fact]
    public void TemplateIsClonedUnderTheProjectName()
    {
      InFolder("Tpl", (N, Dir) =>
      {
        // The dotNET template's files are copied under the name Tpl, so no dotNET.mpr or
        // dotNET.mia is left and the subject reads "Tpl Installation".
        N.CreateDotNetProject();
        Assert.False(File.Exists(In(Dir, "dotNET.mpr")));
        Assert.False(File.Exists(In(Dir, "dotNET.mia")));
        Assert.Equal(Dir + "Tpl.mpr", mui.Units.mui.CurrentProjectName);
        Assert.Equal("Tpl Installation", mui.Units.mui.ProjectStruct.Subject);
        Assert.NotEqual(-1, mui.Units.mui.ScriptTypes.IndexOf("Get Folder Location"));
      });
    }

    [Fact]
    public void PlugInSkeletonHasItsRegistrationRewritten()
    {
      InFolder("Plug", (N, Dir) =>
      {
        MainWindow.Modal(() => N.CreateDelphiProject());
        // The skeleton's sources go into a 2copy subfolder of the project folder.
        Assert.True(File.Exists(In(In(Dir, "2copy"), "mIDEPlugExec.dpr")));
        // register.reg names the plug-in key after the project and points Path at the project
        // folder with every backslash doubled as .reg strings need, e.g. C:\T\ becomes
        // C:\\T\\mIDEPlug.dll. No "$$$" may remain, and no registerx.reg may be left beside it.
        string Reg = File.ReadAllText(In(Dir, "register.reg"));
        Assert.Contains("\\Plug-Ins\\Plug]", Reg);
        Assert.Contains("\"Path\"=\"" + Dir.Replace("\\", "\\\\") + "mIDEPlug.dll\"", Reg);
        Assert.DoesNotContain("$$$", Reg);
        Assert.False(File.Exists(In(Dir, "registerx.reg")));
      });
    }

    [Fact]
    public void CompilerVariableIsAddedToTheOptionsList()
    {
      var O = MainWindow.Form(ref moptions.Units.moptions.Options, moptions.TOptions.MetaClass.Instance);
      MainWindow.Form(ref mcompilervariable.Units.mcompilervariable.CompilerVariable, mcompilervariable.TCompilerVariable.MetaClass.Instance);
      // Cleared first so the single item counted afterwards is the one the dialog added.
      O.Conditional.Items.Clear();
      MainWindow.Modal(() => O.BitBtn3Click(O), F =>
      {
        var C = (mcompilervariable.TCompilerVariable)F;
        C.Variable.Text = "DEBUG";
        C.Default.Text = "1";
        // BitBtn1Click accepts the dialog; the variable becomes the item's caption and the default
        // its first sub-item.
        C.BitBtn1Click(C);
      });
      Assert.Equal(1, O.Conditional.Items.Count);
      Assert.Equal("DEBUG", O.Conditional.Items[0].Caption);
      Assert.Equal("1", O.Conditional.Items[0].SubItems[0]);
    }

    [Fact]
    public void AddDialogCopiesTheThemesDialogs()
    {
      InFolder("Dlg", (N, Dir) =>
      {
        // The dialogs are copied next to this project path, and DialogFiles is emptied so the
        // appended pair can be checked on its own.
        mui.Units.mui.CurrentProjectName = Dir + "Dlg.mpr";
        mui.Units.mui.DialogFiles.Clear();
        MainWindow.Modal(() => mproject.Units.mproject.Project.AddDialogstoProject1Click(null), F =>
        {
          var A = (madddialog.TAddDialog)F;
          A.Themes.ItemIndex = A.Themes.Items.IndexOf("modern");
          A.OKClick(A);
        }, 1);
        Assert.True(File.Exists(In(Dir, "welcome.dfm")));
        Assert.True(File.Exists(In(Dir, "welcome.dfm.miaf")));
        // Each dialog enters DialogFiles as its .dfm and .dfm.miaf names side by side.
        Assert.Contains("welcome.dfm,welcome.dfm.miaf", mui.Units.mui.DialogFiles.CommaText);
      });
    }

    [Fact]
    public void WizardRegistryValueIsAddedUnderTheKey()
    {
      var W = Wizard;
      MainWindow.Form(ref mwizardedit.Units.mwizardedit.WizardEdit, mwizardedit.TWizardEdit.MetaClass.Instance);
      // Cleared so the six entries counted afterwards are the ones this value added.
      mwizard.Units.mwizard.slReg.Clear();
      // The new Software node goes under the third child of the first root node and is selected,
      // so the value is filed under it.
      W.RegKeys.Selected = W.RegKeys.Items.AddChild(W.RegKeys.Items[0][2], "Software");
      MainWindow.Modal(() => W.NewRegValClick(W), F =>
      {
        var E = (mwizardedit.TWizardEdit)F;
        E.ValueName.Text = "InstallDir";
        E.ValueData.Text = "C:\\App";
      }, 1);
      // Entries 2 to 5 hold the key name, value name, data and FALSE; entries 0 and 1 are not
      // checked here.
      Assert.Equal(6, mwizard.Units.mwizard.slReg.Count);
      Assert.Equal("Software,InstallDir,C:\\App,FALSE", string.Join(",", mwizard.Units.mwizard.slReg[2], mwizard.Units.mwizard.slReg[3], mwizard.Units.mwizard.slReg[4], mwizard.Units.mwizard.slReg[5]));
      Assert.Equal("InstallDir", W.RegValues.Items[0].Caption);
    }

    [Fact]
    public void WizardBrowsePicksTheShortcutTarget()
    {
      var W = Wizard;
      MainWindow.Form(ref mwizardbrowse.Units.mwizardbrowse.WizardBrowse, mwizardbrowse.TWizardBrowse.MetaClass.Instance);
      mwizard.Units.mwizard.slShortcuts.Clear();
      // One file record (node 0, 4, the exe) for the browse dialog to offer; accepting with
      // BitBtn1Click picks that file.
      mwizard.Units.mwizard.slFiles.CommaText = "0,4,C:\\src\\app.exe";
      MainWindow.Modal(() => W.NewIconClick(W), F => ((mwizardbrowse.TWizardBrowse)F).BitBtn1Click(F));
      // The shortcut record's first entry is the target path and its sixth is the file name
      // without its extension.
      Assert.Equal("C:\\src\\app.exe", mwizard.Units.mwizard.slShortcuts[0]);
      Assert.Equal("app", mwizard.Units.mwizard.slShortcuts[5]);
      Assert.Equal(1, W.Shortcuts.Items.Count);
    }
  }
}
