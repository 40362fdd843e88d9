/*
 * Forces the static initialization of the Elrevia framework units, then mextend and mscriptexec,
 * in a fixed order, and then calls the unit's own initialization method. Four public static fields
 * hold state that any code can read or replace. Nothing in this file assigns them.
 */
namespace mplugins {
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
    using Elrevia.Vcl.Registry;
    using mextend;
    using mscriptexec;

    public class Unit {
        /// <summary>
        /// The static constructor never sets this, so it reads as null until other code assigns a
        /// TPlugIns instance.
        /// </summary>
        public static TPlugIns PlugIns;
        /// <summary>
        /// PlugDLL, PlugScript and PlugExec follow the same rule as PlugIns: they are null until
        /// assigned elsewhere, and because they are static, every caller shares them.
        /// </summary>
        public static TStringList PlugDLL;
        public static TStringList PlugScript;
        public static TStringList PlugExec;

        static Unit() {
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
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Registry.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mextend.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscriptexec.Unit).TypeHandle);
            // This runs last, after every listed dependency. A first external call to
            // Unit.mplugins() triggers this constructor before the call, so the method body runs
            // twice: once here and once for the caller.
            mplugins();
        }

        public static void mplugins() {
        }
    }
}
