using System;
using Elrevia.Vcl;
using Xunit;
using WF = System.Windows.Forms;

namespace Elrevia.Tests
{
  /// <summary>The rest of the VCL: check list box, action manager and its bars (run under Xvfb).</summary>
  public class VclRestTests
  {
    [Fact]
    public void ActionBarItemRunsItsAction()
    {
      var F = new TForm(null, 0, default(apq));
      try
      {
        F.SetBounds(10, 10, 320, 240);
        var M = new TActionManager(F);
        var A = new TAction(F) { Caption = "&Open" };
        A.ActionList = M;
        int Runs = 0;
        A.set_OnExecute(Sender => Runs++);
        var Bar = new TActionMainMenuBar(F) { Parent = F };
        var BarItem = M.ActionBars.Add();
        BarItem.SetActionBar(Bar);
        var FileMenu = BarItem.Items.Add();
        FileMenu.Caption = "&File";
        var Open = FileMenu.Items.Add();
        Open.Action = A;
        Assert.Same(BarItem, Bar.ActionClient);
        Bar.HandleNeeded();
        var Strip = (WF.MenuStrip)Bar.Window;
        var FileItem = (WF.ToolStripMenuItem)Strip.Items[0];
        Assert.Equal("&File", FileItem.Text);
        var OpenItem = FileItem.DropDownItems[0];
        Assert.Equal("&Open", OpenItem.Text);
        OpenItem.PerformClick();
        Assert.Equal(1, Runs);
        A.Enabled = false;
        Open.Execute();
        Assert.Equal(1, Runs);
      }
      finally { F.Free(); }
    }
  }
}
