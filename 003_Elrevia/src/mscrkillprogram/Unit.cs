/*
 * Initializes the base Elrevia units in a fixed order, then calls this unit's own initialization
 * method. The class has no fields, so that ordering is all it provides.
 */
namespace mscrkillprogram {
    using System.Runtime.CompilerServices;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl.Windows;
    using Elrevia.Vcl.Messages;
    using Elrevia.Vcl.SysUtils;
    using Elrevia.Vcl.Variants;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.Dialogs;
    using Elrevia.Vcl.StdCtrls;
    using Elrevia.Vcl.Buttons;
  
    public class Unit {
        static Unit() {
            // Each of these calls returns without work if the named unit's constructor has already
            // completed. When mui drives loading, all of them have completed by the time it
            // reaches this unit, either directly from mui's list or through earlier units such as
            // mplugins.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.System.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.SysUtils.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Variants.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Dialogs.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Buttons.Unit).TypeHandle);
            mscrkillprogram();
        }

        /// <summary>
        /// Runs once from the static constructor. A direct first call from other code triggers that
        /// constructor first, so the method then runs twice.
        /// </summary>
        public static void mscrkillprogram() {
        }
    }
}
