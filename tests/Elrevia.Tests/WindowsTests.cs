using Xunit;

namespace Elrevia.Tests
{
  /// <summary>The other windows (layouts, plug-ins ...), built from their text layouts (run under Xvfb).</summary>
  public class WindowsTests
  {
    /// <summary>The Save Layout dialog's list: the saved layouts, the name typed in kept (the Delete
    /// Layout dialog in MainWindowToolsTests).</summary>
    [Fact]
    public void SaveLayoutDialogListsTheSavedLayoutFiles()
    {
      string F = mUtils.Units.mUtils.EXEDIR + "WindowsTestLayout.mil";
      System.IO.File.WriteAllText(F, "");
      var S = new msavelayout.TSaveLayout(null);
      try
      {
        S.Layout.Text = "Typed";
        S.FormShow(S);
        Assert.NotEqual(-1, S.Layout.Items.IndexOf("WindowsTestLayout"));
        Assert.Equal("Typed", S.Layout.Text);
      }
      finally { S.Free(); System.IO.File.Delete(F); }
    }
  }
}
