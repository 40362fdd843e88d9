/*
 * Keeps lookup tables for bitmap buttons, indexed by the ordinal of TBitBtnKind: a resource name,
 * a modal result and a cached glyph for each of 11 kinds. GetBitBtnGlyph fills the glyph cache on
 * the first request and returns the same bitmap on later ones. The static constructor sets up the
 * tables and resets GlyphCache and ButtonCount. It then runs its dependencies' static constructors
 * before InitializeButtons.
 */
using Elrevia.Delphi;
namespace Elrevia.Vcl.Units
{
	public class Buttons
	{
		/// <summary>
		/// Parallel to BitBtnModalResults and BitBtnGlyphs. All three have 11 entries, so every
		/// kind ordinal must fall in the range 0 to 10.
		/// </summary>
		internal static string[] BitBtnResNames;
		internal static TModalResult[] BitBtnModalResults;
		internal static TBitmap[] BitBtnGlyphs;
		internal static TGlyphCache GlyphCache;
		internal static int ButtonCount;
		internal static readonly int[] DownStyles;
		internal static readonly int[] FillStyles;
		static Buttons()
		{
			Buttons.BitBtnResNames = new string[] { "", "BBOK", "BBCANCEL", "BBHELP", "BBYES", "BBNO", "BBCLOSE", "BBABORT", "BBRETRY", "BBIGNORE", "BBALL" };
			// The entries at the same positions as the empty name, BBHELP and BBCLOSE are mrNone.
			Buttons.BitBtnModalResults = new TModalResult[] { TModalResult.mrNone, TModalResult.mrOk, TModalResult.mrCancel, TModalResult.mrNone, TModalResult.mrYes, TModalResult.mrNo, TModalResult.mrNone, TModalResult.mrAbort, TModalResult.mrRetry, TModalResult.mrIgnore, TModalResult.mrAll };
			Buttons.BitBtnGlyphs = new TBitmap[11];
			Buttons.GlyphCache = null;
			Buttons.ButtonCount = 0;
			Buttons.DownStyles = new int[] { 4, 2 };
			Buttons.FillStyles = new int[] { 2048, 0 };
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ExtCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CommCtrl).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ActnList).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Menus).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Themes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ImgList).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Consts).TypeHandle);
			Buttons.InitializeButtons();
		}
		/// <summary>
		/// Creates a bitmap for a kind on first use and caches it for every later call. For
		/// bkCustom the bitmap stays empty. Any other kind loads the resource named in
		/// BitBtnResNames from the executing assembly; for example, the kind at ordinal 1 loads
		/// BBOK.
		/// </summary>
		internal static TBitmap GetBitBtnGlyph(TBitBtnKind Kind)
		{
			if (Buttons.BitBtnGlyphs[(int)Kind] == null)
			{
				Buttons.BitBtnGlyphs[(int)Kind] = new TBitmap();
				if (Kind != TBitBtnKind.bkCustom)
				{
					Buttons.BitBtnGlyphs[(int)Kind].LoadFromResourceName(Buttons.BitBtnResNames[(int)Kind], "Elrevia.Vcl.Buttons", System.Reflection.Assembly.GetExecutingAssembly(), null);
				}
			}
			return Buttons.BitBtnGlyphs[(int)Kind];
		}
		public static void InitializeButtons()
		{
		}
	}
}
