/*
 * Routes window messages seen by a call-window hook to the action menu bars, and keeps the
 * registries those bars rely on. CallWndHook reads the message structure from lparam and sends
 * size and MDI messages to HandleMdiMenuMessage. It closes an active popup menu on activation,
 * calls UpdateActnMenusProc on a settings change, and then passes the message down the hook chain
 * through MenuCallWndHook. MenuList records the menu bars that HandleMdiMenuMessage searches; it
 * is created on the first add and freed once its last menu is removed. RegisterActnBarStyle and
 * UnRegisterActnBarStyle maintain ActnMan.ActionBarStyles in the same way.
 */
using System;
using Elrevia.Delphi;
namespace Elrevia.Vcl.Units
{
	public class ActnMenus
	{
		private const uint WM_SIZE = 0x0005;
		private const uint WM_ACTIVATE = 0x0006;
		private const uint WM_SETTINGCHANGE = 0x001A;
		private const uint WM_MDIDESTROY = 0x0221;
		private const uint WM_MDIGETACTIVE = 0x0229;
		/// <summary>
		/// Optional callback run on WM_SETTINGCHANGE; when it is null, nothing is called.
		/// </summary>
		public static TUpdateActnMenusProc UpdateActnMenusProc;
		/// <summary>
		/// Delegate wrapping CallWndHook, kept in a static field so that one instance stays
		/// reachable for the lifetime of the type.
		/// </summary>
		internal static readonly TFNHookProc CallWndHookDelegate;
		/// <summary>
		/// Hook handle passed to CallNextHookEx; ResetMenuState sets it to 0.
		/// </summary>
		internal static uint MenuCallWndHook;
		internal static TMenuList MenuList;
		/// <summary>
		/// Only a popup menu stored here is closed on WM_ACTIVATE.
		/// </summary>
		internal static TCustomActionMenuBar ActiveMenu;
		internal static readonly ushort[] ButtonStyles;
		internal static readonly ushort[] MouseStyles;
		internal static readonly ushort[] PushStyles;
		static ActnMenus()
		{
			CallWndHookDelegate = new TFNHookProc(ActnMenus.CallWndHook);
			ActnMenus.ButtonStyles = new ushort[] { 1, 3, 0 };
			ActnMenus.MouseStyles = new ushort[] { 0, 4096 };
			ActnMenus.PushStyles = new ushort[] { 0, 512 };
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Contnrs).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Buttons).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ActnList).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ToolWin).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ExtCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Menus).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(StdActns).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ActnMan).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ActnCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ShadowWnd).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MMSystem).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GraphUtil).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CommCtrl).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ExtActns).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ListActns).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ImgList).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Dialogs).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Consts).TypeHandle);
			ActnMenus.ResetMenuState();
		}
		internal static void HandleMdiMenuMessage(ref HookMessage Message)
		{
			int I;
			TCustomForm F;
			int Window;
			TWinControl PW;
			// The search starts from the parent of the window receiving the message; a parent of 0
			// ends the search at once.
			Window = (int)Windows.GetParent(Message.Msg.hwnd);
			if (Window != 0)
			{
				PW = Controls.FindControl((uint)Window);
				// Takes the first main menu bar whose parent form is that control, then stops.
				for (I = 0; I <= MenuList.Count - 1; I++)
				{
					F = Forms.GetParentForm(MenuList[I], true);
					if (object.Equals(F, PW) && (MenuList[I] is TCustomActionMainMenuBar))
					{
						// When a child is destroyed while the form reports exactly one MDI child,
						// MDIChildRestored is called. Any other matched message refreshes the
						// active child through GetActiveMDIChild.
						if ((Message.Msg.message == WM_MDIDESTROY) && (F is TForm) && (((TForm)F).MDIChildCount == 1))
						{
							((TCustomActionMainMenuBar)MenuList[I]).MDIChildRestored();
						}
						else
						{
							((TCustomActionMainMenuBar)MenuList[I]).GetActiveMDIChild();
						}
						break;
					}
				}
			}
		}
		internal static int CallWndHook(int Code, int wparam, int lparam)
		{
			int Result;
			HookMessage Message = new HookMessage();
			// The CWPSTRUCT at lparam is copied into a managed struct before Code is checked.
			Message.Msg = (tagCWPSTRUCT)System.Runtime.InteropServices.Marshal.PtrToStructure((IntPtr)lparam, typeof(tagCWPSTRUCT));
			// Code 0 is HC_ACTION; messages with other codes are only forwarded.
			if (Code == 0)
			{
				switch (Message.Msg.message)
				{
					case WM_SIZE:
					case WM_MDIDESTROY:
					case WM_MDIGETACTIVE:
						ActnMenus.HandleMdiMenuMessage(ref Message);
						break;

					case WM_ACTIVATE:
						if (ActiveMenu is TCustomActionPopupMenu)
						{
							ActiveMenu.CloseMenu();
						}
						break;

					case WM_SETTINGCHANGE:
						if (UpdateActnMenusProc != null)
						{
							UpdateActnMenusProc();
						}
						break;
				}
			}
			// Every call ends here, so hooks later in the chain see each message whether or not it
			// was handled above.
			Result = Windows.CallNextHookEx(ActnMenus.MenuCallWndHook, Code, wparam, lparam);
			return Result;
		}
		internal static void AddMenuToList(TCustomActionMenuBar Menu)
		{
			if (ActnMenus.MenuList == null)
			{
				ActnMenus.MenuList = new TMenuList();
			}
			// Null menus and menus already listed are ignored, so each bar appears at most once.
			if ((Menu != null) && (MenuList.IndexOf(Menu) == -1))
			{
				ActnMenus.MenuList.Add(Menu);
			}
		}
		internal static void RemoveMenuFromList(TCustomActionMenuBar Menu)
		{
			if (ActnMenus.MenuList != null)
			{
				ActnMenus.MenuList.Remove(Menu);
				// When the last menu goes, the list is freed and the field set to null through a
				// temporary, because FreeAndNil takes an object reference. The next AddMenuToList
				// creates a fresh list.
				if (ActnMenus.MenuList.Count == 0)
				{
					object Temp = ActnMenus.MenuList;
					SysUtils.FreeAndNil(ref Temp);
					ActnMenus.MenuList = (TMenuList)Temp;
				}
			}
		}
		public static void RegisterActnBarStyle(TActionBarStyleEx AStyle)
		{
			if (ActnMan.ActionBarStyles == null)
			{
				ActnMan.ActionBarStyles = new TActionBarStyleList();
			}
			// Styles are deduplicated by name, so a second style with an already registered name
			// is not added.
			if (((TStringList)ActnMan.ActionBarStyles).IndexOf(AStyle.GetStyleName()) == -1)
			{
				((TStringList)ActnMan.ActionBarStyles).AddObject(AStyle.GetStyleName(), AStyle);
			}
		}
		public static void UnRegisterActnBarStyle(TActionBarStyleEx AStyle)
		{
			int i;
			// The lookup is by object identity, not by name.
			i = ActnMan.ActionBarStyles.IndexOfObject(AStyle);
			if (i != -1)
			{
				((TStringList)ActnMan.ActionBarStyles).Delete(i);
			}
			// An empty registry is freed and set to null, which matches how RegisterActnBarStyle
			// recreates it on demand.
			if (ActnMan.ActionBarStyles.Count == 0)
			{
				object Temp = ActnMan.ActionBarStyles;
				SysUtils.FreeAndNil(ref Temp);
				ActnMan.ActionBarStyles = (TActionBarStyleList)Temp;
			}
		}
		public static void ResetMenuState()
		{
			ActnMenus.UpdateActnMenusProc = null;
			ActnMenus.MenuCallWndHook = 0;
			ActnMenus.MenuList = null;
		}
	}
}
