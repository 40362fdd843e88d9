/*
 * Dialog form for copying or moving files between folders, with source and target folder and file
 * edits and radio buttons choosing copy or move. Showing it only focuses SourceFolder.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace mscrlocalfiles
{
	[TUnitName("mscrlocalfiles")]
	public partial class TscrLocalFiles : TForm
	{
		public TLabel Label1;

		public TEdit SourceFolder;

		public TLabel Label2;

		public TEdit SourceFiles;

		public TLabel Label3;

		public TEdit TargetFolder;

		public TLabel Label4;

		public TEdit TargetFiles;

		public TBitBtn BitBtn1;

		public TBitBtn BitBtn2;

		public TRadioButton CopyFiles;

		public TRadioButton MoveFiles;

		public void FormShow(object Sender)
		{
			SourceFolder.SetFocus();
		}

		static TscrLocalFiles()
		{
			// Forces the class constructor of Units.mscrlocalfiles to run before this form type is
			// first used.
			RuntimeHelpers.RunClassConstructor(typeof(Units.mscrlocalfiles).TypeHandle);
		}

		public TscrLocalFiles(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}

		[TIdentifier("CreateNew")]
		public TscrLocalFiles(System.ComponentModel.Component AOwner, int Dummy = 0, [In] apq marker = default(apq)) : base(AOwner, Dummy, marker)
		{
		}
	}
}
