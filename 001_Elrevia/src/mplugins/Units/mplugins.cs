/*
 * Holds the plugin state the program shares: a PlugIns form reference and three string lists,
 * PlugDLL, PlugScript and PlugExec. The static constructor first forces the class constructors of
 * the units this one depends on, so their globals exist before anything here runs. It then calls
 * ded to create the three lists. This class never assigns PlugIns, so the field stays null until
 * code outside the class sets it.
 */
using System.Runtime.CompilerServices;

using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

using mui.Units;

using uTrans.Units;

using mextend.Units;

namespace mplugins.Units {
    public class mplugins {
        #region DECLARES
        public static TPlugIns PlugIns;
        public static TStringList PlugDLL;
        public static TStringList PlugScript;
        public static TStringList PlugExec;

        #endregion

        /// <summary>
        /// RuntimeHelpers.RunClassConstructor runs a type's static constructor at most once.
        /// Listing the dependencies here fixes the order in which they initialize, ahead of this
        /// class, without running any of them twice.
        /// </summary>
        static mplugins() {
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
            RuntimeHelpers.RunClassConstructor(typeof(uTrans.Units.uTrans).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Registry).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mextend.Units.mextend).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscriptexec.Units.mscriptexec).TypeHandle);
            #endregion
            // ded runs only after every dependency above has initialized. From then on the three
            // lists are empty objects rather than null.
            ded();
        }

        #region INITIALIZATION
        /// <summary>
        /// Creates the plugin lists that the main window fills from the registry (PlugIns is the
        /// form that melvirio creates).
        /// </summary>
        public static void ded() {
            PlugDLL = new TStringList();
            PlugScript = new TStringList();
            PlugExec = new TStringList();
        }
        #endregion
    }
}
