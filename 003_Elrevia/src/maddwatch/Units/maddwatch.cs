using Elrevia.Delphi;
using AppMain.Units;

namespace maddwatch.Units {
    public class maddwatch {
        /// <summary>
        /// Empty initialisation hook; calling it has no effect.
        /// </summary>
        public static void InitAddWatch() {
        }
    }
}
