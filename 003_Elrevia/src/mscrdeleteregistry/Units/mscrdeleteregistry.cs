/*
 * Provides a static TscrDeleteRegistry slot and makes twelve framework units start before it on
 * first use. Nothing here creates the instance.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace mscrdeleteregistry.Units
{
    public class mscrdeleteregistry
    {
        /// <summary>
        /// The constructor and Initialization both leave it null, so a read before other code
        /// assigns it returns null.
        /// </summary>
        public static TscrDeleteRegistry scrDeleteRegistry;
        /// <summary>
        /// Runs once on first use. Unlike some sibling units, it does not set up mui.
        /// </summary>
        static mscrdeleteregistry()
        {
            // System goes first and the rest follow in the written order. Each starts at most once
            // in the process, even if another unit has already started it.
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
            // Buttons is the last dependency, so the empty Initialization runs only after all
            // twelve units have started or are partway through starting on this thread.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Buttons).TypeHandle);
        Initialization();
        }
        /// <summary>
        /// No body; there is nothing to set up.
        /// </summary>
        public static void Initialization()
        {
        }
    }
}
