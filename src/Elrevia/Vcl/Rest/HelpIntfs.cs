global using ICustomHelpViewer = Elrevia.Vcl.HelpIntfs.ICustomHelpViewer;
global using IExtendedHelpViewer = Elrevia.Vcl.HelpIntfs.IExtendedHelpViewer;
global using ISpecialWinHelpViewer = Elrevia.Vcl.HelpIntfs.ISpecialWinHelpViewer;
global using IHelpSelector = Elrevia.Vcl.HelpIntfs.IHelpSelector;
global using IHelpSystem = Elrevia.Vcl.HelpIntfs.IHelpSystem;
global using IHelpManager = Elrevia.Vcl.HelpIntfs.IHelpManager;
global using IHelpSelector2 = Elrevia.Vcl.HelpIntfs.IHelpSelector2;
global using EHelpSystemException = Elrevia.Vcl.HelpIntfs.EHelpSystemException;

using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

// The HelpIntfs interfaces (Delphi 2006), which the copy's THelpManager (003 HelpIntfs.cs), its
// WinHelp viewer (003 WinHelpViewer.cs) and the application's viewers implement or call.
namespace Elrevia.Vcl.HelpIntfs
{
  /// <summary>A help viewer registered with the help manager.</summary>
  public interface ICustomHelpViewer
  {
    string GetViewerName();
    int UnderstandsKeyword(string HelpString);
    TStringList GetHelpStrings(string HelpString);
    bool CanShowTableOfContents();
    void ShowTableOfContents();
    void ShowHelp(string HelpString);
    void NotifyID(int ViewerID);
    void SoftShutDown();
    void ShutDown();
  }

  /// <summary>A viewer that also shows topics and context numbers.</summary>
  public interface IExtendedHelpViewer
  {
    bool UnderstandsTopic(string Topic);
    void DisplayTopic(string Topic);
    bool UnderstandsContext(int ContextID, string HelpFileName);
    void DisplayHelpByContext(int ContextID, string HelpFileName);
  }

  /// <summary>A viewer that answers raw WinHelp calls.</summary>
  public interface ISpecialWinHelpViewer
  {
    bool CallWinHelp(int Handle, string HelpFile, ushort Command, int Data);
  }

  /// <summary>Lets the user choose among keywords or tables of contents offered by several viewers.</summary>
  public interface IHelpSelector
  {
    int SelectKeyword(TStrings Keywords);
    int TableOfContents(TStrings Contents);
  }

  /// <summary>The help system the application asks for help.</summary>
  public interface IHelpSystem
  {
    void ShowHelp(string HelpKeyword, string HelpFileName);
    void ShowContextHelp(int ContextID, string HelpFileName);
    void ShowTableOfContents();
    void ShowTopicHelp(string Topic, string HelpFileName);
    void AssignHelpSelector(IHelpSelector Selector);
    bool Hook(int Handle, string HelpFile, ushort Comand, int Data);
  }

  /// <summary>What the help manager offers its viewers.</summary>
  public interface IHelpManager
  {
    int GetHandle();
    string GetHelpFile();
    void Release(int ViewerID);
  }

  /// <summary>A selector that also chooses among viewers for a context.</summary>
  public interface IHelpSelector2 : IHelpSelector
  {
    int SelectContext(TStrings Viewers);
  }

  /// <summary>Raised when the help system finds no viewer, topic or table of contents.</summary>
  public class EHelpSystemException : Exception
  {
    public EHelpSystemException() { }
    public EHelpSystemException(string message) : base(message) { }
    public EHelpSystemException(string message, Exception innerException) : base(message, innerException) { }

    public static Exception CreateFmt(ClassReference Self, [In] string Msg, [In] params object[] Args) => ExceptionHelper.CreateFmt(Self, Msg, Args);

    [ComVisible(false), CLSCompliant(false)]
    public class ly : ClassReference
    {
      public static ly atg = new ly();
      public ly() { FInstanceTypeHandle = typeof(EHelpSystemException).TypeHandle; }
    }
  }
}

namespace Elrevia.Vcl.Units
{
  /// <summary>The HelpIntfs unit (its members are in Elrevia.Vcl.HelpIntfs.Unit).</summary>
  public class HelpIntfs : Elrevia.Vcl.HelpIntfs.Unit { }
}
