/*
 * Dialog form whose show handler fills the Variable combo with distinct variable names from mui's
 * SetVariable list and then sets its text to mui.scrForceValue.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Delphi;

namespace mscrgetinifile {
/// <summary>
/// Dialog that edits a read-INI-value command: file, section, key, and the target variable.
/// </summary>
[TUnitName("mscrgetinifile")]
public partial class TscrGetINI : TForm {
    public TLabel Label3;
    public TLabel Label4;
    public TLabel Label6;
    public TEdit Section;
    public TBitBtn BitBtn1;
    public TBitBtn BitBtn2;
    public TEdit Key;
    public TEdit FileName;
    public TLabel Label1;
    public TComboBox Variable;
    public void FormShow(Object Sender)
    {
        int I, J;
        TStringList Temp;
        string LastValue = Variable.Text;

        Variable.SetFocus();
        Variable.Items.Clear();
        // Temp holds the lowercased names already added, so lookups stay case-insensitive; it is
        // freed right after the loop.
        Temp = new TStringList();
        I = 1;
        J = mui.Units.mui.SetVariable.Count;
        // Skips the loop when SetVariable is empty, since a do-while would otherwise run once.
        if (I <= J)
        {
            J++;
            do
            {
                // Every third entry of SetVariable, from index 1, is a variable name; duplicates
                // are skipped case-insensitively.
                if (I % 3 == 2)
                {
                    // A null entry is keyed as "", so null and empty names count as one duplicate.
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
        // The shown name comes from scrForceValue, not from the combo's earlier text.
        Variable.Text = LastValue;
    }
    /// <summary>
    /// Runs the unit's class constructor so the unit is initialised before this form is used.
    /// </summary>
    static TscrGetINI()
    {
        RuntimeHelpers.RunClassConstructor(typeof(mscrgetinifile.Units.mscrgetinifile).TypeHandle);
    }
    public TscrGetINI(Component AOwner) : base(AOwner)
    {
    }
    [TIdentifier("CreateNew")]
    public TscrGetINI(Component AOwner,
        [DefaultParameterValue(0)] int Dummy,
        [In, DefaultParameterValue((TControl.__TEnumCreateNew)0)] TControl.__TEnumCreateNew d) : base(AOwner, Dummy, d)
    {
    }
}
}
