using System;
using Elrevia.Vcl;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Messages;
using Xunit;
using WF = System.Windows.Forms;

namespace Elrevia.Tests
{
  /// <summary>The standard controls, menus and actions on WinForms (run under Xvfb).</summary>
  public class StdCtrlsTests
  {
    static TForm NewForm()
    {
      var F = new TForm(null, 0, default(apq));
      F.SetBounds(10, 10, 320, 240);
      return F;
    }

    static void WaitFor(Func<bool> Done)
    {
      var Until = DateTime.Now.AddSeconds(5);
      while (!Done() && DateTime.Now < Until) { WF.Application.DoEvents(); System.Threading.Thread.Sleep(10); }
    }

    [Fact]
    public void ButtonModalResultEndsShowModal()
    {
      TForm F = NewForm();
      try
      {
        var B = new TButton(F) { Parent = F, Caption = "OK", ModalResult = TModalResult.mrOk };
        var T = new TTimer(F) { Interval = 100 };
        T.set_OnTimer(Sender => { T.Enabled = false; ((WF.Button)B.Window).PerformClick(); });
        Assert.Equal((int)TModalResult.mrOk, F.ShowModal());
      }
      finally { F.Free(); }
    }

    [Fact]
    public void ActionRunsFromItsMenuItemAndItsShortCut()
    {
      TForm F = NewForm();
      try
      {
        var List = new TActionList(F);
        var A = new TAction(F) { ActionList = List, Caption = "Run", ShortCut = Elrevia.Vcl.Units.Menus.ShortCut(0x74, 0) };
        int Runs = 0;
        A.OnExecute += Sender => Runs++;
        var Menu = new TMainMenu(F);
        var Item = new TMenuItem(F) { Action = A };
        Menu.Items.Add(Item);
        F.Menu = Menu;
        Assert.Equal("Run", Item.Caption);
        Menu.WindowMenu.MenuItems[0].PerformClick();
        Assert.Equal(1, Runs);
        var Key = new TWMKey(new TMessage(0x100, 0x74, 0));
        Assert.True(F.IsShortCut(ref Key));
        Assert.Equal(2, Runs);
        Item.Action = null;
        Menu.Items.Remove(Item);
        Key = new TWMKey(new TMessage(0x100, 0x74, 0));
        Assert.True(List.IsShortCut(ref Key));
        Assert.Equal(3, Runs);
      }
      finally { F.Free(); }
    }

    [Fact]
    public void OwnerDrawnListBoxCallsOnDrawItem()
    {
      TForm F = NewForm();
      try
      {
        var L = new TListBox(F) { Parent = F, Style = TListBoxStyle.lbOwnerDrawFixed, ItemHeight = 18 };
        L.SetBounds(8, 8, 200, 120);
        L.Items.Add("first");
        L.Items.Add("second");
        var Drawn = new System.Collections.Generic.List<int>();
        L.set_OnDrawItem((Control, Index, Rect, State) => { Drawn.Add(Index); L.Canvas.TextOut(Rect.Left + 2, Rect.Top, L.Items[Index]); });
        F.Show();
        L.Window.Refresh();
        WaitFor(() => Drawn.Contains(0) && Drawn.Contains(1));
        Assert.Contains(0, Drawn);
        Assert.Contains(1, Drawn);
      }
      finally { F.Free(); }
    }

    /// <summary>A drag from a list (DragMode dmAutomatic, as a command dragged from the Actions list) moves the list's selection no more.</summary>
    [Fact]
    public void DragFromAListKeepsThePressedItem()
    {
      TForm F = NewForm();
      try
      {
        var L = new TListBox(F) { Parent = F, DragMode = TDragMode.dmAutomatic };
        L.SetBounds(8, 8, 200, 120);
        foreach (string S in new[] { "Comment", "If", "Else", "Label" }) L.Items.Add(S);
        F.Show();
        var Pressed = L.ItemRect(3); var Over = L.ItemRect(0);
        MainWindow.Deliver(L.Window, 0x0201 /*WM_LBUTTONDOWN*/, 1, ((Pressed.Top + 2) << 16) | 10);
        MainWindow.Deliver(L.Window, 0x0200 /*WM_MOUSEMOVE*/, 1, ((Over.Top + 2) << 16) | 10);
        Assert.True(L.Dragging());
        Assert.Equal(3, L.ItemIndex);
        MainWindow.Deliver(L.Window, 0x0202 /*WM_LBUTTONUP*/, 0, ((Over.Top + 2) << 16) | 10);
        Assert.False(L.Dragging());
      }
      finally { F.Free(); }
    }

