/*
 * A form for naming a layout. On show it refills the Layout combo box with a name for each *.mil
 * file found under mUtils.Units.mUtils.EXEDIR, while keeping the text the user had typed. The
 * nested MetaClass keeps one instance that builds the form through either constructor. Its static
 * constructor runs the form's static constructor, which in turn initialises the msavelayout unit.
 */
using System;

using Elrevia.Delphi;
using Elrevia.Vcl;

namespace msavelayout{
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using Elrevia.Vcl;
	
	[Elrevia.Delphi.TUnitName("msavelayout")]
	public class TSaveLayout: Elrevia.Vcl.TForm
	{
		      public  TLabel Label1;
      public  TComboBox Layout;
      public  TBitBtn BitBtn1;
      public  TBitBtn BitBtn2;
		
		public void FormShow(object Sender)
		{
							            int I;
            int F;
            string S;

            // The text is saved before Items.Clear and put back at the end, so a name typed on an
            // earlier show survives the refill.
            S = Layout.Text;
            Layout.Items.Clear();

            // EXEDIR is joined directly to the pattern, so it must already end with a path
            // separator for the search to look inside that folder.
            TStringList Files = mUtils.Units.mUtils.FindAllFilesEx(mUtils.Units.mUtils.EXEDIR + "*.mil",
                                                         false, false);
            F = Files.Count;
            for(I = 1;I <= F; I++)
            {
               // Each entry shows only what ExtractFileNameOnly returns for the path. The Files
               // list returned by the search is freed once every name has been copied.
               Layout.Items.Add(mUtils.Units.mUtils.ExtractFileNameOnly(Files.get_Strings(I - 1)));
            }
            Files.Free();

            Layout.Text = S;

		}
		[System.Runtime.InteropServices.ComVisibleAttribute(false), System.CLSCompliantAttribute(false)]
		public class MetaClass : Elrevia.Vcl.TForm.po
		{
			public static MetaClass Instance;
			public MetaClass() : base()
			{
				FInstanceTypeHandle = typeof(TSaveLayout).TypeHandle;
				FClassParent = Elrevia.Vcl.TForm.po.bqa;
			}
			
			static MetaClass()
			{
				Instance = new MetaClass();
				RuntimeHelpers.RunClassConstructor(typeof(TSaveLayout).TypeHandle);
			}
			
			public override object __n44d8890f883820620ec58307(Component AOwner)
			{
				object result = new TSaveLayout(AOwner);
				return result;
			}
			
			public override object __n031d950c2947446590b0e203(Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.DefaultParameterValue(default(Elrevia.Vcl.apq))] [System.Runtime.InteropServices.In()] Elrevia.Vcl.apq CreateParams)
			{
				object result = new TSaveLayout(AOwner, Dummy, CreateParams);
				return result;
			}
		}
		
		static TSaveLayout()
		{
			//  Ensure referenced units are initialized.
			RuntimeHelpers.RunClassConstructor(typeof(msavelayout.Units.msavelayout).TypeHandle);
		}
		
		public TSaveLayout(Component AOwner) : base(AOwner)
		{
		}
		
		[Elrevia.Delphi.TIdentifier("CreateNew")]
		public TSaveLayout(Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.DefaultParameterValue(default(Elrevia.Vcl.apq))] [System.Runtime.InteropServices.In()] Elrevia.Vcl.apq CreateParams) : base(AOwner, Dummy, CreateParams)
		{
		}
	}
}
