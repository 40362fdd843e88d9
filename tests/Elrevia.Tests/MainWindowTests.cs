/*
 * Drives the shown main window through its own click and form handlers, checking the script lists
 * held in the mui unit and the files written to disk. Fresh starts each test from a new untitled
 * project in the code view. AddComment, Saved and Select then build the lines and files that each
 * test needs. MainWindow.Modal runs a handler that opens a dialog and answers that dialog with a
 * button or a callback. Every test reuses one window and the global lists in M, so each test must
 * call Fresh before it relies on a known script.
 */
using System;
using System.IO;
using Elrevia.Vcl;
using Xunit;
using WF = System.Windows.Forms;
using M = mui.Units.mui;

namespace Elrevia.Tests
{
  /// <summary>The main window's project, script and view jobs, and its start, through its own handlers.</summary>
  public class MainWindowTests
  {
    static readonly string EXEDIR = mUtils.Units.mUtils.EXEDIR;

    /// <summary>A fresh untitled project in the shown main window, its script list focused, with
    /// the given comment lines added through the Actions list (a double-click, as a user adds a command).</summary>
    static mui.TUI Fresh(params string[] Comments)
    {
      var U = MainWindow.Shown();
      MainWindow.Form(ref mscrcomment.Units.mscrcomment.scrComment, mscrcomment.TscrComment.MetaClass.Instance);
      // Cleared so that creating the new project does not stop on the previous test's unsaved
      // changes.
      M.Dirty = false;
      U.CreateNewProject();
      U.Code1Click(U);
      U.Script.SetFocus();
      // Lets queued window messages run before any command is added to the script.
      WF.Application.DoEvents();
      foreach (string C in Comments) AddComment(U, C);
      return U;
    }

    static void AddComment(mui.TUI U, string Text)
    {
      // Picks the Comment command by its text, as a user would before double-clicking it.
      U.Actions.ItemIndex = U.Actions.Items.IndexOf("Comment");
      // The callback fills the comment dialog and closes it with ModalResult 1, the OK result.
      MainWindow.Modal(() => U.ActionsDblClick(U.Actions),
        F => { ((mscrcomment.TscrComment)F).Comment.Text = Text; F.ModalResult = 1; });
    }

    /// <summary>
    /// Finds script line I's reference in Comments and returns the entry after it, which is that
    /// line's comment text.
    /// </summary>
    static string Line(int I) => M.Comments.get_Strings(M.Comments.IndexOf(M.ScriptReferences.get_Strings(I)) + 1);

    static void Select(mui.TUI U, params int[] Lines)
    {
      U.Script.ClearSelection();
      // Every listed index is selected in turn, so the last index given becomes the current line.
      foreach (int I in Lines) { U.Script.ItemIndex = I; U.Script.set_Selected(I, true); }
    }

    static string Dir(string Name)
    {
      // Six GUID hex digits keep each run's folder apart, and the trailing slash lets callers
      // append a file name.
      string D = Path.Combine(Path.GetTempPath(), "mainwin-" + Name + "-" + Guid.NewGuid().ToString("N").Substring(0, 6)) + "/";
      Directory.CreateDirectory(D);
      return D;
    }

    /// <summary>Saves the fresh project with its comments as Dir/Name.mpr (Save Project falling through to Save As).</summary>
    static string Saved(mui.TUI U, string Name)
    {
      string F = Dir(Name) + Name + ".mpr";
      U.SaveProject.FileName = F;
      // The untitled project makes Save Project open the save dialog, which takes the preset
      // FileName when answered OK.
      MainWindow.Modal(() => U.SaveProject1Click(U), Answer: WF.DialogResult.OK);
      return F;
    }

    [Fact]
    public void FormCreateSetsHelpFileAndLanguages()
    {
      var U = MainWindow.UI;
      Assert.Equal(EXEDIR + "melvirio.chm", Elrevia.Vcl.Units.Forms.Application.HelpFile);
      Assert.Same(U, Elrevia.Vcl.Units.Forms.Application.MainForm);
      Assert.NotEqual(-1, U.Language.Items.IndexOf("English"));
      Assert.Equal(39, M.GlobalLists.Count);
    }

    [Fact]
    public void FileNewProjectOpensTheNewProjectDialog()
    {
      var U = MainWindow.UI;
      MainWindow.Form(ref mnewproject.Units.mnewproject.NewProject, mnewproject.TNewProject.MetaClass.Instance);
      // Set to 3 beforehand, so reading 0 afterwards shows that the dialog reset the selection.
      mnewproject.Units.mnewproject.ProjectSelection = 3;
      Assert.Equal(1, MainWindow.Modal(() => U.Action1.Execute()));
      Assert.Equal(0, mnewproject.Units.mnewproject.ProjectSelection);
    }

