/*
 * Offers a list of variable names to pick from. On show it refills the Variable combo box from the
 * shared mui.Units.mui.SetVariable list, drops names that differ only in case, and clears whatever
 * text the combo held. The nested MetaClass keeps one instance that constructs the form through
 * either constructor. The static constructors chain so the maddwatch unit is initialised before
 * the form is first used.
 */
using System;

using Elrevia.Delphi;
using Elrevia.Vcl;

namespace maddwatch{
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using Elrevia.Vcl;
	
	[Elrevia.Delphi.TUnitName("maddwatch")]
	public class TAddWatch: Elrevia.Vcl.TForm
	{
		      public  TLabel Label1;
      public  TComboBox Variable;
      public  TBitBtn BitBtn1;
      public  TBitBtn BitBtn2;
		
		public void FormShow(object Sender)
		{
            int I;
            int F;
            string S;
            TStringList IVars;
            
            S = "";
            Variable.SetFocus();
            Variable.Items.Clear();
            IVars = new TStringList();

            // SetVariable is read as groups of three strings, and only the second string of each
            // group is taken. With 1-based I, the test I % 3 == 2 selects I = 2, 5, 8, which are
            // zero-based indexes 1, 4 and 7. A list of 6 strings therefore yields indexes 1 and 4.
            F = mui.Units.mui.SetVariable.Count;
            for(I = 1;I <= F; I++)
            {
               if(I % 3 == 2)
               {
                  // IVars holds lowered copies of the names already added. So "Count" after
                  // "count" is skipped, and the combo keeps the first spelling seen. A null entry
                  // is treated as an empty name.
                  if(IVars.IndexOf((mui.Units.mui.SetVariable.get_Strings(I - 1) ?? "").ToLower()) == -1)
                  {
                     Variable.Items.Add(mui.Units.mui.SetVariable.get_Strings(I - 1));
                     IVars.Add((mui.Units.mui.SetVariable.get_Strings(I - 1) ?? "").ToLower());
                  }
               }
            }
			IVars.Free();
            // S is still empty here, so the combo's text is cleared on every show.
            Variable.Text = S;
		}
		[System.CLSCompliantAttribute(false), System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class MetaClass : Elrevia.Vcl.TForm.po
		{
			public static MetaClass Instance;
			public MetaClass() : base()
			{
				FInstanceTypeHandle = typeof(TAddWatch).TypeHandle;
				FClassParent = Elrevia.Vcl.TForm.po.bqa;
			}
			
			static MetaClass()
			{
				Instance = new MetaClass();
				RuntimeHelpers.RunClassConstructor(typeof(TAddWatch).TypeHandle);
			}
			
			public override object __n44d8890f883820620ec58307(Component AOwner)
			{
				object result = new TAddWatch(AOwner);
				return result;
			}
			
			public override object __n031d950c2947446590b0e203(Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.DefaultParameterValue(default(Elrevia.Vcl.apq))] [System.Runtime.InteropServices.In()] Elrevia.Vcl.apq CreateParams)
			{
				object result = new TAddWatch(AOwner, Dummy, CreateParams);
				return result;
			}
		}
		
		static TAddWatch()
		{
			//  Ensure referenced units are initialized.
			RuntimeHelpers.RunClassConstructor(typeof(maddwatch.Units.maddwatch).TypeHandle);
		}
		
		public TAddWatch(Component AOwner) : base(AOwner)
		{
		}
		
		[Elrevia.Delphi.TIdentifier("CreateNew")]
		public TAddWatch(Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.DefaultParameterValue(default(Elrevia.Vcl.apq))] [System.Runtime.InteropServices.In()] Elrevia.Vcl.apq CreateParams) : base(AOwner, Dummy, CreateParams)
		{
		}
	}
}
