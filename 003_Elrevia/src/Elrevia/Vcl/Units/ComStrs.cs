/*
 * Holds the resource keys for this unit's error messages; the key strings are looked up through
 * LoadResString, as CheckCommonControl does with sInvalidComCtl32. The static constructor makes
 * sure the System unit has been set up before this one.
 */
namespace Elrevia.Vcl.Units {
  using System.Runtime.CompilerServices;
  using Elrevia.Delphi;
  using Elrevia.Delphi.Units;
  using Elrevia.Vcl.Units;

  public class ComStrs {
    /// <summary>
    /// Each constant is a lookup key of the form unit name, colon, identifier, and the attribute
    /// marks it as a resource key.
    /// </summary>
    [TResourceKeyString]
    public const string sTabFailClear = "Elrevia.Vcl.ComStrs:sTabFailClear";
    [TResourceKeyString]
    public const string sTabFailDelete = "Elrevia.Vcl.ComStrs:sTabFailDelete";
    [TResourceKeyString]
    public const string sTabFailRetrieve = "Elrevia.Vcl.ComStrs:sTabFailRetrieve";
    [TResourceKeyString]
    public const string sTabFailSet = "Elrevia.Vcl.ComStrs:sTabFailSet";
    [TResourceKeyString]
    public const string sTabMustBeMultiLine = "Elrevia.Vcl.ComStrs:sTabMustBeMultiLine";
    [TResourceKeyString]
    public const string sInvalidOwner = "Elrevia.Vcl.ComStrs:sInvalidOwner";
    [TResourceKeyString]
    public const string sPageIndexError = "Elrevia.Vcl.ComStrs:sPageIndexError";
    [TResourceKeyString]
    public const string sInvalidComCtl32 = "Elrevia.Vcl.ComStrs:sInvalidComCtl32";
    static ComStrs() {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      ComStrs.InitUnit();
    }

    public static void InitUnit() {
    }
  }
}