    /// <summary>The form active again after a message box, with its active control disabled (as a
    /// run disables the script), has the focus and its shortcuts (Run, Step, Reset) run.</summary>
    [Fact]
    public void FormShortCutRunsWhenItsActiveControlIsDisabled()
    {
      TForm F = NewForm(), Box = NewForm();
      try
      {
        var A = new TAction(F) { ActionList = new TActionList(F), ShortCut = Elrevia.Vcl.Units.Menus.ShortCut(0x78, 0) };
        int Runs = 0;
        A.OnExecute += Sender => Runs++;
        var E = new TEdit(F) { Parent = F };
        F.Show();
        E.SetFocus();
        E.Enabled = false;
        // A message box takes the focus and closes; the form is activated again.
        Box.Show();
        Box.Window.Focus();
        Box.Free();
        MainWindow.Deliver(F.Window, 0x0006 /*WM_ACTIVATE*/, 1, 0);
        Assert.True(F.Window.ContainsFocus);
        var Key = WF.Message.Create(F.Window.Handle, 0x100 /*WM_KEYDOWN*/, (IntPtr)0x78, IntPtr.Zero);
        Assert.True(F.Window.PreProcessMessage(ref Key));
        Assert.Equal(1, Runs);
      }
      finally { F.Free(); }
    }

    /// <summary>A line typed in a memo (as an ODBC driver's or data source's attributes) is a line of Lines, and Text joins them with CR LF.</summary>
    [Fact]
    public void LineTypedInAMemoBreaksWithCrLf()
    {
      TForm F = NewForm();
      try
      {
        var M = new TMemo(F) { Parent = F };
        F.Show();
        M.Text = "Database=one";
        M.SelStart = M.Text.Length;
        MainWindow.Deliver(M.Window, 0x0102 /*WM_CHAR*/, '\r', 0);
        M.SelText = "Server=db85";
        Assert.Equal("Database=one\r\nServer=db85", M.Text);
        Assert.Equal(2, M.Lines.Count);
        Assert.Equal("Server=db85", M.Lines[1]);
      }
      finally { F.Free(); }
    }

    /// <summary>An open dialog offers its filter's file types (as Open Project's and Save Project As's do).</summary>
    [Fact]
    public void OpenDialogOffersTheFilterTypes()
    {
      var D = new Elrevia.Vcl.Dialogs.TOpenDialog(null) { Filter = "Projects (*.mpr)|*.mpr|All Files (*.*)|*.*" };
      var Types = new System.Collections.Generic.List<string>();
      var T = new WF.Timer { Interval = 150 };
      T.Tick += (s, e) =>
      {
        foreach (WF.Form M in WF.Application.OpenForms)
          if (M.Modal) { T.Stop(); Types.AddRange(ComboItems(M)); M.DialogResult = WF.DialogResult.Cancel; return; }
      };
      T.Start();
      try { Assert.False(D.Execute()); }
      finally { T.Stop(); T.Dispose(); D.Free(); }
      Assert.Equal(new[] { "Projects (*.mpr)", "All Files (*.*)" }, Types);
    }

    static System.Collections.Generic.IEnumerable<string> ComboItems(WF.Control C)
    {
      foreach (WF.Control B in C.Controls)
      {
        if (B is WF.ComboBox && ((WF.ComboBox)B).Items.Count > 0 && ((WF.ComboBox)B).Items[0].ToString().Contains("(*."))
          foreach (object I in ((WF.ComboBox)B).Items) yield return I.ToString();
        foreach (string S in ComboItems(B)) yield return S;
      }
    }

