/*
 * Holds shared user-interface state as static fields and ties two icon caches to the program's
 * start-up and shut-down. The static constructor first runs the class constructors of the
 * framework units and of every script, dialog and build unit it lists, in the written order. It
 * then registers Finalization with Elrevia.Delphi.Units.System, and only after that calls
 * Initialization to create both caches. At shut-down, Finalization passes both caches to
 * ReleaseCaches and then frees them. The lists therefore have to exist by then, and they do once
 * the static constructor has finished.
 */
using Elrevia.Delphi;
using System.Drawing;
using Elrevia.Vcl;
using uTrans.Units;
using msplash.Units;
using mwizard.Units;
using mwizardedit.Units;
using mUtils.Units;
using Eslr8.Units;
using ZalnoZa.Units;
using mextend.Units;
using mautomate.Units;
using mscrgetinifile.Units;
using maboutent.Units;
using mscrcomment.Units;
using mscrsetvariable.Units;
using mscrif.Units;
using mscrmessagebox.Units;
using mscriptexec.Units;
using mwatches.Units;
using maddwatch.Units;
using moptions.Units;
using mproject.Units;
using mscrdisplaydialog.Units;
using madddialog.Units;
using msavelayout.Units;
using mdeletelayout.Units;
using mscrdefinecomponent.Units;
using mscrsetcomponent.Units;
using mscrgetcomponent.Units;
using mbuild.Units;
using mscrcreatefolder.Units;
using mapplychanges.Units;
using mscrconvertpath.Units;
using mscrgetfolderlocation.Units;
using mscrgetsystemsettings.Units;
using mscrcheckfileversion.Units;
using mscreditinifile.Units;
using mscrinstallfiles.Units;
using mscrfilefolderexist.Units;
using mscrrunprogram.Units;
using mscrcreateshortcut.Units;
using mplugins.Units;
using mscrreadregistry.Units;
using mscrwriteregistry.Units;
using mscrdeletefiles.Units;
using mscrlocalfiles.Units;
using mscrwebmediablock.Units;
using mscrlabel.Units;
using mscrgotolabel.Units;
using mnewproject.Units;
using mscrmathematics.Units;
using mideoptions.Units;
using mbatchbuild.Units;
using mscrreadtext.Units;
using mscrwritetext.Units;
using mscrinstallservice.Units;
using mscrcontrolservice.Units;
using mscrinstallodbcdriver.Units;
using DsnCreation.Units;
using mscrdeleteregistry.Units;
using mscrismsi.Units;
using mscrkillprogram.Units;
using mbuildthread.Units;
using mscrextractpath.Units;
namespace AppMain.Units
{
    /// <summary>
    /// Static-only holder with no instance members. Its state is set up the first time any static
    /// member is touched, which runs the static constructor below.
    /// </summary>
    public class UserInterface
    {
        /// <summary>
        /// Fixed divider text shared as a public static field. Because it is a field and not a
        /// const, other code can reassign it at run time, and every later reader sees the new
        /// value.
        /// </summary>
        public static string CommandSeperator = "-----------oOo-----------";
        /// <summary>
        /// Public static flag that starts false and is shared by every caller through the class.
        /// </summary>
        public static bool Validating = false;
        /// <summary>
        /// Public counter that starts at zero and is shared by every caller through the class.
        /// </summary>
        public static int OffTheHook = 0;
        /// <summary>
        /// Created in Initialization and freed in Finalization. It is still null while the static
        /// constructor runs its dependency calls, so code reached from those calls must not read
        /// it.
        /// </summary>
        public static Elrevia.Vcl.TStringList IconCache;
        /// <summary>
        /// Second cache with the same lifetime as IconCache. ReleaseCaches walks it separately, so
        /// the two lists may hold different numbers of entries.
        /// </summary>
        public static Elrevia.Vcl.TStringList SelectedIconCache;
        /// <summary>
        /// Starts at 1 rather than an int field's default of 0, so readers see 1 until something
        /// assigns another value.
        /// </summary>
        public static int SortType = 1;
        /// <summary>
        /// Treats cache entries as text. Any entry passed to DestroyIcon is first parsed with
        /// StrToInt and cast to uint, so each stored entry must be a decimal integer for that parse
        /// to succeed.
        /// </summary>
        internal static void ReleaseCaches()
        {
            // The counter runs from 1 to Count and reads entry index - 1. With Count = 3 it visits
            // entries 0, 1 and 2, and with an empty list the body never runs.
            for (int index = 1; index <= IconCache.Count; index++)
            {
                if (index % 1 == 1)
                    Elrevia.Vcl.Units.Windows.DestroyIcon((uint)Elrevia.Vcl.Units.SysUtils.StrToInt(IconCache.get_Strings(index - 1)));
            }
            // Same 1-based walk over the second cache, started after the first walk ends. The loop
            // test reads Count on every pass, so it always reflects the list's current size.
            for (int index = 1; index <= SelectedIconCache.Count; index++)
            {
                if (index % 1 == 1)
                    Elrevia.Vcl.Units.Windows.DestroyIcon((uint)Elrevia.Vcl.Units.SysUtils.StrToInt(SelectedIconCache.get_Strings(index - 1)));
            }
        }
        /// <summary>
        /// Shut-down handler registered through AddFinalization. It requires Initialization to have
        /// run, because it calls members on both lists with no null check.
        /// </summary>
        public static void Finalization()
        {
            // Must come before the Free calls, because ReleaseCaches reads entries from both
            // lists; freeing first would leave it walking released objects.
            ReleaseCaches();
            // Frees the list object only. The field keeps its reference, so nothing here makes a
            // later read of IconCache see null.
            IconCache.Free();
            SelectedIconCache.Free();
        }
        /// <summary>
        /// Runs once, on first use of any static member. Each RunClassConstructor call runs that
        /// type's static constructor if it has not run yet. A constructor that has finished is
        /// skipped, one running on another thread is waited for, and one already running on this
        /// thread returns at once. A cycle back into a unit that is still starting therefore leaves
        /// that unit's fields as they are at that moment.
        /// </summary>
        static UserInterface()
        {
            // The order follows the list: System, then Windows and the other framework units, then
            // application units. A unit moved further down starts later, after everything listed
            // above it.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Forms).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Dialogs).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Menus).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ExtCtrls).TypeHandle);
            // First application unit in the list. From here on, framework and application units
            // are mixed, and each one starts at exactly this position.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(uTrans.Units.uTrans).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(msplash.Units.msplash).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mwizard.Units.mwizard).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ShlObj).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mwizardedit.Units.mwizardedit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StdCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Tabs).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ImgList).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mUtils.Units.mUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eslr8.Units.Eslr8).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Registry).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ToolWin).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Types).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.FileCtrl).TypeHandle);
            // Every entry uses a full type name, so the using directives above have no effect on
            // which constructors run or when.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZalnoZa.Units.Codex).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.MMSystem).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ShellAPI).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mextend.Units.mextend).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mautomate.Units.mautomate).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mscrgetinifile.Units.mscrgetinifile).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Clipbrd).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ActnList).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ActnMan).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ActnCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ActnMenus).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XPStyleActnCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.CustomizeDlg).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.CategoryButtons).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Buttons).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ComCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(maboutent.Units.maboutent).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mscrcomment.Units.mscrcomment).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mscrsetvariable.Units.mscrsetvariable).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mscrif.Units.mscrif).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mscrmessagebox.Units.mscrmessagebox).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mscriptexec.Units.mscriptexec).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mwatches.Units.mwatches).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(maddwatch.Units.maddwatch).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(moptions.Units.moptions).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mproject.Units.mproject).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mscrdisplaydialog.Units.mscrdisplaydialog).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(madddialog.Units.madddialog).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(msavelayout.Units.msavelayout).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mdeletelayout.Units.mdeletelayout).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mscrdefinecomponent.Units.mscrdefinecomponent).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mscrsetcomponent.Units.mscrsetcomponent).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mscrgetcomponent.Units.mscrgetcomponent).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mbuild.Units.mbuild).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mscrcreatefolder.Units.mscrcreatefolder).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mapplychanges.Units.mapplychanges).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mscrconvertpath.Units.mscrconvertpath).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mscrgetfolderlocation.Units.mscrgetfolderlocation).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mscrgetsystemsettings.Units.mscrgetsystemsettings).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mscrcheckfileversion.Units.mscrcheckfileversion).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mscreditinifile.Units.mscreditinifile).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mscrinstallfiles.Units.mscrinstallfiles).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mscrfilefolderexist.Units.mscrfilefolderexist).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mscrrunprogram.Units.mscrrunprogram).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mscrcreateshortcut.Units.mscrcreateshortcut).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mplugins.Units.mplugins).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mscrreadregistry.Units.mscrreadregistry).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mscrwriteregistry.Units.mscrwriteregistry).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mscrdeletefiles.Units.mscrdeletefiles).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mscrlocalfiles.Units.mscrlocalfiles).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mscrwebmediablock.Units.mscrwebmediablock).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mscrlabel.Units.mscrlabel).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mscrgotolabel.Units.mscrgotolabel).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mnewproject.Units.mnewproject).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mscrmathematics.Units.mscrmathematics).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mideoptions.Units.mideoptions).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mbatchbuild.Units.mbatchbuild).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mscrreadtext.Units.mscrreadtext).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mscrwritetext.Units.mscrwritetext).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mscrinstallservice.Units.mscrinstallservice).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mscrcontrolservice.Units.mscrcontrolservice).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mscrinstallodbcdriver.Units.mscrinstallodbcdriver).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DsnCreation.Units.mscrdsn).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mscrdeleteregistry.Units.mscrdeleteregistry).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mscrismsi.Units.mscrismsi).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mscrkillprogram.Units.mscrkillprogram).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mbuildthread.Units.mbuildthread).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ListActns).TypeHandle);
            // Last dependency. By the lines below, every listed unit has either started or is
            // partway through starting higher up in this thread's chain.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mscrextractpath.Units.mscrextractpath).TypeHandle);
            // Registers the shut-down handler that frees the caches; nothing else in this file
            // releases them.
            Elrevia.Delphi.Units.System.AddFinalization(new Elrevia.Delphi._FinalizeHandler(Finalization));
        // Creates the caches last, after every dependency has started, so they are null throughout
        // all the calls above.
        Initialization();
        }
        /// <summary>
        /// Public and can be called again. A second call replaces both fields with new empty lists
        /// and drops the old ones without calling ReleaseCaches or Free on them.
        /// </summary>
        public static void Initialization()
        {
            // Starts empty, with Count 0 until other code adds entries, so ReleaseCaches on a
            // fresh cache does nothing.
            IconCache = new Elrevia.Vcl.TStringList();
            SelectedIconCache = new Elrevia.Vcl.TStringList();
        }
    }
}
