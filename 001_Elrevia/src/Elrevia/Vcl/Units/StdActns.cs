/*
 * Provides two helpers: DoTile sends a tiling message to an MDI parent's client window, with the
 * parameter taken from a two-entry table, and SearchEdit finds text in an edit control and selects
 * the match. The static constructor fills that table and runs the listed units' class constructors
 * first.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl.Units
{
	public class StdActns
	{
		/// <summary>
		/// Indexed by the integer value of a TTileMode, so only modes 0 and 1 have an entry and any
		/// other value throws in DoTile.
		/// </summary>
		internal static readonly ushort[] TileParams;
		
		static StdActns()
		{
			ushort[] values = new ushort[2];
			values[0] = 1;
			values[1] = 0;
			TileParams = values;
			// Forces each listed type's static constructor to run now, in this order, before cxc
			// is called; one that already ran is not run again.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ShlObj).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ActnList).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StdCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Forms).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Dialogs).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ImgList).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ActiveX).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ShellAPI).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StrUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Consts).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Types).TypeHandle);
			cxc();
		}

		internal static void DoTile(TForm Form, TTileMode TileMode)
		{
			// Sends nothing unless the form is an MDI parent whose client window exists, meaning a
			// non-zero ClientHandle.
			if (Form.FormStyle == TFormStyle.fsMDIForm && Form.ClientHandle != 0)
			{
				Windows.SendMessage(Form.ClientHandle, 550u, TileParams[(int)TileMode], 0);
			}
		}

		internal static bool SearchEdit(TCustomEdit EditControl, [System.Runtime.InteropServices.In] string SearchString, TFindOptions Options, [System.Runtime.InteropServices.DefaultParameterValue(false)] bool FindFirst)
		{
			bool result = false;
			// A null or empty search string, or an empty edit, returns false and leaves the
			// selection unchanged.
			if ((SearchString != null ? SearchString.Length : 0) != 0 && ((TWinControl)EditControl).GetTextLen() != 0)
			{
				TStringSearchOptions searchOptions = default(TStringSearchOptions);
				// Each find option is mapped to its matching search flag; other find options are
				// ignored.
				if ((Options & TFindOptions.frDown) != 0)
				{
					searchOptions |= TStringSearchOptions.soDown;
				}
				if ((Options & TFindOptions.frMatchCase) != 0)
				{
					searchOptions |= TStringSearchOptions.soMatchCase;
				}
				if ((Options & TFindOptions.frWholeWord) != 0)
				{
					searchOptions |= TStringSearchOptions.soWholeWord;
				}
				int position;
				// FindFirst starts the search at position 1 instead of the current SelStart.
				if (FindFirst)
				{
					position = StrUtils.SearchBuf(EditControl.Text, 1, EditControl.SelLength, SearchString, searchOptions);
				}
				else
				{
					position = StrUtils.SearchBuf(EditControl.Text, EditControl.SelStart, EditControl.SelLength, SearchString, searchOptions);
				}
				// The code treats -1 as no match and any other result as one past the zero-based
				// SelStart, so a result of 5 selects from SelStart 4 for the search string's
				// length.
				if (position != -1)
				{
					EditControl.SelStart = position - 1;
					EditControl.SelLength = SearchString != null ? SearchString.Length : 0;
					result = true;
				}
			}
			return result;
		}
		
		public static void cxc()
		{
		}
	}
}
