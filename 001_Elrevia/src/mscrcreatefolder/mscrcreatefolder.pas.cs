/*
 * Defines a form with a folder edit box and two buttons, and moves focus to the folder box when
 * shown. A nested MetaClass holds one shared instance that builds the form through either of its
 * two constructors.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using mscrcreatefolder.Units;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace mscrcreatefolder
{
	[TUnitName("mscrcreatefolder")]
	public class TscrCreateFolder : TForm
	{
		public TLabel Label1;

		public TEdit Folder;

		public TBitBtn BitBtn1;

		public TBitBtn BitBtn2;

		public void FormShow(object Sender)
		{
			// Puts the caret in the folder box as soon as the form appears, so typing needs no
			// extra click.
			Folder.SetFocus();
		}

		static TscrCreateFolder()
		{
			// Makes the unit-level type initializer run before the form class is used.
			RuntimeHelpers.RunClassConstructor(typeof(mscrcreatefolder.Units.mscrcreatefolder).TypeHandle);
		}

		public TscrCreateFolder(Component AOwner) : base(AOwner)
		{
		}

		[TIdentifier("CreateNew")]
		public TscrCreateFolder(Component AOwner, [Optional] [DefaultParameterValue(0)] int Dummy, [Optional] [DefaultParameterValue(default(apq))] [In] apq d) : base(AOwner, Dummy, d)
		{
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class MetaClass : TForm.po
		{
			public static MetaClass Instance;

			public MetaClass()
			{
				FInstanceTypeHandle = typeof(TscrCreateFolder).TypeHandle;
				FClassParent = TForm.po.bqa;
			}

			static MetaClass()
			{
				// Creates the shared Instance first and then runs the form's type initializer.
				MetaClass.Instance = new MetaClass();
				RuntimeHelpers.RunClassConstructor(typeof(TscrCreateFolder).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307(Component AOwner)
			{
				// Builds the form through the single-argument constructor.
				object result = new TscrCreateFolder(AOwner);
				return result;
			}

			public override object __n031d950c2947446590b0e203(Component AOwner, [Optional] [DefaultParameterValue(0)] int Dummy, [Optional] [DefaultParameterValue(default(apq))] [In] apq d)
			{
				// Forwards Dummy and d unchanged to the matching form constructor.
				object result = new TscrCreateFolder(AOwner, Dummy, d);
				return result;
			}
		}
	}
}
