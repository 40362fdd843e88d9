/*
 * Defines a form that chooses a dialog to display, a variable, a modal flag and an optional
 * condition made of a variable and a true/false value. When shown, it fills the variable list from
 * every second item of each three-item group in SetVariable, listing case variants once, and
 * copies that list into the condition box. The three texts come from shared values: scrForceValueX
 * for the variable, scrForceValueY for the condition and scrForceValue for the dialog. The dialog
 * list is built from the .dfm files in PROJDIR, skipping entries that contain .miaf.
 * IfVariableChange then sets whether the true/false controls are enabled.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using mscrdisplaydialog.Units;
using mui.Units;
using mUtils.Units;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace mscrdisplaydialog
{
	[TUnitName("mscrdisplaydialog")]
	public class TscrDisplayDialog : TForm
	{
		public TLabel Label1;

		public TComboBox Dialog;

		public TLabel Label5;

		public TComboBox Variable;

		public TBitBtn BitBtn1;

		public TBitBtn BitBtn2;

		public TCheckBox Modal;

		public TLabel Label2;

		public TComboBox IfVariable;

		public TLabel vIs;

		public TRadioButton vTrue;

		public TRadioButton vFalse;

		public void FormShow(object Sender)
		{
			int num4;
			TStringList tStringList2;
			int num, length;
			string text = Variable.Text;
			string text2 = IfVariable.Text;
			Dialog.SetFocus();
			Variable.Items.Clear();
			// Tracks lowercased names already added, so only the first spelling of each name
			// appears.
			tStringList2 = new TStringList();
			int arg_117_0 = 1;
			num = mui.Units.mui.SetVariable.Count;
			num4 = arg_117_0;
			if (num >= num4)
			{
				// The bound is raised by one so that position Count is processed before num4 ==
				// num ends the loop. When Count is 0, the loop is skipped.
				num++;
				while (true)
				{
					// 1-based positions 2, 5, 8 and so on select 0-based indexes 1, 4, 7 and so
					// on. For example, Count 6 reads SetVariable[1] and SetVariable[4].
					if (num4 % 3 == 2)
					{
						string text3 = mui.Units.mui.SetVariable[num4 - 1];
						string s;
						if (Elrevia.Delphi.Units.System.WStrCmp(text3, null) != 0)
						{
							s = text3.ToLower();
						}
						else
						{
							s = "";
						}
						if (tStringList2.IndexOf(s) == -1)
						{
							Variable.Items.Add(mui.Units.mui.SetVariable[num4 - 1]);
							string text4 = mui.Units.mui.SetVariable[num4 - 1];
							string s2;
							if (Elrevia.Delphi.Units.System.WStrCmp(text4, null) != 0)
							{
								s2 = text4.ToLower();
							}
							else
							{
								s2 = "";
							}
							tStringList2.Add(s2);
						}
					}
					num4++;
					if (num4 == num)
					{
						break;
					}
				}
			}
			tStringList2.Free();
			// Copies the de-duplicated variable names into the condition box, so both lists offer
			// the same choices.
			IfVariable.Items.CommaText = Variable.Items.CommaText;
			text = mui.Units.mui.scrForceValueX;
			text2 = mui.Units.mui.scrForceValueY;
			Variable.Text = text;
			IfVariable.Text = text2;
			Dialog.Items.Clear();
			// This method frees the returned list after use.
			tStringList2 = mUtils.Units.mUtils.FindAllFilesEx(mUtils.Units.mUtils.PROJDIR + "*.dfm", false, false);
			int arg_27E_0 = 1;
			length = tStringList2.Count;
			num4 = arg_27E_0;
			unchecked
			{
				if (length >= num4)
				{
					checked
					{
						length++;
						do
						{
							// Pos returns 0 when .miaf is not found, so only those entries are
							// listed, each reduced by ExtractFileNameOnly.
							if (Elrevia.Delphi.Units.System.Pos(".miaf", tStringList2[num4 - 1]) == 0)
							{
								Dialog.Items.Add(mUtils.Units.mUtils.ExtractFileNameOnly(tStringList2[num4 - 1]));
							}
							num4++;
						}
						while (num4 != length);
					}
				}
			}
			tStringList2.Free();
			text = mui.Units.mui.scrForceValue;
			// Unlike the variable boxes, the dialog text is replaced by scrForceValue rather than
			// the text typed before the refill.
			Dialog.Text = text;
			// Runs the change handler once, so the condition controls match the initial IfVariable
			// text.
			IfVariableChange(this);
		}

		/// <summary>
		/// Enables vIs, vTrue and vFalse only while IfVariable holds non-empty text. An empty
		/// condition leaves the true/false choice greyed out.
		/// </summary>
		public void IfVariableChange(object Sender)
		{
			bool flag = Elrevia.Delphi.Units.System.WStrCmp(IfVariable.Text, "") != 0;
			vTrue.Enabled = flag;
			bool flag2 = Elrevia.Delphi.Units.System.WStrCmp(IfVariable.Text, "") != 0;
			vFalse.Enabled = flag2;
			bool flag3 = Elrevia.Delphi.Units.System.WStrCmp(IfVariable.Text, "") != 0;
			vIs.Enabled = flag3;
		}

		static TscrDisplayDialog()
		{
			RuntimeHelpers.RunClassConstructor(typeof(mscrdisplaydialog.Units.mscrdisplaydialog).TypeHandle);
		}

		public TscrDisplayDialog(Component AOwner) : base(AOwner)
		{
		}

		[TIdentifier("CreateNew")]
		public TscrDisplayDialog(Component AOwner, [Optional] [DefaultParameterValue(0)] int Dummy, [Optional] [DefaultParameterValue(default(apq))] [In] apq d) : base(AOwner, Dummy, d)
		{
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class MetaClass : TForm.po
		{
			public static MetaClass Instance;

			public MetaClass()
			{
				FInstanceTypeHandle = typeof(TscrDisplayDialog).TypeHandle;
				FClassParent = TForm.po.bqa;
			}

			static MetaClass()
			{
				MetaClass.Instance = new MetaClass();
				RuntimeHelpers.RunClassConstructor(typeof(TscrDisplayDialog).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307(Component AOwner)
			{
				object result = new TscrDisplayDialog(AOwner);
				return result;
			}

			public override object __n031d950c2947446590b0e203(Component AOwner, [Optional] [DefaultParameterValue(0)] int Dummy, [Optional] [DefaultParameterValue(default(apq))] [In] apq d)
			{
				object result = new TscrDisplayDialog(AOwner, Dummy, d);
				return result;
			}
		}
	}
}
