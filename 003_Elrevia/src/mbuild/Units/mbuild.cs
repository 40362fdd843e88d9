/*
 * Holds process-wide build state in static fields, plus an empty InitBuild.
 */
using Elrevia.Delphi;
using ZalnoZa.Units;
using mUtils.Units;
using mautomate.Units;

namespace mbuild.Units {
    public class mbuild {
        /// <summary>
        /// Defaults to false; InitBuild leaves this and the other two fields unchanged.
        /// </summary>
        public static bool IsConsole = false;
        /// <summary>
        /// Stays null until some code assigns it.
        /// </summary>
        public static TBuild Build;
        public static mbuildthread.TBuildThread BuildThread;
        public static void InitBuild() {
        }
    }
}
