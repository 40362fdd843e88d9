/*
 * Sets up a table of file attribute flags and forces the static constructors of the units it
 * depends on, in a fixed order, before running its own empty InitUnit.
 */
namespace Elrevia.Vcl.Units {
  using System.Drawing;
  using System.Runtime.CompilerServices;
  using Elrevia.Delphi;
  using Elrevia.Delphi.Units;
  using Elrevia.Vcl.Units;

  public class FileCtrl {
    /// <summary>
    /// The first six entries are single distinct bits from 1 to 32, and the last entry is 0. OR-ing
    /// any chosen entries therefore gives a combined mask, and the last entry adds nothing to it.
    /// </summary>
    internal static readonly ushort[] Attributes;
    static FileCtrl() {
      ushort[] attributes = new ushort[7];
      attributes[0] = 1;
      attributes[1] = 2;
      attributes[2] = 4;
      attributes[3] = 8;
      attributes[4] = 16;
      attributes[5] = 32;
      attributes[6] = 0;
      Attributes = attributes;
      // The order of these calls sets the order in which the dependent units initialize, because
      // each static constructor runs at most once.
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Menus).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Buttons).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Dialogs).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(ShlObj).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(ActiveX).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(RTLConsts).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Consts).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(WinUtils).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(StrUtils).TypeHandle);
      FileCtrl.InitUnit();
    }

    public static void InitUnit() {
    }
  }
}
