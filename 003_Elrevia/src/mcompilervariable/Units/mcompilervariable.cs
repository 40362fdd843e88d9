using Elrevia.Delphi;

namespace mcompilervariable.Units {
    public class mcompilervariable {
        /// <summary>
        /// Empty initialisation hook; calling it has no effect.
        /// </summary>
        public static void InitCompilerVariables() {
        }
    }
}
