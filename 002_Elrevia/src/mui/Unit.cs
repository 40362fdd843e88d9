/*
 * Holds the editor's shared global state: script text styles, command lists, file lists and the
 * flags that drive a debug run. SetHorizontalScrollBar sizes a list box's horizontal scroll range
 * from its items and their indent offsets in IndentHash. RunCallback is called once per executed
 * script line. It highlights that line and, at a breakpoint or while stepping, keeps handling
 * window messages until the run is resumed or broken off. Only the debug flags, Breakpoints,
 * IndentHash and ui are read by the shown methods.
 */
using Elrevia.Delphi.System;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Windows;
using System;

namespace mui {
	/// <Delphi unit="Unit" />
	public class Unit {
		//Variables
		//--> System Variables / Mostly From Utils.mscr
		//-> Global Variables (Hybrid Veriable)
		public static int IndentDepth;

		//-> App Variables
		public static T_1 ui;
		public static string CurrentLayout;
		public static string CommandSeperator = "-----------oOo-----------";

		//-> Misc Variables
		public static int LastFindIndex;
		public static int FontWidth;

		//-> RichEdit Font Styles
		public static TFont fontComment;
		public static TFont fontStatement;
		public static TFont fontLabel;
		public static TFont fontFlowControl;
		public static TFont fontDirective;
		public static TFont fontPlugIn;
		public static TFont fontWindowsInstaller;
		public static TFont fontModifySystem;
		public static TFont fontLine;

		//-> Misc Debug
		public static bool Validating = false;

		//-> Miasm File Lists/Indicators
		public static TStringList MRUF;
		public static bool Dirty;
		public static string CurrentProjectName;

		//-> Misc Script Variables
		public static Elrevia.Vcl.Types.TPoint LastCursorPos;

		//--> Indicator/Controls
		public static TStringList Breakpoints;

		//-> CScript Variable
		public static string ScriptFile;
		public static TStringList DialogFiles;
		public static TStringList SupportFiles;
		//--> Old Build Variables
		public static mautomate.TProjectStruct ProjectStruct;

		//-> RTF Render Cache
		public static TStringList RenderCache;

		//-> Command Hashes
		public static TStringList ScriptComments;
		/// <summary>
		/// Read by SetHorizontalScrollBar as a parallel list to the list box items: entry i must be
		/// integer text giving the extra pixel width of item i.
		/// </summary>
		public static TStringList IndentHash;
		public static TStringList ScriptTypes;
		public static TStringList ScriptReferences;
		public static TStringList ScriptFetches;
		public static TStringList ProhibitedScriptFetches;
		public static TList GlobalLists;

		//<--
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

		//-> SDK Variables
		//--> Clipboard Variables
		public static TStringList OpaqueClipboard;

		//-> Debuging Variables
		public static bool Running;
		/// <summary>
		/// When true, RunCallback pauses on every line, not only on breakpoints.
		/// </summary>
		public static bool Stepping;
		/// <summary>
		/// Cleared at the start of each pause; setting it true ends that pause.
		/// </summary>
		public static bool ContinueDebug;
		/// <summary>
		/// Ends any pause and makes RunCallback return false, which tells the caller to stop the
		/// run.
		/// </summary>
		public static bool BreakRun;
		public static TStringList VarWatches;
		//--> Global Functions
		/// <summary> Setup the Horizontal ScrollBar for a TListbox Control</summary>
		internal static void SetHorizontalScrollBar(TListBox lb) {
			// The widest item plus its indent wins, for example text width 120 with indent "16"
			// gives 136 and an extent of 141; an empty list gives 5.
			int i;
			int k;
			int NewWidth = 0;

			// StrToInt is applied to IndentHash[i] for each item, so IndentHash needs at least as
			// many entries as the list box has items.
			for (i = 0, k = lb.Items.Count - 1; i <= k; i++) {
				if (NewWidth < lb.Canvas.TextWidth(lb.Items[i]) + Elrevia.Vcl.SysUtils.Unit.StrToInt(IndentHash[i])) NewWidth = lb.Canvas.TextWidth(lb.Items[i]) + Elrevia.Vcl.SysUtils.Unit.StrToInt(IndentHash[i]);
			}
			Elrevia.Vcl.Windows.Unit.SendMessage(lb.Handle, Elrevia.Vcl.Messages.Unit.LB_SETHORIZONTALEXTENT, NewWidth + 5, 0);
		}

		/// <summary>
		/// Highlights the given line and waits there at a breakpoint or while stepping
		/// Returns false if the run was broken off
		/// </summary>
		/// <param name="Line">The line to be highlighted</param>
		/// <returns>Whether the run goes on</returns>
		internal static bool RunCallback(int Line) {
			// Line is 1-based, while the script list and Breakpoints are indexed from 0, hence
			// each Line - 1 below.
			ui.RefreshWatches();

			ui.Script.ClearSelection();
			if ((Line - 1 - ui.Script.TopIndex) * ui.Script.Canvas.TextHeight("0") > ui.Script.ClientHeight) ui.Script.TopIndex = Line - 1;
			ui.Script[Line - 1] = true;
			ui.Script.ItemIndex = Line - 1;

			// A non-empty Breakpoints entry marks a breakpoint on that line; stepping pauses even
			// when the entry is empty.
			if (Elrevia.Delphi.System.Unit.WStrCmp(Breakpoints[Line - 1], "") != 0 | Stepping) {
				// The sound plays only for a breakpoint, not for a plain step, and SND_ASYNC lets
				// the pause begin without waiting for it.
				if (Elrevia.Delphi.System.Unit.WStrCmp(Breakpoints[Line - 1], "") != 0) Elrevia.Vcl.MMSystem.Unit.PlaySound((mUtils.Unit.EXEDIR + "audio\\stopped_at_breakpoint.wav"), 0, Elrevia.Vcl.MMSystem.Unit.SND_FILENAME | Elrevia.Vcl.MMSystem.Unit.SND_ASYNC);
				// Reset first so that an earlier resume does not end this pause at once.
				ContinueDebug = false;
				// Keeps the application responsive while paused; the loop ends only when
				// ContinueDebug or BreakRun becomes true during message handling.
				do {
					Elrevia.Vcl.Forms.Unit.Application.HandleMessage();
				} while (!(ContinueDebug | BreakRun));
			}

			//Boolean result must be negative
			return !BreakRun;
		}

		public static void mui() {
		}
	}
}
