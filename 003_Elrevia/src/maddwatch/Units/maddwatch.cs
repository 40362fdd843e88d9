/*
 * Provides InitAddWatch, a static initializer with an empty body and no effect.
 */
using Elrevia.Delphi;
using mui.Units;

namespace maddwatch.Units {
    public partial class maddwatch {
        public static void InitAddWatch() {
        }
    }
}
