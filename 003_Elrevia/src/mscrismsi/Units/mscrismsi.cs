/*
 * Holds a static TscrIsMSI slot. On first use it starts twelve framework units and then mui, and
 * runs an empty Initialization.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using mui.Units;
namespace mscrismsi.Units
{
    /// <summary>
    /// Static holder whose constructor sets up its dependencies, including mui, before
    /// this unit.
    /// </summary>
    public class mscrismsi
    {
        /// <summary>
        /// Stays null after the constructor and gets a value only once other code stores an
        /// instance in it. Every reader shares that one instance.
        /// </summary>
        public static TscrIsMSI scrIsMSI;
        /// <summary>
        /// Runs once. If another thread is already inside it, a second thread that touches the
        /// class waits until it finishes.
        /// </summary>
        static mscrismsi()
        {
            // Each call here does nothing if that unit has already started, so after the first
            // unit to start them, these calls cost little.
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
            // mui's constructor also triggers this class. If that is what started this
            // one, the call returns without waiting, so mui's caches may still be null.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mui.Units.mui).TypeHandle);
        // Called last, so it sees every dependency in whatever state the calls above left it.
        Initialization();
        }
        /// <summary>
        /// Empty body.
        /// </summary>
        public static void Initialization()
        {
        }
    }
}
