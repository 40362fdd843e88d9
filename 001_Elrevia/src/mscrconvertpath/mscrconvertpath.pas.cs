/*
 * Defines a form that picks a variable and a short or long path mode. Its show handler fills the
 * variable combo box from the shared SetVariable list, which is read in groups of three and
 * contributes the second item of each group. Names are listed once regardless of case, and the
 * first spelling seen is kept. The box text is then set from scrForceValue. A nested MetaClass
 * holds one shared instance that builds the form through either constructor.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using mscrconvertpath.Units;
using mui.Units;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace mscrconvertpath
{
	[TUnitName("mscrconvertpath")]
	public class TscrConvertPath : TForm
	{
		public TLabel Label1;

		public TComboBox Variable;

		public TLabel Label2;

		public TRadioButton ShortPath;

		public TRadioButton LongPath;

		public TBitBtn BitBtn1;

		public TBitBtn BitBtn2;

		public void FormShow(object Sender)
		{
			int num4;
			TStringList tStringList2;
			int length;
			string text = Variable.Text;
			Variable.SetFocus();
			Variable.Items.Clear();
			// Tracks lowercased names already added, so that, for example, Path and PATH produce a
			// single entry.
			tStringList2 = new TStringList();
			int arg_5E_0 = 1;
			length = mui.Units.mui.SetVariable.Count;
			num4 = arg_5E_0;
			unchecked
			{
				// Skips the do-while loop when SetVariable is empty, because the body would
				// otherwise run once with no entry to read.
				if (length >= num4)
				{
					checked
					{
						// After this increment, the loop covers positions 1 through Count
						// inclusive and stops when num4 reaches Count + 1.
						length++;
						do
						{
							// With 1-based positions, num4 % 3 == 2 selects 0-based indexes 1, 4,
							// 7 and so on. For example, Count 7 reads indexes 1 and 4 only.
							if (num4 % 3 == 2)
							{
								string text2 = mui.Units.mui.SetVariable[num4 - 1];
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
						}
						while (num4 != length);
					}
				}
			}
			tStringList2.Free();
			text = mui.Units.mui.scrForceValue;
			Variable.Text = text;
		}

		static TscrConvertPath()
		{
			// Makes the unit-level type initializer run before the form class is used.
			RuntimeHelpers.RunClassConstructor(typeof(mscrconvertpath.Units.mscrconvertpath).TypeHandle);
		}

		public TscrConvertPath(Component AOwner) : base(AOwner)
		{
		}

		[TIdentifier("CreateNew")]
		public TscrConvertPath(Component AOwner, [Optional] [DefaultParameterValue(0)] int Dummy, [Optional] [DefaultParameterValue(default(apq))] [In] apq d) : base(AOwner, Dummy, d)
		{
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class MetaClass : TForm.po
		{
			public static MetaClass Instance;

			public MetaClass()
			{
				FInstanceTypeHandle = typeof(TscrConvertPath).TypeHandle;
				FClassParent = TForm.po.bqa;
			}

			static MetaClass()
			{
				// Creates the shared Instance and then runs the form's type initializer.
				MetaClass.Instance = new MetaClass();
				RuntimeHelpers.RunClassConstructor(typeof(TscrConvertPath).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307(Component AOwner)
			{
				object result = new TscrConvertPath(AOwner);
				return result;
			}

			public override object __n031d950c2947446590b0e203(Component AOwner, [Optional] [DefaultParameterValue(0)] int Dummy, [Optional] [DefaultParameterValue(default(apq))] [In] apq d)
			{
				object result = new TscrConvertPath(AOwner, Dummy, d);
				return result;
			}
		}
	}
}
