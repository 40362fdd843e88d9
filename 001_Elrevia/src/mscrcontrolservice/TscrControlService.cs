/*
 * Dialog form that collects a service name, an argument string, an action choice each for install
 * and for uninstall, and a wait flag. Its only logic puts focus on the service name when the form
 * is shown and forces its unit's static initialisation.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Delphi;

namespace mscrcontrolservice {
[TUnitName("mscrcontrolservice")]
public partial class TscrControlService : TForm {
    public TLabel Label4;
    public TEdit ServiceName;
    public TBitBtn BitBtn1;
    public TBitBtn BitBtn2;
    public TLabel Label15;
    public TEdit Arguments;
    public TLabel Label7;
    public TComboBox OnInstall;
    public TLabel Label1;
    public TComboBox OnUninstall;
    public TCheckBox WaitFor;
    public void FormShow(Object Sender)
    {
        ServiceName.SetFocus();
    }
    /// <summary>
    /// Runs the class constructor of the unit's companion type before this form is first used.
    /// </summary>
    static TscrControlService()
    {
        RuntimeHelpers.RunClassConstructor(typeof(mscrcontrolservice.Units.mscrcontrolservice).TypeHandle);
    }
    public TscrControlService(Component AOwner) : base(AOwner)
    {
    }
    [TIdentifier("CreateNew")]
    public TscrControlService(Component AOwner,
        [DefaultParameterValue(0)] int Dummy,
        [In, DefaultParameterValue((TControl.__TEnumCreateNew)0)] TControl.__TEnumCreateNew d) : base(AOwner, Dummy, d)
    {
    }
}
}
