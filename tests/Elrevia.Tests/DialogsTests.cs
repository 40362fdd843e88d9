using System;
using Elrevia.Vcl;
using Xunit;
using WF = System.Windows.Forms;

namespace Elrevia.Tests
{
  /// <summary>The script-command dialogs, built from their text layouts (run under Xvfb).</summary>
  public class DialogsTests
  {
    [Fact]
    public void CompilerVariableOkRefusesEqualsSign()
    {
      var D = new mcompilervariable.TCompilerVariable(null);
      try
      {
        // The refusal shows a message box: close it once it is up.
        var T = new WF.Timer { Interval = 200 };
        T.Tick += (s, e) => { foreach (WF.Form F in WF.Application.OpenForms) if (F.Modal) { F.Close(); T.Stop(); break; } };
        T.Start();
        D.Variable.Text = "NAME=1";
        D.BitBtn1Click(D.BitBtn1);
        T.Stop();
        Assert.Equal(0, (int)D.ModalResult);
        D.Variable.Text = "NAME";
        D.Default.Text = "1";
        D.BitBtn1Click(D.BitBtn1);
        Assert.Equal(1, (int)D.ModalResult);
      }
      finally { D.Free(); }
    }
  }
}
