/*
 * Drives the ComCtrls wrappers on real WinForms windows. Each test builds a form with NewForm,
 * adds one control, shows the form and waits for the native handle, then compares the wrapper's
 * state with the WinForms control behind it. Input is either set on the WinForms control directly
 * or sent as window messages through MainWindow.Deliver, so the wrappers' own message handling
 * runs. Every form is freed in a finally, so later tests start without stray windows.
 */
using System;
using Elrevia.Vcl;
using Elrevia.Vcl.ComCtrls;
using Xunit;
using WF = System.Windows.Forms;

namespace Elrevia.Tests
{
  /// <summary>The common controls (ComCtrls) on WinForms (run under Xvfb).</summary>
  public class ComCtrlsTests
  {
    static TForm NewForm()
    {
      var F = new TForm(null, 0, default(apq));
      F.SetBounds(10, 10, 400, 300);
      return F;
    }

    /// <summary>
    /// Pumps the message loop every 10 ms until Done holds or five seconds pass. It returns quietly
    /// on timeout and leaves the next assertion to fail.
    /// </summary>
    static void WaitFor(Func<bool> Done)
    {
      var Until = DateTime.Now.AddSeconds(5);
      while (!Done() && DateTime.Now < Until) { WF.Application.DoEvents(); System.Threading.Thread.Sleep(10); }
    }

    [Fact]
    public void PageControlSwitchesItsActivePageAndRaisesOnChange()
    {
      TForm F = NewForm();
      try
      {
        var PC = new TPageControl(F) { Parent = F, Align = TAlign.alClient };
        var S1 = new TTabSheet(F) { PageControl = PC, Caption = "General" };
        var S2 = new TTabSheet(F) { PageControl = PC, Caption = "Files" };
        int Changes = 0;
        PC.OnChange += Sender => Changes++;
        F.Show();
        WaitFor(() => PC.HandleAllocated());
        Assert.Equal(2, PC.PageCount);
        Assert.Same(S1, PC.ActivePage);
        // The user clicks the second tab: the native notifications switch the page.
        WF.TabControl Tabs = null;
        // The native tab control is found among the page control's WinForms children.
        foreach (WF.Control C in PC.Window.Controls) if (C is WF.TabControl) Tabs = (WF.TabControl)C;
        Assert.Equal("Files", Tabs.TabPages[1].Text);
        // The wrapper reacts to the change of native selection: the active page, its index, one
        // OnChange and the pages' visibility all follow.
        Tabs.SelectedIndex = 1;
        Assert.Same(S2, PC.ActivePage);
        Assert.Equal(1, PC.ActivePageIndex);
        Assert.Equal(1, Changes);
        Assert.True(S2.Window.Visible);
        Assert.False(S1.Window.Visible);
        // Set in code, the page switches without OnChange (as in Delphi).
        PC.ActivePageIndex = 0;
        Assert.Same(S1, PC.ActivePage);
        Assert.Equal(0, Tabs.SelectedIndex);
        // Changes is still 1, so setting ActivePageIndex in code raised no OnChange, while the
        // native selection followed it.
        Assert.Equal(1, Changes);
      }
      finally { F.Free(); }
    }

    [Fact]
    public void TreeViewNodesAddWalkAndDelete()
    {
      TForm F = NewForm();
      try
      {
        var TV = new TTreeView(F) { Parent = F };
        // A null parent makes a top-level node.
        TTreeNode Root = TV.Items.Add(null, "Project");
        TTreeNode A = TV.Items.AddChild(Root, "Files");
        TTreeNode B = TV.Items.AddChildObject(Root, "Registry", "data");
        TTreeNode A1 = TV.Items.AddChild(A, "setup.exe");
        Assert.Equal(2, Root.Count);
        Assert.Same(Root, A.Parent);
        Assert.Same(A, Root.getFirstChild());
        Assert.Same(B, A.GetNextSibling());
        // GetNext walks depth first: from A to its child A1, then from A1 on to A's sibling B.
        Assert.Same(A1, A.GetNext());
        Assert.Same(B, A1.GetNext());
        Assert.Equal(2, A1.Level);
        // Levels count from 0 at the root, so setup.exe is at level 2. Absolute indexes run
        // Project 0, Files 1, setup.exe 2, Registry 3.
        Assert.Equal(3, B.AbsoluteIndex);
        Assert.Equal("data", B.Data);
        Assert.Equal(4, TV.Items.Count);
        F.Show();
        WaitFor(() => TV.HandleAllocated());
        var W = (WF.TreeView)TV.Window;
        Assert.Equal("Project", W.Nodes[0].Text);
        Assert.Equal(2, W.Nodes[0].Nodes.Count);
        int Changes = 0;
        TV.set_OnChange((Sender, Node) => Changes++);
        // Selecting in code raises the OnChange set just before, exactly once.
        TV.Selected = B;
        Assert.Same(B, TV.Selected);
        Assert.Equal(1, Changes);
        // Deleting A also removes its child A1. The item count falls from 4 to 2, and the native
        // root keeps one child.
        A.Delete();
        Assert.Equal(1, Root.Count);
        Assert.Same(B, Root.getFirstChild());
        Assert.Equal(2, TV.Items.Count);
        Assert.Single(W.Nodes[0].Nodes);
      }
      finally { F.Free(); }
    }

