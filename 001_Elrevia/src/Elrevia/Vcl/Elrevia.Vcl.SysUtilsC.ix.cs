/*
 * Declares TSysUtilsUniqueType2, an empty class inheriting TUniqueTypeModifier.
 */
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl {
    public class TSysUtilsUniqueType2 : TUniqueTypeModifier {
    }
}
