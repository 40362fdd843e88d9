using Elrevia.Delphi;
using Elrevia.Vcl;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace mscrif
{
	/// <summary>
	/// Dialog of the If, Else If and Compiler Variable If script commands (the caller sets Caption to the kind): variable, comparison (Equals, Contains, Greater Than: the script engine reads the index), value and negation.
	/// </summary>
	[TUnitName("mscrif")]
	public class TscrIf : TForm
	{
		public TLabel Label1;

		public TEdit Variable;

		public TLabel Label2;

		public TComboBox Comparison;

		public TLabel Label3;

		public TEdit CompareWith;

		public TCheckBox notCheck;

		public TBitBtn BitBtn1;

		public TBitBtn BitBtn2;

		public void FormShow(object Sender)
		{
			Variable.SetFocus();
		}

		static TscrIf()
		{
			RuntimeHelpers.RunClassConstructor(typeof(mscrif.Units.mscrif).TypeHandle);
		}

		public TscrIf(Component AOwner) : base(AOwner)
		{
		}

		[TIdentifier("CreateNew")]
		public TscrIf(Component AOwner, [Optional] [DefaultParameterValue(0)] int Dummy, [Optional] [DefaultParameterValue(default(apq))] [In] apq d) : base(AOwner, Dummy, d)
		{
		}

		/// <summary>
		/// Class record of TscrIf, as the program's CreateForm list names it.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class MetaClass : TForm.po
		{
			public static MetaClass Instance;

			public MetaClass()
			{
				FInstanceTypeHandle = typeof(TscrIf).TypeHandle;
				FClassParent = TForm.po.bqa;
			}

			static MetaClass()
			{
				Instance = new MetaClass();
				RuntimeHelpers.RunClassConstructor(typeof(TscrIf).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307(Component AOwner)
			{
				return new TscrIf(AOwner);
			}

			public override object __n031d950c2947446590b0e203(Component AOwner, [Optional] [DefaultParameterValue(0)] int Dummy, [Optional] [DefaultParameterValue(default(apq))] [In] apq d)
			{
				return new TscrIf(AOwner, Dummy, d);
			}
		}
	}
}
