using Elrevia.Delphi;
using Elrevia.Vcl;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace mscrsetvariable
{
	/// <summary>
	/// Dialog of the Set Variable script command: a variable name and the value it takes.
	/// </summary>
	[TUnitName("mscrsetvariable")]
	public class TscrSetVariable : TForm
	{
		public TLabel Label1;

		public TEdit Variable;

		public TLabel Label2;

		public TEdit Value;

		public TBitBtn BitBtn1;

		public TBitBtn BitBtn2;

		public void FormShow(object Sender)
		{
			Variable.SetFocus();
		}

		static TscrSetVariable()
		{
			RuntimeHelpers.RunClassConstructor(typeof(mscrsetvariable.Units.mscrsetvariable).TypeHandle);
		}

		public TscrSetVariable(Component AOwner) : base(AOwner)
		{
		}

		[TIdentifier("CreateNew")]
		public TscrSetVariable(Component AOwner, [Optional] [DefaultParameterValue(0)] int Dummy, [Optional] [DefaultParameterValue(default(apq))] [In] apq d) : base(AOwner, Dummy, d)
		{
		}

		/// <summary>
		/// Class record of TscrSetVariable, as the program's CreateForm list names it.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class MetaClass : TForm.po
		{
			public static MetaClass Instance;

			public MetaClass()
			{
				FInstanceTypeHandle = typeof(TscrSetVariable).TypeHandle;
				FClassParent = TForm.po.bqa;
			}

			static MetaClass()
			{
				Instance = new MetaClass();
				RuntimeHelpers.RunClassConstructor(typeof(TscrSetVariable).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307(Component AOwner)
			{
				return new TscrSetVariable(AOwner);
			}

			public override object __n031d950c2947446590b0e203(Component AOwner, [Optional] [DefaultParameterValue(0)] int Dummy, [Optional] [DefaultParameterValue(default(apq))] [In] apq d)
			{
				return new TscrSetVariable(AOwner, Dummy, d);
			}
		}
	}
}
