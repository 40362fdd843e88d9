/*
 * Dialog form for a delete-files step, holding Folder and Files edits and checkboxes for
 * installing and uninstalling. Its only behaviour is putting focus on Folder when shown.
 */
using Elrevia.Delphi;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl;

namespace mscrdeletefiles
{
	[TUnitName("mscrdeletefiles")]
	public partial class TscrDeleteFiles : TForm
	{
		public TLabel Label1;

		public TEdit Folder;

		public TCheckBox Installing;

		public TCheckBox Uninstalling;

		public TBitBtn BitBtn1;

		public TBitBtn BitBtn2;

		public TLabel Label2;

		public TEdit Files;

		public void FormShow(object Sender)
		{
			Folder.SetFocus();
		}

		static TscrDeleteFiles()
		{
			// Forces the class constructor of Units.mscrdeletefiles to run before this form type
			// is first used.
			RuntimeHelpers.RunClassConstructor(typeof(Units.mscrdeletefiles).TypeHandle);
		}

		public TscrDeleteFiles(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}

		[TIdentifier("CreateNew")]
		public TscrDeleteFiles(System.ComponentModel.Component AOwner, int Dummy = 0, [In] apq marker = default(apq)) : base(AOwner, Dummy, marker)
		{
		}
	}
}
