// The unit class of Controls: the VCL's own messages (CM_*, CN_*), the modal results and cursors,
// the capture and drag state, and the routines of the unit (FindControl, FindDragTarget,
// GetLongHint …). Elrevia.Vcl.Units.Controls is the other spelling of the same unit class.
namespace Elrevia.Vcl.Controls
{
  using System;
  using System.Collections.Generic;
  using Elrevia.Delphi;

  [TUnitName("Elrevia.Vcl.Controls")]
  public class Unit
  {
    // The VCL's component messages (CM_BASE = 0xB000) and the notifications reflected back to the
    // control that caused them (CN_BASE = 0xBC00 + the Win32 message).
    public const int CM_BASE = 0xB000, CM_ACTIVATE = CM_BASE + 0, CM_DEACTIVATE = CM_BASE + 1, CM_GOTFOCUS = CM_BASE + 2,
      CM_LOSTFOCUS = CM_BASE + 3, CM_CANCELMODE = CM_BASE + 4, CM_DIALOGKEY = CM_BASE + 5, CM_DIALOGCHAR = CM_BASE + 6,
      CM_FOCUSCHANGED = CM_BASE + 7, CM_PARENTFONTCHANGED = CM_BASE + 8, CM_PARENTCOLORCHANGED = CM_BASE + 9,
      CM_HITTEST = CM_BASE + 10, CM_VISIBLECHANGED = CM_BASE + 11, CM_ENABLEDCHANGED = CM_BASE + 12,
      CM_COLORCHANGED = CM_BASE + 13, CM_FONTCHANGED = CM_BASE + 14, CM_CURSORCHANGED = CM_BASE + 15,
      CM_CTL3DCHANGED = CM_BASE + 16, CM_PARENTCTL3DCHANGED = CM_BASE + 17, CM_TEXTCHANGED = CM_BASE + 18,
      CM_MOUSEENTER = CM_BASE + 19, CM_MOUSELEAVE = CM_BASE + 20, CM_MENUCHANGED = CM_BASE + 21,
      CM_APPKEYDOWN = CM_BASE + 22, CM_APPSYSCOMMAND = CM_BASE + 23, CM_BUTTONPRESSED = CM_BASE + 24,
      CM_SHOWINGCHANGED = CM_BASE + 25, CM_ENTER = CM_BASE + 26, CM_EXIT = CM_BASE + 27, CM_DESIGNHITTEST = CM_BASE + 28,
      CM_ICONCHANGED = CM_BASE + 29, CM_WANTSPECIALKEY = CM_BASE + 30, CM_INVOKEHELP = CM_BASE + 31,
      CM_WINDOWHOOK = CM_BASE + 32, CM_RELEASE = CM_BASE + 33, CM_SHOWHINTCHANGED = CM_BASE + 34,
      CM_PARENTSHOWHINTCHANGED = CM_BASE + 35, CM_SYSCOLORCHANGE = CM_BASE + 36, CM_WININICHANGE = CM_BASE + 37,
      CM_FONTCHANGE = CM_BASE + 38, CM_TIMECHANGE = CM_BASE + 39, CM_TABSTOPCHANGED = CM_BASE + 40,
      CM_UIACTIVATE = CM_BASE + 41, CM_UIDEACTIVATE = CM_BASE + 42, CM_DOCWINDOWACTIVATE = CM_BASE + 43,
      CM_CONTROLLISTCHANGE = CM_BASE + 44, CM_GETDATALINK = CM_BASE + 45, CM_CHILDKEY = CM_BASE + 46,
      CM_DRAG = CM_BASE + 47, CM_HINTSHOW = CM_BASE + 48, CM_DIALOGHANDLE = CM_BASE + 49, CM_ISTOOLCONTROL = CM_BASE + 50,
      CM_RECREATEWND = CM_BASE + 51, CM_INVALIDATE = CM_BASE + 52, CM_SYSFONTCHANGED = CM_BASE + 53,
      CM_CONTROLCHANGE = CM_BASE + 54, CM_CHANGED = CM_BASE + 55, CM_DOCKCLIENT = CM_BASE + 56,
      CM_UNDOCKCLIENT = CM_BASE + 57, CM_FLOAT = CM_BASE + 58, CM_BORDERCHANGED = CM_BASE + 59,
      CM_BIDIMODECHANGED = CM_BASE + 60, CM_PARENTBIDIMODECHANGED = CM_BASE + 61, CM_ALLCHILDRENFLIPPED = CM_BASE + 62,
      CM_ACTIONUPDATE = CM_BASE + 63, CM_ACTIONEXECUTE = CM_BASE + 64, CM_HINTSHOWPAUSE = CM_BASE + 65,
      CM_DOCKNOTIFICATION = CM_BASE + 66, CM_MOUSEWHEEL = CM_BASE + 67, CM_ISSHORTCUT = CM_BASE + 68,
      CM_INVALIDATEDOCKHOST = CM_BASE + 70, CM_SETACTIVECONTROL = CM_BASE + 71, CM_POPUPHWNDDESTROY = CM_BASE + 72,
      CM_CREATEPOPUP = CM_BASE + 73, CM_DESTROYHANDLE = CM_BASE + 74, CM_MOUSEACTIVATE = CM_BASE + 75,
      CM_CONTROLLISTCHANGING = CM_BASE + 76, CM_BUFFEREDPRINTCLIENT = CM_BASE + 77, CM_UNTHEMECONTROL = CM_BASE + 78,
      CM_PARENTFONTCHANGED2 = CM_BASE + 264;
    public const int CN_BASE = 0xBC00, CN_CHARTOITEM = CN_BASE + 0x2F, CN_COMMAND = CN_BASE + 0x111,
      CN_COMPAREITEM = CN_BASE + 0x39, CN_CTLCOLORBTN = CN_BASE + 0x135, CN_CTLCOLORDLG = CN_BASE + 0x136,
      CN_CTLCOLOREDIT = CN_BASE + 0x133, CN_CTLCOLORLISTBOX = CN_BASE + 0x134, CN_CTLCOLORMSGBOX = CN_BASE + 0x132,
      CN_CTLCOLORSCROLLBAR = CN_BASE + 0x137, CN_CTLCOLORSTATIC = CN_BASE + 0x138, CN_DELETEITEM = CN_BASE + 0x2D,
      CN_DRAWITEM = CN_BASE + 0x2B, CN_HSCROLL = CN_BASE + 0x114, CN_MEASUREITEM = CN_BASE + 0x2C,
      CN_PARENTNOTIFY = CN_BASE + 0x210, CN_VKEYTOITEM = CN_BASE + 0x2E, CN_VSCROLL = CN_BASE + 0x115,
      CN_KEYDOWN = CN_BASE + 0x100, CN_KEYUP = CN_BASE + 0x101, CN_CHAR = CN_BASE + 0x102,
      CN_SYSKEYDOWN = CN_BASE + 0x104, CN_SYSCHAR = CN_BASE + 0x106, CN_NOTIFY = CN_BASE + 0x4E;

