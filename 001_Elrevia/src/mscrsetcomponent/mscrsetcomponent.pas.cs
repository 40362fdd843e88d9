/*
 * Defines a form for choosing a component name, with a selection check box. When shown, it fills
 * the name combo box from the shared DefComponent list, read in groups of four, taking the second
 * item of each group. Names differing only in case are listed once, keeping the first spelling.
 * The box text is then set from scrForceValue. A nested MetaClass holds one shared instance that
 * builds the form through either constructor.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using mscrsetcomponent.Units;
using mui.Units;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace mscrsetcomponent
{
	[TUnitName("mscrsetcomponent")]
	public class TscrSetComponent : TForm
	{
		public TLabel Label1;

		public TLabel Label2;

		public TLabel Label3;

		public TCheckBox Selection;

		public TBitBtn BitBtn1;

		public TBitBtn BitBtn2;

		public TComboBox ComponentName;

		public void FormShow(object Sender)
		{
			ComponentName.SetFocus();
			int num4;
			TStringList tStringList2;
			string text = ComponentName.Text;
			ComponentName.Items.Clear();
			// Tracks lowercased names already added, so that Button and BUTTON yield one entry.
			tStringList2 = new TStringList();
			int arg_60_0 = 1;
			int length = mui.Units.mui.DefComponent.Count;
			num4 = arg_60_0;
			unchecked
			{
				// Skips the do-while loop when DefComponent is empty, because its body would
				// otherwise run once.
				if (length >= num4)
				{
					checked
					{
						// After this increment, positions 1 through Count are visited and the loop
						// stops at Count + 1.
						length++;
						do
						{
							// With 1-based positions, num4 % 4 == 2 selects 0-based indexes 1, 5,
							// 9 and so on. For example, Count 8 reads DefComponent[1] and
							// DefComponent[5].
							if (num4 % 4 == 2)
							{
								string text2 = mui.Units.mui.DefComponent[num4 - 1];
								string s;
								// An entry that compares equal to null gets the empty string as
								// its key.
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
									ComponentName.Items.Add(mui.Units.mui.DefComponent[num4 - 1]);
									string text3 = mui.Units.mui.DefComponent[num4 - 1];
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
						}
						while (num4 != length);
					}
				}
			}
			tStringList2.Free();
			text = mui.Units.mui.scrForceValue;
			ComponentName.Text = text;
		}

		static TscrSetComponent()
		{
			// Makes the unit-level type initializer run before the form class is used.
			RuntimeHelpers.RunClassConstructor(typeof(mscrsetcomponent.Units.mscrsetcomponent).TypeHandle);
		}

		public TscrSetComponent(Component AOwner) : base(AOwner)
		{
		}

		[TIdentifier("CreateNew")]
		public TscrSetComponent(Component AOwner, [Optional] [DefaultParameterValue(0)] int Dummy, [Optional] [DefaultParameterValue(default(apq))] [In] apq d) : base(AOwner, Dummy, d)
		{
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class MetaClass : TForm.po
		{
			public static MetaClass Instance;

			public MetaClass()
			{
				FInstanceTypeHandle = typeof(TscrSetComponent).TypeHandle;
				FClassParent = TForm.po.bqa;
			}

			static MetaClass()
			{
				// Creates the shared Instance and then runs the form's type initializer.
				MetaClass.Instance = new MetaClass();
				RuntimeHelpers.RunClassConstructor(typeof(TscrSetComponent).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307(Component AOwner)
			{
				object result = new TscrSetComponent(AOwner);
				return result;
			}

			public override object __n031d950c2947446590b0e203(Component AOwner, [Optional] [DefaultParameterValue(0)] int Dummy, [Optional] [DefaultParameterValue(default(apq))] [In] apq d)
			{
				object result = new TscrSetComponent(AOwner, Dummy, d);
				return result;
			}
		}
	}
}
