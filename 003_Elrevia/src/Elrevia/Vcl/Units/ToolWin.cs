/*
 * Holds three lookup tables of style values, indexed by the position of an option, and initializes
 * its dependent units before an empty InitUnit.
 */
namespace Elrevia.Vcl.Units {
  using System.Drawing;
  using System.Runtime.CompilerServices;
  using Elrevia.Delphi;
  using Elrevia.Delphi.Units;
  using Elrevia.Vcl.Units;

  public class ToolWin {
    /// <summary>
    /// Entry 0 is 0, and entries 1 and 2 are the single bits 4 and 8.
    /// </summary>
    internal static readonly int[] InnerStyles;
    /// <summary>
    /// Entry 0 is 0, and entries 1 and 2 are the single bits 1 and 2.
    /// </summary>
    internal static readonly int[] OuterStyles;
    /// <summary>
    /// Entry 0 sets the single bit 0x8000 and entry 1 sets nothing.
    /// </summary>
    internal static readonly int[] Ctl3DStyles;
    static ToolWin() {
      int[] innerStyles = new int[3];
      innerStyles[0] = 0;
      innerStyles[1] = 4;
      innerStyles[2] = 8;
      InnerStyles = innerStyles;
      int[] outerStyles = new int[3];
      outerStyles[0] = 0;
      outerStyles[1] = 1;
      outerStyles[2] = 2;
      OuterStyles = outerStyles;
      int[] ctl3DStyles = new int[2];
      ctl3DStyles[0] = 32768;
      ctl3DStyles[1] = 0;
      Ctl3DStyles = ctl3DStyles;
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
      ToolWin.InitUnit();
    }

    public static void InitUnit() {
    }
  }
}
