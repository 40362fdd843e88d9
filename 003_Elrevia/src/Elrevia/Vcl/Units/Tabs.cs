/*
 * Fills eight two-entry lookup tables, six of names and two of sizes, then forces the static
 * constructors of a fixed list of unit classes to run in order and calls InitializeTabs, whose
 * body is empty. The tables are assigned before the dependency units initialize, and all are
 * internal, so only code in the same assembly can read them; none of the shown code does.
 */
namespace Elrevia.Vcl.Units {
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;
    using Elrevia.Vcl.Units;
    using System;
    using System.Runtime.CompilerServices;

    public class Tabs {
        internal static readonly string[] cLeftOrient;
        internal static readonly string[] cLeftDnOrient;
        internal static readonly string[] cLeftDisOrient;
        internal static readonly string[] cRightOrient;
        internal static readonly string[] cRightDnOrient;
        internal static readonly string[] cRightDisOrient;
        internal static readonly int[] cWidthSize;
        internal static readonly int[] cHeightSize;

        static Tabs() {
            // In the six name arrays index 0 holds a LEFT or RIGHT name and index 1 the matching
            // UP or DOWN name, so one index selects the same orientation across all six; the DN
            // and DIS suffixes tell the three arrays of each side apart.
            string[] textArray1 = new string[] { "SBLEFT", "SBUP" };
            cLeftOrient = textArray1;
            string[] textArray2 = new string[] { "SBLEFTDN", "SBUPDN" };
            cLeftDnOrient = textArray2;
            string[] textArray3 = new string[] { "SBLEFTDIS", "SBUPDIS" };
            cLeftDisOrient = textArray3;
            string[] textArray4 = new string[] { "SBRIGHT", "SBDOWN" };
            cRightOrient = textArray4;
            string[] textArray5 = new string[] { "SBRIGHTDN", "SBDOWNDN" };
            cRightDnOrient = textArray5;
            string[] textArray6 = new string[] { "SBRIGHTDIS", "SBDOWNDIS" };
            cRightDisOrient = textArray6;
            // 0x18 and 0x1a are 24 and 26, so reading cWidthSize and cHeightSize at the same index
            // gives 24 by 13 at index 0 and 26 by 12 at index 1.
            int[] numArray1 = new int[] { 0x18, 0x1a };
            cWidthSize = numArray1;
            int[] numArray2 = new int[] { 13, 12 };
            cHeightSize = numArray2;
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ImgList).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ComCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ExtCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Menus).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Math).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Themes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GraphUtil).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Consts).TypeHandle);
            // As with the other hooks, a direct first call to the public InitializeTabs runs this
            // constructor, which calls it, before the call itself runs.
            InitializeTabs();
        }

        public static void InitializeTabs() {
        }
    }
}
