/*
 * Defines a form that pairs a component name with a variable called State, and fills both combo
 * boxes when shown. State lists the second item of each three-item group in SetVariable, and
 * ComponentName lists the second item of each four-item group in DefComponent. In both lists,
 * names that differ only in case appear once and the first spelling is kept. The texts then come
 * from scrForceValue for State and scrForceValueX for ComponentName. A nested MetaClass holds one
 * shared instance that builds the form through either constructor.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using mscrgetcomponent.Units;
using mui.Units;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace mscrgetcomponent
{
	[TUnitName("mscrgetcomponent")]
	public class TscrGetComponent : TForm
	{
		public TLabel Label1;

		public TLabel Label2;

		public TLabel Label3;

		public TBitBtn BitBtn1;

		public TBitBtn BitBtn2;

		public TLabel Label4;

		public TComboBox State;

		public TComboBox ComponentName;

		public void FormShow(object Sender)
		{
			// Focus goes to the component box before either list is filled.
			ComponentName.SetFocus();
			int num4;
			TStringList tStringList2;
			int num, length;
			string text = State.Text;
			State.Items.Clear();
			// Lowercased names already placed in State, used to skip case variants.
			tStringList2 = new TStringList();
			int arg_73_0 = 1;
			num = mui.Units.mui.SetVariable.Count;
			num4 = arg_73_0;
			if (num >= num4)
			{
				// The bound is raised by one so the loop ends only after position Count is
				// handled. An empty SetVariable skips the loop.
				num++;
				while (true)
				{
					// For example, Count 6 matches positions 2 and 5, reading SetVariable[1] and
					// SetVariable[4].
					if (num4 % 3 == 2)
					{
						string text2 = mui.Units.mui.SetVariable[num4 - 1];
						string s;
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
							State.Items.Add(mui.Units.mui.SetVariable[num4 - 1]);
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
			State.Text = text;
			text = ComponentName.Text;
			ComponentName.Items.Clear();
			// A fresh key list, because component names are de-duplicated separately from the
			// variable names.
			tStringList2 = new TStringList();
			int arg_1C3_0 = 1;
			length = mui.Units.mui.DefComponent.Count;
			num4 = arg_1C3_0;
			unchecked
			{
				// An empty DefComponent skips the do-while loop, which would otherwise run its
				// body once.
				if (length >= num4)
				{
					checked
					{
						length++;
						do
						{
							// DefComponent is read in groups of four. Position 2, 6, 10 and so on
							// is the second item of each group, so Count 8 reads DefComponent[1]
							// and DefComponent[5].
							if (num4 % 4 == 2)
							{
								string text4 = mui.Units.mui.DefComponent[num4 - 1];
								string s3;
								if (Elrevia.Delphi.Units.System.WStrCmp(text4, null) != 0)
								{
									s3 = text4.ToLower();
								}
								else
								{
									s3 = "";
								}
								if (tStringList2.IndexOf(s3) == -1)
								{
									ComponentName.Items.Add(mui.Units.mui.DefComponent[num4 - 1]);
									string text5 = mui.Units.mui.DefComponent[num4 - 1];
									string s4;
									if (Elrevia.Delphi.Units.System.WStrCmp(text5, null) != 0)
									{
										s4 = text5.ToLower();
									}
									else
									{
										s4 = "";
									}
									tStringList2.Add(s4);
								}
							}
							num4++;
						}
						while (num4 != length);
					}
				}
			}
			tStringList2.Free();
			text = mui.Units.mui.scrForceValueX;
			// The component box text comes from scrForceValueX, while State above uses
			// scrForceValue.
			ComponentName.Text = text;
		}

		static TscrGetComponent()
		{
			RuntimeHelpers.RunClassConstructor(typeof(mscrgetcomponent.Units.mscrgetcomponent).TypeHandle);
		}

		public TscrGetComponent(Component AOwner) : base(AOwner)
		{
		}

		[TIdentifier("CreateNew")]
		public TscrGetComponent(Component AOwner, [Optional] [DefaultParameterValue(0)] int Dummy, [Optional] [DefaultParameterValue(default(apq))] [In] apq d) : base(AOwner, Dummy, d)
		{
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class MetaClass : TForm.po
		{
			public static MetaClass Instance;

			public MetaClass()
			{
				FInstanceTypeHandle = typeof(TscrGetComponent).TypeHandle;
				FClassParent = TForm.po.bqa;
			}

			static MetaClass()
			{
				MetaClass.Instance = new MetaClass();
				RuntimeHelpers.RunClassConstructor(typeof(TscrGetComponent).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307(Component AOwner)
			{
				object result = new TscrGetComponent(AOwner);
				return result;
			}

			public override object __n031d950c2947446590b0e203(Component AOwner, [Optional] [DefaultParameterValue(0)] int Dummy, [Optional] [DefaultParameterValue(default(apq))] [In] apq d)
			{
				object result = new TscrGetComponent(AOwner, Dummy, d);
				return result;
			}
		}
	}
}
