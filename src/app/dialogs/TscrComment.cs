using Elrevia.Delphi;
using Elrevia.Vcl;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace mscrcomment
{
	/// <summary>
	/// Dialog of the Comment script command: the comment text.
	/// </summary>
	[TUnitName("mscrcomment")]
	public class TscrComment : TForm
	{
		public TLabel Label1;

		public TMemo Comment;

		public TBitBtn BitBtn1;

		public TBitBtn BitBtn2;

		public void FormShow(object Sender)
		{
			Comment.SetFocus();
		}

		static TscrComment()
		{
			RuntimeHelpers.RunClassConstructor(typeof(mscrcomment.Units.mscrcomment).TypeHandle);
		}

		public TscrComment(Component AOwner) : base(AOwner)
		{
		}

		/// <summary>Class record of TscrComment, as the program's CreateForm list names it.</summary>
		public class MetaClass : Elrevia.App.Dialogs.DialogClass<TscrComment> { public static new MetaClass Instance = new MetaClass(); }
	}
}
