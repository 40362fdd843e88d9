using Elrevia.Delphi;
using Elrevia.Vcl;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace mwizardbrowse
{
	/// <summary>
	/// Picks the target of a new wizard shortcut among the files and folders added to the wizard
	/// (the third line of each slFiles record). OK stores the choice in BrowseSelectedFile.
	/// </summary>
	[TUnitName("mwizardbrowse")]
	public class TWizardBrowse : TForm
	{
		public TLabel Label1;

		public TListBox Files;

		public TBitBtn BitBtn1;

		public TBitBtn BitBtn2;

		public void FormShow(object Sender)
		{
			TStringList All = mwizard.Units.mwizard.slFiles;
			Files.Items.Clear();
			// slFiles holds 3-line records (feature, folder, file); one file may be in several
			// features, and shortcut targets are compared without case, so it is listed once.
			for (int I = 2; I < All.Count; I += 3)
			{
				bool Listed = false;
				for (int J = 0; J < Files.Items.Count && !Listed; J++)
					Listed = string.Compare(Files.Items.get_Strings(J), All.get_Strings(I), StringComparison.OrdinalIgnoreCase) == 0;
				if (!Listed)
					Files.Items.Add(All.get_Strings(I));
			}
			if (Files.Items.Count > 0)
				Files.ItemIndex = 0;
		}

		public void BitBtn1Click(object Sender)
		{
			if (Files.ItemIndex == -1)
				return;
			mwizardbrowse.Units.mwizardbrowse.BrowseSelectedFile = Files.Items.get_Strings(Files.ItemIndex);
			ModalResult = TModalResult.mrOk;
		}

		static TWizardBrowse()
		{
			RuntimeHelpers.RunClassConstructor(typeof(mwizardbrowse.Units.mwizardbrowse).TypeHandle);
		}

		public TWizardBrowse(Component AOwner) : base(AOwner)
		{
		}

		/// <summary>Class record of TWizardBrowse, as the program's CreateForm list names it.</summary>
		public class MetaClass : Elrevia.App.Dialogs.DialogClass<TWizardBrowse> { public static new MetaClass Instance = new MetaClass(); }
	}
}
