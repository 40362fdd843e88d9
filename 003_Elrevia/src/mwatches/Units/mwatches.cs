/*
 * Provides InitWatches, a static initializer whose body is empty and has no effect.
 */
using Elrevia.Delphi;
using mui.Units;
using mscriptexec.Units;

namespace mwatches.Units {
    public partial class mwatches {
        public static void InitWatches() {
        }
    }
}