    static void CheckStrings(TStrings S)
    {
      S.Add("b");
      S.Add("a");
      S.Insert(0, "c");
      Assert.Equal(3, S.Count);
      Assert.Equal("c", S[0]);
      Assert.Equal(2, S.IndexOf("A"));
      Assert.Equal(-1, S.IndexOf("z"));
      S.Delete(1);
      Assert.Equal(new[] { "c", "a" }, new[] { S[0], S[1] });
      var O = new object();
      int I = S.AddObject("d", O);
      Assert.Same(O, S.Objects[I]);
      Assert.Null(S.Objects[0]);
      S.Add("three words");
      Assert.Equal("three words", S[S.Count - 1]);
      S.Clear();
      Assert.Equal(0, S.Count);
    }

    [Fact]
    public void ListAndComboItemsFollowTStringsRules()
    {
      TForm F = NewForm();
      try
      {
        var L = new TListBox(F) { Parent = F };
        CheckStrings(L.Items);
        var C = new TComboBox(F) { Parent = F };
        CheckStrings(C.Items);
        L.Sorted = true;
        L.Items.Add("b");
        L.Items.Add("a");
        Assert.Equal("a", L.Items[0]);
        L.ItemIndex = 1;
        Assert.Equal(1, L.ItemIndex);
      }
      finally { F.Free(); }
    }

    [Fact]
    public void MessageDlgReturnsTheClickedButton()
    {
      var T = new WF.Timer { Interval = 100 };
      T.Tick += (s, e) =>
      {
        foreach (WF.Form M in WF.Application.OpenForms)
          if (M.Modal && M.Visible)
            foreach (WF.Control C in M.Controls)
              if (C is WF.Button B && B.Text == "&Yes") { T.Stop(); B.PerformClick(); return; }
      };
      T.Start();
      try
      {
        int R = Elrevia.Vcl.Dialogs.Unit.MessageDlg("Go on?", Elrevia.Vcl.Dialogs.TMsgDlgType.mtConfirmation,
          Elrevia.Vcl.Dialogs.TMsgDlgButtons.mbYes | Elrevia.Vcl.Dialogs.TMsgDlgButtons.mbNo, 0);
        Assert.Equal((int)TModalResult.mrYes, R);
      }
      finally { T.Stop(); T.Dispose(); }
    }

    /// <summary>A key that the focused form does not take runs the main form's shortcut (the
    /// application's IsShortCut), as Ctrl+F5 (Add Watch) from the floating Watches window, also in the
    /// loop of a debugger pause (F8 Step, F9 Run, Ctrl+F2 Reset).</summary>
    [Fact]
    public void MainFormShortCutRunsFromAnotherForm()
    {
      TForm F = NewForm();
      var List = new TActionList(MainWindow.UI);
      try
      {
        var A = new TAction(List) { ActionList = List, ShortCut = Elrevia.Vcl.Units.Menus.ShortCut(0x75, 0) };
        int Runs = 0;
        A.OnExecute += Sender => Runs++;
        var E = new TEdit(F) { Parent = F };
        F.Show();
        E.SetFocus();
        var Key = WF.Message.Create(E.Window.Handle, 0x100 /*WM_KEYDOWN*/, (IntPtr)0x75, IntPtr.Zero);
        Assert.True(E.Window.PreProcessMessage(ref Key));
        Assert.Equal(1, Runs);
        // A debugger pause spins on HandleMessage, whose DoEvents hands the key to the control alone.
        var XplatUI = typeof(WF.Control).Assembly.GetType("System.Windows.Forms.XplatUI");
        var Msg = typeof(WF.Control).Assembly.GetType("System.Windows.Forms.Msg");
        XplatUI.GetMethod("PostMessage", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public, null, new[] { typeof(IntPtr), Msg, typeof(IntPtr), typeof(IntPtr) }, null).Invoke(null, new object[] { E.Window.Handle, Enum.ToObject(Msg, 0x100), (IntPtr)0x75, IntPtr.Zero });
        for (int I = 0; I < 20 && Runs == 1; I++) Elrevia.Vcl.Forms.Unit.Application.HandleMessage();
        Assert.Equal(2, Runs);
      }
      finally { List.Free(); F.Free(); }
    }

