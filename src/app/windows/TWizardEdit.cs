using Elrevia.Delphi;
using Elrevia.Vcl;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace mwizardedit
{
	/// <summary>
	/// Registry value dialog of the wizard: value name, value data and whether the value is a
	/// DWORD. The callers fill the three controls, show it modally and read them back on mrOk.
	/// </summary>
	[TUnitName("mwizardedit")]
	public class TWizardEdit : TForm
	{
		public TLabel Label1;

		public TLabel Label2;

		public TEdit ValueName;

		public TEdit ValueData;

		public TCheckBox ValueWord;

		public TBitBtn BitBtn1;

		public TBitBtn BitBtn2;

		public void FormShow(object Sender)
		{
			ValueName.SetFocus();
		}

		static TWizardEdit()
		{
			RuntimeHelpers.RunClassConstructor(typeof(mwizardedit.Units.mwizardedit).TypeHandle);
		}

		public TWizardEdit(Component AOwner) : base(AOwner)
		{
		}

		/// <summary>Class record of TWizardEdit, as the program's CreateForm list names it.</summary>
		public class MetaClass : Elrevia.App.Dialogs.DialogClass<TWizardEdit> { public static new MetaClass Instance = new MetaClass(); }
	}
}
