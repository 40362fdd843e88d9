using System;
using System.IO;
using Elrevia.Vcl;
using Xunit;
using WF = System.Windows.Forms;

namespace Elrevia.Tests
{
  /// <summary>The main window's visual designer and tool jobs (map/jobs.md §1, M18–M25, M36–M50),
  /// through its own handlers.</summary>
  public class MainWindowToolsTests
  {
    static readonly string EXEDIR = mUtils.Units.mUtils.EXEDIR;

    /// <summary>The main window shown over the splash as Application.Run shows it (FormShow runs once),
    /// without the deferred New Project dialog.</summary>
    static mui.TUI Shown()
    {
      var U = MainWindow.UI;
      if (!U.Visible)
      {
        MainWindow.Form(ref mwatches.Units.mwatches.Watches, mwatches.TWatches.MetaClass.Instance);
        MainWindow.Form(ref mproject.Units.mproject.Project, mproject.TProject.MetaClass.Instance);
        MainWindow.Form(ref mplugins.Units.mplugins.PlugIns, mplugins.TPlugIns.MetaClass.Instance);
        MainWindow.Form(ref mscrinstallfiles.Units.mscrinstallfiles.scrInstallFiles, mscrinstallfiles.TscrInstallFiles.MetaClass.Instance);
        msplash.Units.msplash.Splash = new msplash.TSplash(null);
        U.Show();
        U.NewShowTimer.Enabled = false;
      }
      return U;
    }

    /// <summary>The shown main window with a new, empty project, on the designer page Caption.</summary>
    static mui.TUI Page(string Caption)
    {
      var U = Shown();
      mui.Units.mui.Dirty = false;
      U.CreateNewProject();
      for (int i = 0; i < U.Categories.Categories[0].Items.Count; i++)
        if (U.Categories.Categories[0].Items[i].Caption == Caption) U.Categories.SelectedItem = U.Categories.Categories[0].Items[i];
      U.CategoriesButtonClicked(U, null);
      return U;
    }

    static TStringList L(params string[] S)
    {
      var R = new TStringList();
      foreach (string X in S) R.Add(X);
      return R;
    }

    [Fact]
    public void ProjectPropertiesPageEditsTheProject()
    {
      var U = Page("Project Properties");
      U.Manufacturer.Text = "Acme";
      U.ProductName.Text = "Widget";
      string Code = U.ProductCode.Text;
      U.Button4Click(U);
      Assert.Equal("Acme", mui.Units.mui.ProjectStruct.Manufacturer);
      Assert.Equal("Widget", mui.Units.mui.ProjectStruct.Name);
      Assert.NotEqual(Code, mui.Units.mui.ProjectStruct.Code);
      Assert.Equal(U.ProductCode.Text, mui.Units.mui.ProjectStruct.Code);
      Assert.True(mui.Units.mui.Dirty);
    }

    [Fact]
    public void SummaryInformationPageEditsTheProject()
    {
      var U = Page("Summary Information");
      Assert.Equal("Summary Information", U.VisualNotebook.ActivePage);
      U.Title.Text = "Setup of Widget";
      U.Author.Text = "Jane";
      Assert.Equal("Setup of Widget", mui.Units.mui.ProjectStruct.Title);
      Assert.Equal("Jane", mui.Units.mui.ProjectStruct.Author);
    }

    [Fact]
    public void AddRemoveProgramsPageEditsTheProject()
    {
      var U = Page("Add-Remove Programs");
      U.arPublisher.Text = "Acme Inc.";
      U.arHelpLink.Text = "http://help.example/";
      Assert.Equal("Acme Inc.", mui.Units.mui.ProjectStruct.arPublisher);
      Assert.Equal("http://help.example/", mui.Units.mui.ProjectStruct.arHelp);
    }

