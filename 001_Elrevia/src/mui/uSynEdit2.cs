// The mui.Unit under UNIT_REPEATS repeats the built mui.Units.mui (001 Units/mui.cs); the runtime types under
// FLAT_REPEATS repeat those of 003 Elrevia/Delphi/Elrevia.Delphi.cs and src/Elrevia/Delphi/Types.cs, which are built.
// They stay out.
using System;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Types;

namespace mui
{
#if UNIT_REPEATS
    public class Unit
    {
        public static int IndentDepth;
        public static T_1 ui;
        public static string CurrentLayout;
        public static string CommandSeperator;
        public static int LastFindIndex;
        public static int FontWidth;
        public static TFont fontComment;
        public static TFont fontStatement;
        public static TFont fontLabel;
        public static TFont fontFlowControl;
        public static TFont fontDirective;
        public static TFont fontPlugIn;
        public static TFont fontWindowsInstaller;
        public static TFont fontModifySystem;
        public static TFont fontLine;
        public static bool Validating;
        public static TStringList MRUF;
        public static bool Dirty;
        public static string CurrentProjectName;
        public static TPoint LastCursorPos;
        public static TStringList Breakpoints;
        public static string ScriptFile;
        public static TStringList DialogFiles;
        public static TStringList SupportFiles;
        public static mautomate.TProjectStruct ProjectStruct;
        public static TStringList RenderCache;
        public static TStringList ScriptComments;
        public static TStringList IndentHash;
        public static TStringList ScriptTypes;
        public static TStringList ScriptReferences;
        public static TStringList ScriptFetches;
        public static TStringList ProhibitedScriptFetches;
        public static TList GlobalLists;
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
        public static TStringList OpaqueClipboard;
        public static bool Running;
        public static bool Stepping;
        public static bool ContinueDebug;
        public static bool BreakRun;
        public static TStringList VarWatches;

