/*
 * Provides InitSaveLayout, a static initializer with an empty body and no effect.
 */
using Elrevia.Delphi;
using mUtils.Units;

namespace msavelayout.Units {
    public partial class msavelayout {
        public static void InitSaveLayout() {
        }
    }
}
