/*
 * Keeps build progress and result values in static fields, shared by every caller in the process.
 * InitBuildThread has an empty body and resets none of them.
 */
using Elrevia.Delphi;
using mUtils.Units;
using umergemod.Units;
using ZalnoZa.Units;
using mautomate.Units;
using mplugins.Units;
using uDlgAPIIntfOp.Units;
using uMIASysInfo.Units;
using MSIDBWrap.Units;
using mscriptexec.Units;
using mbuild.Units;

namespace mbuildthread.Units {
    public class mbuildthread {
        /// <summary>
        /// Like Finished and Success below, this starts false and keeps its last value between
        /// builds unless it is cleared.
        /// </summary>
        public static bool Cancelled;
        public static bool Finished;
        public static bool Success;
        public static string UpdateString;
        public static string CompressionProfile;
        /// <summary>
        /// Starts at zero; the string fields start null.
        /// </summary>
        public static int BuildForm;
        public static string SetupEXE;
        public static string SetupMSI;
        public static void InitBuildThread() {
        }
    }
}
