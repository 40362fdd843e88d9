/*
 * Only forces its dependent units' static constructors before running an empty InitUnit.
 */
namespace Elrevia.Vcl.Units {
  using System.Runtime.CompilerServices;
  using System.Security;
  using Elrevia.Delphi;
  using Elrevia.Delphi.Units;
  using Elrevia.Vcl.Units;

  public class RichEdit {
    static RichEdit() {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
      RichEdit.InitUnit();
    }

    public static void InitUnit() {
    }
  }
}
