// Part of the miaforms.dll stand-in (stubs/native/miaforms.c): the designs that a script shows
// (Display Dialog, Hide Dialog, the progress of a modeless one), shown through the program's own
// VCL. miaShowDesign, miaHideDesign and miaDelegateBindProgress call these methods when the
// library runs inside the program. A design is its .dfm with $NAME$ standing for a variable's
// value; its .miaf names, per control, the variable that the control shows and sets (an edit's
// text, a check box's or radio button's TRUE/FALSE, a progress bar's PROGRESS, a tree's
// Components); the buttons' ModalResults are the answer.
using System.ComponentModel;
using System.Text;
using Elrevia.Vcl;
using Elrevia.Vcl.ComCtrls;
using Api = uDlgAPIIntfOp.Units.uDlgAPIIntfOp;

namespace miaforms
{
  public static class Designs
  {
    static TForm Modeless;

    static TStringList Struct(string Kind)
    {
      var B = new StringBuilder(Api.GetInternalStructs(null, Kind) + 1);
      Api.GetInternalStructs(B, Kind);
      return new TStringList { CommaText = B.ToString() };
    }

    static TForm Load(string File, TStringList Vars)
    {
      string Text = System.IO.File.ReadAllText(File);
      for (int i = 0; i + 1 < Vars.Count; i += 2)
        Text = Text.Replace("$" + Vars[i] + "$", Vars[i + 1].Replace("'", "''"));
      var F = new TForm(null, 0, default(TControl.__TEnumCreateNew));
      TReader.ReadComponentResText(Text, F);
      return F;
    }

    /// <summary>The .miaf's bindings of F's controls: each as (control, variable).</summary>
    static System.Collections.Generic.IEnumerable<(Component, string)> Bindings(TForm F, string File)
    {
      if (System.IO.File.Exists(File + ".miaf"))
        foreach (var L in System.IO.File.ReadAllLines(File + ".miaf"))
        {
          int i = L.IndexOf('=');
          var C = i > 0 ? F.FindComponent(L.Substring(0, i)) : null;
          if (C != null) yield return (C, L.Substring(i + 1));
        }
    }

    static string Value(TStringList Vars, string Name) { int i = Vars.IndexOf(Name); return i >= 0 && i % 2 == 0 && i + 1 < Vars.Count ? Vars[i + 1] : ""; }

    /// <summary>Shows the design File: modal, answers its ModalResult after writing the bound
    /// controls back into the variables; modeless, answers its window handle.</summary>
    public static int Show(string File, int Modal)
    {
      TStringList Vars = Struct("Variables"), Compts = Struct("Components");
      if (Modeless != null) Hide("", 0);
      var F = Load(File, Vars);
      foreach (var (C, V) in Bindings(F, File))
        if (C is TEdit E) E.Text = Value(Vars, V);
        else if (C is TButtonControl B && !(C is TButton)) B.Checked = Value(Vars, V) == "TRUE";
        // (the engine's own first component only keeps the lists from being empty)
        else if (C is TTreeView T) for (int i = 0; i < Compts.Count; i++) { if (Compts[i] != "MYAH-PREDEF-COMPONENT") T.Items.Add(null, Compts[i]); }
        else if (C is TProgressBar P) { int.TryParse(Value(Vars, V), out int N); P.Position = N; }
      if (Modal == 0) { Modeless = F; F.Show(); return (int)F.Handle; }
      int R = F.ShowModal();
      foreach (var (C, V) in Bindings(F, File))
      {
        int i = Vars.IndexOf(V);
        if (i < 0 || i % 2 != 0) continue;
        if (C is TEdit E) Vars[i + 1] = E.Text;
        else if (C is TButtonControl B && !(C is TButton)) Vars[i + 1] = B.Checked ? "TRUE" : "FALSE";
      }
      Api.SetInternalStructs(Vars.CommaText, Compts.CommaText, Struct("Selections").CommaText, Struct("Hints").CommaText, Struct("Sizes").CommaText);
      F.Free();
      return R;
    }

    public static int Hide(string File, int Unused)
    {
      Modeless?.Free();
      Modeless = null;
      return 0;
    }

    /// <summary>-1 once the modeless design's Cancel button was pressed (its ModalResult).</summary>
    public static int Cancelled(string Unused, int Unused2) => Modeless != null && (int)Modeless.ModalResult == 2 ? -1 : 0;

    /// <summary>The modeless design's progress: its ProgressText label and Progress bar.</summary>
    public static int Progress(string Text, int Percent)
    {
      if (Modeless == null) return 0;
      if (Modeless.FindComponent("ProgressText") is TLabel L) L.Caption = Text;
      if (Modeless.FindComponent("Progress") is TProgressBar P) P.Position = Percent;
      return 0;
    }
  }
}
