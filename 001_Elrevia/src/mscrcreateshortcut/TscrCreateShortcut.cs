/*
 * Dialog form for a shortcut step, with edits for target, source, parameters, start folder,
 * description and icon, plus combos for window size and location. FormShow refills Location from
 * the shared GetFolderLocation list and then sets its text from mui.scrForceValue. Button1Click
 * copies a browsed file name into IconPath.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace mscrcreateshortcut
{
	[TUnitName("mscrcreateshortcut")]
	public partial class TscrCreateShortcut : TForm
	{
		public TBitBtn BitBtn1;

		public TBitBtn BitBtn2;

		public TLabel Label1;

		public TEdit Target;

		public TLabel Label2;

		public TEdit Source;

		public TLabel Label3;

		public TEdit Params;

		public TLabel Label4;

		public TEdit Startup;

		public TLabel Label5;

		public TEdit Description;

		public TLabel Label6;

		public TEdit IconPath;

		public TLabel Label7;

		public TEdit IconIndex;

		public TLabel Label8;

		public TComboBox WindowSize;

		public TLabel Label9;

		public TButton Button1;

		public TOpenDialog OpenDialog;

		public TComboBox Location;

		public void FormShow(object Sender)
		{
			string Text = Location.Text;
			Location.Items.Clear();
			Location.Items.Add("$TARGETDIR$");
			// Seeded with $TARGETDIR$ so the entry already added above is never listed a second
			// time.
			TStringList added = new TStringList();
			added.Add("$TARGETDIR$");
			int first = 1;
			int last = global::mui.Units.mui.GetFolderLocation.Count;
			int index = first;
			if (last >= index)
			{
				// Raising last lets index run from 1 through Count inclusive; with Count 0 the
				// body never runs.
				last++;
				do
				{
					// Only index 1, 5, 9 and so on pass, and since index - 1 + 1 is index,
					// get_Strings receives those same numbers.
					if ((index - 1) % 4 == 0)
					{
						string folder = global::mui.Units.mui.GetFolderLocation.get_Strings(index - 1 + 1);
						string upperFolder = (folder == null) ? "" : folder.ToUpper();
						// Duplicates are found case-insensitively, but the item added keeps the
						// folder's own casing.
						if (added.IndexOf("$" + upperFolder + "$") == -1)
						{
							Location.Items.Add("$" + global::mui.Units.mui.GetFolderLocation.get_Strings(index - 1 + 1) + "$");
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
			// The combo text always ends as scrForceValue, whatever it showed before the items
			// were rebuilt.
			Text = global::mui.Units.mui.scrForceValue;
			Location.Text = Text;
			Target.SetFocus();
		}

		public void Button1Click(object Sender)
		{
			// A cancelled dialog leaves IconPath unchanged.
			if (OpenDialog.Execute())
			{
				IconPath.Text = OpenDialog.FileName;
			}
		}

		static TscrCreateShortcut()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Units.mscrcreateshortcut).TypeHandle);
		}

		public TscrCreateShortcut(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}

		[TIdentifier("CreateNew")]
		public TscrCreateShortcut(System.ComponentModel.Component AOwner, int Dummy = 0, [In] apq marker = default(apq)) : base(AOwner, Dummy, marker)
		{
		}
	}
}
