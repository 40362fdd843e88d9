/*
 * Fills a 55-entry table of unsigned codes, starts two flags at false, then forces the static
 * constructors of a fixed list of unit classes to run in order, UrlMon and Mapi among them, and
 * finally calls InitializeExtActions, whose body is empty. The table and flags are internal, so
 * only code in the same assembly can read them, and none of the shown code does.
 */
namespace Elrevia.Vcl.Units {
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;
    using Elrevia.Vcl.Units;
    using System.Runtime.CompilerServices;

    public class ExtActns {
        internal static readonly uint[] BindStatusCode;
        internal static bool UrlMonChecked;
        internal static bool SupportsDownLoad;

        static ExtActns() {
            // The values are not unique: 26 through 33 each appear twice, so a search of the table
            // by value stops at the first of the two positions.
            uint[] numArray1 = new uint[] { 
                1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 
                11, 12, 13, 14, 15, 0x10, 0x11, 0x12, 0x13, 20, 
                21, 0x16, 0x17, 0x18, 0x19, 0x1a, 0x1b, 0x1c, 0x1d, 30, 
                0x1f, 0x20, 0x21, 0x1a, 0x1b, 0x1c, 0x1d, 30, 0x1f, 0x20, 
                0x21, 0x22, 0x23, 0x24, 0x25, 0x26, 0x27, 40, 0x29, 42, 
                0x2b, 0x2c, 0x2d, 0x2e, 0x2f
             };
            // Readonly fixes only the array reference; its elements can still be written.
            BindStatusCode = numArray1;
            // Static bool fields already default to false, so these two assignments state the
            // start value rather than change it.
            UrlMonChecked = false;
            SupportsDownLoad = false;
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ComCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ActnList).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(StdActns).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ShellAPI).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Dialogs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ExtDlgs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ImgList).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(UrlMon).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ActiveX).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CommCtrl).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Mapi).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Consts).TypeHandle);
            InitializeExtActions();
        }

        public static void InitializeExtActions() {
        }
    }
}
