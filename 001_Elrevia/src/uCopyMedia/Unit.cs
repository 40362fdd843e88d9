/*
 * Holds shared static state for a copy job: path strings, cancel and finish flags, progress number
 * and text, and a result flag, all set elsewhere.
 */
using Elrevia.Delphi.System;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Windows;

namespace uCopyMedia
{
  public class Unit
  {
    public static int thzWindow;
    public static string thzLocal;
    public static string thzFolder;
    public static bool thzCancelled;
    public static bool thzFinished;
    public static int thzProgress;
    public static string thzProgressText;
    public static bool thzResult;
  }
}
