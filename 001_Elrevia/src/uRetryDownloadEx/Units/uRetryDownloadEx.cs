/*
 * Exposes a single static TmiaProxyEx field, shared process-wide. It is never assigned here, so it
 * stays null until other code sets it. The static constructor initializes the Delphi System unit
 * and the listed VCL units, with uTrans last, before calling the empty dby.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace uRetryDownloadEx.Units {
    public class uRetryDownloadEx
    {
        /// <summary>
        /// Holds the default null until assigned elsewhere; this class neither creates nor disposes
        /// it.
        /// </summary>
        public static TmiaProxyEx miaProxyEx;
        /// <summary>
        /// This forces dependency initialization in a fixed order; each RunClassConstructor call is
        /// a no-op for a type that is already initialized.
        /// </summary>
        static uRetryDownloadEx()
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
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Buttons).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ExtCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(uTrans.Units.uTrans).TypeHandle);
            dby();
        }

        public static void dby()
        {
        }
    }
}