    [Fact]
    public void SaveWritesProjectAndScript()
    {
      var U = Fresh("first line");
      string F = Saved(U, "save");
      Assert.Equal(F, M.CurrentProjectName);
      Assert.False(M.Dirty);
      // The script is written beside the project under the same name with the .mia extension.
      Assert.Contains("first line", File.ReadAllText(Path.ChangeExtension(F, ".mia")));
      AddComment(U, "second");
      U.SaveProject1Click(U);
      Assert.Contains("second", File.ReadAllText(Path.ChangeExtension(F, ".mia")));
    }

    [Fact]
    public void SaveAsMovesTheProject()
    {
      var U = Fresh("moved");
      string F = Saved(U, "old");
      string G = Dir("new") + "new.mpr";
      U.SaveProject.FileName = G;
      MainWindow.Modal(() => U.SaveProjectAs1Click(U), Answer: WF.DialogResult.OK);
      Assert.Equal(G, M.CurrentProjectName);
      Assert.True(File.Exists(G));
      // After the move, the script saved under the old name can still be read through PROJDIR.
      Assert.Contains("moved", File.ReadAllText(mUtils.Units.mUtils.PROJDIR + "old.mia"));
    }

    [Fact]
    public void OpenLoadsProjectAndScript()
    {
      var U = Fresh("opened line");
      string F = Saved(U, "open");
      // Replaces the loaded project, so the asserts below only pass if opening really loads it.
      Fresh();
      U.OpenProject.FileName = F;
      MainWindow.Modal(() => U.OpenProject1Click(U), Answer: WF.DialogResult.OK);
      Assert.Equal(F, M.CurrentProjectName);
      Assert.Equal(1, U.Script.Items.Count);
      Assert.Equal("opened line", Line(0));
      // Line blocks that end in a stray line with no "$" after it end at the end of the file.
      File.WriteAllText(Path.ChangeExtension(F, ".mia"), "$\r\n$\r\nstray\r\n");
      Exception Error = null;
      // Runs the load on its own thread with a ten-second limit, so an endless read fails the test
      // instead of hanging it.
      var T = new System.Threading.Thread(() => { try { U.LoadScript("open.mia"); } catch (Exception E) { Error = E; } });
      T.Start();
      bool Ended = T.Join(10000);
      if (!Ended) T.Abort();
      Assert.True(Ended);
      Assert.Null(Error);
    }

    [Fact]
    public void ReopenOpensTheRecentProject()
    {
      var U = Fresh("recent");
      string F = Saved(U, "Recent");
      U.AddToMRUF(F);
      Fresh();
      // Answering No to the question that the reopen command asks still leaves the recent project
      // loaded.
      Assert.Equal(0, MainWindow.Modal(() => U.ReopenClick(U.Action54), Answer: WF.DialogResult.No));
      Assert.Equal(F, M.CurrentProjectName);
      Assert.Equal("recent", Line(0));
    }

    [Fact]
    public void CloseAsksToSaveAndWritesUISettings()
    {
      var U = Fresh("unsaved");
      bool CanClose = false;
      // Answering No to the save question lets the window close without saving.
      Assert.Equal(1, MainWindow.Modal(() => U.FormCloseQuery(U, ref CanClose), Answer: WF.DialogResult.No));
      Assert.True(CanClose);
      // Deleted first, so its presence after FormClose shows that FormClose wrote it.
      File.Delete(EXEDIR + "mia.mix");
      TCloseAction A = TCloseAction.caHide;
      U.FormClose(U, ref A);
      Assert.True(File.Exists(EXEDIR + "mia.mix"));
    }

    [Fact]
    public void StartReopensTheLastProject()
    {
      var U = Fresh("last");
      string F = Saved(U, "last");
      TCloseAction A = TCloseAction.caHide;
      U.FormClose(U, ref A);
      Fresh();
      // FormShow needs a splash form to exist.
      msplash.Units.msplash.Splash = new msplash.TSplash(null);
      U.FormShow(U);
      // Stopped so that the timer does not fire during later tests.
      U.NewShowTimer.Enabled = false;
      Assert.Equal(F, M.CurrentProjectName);
      Assert.Equal("last", Line(0));
      // Removed so that later starts do not reopen this project.
      File.Delete(EXEDIR + "mia.mix");
    }

    [Fact]
    public void AddCommentInsertsLineAtCursor()
    {
      var U = Fresh("one", "two");
      // Each addition goes in at the current line, above it.
      Assert.Equal(2, U.Script.Items.Count);
      Assert.Equal("two", Line(0));
      Assert.Equal("Comment", M.ScriptTypes.get_Strings(0));
      // The shown list item carries the comment text as well as the record.
      Assert.Contains("two", U.Script.Items.get_Strings(0));
      Assert.True(M.Dirty);
    }

    [Fact]
    public void EditLineChangesItsRecord()
    {
      var U = Fresh("before");
      Select(U, 0);
      MainWindow.Modal(() => U.EditAction1Click(U), F =>
      {
        Assert.Equal("before", ((mscrcomment.TscrComment)F).Comment.Text);
        ((mscrcomment.TscrComment)F).Comment.Text = "after"; F.ModalResult = 1;
      });
      Assert.Equal("after", Line(0));
    }

