global using IWinHelpTester = Elrevia.Vcl.WinHelpViewer.IWinHelpTester;
using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

// The WinHelpViewer unit's own part, which the copy (003 WinHelpViewer.cs: TWinHelpViewer,
// TWinHelpFinder) uses but does not declare: the unit's variables, FindWinHelp, and its
// initialization that registers the WinHelp viewer with the help manager.
namespace Elrevia.Vcl.WinHelpViewer
{
  /// <summary>Lets an application tell the WinHelp viewer which requests it can show.</summary>
  public interface IWinHelpTester
  {
    bool CanShowALink(string ALink, string FileName);
    bool CanShowTopic(string Topic, string FileName);
    bool CanShowContext(int Context, string FileName);
    TStringList GetHelpStrings(string ALink);
    string GetHelpPath();
    string GetDefaultHelpFile();
  }

  public class Unit
  {
    internal static TWinHelpViewer HelpViewer;
    public static ICustomHelpViewer HelpViewerIntf;
    public static IWinHelpTester WinHelpTester;
    public static string ViewerName = "Elrevia WinHelp";

    /// <summary>Looks for the WinHelp main window among the top-level windows.</summary>
    internal static TWinHelpFinder FindWinHelp()
    {
      TWinHelpFinder Result = new TWinHelpFinder();
      // The top-level windows of this process (WinHelp would be a window of its own class).
      foreach (System.Windows.Forms.Form F in System.Windows.Forms.Application.OpenForms)
        if (Result.WindowEnumerationTester((uint)F.Handle.ToInt32(), 0) == LongBool.False) break;
      return Result;
    }

    static Unit()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.HelpIntfs.Unit).TypeHandle);
      HelpViewer = new TWinHelpViewer();
      Elrevia.Vcl.HelpIntfs.Unit.RegisterViewer(HelpViewerIntf, out HelpViewer.FHelpManager);
    }
  }
}

namespace Elrevia.Vcl.Units
{
  public class WinHelpViewer : Elrevia.Vcl.WinHelpViewer.Unit { }
}
