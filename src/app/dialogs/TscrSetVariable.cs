using Elrevia.Delphi;
using Elrevia.Vcl;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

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

		/// <summary>Class record of TscrSetVariable, as the program's CreateForm list names it.</summary>
		public class MetaClass : Elrevia.App.Dialogs.DialogClass<TscrSetVariable> { public static new MetaClass Instance = new MetaClass(); }
	}
}
