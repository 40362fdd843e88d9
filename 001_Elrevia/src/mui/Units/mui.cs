/*
 * Holds the editor's global state as static fields: the main form, fonts, per-line lists for the
 * script view, debugger flags and icon-handle caches. SetHorizontalScrollBar sizes a list box's
 * horizontal scroll range from its widest item plus that item's indent from IndentHash.
 * RunCallback takes a 1-based script line, shows and selects it in ui.Script and, at a breakpoint
 * or while stepping, pumps UI messages until ContinueDebug or BreakRun is set. The static
 * constructor forces the class constructors of every listed unit, registers Finalization and then
 * creates the icon caches through deb.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;

using Elrevia.Delphi;
using Elrevia.Delphi.Units;

using Elrevia.Vcl;
using Elrevia.Vcl.Units;

using Drawing = System.Drawing;

using mautomate.Units;

using mUtils.Units;

using msplash.Units;
using Eslr8.Units;
using uTrans.Units;

using mwizard.Units;

using mwizardedit.Units;

namespace mui.Units {
    public class mui {
        #region static fields
        public static int IndentDepth = 0;
        /// <summary>
        /// This is the main editor form; RunCallback reads ui.Script and calls ui.RefreshWatches
        /// through it. This class never assigns ui, so it must be set before RunCallback is called.
        /// </summary>
        public static TUI ui;
        public static string CurrentLayout;
        public static string CommandSeperator = "-----------oOo-----------";
        public static int LastFindIndex = 0;
        public static int FontWidth = 0;

        #region fonts

        public static TFont fontComment;
        public static TFont fontStatement;
        public static TFont fontLabel;
        public static TFont fontFlowControl;
        public static TFont fontDirective;
        public static TFont fontPlugIn;
        public static TFont fontWindowsInstaller;
        public static TFont fontModifySystem;
        public static TFont fontLine;

        #endregion
        public static bool Validating = false;
        /// <summary>
        /// Of the list fields declared here, this class creates only IconCache and
        /// SelectedIconCache, in deb. Every other list, this one included, starts null until
        /// assigned from outside.
        /// </summary>
        public static TStringList MRUF;
        public static bool Dirty;
        public static string CurrentProjectName;
        public static TPoint LastCursorPos;
        /// <summary>
        /// RunCallback indexes this list by script line minus one, and a non-empty entry marks a
        /// breakpoint on that line. The list therefore needs an entry for every line that can run.
        /// </summary>
        public static TStringList Breakpoints;
        public static string ScriptFile;
        public static TStringList DialogFiles;
        public static TStringList SupportFiles;
        public static TStringList MergeFiles;
        public static mautomate.TProjectStruct ProjectStruct;
        public static TStringList RenderCache;
        public static TStringList ScriptComments;
        /// <summary>
        /// This list runs parallel to the list box items: SetHorizontalScrollBar adds StrToInt of
        /// entry j to the pixel width of item j. Every entry must therefore be an integer string,
        /// and the list must be at least as long as the items.
        /// </summary>
        public static TStringList IndentHash;
        public static TStringList ScriptTypes;
        public static TStringList ScriptReferences;
        public static TStringList ScriptFetches;
        public static TStringList ProhibitedScriptFetches;
        public static TList GlobalLists;

        #region commands used for Renders

        public static TStringList Comments;
        public static TStringList SetVariable;
        public static TStringList xIf;
        public static TStringList xMessageBox;
        public static TStringList DisplayDialog;
        public static TStringList DefComponent;
        public static TStringList SetComponent;
        public static TStringList GetComponent;
        public static TStringList CreateFolder;
        public static TStringList ApplyChanges;
        public static TStringList ConvertPath;
        public static TStringList GetFolderLocation;
        public static TStringList InstallFiles;
        public static TStringList GetSystemSettings;
        public static TStringList CheckVersion;
        public static TStringList EditIni;
        public static TStringList DoesExist;
        public static TStringList RunProgram;
        public static TStringList Short;
        public static TStringList PlugIn;
        public static TStringList ReadReg;
        public static TStringList WriteReg;
        public static TStringList DeleteFiles;
        public static TStringList LocalFiles;
        public static TStringList MediaBlock;
        public static TStringList eLabel;
        public static TStringList gLabel;
        public static TStringList Maths;
        public static TStringList ReadText;
        public static TStringList WriteText;
        public static TStringList GetINI;
        public static TStringList Service;
        public static TStringList Control;
        public static TStringList Driver;
        public static TStringList DSN;
        public static TStringList DeleteReg;
        public static TStringList IsMSI;
        public static TStringList Kill;
        public static TStringList ExtractPath;

        #endregion

        public static TStringList OpaqueClipboard;
        public static string scrForceValue = "";
        public static string scrForceValueX = "";
        public static string scrForceValueY = "";
        public static bool Running;
        /// <summary>
        /// When true, RunCallback pauses on every line, not only on lines that have a breakpoint.
        /// </summary>
        public static bool Stepping;
        /// <summary>
        /// RunCallback sets this to false before it starts waiting. Setting it to true while
        /// messages are being handled ends the wait and lets the script go on.
        /// </summary>
        public static bool ContinueDebug;
        /// <summary>
        /// Setting this also ends RunCallback's wait and makes RunCallback return false. If it is
        /// already set when a pause begins, the do-while still calls HandleMessage once before the
        /// test ends the loop.
        /// </summary>
        public static bool BreakRun;
        public static TStringList VarWatches;

        #region condition keyword handling
        public static int OffTheHook = 0;
        #endregion

        #region debug

        /// <summary>
        /// ReleaseCaches treats each entry in the two caches as an icon handle written as a decimal
        /// string.
        /// </summary>
        public static TStringList IconCache;
        public static TStringList SelectedIconCache;

        #endregion

        public static int SortType = 1;
        public static TShortCut BackShortcut;
        #endregion

        #region METHODS

        /// <summary>
        /// Measures each item's text with the list box's own canvas, so widths follow that canvas's
        /// current font. The largest width plus indent becomes the horizontal scroll extent.
        /// </summary>
        internal static void SetHorizontalScrollBar(TListBox lb) {
            int i = 0;
            int l = 0;
            // j runs from 0 to Count - 1. With no items the loop is skipped and i stays 0, so the
            // extent sent is 5.
            for (int last = lb.Items.Count - 1, j = l; j <= last; j++) {
                // i keeps the largest text-plus-indent sum seen so far. An item is measured twice
                // only when it beats the current maximum.
                if (i < lb.Canvas.TextWidth(lb.Items.get_Strings(j)) + SysUtils.StrToInt(IndentHash.get_Strings(j))) {
                    i = lb.Canvas.TextWidth(lb.Items.get_Strings(j)) + SysUtils.StrToInt(IndentHash.get_Strings(j));
                }
            }
            // Sends the maximum plus 5 pixels as the message named in the trailing comment. For
            // example, items 120 px wide with indent 16 and 90 px wide with indent 40 give
            // max(136, 130) + 5 = 141.
            Windows.SendMessage(lb.Handle, 404/*Messages.LB_SETHORIZONTALEXTENT*/, i + 5, 0);
        }

        /// <summary>
        /// Takes the 1-based number of a script line and returns true to keep running, or false
        /// once BreakRun is set. When the line has no breakpoint and Stepping is off, it only
        /// updates the view and returns.
        /// </summary>
        internal static bool RunCallback(int Line) {
            // Watches are refreshed before any pause, so the values shown while waiting are
            // current for this line.
            ui.RefreshWatches();
            // Clears any earlier selection, so after set_Selected below only the current line is
            // highlighted.
            ui.Script.ClearSelection();
            if ((Line - 1 - ui.Script.TopIndex) * ui.Script.Canvas.TextHeight("0") > ui.Script.ClientHeight) {
                ui.Script.TopIndex = Line - 1;
            }
            // Line is 1-based while list indices are 0-based, hence Line - 1 here and for
            // Breakpoints.
            ui.Script.set_Selected(Line - 1, true);
            ui.Script.ItemIndex = Line - 1;
            // Pauses when the line's breakpoint entry is non-empty or when Stepping is on.
            if (Elrevia.Delphi.Units.System.WStrCmp(Breakpoints.get_Strings(Line - 1), "") != 0 || Stepping) {
                if (Elrevia.Delphi.Units.System.WStrCmp(Breakpoints.get_Strings(Line - 1), "") != 0) {
                    // The sound plays only for breakpoint stops, not for steps. The flags in the
                    // trailing comment play it asynchronously and treat the string as a file name,
                    // so the wait loop below starts without waiting for the sound to end.
                    MMSystem.PlaySound(mUtils.Units.mUtils.EXEDIR + "audio\\stopped_at_breakpoint.wav", 0, 131073/*MMSystem.SND_ASYNC | MMSystem.SND_FILENAME*/);
                }
                // ContinueDebug is reset here, so a value left over from an earlier pause cannot
                // end this one at once.
                ContinueDebug = false;
                // Handling messages one at a time keeps the UI responding while the script is
                // paused. The loop exits only when ContinueDebug or BreakRun becomes true, so one
                // of them must be set by code that runs from a handled message.
                do {
                    Forms.Application.HandleMessage();
                } while (!(ContinueDebug || BreakRun));
            }
            // This is false whenever BreakRun is set, whether it was set during the pause or
            // before the call.
            return !BreakRun;
        }

        /// <summary>
        /// Both counters start at 1 and run to Count inclusive, so entry i - 1 or j - 1 is the one
        /// read. An empty cache skips its loop.
        /// </summary>
        internal static void ReleaseCaches() {
            int l = 1;
            for (int count = IconCache.Count, i = l; i <= count; i++) {
                if (i % 1 == 1) {
                    Windows.DestroyIcon((uint)SysUtils.StrToInt(IconCache.get_Strings(i - 1)));
                }
            }
            int n = 1;
            for (int count = SelectedIconCache.Count, j = n; j <= count; j++) {
                if (j % 1 == 1) {
                    Windows.DestroyIcon((uint)SysUtils.StrToInt(SelectedIconCache.get_Strings(j - 1)));
                }
            }
        }

        #region FINALIZATION
        /// <summary>
        /// ReleaseCaches runs before the two lists are freed because it reads their entries.
        /// Freeing them first would leave it nothing to walk.
        /// </summary>
        public static void Finalization() {
            try {
                ReleaseCaches();
                IconCache.Free();
                SelectedIconCache.Free();
            } finally {}
        }

        #endregion
        #region debug
        /// <summary>
        /// The static constructor calls this last, so both caches exist once the class has
        /// initialized. Finalization depends on them existing.
        /// </summary>
        public static void deb() {
            IconCache = new TStringList();
            SelectedIconCache = new TStringList();
        }
        #endregion
        #endregion

        /// <summary>
        /// Forces each listed type's static constructor, including mplugins, mscrgetinifile and the
        /// many mscr units, before this class sets up its own state. A constructor that already ran
        /// is not run again. One already running on this thread, such as mscrgetinifile, which
        /// forces mui back, is not rerun.
        /// </summary>
        static mui() {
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
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Menus).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ExtCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(uTrans.Units.uTrans).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(msplash.Units.msplash).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mwizard.Units.mwizard).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ShlObj).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mwizardedit.Units.mwizardedit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StdCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Tabs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ImgList).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mUtils.Units.mUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Eslr8.Units.Eslr8).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Registry).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ToolWin).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Types).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.FileCtrl).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ZalnoZa.Units.Codex).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.MMSystem).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ShellAPI).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mextend.Units.mextend).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mautomate.Units.mautomate).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrgetinifile.Units.mscrgetinifile).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Clipbrd).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ActnList).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ActnMan).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ActnCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ActnMenus).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XPStyleActnCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.CustomizeDlg).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.CategoryButtons).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Buttons).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ComCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(maboutent.Units.maboutent).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrcomment.Units.mscrcomment).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrsetvariable.Units.mscrsetvariable).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrif.Units.mscrif).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrmessagebox.Units.mscrmessagebox).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscriptexec.Units.mscriptexec).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mwatches.Units.mwatches).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(maddwatch.Units.maddwatch).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(moptions.Units.moptions).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mproject.Units.mproject).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrdisplaydialog.Units.mscrdisplaydialog).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(madddialog.Units.madddialog).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(msavelayout.Units.msavelayout).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mdeletelayout.Units.mdeletelayout).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrdefinecomponent.Units.mscrdefinecomponent).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrsetcomponent.Units.mscrsetcomponent).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrgetcomponent.Units.mscrgetcomponent).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mbuild.Units.mbuild).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrcreatefolder.Units.mscrcreatefolder).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mapplychanges.Units.mapplychanges).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrconvertpath.Units.mscrconvertpath).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrgetfolderlocation.Units.mscrgetfolderlocation).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrgetsystemsettings.Units.mscrgetsystemsettings).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrcheckfileversion.Units.mscrcheckfileversion).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscreditinifile.Units.mscreditinifile).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrinstallfiles.Units.mscrinstallfiles).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrfilefolderexist.Units.mscrfilefolderexist).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrrunprogram.Units.mscrrunprogram).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrcreateshortcut.Units.mscrcreateshortcut).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mplugins.Units.mplugins).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrreadregistry.Units.mscrreadregistry).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrwriteregistry.Units.mscrwriteregistry).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrdeletefiles.Units.mscrdeletefiles).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrlocalfiles.Units.mscrlocalfiles).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrwebmediablock.Units.mscrwebmediablock).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrlabel.Units.mscrlabel).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrgotolabel.Units.mscrgotolabel).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mnewproject.Units.mnewproject).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrmathematics.Units.mscrmathematics).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mideoptions.Units.mideoptions).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mbatchbuild.Units.mbatchbuild).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrreadtext.Units.mscrreadtext).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrwritetext.Units.mscrwritetext).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrinstallservice.Units.mscrinstallservice).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrcontrolservice.Units.mscrcontrolservice).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrinstallodbcdriver.Units.mscrinstallodbcdriver).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrdsn.Units.mscrdsn).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrdeleteregistry.Units.mscrdeleteregistry).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrismsi.Units.mscrismsi).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrkillprogram.Units.mscrkillprogram).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mbuildthread.Units.mbuildthread).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ListActns).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscrextractpath.Units.mscrextractpath).TypeHandle);
            #endregion
            #region FINALIZATION
            // Hands Finalization to AddFinalization. Finalization reads and frees IconCache and
            // SelectedIconCache, so it depends on deb below having created them.
            Elrevia.Delphi.Units.System.AddFinalization(new _FinalizeHandler(Finalization));
            #endregion
            deb();
        }
    }
}
