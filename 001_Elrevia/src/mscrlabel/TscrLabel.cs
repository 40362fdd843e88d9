/*
 * Small dialog with a single eLabel edit box and two buttons. When shown, it puts the caret
 * straight into the edit box, and its static constructor makes sure the unit's companion type is
 * initialised first.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Delphi;

namespace mscrlabel {
[TUnitName("mscrlabel")]
public partial class TscrLabel : TForm {
    public TLabel Label1;
    public TEdit eLabel;
    public TBitBtn BitBtn1;
    public TBitBtn BitBtn2;
    public void FormShow(Object Sender)
    {
        eLabel.SetFocus();
    }
    static TscrLabel()
    {
        RuntimeHelpers.RunClassConstructor(typeof(mscrlabel.Units.mscrlabel).TypeHandle);
    }
    public TscrLabel(Component AOwner) : base(AOwner)
    {
    }
    [TIdentifier("CreateNew")]
    public TscrLabel(Component AOwner,
        [DefaultParameterValue(0)] int Dummy,
        [In, DefaultParameterValue((TControl.__TEnumCreateNew)0)] TControl.__TEnumCreateNew d) : base(AOwner, Dummy, d)
    {
    }
}
}