    /// <summary>WM_CLOSE (as Terminate Program sends it) closes a form while another form is modal.</summary>
    [Fact]
    public void WMCloseClosesAFormWhileAModalFormIsShown()
    {
      TForm F = NewForm(), M = NewForm();
      try
      {
        F.Show();
        var T = new TTimer(M) { Interval = 100 };
        T.set_OnTimer(Sender =>
        {
          T.Enabled = false;
          Elrevia.Vcl.Windows.Unit.PostMessage(F.Handle, Elrevia.Vcl.Messages.Unit.WM_CLOSE, 0, 0);
          M.ModalResult = TModalResult.mrOk;
        });
        M.ShowModal();
        Assert.False(F.Visible);
      }
      finally { F.Free(); M.Free(); }
    }

    /// <summary>A message box with no owner (a script's), the application's and the closed find
    /// dialog give the focus back to the form that had it, so that the form's keys (F8, F9, Ctrl+F2, Ctrl+S) still come.</summary>
    [Fact]
    public void MessageBoxAndFindDialogGiveTheFocusBack()
    {
      TForm F = NewForm();
      try
      {
        var E = new TEdit(F) { Parent = F };
        F.Show();
        E.SetFocus();
        MainWindow.Modal(() => Elrevia.Vcl.Windows.Unit.MessageBox(0, "Hello Demo", "Demo", 0), Answer: WF.DialogResult.OK);
        Assert.True(E.Window.Focused);
        MainWindow.Modal(() => Elrevia.Vcl.Units.Forms.Application.MessageBox("Please make a debug build", "Demo"), Answer: WF.DialogResult.OK);
        Assert.True(E.Window.Focused);
        new Elrevia.Vcl.Dialogs.TFindDialog(F).Execute();
        foreach (WF.Form D in WF.Application.OpenForms)
          if (D.Text == "Find") { D.Close(); break; }
        Assert.True(E.Window.Focused);
        // A focused control disabled (the script during a run) gives the focus to its form, as Delphi's DefocusControl.
        E.Enabled = false;
        MainWindow.Modal(() => Elrevia.Vcl.Units.Forms.Application.MessageBox("Please make a debug build", "Demo"), Answer: WF.DialogResult.OK);
        Assert.Equal(F.Handle, Elrevia.Vcl.Windows.Unit.GetFocus());
      }
      finally { F.Free(); }
    }

    /// <summary>Down after the Find dialog (Ctrl+F's Ctrl let go in it) selects the script's next line alone.</summary>
    [Fact]
    public void DownAfterFindSelectsTheNextLineAlone()
    {
      TForm F = NewForm();
      try
      {
        var L = new TListBox(F) { Parent = F, MultiSelect = true };
        L.SetBounds(8, 8, 200, 120);
        foreach (string S in new[] { "Comment", "If", "Else", "Label" }) L.Items.Add(S);
        F.Show();
        // Ctrl goes down in the list, up in the Find dialog, which selects a line as the main form does.
        MainWindow.Deliver(L.Window, 0x100 /*WM_KEYDOWN*/, 0x11 /*VK_CONTROL*/, 0);
        L.ItemIndex = 1;
        L.set_Selected(1, true);
        MainWindow.Deliver(L.Window, 0x100 /*WM_KEYDOWN*/, 0x28 /*VK_DOWN*/, 0);
        Assert.Equal(1, L.SelCount);
        Assert.True(L.get_Selected(2));
      }
      finally { F.Free(); }
    }

    /// <summary>The checked radio button clicked again stays checked, on screen as in the VCL (Convert Path, Apply Changes).</summary>
    [Fact]
    public void CheckedRadioButtonClickedAgainStaysChecked()
    {
      TForm F = NewForm();
      try
      {
        var R = new TRadioButton(F) { Parent = F, Caption = "One" };
        R.Checked = true;
        F.Show();
        MainWindow.Deliver(R.Window, 0x0201 /*WM_LBUTTONDOWN*/, 1, (8 << 16) | 8);
        MainWindow.Deliver(R.Window, 0x0202 /*WM_LBUTTONUP*/, 0, (8 << 16) | 8);
        Assert.True(R.Checked);
        Assert.True(((WF.RadioButton)R.Window).Checked);
      }
      finally { F.Free(); }
    }
  }
}
