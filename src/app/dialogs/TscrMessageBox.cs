using Elrevia.Delphi;
using Elrevia.Vcl;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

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

		/// <summary>Class record of TscrMessageBox, as the program's CreateForm list names it.</summary>
		public class MetaClass : Elrevia.App.Dialogs.DialogClass<TscrMessageBox> { public static new MetaClass Instance = new MetaClass(); }
	}
}
