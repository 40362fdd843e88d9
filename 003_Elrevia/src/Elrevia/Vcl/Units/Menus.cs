/*
 * Supports menus: it converts shortcuts between key-plus-modifier values, display text and
 * keyboard messages, and walks merged menus group by group. It also picks owner-draw colours and
 * handles '&' hotkey markers in captions. Shortcut text is built from the MenuKeyCaps resource
 * strings, and TextToShortCut parses text by producing candidate shortcuts with ShortCutToText and
 * comparing each one with the input. The static constructor calls InitializeMenus, which creates
 * the shared command pool, popup list and shortcut stack before any member of Menus is used.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security;
using Elrevia.Vcl;
using static Elrevia.Delphi.Units.System;
using static Elrevia.Vcl.Windows.Unit;
using static Elrevia.Vcl.Units.Types;
using static Elrevia.Vcl.SysUtils.Unit;
using static Elrevia.Vcl.Classes.Unit;
using static Elrevia.Vcl.Messages.Unit;
using static Elrevia.Vcl.Units.Graphics;
using static Elrevia.Vcl.Units.ImgList;
using static Elrevia.Vcl.Units.ActnList;
using static Elrevia.Vcl.Variants.Unit;
using static Elrevia.Vcl.Controls.Unit;
using static Elrevia.Vcl.Forms.Unit;
using static Elrevia.Vcl.WinUtils.Unit;
using static Elrevia.Vcl.StrUtils.Unit;
using static Elrevia.Vcl.Consts.Unit;
#pragma warning disable 219, 162

namespace Elrevia.Vcl.Units
{
	public class Menus
	{
		#region Interface

		public static TPopupList PopupList;
		public static TMenuItemStack ShortCutItems;
		public static string ValidMenuHotkeys = "1234567890ABCDEFGHIJKLMNOPQRSTUVWXYZ";
		/// <summary>
		/// A shortcut keeps the virtual key in its low byte and adds these modifier bits above it.
		/// </summary>
		public const TShortCut scShift = (TShortCut)0x2000, scCtrl = (TShortCut)0x4000, scAlt = (TShortCut)0x8000, scNone = (TShortCut)0;
		#endregion

		#region Implementation

		internal static readonly TMenuItemAutoFlag[] cMenuAutoFlagToItem = new TMenuItemAutoFlag[] { TMenuItemAutoFlag.maAutomatic, TMenuItemAutoFlag.maManual };
		internal static readonly TMenuAutoFlag[] cItemAutoFlagToMenu = new TMenuAutoFlag[] { TMenuAutoFlag.maAutomatic, TMenuAutoFlag.maManual, TMenuAutoFlag.maAutomatic };
		internal static readonly TMenuItemAutoFlag[] cBooleanToItemAutoFlag = new TMenuItemAutoFlag[] { TMenuItemAutoFlag.maManual, TMenuItemAutoFlag.maAutomatic };
		internal static readonly bool[] cItemAutoFlagToBoolean = new bool[] { true, false, true };
		/// <summary>
		/// ShortCutToText and TextToShortCut use these entries by position: 0 BkSp, 1 Tab, 2 Esc, 3
		/// Enter, 4–12 Space to Down, 13 Ins, 14 Del, 15 Shift, 16 Ctrl, 17 Alt.
		/// </summary>
		internal static string[] MenuKeyCaps = new string[] { LoadResString(typeof(Elrevia.Vcl.Consts.Unit), SmkcBkSp), LoadResString(typeof(Elrevia.Vcl.Consts.Unit), SmkcTab), LoadResString(typeof(Elrevia.Vcl.Consts.Unit), SmkcEsc), LoadResString(typeof(Elrevia.Vcl.Consts.Unit), SmkcEnter), LoadResString(typeof(Elrevia.Vcl.Consts.Unit), SmkcSpace), LoadResString(typeof(Elrevia.Vcl.Consts.Unit), SmkcPgUp), LoadResString(typeof(Elrevia.Vcl.Consts.Unit), SmkcPgDn), LoadResString(typeof(Elrevia.Vcl.Consts.Unit), SmkcEnd), LoadResString(typeof(Elrevia.Vcl.Consts.Unit), SmkcHome), LoadResString(typeof(Elrevia.Vcl.Consts.Unit), SmkcLeft), LoadResString(typeof(Elrevia.Vcl.Consts.Unit), SmkcUp), LoadResString(typeof(Elrevia.Vcl.Consts.Unit), SmkcRight), LoadResString(typeof(Elrevia.Vcl.Consts.Unit), SmkcDown), LoadResString(typeof(Elrevia.Vcl.Consts.Unit), SmkcIns), LoadResString(typeof(Elrevia.Vcl.Consts.Unit), SmkcDel), LoadResString(typeof(Elrevia.Vcl.Consts.Unit), SmkcShift), LoadResString(typeof(Elrevia.Vcl.Consts.Unit), SmkcCtrl), LoadResString(typeof(Elrevia.Vcl.Consts.Unit), SmkcAlt) };
		internal static TBits CommandPool;
		internal static readonly uint[] Checks = new uint[] { 0, MF_CHECKED };
		/// <summary>
		/// Entry 0 (disabled) carries both MF_DISABLED and MF_GRAYED. Entry 1 (enabled) adds no
		/// flags.
		/// </summary>
		internal static readonly uint[] Enables = new uint[] { (uint)MF_DISABLED | (uint)MF_GRAYED, 0u };
		internal static readonly uint[] Breaks = new uint[] { 0, (uint)MF_MENUBREAK, (uint)MF_MENUBARBREAK };
		internal static readonly uint[] Separators = new uint[] { 0, (uint)MF_SEPARATOR };

		static Menus()
		{
			InitializeMenus();
		}

		internal static int SendMessage([HWND] uint hWnd, uint Msg, int wParam, int lParam) => Elrevia.Vcl.Windows.Unit.SendMessage(hWnd, Msg, wParam, lParam);
		internal static int DefWindowProc([HWND] uint hWnd, uint Msg, int wParam, int lParam) => Elrevia.Vcl.Windows.Unit.DefWindowProc(hWnd, Msg, wParam, lParam);
		/// <summary>
		/// Returns the control under Pos inside the window found there, or the window itself when
		/// no child control is at that point. Returns null when Pos is over no window found by
		/// FindVCLWindow.
		/// </summary>
		internal static TControl FindPopupControl([In] TPoint Pos)
		{
			TWinControl Wnd;
			TControl Result = default;
			Wnd = FindVCLWindow(Pos);
			if (Wnd != null)
			{
				Result = Wnd.ControlAtPos(Pos, false, false);
				if (Result == null)
					Result = Wnd;
			}
			return Result;
		}
		
		internal static void Error([In] string Value)
		{
			throw new EMenuError(Value);
		}
		
		/// <summary>
		/// A key with any bit set in its high byte cannot be stored and gives 0. For example, Key
		/// 0x41 with Ctrl gives 0x4041.
		/// </summary>
		public static TShortCut ShortCut(ushort Key, TShiftState Shift)
		{
			TShortCut Result = default;
			if ((Key & 0xFF00) == 0)
			{
				Result = ((TShortCut) (ushort) Key);
				if ((Shift & TShiftState.ssShift) != 0)
				{
					Result = (TShortCut)((ushort)Result + (ushort)scShift);
				}
				if ((Shift & TShiftState.ssCtrl) != 0)
				{
					Result = (TShortCut)((ushort)Result + (ushort)scCtrl);
				}
				if ((Shift & TShiftState.ssAlt) != 0)
				{
					Result = (TShortCut)((ushort)Result + (ushort)scAlt);
				}
			}
			return Result;
		}

		internal static string GetSpecialName(TShortCut ShortCut)
		{
			
			int Temp;
			System.Text.StringBuilder Name;
			string Result = "";
			// MapVirtualKey with map type 0 turns the virtual key into a scan code. Shifting it
			// into bits 16–23 gives the lParam layout that GetKeyNameText expects. A scan code of
			// 0 leaves the name empty.
			Temp = (int)MapVirtualKey((uint)((int)ShortCut & 0xFF), 0) << 16;
			if (Temp != 0)
			{
				Name = new System.Text.StringBuilder(256);
				GetKeyNameText(Temp, Name, Name.Capacity);
				 Result = Name.ToString() ;
			}
			return Result;
		}
		
		public static string ShortCutToText(TShortCut ShortCut)
		{
			
			byte Key;
			int N;
			string Name;
			string Result;
			// Only the low byte picks the name, and the modifier bits are added afterwards as
			// prefixes.
			Key = (byte)((int)ShortCut & 0xFF);
			switch (Key)
			{
				case 0x8: 
				case 0x9: 
				{
					Name = MenuKeyCaps[Key - 8] ;
					
				} break;
				case 0xD: 
				{
					Name = MenuKeyCaps[3] ;
					
				} break;
				case 0x1B: 
				{
					Name = MenuKeyCaps[2] ;
					
				} break;
				case 0x20: 
				case 0x21: 
				case 0x22: 
				case 0x23: 
				case 0x24: 
				case 0x25: 
				case 0x26: 
				case 0x27: 
				case 0x28: 
				{
					// Space to Down (0x20–0x28) map to entries 4–12. For example, 0x21 gives
					// MenuKeyCaps[5].
					Name = MenuKeyCaps[Key - 32 + 4] ;
					
				} break;
				case 0x2D: 
				case 0x2E: 
				{
					Name = MenuKeyCaps[Key - 45 + 13] ;
					
				} break;
				case 0x30: 
				case 0x31: 
				case 0x32: 
				case 0x33: 
				case 0x34: 
				case 0x35: 
				case 0x36: 
				case 0x37: 
				case 0x38: 
				case 0x39: 
				{
					Name = CChar((char)(Key - 0x30 + 0x30)) ;
					
				} break;
				case 0x41: 
				case 0x42: 
				case 0x43: 
				case 0x44: 
				case 0x45: 
				case 0x46: 
				case 0x47: 
				case 0x48: 
				case 0x49: 
				case 0x4A: 
				case 0x4B: 
				case 0x4C: 
				case 0x4D: 
				case 0x4E: 
				case 0x4F: 
				case 0x50: 
				case 0x51: 
				case 0x52: 
				case 0x53: 
				case 0x54: 
				case 0x55: 
				case 0x56: 
				case 0x57: 
				case 0x58: 
				case 0x59: 
				case 0x5A: 
				{
					Name = CChar((char)(Key - 0x41 + 0x41)) ;
					
				} break;
				case 0x60: 
				case 0x61: 
				case 0x62: 
				case 0x63: 
				case 0x64: 
				case 0x65: 
				case 0x66: 
				case 0x67: 
				case 0x68: 
				case 0x69: 
				{
					// Numeric keypad keys 0x60–0x69 display as the digits '0'–'9'.
					Name = CChar((char)(Key - 0x60 + 0x30)) ;
					
				} break;
				case 0x70: 
				case 0x71: 
				case 0x72: 
				case 0x73: 
				case 0x74: 
				case 0x75: 
				case 0x76: 
				case 0x77: 
				case 0x78: 
				case 0x79: 
				case 0x7A: 
				case 0x7B: 
				case 0x7C: 
				case 0x7D: 
				case 0x7E: 
				case 0x7F: 
				case 0x80: 
				case 0x81: 
				case 0x82: 
				case 0x83: 
				case 0x84: 
				case 0x85: 
				case 0x86: 
				case 0x87: 
				{
					// 0x70 gives "F1" and 0x87 gives "F24".
					N = Key - 0x6F;
					Name = "F" + Convert.ToString(N) ;
					
				} break;
				default: 
				{
					Name = GetSpecialName(ShortCut) ;
					
				} break;
			}
			// Prefixes are added in the order Shift, Ctrl, Alt, so Ctrl+Shift+A becomes
			// MenuKeyCaps[15] + MenuKeyCaps[16] + "A". A key with no name gives "" even when
			// modifiers are set.
			if (Name != "")
			{
				Result = "";
				if (((ushort)ShortCut & (ushort)scShift) != 0)
					Result += MenuKeyCaps[15];
				if (((ushort)ShortCut & (ushort)scCtrl) != 0)
					Result += MenuKeyCaps[16];
				if (((ushort)ShortCut & (ushort)scAlt) != 0)
					Result += MenuKeyCaps[17];
				Result += Name;
			}
			else
				Result = "";
			return Result;
		}
		
		internal static bool ConsumePrefix(ref string Text, [In] string Front)
		{
			bool Result = default;
			string _mcr0 = Text;
			// Text must be at least as long as Front and begin with it (tested by StartsText).
			// Only then is Front removed from the start of Text, which is passed by ref.
			if (((_mcr0?.Length ?? 0) >= (Front?.Length ?? 0)) && StartsText(Front, Text))
			{
				Result = true;
				if (Text!= null) Text = Text.Remove(1 - 1, Front?.Length ?? 0);
			}
			else
				Result = false;
			return Result;
		}
		
		public static TShortCut TextToShortCut(string Text)
		{
			
			TShortCut N;
			int ScanRes;
			TShortCut Key;
			TShortCut Result = default;
			Key = 0;
			// Modifier prefixes are removed repeatedly and in any order, and "^" also counts as
			// Ctrl. The loop ends at the first part of the text that is not a modifier prefix.
			while (true)
			{
				if (ConsumePrefix(ref Text, MenuKeyCaps[15]))
					Key |= (TShortCut)scShift;
				else
				if (ConsumePrefix(ref Text, "^"))
					Key |= (TShortCut)scCtrl;
				else
				if (ConsumePrefix(ref Text, MenuKeyCaps[16]))
					Key |= (TShortCut)scCtrl;
				else
				if (ConsumePrefix(ref Text, MenuKeyCaps[17]))
					Key |= (TShortCut)scAlt;
				else
					break;
			}
			// An empty remainder, such as modifier names alone, gives 0.
			if (Text != "")
			{
				N = (TShortCut)8;
				// Brute-force search: each candidate from 8 to 597 is rendered with ShortCutToText
				// and compared with the rest of the text using WideCompareText. The first match is
				// combined with the modifiers. If nothing matches, the result is 0.
				do
				{
					TShortCut tmpFuncTemp = N + 1;
					string CompareText = ShortCutToText(N);
					ScanRes = SysUtils.WideCompareText(Text, CompareText);
					if (ScanRes == 0)
					{
						Result = N | Key;
						break;
					}
					N = tmpFuncTemp;
				}
				while (N != (TShortCut)598);
			}
			return Result;
		}
		
		internal static ushort UniqueCommand()
		{
			int bit;
			ushort Result = default;
			// Takes the bit index that CommandPool.OpenBit returns and marks it as used in the
			// pool, then returns it as the command number.
			bit = (int)CommandPool.OpenBit();
			CommandPool[bit] = true;
			Result = (ushort)bit;
			return Result;
		}
		
		internal static bool IterateGroup([In] ref IterationContext d, ref int I, TMenuItem MenuItem, TIterator AFunc)
		{
			TMenuItem Item;
			bool Result = default;
			Result = false;
			if (MenuItem != null)
				while (!Result && (I < MenuItem.Count))
				{
					Item = MenuItem[I];
					if (Item.GroupIndex > d.IIndex)
						break;
					Result = d.Func(Item);
					I++;
				}
			return Result;
		}

		/// <summary>
		/// Walks two menus by GroupIndex, much like merging two sorted lists. At each step the
		/// group with the lower index is visited, with Menu1 winning ties. Items of that index or
		/// lower are then skipped in both menus, so a group in Menu1 hides the group with the same
		/// index in Menu2. For example, Menu1 groups [0,2] and Menu2 groups [0,1,2] visit Menu1's
		/// 0, then Menu2's 1, then Menu1's 2.
		/// </summary>
		internal static void IterateMenus(TIterator Func, TMenuItem Menu1, TMenuItem Menu2)
		{
			IterationContext d = default;
			int I1, I2, Count1, Count2;
			d.Func = Func;
			I1 = 0;
			I2 = 0;
			Count1 = 0;
			Count2 = 0;
			if (Menu1 != null)
				Count1 = Menu1.Count;
			if (Menu2 != null)
				Count2 = Menu2.Count;
			byte i2;
			bool Stop = false;
			while (!Stop && ((I1 < Count1) || (I2 < Count2)))
			{
				// 255 marks a menu with no items left, so the other menu's groups are chosen.
				d.IIndex = 255;
				i2 = 255;
				if (I1 < Count1)
					d.IIndex = Menu1[I1].GroupIndex;
				if (I2 < Count2)
					i2 = Menu2[I2].GroupIndex;
				if (d.IIndex <= i2)
				{
					Stop = IterateGroup(ref d, ref I1, Menu1, d.Func);
				}
				else
				{
					d.IIndex = i2;
					Stop = IterateGroup(ref d, ref I2, Menu2, d.Func);
				}
				while ((I1 < Count1) && (Menu1[I1].GroupIndex <= d.IIndex))
					I1++;
				while ((I2 < Count2) && (Menu2[I2].GroupIndex <= d.IIndex))
					I2++;
			}
		}
		
		internal static bool UpdateItem(TMenuItem MenuItem)
		{
			bool Result = default;
			Result = false;
			// Recurses through every item of both the merged menu and MenuItem itself, children
			// before the parent's SubItemChanged. It returns false so that IterateMenus never
			// stops early.
			IterateMenus(UpdateItem, MenuItem.FMerged, MenuItem);
			MenuItem.SubItemChanged(MenuItem, MenuItem, true);
			return Result;
		}
		
		public static TShortCut ShortCutFromMessage(TWMKey Message)
		{
			TShortCut Result = default;
			Result = (TShortCut)(byte)Message.CharCode;
			if (Result != 0)
			{
				// In GetKeyState a negative result means the key is down. Bit 29 of the key data
				// is the context code, which is set when Alt is held.
				if (GetKeyState(VK_SHIFT) < 0)
					Result = (TShortCut)((ushort)Result + (ushort)scShift);
				if (GetKeyState(VK_CONTROL) < 0)
					Result = (TShortCut)((ushort)Result + (ushort)scCtrl);
				if ((Message.KeyData & (1 << 29)) != 0)
					Result = (TShortCut)((ushort)Result + (ushort)scAlt);
			}
			return Result;
		}
		
		internal static bool ImageEqual([In] byte[] OldImage, [In] byte[] NewImage)
		{
			int I;
			bool Result = default;
			Result = false;
			// Arrays are equal when they have the same length and the same bytes. Null counts as
			// length 0, so null and an empty array are equal.
			if (((OldImage?.Length ?? 0) - 1) == ((NewImage?.Length ?? 0) - 1))
			{
				Result = true;
				for (I = 0; I < (OldImage?.Length ?? 0); I++)
				{
					if (OldImage[I] != NewImage[I])
					{
						Result = false;
						break;
					}
				}
			}
			return Result;
		}
		
		public static TMenuItem NewLine()
		{
			TMenuItem Result = default;
			Result = new TMenuItem(null);
			Result.Caption = "-";
			return Result;
		}
		
		public static void DrawMenuItem(TMenuItem MenuItem, TCanvas ACanvas, TRect ARect, TOwnerDrawState State)
		{
			bool IsMainMenu;
			bool IsNT;
			// IsNT is true for any Windows version above 4.0.
			if ((Win32MajorVersion > 4) || ((Win32MajorVersion == 4) && (Win32MinorVersion > 0)))
				IsNT = true;
			else
				IsNT = false;
			IsMainMenu = MenuItem.GetParentComponent() is TMainMenu;
			// A selected item gets highlight colours, except in a main menu on those newer
			// versions. There an inactive item gets gray text instead.
			if (((State & TOwnerDrawState.odSelected) != 0) && (!IsMainMenu || (IsMainMenu && !IsNT)))
			{
				ACanvas.Brush.Color = TColor.clHighlight;
				ACanvas.Font.Color = TColor.clHighlightText;
			}
			else
			if (IsNT && ((State & TOwnerDrawState.odInactive) != 0))
			{
				ACanvas.Brush.Color = TColor.clMenu;
				ACanvas.Font.Color = TColor.clGrayText;
			}
			else
			{
				ACanvas.Brush.Color = TColor.clMenu;
				ACanvas.Font.Color = TColor.clMenuText;
			}
			MenuItem.AdvancedDrawItem(ACanvas, ARect, State, IsMainMenu);
		}
		
		public static string StripHotkey([In] string Text)
		{
			int I;
			string Result = default;
			Result = Text;
			I = 1;
			while (I <= (Result?.Length ?? 0))
			{
				if (Result[I - 1] == '&')
				{
					if (SysLocale.FarEast && (I > 1) && (((Result?.Length ?? 0) - I) >= 2)
						&& (Result[I - 1 - 1] == '(') && (Result[I + 2 - 1] == ')'))
						Result = Result.Remove(I - 2, 4);
					else
						Result = Result.Remove(I - 1, 1);
				}
				I++;
			}
			return Result;
		}
		
		/// <summary>
		/// Returns the character after the last lone '&amp;'. For "&amp;File &amp;Save" that is
		/// "S". "&amp;&amp;" is skipped as a literal, and a '&amp;' at the end is ignored.
		/// </summary>
		public static string GetHotkey([In] string Text)
		{
			int i;
			int _d1;
			string Result = default;
			Result = "";
			i = 1;
			_d1 = Text?.Length ?? 0;
			if (i <= _d1)
				do
				{
					if (Text[i - 1] == '&')
						if ((_d1 - i) >= 1)
						{
							i++;
							if (Text[i - 1] != '&')
								Result = CChar(Text[i - 1]);
						}
				} while (i++ != _d1);
			return Result;
		}
		
		/// <summary>
		/// Compares the captions case-insensitively after StripHotkey, so "&amp;Open" and "open"
		/// match.
		/// </summary>
		public static bool SameCaption([In] string Text1, [In] string Text2)
		{
			bool Result = default;
			string s1 = StripHotkey(Text1);
			string s2 = StripHotkey(Text2);
			int _d1 = string.Compare(s1, s2, true);
			Result = (_d1 == 0);
			return Result;
		}
		
		public static void InitializeMenus()
		{
			Classes.RegisterClass(TMenuItem.MenuItemRegistration.arz);
			CommandPool = new TBits();
			PopupList = new TPopupList();
			ShortCutItems = new TMenuItemStack();
		}
		#endregion

	} /* Menus */

}
