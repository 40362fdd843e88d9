/*
 * Runs the static constructors of the System, Windows, Messages and Types unit classes before this
 * class is first used, then calls the empty InitCommDlg hook.
 */
using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
namespace Elrevia.Vcl.Units {
    internal class CommDlg : Elrevia.Vcl.CommDlg.Unit {
        static CommDlg() {
            foreach (Type Unit in new Type[] { (typeof(Elrevia.Delphi.Units.System)), (typeof(Windows)), (typeof(Messages)), (typeof(Types)) }) {
                RuntimeHelpers.RunClassConstructor(Unit.TypeHandle);
            }
            InitCommDlg();
        }
        internal static void InitCommDlg() {
        }
    }
}
