/*
 * Exercises the remaining VCL controls, each on a bare form freed in finally. A check list box is
 * toggled by mouse and keyboard messages, an action manager's bar turns into a Windows Forms menu
 * strip, and a tab set's ItemRect must leave room for the drawn caption.
 */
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
    public void CheckListBoxClickTogglesCheckedAndRaisesOnClickCheck()
    {
      var F = new TForm(null, 0, default(apq));
      try
      {
        F.SetBounds(10, 10, 320, 240);
        var L = new TCheckListBox(F) { Parent = F };
        L.SetBounds(0, 0, 200, 150);
        L.Items.Add("one"); L.Items.Add("two");
        int Clicks = 0;
        L.set_OnClickCheck(Sender => Clicks++);
        // Setting a check in code leaves Clicks at 0; only input messages raise OnClickCheck.
        L[1] = true;
        Assert.True(L[1]); Assert.False(L[0]); Assert.Equal(0, Clicks);
        var R = L.ItemRect(0);
        // lParam carries y in the high word and x in the low word, here 2 pixels inside item 0's
        // rectangle.
        L.Perform(0x0201 /*WM_LBUTTONDOWN*/, 1, ((R.Top + 2) << 16) | (R.Left + 2));
        L.Perform(0x0202 /*WM_LBUTTONUP*/, 0, ((R.Top + 2) << 16) | (R.Left + 2));
        Assert.True(L[0]); Assert.Equal(1, Clicks);
        L.ItemIndex = 1;
        char Space = ' ';
        // Space toggles the item at ItemIndex, unchecking item 1 and raising the second click.
        L.Perform(0x0102 /*WM_CHAR*/, Space, 0);
        Assert.False(L[1]); Assert.Equal(2, Clicks);
      }
      finally { F.Free(); }
    }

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
        // HandleNeeded builds the bar's window, the MenuStrip whose items mirror the action
        // clients.
        Bar.HandleNeeded();
        var Strip = (WF.MenuStrip)Bar.Window;
        var FileItem = (WF.ToolStripMenuItem)Strip.Items[0];
        Assert.Equal("&File", FileItem.Text);
        var OpenItem = FileItem.DropDownItems[0];
        Assert.Equal("&Open", OpenItem.Text);
        OpenItem.PerformClick();
        Assert.Equal(1, Runs);
        // A disabled action is not run when its client executes.
        A.Enabled = false;
        Open.Execute();
        Assert.Equal(1, Runs);
      }
      finally { F.Free(); }
    }

    [Fact]
    public void TabSetTabsHoldTheirCaptionsAsDrawn()
    {
      var F = new TForm(null, 0, default(apq));
      var B = new TBitmap();
      try
      {
        F.SetBounds(10, 10, 320, 240);
        var S = new Elrevia.Vcl.Tabs.TTabSet(F) { Parent = F, Align = TAlign.alBottom };
        S.Font.Name = "Tahoma"; S.Font.Height = -11;
        S.Tabs.Add("Visual"); S.Tabs.Add("Code");
        F.Show(); S.Repaint();
        // The bitmap draws with the tab set's font so that the measured caption width matches what
        // the tabs show.
        B.Width = 100; B.Height = 30; B.Canvas.Font = S.Canvas.Font;
        for (int i = 0; i < 2; i++)
        {
          B.Canvas.Brush.Color = TColor.clWhite; B.Canvas.FillRect(new Elrevia.Vcl.Types.TRect(0, 0, 100, 30));
          B.Canvas.TextOut(0, 0, S.Tabs.get_Strings(i));
          int Last = -1;
          // A pixel whose low colour byte is below 128 counts as ink, and Last ends as the
          // rightmost inked column.
          for (int x = 0; x < 100; x++) for (int y = 0; y < 30; y++) if (((int)B.Canvas.get_Pixels(x, y) & 0xFF) < 128) Last = x;
          // ItemRect is the tab widened by 1 on each side; the caption starts 1 in from the tab, the edge at its end.
          var R = S.ItemRect(i);
          // E.g. R.Left 10, Last 40 and R.Right 60 give 52 < 59, so the check passes.
          Assert.True(R.Left + 2 + Last < R.Right - 1, S.Tabs.get_Strings(i) + " runs under the tab's edge");
        }
      }
      finally { B.Free(); F.Free(); }
    }
  }
}
