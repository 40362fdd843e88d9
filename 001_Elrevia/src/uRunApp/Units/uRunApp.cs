/*
 * Holds process-wide static fields for running a command: the command and parameter strings, hide
 * and wait flags, an int output, and a finished flag. Nothing here reads or writes them, so other
 * code shares them directly. The static constructor initializes the listed units first.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace uRunApp.Units {
    public class uRunApp
    {
        public static string raCmd;
        public static string raParams;
        public static bool raHide;
        public static bool raWait;
        public static int raOut;
        public static bool raFinished;
        /// <summary>
        /// The dependency units are initialized in the listed order before the empty dbz is called.
        /// </summary>
        static uRunApp()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Forms).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mUtils.Units.mUtils).TypeHandle);
            dbz();
        }

        public static void dbz()
        {
        }
    }
}
