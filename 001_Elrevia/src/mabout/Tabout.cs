/*
 * An about form that plays a MIDI file from the executable's folder while it is open and hides an
 * image after a hidden click sequence. FormShow starts the sound, stores its path in the shared
 * Sound field and sets the shared Sequence field to 0. The label handlers and BitBtn1Click then
 * move Sequence forward one step at a time, and FormClose stops the sound. The nested MetaClass
 * creates Tabout instances through its two factory overrides.
 */
using Elrevia.Vcl.Buttons;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl;
using Elrevia.Vcl.MMSystem;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Windows;
using mUtils;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;

namespace maboutent;

public class Tabout : TForm
{
  public TLabel Label1;
  public TLabel Label2;
  public TBitBtn BitBtn1;
  public TLabel Label3;
  public TBevel Bevel1;
  public TLabel Label4;
  public TImage Image1;
  public TLabel Label5;
  public TImage Image;
  public TPanel Panel;
  public TLabel Label6;
  public TLabel Label7;
  public TLabel Label8;
  public TLabel Label9;
  public TLabel Label14;
  public TLabel Label15;

  public void FormShow(object Sender)
  {
    // The same capacity, 260, is passed to GetShortPathName below as the buffer length.
    StringBuilder lpszShortPath = new StringBuilder(260);
    // The file name contains spaces, and the MCI command string is split on spaces, so the short
    // path is what goes into the command.
    Elrevia.Vcl.Windows.Unit.GetShortPathName(mUtils.Units.mUtils.AssertDir(Elrevia.Vcl.SysUtils.Unit.ExtractFilePath(Elrevia.Delphi.System.Unit.ParamStr(0))) + "The ZalnoZa Sound.mid", lpszShortPath, 260U);
    Units.maboutent.Sound = lpszShortPath.ToString();
    Elrevia.Delphi.TObjectHelper.Free(lpszShortPath);
    // A null buffer with length 0 asks MCI for no reply text, and the last 0 gives it no window to
    // notify.
    Elrevia.Vcl.MMSystem.Unit.mciSendString("play " + Units.maboutent.Sound, (StringBuilder) null, 0U, 0U);
    this.Image.Visible = true;
    // Resets the sequence on every show, so a chain that failed earlier can start again.
    Units.maboutent.Sequence = 0;
  }

  public void Label1Click(object Sender)
  {
    // This is the first step, so any later click on Label1 breaks the chain: 0 goes to 1, but a
    // second click moves 1 to -1.
    if (Units.maboutent.Sequence == 0)
      Units.maboutent.Sequence = 1;
    else
      Units.maboutent.Sequence = -1;
  }

  public void Label2Click(object Sender)
  {
    if (Units.maboutent.Sequence == 1)
      Units.maboutent.Sequence = 2;
    else
      Units.maboutent.Sequence = -1;
  }

  public void Label4Click(object Sender)
  {
    if (Units.maboutent.Sequence == 2)
      Units.maboutent.Sequence = 3;
    else
      Units.maboutent.Sequence = -1;
  }

  public void Label3Click(object Sender)
  {
    if (Units.maboutent.Sequence == 3)
      Units.maboutent.Sequence = 4;
    else
      Units.maboutent.Sequence = -1;
  }

  public void Label5Click(object Sender)
  {
    if (Units.maboutent.Sequence == 4)
      Units.maboutent.Sequence = 5;
    else
      Units.maboutent.Sequence = -1;
  }

  /// <summary>
  /// The chain ends here: Label1, Label2, Label4, Label3 and Label5 move Sequence from 0 to 5, and
  /// only then does the button hide Image instead of closing the form with mrOk.
  /// </summary>
  public void BitBtn1Click(object Sender)
  {
    if (Units.maboutent.Sequence == 5)
    {
      Units.maboutent.Sequence = -1;
      this.Image.Visible = false;
    }
    else
      this.ModalResult = TModalResult.mrOk;
  }

  public void FormClose(object Sender, ref TCloseAction Action)
  {
    // Units.maboutent.Sound holds the same short path used by "play", so "stop" addresses the same MCI
    // device.
    Elrevia.Vcl.MMSystem.Unit.mciSendString("stop " + Units.maboutent.Sound, (StringBuilder) null, 0U, 0U);
  }

  /// <summary>
  /// Runs the maboutent unit's static constructor before this form is used, since the handlers read its Sound
  /// and Sequence.
  /// </summary>
  static Tabout() => RuntimeHelpers.RunClassConstructor(typeof (Units.maboutent).TypeHandle);

  public Tabout(Component AOwner)
    : base(AOwner)
  {
  }

  public Tabout(Component AOwner, [Optional, DefaultParameterValue(0)] int Dummy, [Optional, DefaultParameterValue(default (Elrevia.Vcl.Forms.ahi)), In] Elrevia.Vcl.Forms.ahi a)
    : base(AOwner, Dummy, a)
  {
  }

  [ComVisible(false)]
  [CLSCompliant(false)]
  public class MetaClass : TForm.ln
  {
    public static Tabout.MetaClass Instance;

    public MetaClass()
    {
      this.FInstanceTypeHandle = typeof (Tabout).TypeHandle;
      this.FClassParent = TForm.ln.bda;
    }

    /// <summary>
    /// Fills Instance and also runs Tabout's static constructor, so the maboutent unit is ready
    /// before any form is built.
    /// </summary>
    static MetaClass()
    {
      Tabout.MetaClass.Instance = new Tabout.MetaClass();
      RuntimeHelpers.RunClassConstructor(typeof (Tabout).TypeHandle);
    }

    public override object __n44d8890f883820620ec58307(Component AOwner)
    {
      return (object) new Tabout(AOwner);
    }

    /// <summary>
    /// Passes Dummy and a unchanged to the matching Tabout constructor.
    /// </summary>
    public override object __n031d950c2947446590b0e203(
      Component AOwner,
      [Optional, DefaultParameterValue(0)] int Dummy,
      [Optional, DefaultParameterValue(default (Elrevia.Vcl.Forms.ahi)), In] Elrevia.Vcl.Forms.ahi a)
    {
      return (object) new Tabout(AOwner, Dummy, a);
    }
  }
}
