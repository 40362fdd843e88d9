/*
 * Declares the controls of a form for writing text to a file: a text field, a value field, and two
 * radio buttons for the start or end of the file. Neither constructor adds work beyond the base
 * TForm.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Delphi;

namespace mscrwritetext {
/// <summary>
/// Dialog that edits a write-to-text-file command; the radio buttons choose start or end of the
/// file.
/// </summary>
[TUnitName("mscrwritetext")]
public partial class TscrWriteText : TForm {
    public TLabel Label1;
    public TEdit Text;
    public TBitBtn BitBtn1;
    public TBitBtn BitBtn2;
    public TLabel Label2;
    public TEdit Value;
    public TRadioButton StartFile;
    public TRadioButton EndFile;
    /// <summary>
    /// Forces the mscrwritetext unit's class constructor to run before this form type is first
    /// used.
    /// </summary>
    static TscrWriteText()
    {
        RuntimeHelpers.RunClassConstructor(typeof(mscrwritetext.Units.mscrwritetext).TypeHandle);
    }
    public TscrWriteText(Component AOwner) : base(AOwner)
    {
    }
    [TIdentifier("CreateNew")]
    public TscrWriteText(Component AOwner,
        [DefaultParameterValue(0)] int Dummy,
        [In, DefaultParameterValue((TControl.__TEnumCreateNew)0)] TControl.__TEnumCreateNew d) : base(AOwner, Dummy, d)
    {
    }
}
}
