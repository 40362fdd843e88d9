/*
 * Provides InitDeleteLayout, a static initializer with an empty body and no effect.
 */
using Elrevia.Delphi;
using mUtils.Units;

namespace mdeletelayout.Units {
    public partial class mdeletelayout {
        public static void InitDeleteLayout() {
        }
    }
}