    public const int mrNone = 0, mrOk = 1, mrCancel = 2, mrAbort = 3, mrRetry = 4, mrIgnore = 5, mrYes = 6, mrNo = 7,
      mrAll = 8, mrNoToAll = 9, mrYesToAll = 10;

    public const TCursor crDefault = TCursor.crDefault, crNone = TCursor.crNone, crArrow = TCursor.crArrow,
      crCross = TCursor.crCross, crIBeam = TCursor.crIBeam, crSize = TCursor.crSize, crSizeNESW = TCursor.crSizeNESW,
      crSizeNS = TCursor.crSizeNS, crSizeNWSE = TCursor.crSizeNWSE, crSizeWE = TCursor.crSizeWE,
      crUpArrow = TCursor.crUpArrow, crHourGlass = TCursor.crHourGlass, crDrag = TCursor.crDrag,
      crNoDrop = TCursor.crNoDrop, crHSplit = TCursor.crHSplit, crVSplit = TCursor.crVSplit,
      crMultiDrag = TCursor.crMultiDrag, crSQLWait = TCursor.crSQLWait, crNo = TCursor.crNo,
      crAppStart = TCursor.crAppStart, crHelp = TCursor.crHelp, crHandPoint = TCursor.crHandPoint,
      crSizeAll = TCursor.crSizeAll;

    /// <summary>Windows 95 style controls are always there.</summary>
    public static bool NewStyleControls = true;
    public static TMouse Mouse = new TMouse();
    internal static TControl FCaptureControl;
    internal static TDragObject DragObject;
    internal static TControl DragControl;

    /// <summary>The graphic or windowed control that has the mouse captured.</summary>
    public static TControl CaptureControl { get { return FCaptureControl; } }

    public static void SetCaptureControl(TControl Control)
    {
      TControl Old = FCaptureControl;
      FCaptureControl = Control;
      TWinControl W = Control as TWinControl ?? (Control != null ? Control.Parent : null);
      if (W != null && W.FWindow != null)
        W.FWindow.Capture = true;
      else if (Control == null && Old != null)
      {
        TWinControl OW = Old as TWinControl ?? Old.Parent;
        if (OW != null && OW.FWindow != null)
          OW.FWindow.Capture = false;
      }
    }

