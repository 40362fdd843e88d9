/*
 * Declares the shared scrGetINI form reference and, in its static constructor, forces the listed
 * units to initialize in order before calling dec; dec has no body, so scrGetINI is left null by
 * this class.
 */
using System.Runtime.CompilerServices;

using Elrevia.Delphi;

using mui.Units;

namespace mscrgetinifile.Units {
    public class mscrgetinifile {
        #region DECLARES

        public static TscrGetINI scrGetINI;

        #endregion

        static mscrgetinifile() {
            #region Run Class Contructors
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
            // mui's static constructor also forces this class's constructor, so the two depend on
            // each other. If one of them is already initializing on the current thread, the
            // runtime returns at once instead of rerunning or waiting for it, and the other sees
            // that class's fields as they stand at that moment.
            RuntimeHelpers.RunClassConstructor(typeof(mui.Units.mui).TypeHandle);
            #endregion
            // dec is empty, so the only effect of this constructor is the ordered initialization
            // of the units above.
            dec();
        }
        #region INITIALIZATION
        public static void dec() {
        }
        #endregion
    }
}
