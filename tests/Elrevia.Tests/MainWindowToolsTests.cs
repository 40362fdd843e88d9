using System;
using System.IO;
using System.Linq;
using Elrevia.Vcl;
using Xunit;
using WF = System.Windows.Forms;

namespace Elrevia.Tests
{
  /// <summary>The main window's visual designer and tool jobs, through its own handlers.</summary>
  public class MainWindowToolsTests
  {
    static readonly string EXEDIR = mUtils.Units.mUtils.EXEDIR;

    /// <summary>MainWindow.Shown, with the help viewer registered as melvirio.Main does and the
    /// dialogs that the designer's edits open.</summary>
    static mui.TUI Shown()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EvnoVia.Unit).TypeHandle);
      MainWindow.Form(ref mscrinstallfiles.Units.mscrinstallfiles.scrInstallFiles, mscrinstallfiles.TscrInstallFiles.MetaClass.Instance);
      MainWindow.Form(ref mscrwriteregistry.Units.mscrwriteregistry.scrWriteRegistry, mscrwriteregistry.TscrWriteRegistry.MetaClass.Instance);
      return MainWindow.Shown();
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

    /// <summary>The three pages' edits (Project Properties, Summary Information, Add/Remove Programs) go through one handler that copies every field back.</summary>
    [Fact]
    public void PropertyPagesEditTheProject()
    {
      var U = Page("Project Properties");
      U.Manufacturer.Text = "Acme";
      string Code = U.ProductCode.Text;
      U.Button4Click(U);
      Assert.Equal("Acme", mui.Units.mui.ProjectStruct.Manufacturer);
      Assert.NotEqual(Code, mui.Units.mui.ProjectStruct.Code);
      Assert.Equal(U.ProductCode.Text, mui.Units.mui.ProjectStruct.Code);
      Assert.True(mui.Units.mui.Dirty);
      U = Page("Summary Information");
      Assert.Equal("Summary Information", U.VisualNotebook.ActivePage);
      U.Title.Text = "Setup of Widget";
      Assert.Equal("Setup of Widget", mui.Units.mui.ProjectStruct.Title);
      U = Page("Add-Remove Programs");
      U.arPublisher.Text = "Acme Inc.";
      Assert.Equal("Acme Inc.", mui.Units.mui.ProjectStruct.arPublisher);
      // Every page's boxes hold the project opened next, so an edit on one page keeps the others' values.
      Page("Project Properties");
      BuildTests.Load();
      U.Manufacturer.Text = "Other";
      Assert.Equal("Demo Title", mui.Units.mui.ProjectStruct.Title);
      Assert.Equal("Acme Inc", mui.Units.mui.ProjectStruct.arPublisher);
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
      // Features with no name around a named one: the page shows the named one.
      U = Page("Features");
      U.RenderInsertScriptEx("Define Component", mui.Units.mui.DefComponent, L("", "TRUE", ""), 0);
      U.RenderInsertScriptEx("Define Component", mui.Units.mui.DefComponent, L("Core", "FALSE", ""), 0);
      U.RenderInsertScriptEx("Define Component", mui.Units.mui.DefComponent, L("", "TRUE", ""), 0);
      U.CategoriesButtonClicked(U, null);
      Assert.Equal(1, U.Features.Items[0].Count);
      Assert.Equal("Core", U.Features.Items[0][0].Text);
      Assert.Equal(0, U.Features.Items[0][0].ImageIndex);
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
        if (string.Equals(N[i].Text, Text, StringComparison.OrdinalIgnoreCase)) return N[i];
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
    public void SortByNameAndByTypeOrderTheSourceFiles()
    {
      string Dir;
      var U = FilesPage(out Dir);
      try
      {
        File.WriteAllText(Path.Combine(Dir, "b.doc"), "b");
        U.SortbyName1Click(U);
        Assert.Equal(new[] { "a.txt", "b.doc" }, new[] { U.SourceFiles.Items[0].Caption, U.SourceFiles.Items[1].Caption });
        U.SortbyType1Click(U);
        Assert.Equal(new[] { "b.doc", "a.txt" }, new[] { U.SourceFiles.Items[0].Caption, U.SourceFiles.Items[1].Caption });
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
    /// <summary>The Registry page with an Apply Install line and the source tree opened at a new key
    /// HKCU\Software\Name holding the string value Path.</summary>
    static mui.TUI RegistryPage(string Name)
    {
      var U = Page("Registry");
      U.RenderInsertScriptEx("Apply Changes", mui.Units.mui.ApplyChanges, L("", "", "TRUE", "FALSE"), 0);
      using (var K = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\" + Name))
        K.SetValue("Path", "C:\\Widget");
      U.MenuItem1Click(U);
      TTreeNode N = Child(Child(Child(U.RegSourceTree.Items[0], "HKEY_CURRENT_USER"), "Software"), Name);
      U.RegSourceTree.Selected = N;
      U.RegSourceTreeChange(U, N);
      U.RegTargetTree.Selected = U.RegTargetTree.Items[0];
      return U;
    }

    [Fact]
    public void RegistryPageAddsWriteRegistryLinesBeforeApplyInstall()
    {
      string Name = "ElreviaRegistryPage" + Guid.NewGuid().ToString("N").Substring(0, 8);
      try
      {
        var U = RegistryPage(Name);
        Assert.Equal("Path", U.RegSourceList.Items[0].Caption);
        U.RegSourceList.Items[0].Selected = true;
        U.BitBtn4Click(U);
        Assert.Equal("Write Registry", mui.Units.mui.ScriptTypes.get_Strings(0));
        Assert.Equal("Apply Changes", mui.Units.mui.ScriptTypes.get_Strings(1));
        Assert.Equal(new[] { "1", "Path", "C:\\Widget" }, new[] { 2, 4, 5 }.Select(i => mui.Units.mui.WriteReg.get_Strings(i)));
        Assert.Equal("Software\\" + Name + "\\", mui.Units.mui.WriteReg.get_Strings(3), true);
        U.BitBtn3Click(U);
        Assert.Equal(3, mui.Units.mui.ScriptTypes.Count);
        Assert.Equal("Path", mui.Units.mui.WriteReg.get_Strings(12));
        // A value typed in by hand under HKEY_CURRENT_USER of the target tree.
        MainWindow.Form(ref mwizardedit.Units.mwizardedit.WizardEdit, mwizardedit.TWizardEdit.MetaClass.Instance);
        U.RegTargetTree.Selected = Child(U.RegTargetTree.Items[0], "HKEY_CURRENT_USER");
        MainWindow.Modal(() => U.NewValue1Click(U), F =>
        {
          var E = (mwizardedit.TWizardEdit)F;
          E.ValueName.Text = "Version";
          E.ValueData.Text = "1.0";
        }, 1);
        Assert.Equal(4, mui.Units.mui.ScriptTypes.Count);
        Assert.Equal(new[] { "1", "", "Version", "1.0" }, new[] { 18, 19, 20, 21 }.Select(i => mui.Units.mui.WriteReg.get_Strings(i)));
        // Deleted again from the list of that root key.
        U.RegTargetTreeChange(U, U.RegTargetTree.Selected);
        U.RegTargetList.Items[0].Selected = true;
        U.MenuItem6Click(U);
        Assert.Equal(3, mui.Units.mui.ScriptTypes.Count);
      }
      finally { Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree("Software\\" + Name); }
    }

    [Fact]
    public void RegistryPageEditsAndDeletesItsWriteRegistryLines()
    {
      string Name = "ElreviaRegistryPage" + Guid.NewGuid().ToString("N").Substring(0, 8);
      try
      {
        var U = RegistryPage(Name);
        U.RegSourceList.Items[0].Selected = true;
        U.BitBtn4Click(U);
        U.RegTargetTreeChange(U, U.RegTargetTree.Selected);
        Assert.Equal("Path", U.RegTargetList.Items[0].Caption);
        U.RegTargetList.Items[0].Selected = true;
        string Key = null;
        Assert.Equal(1, MainWindow.Modal(() => U.RegTargetListDblClick(U), F => Key = ((mscrwriteregistry.TscrWriteRegistry)F).Key.Text));
        Assert.Equal("Software\\" + Name + "\\", Key, true);
        U.MenuItem6Click(U);
        Assert.Equal(1, mui.Units.mui.ScriptTypes.Count);
        Assert.Equal(0, mui.Units.mui.WriteReg.Count);
      }
      finally { Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree("Software\\" + Name); }
    }
    static string Unix(string P) { return P.Replace('\\', '/').TrimEnd('/'); }

    /// <summary>Runs Job with a recording stand-in at Program (the desktop's opener xdg-open on the
    /// PATH when null) and returns "working folder|arguments" that it was started with.</summary>
    static string Started(string Program, Action Job)
    {
      string Dir = Path.Combine(Path.GetTempPath(), "ElreviaStarted" + Guid.NewGuid().ToString("N").Substring(0, 8));
      Directory.CreateDirectory(Dir);
      string Log = Path.Combine(Dir, "log"), F = Program ?? Path.Combine(Dir, "xdg-open"), Keep = F + ".kept";
      string OldPath = Environment.GetEnvironmentVariable("PATH");
      Directory.CreateDirectory(Path.GetDirectoryName(F));
      if (File.Exists(F)) File.Move(F, Keep);
      File.WriteAllText(F, "#!/bin/sh\necho \"$PWD|$*\" > '" + Log + ".tmp'; mv '" + Log + ".tmp' '" + Log + "'\n");
      System.Diagnostics.Process.Start("chmod", "+x '" + F + "'").WaitForExit();
      if (Program == null) Environment.SetEnvironmentVariable("PATH", Dir + ":" + OldPath);
      try
      {
        Job();
        for (int i = 0; i < 100 && !File.Exists(Log); i++) System.Threading.Thread.Sleep(50);
        return File.Exists(Log) ? File.ReadAllText(Log).Trim() : null;
      }
      finally
      {
        Environment.SetEnvironmentVariable("PATH", OldPath);
        File.Delete(F);
        if (File.Exists(Keep)) File.Move(Keep, F);
        Directory.Delete(Dir, true);
      }
    }

    [Fact]
    public void ProjectOptionsWindowOpensOnTheProjectAndCopiesBackOnOk()
    {
      var U = Page("Project Properties");
      MainWindow.Form(ref moptions.Units.moptions.Options, moptions.TOptions.MetaClass.Instance);
      U.ProductName.Text = "Widget";
      string Shown = null, Code = mui.Units.mui.ProjectStruct.Code;
      Assert.Equal(1, MainWindow.Modal(() => U.Options1Click(U), F =>
      {
        var O = (moptions.TOptions)F;
        Shown = O.ProductName.Text;
        O.Web.Checked = true;
        O.ProductName.Text = "Gadget";
        O.Button4Click(O);
        O.Profiles.ItemIndex = O.Profiles.Items.IndexOf("Structured");
      }, 1));
      Assert.Equal("Widget", Shown);
      Assert.Equal(2, mui.Units.mui.ProjectStruct.BuildLayout);
      Assert.NotEqual(Code, mui.Units.mui.ProjectStruct.Code);
      Assert.Equal("Structured", mui.Units.mui.ProjectStruct.CompressProfile);
      Assert.Equal("Gadget", mui.Units.mui.ProjectStruct.Name);
      Assert.Equal("Gadget", U.ProductName.Text);
    }

    [Fact]
    public void ProjectManagerShowsTheProjectAndRemovesSupportFiles()
    {
      var U = Page("Project Properties");
      mui.Units.mui.SupportFiles.Add("readme.txt");
      U.ProjectManager1Click(U);
      var P = mproject.Units.mproject.Project;
      try
      {
        Assert.True(P.Visible);
        Assert.Equal("untitled", P.Tree.Items[0].Text);
        P.SetSupport(mui.Units.mui.SupportFiles);
        P.Tree.Selected = P.Tree.Items[0][2][0];
        Assert.Equal("readme.txt", P.Tree.Selected.Text);
        P.PopupMenuPopup(P);
        Assert.True(P.RemoveFiles1.Enabled);
        Assert.Equal(1, MainWindow.Modal(() => P.RemoveFiles1Click(P), null, 2, WF.DialogResult.No));
        Assert.Equal(0, mui.Units.mui.SupportFiles.Count);
        Assert.Equal(0, P.Tree.Items[0][2].Count);
        // A dialog of the project opens in the dialog editor, in the project folder.
        P.SetDialogs(L("welcome.dfm", "welcome.dfm.miaf"));
        P.Tree.Selected = P.Tree.Items[0][1][0];
        string Dir = Unix(mUtils.Units.mUtils.PROJDIR);
        Assert.Equal(Dir + "|" + mUtils.Units.mUtils.PROJDIR + "welcome.dfm", Started(Unix(EXEDIR) + "/interop/miaui.exe", () => P.TreeDblClick(P)));
      }
      finally { P.Hide(); }
    }

    [Fact]
    public void ValidateCompilesThePackageAndHandsItToTheChecker()
    {
      string D = Path.Combine(Path.GetTempPath(), "ElreviaValidateTests") + "/";
      var U = BuildTests.LoadIn(D, "FALSE\n\n\n\n\n\n$\n");
      if (Directory.Exists(D + "Release")) Directory.Delete(D + "Release", true);
      string Args = Started(Unix(EXEDIR) + "/cub/miaCUB.exe", () => U.ValidatePackage1Click(U));
      Assert.True(File.Exists(D + "Release/Uncompressed/demo.msi"));
      Assert.EndsWith("|" + D + "\\Release\\Uncompressed\\demo.msi", Args);
    }

    [Fact]
    public void OpenBuildFolderOpensTheLayoutsReleaseFolder()
    {
      var U = Page("Project Properties");
      mui.Units.mui.ProjectStruct.BuildLayout = 1;
      string Folder = Unix(EXEDIR) + "/Release/Single";
      Directory.CreateDirectory(Folder);
      try { Assert.Equal(Folder + "|" + Folder + "/", Started(null, () => U.OpenBuildFolde1Click(U)).Replace("//", "/")); }
      finally { Directory.Delete(Unix(EXEDIR) + "/Release", true); }
    }

    [Fact]
    public void DialogEditorAndTranslatorStartInTheProjectFolder()
    {
      var U = Page("Project Properties");
      Assert.Equal(Unix(mUtils.Units.mUtils.PROJDIR) + "|", Started(Unix(EXEDIR) + "/interop/miaui.exe", () => U.StartDialogEditor1Click(U)));
      Assert.Equal(Unix(mUtils.Units.mUtils.PROJDIR) + "|", Started(Unix(EXEDIR) + "/trans/mTranslator.exe", () => U.Button1Click(U)));
    }

    [Fact]
    public void DialogSamplersStartTheirThemesProgram()
    {
      var U = Page("Project Properties");
      var Samplers = new (string, Action<object>)[] { ("classic", U.Classic1Click), ("modern", U.Modern1Click),
        ("attractive", U.Attractive1Click), ("impact", U.Impact1Click), ("titanium", U.itaniumDialogSampler1Click),
        ("emerald", U.EmeraldDialogSampler1Click), ("bejeweled", U.BejeweledDialogSampler1Click), ("plain", U.PlainDialogSampler1Click) };
      foreach (var (Theme, Click) in Samplers)
        Assert.NotNull(Started(Unix(EXEDIR) + "/dialogs/" + Theme + "/" + Theme + ".exe", () => Click(U)));
    }

    [Fact]
    public void WebLinksGoToTheDesktopsOpener()
    {
      var U = Page("Project Properties");
      Assert.EndsWith("|mailto:sales@vendor.example?subject=SyteTor Feedback", Started(null, () => U.Feedback1Click(U)));
      Assert.EndsWith("|http://www.product.example/", Started(null, () => U.SyteTorontheWeb1Click(U)));
      Assert.EndsWith("|http://www.vendor.example/shop.htm", Started(null, () => U.Licensing1Click(U)));
    }
    [Fact]
    public void IdeOptionsChangeTheScriptFontAndElementColoursOnOk()
    {
      var U = Page("Project Properties");
      MainWindow.Form(ref mideoptions.Units.mideoptions.IDEOptions, mideoptions.TIDEOptions.MetaClass.Instance);
      Assert.Equal(1, MainWindow.Modal(() => U.Options2Click(U), F =>
      {
        var O = (mideoptions.TIDEOptions)F;
        O.Sample.Font.Size = 14;
        O.Element.ItemIndex = 0;
        O.ElementChange(O);
        O.Color.Selected = TColor.clRed;
        O.ColorChange(O);
        O.Bold.Checked = true;
        O.BoldClick(O);
      }, 1));
      Assert.Equal(14, U.Script.Font.Size);
      Assert.Equal(TColor.clRed, mui.Units.mui.fontComment.Color);
      Assert.True((mui.Units.mui.fontComment.Style & TFontStyles.fsBold) != 0);
      Assert.NotEqual(TColor.clRed, mui.Units.mui.fontStatement.Color);
    }

    [Fact]
    public void LayoutsAreSavedSwitchedAndDeleted()
    {
      var U = Page("Project Properties");
      MainWindow.Form(ref msavelayout.Units.msavelayout.SaveLayout, msavelayout.TSaveLayout.MetaClass.Instance);
      MainWindow.Form(ref mdeletelayout.Units.mdeletelayout.DeleteLayout, mdeletelayout.TDeleteLayout.MetaClass.Instance);
      var P = mproject.Units.mproject.Project;
      string Name = "ElreviaLayout" + Guid.NewGuid().ToString("N").Substring(0, 8), File_ = EXEDIR + Name + ".mil";
      try
      {
        P.ManualDock(U.LeftDockPanel);
        MainWindow.Modal(() => U.SaveCurrentLayout1Click(U), F => ((msavelayout.TSaveLayout)F).Layout.Text = Name, 1);
        Assert.True(File.Exists(File_));
        Assert.Equal(Name, U.Layouts.Text);
        // The box the user switches layouts with lies whole on the cool bar's second band.
        Assert.True(U.Layouts.Left + U.Layouts.Width <= U.ToolBar3.Width && U.ToolBar3.Left + U.ToolBar3.Width <= U.CoolBar.Width);
        P.ManualFloat(Elrevia.Vcl.Units.Types.Rect(100, 100, 340, 400));
        Assert.Null(P.HostDockSite);
        U.Layouts.ItemIndex = U.Layouts.Items.IndexOf(Name);
        U.LayoutsChange(U.Layouts);
        Assert.Same(U.LeftDockPanel, P.HostDockSite);
        MainWindow.Modal(() => U.Delete2Click(U), F =>
        {
          var D = (mdeletelayout.TDeleteLayout)F;
          D.Layout.ItemIndex = D.Layout.Items.IndexOf(Name);
        }, 7);
        Assert.False(File.Exists(File_));
        Assert.Equal(-1, U.Layouts.Items.IndexOf(Name));
      }
      finally { P.ManualFloat(Elrevia.Vcl.Units.Types.Rect(100, 100, 340, 400)); P.Hide(); File.Delete(File_); }
    }

    [Fact]
    public void ToolWindowsDockIntoThePanelsAndUndock()
    {
      var U = Page("Project Properties");
      var W = mwatches.Units.mwatches.Watches;
      try
      {
        W.ManualDock(U.BottomDockPanel);
        Assert.Same(U.BottomDockPanel, W.Parent);
        Assert.True(U.SplitterBottom.Visible);
        Assert.False(U.BottomDockPanel.AutoSize);
        W.ManualFloat(Elrevia.Vcl.Units.Types.Rect(100, 100, 460, 260));
        Assert.Null(W.HostDockSite);
        Assert.False(U.SplitterBottom.Visible);
        Assert.True(U.BottomDockPanel.AutoSize);
      }
      finally { W.ManualFloat(Elrevia.Vcl.Units.Types.Rect(100, 100, 460, 260)); W.Hide(); }
    }

    /// <summary>With Watches docked at the bottom (its panel resized by the splitter), switching to a
    /// layout with it floating leaves the bottom panel collapsed.</summary>
    [Fact]
    public void SwitchingToAFloatingLayoutCollapsesTheBottomPanel()
    {
      var U = Page("Project Properties");
      MainWindow.Form(ref msavelayout.Units.msavelayout.SaveLayout, msavelayout.TSaveLayout.MetaClass.Instance);
      var W = mwatches.Units.mwatches.Watches;
      string Name = "ElreviaFloating" + Guid.NewGuid().ToString("N").Substring(0, 8);
      try
      {
        MainWindow.Modal(() => U.SaveCurrentLayout1Click(U), F => ((msavelayout.TSaveLayout)F).Layout.Text = Name, 1);
        W.ManualDock(U.BottomDockPanel);
        U.BottomDockPanel.Height = 250;
        WF.Application.DoEvents();
        U.Layouts.ItemIndex = U.Layouts.Items.IndexOf(Name);
        U.LayoutsChange(U.Layouts);
        WF.Application.DoEvents();
        Assert.Null(W.HostDockSite);
        Assert.True(U.BottomDockPanel.Height <= 1);
      }
      finally { W.ManualFloat(Elrevia.Vcl.Units.Types.Rect(100, 100, 460, 260)); W.Hide(); File.Delete(EXEDIR + Name + ".mil"); }
    }

    /// <summary>The Project manager and Watches floating and hidden again, as a test found them.</summary>
    static void FloatAndHideToolWindows()
    {
      mproject.Units.mproject.Project.ManualFloat(Elrevia.Vcl.Units.Types.Rect(100, 100, 340, 400)); mproject.Units.mproject.Project.Hide();
      mwatches.Units.mwatches.Watches.ManualFloat(Elrevia.Vcl.Units.Types.Rect(100, 100, 460, 260)); mwatches.Units.mwatches.Watches.Hide();
    }

    /// <summary>A floating tool window moved by its title bar (as a window manager does it) with the mouse at At.</summary>
    static void MoveByTitleBar(TCustomForm F, Elrevia.Vcl.Types.TPoint At)
    {
      WF.Cursor.Position = new System.Drawing.Point(At.X, At.Y);
      MainWindow.Deliver(F.Window, 0x231 /*WM_ENTERSIZEMOVE*/, 0, 0);
      WF.Control.FromHandle((IntPtr)F.Handle).Location = new System.Drawing.Point(At.X - 20, At.Y - 10);
      MainWindow.Deliver(F.Window, 0x232 /*WM_EXITSIZEMOVE*/, 0, 0);
      WF.Application.DoEvents();
    }

    /// <summary>A docked tool window dragged by its grabber (its caption) to At.</summary>
    static void DragByGrabber(TCustomForm F, Elrevia.Vcl.Types.TPoint At)
    {
      var G = F.ClientToScreen(new Elrevia.Vcl.Types.TPoint(10, -5));
      WF.Cursor.Position = new System.Drawing.Point(G.X, G.Y);
      MainWindow.Deliver(F.Window, Elrevia.Vcl.Messages.Unit.WM_NCLBUTTONDOWN, Elrevia.Vcl.Windows.Unit.HTCAPTION, 0);
      WF.Cursor.Position = new System.Drawing.Point(At.X, At.Y);
      F.Perform(Elrevia.Vcl.Messages.Unit.WM_MOUSEMOVE, 0, 0);
      F.Perform(Elrevia.Vcl.Messages.Unit.WM_LBUTTONUP, 0, 0);
      WF.Application.DoEvents();
    }

    /// <summary>A point on the screen on a window's lower (0), right (1), left (2) or top (3) part.</summary>
    static Elrevia.Vcl.Types.TPoint Part(TCustomForm F, int I)
    {
      return F.ClientToScreen(new[] { new Elrevia.Vcl.Types.TPoint(F.Width / 2, F.ClientHeight - 5), new Elrevia.Vcl.Types.TPoint(F.Width - 5, F.ClientHeight / 2), new Elrevia.Vcl.Types.TPoint(5, F.ClientHeight / 2), new Elrevia.Vcl.Types.TPoint(F.Width / 2, 5) }[I]);
    }

    /// <summary>A splitter dragged by the mouse in two steps, by DX and DY in all; with both 0, pressed
    /// (Down times, a double-click for 2) and released with no move.</summary>
    static void DragSplitter(TSplitter S, int DX, int DY, int Down = 1)
    {
      TWinControl F = S.Parent;
      int X = S.Left + 1, Y = S.Top + 1;
      for (int I = 0; I < Down; I++)
      {
        F.Perform(I == 0 ? Elrevia.Vcl.Messages.Unit.WM_LBUTTONDOWN : Elrevia.Vcl.Messages.Unit.WM_LBUTTONDBLCLK, 1, Y << 16 | X);
        for (int Step = 1; Step <= 2 && (DX != 0 || DY != 0); Step++)
          F.Perform(Elrevia.Vcl.Messages.Unit.WM_MOUSEMOVE, 1, (Y + DY * Step / 2) << 16 | (X + DX * Step / 2));
        F.Perform(Elrevia.Vcl.Messages.Unit.WM_LBUTTONUP, 0, (Y + DY) << 16 | (X + DX));
      }
    }

    /// <summary>Each dock panel grows and shrinks by the distance its splitter is dragged, the splitter
    /// staying between panel and page, so the next drag acts on the same edge; so does the script's; a click leaves them.</summary>
    [Fact]
    public void DockPanelSplittersResizeByTheDistanceDragged()
    {
      var U = Page("Project Properties");
      var P = mproject.Units.mproject.Project;
      var W = mwatches.Units.mwatches.Watches;
      try
      {
        P.ManualDock(U.LeftDockPanel); W.ManualDock(U.RightDockPanel);
        int Left = U.LeftDockPanel.Width, Right = U.RightDockPanel.Width;
        Assert.Equal(Left, U.SplitterLeft.Left);
        Assert.Equal(U.RightDockPanel.Left, U.SplitterRight.Left + U.SplitterRight.Width);
        DragSplitter(U.SplitterLeft, 100, 0); DragSplitter(U.SplitterLeft, -40, 0);
        DragSplitter(U.SplitterRight, -60, 0);
        Assert.Equal(Left + 60, U.LeftDockPanel.Width);
        Assert.Equal(Right + 60, U.RightDockPanel.Width);
        W.ManualDock(U.BottomDockPanel);
        int Bottom = U.BottomDockPanel.Height;
        Assert.Equal(U.BottomDockPanel.Top, U.SplitterBottom.Top + U.SplitterBottom.Height);
        DragSplitter(U.SplitterBottom, 0, -50);
        Assert.Equal(Bottom + 50, U.BottomDockPanel.Height);
        U.Code1Click(U);
        int Actions = U.actions_panel.Width;
        DragSplitter(U.EditSplitter, 60, 0);
        Assert.Equal(Actions + 60, U.actions_panel.Width);
        // A click or a double-click on a splitter, with no move, changes nothing.
        int[] Sizes = { U.LeftDockPanel.Width, U.RightDockPanel.Width, U.BottomDockPanel.Height, U.actions_panel.Width, U.VisualLeftPanel.Width };
        foreach (TSplitter S in new[] { U.SplitterLeft, U.SplitterRight, U.SplitterBottom, U.EditSplitter, U.VisualSplitter })
        {
          DragSplitter(S, 0, 0);
          DragSplitter(S, 0, 0, 2);
        }
        Assert.Equal(Sizes, new[] { U.LeftDockPanel.Width, U.RightDockPanel.Width, U.BottomDockPanel.Height, U.actions_panel.Width, U.VisualLeftPanel.Width });
      }
      finally { FloatAndHideToolWindows(); }
    }

    /// <summary>The tool windows dock into the panels by dragging, share a panel (on its edge, or
    /// half each on a client's middle), and are dragged out by their grabbers; an emptied panel collapses on its edge.</summary>
    [Fact]
    public void ToolWindowsDockAndUndockByDragging()
    {
      var U = Page("Project Properties");
      var P = mproject.Units.mproject.Project;
      var W = mwatches.Units.mwatches.Watches;
      try
      {
        P.Show(); W.Show();
        MoveByTitleBar(P, U.LeftDockPanel.ClientToScreen(new Elrevia.Vcl.Types.TPoint(0, 100)));
        Assert.Same(U.LeftDockPanel, P.HostDockSite);
        int Docked = P.Width;
        Assert.True(U.LeftDockPanel.Width > 0 && U.SplitterLeft.Visible);
        // The tree's window is made anew in its new place; its expanded nodes stay expanded.
        Assert.True(P.Tree.Items[0].Expanded);
        // A click and a double-click on the grabber with no move (the release comes on the caption) leave it docked
        // as it was, not maximized, and the drags below still go.
        var G = P.ClientToScreen(new Elrevia.Vcl.Types.TPoint(10, -5));
        foreach (int M in new[] { Elrevia.Vcl.Messages.Unit.WM_NCLBUTTONDOWN, Elrevia.Vcl.Messages.Unit.WM_NCLBUTTONUP, Elrevia.Vcl.Messages.Unit.WM_NCLBUTTONDBLCLK, Elrevia.Vcl.Messages.Unit.WM_NCLBUTTONUP })
          MainWindow.Deliver(P.Window, M, Elrevia.Vcl.Windows.Unit.HTCAPTION, G.Y << 16 | G.X);
        WF.Application.DoEvents();
        Assert.Equal(new[] { Docked, U.LeftDockPanel.ClientHeight }, new[] { WF.Control.FromHandle((IntPtr)P.Handle).Width, P.Height });
        MoveByTitleBar(W, U.LeftDockPanel.ClientToScreen(new Elrevia.Vcl.Types.TPoint(U.LeftDockPanel.Width / 2, U.LeftDockPanel.Height - 20)));
        Assert.Same(U.LeftDockPanel, W.HostDockSite);
        Assert.Equal(TAlign.alBottom, W.Align);
        // Dragged straight to another edge, a docked window comes at the size it has docked from floating; the other keeps the panel.
        DragByGrabber(W, U.BottomDockPanel.ClientToScreen(new Elrevia.Vcl.Types.TPoint(300, 0)));
        Assert.Same(U.BottomDockPanel, W.HostDockSite);
        int Direct = W.Height;
        Assert.Equal(TAlign.alClient, P.Align);
        DragByGrabber(P, U.RightDockPanel.ClientToScreen(new Elrevia.Vcl.Types.TPoint(0, 100)));
        Assert.Same(U.RightDockPanel, P.HostDockSite);
        Assert.Equal(Docked, P.Width);
        Assert.True(U.LeftDockPanel.Width <= 1);
        Assert.False(U.SplitterLeft.Visible);
        DragByGrabber(P, new Elrevia.Vcl.Types.TPoint(600, 300));
        Assert.Null(P.HostDockSite);
        DragByGrabber(W, new Elrevia.Vcl.Types.TPoint(600, 300));
        Assert.Null(W.HostDockSite);
        Assert.True(U.BottomDockPanel.Height <= 1);
        // The emptied panel lies on the main window's edge: dropped there again, it docks again.
        MoveByTitleBar(W, U.ClientToScreen(new Elrevia.Vcl.Types.TPoint(300, U.ClientHeight - 2)));
        Assert.Same(U.BottomDockPanel, W.HostDockSite);
        Assert.Equal(Direct, W.Height);
        DragByGrabber(W, new Elrevia.Vcl.Types.TPoint(600, 300));
        // Dropped on the middle of a docked one, the two share its place, half each.
        MoveByTitleBar(P, U.LeftDockPanel.ClientToScreen(new Elrevia.Vcl.Types.TPoint(0, 100)));
        int Was = P.Width;
        MoveByTitleBar(W, P.ClientToScreen(new Elrevia.Vcl.Types.TPoint(Was / 2, P.Height / 2)));
        Assert.Equal(Was / 2, W.Width);
        Assert.Equal(Was - Was / 2, P.Width);
        // Dropped on the other one's lower part in its own panel, it goes below it, the two stacked.
        int Tall = P.Height;
        DragByGrabber(W, Part(P, 0));
        Assert.Equal(TAlign.alBottom, W.Align);
        Assert.Equal(new[] { U.LeftDockPanel.ClientWidth, Tall / 2, Tall - Tall / 2 }, new[] { W.Width, W.Height, P.Height });
      }
      finally { FloatAndHideToolWindows(); }
    }

    /// <summary>Layouts with two windows in one dock panel, side by side and stacked, and with one,
    /// come back as saved, from other panels and from each other, whatever was shown before, also once moved about in their panel.</summary>
    [Fact]
    public void LayoutsWithTwoWindowsInOnePanelComeBackAsSaved()
    {
      var U = Page("Project Properties");
      MainWindow.Form(ref msavelayout.Units.msavelayout.SaveLayout, msavelayout.TSaveLayout.MetaClass.Instance);
      var P = mproject.Units.mproject.Project;
      var W = mwatches.Units.mwatches.Watches;
      string Name = "ElreviaTwo" + Guid.NewGuid().ToString("N").Substring(0, 8);
      var Saved = new System.Collections.Generic.Dictionary<string, Elrevia.Vcl.Types.TRect[]>();
      Func<Elrevia.Vcl.Types.TRect[]> Bounds = () => new[] { P.BoundsRect, W.BoundsRect, U.LeftDockPanel.BoundsRect, U.BottomDockPanel.BoundsRect, U.RightDockPanel.BoundsRect };
      Action<string> Save = L =>
      {
        Saved[Name + L] = Bounds();
        MainWindow.Modal(() => U.SaveCurrentLayout1Click(U), F => ((msavelayout.TSaveLayout)F).Layout.Text = Name + L, 1);
      };
      Action<string> Pick = L =>
      {
        U.Layouts.ItemIndex = U.Layouts.Items.IndexOf(Name + L);
        U.LayoutsChange(U.Layouts);
        WF.Application.DoEvents();
      };
      try
      {
        P.Show(); W.Show();
        MoveByTitleBar(P, U.LeftDockPanel.ClientToScreen(new Elrevia.Vcl.Types.TPoint(0, 100)));
        // Dropped on the right of the docked one's middle (the panel then widened), then near its bottom edge.
        foreach (string Side in new[] { "Side", "Stacked" })
        {
          MoveByTitleBar(W, Side == "Side" ? P.ClientToScreen(new Elrevia.Vcl.Types.TPoint(P.Width * 2 / 3, P.Height / 2)) : Part(P, 0));
          if (Side == "Side") DragSplitter(U.SplitterLeft, 60, 0);
          Save(Side);
          W.ManualFloat(Elrevia.Vcl.Units.Types.Rect(100, 100, 460, 260));
        }
        // The Project manager alone on the left, wider with Watches at the bottom, narrower with it floating;
        // Watches alone on the left with the Project manager on the right; both at the bottom, the Project
        // manager dropped on Watches' lower half.
        W.ManualDock(U.BottomDockPanel);
        DragSplitter(U.SplitterLeft, 40, 0);
        Save("Bottom");
        W.ManualFloat(Elrevia.Vcl.Units.Types.Rect(100, 100, 460, 260));
        DragSplitter(U.SplitterLeft, -80, 0);
        Save("Alone");
        W.ManualDock(U.LeftDockPanel); P.ManualDock(U.RightDockPanel);
        Save("WatchesLeft");
        W.ManualDock(U.BottomDockPanel); P.ManualDock(U.BottomDockPanel, W, TAlign.alBottom);
        Save("BottomShared");
        // Moved about in their panel and saved: on the left, the Project manager dragged from beside Watches
        // to under it; at the bottom, Watches dragged round the Project manager to end under it; on the right,
        // stacked as on the left.
        Pick("Side");
        DragByGrabber(P, Part(W, 0));
        Save("LeftStacked");
        Pick("Bottom");
        DragByGrabber(P, Part(W, 1));
        for (int I = 3; I >= 0; I--) DragByGrabber(W, Part(P, I));
        DragSplitter(U.SplitterBottom, 0, -60);
        Save("BottomTwo");
        Pick("WatchesLeft");
        DragByGrabber(W, P.ClientToScreen(new Elrevia.Vcl.Types.TPoint(P.Width * 2 / 3, P.Height / 2)));
        DragByGrabber(P, Part(W, 0));
        Save("RightStacked");
        // From the Project manager floating and Watches docked at the bottom, then from each other: the
        // windows and panels as saved, whatever was shown before.
        P.ManualFloat(Elrevia.Vcl.Units.Types.Rect(100, 100, 340, 400));
        W.ManualDock(U.BottomDockPanel);
        foreach (string L in new[] { "Side", "Stacked", "Side", "Bottom", "Side", "Bottom", "Side", "Alone", "Bottom", "Stacked", "WatchesLeft", "Side", "WatchesLeft", "Stacked", "BottomShared", "Side", "BottomShared", "Bottom",
          "BottomTwo", "Alone", "LeftStacked", "Bottom", "LeftStacked", "Side", "LeftStacked", "Stacked", "BottomTwo", "BottomShared", "BottomTwo", "WatchesLeft", "RightStacked", "Alone", "RightStacked", "LeftStacked", "RightStacked", "Side" })
        {
          Pick(L);
          Assert.True(Saved[Name + L].SequenceEqual(Bounds()), L + ": " + string.Join(" ", Bounds()) + " for " + string.Join(" ", Saved[Name + L]));
        }
        // The window that fills the panel still takes what the splitter gives.
        DragSplitter(U.SplitterLeft, 40, 0);
        var R = Saved[Name + "Side"][0];
        Assert.Equal(new Elrevia.Vcl.Types.TRect(R.Left, R.Top, R.Right + 40, R.Bottom), P.BoundsRect);
      }
      finally
      {
        FloatAndHideToolWindows();
        foreach (string L in Saved.Keys) File.Delete(EXEDIR + L + ".mil");
      }
    }

    /// <summary>The plug-in manager: the registered plug-in listed with its path; About hands the window to the plug-in's own Plug_AboutPlug.</summary>
    [Fact]
    public void PlugInManagerListsTheRegisteredPlugInsAndShowsTheirAbout()
    {
      var U = Page("Project Properties");
      // The automation library's build (CommandLineTests) makes and frees a window of its own under this name.
      if (mplugins.Units.mplugins.PlugIns.List == null) mplugins.Units.mplugins.PlugIns = new mplugins.TPlugIns(null);
      string Key = mplugins.TPlugIns.PlugInsKey + "\\ElreviaTestPlugIn", Lib = Path.GetTempPath() + "ElreviaAboutPlug.so";
      File.Delete(Lib + ".about");
      using (var K = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(Key))
        K.SetValue("Path", Lib);
      try
      {
        string Listed = null, Path_ = null, Window = null;
        MainWindow.WithPlugIn(Lib, "#include <stdio.h>\nvoid Plug_AboutPlug(int W) { FILE *F = fopen(\"" + Lib + ".about\", \"w\"); fprintf(F, \"%d\", W); fclose(F); }\n", "", () =>
          Assert.Equal(1, MainWindow.Modal(() => U.PlugIns1Click(U), F =>
          {
            var P = (mplugins.TPlugIns)F;
            P.List.ItemIndex = P.List.Items.IndexOf("ElreviaTestPlugIn");
            P.ListClick(P);
            Listed = P.List.Items.get_Strings(P.List.ItemIndex);
            Path_ = P.Path.Caption;
            P.AboutClick(P);
            Window = ((int)P.Handle).ToString();
          }, 1)));
        Assert.Equal("ElreviaTestPlugIn", Listed, true);
        Assert.Equal(Lib, Path_);
        Assert.Equal(Window, File.ReadAllText(Lib + ".about"));
      }
      finally { Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(Key); }
    }

    [Fact]
    public void HelpContentsOpensTheHelpFile()
    {
      var U = Page("Project Properties");
      string Chm = Elrevia.Vcl.Units.Forms.Application.HelpFile;
      File.WriteAllText(Chm.Replace('\\', '/'), "");
      try { Assert.EndsWith("|" + Chm.Replace('\\', '/'), Started(null, () => U.Contents1Click(U))); }
      finally { File.Delete(Chm.Replace('\\', '/')); }
    }

    [Fact]
    public void AboutBoxShowsAndItsHiddenSequenceHidesThePicture()
    {
      var U = Page("Project Properties");
      MainWindow.Form(ref maboutent.Units.maboutent.about, maboutent.Tabout.MetaClass.Instance);
      bool Hidden = false;
      Assert.Equal(1, MainWindow.Modal(() => U.About1Click(U), F =>
      {
        var A = (maboutent.Tabout)F;
        Assert.True(A.Image.Visible);
        A.Label1Click(A); A.Label2Click(A); A.Label4Click(A); A.Label3Click(A); A.Label5Click(A);
        A.BitBtn1Click(A);
        Hidden = !A.Image.Visible && A.ModalResult == 0;
        A.BitBtn1Click(A);
      }));
      Assert.True(Hidden);
    }
  }
}
