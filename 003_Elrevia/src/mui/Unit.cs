/*
 * Sets two shared values, then forces the static initialization of the Elrevia framework units and
 * the program's other units in one fixed order, and finally calls its own initialization method.
 * Reaching this type therefore loads every unit listed, and the list's order decides which
 * constructors run first. Some listed units name mui in their own constructors, and the runtime
 * answers such a call with an immediate return on the same thread. That is why both fields are set
 * before any dependency runs.
 */
namespace mui {
    using System.Runtime.CompilerServices;

    using Elrevia.Delphi.System;
    using Elrevia.Vcl.Windows;
    using Elrevia.Vcl.Messages;
    using Elrevia.Vcl.SysUtils;
    using Elrevia.Vcl.Variants;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.Dialogs;
    using Elrevia.Vcl.Menus;
    using Elrevia.Vcl.ExtCtrls;
    using Elrevia.Vcl.StdCtrls;
    using Elrevia.Vcl.Tabs;
    using Elrevia.Vcl.ImgList;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.Controls;
    using mUtils;
    using Elrevia.Vcl.ComCtrls;
    using Elrevia.Vcl.ToolWin;
    using Elrevia.Vcl.Types;
    using ZalnoZa.Codex;
    using Elrevia.Vcl.MMSystem;
    using Elrevia.Vcl.ShellAPI;
    using mextend;
    using mautomate;
    using mscrgetinifile;
    using Elrevia.Vcl.Clipbrd;
    using mabout;
    using mscrcomment;
    using mscrsetvariable;
    using mscrif;
    using mscrmessagebox;
    using mscriptexec;
    using mwatches;
    using maddwatch;
    using moptions;
    using mproject;
    using mscrdisplaydialog;
    using madddialog;
    using msavelayout;
    using mdeletelayout;
    using mscrdefinecomponent;
    using mscrsetcomponent;
    using mscrgetcomponent;
    using mbuild;
    using mscrcreatefolder;
    using mapplychanges;
    using mscrconvertpath;
    using mscrgetfolderlocation;
    using mscrgetsystemsettings;
    using mscrcheckfileversion;
    using mscreditinifile;
    using mscrinstallfiles;
    using mscrfilefolderexist;
    using mscrrunprogram;
    using mscrcreateshortcut;
    using mplugins;
    using mscrreadregistry;
    using mscrwriteregistry;
    using mscrdeletefiles;
    using mscrlocalfiles;
    using mscrwebmediablock;
    using mscrlabel;
    using mscrgotolabel;
    using mnewproject;
    using mscrmathematics;
    using mideoptions;
    using mbatchbuild;
    using mscrreadtext;
    using mscrwritetext;
    using mscrinstallservice;
    using mscrcontrolservice;
    using mscrinstallodbcdriver;
    using mscrdsn;
    using mscrdeleteregistry;
    using mscrismsi;
    using mscrkillprogram;
    using mbuildthread;

    /// <summary>
    /// A static-only holder. The constructor below runs once, when the type is first used or first
    /// named in a RunClassConstructor call.
    /// </summary>
    public class Unit {
        /// <summary>
        /// Public and settable from any code. The constructor gives it its separator text before
        /// any dependency runs.
        /// </summary>
        public static string CommandSeperator;
        /// <summary>
        /// Starts false. Like CommandSeperator, it is a single value that every caller shares.
        /// </summary>
        public static bool Validating;

        static Unit() {
            // Both fields are set before the dependency list so that units calling back into mui
            // mid-load, such as mscrgetinifile and mscrismsi, see these values when that call
            // returns at once.
            CommandSeperator = "-----------oOo-----------";
            Validating = false;
            // Base Elrevia units come first, so the command units listed later find the framework
            // ready.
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
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Menus.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ExtCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Tabs.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ImgList.Unit).TypeHandle);
            // From here on, the order mixes program units such as mUtils with further Elrevia
            // units. Each constructor runs in the position given, so moving an entry changes which
            // later constructors find it already done.
            RuntimeHelpers.RunClassConstructor(typeof(mUtils.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ComCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ToolWin.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ZalnoZa.Codex.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.MMSystem.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ShellAPI.Unit).TypeHandle);
            // mextend and mscriptexec run before mplugins. When mplugins' constructor names them
            // again, those calls return without work.
            RuntimeHelpers.RunClassConstructor(typeof(mextend.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mautomate.Unit).TypeHandle);
            // Trace from a cold start entering mui: this call starts mscrgetinifile, whose
            // constructor names mui. mui is still running on this thread, so that call returns at
            // once with CommandSeperator and Validating already set, and mscrgetinifile then
            // finishes.
            RuntimeHelpers.RunClassConstructor(typeof(mscrgetinifile.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Clipbrd.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mabout.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrcomment.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrsetvariable.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrif.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrmessagebox.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscriptexec.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mwatches.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(maddwatch.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(moptions.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mproject.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrdisplaydialog.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(madddialog.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(msavelayout.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mdeletelayout.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrdefinecomponent.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrsetcomponent.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrgetcomponent.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mbuild.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrcreatefolder.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mapplychanges.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrconvertpath.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrgetfolderlocation.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrgetsystemsettings.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrcheckfileversion.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscreditinifile.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrinstallfiles.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrfilefolderexist.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrrunprogram.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrcreateshortcut.Unit).TypeHandle);
            // mplugins initializes Elrevia.Vcl.Registry if nothing earlier has. By the time
            // mscrdsn and mscrinstallodbcdriver are reached below, their Registry calls return
            // without work.
            RuntimeHelpers.RunClassConstructor(typeof(mplugins.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrreadregistry.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrwriteregistry.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrdeletefiles.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrlocalfiles.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrwebmediablock.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrlabel.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrgotolabel.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mnewproject.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrmathematics.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mideoptions.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mbatchbuild.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrreadtext.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrwritetext.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrinstallservice.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrcontrolservice.Unit).TypeHandle);
            // These units repeat base Elrevia calls that are complete by now. So each call here
            // only runs that unit's own constructor body and its empty initialization method.
            RuntimeHelpers.RunClassConstructor(typeof(mscrinstallodbcdriver.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrdsn.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrdeleteregistry.Unit).TypeHandle);
            // mscrismsi names mui in its constructor. Because mui is mid-initialization on this
            // thread, that call returns immediately, and mscrismsi completes with mui's fields
            // already set.
            RuntimeHelpers.RunClassConstructor(typeof(mscrismsi.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrkillprogram.Unit).TypeHandle);
            // This is the last dependency. If any constructor in this list throws, the list stops
            // at that point and mui's type becomes unusable: every later access throws a
            // TypeInitializationException.
            RuntimeHelpers.RunClassConstructor(typeof(mbuildthread.Unit).TypeHandle);
            // Runs only after every listed unit. A direct first call to Unit.mui() from other code
            // triggers this whole constructor, so the full list loads before the method's own body
            // runs.
            mui();
        }

        /// <summary>
        /// Has no statements, so mui's load-time effect is the two field values and the
        /// initialization order above.
        /// </summary>
        public static void mui() {

        }
    }
}
