/*
 * Dialog form for picking a label to jump to. When shown, it rebuilds its combo box from the
 * shared eLabel list, keeping only the first spelling of each name when compared
 * case-insensitively. It then preloads the edit text from the shared scrForceValue.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Delphi;

namespace mscrgotolabel {
[TUnitName("mscrgotolabel")]
public partial class TscrGoToLabel : TForm {
    public TLabel Label1;
    public TBitBtn BitBtn1;
    public TBitBtn BitBtn2;
    public TComboBox gLabelEx;
    public void FormShow(Object Sender)
    {
        int I, J;
        TStringList Temp;
        string LastValue = gLabelEx.Text;

        gLabelEx.SetFocus();
        gLabelEx.Items.Clear();
        Temp = new TStringList();
        I = 1;
        J = mui.Units.mui.eLabel.Count;
        if (I <= J)
        {
            J++;
            do
            {
                if (I % 2 == 1)
                {
                    // Temp holds the lowercased names already added, so "Start" after "start" is
                    // skipped; a null entry is compared as an empty string.
                    if (Temp.IndexOf(((mui.Units.mui.eLabel[I] != null) ? mui.Units.mui.eLabel[I].ToLower() : "")) == -1)
                    {
                        gLabelEx.Items.Add(mui.Units.mui.eLabel[I]);
                        Temp.Add(((mui.Units.mui.eLabel[I] != null) ? mui.Units.mui.eLabel[I].ToLower() : ""));
                    }
                }
                I++;
            }
            while (I != J);
        }
        Temp.Free();
        LastValue = mui.Units.mui.scrForceValue;
        gLabelEx.Text = LastValue;
    }
    static TscrGoToLabel()
    {
        RuntimeHelpers.RunClassConstructor(typeof(mscrgotolabel.Units.mscrgotolabel).TypeHandle);
    }
    public TscrGoToLabel(Component AOwner) : base(AOwner)
    {
    }
    [TIdentifier("CreateNew")]
    public TscrGoToLabel(Component AOwner,
        [DefaultParameterValue(0)] int Dummy,
        [In, DefaultParameterValue((TControl.__TEnumCreateNew)0)] TControl.__TEnumCreateNew d) : base(AOwner, Dummy, d)
    {
    }
}
}
