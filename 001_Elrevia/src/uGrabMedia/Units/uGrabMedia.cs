/*
 * Keeps process-wide static state for a grab operation: connection strings, resume, cancel and
 * finish flags, progress, and a result. GrabProgress is the only code here that touches this
 * state; it records progress and reports whether work should continue. The static constructor
 * initializes its dependency units in order first.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace uGrabMedia.Units {
    public class uGrabMedia
    {
        /// <summary>
        /// These are shared static fields with no synchronization; whatever code sets thyCancelled
        /// is what GrabProgress reads back.
        /// </summary>
        public static int thyWindow;
        public static string thyURL;
        public static string thyLocal;
        public static string thyServer;
        public static string thyPort;
        public static string thyUser;
        public static string thyPass;
        public static bool thyResume;
        public static bool thyCancelled;
        public static bool thyFinished;
        public static int thyProgress;
        public static string thyProgressText;
        public static bool thyResult;
        static uGrabMedia()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Forms).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mUtils.Units.mUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(uDlgAPIIntfOp.Units.uDlgAPIIntfOp).TypeHandle);
            dbv();
        }


        /// <summary>
        /// Stores Position and Text into thyProgress and thyProgressText, then returns the negation
        /// of thyCancelled. For example, with thyCancelled false, GrabProgress(40, "x") sets
        /// thyProgress to 40 and returns true. Once thyCancelled becomes true, every later call
        /// still updates progress but returns false.
        /// </summary>
        internal static bool GrabProgress(int Position, string Text)
        {
            bool result = false;
            uGrabMedia.thyProgress = Position;
            uGrabMedia.thyProgressText = Text;
            result = !uGrabMedia.thyCancelled;
            return result;
        }

        public static void dbv()
        {
        }
    }
}
