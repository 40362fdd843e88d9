/*
 * Provides InitCompilerVariables, a static initializer whose body is empty and has no effect.
 */
using Elrevia.Delphi;

namespace mcompilervariable.Units {
    public partial class mcompilervariable {
        public static void InitCompilerVariables() {
        }
    }
}
