/*
 * Keeps a static TscrKillProgram slot. On first use it starts twelve framework units in a fixed
 * order, then runs an empty Initialization. The instance itself is never created here.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace mscrkillprogram.Units
{
    public class mscrkillprogram
    {
        /// <summary>
        /// Null until other code assigns it; all readers share the one static reference.
        /// </summary>
        public static TscrKillProgram scrKillProgram;
        /// <summary>
        /// Runs once on first use. It does not reach mui, so it cannot loop back into it.
        /// </summary>
        static mscrkillprogram()
        {
            // System starts first, then Windows and the rest, in the same order as the other
            // script units.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Forms).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Dialogs).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StdCtrls).TypeHandle);
            // Buttons is the final dependency; no application unit is started from here.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Buttons).TypeHandle);
        // Runs only after all twelve calls above have returned.
        Initialization();
        }
        /// <summary>
        /// Empty; calling it again changes nothing.
        /// </summary>
        public static void Initialization()
        {
        }
    }
}
