/*
 * Dialog form for a registry write step, with Operation and Root combos, Key, Value and Data edits
 * and radio buttons choosing string or integer data. Showing it only focuses Root.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace mscrwriteregistry
{
	[TUnitName("mscrwriteregistry")]
	public partial class TscrWriteRegistry : TForm
	{
		public TLabel Label1;

		public TComboBox Operation;

		public TBitBtn BitBtn1;

		public TBitBtn BitBtn2;

		public TLabel Label2;

		public TEdit Key;

		public TLabel Label3;

		public TEdit Value;

		public TLabel Label4;

		public TComboBox Root;

		public TLabel Label5;

		public TEdit Data;

		public TRadioButton asString;

		public TRadioButton asInteger;

		public void FormShow(object Sender)
		{
			Root.SetFocus();
		}

		static TscrWriteRegistry()
		{
			// Forces the class constructor of Units.mscrwriteregistry to run before this form type
			// is first used.
			RuntimeHelpers.RunClassConstructor(typeof(Units.mscrwriteregistry).TypeHandle);
		}

		public TscrWriteRegistry(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}

		[TIdentifier("CreateNew")]
		public TscrWriteRegistry(System.ComponentModel.Component AOwner, int Dummy = 0, [In] apq marker = default(apq)) : base(AOwner, Dummy, marker)
		{
		}
	}
}
