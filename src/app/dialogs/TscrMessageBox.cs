using Elrevia.Delphi;
using Elrevia.Vcl;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace mscrmessagebox
{
	/// <summary>
	/// Dialog of the MessageBox script command: title, message, icon and buttons (indexes the script engine maps to MB_* styles) and the variable that gets the answer.
	/// </summary>
	[TUnitName("mscrmessagebox")]
	public class TscrMessageBox : TForm
	{
		public TLabel Label1;

		public TEdit Title;

		public TLabel Label2;

		public TMemo Message;

		public TLabel Label3;

		public TComboBox Icon;

		public TLabel Label4;

		public TComboBox Buttons;

		public TLabel Label5;

		public TEdit Variable;

		public TBitBtn BitBtn1;

		public TBitBtn BitBtn2;

		public void FormShow(object Sender)
		{
			// The caller leaves the icon to show in the unit variable IconItemIndex.
			Icon.ItemIndex = mscrmessagebox.Units.mscrmessagebox.IconItemIndex;
			Title.SetFocus();
		}

		static TscrMessageBox()
		{
			RuntimeHelpers.RunClassConstructor(typeof(mscrmessagebox.Units.mscrmessagebox).TypeHandle);
		}

		public TscrMessageBox(Component AOwner) : base(AOwner)
		{
		}

		[TIdentifier("CreateNew")]
		public TscrMessageBox(Component AOwner, [Optional] [DefaultParameterValue(0)] int Dummy, [Optional] [DefaultParameterValue(default(apq))] [In] apq d) : base(AOwner, Dummy, d)
		{
		}

		/// <summary>
		/// Class record of TscrMessageBox, as the program's CreateForm list names it.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class MetaClass : TForm.po
		{
			public static MetaClass Instance;

			public MetaClass()
			{
				FInstanceTypeHandle = typeof(TscrMessageBox).TypeHandle;
				FClassParent = TForm.po.bqa;
			}

			static MetaClass()
			{
				Instance = new MetaClass();
				RuntimeHelpers.RunClassConstructor(typeof(TscrMessageBox).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307(Component AOwner)
			{
				return new TscrMessageBox(AOwner);
			}

			public override object __n031d950c2947446590b0e203(Component AOwner, [Optional] [DefaultParameterValue(0)] int Dummy, [Optional] [DefaultParameterValue(default(apq))] [In] apq d)
			{
				return new TscrMessageBox(AOwner, Dummy, d);
			}
		}
	}
}
