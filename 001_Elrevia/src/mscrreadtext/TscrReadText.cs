/*
 * Dialog for a read-text step with a prompt text plus a variable and a value, both chosen from
 * combo boxes filled from the shared SetVariable list. When shown, it fills each combo with the
 * same subset of names and removes case-insensitive duplicates. It then sets the Variable and
 * Value texts from the shared scrForceValue and scrForceValueX.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Delphi;

namespace mscrreadtext {
[TUnitName("mscrreadtext")]
public partial class TscrReadText : TForm {
    public TLabel Label1;
    public TEdit Text;
    public TBitBtn BitBtn1;
    public TBitBtn BitBtn2;
    public TLabel Label5;
    public TComboBox Variable;
    public TLabel Label2;
    public TComboBox Value;
    public void FormShow(Object Sender)
    {
        int I, J;
        TStringList Temp;
        string LastValue = Variable.Text;

        Text.SetFocus();
        Variable.Items.Clear();
        Temp = new TStringList();
        I = 1;
        J = mui.Units.mui.SetVariable.Count;
        if (I <= J)
        {
            J++;
            do
            {
                if (I % 3 == 2)
                {
                    // The lowercased copy goes into Temp for the duplicate test while the original
                    // spelling is shown in the list; null entries are compared as empty strings.
                    if (Temp.IndexOf(((mui.Units.mui.SetVariable[I - 1] != null) ? mui.Units.mui.SetVariable[I - 1].ToLower() : "")) == -1)
                    {
                        Variable.Items.Add(mui.Units.mui.SetVariable[I - 1]);
                        Temp.Add(((mui.Units.mui.SetVariable[I - 1] != null) ? mui.Units.mui.SetVariable[I - 1].ToLower() : ""));
                    }
                }
                I++;
            }
            while (I != J);
        }
        Temp.Free();
        LastValue = mui.Units.mui.scrForceValue;
        Variable.Text = LastValue;
        LastValue = Value.Text;
        Value.Items.Clear();
        // A new Temp is needed because the first one was freed, and Value gets its own duplicate
        // check, separate from Variable's.
        Temp = new TStringList();
        I = 1;
        J = mui.Units.mui.SetVariable.Count;
        if (I <= J)
        {
            J++;
            do
            {
                if (I % 3 == 2)
                {
                    if (Temp.IndexOf(((mui.Units.mui.SetVariable[I - 1] != null) ? mui.Units.mui.SetVariable[I - 1].ToLower() : "")) == -1)
                    {
                        Value.Items.Add(mui.Units.mui.SetVariable[I - 1]);
                        Temp.Add(((mui.Units.mui.SetVariable[I - 1] != null) ? mui.Units.mui.SetVariable[I - 1].ToLower() : ""));
                    }
                }
                I++;
            }
            while (I != J);
        }
        Temp.Free();
        LastValue = mui.Units.mui.scrForceValueX;
        Value.Text = LastValue;
    }
    static TscrReadText()
    {
        RuntimeHelpers.RunClassConstructor(typeof(mscrreadtext.Units.mscrreadtext).TypeHandle);
    }
    public TscrReadText(Component AOwner) : base(AOwner)
    {
    }
    [TIdentifier("CreateNew")]
    public TscrReadText(Component AOwner,
        [DefaultParameterValue(0)] int Dummy,
        [In, DefaultParameterValue((TControl.__TEnumCreateNew)0)] TControl.__TEnumCreateNew d) : base(AOwner, Dummy, d)
    {
    }
}
}
