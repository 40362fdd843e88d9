using Elrevia.Delphi;
using Elrevia.Vcl;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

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

		/// <summary>Class record of TscrIf, as the program's CreateForm list names it.</summary>
		public class MetaClass : Elrevia.App.Dialogs.DialogClass<TscrIf> { public static new MetaClass Instance = new MetaClass(); }
	}
}
