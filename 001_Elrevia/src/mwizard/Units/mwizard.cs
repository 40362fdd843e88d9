/*
 * Holds the wizard's shared static state and two helpers that fill VCL controls: one copies tree
 * nodes into an extended combo box, the other adds a list-view row with a shell icon index. The
 * three string lists live for the program's lifetime, and the static constructor registers
 * Finalization to free them.
 */
using System;
using Elrevia;
using Elrevia.Vcl;
using Elrevia.Delphi;

namespace mwizard.Units
{
	public class mwizard
	{
		public static TWizard Wizard = null;
		public static bool SafeToClose = false;
		public static bool AlreadyIn = false;
		public static string EditCache = "";
		public static TStringList slFiles = new TStringList();
		public static TStringList slShortcuts = new TStringList();
		public static TStringList slReg = new TStringList();

		static mwizard()
		{
			Elrevia.Delphi.Units.System.AddFinalization(new Elrevia.Delphi._FinalizeHandler(Finalization));
		}

		/// <summary>
		/// Clears Combo and adds one entry per tree node, in tree order, so an empty tree leaves it
		/// empty; i runs from 1 to Count, so i - 1 is the zero-based node index.
		/// </summary>
		public static void MigrateFeatures(TTreeView Tree, TComboBoxEx Combo)
		{
			Combo.Clear();
			int i = 1;
			int S = Tree.Items.Count;
			int S0 = i;
			if (S >= S0) do
				{
					TComboExItem NextItem = Combo.ItemsEx.Add();
					// The first node is shown as "Feature Independent" indented Level*3, while
					// every other node keeps its own text indented one level less, so a level-2
					// node gets indent 3.
					if ((i - 1) == 0)
					{
						NextItem.Caption = "Feature Independent";
						NextItem.Indent = Tree.Items[i - 1].Level * 3;
					}
					else
					{
						NextItem.Caption = Tree.Items[i - 1].Text;
						NextItem.Indent = (Tree.Items[i - 1].Level - 1) * 3;
					}
					NextItem.ImageIndex = Tree.Items[i - 1].ImageIndex;
					NextItem.SelectedImageIndex = Tree.Items[i - 1].ImageIndex;
					i = i + 1;
				} while ( !(i == (S + 1)));
		} /* MigrateFeatures */

		public static unsafe TListItem AddListItem(string FileName, TListView List)
		{
			TListItem Result = default(TListItem);
			_SHFILEINFO FileInfo = default(_SHFILEINFO);
			int Flags = 0;
			Result = List.Items.Add();
			// Pos is 1-based and gives 0 when the text is absent, so any name containing "*.*"
			// takes 16, the directory attribute, and others take 128, the normal-file attribute.
			if (Elrevia.Delphi.Units.System.Pos("*.*", FileName) != 0)
				Flags = 16;
			else
				Flags = 128;
			Result.Caption = FileName;
			// This runs after the caption is set, so the row keeps the original text while the
			// shell is given only a plain name with the directory attribute.
			if (Flags == 16)
				FileName = "Bogus";
			// SHGFI_SYSICONINDEX | SHGFI_USEFILEATTRIBUTES request only the icon index,
			// taken from the attributes rather than from the disk, so the path need not exist.
			Elrevia.Vcl.Units.ShellAPI.SHGetFileInfo(FileName, (uint)Flags, out FileInfo, (uint)sizeof(_SHFILEINFO), Elrevia.Vcl.Units.ShellAPI.SHGFI_SYSICONINDEX | Elrevia.Vcl.Units.ShellAPI.SHGFI_USEFILEATTRIBUTES);
			Result.ImageIndex = FileInfo.iIcon;
			return Result;
		} /* AddListItem */

		public static void Finalization()
		{
			try
			{
				slFiles.Free();
				slShortcuts.Free();
				slReg.Free();
			}
			finally
			{
			}
		} /* Finalization */
	} /* mwizard */
} /* mwizard.Units */