        /// <summary>
        /// Runs once, before any member of this class is first used. It forces the static
        /// constructors of every unit listed below to run first, in list order, and then calls
        /// mui().
        /// </summary>
        static Unit() {
            CommandSeperator = "-----------oOo-----------";
            Validating = false;
            // The order of this list is the order in which the units are set up. A unit that needs
            // another unit to be ready must come after it here.
            System.Type[] usedUnits = {
                typeof(Elrevia.Delphi.System.Unit),
                typeof(Elrevia.Vcl.Windows.Unit),
                typeof(Elrevia.Vcl.Messages.Unit),
                typeof(Elrevia.Vcl.SysUtils.Unit),
                typeof(Elrevia.Vcl.Variants.Unit),
                typeof(Elrevia.Vcl.Classes.Unit),
                typeof(Elrevia.Vcl.Graphics.Unit),
                typeof(Elrevia.Vcl.Controls.Unit),
                typeof(Elrevia.Vcl.Forms.Unit),
                typeof(Elrevia.Vcl.Dialogs.Unit),
                typeof(Elrevia.Vcl.Menus.Unit),
                typeof(Elrevia.Vcl.ExtCtrls.Unit),
                typeof(Elrevia.Vcl.StdCtrls.Unit),
                typeof(Elrevia.Vcl.Tabs.Unit),
                typeof(Elrevia.Vcl.ImgList.Unit),
                typeof(mUtils.Unit),
                typeof(Elrevia.Vcl.ComCtrls.Unit),
                typeof(Elrevia.Vcl.ToolWin.Unit),
                typeof(Elrevia.Vcl.Types.Unit),
                typeof(ZalnoZa.Codex.Unit),
                typeof(Elrevia.Vcl.MMSystem.Unit),
                typeof(Elrevia.Vcl.ShellAPI.Unit),
                typeof(mextend.Unit),
                typeof(mautomate.Unit),
                typeof(mscrgetinifile.Unit),
                typeof(Elrevia.Vcl.Clipbrd.Unit),
                typeof(mabout.Unit),
                typeof(mscrcomment.Unit),
                typeof(mscrsetvariable.Unit),
                typeof(mscrif.Unit),
                typeof(mscrmessagebox.Unit),
                typeof(mscriptexec.Unit),
                typeof(mwatches.Unit),
                typeof(maddwatch.Unit),
                typeof(moptions.Unit),
                typeof(mproject.Unit),
                typeof(mscrdisplaydialog.Unit),
                typeof(madddialog.Unit),
                typeof(msavelayout.Unit),
                typeof(mdeletelayout.Unit),
                typeof(mscrdefinecomponent.Unit),
                typeof(mscrsetcomponent.Unit),
                typeof(mscrgetcomponent.Unit),
                typeof(mbuild.Unit),
                typeof(mscrcreatefolder.Unit),
                typeof(mapplychanges.Unit),
                typeof(mscrconvertpath.Unit),
                typeof(mscrgetfolderlocation.Unit),
                typeof(mscrgetsystemsettings.Unit),
                typeof(mscrcheckfileversion.Unit),
                typeof(mscreditinifile.Unit),
                typeof(mscrinstallfiles.Unit),
                typeof(mscrfilefolderexist.Unit),
                typeof(mscrrunprogram.Unit),
                typeof(mscrcreateshortcut.Unit),
                typeof(mplugins.Unit),
                typeof(mscrreadregistry.Unit),
                typeof(mscrwriteregistry.Unit),
                typeof(mscrdeletefiles.Unit),
                typeof(mscrlocalfiles.Unit),
                typeof(mscrwebmediablock.Unit),
                typeof(mscrlabel.Unit),
                typeof(mscrgotolabel.Unit),
                typeof(mnewproject.Unit),
                typeof(mscrmathematics.Unit),
                typeof(mideoptions.Unit),
                typeof(mbatchbuild.Unit),
                typeof(mscrreadtext.Unit),
                typeof(mscrwritetext.Unit),
                typeof(mscrinstallservice.Unit),
                typeof(mscrcontrolservice.Unit),
                typeof(mscrinstallodbcdriver.Unit),
                typeof(mscrdsn.Unit),
                typeof(mscrdeleteregistry.Unit),
                typeof(mscrismsi.Unit),
                typeof(mscrkillprogram.Unit),
                typeof(mbuildthread.Unit)
            };
            // RunClassConstructor runs each static constructor at most once, so a unit that has
            // already been set up elsewhere is not set up again.
            foreach (System.Type usedUnit in usedUnits)
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(usedUnit.TypeHandle);
            mui();
        }

        /// <summary>
        /// Sizes the list box's horizontal scroll range so the widest item can be scrolled into
        /// view. Each item's width is its text width plus the indent stored at the same index in
        /// IndentHash.
        /// </summary>
        internal static void SetHorizontalScrollBar(TListBox lb) {
            int maxWidth = 0;
            for (int i = 0; i < lb.Items.Count; i++) {
                // IndentHash must hold at least as many entries as the list box, and every entry
                // must be an integer string. A missing entry raises an index error, and a
                // non-numeric one makes StrToInt raise.
                if (maxWidth < lb.Canvas.TextWidth(lb.Items.get_Strings(i)) + Elrevia.Vcl.SysUtils.Unit.StrToInt(IndentHash.get_Strings(i)))
                    maxWidth = lb.Canvas.TextWidth(lb.Items.get_Strings(i)) + Elrevia.Vcl.SysUtils.Unit.StrToInt(IndentHash.get_Strings(i));
            }
            // Message 404 is sent with the widest item plus a 5 pixel margin. For example, items
            // of 120 and 80 pixels with indents of 16 and 32 give max(136, 112) + 5 = 141.
            Elrevia.Vcl.Windows.Unit.SendMessage(lb.Handle, 404, maxWidth + 5, 0);
        }

