/*
 * Checks the VCL-style classes: TStringList sorting, duplicates, name=value access, comma text and
 * files, then TComponentHelper ownership, naming and notifications, and TReader building a
 * component tree from form text. The test component classes at the end record in public fields
 * (Freed, Removed, WasLoaded, Parent) what the framework did to them, and the tests assert on
 * those fields.
 */
using System;
using System.ComponentModel;
using System.IO;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Xunit;

namespace Elrevia.Tests
{
  public class ClassesTests
  {
    [Fact]
    public void SortedStringListKeepsOrderAndFinds()
    {
      TStringList L = new TStringList();
      L.Sorted = true;
      L.Add("pear");
      L.Add("Apple");
      L.Add("fig");
      Assert.Equal("Apple,fig,pear", L.CommaText);
      int Index;
      // Find ignores case: "FIG" is found at index 1 of the sorted list.
      Assert.True(L.Find("FIG", out Index));
      Assert.Equal(1, Index);
    }

    [Fact]
    public void DuplicatesAreIgnoredOrRefused()
    {
      TStringList L = new TStringList();
      L.Sorted = true;
      L.Add("a");
      // Under the default duplicate setting, "A" counts as a duplicate of "a". Add returns the
      // existing entry's index, 0, and the count stays 1.
      Assert.Equal(0, L.Add("A"));
      Assert.Equal(1, L.Count);
      L.Duplicates = TDuplicates.dupError;
      Assert.Throws<EStringListError>(() => L.Add("a"));
    }

    [Fact]
    public void NamesAndValues()
    {
      TStringList L = new TStringList();
      L.Text = "Path=C:\\x\r\nMode=fast\r\n";
      // Name lookup ignores case, so "mode" finds the line "Mode=fast".
      Assert.Equal("fast", L.get_Values("mode"));
      Assert.Equal("Mode", L.get_Names(1));
      // A name that isn't present is appended as a new Name=Value line, here at index 2.
      L.set_Values("Level", "3");
      Assert.Equal("Level=3", L.get_Strings(2));
      // Setting a value to empty deletes its line. Path is gone, so Mode moves up to index 0.
      L.set_Values("Path", "");
      Assert.Equal(-1, L.IndexOfName("Path"));
      Assert.Equal("fast", L.get_ValueFromIndex(0));
    }

    [Fact]
    public void CommaTextQuotesAndSplits()
    {
      TStringList L = new TStringList();
      L.Add("plain");
      L.Add("two words");
      L.Add("say \"hi\"");
      L.Add("");
      // Entries holding a space or a quote are quoted, with inner quotes doubled. The empty last
      // entry leaves only a trailing comma.
      Assert.Equal("plain,\"two words\",\"say \"\"hi\"\"\",", L.CommaText);
      TStringList M = new TStringList();
      M.CommaText = L.CommaText;
      Assert.Equal(new[] { "plain", "two words", "say \"hi\"", "" }, new[] { M.get_Strings(0), M.get_Strings(1), M.get_Strings(2), M.get_Strings(3) });
      // An unquoted space also splits, so "a b, c" gives three entries, not two.
      M.CommaText = "a b, c";
      Assert.Equal(3, M.Count);
    }

    [Fact]
    public void StringListFileRoundTrip()
    {
      string FileName = Path.GetTempFileName();
      try
      {
        TStringList L = new TStringList();
        L.Add("first");
        L.Add("second line");
        L.SaveToFile(FileName);
        TStringList M = new TStringList();
        M.LoadFromFile(FileName);
        Assert.Equal(L.Text, M.Text);
        Assert.Equal(2, M.Count);
      }
      finally
      {
        File.Delete(FileName);
      }
    }

    [Fact]
    public void OwnerFreesItsComponents()
    {
      TTestForm Owner = new TTestForm(null);
      TTestButton A = new TTestButton(Owner);
      TTestButton B = new TTestButton(Owner);
      TTestButton Watcher = new TTestButton(null);
      TComponentHelper.FreeNotification(A, Watcher);
      Assert.Equal(2, TComponentHelper.get_ComponentCount(Owner));
      // Freeing the owner disposes both owned buttons. A's removal is also sent to Watcher, which
      // asked for it through FreeNotification even though Watcher has no owner.
      Elrevia.Delphi.TObjectHelper.Free(Owner);
      Assert.True(A.Freed && B.Freed);
      Assert.Same(A, Watcher.Removed);
      Assert.Null(TComponentHelper.get_Owner(A));
    }