    /// <summary>After a double-click whose release went to the modal dialog it opened (as a visual file or
    /// registry entry's edit dialog), the next press is a single click.</summary>
    [Fact]
    public void ClickAfterADoubleClickThatRanADialogIsSingle()
    {
      TForm F = NewForm();
      try
      {
        var LV = new TListView(F) { Parent = F, Align = TAlign.alClient };
        int DblClicks = 0;
        LV.OnDblClick += Sender => DblClicks++;
        F.Show();
        WaitFor(() => LV.HandleAllocated());
        // The position packs y in the high 16 bits and x in the low 16 bits, so (10 << 16) | 10 is
        // x 10, y 10.
        int At = (10 << 16) | 10;
        MainWindow.Deliver(LV.Window, 0x0201 /*WM_LBUTTONDOWN*/, 1, At);
        MainWindow.Deliver(LV.Window, 0x0202 /*WM_LBUTTONUP*/, 0, At);
        MainWindow.Deliver(LV.Window, 0x0203 /*WM_LBUTTONDBLCLK*/, 1, At);
        Assert.Equal(1, DblClicks);
        // The dialog had the release; the next click comes.
        MainWindow.Deliver(LV.Window, 0x0201 /*WM_LBUTTONDOWN*/, 1, At);
        MainWindow.Deliver(LV.Window, 0x0202 /*WM_LBUTTONUP*/, 0, At);
        Assert.Equal(1, DblClicks);
      }
      finally { F.Free(); }
    }

    /// <summary>The rows that the popup acts on are the ones shown selected after a click, a key
    /// and a right-click below the rows (which clears them, as under Windows).</summary>
    [Fact]
    public void RightClickBelowTheRowsKeepsNoOlderClickedRow()
    {
      TForm F = NewForm();
      try
      {
        var LV = new TListView(F) { Parent = F, Align = TAlign.alClient, ViewStyle = TViewStyle.vsReport, MultiSelect = true, RowSelect = true };
        LV.Columns.Add();
        foreach (string S in new[] { "A", "B" }) LV.Items.Add().Caption = S;
        int Seen = -1;
        LV.OnContextPopup += (object Sender, Elrevia.Vcl.Types.TPoint P, ref bool Handled) => Seen = LV.SelCount;
        F.Show();
        WaitFor(() => LV.HandleAllocated());
        var W = (WF.ListView)LV.Window;
        // Mono's list view takes the mouse in its inner item window; the release goes where the capture is.
        var Items = (WF.Control)typeof(WF.ListView).GetField("item_control", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(W);
        // At lies 3 pixels into the second row (B). Below is y 200, past both rows.
        int At = ((W.Items[1].Bounds.Y + 3) << 16) | 10, Below = (200 << 16) | 10;
        MainWindow.Deliver(Items, 0x0201 /*WM_LBUTTONDOWN*/, 1, At);
        // The release goes to the list view itself when it holds the mouse capture, otherwise to
        // the item window.
        MainWindow.Deliver(W.Capture ? W : Items, 0x0202 /*WM_LBUTTONUP*/, 0, At);
        var Up = WF.Message.Create(W.Handle, 0x0100 /*WM_KEYDOWN*/, (IntPtr)0x26 /*VK_UP*/, IntPtr.Zero);
        // The Up key moves the selection from B to A.
        W.PreProcessMessage(ref Up);
        Assert.Equal("A", LV.Selected.Caption);
        MainWindow.Deliver(Items, 0x0204 /*WM_RBUTTONDOWN*/, 2, Below);
        MainWindow.Deliver(W.Capture ? W : Items, 0x0205 /*WM_RBUTTONUP*/, 0, Below);
        // The popup sees SelCount 0: the right-click below the rows cleared A, and no earlier
        // clicked row came back.
        Assert.Equal(0, Seen);
      }
      finally { F.Free(); }
    }

    [Fact]
    public void StatusPanelTextShowsInTheStatusBar()
    {
      TForm F = NewForm();
      try
      {
        var SB = new TStatusBar(F) { Parent = F };
        TStatusPanel P1 = SB.Panels.Add();
        P1.Width = 120;
        TStatusPanel P2 = SB.Panels.Add();
        F.Show();
        WaitFor(() => SB.HandleAllocated());
        P1.Text = "Ready";
        P2.Text = "Line 1";
        var W = (WF.StatusStrip)SB.Window;
        // The panel texts reach the status strip after a delay, so the test waits for both items
        // and the second text.
        WaitFor(() => W.Items.Count == 2 && W.Items[1].Text == "Line 1");
        Assert.Equal(2, W.Items.Count);
        Assert.Equal("Ready", W.Items[0].Text);
        Assert.Equal("Line 1", W.Items[1].Text);
        // With SimplePanel on, SimpleText shows in the first item.
        SB.SimplePanel = true;
        SB.SimpleText = "Building...";
        WaitFor(() => W.Items[0].Text == "Building...");
        Assert.Equal("Building...", W.Items[0].Text);
      }
      finally { F.Free(); }
    }

    [Fact]
    public void ToolBarPutOnACoolBarGetsItsOwnBand()
    {
      TForm F = NewForm();
      try
      {
        var CB = new TCoolBar(F) { Parent = F };
        F.Show();
        WaitFor(() => CB.HandleAllocated());
        var TB = new TToolBar(F) { Parent = CB };
        // Parenting the toolbar to the cool bar creates one band holding it and moves its native
        // window under the cool bar's.
        Assert.Equal(1, CB.Bands.Count);
        Assert.Same(TB, CB.Bands[0].Control);
        Assert.Same(CB.Window, TB.Window.Parent);
        TB.Parent = F;
        // Moving the toolbar back to the form removes its band.
        Assert.Equal(0, CB.Bands.Count);
      }
      finally { F.Free(); }
    }
  }
}
