/*
 * On first use of uRetryExtract, runs a fixed chain of static constructors. The order is System,
 * the VCL units from Windows through Forms, uTrans, then Dialogs through ExtCtrls, and last the
 * empty InitializeRetryExtract.
 */
using System.Runtime.CompilerServices;

namespace uRetryExtract.Units
{
    public class uRetryExtract
    {
        static uRetryExtract()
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
            // uTrans sits between Forms and Dialogs, so it starts after Forms and before Dialogs,
            // StdCtrls, Buttons and ExtCtrls. Moving it below them reverses that order.
            RuntimeHelpers.RunClassConstructor(typeof(uTrans.Units.uTrans).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Dialogs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StdCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Buttons).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ExtCtrls).TypeHandle);
            InitializeRetryExtract();
        }

        /// <summary>
        /// The body is empty; it runs once through the static constructor and again on each direct
        /// call, doing nothing either time.
        /// </summary>
        public static void InitializeRetryExtract()
        {
        }
    }
}
