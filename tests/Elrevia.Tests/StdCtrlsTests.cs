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
  }
}
