/*
 * Keeps one shared glyph bitmap per bit-button kind, created on first request. BitBtnResNames,
 * BitBtnModalResults and BitBtnGlyphs each have 11 entries and are read with the same index, the
 * kind cast to int, so a kind's resource name, modal result and cached bitmap line up. The static
 * constructor first forces the class constructors of the units this one uses to run. It then calls
 * Buttons, which clears the glyph cache through InitBitBtnGlyphs, and GetBitBtnGlyph fills entries
 * as they are asked for.
 */
using System.Drawing;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.CommCtrl;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Themes;
using Elrevia.Vcl.ImgList;
namespace Elrevia.Vcl.Buttons
{
	public class Unit
	{
		/// <summary>
		/// Names of the embedded bitmap resources, looked up under the Elrevia.Vcl.Buttons resource
		/// base; the first entry is empty and pairs with mrNone in BitBtnModalResults.
		/// </summary>
		internal static string[] BitBtnResNames = {"", "BBOK", "BBCANCEL", "BBHELP", "BBYES", "BBNO", "BBCLOSE",
		"BBABORT",
		"BBRETRY",
		"BBIGNORE",
		"BBALL"};
		
		internal static TModalResult[] BitBtnModalResults = {TModalResult.mrNone, TModalResult.mrOk, TModalResult.mrCancel, TModalResult.mrNone, TModalResult.mrYes, TModalResult.mrNo, TModalResult.mrNone, TModalResult.mrAbort, TModalResult.mrRetry, TModalResult.mrIgnore, TModalResult.mrAll};
		internal static TBitmap[] BitBtnGlyphs = new TBitmap[11];
		internal static TGlyphCache GlyphCache = null;
		internal static int ButtonCount = 0;
		internal static readonly int[] DownStyles = {4, 2};
		internal static readonly int[] FillStyles = {Elrevia.Vcl.Windows.Unit.BF_MIDDLE, 0};
		internal static TBitmap GetBitBtnGlyph(TBitBtnKind Kind)
		{
			TBitmap Result = null;
			// A null slot means the glyph has not been created yet. The new bitmap is stored
			// before loading, so later calls return the same instance. For bkCustom no resource is
			// loaded, so it stays an empty bitmap.
			if (TObject.ReferenceEquals(BitBtnGlyphs[(int) Kind], null))
			{
				BitBtnGlyphs[(int) Kind] = new TBitmap();
				if (Kind != TBitBtnKind.bkCustom)
					BitBtnGlyphs[(int) Kind].LoadFromResourceName(BitBtnResNames[(int) Kind], "Elrevia.Vcl.Buttons", System.Reflection.Assembly.GetExecutingAssembly(), null);
			}
			;
			// Callers receive the cached instance itself, so every caller asking for the same kind
			// gets the same bitmap.
			Result = BitBtnGlyphs[(int) Kind];
			return Result;
		}
		
		internal static void InitBitBtnGlyphs()
		{
			// Resets every slot from bkCustom to bkAll to null, so the next GetBitBtnGlyph call
			// for a kind creates and loads its bitmap again.
			for (TBitBtnKind Kind = TBitBtnKind.bkCustom;
			Kind <= TBitBtnKind.bkAll; Kind++)
			{
				BitBtnGlyphs[(int) Kind] = null;
				;
			}
			;
		}
		
		static Unit()
		{
			// RunClassConstructor runs each listed unit's static constructor at most once, in this
			// order, so their initialization is done before Buttons runs.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.System.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ExtCtrls.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.CommCtrl.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActnList.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Menus.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.SysUtils.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Themes.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ImgList.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Consts.Unit).TypeHandle);
			Buttons();
		}
		
		public static void Buttons()
		{
			Unit.InitBitBtnGlyphs();
		}
	}
}
