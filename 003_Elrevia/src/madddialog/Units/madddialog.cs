/*
 * Provides InitAddDialog, a static initializer whose body is empty, so calling it changes nothing.
 */
using Elrevia.Delphi;
using mUtils.Units;
using mui.Units;
using mproject.Units;

namespace madddialog.Units {
    public partial class madddialog {
        public static void InitAddDialog() {
        }
    }
}
