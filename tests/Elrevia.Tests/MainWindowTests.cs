using System;
using Elrevia.Vcl;
using Xunit;
using WF = System.Windows.Forms;

namespace Elrevia.Tests
{
  /// <summary>The main window's jobs (map/jobs.md §1, M1–M17 and the start), through its own handlers.</summary>
  public class MainWindowTests
  {
    static readonly string EXEDIR = mUtils.Units.mUtils.EXEDIR;

    [Fact]
    public void FormCreateSetsHelpFileAndLanguages()
    {
      var U = MainWindow.UI;
      Assert.Equal(EXEDIR + "melvirio.chm", Elrevia.Vcl.Units.Forms.Application.HelpFile);
      Assert.Same(U, Elrevia.Vcl.Units.Forms.Application.MainForm);
      Assert.NotEqual(-1, U.Language.Items.IndexOf("English"));
      Assert.Equal(39, mui.Units.mui.GlobalLists.Count);
    }
  }
}