    /// <summary>The VCL windowed control whose window has this handle, or null.</summary>
    public static TWinControl FindControl([Elrevia.Vcl.Windows.HWND] uint Handle)
    {
      return TWinControl.FindWindowControl(Handle);
    }

    /// <summary>The control under a screen point: the deepest windowed control, then a graphic child
    /// of it when AllowDisabled or the child is enabled.</summary>
    public static TControl FindDragTarget(Elrevia.Vcl.Types.TPoint Pos, bool AllowDisabled)
    {
      System.Windows.Forms.Control C = null;
      foreach (System.Windows.Forms.Form F in System.Windows.Forms.Application.OpenForms)
        if (F.Visible && F.Bounds.Contains(Pos.X, Pos.Y))
          C = F;
      TWinControl Result = null;
      while (C != null)
      {
        TWinControl W = TWinControl.FindWindowControl(C);
        if (W != null)
          Result = W;
        System.Drawing.Point P = C.PointToClient(new System.Drawing.Point(Pos.X, Pos.Y));
        System.Windows.Forms.Control Child = C.GetChildAtPoint(P);
        C = Child;
      }
      if (Result != null)
      {
        TControl G = Result.ControlAtPos(Result.ScreenToClient(Pos), AllowDisabled, false);
        if (G != null)
          return G;
      }
      return Result;
    }

    /// <summary>The dock site for Client at a screen point: a showing site (in a form other than
    /// Client) whose influence rectangle (GetSiteInfo) holds the point and that lets Client dock.</summary>
    internal static TWinControl FindDockSite(Elrevia.Vcl.Types.TPoint Pos, TControl Client)
    {
      Elrevia.Vcl.TScreen S = Elrevia.Vcl.Forms.Unit.Screen;
      for (int I = 0; I < S.FormCount; I++)
      {
        TWinControl Site = FindDockSite(S.get_Forms(I), Pos, Client);
        if (Site != null)
          return Site;
      }
      return null;
    }

    static TWinControl FindDockSite(TWinControl Parent, Elrevia.Vcl.Types.TPoint Pos, TControl Client)
    {
      if (Parent == Client || !Parent.Showing)
        return null;
      for (int I = 0; I < Parent.ControlCount; I++)
      {
        TWinControl Site = Parent.get_Controls(I) is TWinControl ? FindDockSite((TWinControl)Parent.get_Controls(I), Pos, Client) : null;
        if (Site != null)
          return Site;
      }
      Elrevia.Vcl.Types.TRect R = new Elrevia.Vcl.Types.TRect();
      bool CanDock = Parent.FDockSite;
      if (CanDock)
        Parent.GetSiteInfo(Client, ref R, Pos, ref CanDock);
      return CanDock && R.Contains(Pos) ? Parent : null;
    }

    /// <summary>The VCL windowed control under a screen point.</summary>
    public static TWinControl FindVCLWindow(Elrevia.Vcl.Types.TPoint Pos)
    {
      TControl C = FindDragTarget(Pos, true);
      return C as TWinControl ?? (C != null ? C.Parent : null);
    }

    public static void CancelDrag()
    {
      if (DragObject != null)
        DragObject.Finished(null, 0, 0, false);
      DragObject = null;
      DragControl = null;
    }

    /// <summary>The part of a hint before '|'.</summary>
    public static string GetShortHint(string Hint)
    {
      int I = (Hint ?? "").IndexOf('|');
      return I < 0 ? (Hint ?? "") : Hint.Substring(0, I);
    }

    /// <summary>The part of a hint after '|' (the whole hint when there is no '|').</summary>
    public static string GetLongHint(string Hint)
    {
      int I = (Hint ?? "").IndexOf('|');
      return I < 0 ? (Hint ?? "") : Hint.Substring(I + 1);
    }

    public static TAlignment ChangeBiDiModeAlignment(ref TAlignment Alignment)
    {
      if (Alignment == TAlignment.taLeftJustify)
        Alignment = TAlignment.taRightJustify;
      else if (Alignment == TAlignment.taRightJustify)
        Alignment = TAlignment.taLeftJustify;
      return Alignment;
    }

    /// <summary>Delphi's IsAccel: Key is the accelerator (&amp;X) of Caption.</summary>
    public static bool IsAccel(ushort VK, string Str)
    {
      string S = Str ?? "";
      for (int I = 0; I < S.Length - 1; I++)
        if (S[I] == '&')
        {
          if (S[I + 1] == '&') { I++; continue; }
          return char.ToUpperInvariant(S[I + 1]) == char.ToUpperInvariant((char)VK);
        }
      return false;
    }

  }
}

namespace Elrevia.Vcl.Units
{
  /// <summary>The other spelling of the Controls unit class.</summary>
  public class Controls : Elrevia.Vcl.Controls.Unit
  {
  }
}
