/*
 * A form with a Guid edit box and a Variable combo box filled from the shared
 * mui.Units.mui.SetVariable list. On show it rebuilds the variable names without names that differ
 * only in case, sets the combo text to mui.Units.mui.scrForceValue and moves focus to Guid. The
 * nested MetaClass keeps one instance that creates the form through either constructor. The static
 * constructors see that the mscrismsi unit is initialised first.
 */
using System;

using Elrevia.Delphi;
using Elrevia.Vcl;

namespace mscrismsi{
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using Elrevia.Vcl;
	
	[Elrevia.Delphi.TUnitName("mscrismsi")]
	public class TscrIsMSI: Elrevia.Vcl.TForm
	{
		      public  TLabel Label1;
      public  TEdit Guid;
      public  TBitBtn BitBtn1;
      public  TBitBtn BitBtn2;
      public  TLabel Label2;
      public  TComboBox Variable;
		
		public void FormShow(object Sender)
		{
							            int I;
            int F;
            string S;
            TStringList IVars;

            S = Variable.Text;
            Variable.Items.Clear();
            IVars = new TStringList();

            F = mui.Units.mui.SetVariable.Count;
            for(I = 1;I <= F; I++)
            {
               if(I % 3 == 2)
               {
                  // The lowered copies in IVars make the check case-insensitive, and a null entry
                  // counts as an empty name.
                  if(IVars.IndexOf((mui.Units.mui.SetVariable.get_Strings(I - 1) ?? "").ToLower()) == -1)
                  {
                     Variable.Items.Add(mui.Units.mui.SetVariable.get_Strings(I - 1));
                     IVars.Add((mui.Units.mui.SetVariable.get_Strings(I - 1) ?? "").ToLower());
                  }
               }
            }
			IVars.Free();

            S = mui.Units.mui.scrForceValue;
            Variable.Text = S;

            // Focus is set last, after the combo is filled, so the form opens on Guid rather than
            // on Variable.
            Guid.SetFocus();

		}
		[System.Runtime.InteropServices.ComVisibleAttribute(false), System.CLSCompliantAttribute(false)]
		public class MetaClass : Elrevia.Vcl.TForm.po
		{
			public static MetaClass Instance;
			public MetaClass() : base()
			{
				FInstanceTypeHandle = typeof(TscrIsMSI).TypeHandle;
				FClassParent = Elrevia.Vcl.TForm.po.bqa;
			}
			
			static MetaClass()
			{
				Instance = new MetaClass();
				RuntimeHelpers.RunClassConstructor(typeof(TscrIsMSI).TypeHandle);
			}
			
			public override object __n44d8890f883820620ec58307(Component AOwner)
			{
				object result = new TscrIsMSI(AOwner);
				return result;
			}
			
			public override object __n031d950c2947446590b0e203(Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.DefaultParameterValue(default(Elrevia.Vcl.apq))] [System.Runtime.InteropServices.In()] Elrevia.Vcl.apq CreateParams)
			{
				object result = new TscrIsMSI(AOwner, Dummy, CreateParams);
				return result;
			}
		}
		
		static TscrIsMSI()
		{
			//  Ensure referenced units are initialized.
			RuntimeHelpers.RunClassConstructor(typeof(mscrismsi.Units.mscrismsi).TypeHandle);
		}
		
		public TscrIsMSI(Component AOwner) : base(AOwner)
		{
		}
		
		[Elrevia.Delphi.TIdentifier("CreateNew")]
		public TscrIsMSI(Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.DefaultParameterValue(default(Elrevia.Vcl.apq))] [System.Runtime.InteropServices.In()] Elrevia.Vcl.apq CreateParams) : base(AOwner, Dummy, CreateParams)
		{
		}
	}
}
