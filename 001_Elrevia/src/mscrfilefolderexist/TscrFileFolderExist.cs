/*
 * Dialog for a file-or-folder existence check, with a Path edit, radio buttons choosing file or
 * folder, and a Variable combo. FormShow fills Variable with the distinct names taken from the
 * shared SetVariable list, then sets its text from mui.scrForceValue.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace mscrfilefolderexist
{
	[TUnitName("mscrfilefolderexist")]
	public partial class TscrFileFolderExist : TForm
	{
		public TLabel Label1;

		public TComboBox Variable;

		public TBitBtn BitBtn1;

		public TBitBtn BitBtn2;

		public TLabel Label2;

		public TEdit Path;

		public TRadioButton CheckFile;

		public TRadioButton CheckFolder;

		public void FormShow(object Sender)
		{
			string Text = Variable.Text;
			Variable.SetFocus();
			Variable.Items.Clear();
			TStringList added = new TStringList();
			int first = 1;
			int last = global::mui.Units.mui.SetVariable.Count;
			int index = first;
			if (last >= index)
			{
				// Raising last lets index run from 1 through Count inclusive; with Count 0 nothing
				// is added.
				last++;
				do
				{
					// Only index 2, 5, 8 and so on pass, so get_Strings reads positions 1, 4, 7
					// and so on.
					if (index % 3 == 2)
					{
						string name = global::mui.Units.mui.SetVariable.get_Strings(index - 1);
						string lowerName = (name == null) ? "" : name.ToLower();
						// Names are compared lowercased, so Path and PATH give one item, shown
						// with the casing met first.
						if (added.IndexOf(lowerName) == -1)
						{
							Variable.Items.Add(global::mui.Units.mui.SetVariable.get_Strings(index - 1));
							string newName = global::mui.Units.mui.SetVariable.get_Strings(index - 1);
							lowerName = ((newName == null) ? "" : newName.ToLower());
							added.Add(lowerName);
						}
					}
					index++;
				}
				while (index != last);
			}
			added.Free();
			Text = global::mui.Units.mui.scrForceValue;
			// The combo text always ends as scrForceValue rather than its earlier text.
			Variable.Text = Text;
		}

		static TscrFileFolderExist()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Units.mscrfilefolderexist).TypeHandle);
		}

		public TscrFileFolderExist(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}

		[TIdentifier("CreateNew")]
		public TscrFileFolderExist(System.ComponentModel.Component AOwner, int Dummy = 0, [In] apq marker = default(apq)) : base(AOwner, Dummy, marker)
		{
		}
	}
}
