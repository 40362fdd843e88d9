/*
 * Defines a form with a variable combo box, a dialog combo box and install/uninstall radio
 * buttons, and fills both lists when the form is shown. The variable list takes the second item of
 * each three-item group in the shared SetVariable list, with names that differ only in case listed
 * once, and its text is then set from scrForceValue. The dialog list is built from the .dfm files
 * found in PROJDIR, skipping entries that contain .miaf, and it keeps the text the box held before
 * the refill. A nested MetaClass holds one shared instance that builds this form through either
 * constructor.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using mapplychanges.Units;
using mui.Units;
using mUtils.Units;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace mapplychanges
{
	[TUnitName("mapplychanges")]
	public class TscrApplyChanges : TForm
	{
		public TLabel Label1;

		public TComboBox Dialog;

		public TBitBtn BitBtn1;

		public TBitBtn BitBtn2;

		public TLabel Label5;

		public TComboBox Variable;

		public TRadioButton Install;

		public TLabel Label2;

		public TRadioButton Uninstall;

		public void FormShow(object Sender)
		{
			int num4;
			TStringList tStringList2;
			int num, length;
			string text = Variable.Text;
			Variable.SetFocus();
			Variable.Items.Clear();
			// Holds the lowercased names already listed, so a name that differs only in case from
			// an earlier one is skipped and the first spelling seen is the one shown.
			tStringList2 = new TStringList();
			int arg_5E_0 = 1;
			num = mui.Units.mui.SetVariable.Count;
			num4 = arg_5E_0;
			if (num >= num4)
			{
				// Raising the bound by one lets the exit test num4 == num stop only after position
				// Count has been handled. When Count is 0, the outer check skips the loop
				// entirely.
				num++;
				while (true)
				{
					// Positions are 1-based, so num4 % 3 == 2 selects 0-based indexes 1, 4, 7 and
					// so on. With Count 6, num4 runs from 1 to 6, and only 2 and 5 match, which
					// reads SetVariable[1] and SetVariable[4].
					if (num4 % 3 == 2)
					{
						string text2 = mui.Units.mui.SetVariable[num4 - 1];
						string s;
						// An entry that compares equal to null gets the empty string as its key
						// instead of being lowercased.
						if (Elrevia.Delphi.Units.System.WStrCmp(text2, null) != 0)
						{
							s = text2.ToLower();
						}
						else
						{
							s = "";
						}
						if (tStringList2.IndexOf(s) == -1)
						{
							Variable.Items.Add(mui.Units.mui.SetVariable[num4 - 1]);
							string text3 = mui.Units.mui.SetVariable[num4 - 1];
							string s2;
							if (Elrevia.Delphi.Units.System.WStrCmp(text3, null) != 0)
							{
								s2 = text3.ToLower();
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
			text = mui.Units.mui.scrForceValue;
			Variable.Text = text;
			text = Dialog.Text;
			Dialog.Items.Clear();
			// This method frees the returned list after use. The false, false arguments are passed
			// through unchanged.
			tStringList2 = mUtils.Units.mUtils.FindAllFilesEx(mUtils.Units.mUtils.PROJDIR + "*.dfm", false, false);
			int arg_1CC_0 = 1;
			length = tStringList2.Count;
			num4 = arg_1CC_0;
			unchecked
			{
				if (length >= num4)
				{
					checked
					{
						length++;
						do
						{
							// Pos returns 0 when .miaf is absent, so only entries without it are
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
			// Puts back the text read before Clear, so the user's dialog entry survives the
			// refill.
			Dialog.Text = text;
		}

		static TscrApplyChanges()
		{
			// Makes the unit-level type initializer run before any form of this class is used.
			RuntimeHelpers.RunClassConstructor(typeof(mapplychanges.Units.mapplychanges).TypeHandle);
		}

		public TscrApplyChanges(Component AOwner) : base(AOwner)
		{
		}

		[TIdentifier("CreateNew")]
		public TscrApplyChanges(Component AOwner, [Optional] [DefaultParameterValue(0)] int Dummy, [Optional] [DefaultParameterValue(default(apq))] [In] apq d) : base(AOwner, Dummy, d)
		{
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class MetaClass : TForm.po
		{
			/// <summary>
			/// The single metaclass object, created once by the static constructor below.
			/// </summary>
			public static MetaClass Instance;

			public MetaClass()
			{
				FInstanceTypeHandle = typeof(TscrApplyChanges).TypeHandle;
				FClassParent = TForm.po.bqa;
			}

			/// <summary>
			/// Creates Instance first and then runs the form's type initializer, so the unit setup
			/// has run before the metaclass is used.
			/// </summary>
			static MetaClass()
			{
				MetaClass.Instance = new MetaClass();
				RuntimeHelpers.RunClassConstructor(typeof(TscrApplyChanges).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307(Component AOwner)
			{
				object result = new TscrApplyChanges(AOwner);
				return result;
			}

			public override object __n031d950c2947446590b0e203(Component AOwner, [Optional] [DefaultParameterValue(0)] int Dummy, [Optional] [DefaultParameterValue(default(apq))] [In] apq d)
			{
				object result = new TscrApplyChanges(AOwner, Dummy, d);
				return result;
			}
		}
	}
}
