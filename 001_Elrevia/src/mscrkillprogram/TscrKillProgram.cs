/*
 * A form holding two edit boxes, Title and ClassName, and two buttons. On show it only puts focus
 * on Title. The nested MetaClass keeps one shared instance that constructs the form through either
 * constructor. The static constructors see that the mscrkillprogram unit is initialised before the
 * form is used.
 */
using System;

using Elrevia.Delphi;
using Elrevia.Vcl;

namespace mscrkillprogram{
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using Elrevia.Vcl;
	
	[Elrevia.Delphi.TUnitName("mscrkillprogram")]
	public class TscrKillProgram: Elrevia.Vcl.TForm
	{
		      public  TLabel Label1;
      public  TEdit Title;
      public  TLabel Label2;
      public  TEdit ClassName;
      public  TBitBtn BitBtn1;
      public  TBitBtn BitBtn2;
		
		public void FormShow(object Sender)
		{
			// Focus goes to Title each time the form is shown, so typing starts there.
			Title.SetFocus();
		}
		/// <summary>
		/// Class record for TscrKillProgram. It builds TscrKillProgram through either constructor.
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
				FInstanceTypeHandle = typeof(TscrKillProgram).TypeHandle;
				FClassParent = Elrevia.Vcl.TForm.po.bqa;
			}
			
			static MetaClass()
			{
				// Instance is assigned before RunClassConstructor, so it already exists while the
				// form's static constructor and the unit's initialisation run.
				Instance = new MetaClass();
				RuntimeHelpers.RunClassConstructor(typeof(TscrKillProgram).TypeHandle);
			}
			
			public override object __n44d8890f883820620ec58307(Component AOwner)
			{
				object result = new TscrKillProgram(AOwner);
				return result;
			}
			
			public override object __n031d950c2947446590b0e203(Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.DefaultParameterValue(default(Elrevia.Vcl.apq))] [System.Runtime.InteropServices.In()] Elrevia.Vcl.apq CreateParams)
			{
				object result = new TscrKillProgram(AOwner, Dummy, CreateParams);
				return result;
			}
		}
		
		/// <summary>
		/// Runs the unit's static constructor before TscrKillProgram is used.
		/// </summary>
		static TscrKillProgram()
		{
			//  Ensure referenced units are initialized.
			RuntimeHelpers.RunClassConstructor(typeof(mscrkillprogram.Units.mscrkillprogram).TypeHandle);
		}
		
		public TscrKillProgram(Component AOwner) : base(AOwner)
		{
		}
		
		/// <summary>
		/// Passes Dummy, 0 by default, and CreateParams straight to the base form.
		/// </summary>
		[Elrevia.Delphi.TIdentifier("CreateNew")]
		public TscrKillProgram(Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.DefaultParameterValue(default(Elrevia.Vcl.apq))] [System.Runtime.InteropServices.In()] Elrevia.Vcl.apq CreateParams) : base(AOwner, Dummy, CreateParams)
		{
		}
	}
}
