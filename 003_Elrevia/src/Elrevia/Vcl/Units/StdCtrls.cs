/*
 * Holds a small BorderStyles value table, forwards SendMessage to the Windows unit, and answers
 * whether a control or any of its parents has a popup menu. The static constructor sets up the
 * table, runs its dependencies' static constructors, and calls InitStdCtrls.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
namespace Elrevia.Vcl.Units {
    public class StdCtrls {
        static StdCtrls() {
            StdCtrls.BorderStyles = new uint[] { 0u, 8388608u }
            ;
            foreach (Type Unit in new Type[] { (typeof(Elrevia.Delphi.Units.System)), (typeof(Messages)), (typeof(WinUtils)), (typeof(Windows)), (typeof(SysUtils)), (typeof(Classes)), (typeof(Controls)), (typeof(Forms)), (typeof(Menus)), (typeof(Graphics)), (typeof(Types)), (typeof(ActnList)), (typeof(Themes)), (typeof(Consts)), (typeof(RTLConsts)) }) {
                RuntimeHelpers.RunClassConstructor(Unit.TypeHandle);
            }
            InitStdCtrls();
        }
        internal static int SendMessage(uint hWnd, uint Msg, int wParam, int lParam) => Elrevia.Vcl.Windows.Unit.SendMessage(hWnd, Msg, wParam, lParam);
        internal static readonly uint[] BorderStyles;
        /// <summary>
        /// Walks up the Parent chain from Control and returns true at the first control with a
        /// PopupMenu. It returns false when Control is null or when no ancestor has one.
        /// </summary>
        internal static bool HasPopup(TControl Control) {
            bool @Result = false;
            if (Control != null) do {
                    if (Control.PopupMenu != null) {
                        @Result = true;
                        return @Result;
                    }
                    Control = Control.Parent;
                } while (Control != null);
            @Result = false;
            return @Result;
        }
        public static void InitStdCtrls() {
        }
    }
}
