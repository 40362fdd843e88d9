using System;
using Elrevia.Vcl;
using Xunit;
using WF = System.Windows.Forms;

namespace Elrevia.Tests
{
  /// <summary>The other windows (layouts, plug-ins ...), built from their text layouts (run under Xvfb).</summary>
  public class WindowsTests
  {
    [Fact]
    public void LayoutDialogsListTheSavedLayoutFiles()
    {
      string F = mUtils.Units.mUtils.EXEDIR + "WindowsTestLayout.mil";
      System.IO.File.WriteAllText(F, "");
      var S = new msavelayout.TSaveLayout(null);
      var D = new mdeletelayout.TDeleteLayout(null);
      try
      {
        S.Layout.Text = "Typed";
        S.FormShow(S);
        Assert.NotEqual(-1, S.Layout.Items.IndexOf("WindowsTestLayout"));
        Assert.Equal("Typed", S.Layout.Text);
        // The delete dialog answers 7 (its Delete button) with the layout chosen in its list.
        var T = new WF.Timer { Interval = 300 };
        T.Tick += (s, e) => { T.Stop(); D.Layout.ItemIndex = D.Layout.Items.IndexOf("WindowsTestLayout"); D.ModalResult = D.BitBtn1.ModalResult; };
        T.Start();
        Assert.Equal(7, (int)D.ShowModal());
        Assert.Equal("WindowsTestLayout", D.Layout.Items.get_Strings(D.Layout.ItemIndex));
      }
      finally { S.Free(); D.Free(); System.IO.File.Delete(F); }
    }
  }
}
