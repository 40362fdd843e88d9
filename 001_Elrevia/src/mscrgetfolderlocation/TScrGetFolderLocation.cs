/*
 * Dialog with a variable-name combo box, a folder combo box and an all-users check box. On show,
 * the variable list is rebuilt from every third entry of mui.SetVariable, starting at the second
 * one. Names that differ only in letter case are listed once, and the box text is then set to
 * mui.scrForceValue.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using global::System;
using global::System.ComponentModel;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

namespace mscrgetfolderlocation
{
	using mui = global::mui.Units.mui;

	[TUnitName("mscrgetfolderlocation")]
	public class TScrGetFolderLocation : TForm
	{
		public TLabel Label1;
		public TComboBox Variable;
		public TLabel Label2;
		public TComboBox Folder;
		public TBitBtn BitBtn1;
		public TBitBtn BitBtn2;
		public TCheckBox AllUsers;

		/// <summary>
		/// With 1-based I, the test I % 3 == 2 picks zero-based positions 1, 4, 7 and so on; a
		/// 6-entry list yields positions 1 and 4. The duplicates list holds lowercased names, with
		/// null stored as "", and the first spelling seen is the one shown. The helper list is
		/// freed before the handler returns.
		/// </summary>
		public void FormShow(object Sender)
		{
			Variable.SetFocus();
			Variable.Items.Clear();
			TStringList duplicates = new TStringList();
			for (int I = 1, stop = mui.SetVariable.Count; I <= stop; I++)
				if (I % 3 == 2)
				{
					if (duplicates.IndexOf(Elrevia.Delphi.Units.System.WStrCmp(mui.SetVariable[I-1], null)==0 ? "" : mui.SetVariable[I-1].ToLower()) == -1)
					{
						Variable.Items.Add(mui.SetVariable[I-1]);
						duplicates.Add(Elrevia.Delphi.Units.System.WStrCmp(mui.SetVariable[I-1], null)==0 ? "" : mui.SetVariable[I-1].ToLower());
					}
				}
			duplicates.Free();
			Variable.Text = mui.scrForceValue;
		}

		/// <summary>
		/// Makes sure the unit class mscrgetfolderlocation.Units.mscrgetfolderlocation is
		/// initialised before this form is used.
		/// </summary>
		static TScrGetFolderLocation()
		{
			RuntimeHelpers.RunClassConstructor(typeof(mscrgetfolderlocation.Units.mscrgetfolderlocation).TypeHandle);
		}

		public TScrGetFolderLocation(Component AOwner) : base(AOwner)
		{
		}

		[TIdentifierAttribute("CreateNew")]
		public TScrGetFolderLocation(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(default(TCreateNew))] TCreateNew CreateNew) : base(AOwner, Dummy, CreateNew)
		{
		}

		/// <summary>
		/// Class reference whose Create overloads construct this form; its static constructor sets
		/// Instance and initialises the form type.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class MetaClass : TFormClass
		{
			public static MetaClass Instance;
			public MetaClass()
			{
				FInstanceTypeHandle = typeof(TScrGetFolderLocation).TypeHandle;
				FClassParent = TFormClass.Instance;
			}

			static MetaClass()
			{
				Instance = new MetaClass();
				RuntimeHelpers.RunClassConstructor(typeof(TScrGetFolderLocation).TypeHandle);
			}

			public override object Create(Component AOwner)
			{
				object result = new TScrGetFolderLocation(AOwner);
				return result;
			}

			public override object Create(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(default(TCreateNew))] TCreateNew CreateNew)
			{
				object result = new TScrGetFolderLocation(AOwner, Dummy, CreateNew);
				return result;
			}
		}
	}
}