    [Fact]
    public void FeaturesPageAddsRenamesDescribesAndDeletesDefineComponentLines()
    {
      var U = Page("Features");
      U.Features.Selected = U.Features.Items[0];
      U.NewFeatureClick(U);
      Assert.Equal("Define Component", mui.Units.mui.ScriptTypes.get_Strings(0));
      Assert.Equal("New Feature", mui.Units.mui.DefComponent.get_Strings(1));
      string S = "Core";
      U.FeaturesEdited(U, U.Features.Selected, ref S);
      U.Features.Selected.Text = S;
      Assert.Equal("Core", mui.Units.mui.DefComponent.get_Strings(1));
      U.FeaturesText.Text = "The core files";
      Assert.Equal("The core files", mui.Units.mui.DefComponent.get_Strings(3));
      U.DeleteFeatureClick(U);
      Assert.Equal(0, mui.Units.mui.ScriptTypes.Count);
      Assert.Equal(0, mui.Units.mui.DefComponent.Count);
    }

    /// <summary>The Files page with an Apply Install line and the source tree opened at a new folder
    /// holding a.txt (C: is this machine's root).</summary>
    static mui.TUI FilesPage(out string Dir)
    {
      var U = Page("Files");
      U.RenderInsertScriptEx("Apply Changes", mui.Units.mui.ApplyChanges, L("", "", "TRUE", "FALSE"), 0);
      Dir = Path.Combine(Path.GetTempPath(), "ElreviaFiles" + Guid.NewGuid().ToString("N").Substring(0, 8));
      Directory.CreateDirectory(Dir);
      File.WriteAllText(Path.Combine(Dir, "a.txt"), "a");
      U.RefreshViews1Click(U);
      TTreeNode N = U.SourceFolders.Items[0];
      foreach (string Part in ("C:" + Dir).Split('/'))
        if (Part != "") N = Child(N, Part);
      U.SourceFolders.Selected = N;
      U.Folders.Selected = U.Folders.Items[0];
      return U;
    }

    static TTreeNode Child(TTreeNode N, string Text)
    {
      N.Expand(false);
      for (int i = 0; i < N.Count; i++)
        if (N[i].Text == Text) return N[i];
      throw new Exception(Text + " not under " + N.Text);
    }

    [Fact]
    public void FilesPageAddsInstallFilesLinesBeforeApplyInstall()
    {
      string Dir;
      var U = FilesPage(out Dir);
      try
      {
        Assert.Equal(1, U.SourceFiles.Items.Count);
        U.SourceFiles.Items[0].Selected = true;
        U.BitBtn2Click(U);
        Assert.Equal("Install Files", mui.Units.mui.ScriptTypes.get_Strings(0));
        Assert.Equal("Apply Changes", mui.Units.mui.ScriptTypes.get_Strings(1));
        Assert.Equal("C:" + Dir.Replace('/', '\\') + "\\a.txt", mui.Units.mui.InstallFiles.get_Strings(1));
        U.BitBtn1Click(U);
        Assert.Equal("C:" + Dir.Replace('/', '\\') + "\\*.*", mui.Units.mui.InstallFiles.get_Strings(14));
        Assert.Equal("TRUE", mui.Units.mui.InstallFiles.get_Strings(15));
        Assert.Equal(Path.GetFileName(Dir), U.Folders.Selected.Text);
      }
      finally { Directory.Delete(Dir, true); }
    }

    [Fact]
    public void FilesPageEditsAndDeletesItsInstallFilesLines()
    {
      string Dir;
      var U = FilesPage(out Dir);
      try
      {
        U.SourceFiles.Items[0].Selected = true;
        U.BitBtn2Click(U);
        U.FoldersChange(U, U.Folders.Selected);
        Assert.Equal("a.txt", U.Files.Items[0].Caption);
        U.Files.Items[0].Selected = true;
        string Source = null;
        Assert.Equal(1, MainWindow.Modal(() => U.FilesDblClick(U), F => Source = ((mscrinstallfiles.TscrInstallFiles)F).Source.Text));
        Assert.Equal(mui.Units.mui.InstallFiles.get_Strings(1), Source);
        U.DeleteFiles1Click(U);
        Assert.Equal(1, mui.Units.mui.ScriptTypes.Count);
        Assert.Equal(0, mui.Units.mui.InstallFiles.Count);
      }
      finally { Directory.Delete(Dir, true); }
    }
  }
}
