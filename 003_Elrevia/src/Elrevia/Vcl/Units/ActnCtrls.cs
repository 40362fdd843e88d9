/*
 * Fills three readonly lookup tables, then forces the static constructors of a fixed list of other
 * unit classes to run in the listed order, and ends by calling InitializeActions, whose body is
 * empty. The tables are assigned before any dependency runs, so they are already set if one of
 * those constructors reads this class while this one is still running. The tables are internal, so
 * only code in the same assembly can read them, and none of the shown code does.
 */
namespace Elrevia.Vcl.Units {
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;
    using Elrevia.Vcl.Units;
    using System.Runtime.CompilerServices;

    public class ActnCtrls {
        internal static readonly int[] Offset;
        internal static readonly TAlign[] BtnAlignment;
        internal static readonly TScrollDirection[] ArrowDirection;

        static ActnCtrls() {
            int[] numArray1 = new int[] { 0, 1 };
            Offset = numArray1;
            // Entries line up by index with ArrowDirection on the next lines: index 0 pairs
            // alRight with sdRight, 1 alLeft with sdLeft, 2 alBottom with sdDown and 3 alTop with
            // sdUp, so reordering one array alone changes every pairing.
            TAlign[] aaligns1 = new TAlign[] { TAlign.alRight, TAlign.alLeft, TAlign.alBottom, TAlign.alTop };
            BtnAlignment = aaligns1;
            TScrollDirection[] tscrolldirectionArray1 = new TScrollDirection[] { TScrollDirection.sdRight, TScrollDirection.sdLeft, TScrollDirection.sdDown, TScrollDirection.sdUp };
            ArrowDirection = tscrolldirectionArray1;
            // RunClassConstructor runs a type's static constructor only if it has not already run,
            // so each line makes sure that unit is initialized before the next line and before
            // InitializeActions.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Contnrs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ToolWin).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Buttons).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ComCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GraphUtil).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ExtCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ActnMan).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Menus).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ActnList).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ExtActns).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ListActns).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ActnMenus).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Consts).TypeHandle);
            InitializeActions();
        }

        public static void InitializeActions() {
        }
    }
}
