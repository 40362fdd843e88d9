/*
 * Provides InitScriptDisplayDialog, a static initializer with an empty body and no effect.
 */
using Elrevia.Delphi;
using mUtils.Units;
using mui.Units;

namespace mscrdisplaydialog.Units {
    public partial class mscrdisplaydialog {
        public static void InitScriptDisplayDialog() {
        }
    }
}
