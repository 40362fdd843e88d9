/*
 * Defines a form for entering a component name, a selection check box and a multi-line
 * description, and moves focus to the name box when shown. A nested MetaClass holds one shared
 * instance that builds the form through either constructor.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using mscrdefinecomponent.Units;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace mscrdefinecomponent
{
	[TUnitName("mscrdefinecomponent")]
	public class TscrDefineComponent : TForm
	{
		public TLabel Label1;

		public TEdit ComponentName;

		public TLabel Label2;

		public TLabel Label3;

		public TCheckBox Selection;

		public TBitBtn BitBtn1;

		public TBitBtn BitBtn2;

		public TLabel Label4;

		public TMemo Description;

		public void FormShow(object Sender)
		{
			// Focuses the name field first, so the user can start typing immediately.
			ComponentName.SetFocus();
		}

		static TscrDefineComponent()
		{
			// Makes the unit-level type initializer run before the form class is used.
			RuntimeHelpers.RunClassConstructor(typeof(mscrdefinecomponent.Units.mscrdefinecomponent).TypeHandle);
		}

		public TscrDefineComponent(Component AOwner) : base(AOwner)
		{
		}

		[TIdentifier("CreateNew")]
		public TscrDefineComponent(Component AOwner, [Optional] [DefaultParameterValue(0)] int Dummy, [Optional] [DefaultParameterValue(default(apq))] [In] apq d) : base(AOwner, Dummy, d)
		{
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class MetaClass : TForm.po
		{
			/// <summary>
			/// The one metaclass object, assigned once in the static constructor below.
			/// </summary>
			public static MetaClass Instance;

			public MetaClass()
			{
				FInstanceTypeHandle = typeof(TscrDefineComponent).TypeHandle;
				FClassParent = TForm.po.bqa;
			}

			static MetaClass()
			{
				// Creates Instance and then runs the form's type initializer.
				MetaClass.Instance = new MetaClass();
				RuntimeHelpers.RunClassConstructor(typeof(TscrDefineComponent).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307(Component AOwner)
			{
				// Builds the form through the single-argument constructor.
				object result = new TscrDefineComponent(AOwner);
				return result;
			}

			public override object __n031d950c2947446590b0e203(Component AOwner, [Optional] [DefaultParameterValue(0)] int Dummy, [Optional] [DefaultParameterValue(default(apq))] [In] apq d)
			{
				// Forwards Dummy and d unchanged to the matching form constructor.
				object result = new TscrDefineComponent(AOwner, Dummy, d);
				return result;
			}
		}
	}
}
