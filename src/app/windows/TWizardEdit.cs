using Elrevia.Delphi;
using Elrevia.Vcl;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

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

		[TIdentifier("CreateNew")]
		public TWizardEdit(Component AOwner, [Optional] [DefaultParameterValue(0)] int Dummy, [Optional] [DefaultParameterValue(default(apq))] [In] apq d) : base(AOwner, Dummy, d)
		{
		}

		/// <summary>
		/// Class record of TWizardEdit, as the program's CreateForm list names it.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class MetaClass : TForm.po
		{
			public static MetaClass Instance;

			public MetaClass()
			{
				FInstanceTypeHandle = typeof(TWizardEdit).TypeHandle;
				FClassParent = TForm.po.bqa;
			}

			static MetaClass()
			{
				Instance = new MetaClass();
				RuntimeHelpers.RunClassConstructor(typeof(TWizardEdit).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307(Component AOwner)
			{
				return new TWizardEdit(AOwner);
			}

			public override object __n031d950c2947446590b0e203(Component AOwner, [Optional] [DefaultParameterValue(0)] int Dummy, [Optional] [DefaultParameterValue(default(apq))] [In] apq d)
			{
				return new TWizardEdit(AOwner, Dummy, d);
			}
		}
	}
}
