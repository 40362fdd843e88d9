/*
 * Dialog for a run-program step, with a program edit, command line, wait and hide-window
 * checkboxes and a Variable combo. FormShow focuses RunProgram, fills Variable with the distinct
 * names in the shared SetVariable list, then sets its text from mui.scrForceValue.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace mscrrunprogram
{
	[TUnitName("mscrrunprogram")]
	public partial class TscrRunProgram : TForm
	{
		public TLabel Label1;

		public TEdit RunProgram;

		public TCheckBox WaitFor;

		public TBitBtn BitBtn1;

		public TBitBtn BitBtn2;

		public TLabel Label2;

		public TEdit CommandLine;

		public TLabel Label3;

		public TComboBox Variable;

		public TCheckBox HideWindow;

		public void FormShow(object Sender)
		{
			string Text = Variable.Text;
			RunProgram.SetFocus();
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
						// Lowercased comparison means Temp and TEMP give a single item, with the
						// casing met first.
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

		static TscrRunProgram()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Units.mscrrunprogram).TypeHandle);
		}

		public TscrRunProgram(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}

		[TIdentifier("CreateNew")]
		public TscrRunProgram(System.ComponentModel.Component AOwner, int Dummy = 0, [In] apq marker = default(apq)) : base(AOwner, Dummy, marker)
		{
		}
	}
}
