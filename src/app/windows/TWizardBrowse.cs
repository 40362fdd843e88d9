using Elrevia.Delphi;
using Elrevia.Vcl;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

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

		[TIdentifier("CreateNew")]
		public TWizardBrowse(Component AOwner, [Optional] [DefaultParameterValue(0)] int Dummy, [Optional] [DefaultParameterValue(default(apq))] [In] apq d) : base(AOwner, Dummy, d)
		{
		}

		/// <summary>
		/// Class record of TWizardBrowse, as the program's CreateForm list names it.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class MetaClass : TForm.po
		{
			public static MetaClass Instance;

			public MetaClass()
			{
				FInstanceTypeHandle = typeof(TWizardBrowse).TypeHandle;
				FClassParent = TForm.po.bqa;
			}

			static MetaClass()
			{
				Instance = new MetaClass();
				RuntimeHelpers.RunClassConstructor(typeof(TWizardBrowse).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307(Component AOwner)
			{
				return new TWizardBrowse(AOwner);
			}

			public override object __n031d950c2947446590b0e203(Component AOwner, [Optional] [DefaultParameterValue(0)] int Dummy, [Optional] [DefaultParameterValue(default(apq))] [In] apq d)
			{
				return new TWizardBrowse(AOwner, Dummy, d);
			}
		}
	}
}
