/*
 * Multi-page dialog that gathers the settings for installing a service: file and target path,
 * languages, name and display name, type, startup and error handling, load order group,
 * dependencies, account credentials, arguments and description. Its only behaviour lets the user
 * browse for the service file, and it resets the active page and focus each time the form appears.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Delphi;

namespace mscrinstallservice {
[TUnitName("mscrinstallservice")]
public partial class TscrService : TForm {
    public TBitBtn BitBtn1;
    public TBitBtn BitBtn2;
    public TPageControl PageControl;
    public TTabSheet TabSheet1;
    public TTabSheet TabSheet2;
    public TTabSheet TabSheet3;
    public TLabel Label1;
    public TEdit ServiceFile;
    public TButton Button1;
    public TLabel Label2;
    public TEdit TargetPath;
    public TLabel Label3;
    public TEdit Languages;
    public TLabel Label4;
    public TEdit ServiceName;
    public TLabel Label5;
    public TEdit DisplayName;
    public TLabel Label6;
    public TComboBox ServiceType;
    public TCheckBox ServiceInteracts;
    public TLabel Label9;
    public TEdit LoadOrderGroup;
    public TLabel LabelDependencies;
    public TEdit Dependencies;
    public TLabel Label11;
    public TLabel Label12;
    public TTabSheet TabSheet4;
    public TLabel Label13;
    public TEdit AccountName;
    public TLabel Label14;
    public TEdit AccountPassword;
    public TLabel Label15;
    public TEdit Arguments;
    public TLabel Label17;
    public TEdit ServiceDescription;
    public TLabel Label7;
    public TComboBox ServiceStartup;
    public TLabel Label8;
    public TComboBox ErrorHandling;
    public TOpenDialog OpenDialog;
    public void Button1Click(Object Sender)
    {
        // Execute returns false when the dialog is cancelled, and in that case the current
        // ServiceFile text is left unchanged.
        if (OpenDialog.Execute())
        {
            ServiceFile.Text = OpenDialog.FileName;
        }
    }
    public void FormShow(Object Sender)
    {
        // Selecting TabSheet1 first makes the dialog reopen on that page, whatever page was active
        // when it last closed, before focus moves to ServiceFile.
        PageControl.ActivePage = TabSheet1;
        ServiceFile.SetFocus();
    }
    static TscrService()
    {
        RuntimeHelpers.RunClassConstructor(typeof(mscrinstallservice.Units.mscrinstallservice).TypeHandle);
    }
    public TscrService(Component AOwner) : base(AOwner)
    {
    }
    [TIdentifier("CreateNew")]
    public TscrService(Component AOwner,
        [DefaultParameterValue(0)] int Dummy,
        [In, DefaultParameterValue((TControl.__TEnumCreateNew)0)] TControl.__TEnumCreateNew d) : base(AOwner, Dummy, d)
    {
    }
}
}