        /// <summary>
        /// Called for each script line as it runs, with a 1-based line number. It highlights the
        /// line and, at a breakpoint or while stepping, waits until the user continues or stops. It
        /// returns false when the run should stop.
        /// </summary>
        internal static bool RunCallback(int Line) {
            ui.RefreshWatches();
            ui.Script.ClearSelection();
            // The line is scrolled to the top only when it lies below the visible area, measured
            // as rows past TopIndex times the height of "0". Lines above TopIndex give a negative
            // value and are not scrolled to.
            if (((Line - 1 - ui.Script.TopIndex) * ui.Script.Canvas.TextHeight("0")) > ui.Script.ClientHeight)
                ui.Script.TopIndex = Line - 1;
            ui.Script[Line - 1] = true;
            ui.Script.ItemIndex = Line - 1;
            // A non-empty entry in Breakpoints at this line's index marks a breakpoint.
            // Breakpoints must therefore have at least as many entries as the script has lines.
            if (Elrevia.Delphi.System.Unit.WStrCmp(Breakpoints.get_Strings(Line - 1), "") != 0 | Stepping)
            {
                if (Elrevia.Delphi.System.Unit.WStrCmp(Breakpoints.get_Strings(Line - 1), "") != 0)
                    Elrevia.Vcl.MMSystem.Unit.PlaySound(mUtils.Unit.EXEDIR + "audio\\stopped_at_breakpoint.wav", 0, Elrevia.Vcl.MMSystem.Unit.SND_FILENAME | Elrevia.Vcl.MMSystem.Unit.SND_ASYNC);
                // ContinueDebug is cleared before the wait, so a continue request left over from
                // an earlier pause cannot end this one at once.
                ContinueDebug = false;
                // Pumps window messages so the UI stays responsive while paused. The wait ends
                // only when a handler sets ContinueDebug or BreakRun.
                do
                {
                    Elrevia.Vcl.Forms.Unit.Application.HandleMessage();
                } while (!(ContinueDebug | BreakRun));
            }
            return !BreakRun;
        }

        public static void mui() {
        }
    }
#endif
}

namespace Elrevia.Delphi.System
{
#if FLAT_REPEATS
    /// <summary>
    /// The range runs from 0 up to -1 because a true value is stored with all bits set.
    /// </summary>
    [TSubrange]
    [TSignedSubrange(-2147483648, 2147483647, typeof(sbyte))]
    public enum ByteBool : sbyte
    {
        MinValue = 0,
        MaxValue = -1,
    }
    public interface IProxySystemSupport
    {
        bool GetMethodAddress([TAliasType(typeof(TClass))] _TClass AClass, [global::System.Runtime.InteropServices.In] string AName, out global::System.Reflection.MemberInfo ACode);
    }
    public interface ITextDeviceFactory
    {
        int Open(Text t, ushort Mode);
        int Close(Text t);
    }
#endif
    /// <summary>
    /// MaxValue is -1L on the signed base type, which has the same bit pattern as the unsigned
    /// maximum given in the attribute.
    /// </summary>
    [TSubrange]
    [TUInt64Subrange(0UL, 18446744073709551615UL, typeof(ulong))]
    public enum NativeUInt : long
    {
        MinValue = 0L,
        MaxValue = -1L,
    }
    public enum TPackageFlag : byte
    {
        pf_NeverBuild = 0,
        pf_DesignOnly = 1,
        pf_RunOnly = 2,
        pfDuplicateEnable = 3,
    }
#if FLAT_REPEATS
    /// <summary>
    /// Flags form of TPackageFlag: each member is 1 shifted left by that member's ordinal, so
    /// values can be combined.
    /// </summary>
    [global::System.Flags]
    [global::System.Serializable]
    public enum TPackageFlags : byte
    {
        pf_NeverBuild = 1,
        pf_DesignOnly = 2,
        pf_RunOnly = 4,
        pfDuplicateEnable = 8,
    }
    public enum TTextLineBreakStyle : byte
    {
        tlbsLF = 0,
        tlbsCRLF = 1,
    }
    public delegate void TVCLFreeNotify(object AInstance);
    public delegate string TVCLGetClassName(global::System.Type AType, string ASuggestedName);
    public delegate void TVCLInitLocaleOverride();
    [TSubrange]
    [TSignedSubrange(-2147483648, 2147483647, typeof(short))]
    public enum WordBool : short
    {
        MinValue = 0,
        MaxValue = -1,
    }
    public delegate void _FinalizeHandler();
#endif
}