    [Fact]
    public void FindComponentByNameIgnoresCase()
    {
      TTestForm Owner = new TTestForm(null);
      TTestButton A = new TTestButton(Owner);
      TComponentHelper.set_Name(A, "OkButton");
      Assert.Same(A, TComponentHelper.FindComponent(Owner, "okbutton"));
      // Naming the component also fills the owner's field of the same name.
      Assert.Same(A, Owner.OkButton);
      Assert.Null(TComponentHelper.FindComponent(Owner, "Cancel"));
      // A second owned component with the same name in another case is refused.
      Assert.Throws<EComponentError>(() => TComponentHelper.set_Name(new TTestButton(Owner), "OKBUTTON"));
    }

    [Fact]
    public void ReaderBuildsComponentsFromFormText()
    {
      const string Dfm = @"object TestForm: TTestForm
  Caption = 'Setup' + ' wizard'
  object Panel1: TTestPanel
    Width = 200
    Options = [toBold, toBig]
    Items.Strings = (
      'one'
      'it''s two')
    object OkButton: TTestButton
      Caption = 'OK'
      Default = True
      OnClick = OkButtonClick
      Buddy = Panel1
    end
  end
end";
      TTestForm Form = new TTestForm(null);
      // The reader names the passed form from the root object and creates each nested object owned
      // by that form. It then resolves Buddy = Panel1 and OnClick = OkButtonClick to the component
      // and the method of those names.
      TReader.ReadComponentResText(Dfm, Form);
      Assert.Equal("TestForm", TComponentHelper.get_Name(Form));
      // 'Setup' + ' wizard' is joined into one string, and '' inside a quoted item reads as a
      // single quote.
      Assert.Equal("Setup wizard", Form.Caption);
      Assert.Equal(200, Form.Panel1.Width);
      Assert.Equal(TTestOptions.toBold | TTestOptions.toBig, Form.Panel1.Options);
      Assert.Equal("one,\"it's two\"", Form.Panel1.Items.CommaText);
      Assert.Same(Form, TComponentHelper.get_Owner(Form.OkButton));
      Assert.Same(Form.Panel1, Form.OkButton.Parent);
      Assert.Same(Form.Panel1, Form.OkButton.Buddy);
      Assert.True(Form.OkButton.Default && Form.OkButton.WasLoaded);
      // Calling the bound handler shows that it is the form's OkButtonClick method.
      Form.OkButton.OnClick(Form.OkButton);
      Assert.Same(Form.OkButton, Form.ClickedBy);
    }
  }

  /// <summary>
  /// The flag values are powers of two, so the set [toBold, toBig] combines to 1 | 2 = 3.
  /// </summary>
  [Flags]
  public enum TTestOptions { toBold = 1, toBig = 2, toRed = 4 }

  public class TTestComponent : Component
  {
    /// <summary>
    /// Registering with the owner through TComponentHelper.Create is what lets the owner count,
    /// find and free these components.
    /// </summary>
    public TTestComponent(Component AOwner) { TComponentHelper.Create(this, AOwner); }
    public string Caption { get; set; }
    public Component Parent;
    protected internal virtual void ReadState(TReader Reader)
    {
      // Reader.Parent is kept before the default ReadState runs, which gives OkButton the Panel1
      // it was nested in.
      Parent = Reader.Parent;
      TComponentHelper.ReadState(this, Reader);
    }
  }

  public class TTestForm : TTestComponent
  {
    public TTestPanel Panel1;
    public TTestButton OkButton;
    public object ClickedBy;
    public TTestForm(Component AOwner) : base(AOwner) { }
    public void OkButtonClick(object Sender) { ClickedBy = Sender; }
  }

  public class TTestPanel : TTestComponent
  {
    public TTestPanel(Component AOwner) : base(AOwner) { }
    public int Width { get; set; }
    public TTestOptions Options { get; set; }
    public TStringList Items { get; } = new TStringList();
  }

  public class TTestButton : TTestComponent
  {
    public bool Freed, Default, WasLoaded;
    public Component Removed;
    /// <summary>
    /// Component's Disposed event marks the button as freed when its owner frees it.
    /// </summary>
    public TTestButton(Component AOwner) : base(AOwner) { Disposed += (S, E) => Freed = true; }
    public Elrevia.Vcl.Classes.TNotifyEvent OnClick { get; set; }
    public TTestPanel Buddy { get; set; }
    protected internal virtual void Loaded() { WasLoaded = true; TComponentHelper.Loaded(this); }
    protected internal virtual void Notification(Component AComponent, TOperation Operation)
    {
      TComponentHelper.Notification(this, AComponent, Operation);
      // Only removals are recorded; this is how the ownership test sees A's removal reach Watcher.
      if (Operation == TOperation.opRemove)
        Removed = AComponent;
    }
  }
}
