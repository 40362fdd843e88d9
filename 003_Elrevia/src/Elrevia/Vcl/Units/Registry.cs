/*
 * Converts between the registry data-type enumeration and the native type codes, tests whether a
 * key path is relative, and raises the error for a wrong value type. It also keeps a two-entry
 * string table and initializes its dependent units.
 */
namespace Elrevia.Vcl.Units {
  using System.Runtime.CompilerServices;
  using Elrevia.Delphi;
  using Elrevia.Delphi.Units;
  using Elrevia.Vcl.Units;

  public class Registry {
    internal static readonly string[] Values;
    static Registry() {
      string[] values = new string[2];
      values[0] = "0";
      values[1] = "1";
      Values = values;
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(IniFiles).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(RTLConsts).TypeHandle);
      Registry.InitUnit();
    }

    /// <summary>
    /// Always throws ERegistryException, formatting the SInvalidRegType resource text with Name as
    /// its only argument.
    /// </summary>
    internal static void ReadError(string Name) {
      object[] args = new object[1];
      args[0] = Name;
      throw ERegistryException.CreateFmt(ERegistryException.RegistryExceptionMetaclass.RegistryExceptionPrototype, Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts), "Elrevia.Vcl.RTLConsts:SInvalidRegType"), args);
    }

    /// <summary>
    /// A path is absolute only when it is non-empty and starts with a backslash; an empty string
    /// counts as relative.
    /// </summary>
    internal static bool IsRelative(string Value) {
      int relative;
      if ((Elrevia.Delphi.Units.System.WStrCmp(Value, "") != 0) && (Value[0] == '\\')) {
        relative = 0;
      } else {
        relative = 1;
      }

      return relative != 0;
    }

    /// <summary>
    /// Maps to the registry codes REG_SZ (1), REG_EXPAND_SZ (2), REG_BINARY (3) and REG_DWORD (4);
    /// any other value, including rdUnknown, gives 0.
    /// </summary>
    internal static int RegDataToDataType(TRegDataType Value) {
      int dataType;
      switch (Value) {
        case TRegDataType.rdString : dataType = 1; break;
        case TRegDataType.rdExpandString : dataType = 2; break;
        case TRegDataType.rdInteger : dataType = 4; break;
        case TRegDataType.rdBinary : dataType = 3; break;
        default : dataType = 0; break;
      }
      return dataType;
    }

    /// <summary>
    /// This is the inverse of RegDataToDataType for 1 to 4, but every other code becomes rdUnknown.
    /// A code such as 7 therefore comes back as 0 after a round trip.
    /// </summary>
    internal static TRegDataType DataTypeToRegData(int Value) {
      TRegDataType regData;
      if (Value == 1) {
        regData = TRegDataType.rdString;
      } else {
        if (Value == 2) {
          regData = TRegDataType.rdExpandString;
        } else {
          if (Value == 4) {
            regData = TRegDataType.rdInteger;
          } else {
            if (Value == 3) {
              regData = TRegDataType.rdBinary;
            } else {
              regData = TRegDataType.rdUnknown;
            }
          }
        }
      }

      return regData;
    }

    public static void InitUnit() {
    }
  }
}
