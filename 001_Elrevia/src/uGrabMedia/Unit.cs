/*
 * Holds static state for a transfer job, such as the address, server, port, credentials and resume
 * flag, plus a progress callback that records position and text.
 */
using Elrevia.Delphi.System;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Forms;

namespace uGrabMedia
{
  public class Unit
  {
    public static int thyWindow;
    public static string thyURL;
    public static string thyLocal;
    public static string thyServer;
    public static string thyPort;
    public static string thyUser;
    public static string thyPass;
    public static bool thyResume;
    public static bool thyCancelled;
    public static bool thyFinished;
    public static int thyProgress;
    public static string thyProgressText;
    public static bool thyResult;

    /// <summary>
    /// Stores Position exactly as given, without scaling it the way the extraction callback does,
    /// and returns false once thyCancelled is set so the caller can stop.
    /// </summary>
    internal static bool GrabProgress(int Position, string Text)
    {
      bool GrabProgressResult = false;
      thyProgress = Position;
      thyProgressText = Text;
      GrabProgressResult = !thyCancelled;
      return GrabProgressResult;
    }
  }
}