    [Fact]
    public void DeleteRemovesSelectedLines()
    {
      var U = Fresh("c", "b", "a");
      Select(U, 0, 2);
      U.Delete1Click(U);
      Assert.Equal(1, U.Script.Items.Count);
      Assert.Equal("b", Line(0));
      Assert.Equal(2, M.Comments.Count);
      // The last line deleted alone: the new last line is selected.
      U = Fresh("c", "b", "a");
      Select(U, 2);
      U.Delete1Click(U);
      Assert.Equal(1, U.Script.ItemIndex);
      Assert.True(U.Script.get_Selected(1));
    }

    [Fact]
    public void CopyPasteDuplicatesWithNewGuid()
    {
      var U = Fresh("y", "x");
      Select(U, 0);
      U.Copy1Click(U);
      Select(U, 1);
      U.Paste1Click(U);
      Assert.Equal(3, U.Script.Items.Count);
      Assert.Equal(new[] { "x", "x", "y" }, new[] { Line(0), Line(1), Line(2) });
      // The pasted copy gets its own reference instead of sharing the original's.
      Assert.NotEqual(M.ScriptReferences.get_Strings(0), M.ScriptReferences.get_Strings(1));
      Select(U, 0);
      U.Cut1Click(U);
      Assert.Equal(2, U.Script.Items.Count);
      // Lines pasted with no current line keep their order.
      Select(U, 0, 1);
      U.Copy1Click(U);
      Fresh();
      U.Paste1Click(U);
      Assert.Equal(new[] { "x", "y" }, new[] { Line(0), Line(1) });
    }

    [Fact]
    public void MoveDownAndUpSwapLines()
    {
      var U = Fresh("b", "a");
      Select(U, 0);
      U.MoveDown2Click(U);
      Assert.Equal(new[] { "b", "a" }, new[] { Line(0), Line(1) });
      Assert.True(U.Script.get_Selected(1));
      U.MoveUo2Click(U);
      Assert.Equal(new[] { "a", "b" }, new[] { Line(0), Line(1) });
    }

    [Fact]
    public void CommentOutTogglesTheLine()
    {
      var U = Fresh("line");
      Select(U, 0);
      U.CommentOutIn2Click(U);
      // ScriptComments marks a commented-out line with "C", and the list shows that line with a
      // leading "//".
      Assert.Equal("C", M.ScriptComments.get_Strings(0));
      Assert.StartsWith("//", U.Script.Items.get_Strings(0).TrimStart());
      Select(U, 0);
      U.CommentOutIn2Click(U);
      Assert.Equal("", M.ScriptComments.get_Strings(0));
    }

    [Fact]
    public void FindSelectsTheMatchingLine()
    {
      var U = Fresh("needle", "hay", "hay");
      Select(U, 0);
      U.FindDialog.FindText = "NEEDLE";
      U.FindDialog.Options = U.FindDialog.Options | Elrevia.Vcl.Dialogs.TFindOptions.frDown;
      // The find dialog stays open without blocking, so the test finds it among the open forms by
      // its title.
      U.Find1Click(U);
      // The dialog's Find Next button reports to the find dialog's OnFind.
      foreach (WF.Form D in WF.Application.OpenForms)
        if (D.Text == "Find")
        {
          foreach (WF.Control B in D.Controls) if (B.Text == "&Find Next") ((WF.Button)B).PerformClick();
          D.Close();
          break;
        }
      Assert.Equal(2, U.Script.ItemIndex);
      Assert.True(U.Script.get_Selected(2));
    }

    [Fact]
    public void BreakpointTogglesAndIsSaved()
    {
      var U = Fresh("stop here");
      Select(U, 0);
      U.AddBreakpoint1Click(U);
      Assert.Equal("B", M.Breakpoints.get_Strings(0));
      string F = Saved(U, "bp");
      // Carriage returns are removed so the "B" line matches whatever line ending the project file
      // uses.
      Assert.Contains("\nB\n", File.ReadAllText(F).Replace("\r", ""));
      U.AddBreakpoint1Click(U);
      Assert.Equal("", M.Breakpoints.get_Strings(0));
    }

    [Fact]
    public void VisualAndCodeViewsSwitchPageAndEnter()
    {
      var U = Fresh();
      U.Visual1Click(U);
      Assert.Equal("Visual", U.Notebook.ActivePage);
      // In the visual view, the edit command has no shortcut.
      Assert.Equal(0, (int)U.EditAction1.ShortCut);
      U.Code1Click(U);
      Assert.Equal("Code", U.Notebook.ActivePage);
      Assert.Equal(1, U.TabSet.TabIndex);
      // In the code view, the edit command takes shortcut 13, the Enter key.
      Assert.Equal(13, (int)U.EditAction1.ShortCut);
    }
  }
}
