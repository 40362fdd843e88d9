/*
 * Dialog form for an INI-file step, with edits for file path, file name, section, key and value
 * and an Action combo. Showing it puts focus on FilePath, and nothing here reads or writes the
 * fields.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace mscreditinifile
{
	[TUnitName("mscreditinifile")]
	public partial class TscrEditIniFile : TForm
	{
		public TLabel Label1;

		public TEdit FilePath;

		public TLabel Label2;

		public TComboBox Action;

		public TLabel Label3;

		public TEdit Section;

		public TBitBtn BitBtn1;

		public TBitBtn BitBtn2;

		public TLabel Label4;

		public TEdit Key;

		public TLabel Label5;

		public TEdit Value;

		public TLabel Label6;

		public TEdit FileName;

		public void FormShow(object Sender)
		{
			FilePath.SetFocus();
		}

		static TscrEditIniFile()
		{
			// Forces the class constructor of Units.mscreditinifile to run before this form type
			// is first used.
			RuntimeHelpers.RunClassConstructor(typeof(Units.mscreditinifile).TypeHandle);
		}

		public TscrEditIniFile(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}

		[TIdentifier("CreateNew")]
		public TscrEditIniFile(System.ComponentModel.Component AOwner, int Dummy = 0, [In] apq marker = default(apq)) : base(AOwner, Dummy, marker)
		{
		}
	}
}
