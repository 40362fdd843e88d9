/*
 * Defines a form for comparing a file's version, either against a second file (File2) or against
 * typed text (Text), chosen by two radio buttons. When shown, it fills the variable combo box from
 * every second item of each three-item group in the shared SetVariable list. Names that differ
 * only in case are listed once, and the box text comes from scrForceValue. It then calls
 * WithFileClick so that the enabled edit box matches the checked radio button. A nested MetaClass
 * holds one shared instance that builds the form through either constructor.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using mscrcheckfileversion.Units;
using mui.Units;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace mscrcheckfileversion
{
	[TUnitName("mscrcheckfileversion")]
	public class TscrCheckFileVersion : TForm
	{
		public TLabel Label1;

		public TEdit File1;

		public TEdit File2;

		public TRadioButton WithFile;

		public TRadioButton WithVersion;

		public TEdit Text;

		public TBitBtn BitBtn1;

		public TBitBtn BitBtn2;

		public TLabel Label2;

		public TComboBox Variable;

		/// <summary>
		/// Enables File2 only while WithFile is checked and Text only while WithVersion is checked,
		/// so just the input for the selected mode can be edited.
		/// </summary>
		public void WithFileClick(object Sender)
		{
			File2.Enabled = WithFile.Checked;
			Text.Enabled = WithVersion.Checked;
		}

		public void FormShow(object Sender)
		{
			int num4;
			TStringList tStringList2;
			int num;
			string text = Variable.Text;
			Variable.SetFocus();
			Variable.Items.Clear();
			// Holds the lowercased names already added, so case variants of an earlier name are
			// skipped.
			tStringList2 = new TStringList();
			int arg_5E_0 = 1;
			num = mui.Units.mui.SetVariable.Count;
			num4 = arg_5E_0;
			if (num >= num4)
			{
				// The bound is raised by one so that position Count itself is processed before
				// num4 == num ends the loop. When Count is 0, the loop is skipped.
				num++;
				while (true)
				{
					// 1-based position 2, 5, 8 and so on is the second item of each triple. For
					// example, Count 6 reads SetVariable[1] and SetVariable[4].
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
			// Runs the radio handler once so the enabled state matches the initial check marks
			// before the user acts.
			WithFileClick(this);
		}

		static TscrCheckFileVersion()
		{
			// Makes the unit-level type initializer run before the form class is used.
			RuntimeHelpers.RunClassConstructor(typeof(mscrcheckfileversion.Units.mscrcheckfileversion).TypeHandle);
		}

		public TscrCheckFileVersion(Component AOwner) : base(AOwner)
		{
		}

		[TIdentifier("CreateNew")]
		public TscrCheckFileVersion(Component AOwner, [Optional] [DefaultParameterValue(0)] int Dummy, [Optional] [DefaultParameterValue(default(apq))] [In] apq d) : base(AOwner, Dummy, d)
		{
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class MetaClass : TForm.po
		{
			public static MetaClass Instance;

			public MetaClass()
			{
				FInstanceTypeHandle = typeof(TscrCheckFileVersion).TypeHandle;
				FClassParent = TForm.po.bqa;
			}

			static MetaClass()
			{
				// Creates the shared Instance and then runs the form's type initializer.
				MetaClass.Instance = new MetaClass();
				RuntimeHelpers.RunClassConstructor(typeof(TscrCheckFileVersion).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307(Component AOwner)
			{
				object result = new TscrCheckFileVersion(AOwner);
				return result;
			}

			public override object __n031d950c2947446590b0e203(Component AOwner, [Optional] [DefaultParameterValue(0)] int Dummy, [Optional] [DefaultParameterValue(default(apq))] [In] apq d)
			{
				object result = new TscrCheckFileVersion(AOwner, Dummy, d);
				return result;
			}
		}
	}
}
