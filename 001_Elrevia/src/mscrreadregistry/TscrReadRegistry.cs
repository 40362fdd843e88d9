/*
 * Dialog for a registry read step, with a Root combo, Key and Value edits and a Variable combo.
 * FormShow fills Variable with the distinct names found in the shared SetVariable list, then sets
 * its text from mui.scrForceValue.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace mscrreadregistry
{
	[TUnitName("mscrreadregistry")]
	public partial class TscrReadRegistry : TForm
	{
		public TLabel Label1;

		public TComboBox Variable;

		public TBitBtn BitBtn1;

		public TBitBtn BitBtn2;

		public TLabel Label2;

		public TEdit Key;

		public TLabel Label3;

		public TEdit Value;

		public TLabel Label4;

		public TComboBox Root;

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
				// Raising last lets index run from 1 through Count inclusive; with Count 0 the
				// list stays empty.
				last++;
				do
				{
					// Only index 2, 5, 8 and so on pass, so get_Strings reads positions 1, 4, 7
					// and so on.
					if (index % 3 == 2)
					{
						string name = global::mui.Units.mui.SetVariable.get_Strings(index - 1);
						string lowerName = (name == null) ? "" : name.ToLower();
						// Comparing lowercased names keeps one item per name regardless of case,
						// shown as first met.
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

		static TscrReadRegistry()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Units.mscrreadregistry).TypeHandle);
		}

		public TscrReadRegistry(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}

		[TIdentifier("CreateNew")]
		public TscrReadRegistry(System.ComponentModel.Component AOwner, int Dummy = 0, [In] apq marker = default(apq)) : base(AOwner, Dummy, marker)
		{
		}
	}
}
