/*
 * Initializes and version-checks the system common-controls library, sets or clears window style
 * bits on controls, and runs the thread message hooks that let the drop-down menus of a toolbar be
 * stepped through with the arrow keys and the mouse. The static constructor fills in default
 * tables and message numbers, then forces the static constructors of the units it depends on in a
 * fixed order, then calls InitUnit. InitUnit builds the conversion-format list and can swap in a
 * second set of message numbers. The hook callbacks read shared static state: MenuToolBar,
 * MenuButtonIndex, LastMenuItem, StillModal and MenuToolBar2. That state has to be valid while a
 * hook is installed, and the matching Release method resets it.
 */
namespace Elrevia.Vcl.Units {
  using System;
  using System.Drawing;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using System.Security;
  using Elrevia.Delphi;
  using Elrevia.Delphi.Units;
  using Elrevia.Vcl.Units;

  public class ComCtrls : Elrevia.Vcl.Windows.Unit {
    /// <summary>
    /// Rich-edit conversion formats, each pairing a file extension with a converter kind; InitUnit
    /// puts both into ConversionFormatList, text first and RTF second.
    /// </summary>
    internal static TConversionFormat RTFConversionFormat;
    internal static TConversionFormat TextConversionFormat;
    internal static TList ConversionFormatList;
    /// <summary>
    /// Cached common-controls file version; 0 means it has not been read yet.
    /// </summary>
    internal static int ComCtlVersion;
    /// <summary>
    /// Message numbers that depend on the character set: the static constructor gives them one set
    /// of values, and InitializeMessages overwrites every one of them when the default character
    /// size is one byte.
    /// </summary>
    internal static int _HDM_INSERTITEM;
    internal static int _HDM_SETITEM;
    internal static int _SB_SETTEXT;
    internal static int _TCM_GETITEM;
    internal static int _TCM_SETITEM;
    internal static int _TCM_INSERTITEM;
    internal static int _TB_SAVERESTORE;
    internal static int _TB_ADDSTRING;
    internal static int _TB_SETBUTTONINFO;
    internal static int _TB_INSERTBUTTON;
    internal static int _CBEM_GETITEM;
    internal static int _CBEM_INSERTITEM;
    internal static int _CBEM_SETITEM;
    internal static int _ACM_OPEN;
    internal static int _RB_INSERTBAND;
    internal static int _RB_SETBANDINFO;
    internal static int _RB_GETBANDINFO;
    internal static bool Painting;
    /// <summary>
    /// Each entry is a single distinct bit, from 0x01 up to 0x80.
    /// </summary>
    internal static readonly ushort[] ButtonStates;
    internal static readonly ushort[] ButtonStyles;
    /// <summary>
    /// Handle of the installed menu-filter hook; 0 while no hook is installed.
    /// </summary>
    internal static uint ToolMenuHook;
    /// <summary>
    /// Kept in a static field so the delegate passed to SetWindowsHookEx stays reachable for as
    /// long as the native hook can call it.
    /// </summary>
    internal static TFNMsgHookProc ToolMenuHookProc;
    /// <summary>
    /// Set by the first menu message the hook sees in a session, so that the one-time key post
    /// happens only once; ReleaseToolMenuHooks clears it.
    /// </summary>
    internal static bool InitDone;
    internal static TToolBar MenuToolBar;
    internal static TToolBar MenuToolBar2;
    /// <summary>
    /// Index of the toolbar button whose menu is open; ReleaseToolMenuHooks resets it to -1.
    /// </summary>
    internal static int MenuButtonIndex;
    internal static TMenuItem LastMenuItem;
    internal static TPoint LastMousePos;
    /// <summary>
    /// When true, a menu close reported through WM_MENUSELECT does not cancel the toolbar menu,
    /// because a switch to another button or an Escape is in progress.
    /// </summary>
    internal static bool StillModal;
    /// <summary>
    /// Virtual-key codes Left (37) then Right (39); RightLeftKeys holds the same two in reverse
    /// order.
    /// </summary>
    internal static readonly ushort[] LeftRightKeys;
    internal static readonly ushort[] RightLeftKeys;
    internal static uint ToolMenuKeyHook;
    internal static TFNMsgHookProc ToolMenuKeyHookProc;
    internal static readonly int[] ColorIndex;
    internal static readonly uint[] PSOrientationStyle;
    internal static IntPtr CoInitializeExProc;
    internal static bool CoInitExProcLoaded;
    static ComCtrls() {
      TConversionFormat rtfFormat;
      rtfFormat.ConversionClass = TConversion.ConversionKind.StreamConverter;
      rtfFormat.Extension = "rtf";
      RTFConversionFormat = rtfFormat;
      TConversionFormat textFormat;
      textFormat.ConversionClass = TConversion.ConversionKind.StreamConverter;
      textFormat.Extension = "txt";
      TextConversionFormat = textFormat;
      _HDM_INSERTITEM = 0x120a;
      _HDM_SETITEM = 0x120c;
      _SB_SETTEXT = 0x40b;
      _TCM_GETITEM = 0x133c;
      _TCM_SETITEM = 0x133d;
      _TCM_INSERTITEM = 0x133e;
      _TB_SAVERESTORE = 0x44c;
      _TB_ADDSTRING = 0x44d;
      _TB_SETBUTTONINFO = 0x440;
      _TB_INSERTBUTTON = 0x443;
      _CBEM_GETITEM = 0x40d;
      _CBEM_INSERTITEM = 0x40b;
      _CBEM_SETITEM = 0x40c;
      _ACM_OPEN = 0x467;
      _RB_INSERTBAND = 0x40a;
      _RB_SETBANDINFO = 0x40b;
      _RB_GETBANDINFO = 0x41c;
      Painting = false;
      ushort[] buttonStates = new ushort[8];
      buttonStates[0] = 1;
      buttonStates[1] = 2;
      buttonStates[2] = 4;
      buttonStates[3] = 8;
      buttonStates[4] = 0x10;
      buttonStates[5] = 0x20;
      buttonStates[6] = 0x40;
      buttonStates[7] = 0x80;
      ButtonStates = buttonStates;
      ushort[] buttonStyles = new ushort[5];
      buttonStyles[0] = 0;
      buttonStyles[1] = 2;
      buttonStyles[2] = 0x8;
      buttonStyles[3] = 1;
      buttonStyles[4] = 1;
      ButtonStyles = buttonStyles;
      ToolMenuHookProc = new TFNMsgHookProc(ComCtrls.ToolMenuGetMsgHook);
      InitDone = false;
      ushort[] leftRightKeys = new ushort[2];
      leftRightKeys[0] = 37;
      leftRightKeys[1] = 39;
      LeftRightKeys = leftRightKeys;
      ushort[] rightLeftKeys = new ushort[2];
      rightLeftKeys[0] = 39;
      rightLeftKeys[1] = 37;
      RightLeftKeys = rightLeftKeys;
      ToolMenuKeyHookProc = new TFNMsgHookProc(ComCtrls.ToolMenuKeyMsgHook);
      int[] colorIndex = new int[6];
      colorIndex[0] = 0;
      colorIndex[1] = 1;
      colorIndex[2] = 2;
      colorIndex[3] = 3;
      colorIndex[4] = 4;
      colorIndex[5] = 5;
      ColorIndex = colorIndex;
      uint[] orientationStyle = new uint[2];
      orientationStyle[0] = 1U;
      orientationStyle[1] = 0U;
      PSOrientationStyle = orientationStyle;
      // These calls force the dependent units' static constructors to run, in this order, before
      // InitUnit, so their state already exists when this unit uses it.
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(CommCtrl).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(RichEdit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(ActiveX).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Menus).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(ImgList).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(ExtCtrls).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(ShlObj).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(ActnList).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(WinUtils).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(UxTheme).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Printers.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Themes).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Consts).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(RTLConsts).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(ComStrs).TypeHandle);
      ComCtrls.InitUnit();
    }

    /// <summary>
    /// Tries InitCommonControlsEx with the class flags in CC. If that fails, it still calls the
    /// older InitCommonControls, but it returns false, so callers can tell that the requested
    /// classes may not be available.
    /// </summary>
    public static unsafe bool InitCommonControl(int CC) {
      bool initialized;
      tagINITCOMMONCONTROLSEX initInfo;
      // The API checks dwSize against the structure size, so it must hold the exact size of
      // tagINITCOMMONCONTROLSEX.
      initInfo.dwSize = ((uint)(sizeof(tagINITCOMMONCONTROLSEX)));
      initInfo.dwICC = ((uint)(CC));
      initialized = CommCtrl.InitCommonControlsEx(ref initInfo) != 0;
      if (!initialized) {
        CommCtrl.InitCommonControls();
      }

      return initialized;
    }

    /// <summary>
    /// Throws EComponentError with the sInvalidComCtl32 resource text whenever InitCommonControl
    /// reports failure, even though the fallback initialization has already run.
    /// </summary>
    public static void CheckCommonControl(int CC) {
      if (!ComCtrls.InitCommonControl(CC)) {
        throw new EComponentError(Elrevia.Delphi.Units.System.LoadResString(typeof(ComStrs), ComStrs.sInvalidComCtl32));
      }
    }

    /// <summary>
    /// Reads the comctl32.dll file version once and caches it. If GetFileVersion returns 0, the
    /// cache stays empty and the file is read again on the next call.
    /// </summary>
    public static int GetComCtlVersion() {
      if (ComCtrls.ComCtlVersion == 0) {
        ComCtrls.ComCtlVersion = (int)SysUtils.GetFileVersion("comctl32.dll");
      }

      int version = ComCtrls.ComCtlVersion;
      return version;
    }

    /// <summary>
    /// Sets or clears the bits of Value in the window's GWL_STYLE (-16) value. For example, a style
    /// of 0x50000000 with Value 0x4 becomes 0x50000004 when UseStyle is true. Nothing happens if
    /// the control has no window handle yet.
    /// </summary>
    internal static void SetComCtlStyle(TWinControl Ctl, int Value, bool UseStyle) {
      uint handle;
      int style;
      if (Ctl.HandleAllocated()) {
        handle = Ctl.Handle;
        style = Windows.GetWindowLong(handle, -16);
        if (!UseStyle) {
          style &= ~Value;
        } else {
          style |= Value;
        }

        Windows.SetWindowLong(handle, -16, style);
      }
    }

    internal static void TabControlError(string S) {
      throw new EListError(S);
    }

    /// <summary>
    /// Searches cyclically from the button after MenuButtonIndex, or before it when Forward is
    /// false, for a button that is visible, enabled and grouped. For example, with 5 buttons, start
    /// 3 and Forward true, it checks 4, 0, 1, 2, then 3 last. It returns null when no toolbar is
    /// set or no button qualifies.
    /// </summary>
    internal static TToolButton FindGroupedButton(bool Forward) {
      TToolButton button;
      int start;
      int index;
      TToolBar toolBar = MenuToolBar;
      if ((object)toolBar != null) {
        start = MenuButtonIndex;
        index = start;
        int count = toolBar.ButtonCount;
        if (Forward) {
          do {
            // Wraps from the last index to 0; the backward branch wraps from 0 to count - 1.
            if (index == (count - 1)) {
              index = 0;
            } else {
              index++;
            }

            button = toolBar[index];
            if ((button.Visible && button.Enabled) && button.Grouped) {
              return button;
            }
          } while (index != start);
        } else {
          do {
            if (index == 0) {
              index = (count - 1);
            } else {
              index--;
            }

            button = toolBar[index];
            if ((button.Visible && button.Enabled) && button.Grouped) {
              return button;
            }
          } while (index != start);
        }
      }

      return null;
    }

    /// <summary>
    /// Menu-filter hook installed on the current thread while a toolbar menu is open. It mirrors
    /// the arrow keys for right-to-left menus, forwards the message down the hook chain, and then,
    /// for menu-loop messages only, tracks the selected item. It moves the open menu to a
    /// neighbouring grouped button when the arrow keys or the mouse call for it.
    /// </summary>
    internal static int ToolMenuGetMsgHook(int Code, int WParam, IntPtr lParam) {
      TControl target;
      int result;
      TPoint point;
      TMenu parentMenu;
      TFindItemKind findKind;
      // The message is copied out of native memory; any change the next hooks should see must be
      // written back to lParam.
      tagMSG msg = ((tagMSG)(Marshal.PtrToStructure(lParam, typeof(tagMSG))));
      if ((object)LastMenuItem != null) {
        parentMenu = LastMenuItem.GetParentMenu();
        // In a right-to-left menu, VK_LEFT (37) and VK_RIGHT (39) are swapped in place before the
        // chain runs, so the rest of the logic can treat Right as moving into a submenu.
        if (parentMenu?.IsRightToLeft() == true) {
          if (msg.wParam == 37) {
            msg.wParam = 39;
            Marshal.WriteInt32(lParam, Marshal.OffsetOf(typeof(tagMSG), "wParam").ToInt32(), msg.wParam);
          } else {
            if (msg.wParam == 39) {
              msg.wParam = 37;
              Marshal.WriteInt32(lParam, Marshal.OffsetOf(typeof(tagMSG), "wParam").ToInt32(), msg.wParam);
            }
          }
        }
      }

      result = Windows.CallNextHookEx(ComCtrls.ToolMenuHook, Code, WParam, lParam);
      // Code 2 is MSGF_MENU, so the tracking below runs only for messages inside a menu loop and
      // only when no later hook has handled the message.
      if ((result == 0) && (Code == 2)) {
        target = null;
        if (!ComCtrls.InitDone) {
          ComCtrls.InitDone = true;
          // Posts one WM_KEYDOWN with VK_DOWN (40) to the menu window the first time a message
          // arrives in this session.
          Windows.PostMessage(msg.hwnd, 0x100u, 40, 0);
        }

        switch (msg.message) {
          case 0x11f : {
            int item;
            // In WM_MENUSELECT, a flags word of 0xFFFF together with a zero menu handle means the
            // menu has closed, so the toolbar menu is cancelled unless a button switch or Escape
            // has set StillModal.
            if ((((ushort)(((uint)msg.wParam) >> 16)) == 65535) && (msg.lParam == 0)) {
              if (!ComCtrls.StillModal) {
                ComCtrls.MenuToolBar.CancelMenu();
              }

              return result;
            } else {
              ComCtrls.StillModal = false;
              findKind = TFindItemKind.fkCommand;
              // Flag bit 0x10 (MF_POPUP) means the selected entry opens a submenu, so the item is
              // looked up by its submenu handle instead of by its command id.
              if ((((ushort)(((uint)msg.wParam) >> 16)) & 16) != 0) {
                findKind = TFindItemKind.fkHandle;
              }

              if (findKind == TFindItemKind.fkHandle) {
                item = ((int)(Windows.GetSubMenu((uint)msg.lParam, (ushort)msg.wParam)));
              } else {
                item = (ushort)msg.wParam;
              }

              ComCtrls.LastMenuItem = ComCtrls.MenuToolBar.FTempMenu.FindItem(item, findKind);
            }

            break;
          }
          case 0x104 : {
            // Alt (VK_MENU, 18) pressed as a system key closes the toolbar menu.
            if (msg.wParam == 18) {
              ComCtrls.MenuToolBar.CancelMenu();
              return result;
            }

            break;
          }
          case 0x100 : {
            // Enter marks the menu as having produced a result; Escape sets StillModal so the
            // close that follows does not cancel the toolbar's menu mode.
            if (msg.wParam == 13) {
              ComCtrls.MenuToolBar.FMenuResult = true;
            } else {
              if (msg.wParam == 27) {
                ComCtrls.StillModal = true;
              } else {
                if ((object)ComCtrls.LastMenuItem != null) {
                  // Right on an item without subitems moves to the next grouped button; Left
                  // inside a popup menu moves to the previous one.
                  if ((msg.wParam == 39) && (ComCtrls.LastMenuItem.Count == 0)) {
                    target = ComCtrls.FindGroupedButton(true);
                  } else {
                    if ((msg.wParam == 37) && ((object)ComCtrls.LastMenuItem.GetParentComponent() is TPopupMenu)) {
                      target = ComCtrls.FindGroupedButton(false);
                    } else {
                      target = null;
                    }
                  }

                  if ((object)target != null) {
                    point = target.ClientToScreen(Types.Point(0, 0));
                  }
                }
              }
            }

            break;
          }
          case 0x200 : {
            point = msg.pt;
            // Mouse moves are acted on only when the cursor position has changed since the last
            // move, which avoids repeated lookups of the same spot.
            if ((point.X != ComCtrls.LastMousePos.X) || (point.Y != ComCtrls.LastMousePos.Y)) {
              target = Controls.FindDragTarget(point, false);
              ComCtrls.LastMousePos = point;
            }

            break;
          }
        }

        if (((object)target != null) && (object)target is TToolButton) {
          TToolButton button = target as TToolButton;
          // A switch happens only for a different grouped button whose parent has a window handle.
          // StillModal is set first so the close of the current menu does not cancel menu mode,
          // and the button is then clicked twice through ClickButton.
          if (((button.Index != ComCtrls.MenuButtonIndex) && button.Grouped) && ((object)button.Parent != null) && button.Parent.HandleAllocated()) {
            ComCtrls.StillModal = true;
            ComCtrls.MenuToolBar.FCaptureChangeCancels = false;
            ComCtrls.MenuToolBar.ClickButton(button);
            ComCtrls.MenuToolBar.ClickButton(button);
          }
        }
      }

      return result;
    }

    /// <summary>
    /// Resets StillModal, records the cursor position for the mouse-move comparison, and installs
    /// the WH_MSGFILTER (-1) hook for the current thread unless one is already installed.
    /// </summary>
    internal static void InitToolMenuHooks() {
      ComCtrls.StillModal = false;
      Windows.GetCursorPos(out ComCtrls.LastMousePos);
      if (ComCtrls.ToolMenuHook == 0) {
        ComCtrls.ToolMenuHook = Windows.SetWindowsHookEx(-1, ComCtrls.ToolMenuHookProc, 0, Windows.GetCurrentThreadId());
      }
    }

    /// <summary>
    /// Removes the menu hook if installed and resets all the state it shares, so the next session
    /// starts with InitDone false and no selected item.
    /// </summary>
    internal static void ReleaseToolMenuHooks() {
      if (ComCtrls.ToolMenuHook != 0) {
        Windows.UnhookWindowsHookEx(ComCtrls.ToolMenuHook);
      }

      ComCtrls.ToolMenuHook = 0;
      ComCtrls.LastMenuItem = null;
      ComCtrls.MenuToolBar = null;
      ComCtrls.MenuButtonIndex = -1;
      ComCtrls.InitDone = false;
    }

    /// <summary>
    /// Message hook for the current thread. Message 0xb001 cancels MenuToolBar2's menu, and
    /// WM_COMMAND removes this hook. While the menu-filter hook is not installed, key and char
    /// messages are redirected to MenuToolBar2's window. In every case the message then goes on to
    /// the next hook.
    /// </summary>
    internal static int ToolMenuKeyMsgHook(int Code, int WParam, IntPtr lParam) {
      int result;
      tagMSG msg = ((tagMSG)(Marshal.PtrToStructure(lParam, typeof(tagMSG))));
      if (Code == 0) {
        if (msg.message == 0xb001) {
          ComCtrls.MenuToolBar2.CancelMenu();
        } else {
          if ((msg.message == 0x111)) {
            ComCtrls.ReleaseToolMenuKeyHooks();
          } else {
            // Covers WM_KEYDOWN, WM_KEYUP, WM_CHAR, WM_SYSKEYDOWN and WM_SYSKEYUP.
            if (ComCtrls.ToolMenuHook == 0) {
              if (msg.message == 0x102 || msg.message == 0x100 || msg.message == 0x101 || msg.message == 0x104 || msg.message == 0x105)
                msg.hwnd = ComCtrls.MenuToolBar2.Handle;
            }

            // Writes the message, possibly with a new hwnd, back to native memory so the change
            // takes effect.
            Marshal.StructureToPtr(msg, lParam, false);
          }
        }
      }

      result = Windows.CallNextHookEx(ComCtrls.ToolMenuKeyHook, Code, WParam, lParam);
      return result;
    }

    internal static void InitToolMenuKeyHooks() {
      if (ComCtrls.ToolMenuKeyHook == 0) {
        // Hook type 3 is WH_GETMESSAGE, installed only for the calling thread and only once until
        // ReleaseToolMenuKeyHooks clears the handle.
        ComCtrls.ToolMenuKeyHook = Windows.SetWindowsHookEx(3, ComCtrls.ToolMenuKeyHookProc, 0, Windows.GetCurrentThreadId());
      }
    }

    internal static void ReleaseToolMenuKeyHooks() {
      if (ComCtrls.ToolMenuKeyHook != 0) {
        Windows.UnhookWindowsHookEx(ComCtrls.ToolMenuKeyHook);
      }

      ComCtrls.ToolMenuKeyHook = 0;
      ComCtrls.MenuToolBar2 = null;
    }

    /// <summary>
    /// When the default character size is one byte, replaces every character-set-dependent message
    /// number with its single-byte variant; otherwise the values set by the static constructor stay
    /// in place.
    /// </summary>
    internal static void InitializeMessages() {
      if (((long)(Marshal.SystemDefaultCharSize)) == 1) {
        ComCtrls._HDM_INSERTITEM = 0x1201;
        ComCtrls._HDM_SETITEM = 0x1204;
        ComCtrls._SB_SETTEXT = 0x401;
        ComCtrls._TCM_GETITEM = 0x1305;
        ComCtrls._TCM_SETITEM = 0x1306;
        ComCtrls._TCM_INSERTITEM = 0x1307;
        ComCtrls._TB_SAVERESTORE = 0x41a;
        ComCtrls._TB_ADDSTRING = 0x41c;
        ComCtrls._TB_SETBUTTONINFO = 0x442;
        ComCtrls._TB_INSERTBUTTON = 0x415;
        ComCtrls._CBEM_GETITEM = 0x404;
        ComCtrls._CBEM_INSERTITEM = 0x401;
        ComCtrls._CBEM_SETITEM = 0x405;
        ComCtrls._ACM_OPEN = 0x464;
        ComCtrls._RB_INSERTBAND = 0x401;
        ComCtrls._RB_SETBANDINFO = 0x406;
        ComCtrls._RB_GETBANDINFO = 0x41d;
      }
    }

    public static void InitUnit() {
      // Creates a new list each time it runs, so calling it again replaces the list instead of
      // adding to it.
      ComCtrls.ConversionFormatList = new TList();
      ComCtrls.ConversionFormatList.Add(ComCtrls.TextConversionFormat);
      ComCtrls.ConversionFormatList.Add(ComCtrls.RTFConversionFormat);
      ComCtrls.InitializeMessages();
    }
  }
}
