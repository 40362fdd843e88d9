/*
 * Builds a two-entry string table and initializes its dependent units before running its empty
 * InitUnit.
 */
namespace Elrevia.Vcl.Units {
  using System.Runtime.CompilerServices;
  using Elrevia.Delphi;
  using Elrevia.Delphi.Units;
  using Elrevia.Vcl.Units;

  public class IniFiles {
    /// <summary>
    /// Index 0 gives "0" and index 1 gives "1".
    /// </summary>
    internal static readonly string[] Values;
    static IniFiles() {
      string[] values = new string[2];
      values[0] = "0";
      values[1] = "1";
      Values = values;
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(RTLConsts).TypeHandle);
      IniFiles.InitUnit();
    }

    public static void InitUnit() {
    }
  }
}
