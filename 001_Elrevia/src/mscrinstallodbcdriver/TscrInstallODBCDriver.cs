/*
 * Lists the installed ODBC drivers and, when one is picked, fills in its settings. FormShow reads
 * the value names of the "ODBC Drivers" key under ODBCINST.INI, from root 0x80000002, into the
 * Driver combo box and sets its text to mui.Units.mui.scrForceValue. DriverChange finds the picked
 * driver and sorts its string values into DLL, Setup and the Attributes memo. Two buttons let the
 * user browse for the DLL or Setup file through one shared OpenDialog. The static constructors
 * initialise the mscrinstallodbcdriver unit first.
 */
using System;

using Elrevia.Delphi;
using Elrevia.Vcl;

namespace mscrinstallodbcdriver{
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using Elrevia.Vcl;
	
	[Elrevia.Delphi.TUnitName("mscrinstallodbcdriver")]
	public class TscrInstallODBCDriver: Elrevia.Vcl.TForm
	{
		      public  TBitBtn BitBtn1;
      public  TBitBtn BitBtn2;
      public  TLabel Label2;
      public  TMemo Attributes;
      public  TLabel Label5;
      public  TComboBox Driver;
      public  TLabel Label1;
      public  TEdit DLL;
      public  TButton Button1;
      public  TLabel Label3;
      public  TEdit Target;
      public  TLabel Label4;
      public  TEdit Languages;
      public  TLabel Label6;
      public  TEdit Setup;
      public  TButton Button2;
      public  TOpenDialog OpenDialog;
		
		public void FormShow(object Sender)
		{
				  TRegistry R;
  string S;

  S = Driver.Text;
  Driver.SetFocus();
  Driver.Items.Clear();

  R = new TRegistry();
  R.RootKey  = 0x80000002;
  R.Access = 0x20019 /* KEY_READ */;

  // Only root 0x80000002 is read here. If the key cannot be opened, the list stays empty.
  if (R.OpenKeyReadOnly("SOFTWARE\\ODBC\\ODBCINST.INI\\ODBC Drivers")) {
     R.GetValueNames(Driver.Items);
     R.CloseKey();
  }
  R.Free();

  S = mui.Units.mui.scrForceValue;
  Driver.Text = S;

		}
		public void DriverChange(object Sender)
		{
				  int i;
  TRegistry R;
  TStringList SL;
  int F;

  F = Driver.Items.Count;
  for(i = 1;i <= F; i++)
  {
     // WStrCmp returns 0 for equal strings, and both sides are lowered first, so "SQL Server" matches
     // "sql server". A null side counts as empty.
     if (Elrevia.Delphi.Units.System.WStrCmp((Driver.Text ?? "").ToLower(), (Driver.Items.get_Strings(i - 1) ?? "").ToLower()) == 0)
     {
        // Attributes is cleared for the new driver. DLL and Setup are only written when the
        // driver's key holds those values, so otherwise they keep their earlier text.
        Attributes.Lines.Clear();
        SL = new TStringList();
        R = new TRegistry();
        R.RootKey  = 0x80000002;
        R.Access = 0x20019 /* KEY_READ */;

        // The driver's own key sits beside "ODBC Drivers" and is named after the matched item, for
        // example SOFTWARE\ODBC\ODBCINST.INI\SQL Server.
        if (R.OpenKeyReadOnly(("SOFTWARE\\ODBC\\ODBCINST.INI\\" + Driver.Items.get_Strings(i - 1)))) {
           R.GetValueNames(SL);

           int Fbegin = SL.Count - 1;
           for(int j = 0;j <= Fbegin; j++)
           {
              // Values that are not strings are skipped. Names are compared in lower case, so
              // "Driver" goes to DLL and "Setup" goes to Setup. Every other string value becomes a
              // Name=Value line in Attributes.
              if (R.GetDataType(SL.get_Strings(j)) == TRegDataType.rdString)
              {
                 if (Elrevia.Delphi.Units.System.WStrCmp((SL.get_Strings(j) ?? "").ToLower(), "driver") == 0)
                 {
                    DLL.Text = R.ReadString(SL.get_Strings(j));

                 }
                 else
                 {
                    if (Elrevia.Delphi.Units.System.WStrCmp((SL.get_Strings(j) ?? "").ToLower(), "setup") == 0)
                    {
                       Setup.Text = R.ReadString(SL.get_Strings(j));
                    }
                    else Attributes.Lines.Add((SL.get_Strings(j) + "=" + R.ReadString(SL.get_Strings(j))));
                 }
              }
           }
        }
        R.CloseKey();
        R.Free();

        SL.Free();
        // Only the first matching item is read.
        break;
     }
  }


		}
		public void Button1Click(object Sender)
		{
				  // If the dialog is cancelled, DLL keeps its text. The same OpenDialog object,
				  // with whatever settings it holds, also serves Button2Click.
				  if (OpenDialog.Execute())
   			DLL.Text = OpenDialog.FileName;


		}
		public void Button2Click(object Sender)
		{
				  // Works like Button1Click, but writes the chosen path to Setup.
				  if (OpenDialog.Execute())
   			Setup.Text = OpenDialog.FileName;


		}
		/// <summary>
		/// Class record for TscrInstallODBCDriver. It points at TscrInstallODBCDriver's type and creates instances through either
		/// constructor.
		/// </summary>
		[System.CLSCompliantAttribute(false), System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class MetaClass : Elrevia.Vcl.TForm.po
		{
			public static MetaClass Instance;
			public MetaClass() : base()
			{
				FInstanceTypeHandle = typeof(TscrInstallODBCDriver).TypeHandle;
				FClassParent = Elrevia.Vcl.TForm.po.bqa;
			}
			
			static MetaClass()
			{
				Instance = new MetaClass();
				// Runs TscrInstallODBCDriver's static constructor, so its unit is initialised before the first
				// instance is created.
				RuntimeHelpers.RunClassConstructor(typeof(TscrInstallODBCDriver).TypeHandle);
			}
			
			public override object __n44d8890f883820620ec58307(Component AOwner)
			{
				object result = new TscrInstallODBCDriver(AOwner);
				return result;
			}
			
			public override object __n031d950c2947446590b0e203(Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.DefaultParameterValue(default(Elrevia.Vcl.apq))] [System.Runtime.InteropServices.In()] Elrevia.Vcl.apq CreateParams)
			{
				object result = new TscrInstallODBCDriver(AOwner, Dummy, CreateParams);
				return result;
			}
		}
		
		static TscrInstallODBCDriver()
		{
			//  Ensure referenced units are initialized.
			RuntimeHelpers.RunClassConstructor(typeof(mscrinstallodbcdriver.Units.mscrinstallodbcdriver).TypeHandle);
		}
		
		public TscrInstallODBCDriver(Component AOwner) : base(AOwner)
		{
		}
		
		/// <summary>
		/// Passes Dummy, 0 by default, and CreateParams straight to the base form.
		/// </summary>
		[Elrevia.Delphi.TIdentifier("CreateNew")]
		public TscrInstallODBCDriver(Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.DefaultParameterValue(default(Elrevia.Vcl.apq))] [System.Runtime.InteropServices.In()] Elrevia.Vcl.apq CreateParams) : base(AOwner, Dummy, CreateParams)
		{
		}
	}
}
