/*
 * A form with fields for a registry root (Root combo box), a key path (Key) and a value name
 * (Value). It also has a choice between the delKey and delValue radio buttons and two buttons. Its
 * only behaviour is to put focus on Root when shown. The static constructor makes sure the
 * mscrdeleteregistry unit is initialised before the form is used.
 */
using System;

using Elrevia.Delphi;
using Elrevia.Vcl;

namespace mscrdeleteregistry{
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using Elrevia.Vcl;
	
	[Elrevia.Delphi.TUnitName("mscrdeleteregistry")]
	public class TscrDeleteRegistry: Elrevia.Vcl.TForm
	{
		      public  TLabel Label4;
      public  TComboBox Root;
      public  TLabel Label2;
      public  TEdit Key;
      public  TLabel Label3;
      public  TEdit Value;
      public  TRadioButton delKey;
      public  TRadioButton delValue;
      public  TBitBtn BitBtn1;
      public  TBitBtn BitBtn2;
		
		public void FormShow(object Sender)
		{
  // Focus is set to Root each time the form is shown, so typing starts there.
  Root.SetFocus();

		}
		/// <summary>
		/// Class record for TscrDeleteRegistry. It builds TscrDeleteRegistry through either constructor.
		/// </summary>
		[System.Runtime.InteropServices.ComVisibleAttribute(false), System.CLSCompliantAttribute(false)]
		public class MetaClass : Elrevia.Vcl.TForm.po
		{
			public static MetaClass Instance;
			/// <summary>
			/// Records this form's type handle and takes the parent class record from TForm.po.
			/// </summary>
			public MetaClass() : base()
			{
				FInstanceTypeHandle = typeof(TscrDeleteRegistry).TypeHandle;
				FClassParent = Elrevia.Vcl.TForm.po.bqa;
			}
			
			static MetaClass()
			{
				// Instance is assigned before RunClassConstructor, so it already exists while the
				// form's static constructor and the unit's initialisation run.
				Instance = new MetaClass();
				RuntimeHelpers.RunClassConstructor(typeof(TscrDeleteRegistry).TypeHandle);
			}
			
			public override object __n44d8890f883820620ec58307(Component AOwner)
			{
				object result = new TscrDeleteRegistry(AOwner);
				return result;
			}
			
			public override object __n031d950c2947446590b0e203(Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.DefaultParameterValue(default(Elrevia.Vcl.apq))] [System.Runtime.InteropServices.In()] Elrevia.Vcl.apq CreateParams)
			{
				object result = new TscrDeleteRegistry(AOwner, Dummy, CreateParams);
				return result;
			}
		}
		
		static TscrDeleteRegistry()
		{
			//  Ensure referenced units are initialized.
			RuntimeHelpers.RunClassConstructor(typeof(mscrdeleteregistry.Units.mscrdeleteregistry).TypeHandle);
		}
		
		public TscrDeleteRegistry(Component AOwner) : base(AOwner)
		{
		}
		
		/// <summary>
		/// Passes Dummy, 0 by default, and CreateParams straight to the base form.
		/// </summary>
		[Elrevia.Delphi.TIdentifier("CreateNew")]
		public TscrDeleteRegistry(Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.DefaultParameterValue(default(Elrevia.Vcl.apq))] [System.Runtime.InteropServices.In()] Elrevia.Vcl.apq CreateParams) : base(AOwner, Dummy, CreateParams)
		{
		}
	}
}
