/*
 * Holds process-wide static fields for a copy operation: a window value, two strings, cancel and
 * finish flags, progress, and a result. Nothing in this class reads or writes them, so other code
 * shares them directly. The static constructor initializes the listed units in order before
 * calling the empty dbw.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace uCopyMedia.Units {
    public class uCopyMedia
    {
        /// <summary>
        /// These are plain static fields with no locking, so every reader and writer sees the same
        /// single copy.
        /// </summary>
        public static int thzWindow;
        public static string thzLocal;
        public static string thzFolder;
        public static bool thzCancelled;
        public static bool thzFinished;
        public static int thzProgress;
        public static string thzProgressText;
        public static bool thzResult;
        static uCopyMedia()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Forms).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mUtils.Units.mUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(uTrans.Units.uTrans).TypeHandle);
            dbw();
        }

        public static void dbw()
        {
        }
    }
}
