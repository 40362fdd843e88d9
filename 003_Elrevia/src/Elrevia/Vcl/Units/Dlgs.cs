/*
 * Runs the System unit's static constructor and then calls the empty InitDlgs hook.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
namespace Elrevia.Vcl.Units {
    public class Dlgs {
        static Dlgs() {
            RuntimeHelpers.RunClassConstructor((typeof(Elrevia.Delphi.Units.System)).TypeHandle);
            InitDlgs();
        }
        public static void InitDlgs() {
        }
    }
}
