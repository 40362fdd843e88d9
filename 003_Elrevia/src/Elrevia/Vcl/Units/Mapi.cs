/*
 * Forces the System and then the Windows unit classes to initialize, then calls InitializeMapi,
 * whose body is empty; the class is internal to its assembly.
 */
namespace Elrevia.Vcl.Units {
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;
    using Elrevia.Vcl.Units;
    using System.Runtime.CompilerServices;

    internal class Mapi {
        static Mapi() {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
            InitializeMapi();
        }

        internal static void InitializeMapi() {
        }
    }
}
