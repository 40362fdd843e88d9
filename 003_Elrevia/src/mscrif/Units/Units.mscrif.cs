/*
 * On first use of mscrif, starts the Delphi System unit, eleven VCL units, then mui and mautomate
 * through their static constructors. It then calls the empty InitializeScriptIf.
 */
using System.Runtime.CompilerServices;

namespace mscrif.Units
{
    public partial class mscrif
    {
        /// <summary>
        /// Runs the VCL chain, then mui, then mautomate, so each starts only after the
        /// units before it.
        /// </summary>
        static mscrif()
        {
            // System goes first, as in every unit list in this program.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Forms).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Dialogs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StdCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Buttons).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mui.Units.mui).TypeHandle);
            // mautomate comes after mui; keep that relative order if lines are added.
            RuntimeHelpers.RunClassConstructor(typeof(mautomate.Units.mautomate).TypeHandle);
            // This call runs only after mautomate's static constructor has returned, so code added
            // here can rely on every unit above being started.
            InitializeScriptIf();
        }

        /// <summary>
        /// The body is empty, so a direct call does nothing, though the first call also triggers
        /// the chain above.
        /// </summary>
        public static void InitializeScriptIf()
        {
        }
    }
}
