/*
 * Lists ODBC data source names from the registry and, when one is picked, shows its string
 * settings and its driver. FormShow reads the value names of the "ODBC Data Sources" key under
 * root 0x80000002, then under 0x80000001, into the DataSource combo box. It then sets the combo
 * text to mui.Units.mui.scrForceValue. DataSourceChange matches the combo text against those items
 * and reads the chosen source's own key into Attributes and Driver. The static constructors
 * initialise the mscrdsn unit first.
 */
using System;

using Elrevia.Delphi;
using Elrevia.Vcl;

namespace mscrdsn{
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using Elrevia.Vcl;
	
	[Elrevia.Delphi.TUnitName("mscrdsn")]
	public class TscrDSN: Elrevia.Vcl.TForm
	{
		      public  TLabel Label2;
      public  TLabel Label5;
      public  TLabel Label1;
      public  TBitBtn BitBtn1;
      public  TBitBtn BitBtn2;
      public  TMemo Attributes;
      public  TComboBox DataSource;
      public  TEdit Driver;
      public  TLabel Label3;
      public  TRadioButton Machine;
      public  TRadioButton RadioButton2;
      public  TLabel Label4;
      public  TLabel Label6;
		
		public void FormShow(object Sender)
		{
  DataSource.SetFocus();
  DataSource.Items.Clear();
  // Each root is opened read-only, and each TRegistry is freed before the next is made. A root
  // without the key simply adds no names.
  TRegistry R = new TRegistry();
  R.RootKey  = 0x80000002;
  R.Access = 0x20019 /* KEY_READ */;

  if (R.OpenKeyReadOnly("SOFTWARE\\ODBC\\ODBC.INI\\ODBC Data Sources")) {
     R.GetValueNames(DataSource.Items);
     R.CloseKey();
  }

  R.Free();

  R = new TRegistry();
  R.RootKey  = 0x80000001;
  R.Access = 0x20019 /* KEY_READ */;

  TStringList SL = new TStringList();
  if (R.OpenKeyReadOnly("SOFTWARE\\ODBC\\ODBC.INI\\ODBC Data Sources")) {
     R.GetValueNames(SL);
     R.CloseKey();
  }
  // Names from the second root are appended after those from the first, so a source listed under
  // both roots appears twice.
  DataSource.Items.AddStrings(SL);
  SL.Free();
  R.Free();

  string S;
  S = mui.Units.mui.scrForceValue;
  DataSource.Text = S;


		}
		public void DataSourceChange(object Sender)
		{
				  int i;
  TRegistry R;
  TStringList SL;
  int F;
  TRegistry X;
  string S, S2, S3;

  F = DataSource.Items.Count;
  // Looks for the first item equal to the typed text, with both sides lowered, so "MyDSN" matches
  // an item "mydsn". With no match nothing is changed, and Attributes and Driver keep their old
  // contents.
  for(i = 1;i <= F; i++)
  {

     S2 = DataSource.Text;
	  S = (S2 ?? "").ToLower();
	  S2 = DataSource.Items.get_Strings(i - 1);
	  S3 = (S2 ?? "").ToLower();
     if (Elrevia.Delphi.Units.System.WStrCmp(S, S3) == 0)
     {
        Attributes.Lines.Clear();
        SL = new TStringList();
        R = new TRegistry();
        R.RootKey  = 0x80000002;
        R.Access = 0x20019 /* KEY_READ */;
		  // The source's key is looked for under root 0x80000002 first. Only when it is absent
		  // there does R switch to root 0x80000001 for the open below.
		  if (!R.KeyExists(("SOFTWARE\\ODBC\\ODBC.INI\\" + DataSource.Items.get_Strings(i - 1))))
        {
           R.RootKey  = 0x80000001;
           R.Access = 0x20019 /* KEY_READ */;
        }
        if (R.OpenKeyReadOnly(("SOFTWARE\\ODBC\\ODBC.INI\\" + DataSource.Items.get_Strings(i - 1)))) {
           R.GetValueNames(SL);
           // Only string-typed values go into Attributes as name=value lines, and the "driver"
           // entry is always left out. A source holding the values Database and Driver yields the
           // single line Database=<its value>.
           int Fbegin = SL.Count - 1;
           for(int j = 0;j <= Fbegin; j++)
           {
              if (R.GetDataType(SL.get_Strings(j)) == TRegDataType.rdString)
              {
                 S2 = SL.get_Strings(j);
	  				  S = (S2 ?? "").ToLower();
                 if (Elrevia.Delphi.Units.System.WStrCmp(S, "driver") != 0)
                    Attributes.Lines.Add((SL.get_Strings(j) + "=" + R.ReadString(SL.get_Strings(j))));

              }
           }
           X = new TRegistry();
           // X reuses R's root, so the driver name is read from the "ODBC Data Sources" key of the
           // same root the source's settings came from.
           X.RootKey  = R.RootKey;
           X.Access = 0x20019 /* KEY_READ */;

           X.OpenKeyReadOnly("SOFTWARE\\ODBC\\ODBC.INI\\ODBC Data Sources");
           Driver.Text = X.ReadString(DataSource.Items.get_Strings(i - 1));
           X.CloseKey();
           X.Free();
        }
        R.CloseKey();
        R.Free();

        SL.Free();
        // Stops at the first match, so later items with the same lowered name are never read.
        break;
     }
  }


		}
		[System.CLSCompliantAttribute(false), System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class MetaClass : Elrevia.Vcl.TForm.po
		{
			public static MetaClass Instance;
			public MetaClass() : base()
			{
				FInstanceTypeHandle = typeof(TscrDSN).TypeHandle;
				FClassParent = Elrevia.Vcl.TForm.po.bqa;
			}
			
			static MetaClass()
			{
				Instance = new MetaClass();
				RuntimeHelpers.RunClassConstructor(typeof(TscrDSN).TypeHandle);
			}
			
			public override object __n44d8890f883820620ec58307(Component AOwner)
			{
				object result = new TscrDSN(AOwner);
				return result;
			}
			
			public override object __n031d950c2947446590b0e203(Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.DefaultParameterValue(default(Elrevia.Vcl.apq))] [System.Runtime.InteropServices.In()] Elrevia.Vcl.apq CreateParams)
			{
				object result = new TscrDSN(AOwner, Dummy, CreateParams);
				return result;
			}
		}
		
		static TscrDSN()
		{
			//  Ensure referenced units are initialized.
			RuntimeHelpers.RunClassConstructor(typeof(mscrdsn.Units.mscrdsn).TypeHandle);
		}
		
		public TscrDSN(Component AOwner) : base(AOwner)
		{
		}
		
		[Elrevia.Delphi.TIdentifier("CreateNew")]
		public TscrDSN(Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.DefaultParameterValue(default(Elrevia.Vcl.apq))] [System.Runtime.InteropServices.In()] Elrevia.Vcl.apq CreateParams) : base(AOwner, Dummy, CreateParams)
		{
		}
	}
}
