/*
 * Keeps static extraction state and a progress callback that turns completed and total counts into
 * a percentage and status text, signals the stored window, and tells the caller whether to
 * continue.
 */
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Windows;
using SYSUT = Elrevia.Vcl.SysUtils.Unit;
using WIN = Elrevia.Vcl.Windows.Unit;

namespace uExtractMedia
{
  public class Unit
  {
    public static int thxWindow;
    public static string thxLocal;
    public static string thxFolder;
    public static bool thxCancelled;
    public static bool thxFinished;
    public static int thxProgress;
    public static bool thxResult;
    public static string thxProgressText;

    internal static bool ExtractProgress(string lpCurrentFileName, long uiCompleted, long uiTotal)
    {
      bool ExtractProgressResult = false;
      // Integer division truncates before the 1 is added: for example, 50 completed of 200 total
      // gives 25 + 1 = 26.
      thxProgress = (int) (uiCompleted * 100 / uiTotal + 1);
      thxProgressText = SYSUT.ExtractFileName(lpCurrentFileName) + ", " + SYSUT.IntToStr(thxProgress) + uTrans.Unit.msg20;
      ExtractProgressResult = !thxCancelled;
      // Sends message 0 (WM_NULL) to the stored window after both progress fields are updated.
      WIN.SendMessage((uint) thxWindow, 0, 0, 0);
      return ExtractProgressResult;
    }
  }
}
