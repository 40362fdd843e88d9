// ComCtrls' header control as the copy's header events name it (THeaderControl: TCustomHeaderControl
// under its published name) and the class-reference alias of its sections, which the copy lacks.
using System.ComponentModel;

namespace Elrevia.Vcl.ComCtrls
{
  [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ComCtrls")]
  public class THeaderControl : TCustomHeaderControl
  {
    public THeaderControl(Component AOwner) : base(AOwner) { }
  }

  /// <summary>The alias type of a header section's class reference (THeaderSection.TMetaHeaderSection).</summary>
  public class THeaderSectionClass : Elrevia.Delphi.TAliasTypeBase
  {
    public System.Type GetOriginalType() { return typeof(THeaderSection.TMetaHeaderSection); }
  }
}
