/*
 * On first use, runs the System unit, then the VCL units including ImgList and ComCtrls, then mui,
 * and finally the empty InitializeScriptMessageBox.
 */
using System.Runtime.CompilerServices;

namespace mscrmessagebox.Units
{
    public partial class mscrmessagebox
    {
        /// <summary>
        /// This list differs from the plain script-step list only by ImgList and ComCtrls, which
        /// come after StdCtrls and before Buttons. Keep them in that slot if the list is edited,
        /// since the calls run in order.
        /// </summary>
        static mscrmessagebox()
        {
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
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ImgList).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ComCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Buttons).TypeHandle);
            // mui follows every VCL unit, matching the other script-step units.
            RuntimeHelpers.RunClassConstructor(typeof(mui.Units.mui).TypeHandle);
            // This call runs last, once mui's static constructor has finished.
            InitializeScriptMessageBox();
        }

        /// <summary>
        /// The body is empty; the first call to it also triggers the chain above.
        /// </summary>
        public static void InitializeScriptMessageBox()
        {
        }
    }
}
