using Elrevia.Delphi;
using Elrevia.Vcl;
using mui.Units;
namespace mscrextractpath.Units
{
    /// <summary>
    /// Static holder whose constructor sets up its dependencies, including mui, before
    /// this unit.
    /// </summary>
    public class mscrextractpath
    {
        public static TscrExtractPath scrExtractPath;
        /// <summary>
        /// The runtime runs this once, on first use of the type.
        /// </summary>
        static mscrextractpath()
        {
            // Library units are set up in dependency order, and repeated calls have no effect.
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
            // This is a two-way link: mui's constructor triggers this class too. If
            // mui started the chain, this returns without waiting, and its fields may
            // not be set yet.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mui.Units.mui).TypeHandle);
        // Runs only after all the dependencies above.
        Initialization();
        }
        public static void Initialization()
        {
        }
    }
}
