using Elrevia.Delphi;
using Elrevia.Vcl;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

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

		[TIdentifier("CreateNew")]
		public TscrComment(Component AOwner, [Optional] [DefaultParameterValue(0)] int Dummy, [Optional] [DefaultParameterValue(default(apq))] [In] apq d) : base(AOwner, Dummy, d)
		{
		}

		/// <summary>
		/// Class record of TscrComment, as the program's CreateForm list names it.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class MetaClass : TForm.po
		{
			public static MetaClass Instance;

			public MetaClass()
			{
				FInstanceTypeHandle = typeof(TscrComment).TypeHandle;
				FClassParent = TForm.po.bqa;
			}

			static MetaClass()
			{
				Instance = new MetaClass();
				RuntimeHelpers.RunClassConstructor(typeof(TscrComment).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307(Component AOwner)
			{
				return new TscrComment(AOwner);
			}

			public override object __n031d950c2947446590b0e203(Component AOwner, [Optional] [DefaultParameterValue(0)] int Dummy, [Optional] [DefaultParameterValue(default(apq))] [In] apq d)
			{
				return new TscrComment(AOwner, Dummy, d);
			}
		}
	}
}
