/*
 * Dialog for an install-files step, with a source file and browse button, checkboxes for
 * recursion, attributes and options, and a Target combo. FormShow fills Target with $TARGETDIR$
 * and dollar-wrapped names from GetFolderLocation, then sets its text from mui.scrForceValue.
 * Button1Click puts a browsed file name into Source.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace mscrinstallfiles
{
	[TUnitName("mscrinstallfiles")]
	public partial class TscrInstallFiles : TForm
	{
		public TLabel Label1;

		public TEdit Source;

		public TButton Button1;

		public TLabel Label2;

		public TCheckBox Recursive;

		public TGroupBox GroupBox1;

		public TCheckBox ReadOnly;

		public TCheckBox Hidden;

		public TCheckBox System;

		public TGroupBox GroupBox2;

		public TCheckBox Vital;

		public TCheckBox Checksum;

		public TCheckBox SelfReg;

		public TBitBtn BitBtn1;

		public TBitBtn BitBtn2;

		public TOpenDialog OpenDialog;

		public TGroupBox GroupBox3;

		public TCheckBox Shared;

		public TCheckBox Permanent;

		public TCheckBox Overwrite;

		public TComboBox Target;

		public void FormShow(object Sender)
		{
			string Text = Target.Text;
			Target.Items.Clear();
			Target.Items.Add("$TARGETDIR$");
			TStringList added = new TStringList();
			// Seeded with $TARGETDIR$ so the entry added just above cannot reappear from the list.
			added.Add("$TARGETDIR$");
			int first = 1;
			int last = global::mui.Units.mui.GetFolderLocation.Count;
			int index = first;
			if (last >= index)
			{
				// Raising last makes index run from 1 through Count; with Count 0 the body is
				// skipped.
				last++;
				do
				{
					// Passes for index 1, 5, 9 and so on, each handed unchanged to get_Strings.
					if ((index - 1) % 4 == 0)
					{
						string folder = global::mui.Units.mui.GetFolderLocation.get_Strings(index - 1 + 1);
						string upperFolder = (folder == null) ? "" : folder.ToUpper();
						// The check is case-insensitive through the uppercased key, while the
						// added item keeps its original casing.
						if (added.IndexOf("$" + upperFolder + "$") == -1)
						{
							Target.Items.Add("$" + global::mui.Units.mui.GetFolderLocation.get_Strings(index - 1 + 1) + "$");
							string newFolder = global::mui.Units.mui.GetFolderLocation.get_Strings(index - 1 + 1);
							upperFolder = ((newFolder == null) ? "" : newFolder.ToUpper());
							added.Add("$" + upperFolder + "$");
						}
					}
					index++;
				}
				while (index != last);
			}
			added.Free();
			Text = global::mui.Units.mui.scrForceValue;
			// The combo text always ends as scrForceValue, replacing its earlier text.
			Target.Text = Text;
			Source.SetFocus();
		}

		public void Button1Click(object Sender)
		{
			// Source changes only when the dialog returns true.
			if (OpenDialog.Execute())
			{
				Source.Text = OpenDialog.FileName;
			}
		}

		static TscrInstallFiles()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Units.mscrinstallfiles).TypeHandle);
		}

		public TscrInstallFiles(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}

		[TIdentifier("CreateNew")]
		public TscrInstallFiles(System.ComponentModel.Component AOwner, int Dummy = 0, [In] apq marker = default(apq)) : base(AOwner, Dummy, marker)
		{
		}
	}
}
