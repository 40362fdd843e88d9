/*
 * Dialog for a web media block with a name, a download URL and a skip checkbox. The URL label, URL
 * field and checkbox are enabled only while the block name is non-empty. FormShow runs the same
 * check as the name's change handler, so the initial state matches any preset name.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Delphi;

namespace mscrwebmediablock {
[TUnitName("mscrwebmediablock")]
public partial class TscrWebMediaBlock : TForm {
    public TLabel Label1;
    public TImage Image1;
    public TBevel Bevel1;
    public TLabel Label2;
    public TEdit BlockName;
    public TLabel DownURLText;
    public TEdit DownURL;
    public TBitBtn BitBtn1;
    public TBitBtn BitBtn2;
    public TCheckBox Skip;
    public void FormShow(Object Sender)
    {
        BlockName.SetFocus();
        BlockNameChange(this);
    }
    public void BlockNameChange(Object Sender)
    {
        // A null or zero-length Text disables all three controls; any character, even a space,
        // enables them.
        DownURLText.Enabled = ((BlockName.Text != null) && (BlockName.Text.Length != 0));
        DownURL.Enabled = ((BlockName.Text != null) && (BlockName.Text.Length != 0));
        Skip.Enabled = ((BlockName.Text != null) && (BlockName.Text.Length != 0));
    }
    static TscrWebMediaBlock()
    {
        RuntimeHelpers.RunClassConstructor(typeof(mscrwebmediablock.Units.mscrwebmediablock).TypeHandle);
    }
    public TscrWebMediaBlock(Component AOwner) : base(AOwner)
    {
    }
    [TIdentifier("CreateNew")]
    public TscrWebMediaBlock(Component AOwner,
        [DefaultParameterValue(0)] int Dummy,
        [In, DefaultParameterValue((TControl.__TEnumCreateNew)0)] TControl.__TEnumCreateNew d) : base(AOwner, Dummy, d)
    {
    }
}
}
