/*
 * On first use, starts twelve framework units and then mui, and runs an empty Initialization. The
 * class keeps no fields of its own.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using mui.Units;
namespace mscrgetinifile.Units
{
    /// <summary>
    /// Static holder whose constructor sets up its dependencies, including mui, before
    /// this unit.
    /// </summary>
    public class mscrgetinifile
    {
        /// <summary>
        /// Triggered by the first access to the type or by a RunClassConstructor call naming it. It
        /// runs at most once per process.
        /// </summary>
        static mscrgetinifile()
        {
            // The framework units come before mui, so they have started no matter which side of
            // the mui cycle this constructor runs on.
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
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Buttons).TypeHandle);
            // mui triggers this class from its own constructor. Reached that way, this
            // returns without waiting, before mui has created its caches.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mui.Units.mui).TypeHandle);
        // Runs after the mui call returns, whether or not mui has finished.
        Initialization();
        }
        /// <summary>
        /// Empty, so calling it again has no effect.
        /// </summary>
        public static void Initialization()
        {
        }
    }
}
