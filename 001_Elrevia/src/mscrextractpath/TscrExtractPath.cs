/*
 * A form with a Variable combo box filled from the shared mui.Units.mui.SetVariable list, and an
 * Operation combo box that this code leaves as it is. On show it rebuilds the variable names,
 * dropping names that differ only in case. It then sets the combo text to
 * mui.Units.mui.scrForceValue. The static constructors ensure the mscrextractpath unit is
 * initialised before use.
 */
using System;

using Elrevia.Delphi;
using Elrevia.Vcl;

namespace mscrextractpath{
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using Elrevia.Vcl;
	
	[Elrevia.Delphi.TUnitName("mscrextractpath")]
	public class TscrExtractPath: Elrevia.Vcl.TForm
	{
		      public  TLabel Label1;
      public  TComboBox Variable;
      public  TLabel Label2;
      public  TBitBtn BitBtn1;
      public  TBitBtn BitBtn2;
      public  TComboBox Operation;
		
		public void FormShow(object Sender)
		{
							            int I;
            int F;
            string S;
            TStringList IVars;

            S = Variable.Text;
            Variable.SetFocus();
            Variable.Items.Clear();
            IVars = new TStringList();

            F = mui.Units.mui.SetVariable.Count;
            for(I = 1;I <= F; I++)
            {
               if(I % 3 == 2)
               {
                  // The check uses the lowered copies kept in IVars, so the first spelling met is
                  // shown and later case variants are skipped. A null entry counts as empty.
                  if(IVars.IndexOf((mui.Units.mui.SetVariable.get_Strings(I - 1) ?? "").ToLower()) == -1)
                  {
                     Variable.Items.Add(mui.Units.mui.SetVariable.get_Strings(I - 1));
                     IVars.Add((mui.Units.mui.SetVariable.get_Strings(I - 1) ?? "").ToLower());
                  }
               }
            }
            IVars.Free();

            // The combo's text after each show comes from scrForceValue.
            S = mui.Units.mui.scrForceValue;
            Variable.Text = S;
		}
		[System.CLSCompliantAttribute(false), System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class MetaClass : Elrevia.Vcl.TForm.po
		{
			public static MetaClass Instance;
			public MetaClass() : base()
			{
				FInstanceTypeHandle = typeof(TscrExtractPath).TypeHandle;
				FClassParent = Elrevia.Vcl.TForm.po.bqa;
			}
			
			static MetaClass()
			{
				Instance = new MetaClass();
				RuntimeHelpers.RunClassConstructor(typeof(TscrExtractPath).TypeHandle);
			}
			
			public override object __n44d8890f883820620ec58307(Component AOwner)
			{
				object result = new TscrExtractPath(AOwner);
				return result;
			}
			
			public override object __n031d950c2947446590b0e203(Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.DefaultParameterValue(default(Elrevia.Vcl.apq))] [System.Runtime.InteropServices.In()] Elrevia.Vcl.apq CreateParams)
			{
				object result = new TscrExtractPath(AOwner, Dummy, CreateParams);
				return result;
			}
		}
		
		static TscrExtractPath()
		{
			//  Ensure referenced units are initialized.
			RuntimeHelpers.RunClassConstructor(typeof(mscrextractpath.Units.mscrextractpath).TypeHandle);
		}
		
		public TscrExtractPath(Component AOwner) : base(AOwner)
		{
		}
		
		[Elrevia.Delphi.TIdentifier("CreateNew")]
		public TscrExtractPath(Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.DefaultParameterValue(default(Elrevia.Vcl.apq))] [System.Runtime.InteropServices.In()] Elrevia.Vcl.apq CreateParams) : base(AOwner, Dummy, CreateParams)
		{
		}
	}
}
