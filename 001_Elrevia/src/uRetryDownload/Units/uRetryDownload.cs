/*
 * Exposes a single static TmiaProxy field, shared by all code in the process. It is not assigned
 * here, so it stays null until other code sets it. The static constructor forces the Delphi System
 * unit, a set of VCL units, and uTrans to initialize in the listed order, then calls the empty
 * dbx.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace uRetryDownload.Units {
    public class uRetryDownload
    {
        /// <summary>
        /// Starts out null; nothing in this class creates or clears it.
        /// </summary>
        public static TmiaProxy miaProxy;
        /// <summary>
        /// Each RunClassConstructor call does nothing if that type's static constructor has already
        /// run, so repeating it across units costs little.
        /// </summary>
        static uRetryDownload()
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
            RuntimeHelpers.RunClassConstructor(typeof(uTrans.Units.uTrans).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Dialogs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StdCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ExtCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Buttons).TypeHandle);
            dbx();
        }

        public static void dbx()
        {
        }
    }
}
