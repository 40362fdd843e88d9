/*
 * Holds the controls of a form for an arithmetic command and gives first focus to the first
 * operand field when shown. The static constructor runs the mscrmathematics unit's class
 * constructor before any instance exists.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Delphi;

namespace mscrmathematics {
/// <summary>
/// Dialog that edits an arithmetic command: two operands, an operation, and the variable that
/// receives the result.
/// </summary>
[TUnitName("mscrmathematics")]
public partial class TscrMathematics : TForm {
    public TLabel Label1;
    public TEdit Operand1;
    public TLabel Label2;
    public TEdit Operand2;
    public TLabel Label3;
    public TComboBox Operation;
    public TLabel Label4;
    public TEdit Variable;
    public TBitBtn BitBtn1;
    public TBitBtn BitBtn2;
    /// <summary>
    /// Moves input focus to Operand1, so typing starts in the first operand field rather than
    /// wherever the tab order would begin.
    /// </summary>
    public void FormShow(Object Sender)
    {
        Operand1.SetFocus();
    }
    static TscrMathematics()
    {
        RuntimeHelpers.RunClassConstructor(typeof(mscrmathematics.Units.mscrmathematics).TypeHandle);
    }
    public TscrMathematics(Component AOwner) : base(AOwner)
    {
    }
    /// <summary>
    /// CreateNew variant: passes Dummy and d unchanged to the base TForm constructor and adds no
    /// work of its own.
    /// </summary>
    [TIdentifier("CreateNew")]
    public TscrMathematics(Component AOwner,
        [DefaultParameterValue(0)] int Dummy,
        [In, DefaultParameterValue((TControl.__TEnumCreateNew)0)] TControl.__TEnumCreateNew d) : base(AOwner, Dummy, d)
    {
    }
}
}
