// The Dialogs unit's TMessageForm: the form that MessageDlg, MessageDlgPos and ShowMessage (the
// unit's routines, Elrevia.Vcl.Dialogs.Unit) build with a label, an icon and a button per answer.
global using TMessageForm = Elrevia.Vcl.Dialogs.TMessageForm;

namespace Elrevia.Vcl.Dialogs
{
  using System;
  using System.ComponentModel;
  using Elrevia.Delphi;
  using Elrevia.Vcl;

  /// <summary>A message box's form: Ctrl+C copies its caption, message and buttons.</summary>
  [TUnitName("Elrevia.Vcl.Dialogs")]
  public class TMessageForm : TForm
  {
    public TLabel Message;

    public TMessageForm(Component AOwner, int Dummy, apq Marker) : base(AOwner, Dummy, Marker) { }

    internal void HelpButtonClick(object Sender) => Elrevia.Vcl.Forms.Unit.Application.HelpContext((int)HelpContext);

    internal void CustomKeyDown(object Sender, ref ushort Key, TShiftState Shift)
    {
      if ((Shift & TShiftState.ssCtrl) != 0 && Key == (ushort)'C')
      {
        System.Media.SystemSounds.Beep.Play();
        WriteToClipBoard(GetFormText());
      }
    }

    internal void WriteToClipBoard(string Text) => Elrevia.Vcl.Units.Clipbrd.Clipboard().AsText = Text;

    internal string GetFormText()
    {
      const string Divider = "---------------------------";
      string Buttons = "";
      for (int I = 0; I < ComponentCount; I++)
        if (get_Components(I) is TButton B) Buttons += B.Caption + "   ";
      return string.Join("\r\n", new[] { Divider, Caption, Divider, Message?.Caption ?? "", Divider, Buttons, Divider, "" });
    }
  }

}
