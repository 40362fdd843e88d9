/*
 * Provides InitProject, a static initializer whose body is empty and has no effect.
 */
using Elrevia.Delphi;
using mUtils.Units;
using mui.Units;
using madddialog.Units;

namespace mproject.Units {
    public partial class mproject {
        public static void InitProject() {
        }
    }
}
