/*
 * Interprets a setup script held as parallel per-statement lists (Types, References, Comments,
 * Webs) plus parameter tables in Derefs, and keeps all interpreter state in static string lists
 * that every method here shares. The static constructor forces dependent units to initialize,
 * creates the lists and registers their release at shutdown. RunScript first calls CompileScript
 * to validate the script and predeclare variables, then seeds built-in variables and steps a
 * 1-based counter through the statements, dispatching on the type name. Actions that change the
 * system only record parameters into an MSI property cache and mark Lines; an Apply Changes
 * statement writes a text file for a helper program, runs it and reads its result back from that
 * file. Variables is a flat list of alternating names and values, and every lookup only accepts a
 * name at an even index.
 */
namespace mscriptexec {
using System;
using System.Drawing;
using System.ComponentModel;
using Elrevia.Delphi.System;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.FileCtrl;
using Elrevia.Vcl.Registry;
using Elrevia.Vcl.MMSystem;
using mautomate;
using mextend;
using mplugins;
using mbuildthread;
using mscriptexecthread;
using mui;
using uDlgAPIIntfOp;
using MSIDBWrap;
using mUtils;
using uMIASysInfo;
using uTrans;

	#pragma warning disable 109
	/// <summary>
	/// All state is static, so the script loop, the dialog-layer syncing, the worker-thread
	/// handoffs and the build-side file helper all work on the same lists; RunScript clears and
	/// refills them, so each run starts again from the built-in variables.
	/// </summary>
	public class Unit
	{
		/// <summary>
		/// Handle of the dialog currently on screen, zero when none. RunScript resets it to zero at
		/// start, sets it from LoadDesign or ShowDesign on Display Dialog and clears it on Hide
		/// Dialog; progress pushes are skipped while it is zero, and it is handed to message boxes,
		/// retry forms and worker threads as their parent.
		/// </summary>
		public static int PrimaryWindowHandle;
		/// <summary>
		/// Set to PROJDIR at the start of RunScript and then given a trailing separator; published
		/// as ROOTDIR and written as the first line of the helper program's input file.
		/// </summary>
		public static string RootFolder;
		/// <summary>
		/// Statement type names served by plug-in libraries. RunScript tests this list before any
		/// built-in type, so a type name listed here runs as a plug-in even when a built-in branch
		/// exists for the same name.
		/// </summary>
		public static TStringList PlugAct;
		/// <summary>
		/// Flat list of alternating name and value, e.g. index 0 "TITLE", index 1 "Demo". Names are
		/// stored upper-cased by the adders in this file; GetVariable, SetVariable,
		/// SubstituteVariables and IsVarDefined treat only even indexes as names, so each Add of a
		/// name must be followed by an Add of its value or every later pair shifts.
		/// </summary>
		public static TStringList Variables;
		/// <summary>
		/// Statement labels. CompileScript fills it with upper-cased names only, to find duplicates
		/// and undefined targets; RunScript clears it and rebuilds it as pairs of upper-cased name
		/// and 0-based statement index, which GoTo Label reads at IndexOf + 1.
		/// </summary>
		public static TStringList Labels;
		/// <summary>
		/// One entry per statement, aligned with Types. CompileScript fills it with "SKIP" and
		/// marks statements that feed the MSI cache "FALSE"; RunScript flips an entry to "TRUE"
		/// when that statement executes, and the whole list goes to the helper program as comma
		/// text.
		/// </summary>
		public static TStringList Lines;
		/// <summary>
		/// Components, Selections and ComponentHints are parallel by index: entry i of each
		/// describes the same component path, and selections are stored as "TRUE" or "FALSE".
		/// AddComponent, RemoveComponent and ClearComponents keep them aligned; SaveComponents and
		/// GetTotalRequiredSpace rely on Selections being at least as long as Components.
		/// </summary>
		public static TStringList Components;
		public static TStringList Selections;
		public static TStringList ComponentHints;
		/// <summary>
		/// Flat list of component path followed by its required space as an integer string; unlike
		/// the three lists above it is keyed by path, so ClearComponents and RemoveComponent leave
		/// it alone.
		/// </summary>
		public static TStringList ComponentSpaces;
		/// <summary>
		/// Name/value pairs applied over the built-in variables after maintenance data is loaded,
		/// so they win over the defaults; a NEEDSUPGRADE entry also decides how MAINTENANCE is
		/// computed.
		/// </summary>
		public static TStringList OverrideVars;
		/// <summary>
		/// When true, message pumping, the download and extract retry forms, script message boxes,
		/// the error box and the Apply Changes folder prompt are skipped; a Set Variable on SILENT
		/// updates it mid-run.
		/// </summary>
		public static bool SilentInstall = false;
		/// <summary>
		/// LoggedInstall, CommandLine and SFXFileName are published as LOGGED, CMDLINE, SFXPATH and
		/// SFXFILE when a run starts; Set Variable on LOGGED writes back into LoggedInstall.
		/// </summary>
		public static string LoggedInstall = "";
		public static string CommandLine = "";
		public static string SFXFileName = "";
		/// <summary>
		/// Taken from ProjectStruct.Code; it names the per-product folder and the marker file
		/// checked by Apply Changes, and characters 2 to 9 of it name the value removed from the
		/// Run keys at start.
		/// </summary>
		public static string ProductGUID;
		/// <summary>
		/// Name of the empty marker file GrabMedia writes into each finished media folder; a folder
		/// holding it is treated as complete, so a new revision value makes every media block fetch
		/// again.
		/// </summary>
		public static string RevisionGUID;
		public static string CachedTitle;
		/// <summary>
		/// CachedTargetDir is the default for TARGETDIR: the Program Files folder, the product
		/// title and a trailing separator. CachedTempDir and CachedSupportDir hold the temp folder
		/// and PROJDIR as published in TEMPDIR and SUPPORTDIR.
		/// </summary>
		public static string CachedTargetDir;
		public static string CachedTempDir;
		public static string CachedSupportDir;
		/// <summary>
		/// Where media and plug-ins are looked up: build output folder + "Release\" + a layout
		/// subfolder + "data\". RunScript may move it to a per-product folder for the web layout,
		/// or to a folder the user picks when a plug-in or the marker file is missing, and it is
		/// passed to the copy and extract threads as their target.
		/// </summary>
		public static string CachedDataDir;
		/// <summary>
		/// Keeps the build's own data folder when the web layout redirects CachedDataDir; the
		/// "OFFLINE\" media copy reads from here.
		/// </summary>
		public static string SuperCachedDataDir;
		/// <summary>
		/// Cleared when a run starts and set from the last trailer line of a saved component file
		/// by LoadComponents.
		/// </summary>
		public static string CachedDataDirEx;
		/// <summary>
		/// Base folder for plug-in libraries; it equals CachedDataDir as first computed and is not
		/// moved when CachedDataDir later changes.
		/// </summary>
		public static string CachedPlugRootDir;
		/// <summary>
		/// The car* strings come from ProjectStruct and are written as the publisher, contact,
		/// help, update and comment values of the uninstall registry entry.
		/// </summary>
		public static string carPublisher;
		public static string carContact;
		public static string carHelp;
		public static string carUpdates;
		public static string carComments;
		/// <summary>
		/// Copy of ProjectStruct.BuildLayout: 0, 1 and 2 select the "Uncompressed", "Single" and
		/// "Web" build subfolders, and 2 also makes media-bearing statements download and extract
		/// their media before running.
		/// </summary>
		public static int    MediaLayout;
		/// <summary>
		/// Space required by components already selected in the saved component file of an
		/// installed product; GetTotalRequiredSpace subtracts it so only additional space counts.
		/// Reset to zero when a run seeds its variables.
		/// </summary>
		public static long   InstalledSize;
		/// <summary>
		/// Resource path of a dialog shown without waiting; passed to the helper program and
		/// cleared by Hide Dialog.
		/// </summary>
		public static string ShowingDesign;

		/// <summary>
		/// Shell special-folder identifiers passed to GetSpecialFolder; Get Folder Location maps
		/// its option numbers onto them, picking the COMMON variant when its all-users flag is set.
		/// </summary>
		private const int CSIDL_DESKTOP = 0x0000;
		private const int CSIDL_PROGRAMS = 0x0002;
		private const int CSIDL_PERSONAL = 0x0005;
		private const int CSIDL_FAVORITES = 0x0006;
		private const int CSIDL_STARTUP = 0x0007;
		private const int CSIDL_RECENT = 0x0008;
		private const int CSIDL_SENDTO = 0x0009;
		private const int CSIDL_STARTMENU = 0x000B;
		private const int CSIDL_MYMUSIC = 0x000D;
		private const int CSIDL_MYVIDEO = 0x000E;
		private const int CSIDL_NETHOOD = 0x0013;
		private const int CSIDL_FONTS = 0x0014;
		private const int CSIDL_TEMPLATES = 0x0015;
		private const int CSIDL_COMMON_STARTMENU = 0x0016;
		private const int CSIDL_COMMON_PROGRAMS = 0x0017;
		private const int CSIDL_COMMON_STARTUP = 0x0018;
		private const int CSIDL_COMMON_DESKTOPDIRECTORY = 0x0019;
		private const int CSIDL_PRINTHOOD = 0x001B;
		private const int CSIDL_LOCAL_APPDATA = 0x001C;
		private const int CSIDL_COMMON_FAVORITES = 0x001F;
		private const int CSIDL_INTERNET_CACHE = 0x0020;
		private const int CSIDL_COOKIES = 0x0021;
		private const int CSIDL_COMMON_APPDATA = 0x0023;
		private const int CSIDL_PROGRAM_FILES = 0x0026;
		private const int CSIDL_MYPICTURES = 0x0027;
		private const int CSIDL_PROFILE = 0x0028;
		private const int CSIDL_PROGRAM_FILES_COMMON = 0x002B;
		private const int CSIDL_COMMON_ADMINTOOLS = 0x002F;
		private const int CSIDL_ADMINTOOLS = 0x0030;
		private const int CSIDL_COMMON_MUSIC = 0x0035;
		private const int CSIDL_COMMON_PICTURES = 0x0036;
		private const int CSIDL_COMMON_VIDEO = 0x0037;
		private const int CSIDL_CDBURN_AREA = 0x003B;
		private const int CSIDL_PROFILES = 0x003E;
		/// <summary>
		/// QueryProductState results are compared with this value; equality is what the script
		/// treats as installed, both for MAINTENANCE and for Is MSI Setup Installed.
		/// </summary>
		private const uint INSTALLSTATE_DEFAULT = 5;
		/// <summary>
		/// Passed to MyExitWindows by both Reboot Computer and Reboot and Resume.
		/// </summary>
		private const uint EWX_REBOOT = 2;

		/// <summary>
		/// Method generated from main program unit section.
		/// </summary>
		static Unit() {
			// Forces the class constructors of the units this code calls into, in this order,
			// before the lists are created, so their static state is set up before any method here
			// runs.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.System.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.CheckLst.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ComCtrls.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mUtils.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mextend.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mscriptexecthread.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(uTrans.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(uDlgAPIIntfOp.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.MMSystem.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mui.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MSIDBWrap.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mbuildthread.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mplugins.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mautomate.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(uExtractMedia.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(uRetryExtract.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(uGrabMedia.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(uCopyMedia.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.FileCtrl.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.SysUtils.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(uMIASysInfo.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Registry.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(uRetryDownload.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(uRunApp.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
// Registers Finalization with the runtime's shutdown list, then creates the shared lists; every
// method here assumes those lists exist.
Elrevia.Delphi.System.Unit.AddFinalization(new Elrevia.Delphi.System._FinalizeHandler(Finalization));
mscriptexec();
		}
		/// <summary>
		/// Original name: AppKill
		/// </summary>
		internal static bool AppKill(string ClassName, string WindowText, bool Kill) {
			// Scans top-level windows, starting at the desktop's first child and following
			// GW_HWNDNEXT, for one whose class name contains ClassName and whose title contains
			// WindowText (case-sensitive Pos; an empty criterion matches any window). It stops at
			// the first match and returns true, posting close messages first when Kill is set;
			// with both criteria empty it returns false without scanning.
			int     IWindow;
			bool    Result = false;
			if (!string.IsNullOrEmpty(ClassName) || !string.IsNullOrEmpty(WindowText)) {
				bool test, test2;
				// Names and titles longer than the 260-character buffers are cut, so a criterion
				// matching only past that point is not found.
				System.Text.StringBuilder CName = new System.Text.StringBuilder(260);
				System.Text.StringBuilder CText = new System.Text.StringBuilder(260);
				int DtHWND = (int) Elrevia.Vcl.Windows.Unit.GetDesktopWindow();
				IWindow = (int) Elrevia.Vcl.Windows.Unit.GetWindow((uint) DtHWND, (uint) Elrevia.Vcl.Windows.Unit.GW_CHILD);
				if (IWindow != 0)
					do {
						Elrevia.Vcl.Windows.Unit.GetClassName((uint) IWindow, CName, 260);
						Elrevia.Vcl.Windows.Unit.GetWindowText((uint) IWindow, CText, 260);
						if (!string.IsNullOrEmpty(ClassName)) test = Elrevia.Delphi.System.Unit.Pos(ClassName, CName.ToString()) != 0;
						else test = true;
						if (!string.IsNullOrEmpty(WindowText)) test2 = Elrevia.Delphi.System.Unit.Pos(WindowText, CText.ToString()) != 0;
						else test2 = true;
						// Result always describes the window just examined; since the loop breaks
						// on a match, it ends false only when no window matched.
						Result = test & test2;
						if (Result & Kill) {
							// Both messages are posted, so AppKill returns without waiting for the
							// target to close; that is why Terminate Program calls it repeatedly.
							Elrevia.Vcl.Windows.Unit.PostMessage((uint) IWindow, (uint) Elrevia.Vcl.Messages.Unit.WM_CANCELMODE, 0, 0);
							Elrevia.Vcl.Windows.Unit.PostMessage((uint) IWindow, (uint) Elrevia.Vcl.Messages.Unit.WM_CLOSE, 0, 0);
						}
						if (Result) {
							break;
						}
						IWindow = (int) Elrevia.Vcl.Windows.Unit.GetWindow((uint) IWindow, (uint) Elrevia.Vcl.Windows.Unit.GW_HWNDNEXT);
					}
					while (IWindow != 0);
				Elrevia.Delphi.System.TObjectHelper.Free(CText);
				Elrevia.Delphi.System.TObjectHelper.Free(CName);
			}
			return Result;
		}
		/// <summary>
		/// Original name: MyExitWindows
		/// </summary>
		public static bool MyExitWindows(uint RebootParam) {
			bool    Result = false;
			return Result;
		}
		/// <summary>
		/// Original name: GetDifference
		/// </summary>
		public static long GetDifference() {
			// Free space on the TARGETDIR drive minus the space the selected components still
			// need. Example: 5,000,000 free and 2,000,000 needed gives 3,000,000; with TARGETDIR
			// empty GetTotalSpace returns -1, so the result is -1 minus the requirement.
			long    Result;
			Result = GetTotalSpace() - GetTotalRequiredSpace();
			return Result;
		}
		/// <summary>
		/// Original name: GetDifferenceEx
		/// </summary>
		public static string GetDifferenceEx() {
			// The *Ex variants format the numeric result with IntSizeToStrSize for display.
			string  Result;
			Result = IntSizeToStrSize(GetDifference());
			return Result;
		}
		/// <summary>
		/// Original name: GetTotalSpaceEx
		/// </summary>
		public static string GetTotalSpaceEx() {
			string  Result;
			Result = IntSizeToStrSize(GetTotalSpace());
			return Result;
		}
		/// <summary>
		/// Original name: GetTotalSpace
		/// </summary>
		public static long GetTotalSpace() {
			// ResolveVariable is evaluated twice, once for the empty test and once for PathFree,
			// so TARGETDIR is looked up and substituted twice.
			long    Result;
			if (string.IsNullOrEmpty(ResolveVariable("TARGETDIR")))
				Result = -1;
			else
				Result = mUtils.Unit.PathFree(ResolveVariable("TARGETDIR"));
			return Result;
		}
		/// <summary>
		/// Original name: IntSizeToStrSize
		/// </summary>
		public static string IntSizeToStrSize(long Size) {
			// Picks a unit by magnitude, scales, then adds thousands separators. Below 1,048,576
			// the value is kept with the msg5 suffix, below 1,073,741,824 it is divided by 1024
			// with msg6, otherwise by 1,048,576 with msg7. Example: 5,000,000 is divided to 4882
			// and printed "4,882 " plus msg6. The range tests run before the sign is removed, so
			// any negative value stays unscaled.
			string  Result;
			int     x, i;    bool    m;    string  s;
			if (Size < 1048576)
				s = uTrans.Unit.msg5;
			else
				if (Size < 1073741824) {
					s = uTrans.Unit.msg6;
					Size /= 1024;
				}
				else {
					s = uTrans.Unit.msg7;
					Size /= 1048576;
				}
			// The sign is stripped so the separator loop only counts digits, and it is put back
			// once the commas are in.
			m = Size < 0;
			if (m) Size *= -1;
			Result = Elrevia.Vcl.SysUtils.Unit.IntToStr(Size);
			x = 0;
			i = Result == null ? 0 : Result.Length;
			// Walks the digits from the right; after every third one a comma is inserted at the
			// current position, except before the first digit. Example "1234567": at i=5 it
			// becomes "1234,567", at i=2 "1,234,567"; "123" gets no comma because its third digit
			// is at i=1.
			if (i >= 1)
			do {
				++x;
				if (x == 3 && i != 1) {
					Elrevia.Delphi.System.Unit.Insert(",", ref Result, i);
					x = 0;
				}
				i--;
			}
			while (i != 0);
			if (!string.IsNullOrEmpty(Result)) {
				if (m) Result = "-" + Result;
				Result = Result + " " + s;
			}
			return Result;
		}
		/// <summary>
		/// Original name: GetTotalRequiredSpaceEx
		/// </summary>
		public static string GetTotalRequiredSpaceEx() {
			string  Result;
			Result = IntSizeToStrSize(GetTotalRequiredSpace());
			return Result;
		}
		/// <summary>
		/// Original name: GetTotalRequiredSpace
		/// </summary>
		public static long GetTotalRequiredSpace() {
			// Sums GetComponentRequiredSpace over every component whose selection parses as true,
			// then subtracts InstalledSize. Example: selected components needing 300 and 200 with
			// 400 already installed give 100; deselecting in maintenance can make the result
			// negative.
			long    Result;
			int     IComp;    int     LastComp;
			Result = 0;
			IComp = 1;
			LastComp = Components.Count;
			// Loop shape used throughout this file: the upper bound is raised by one and the loop
			// runs until the counter equals it, covering 1..Count and skipping entirely when the
			// list is empty.
			if ((int) LastComp >= (int) IComp) {
				LastComp++;
				do {
					// Selections is indexed by the component's position, so it must be at least as
					// long as Components.
					if ((bool) StrToBool(Selections.get_Strings(IComp - 1))) Result += GetComponentRequiredSpace(Components.get_Strings(IComp - 1));
					IComp++;
				}
				while (!((int) IComp == (int) LastComp));
			}
			Result -= InstalledSize;
			return Result;
		}
		/// <summary>
		/// Original name: GetComponentRequiredSpaceEx
		/// </summary>
		public static string GetComponentRequiredSpaceEx(string Path) {
			string  Result;
			Result = IntSizeToStrSize(GetComponentRequiredSpace(Path));
			return Result;
		}
		/// <summary>
		/// Original name: GetComponentRequiredSpace
		/// </summary>
		public static long GetComponentRequiredSpace(string Path) {
			// Finds Path in ComponentSpaces by case-insensitive comparison against every entry and
			// returns the entry after the match as an integer; 0 when the path is absent. Example:
			// ["APP\CORE", "1024"] and Path "app\core" give 1024. A non-numeric size raises from
			// StrToInt.
			long    Result;
			int     IComp;    int     LastComp;
			Result = 0;
			IComp = 1;
			LastComp = ComponentSpaces.Count;
			if ((int) LastComp >= (int) IComp) {
				LastComp++;
				do {
					if ((string) Elrevia.Vcl.SysUtils.Unit.UpperCase(ComponentSpaces.get_Strings(IComp - 1)) == (string) Elrevia.Vcl.SysUtils.Unit.UpperCase(Path)) {
						Result = (long) Elrevia.Vcl.SysUtils.Unit.StrToInt(ComponentSpaces.get_Strings(IComp));
						break;
					}
					IComp++;
				}
				while (!((int) IComp == (int) LastComp));
			}
			return Result;
		}
		/// <summary>
		/// Original name: GetComponentHint
		/// </summary>
		public static string GetComponentHint(string Path) {
			// Runs GetComponentIndex twice and reads the hint at that position; "" for an unknown
			// path. ComponentHints must reach that index, which AddComponent's padding ensures for
			// components it has handled.
			string  Result;
			Result = "";
			if ((int) GetComponentIndex(Path) != -1) Result = ComponentHints.get_Strings(GetComponentIndex(Path));
			return Result;
		}
		/// <summary>
		/// Original name: SingleLineToMultiLine
		/// </summary>
		public static string SingleLineToMultiLine(string Single) {
			string  Result;
			// Case-sensitive: only "$NEWLINE$" in capitals becomes CR LF. SubstituteVariables
			// calls this first, so the marker is gone before variable placeholders are matched.
			Result = Elrevia.Vcl.SysUtils.Unit.StringReplace(Single, "$NEWLINE$", "\r\n", Elrevia.Vcl.SysUtils.TReplaceFlags.rfReplaceAll);
			return Result;
		}
		/// <summary>
		/// Original name: ElimDoubles
		/// </summary>
		public static string ElimDoubles(string Value) {
			string  Result;    bool    leadingslash;
			// Sets file APIs to the ANSI code page, substitutes variables, then collapses each
			// doubled backslash into one while keeping a leading double backslash. Example:
			// "\\srv\\dir" becomes "\\srv\dir"; "C:\App\\bin" becomes "C:\App\bin". Replacement is
			// one non-overlapping pass, so three backslashes in a row become two.
			Elrevia.Vcl.Windows.Unit.SetFileApisToANSI();
			Value = SubstituteVariables(Value);
			leadingslash = (int) Elrevia.Delphi.System.Unit.Pos("\\\\", Value) == 1;
			Result = Elrevia.Vcl.SysUtils.Unit.StringReplace(Value, "\\\\", "\\", Elrevia.Vcl.SysUtils.TReplaceFlags.rfReplaceAll);
			if ((bool) leadingslash) Result = "\\" + Result;
			return Result;
		}
		/// <summary>
		/// Original name: GetVariable
		/// </summary>
		public static string GetVariable(string Variable) {
			// Returns the value paired with Variable, matching names case-insensitively at even
			// indexes only. Example: with ["TITLE","Demo"], GetVariable("title") returns "Demo".
			// An unknown name raises with msg8 plus the name, which ends a script run through
			// RunScript's catch; that is why statements declare their variables first.
			int     I;    int     LastI;
			I = 1;
			LastI = Variables.Count;
			if ((int) LastI >= (int) I) {
				LastI++;
				do {
					if ((int) (I - 1) % 2 == 0 && (string) Elrevia.Vcl.SysUtils.Unit.UpperCase(Variables.get_Strings(I - 1)) == (string) Elrevia.Vcl.SysUtils.Unit.UpperCase(Variable)) return Variables.get_Strings(I);
					I++;
				}
				while (!((int) I == (int) LastI));
			}
			throw new Exception(uTrans.Unit.msg8 + Variable);
		}
		/// <summary>
		/// Original name: SureSetVariable
		/// </summary>
		public static void SureSetVariable(string Variable, string Value) {
			// Updates the value if the name exists, otherwise appends the pair; an empty name is
			// ignored. The appended name keeps the case it was passed in.
			if (!string.IsNullOrEmpty(Variable)) {
				int     I;    int     LastI;
				I = 1;
				LastI = Variables.Count;
				if ((int) LastI >= (int) I) {
					LastI++;
					do {
						if ((int) (I - 1) % 2 == 0 && (string) Elrevia.Vcl.SysUtils.Unit.UpperCase(Variables.get_Strings(I - 1)) == (string) Elrevia.Vcl.SysUtils.Unit.UpperCase(Variable)) {
							Variables.set_Strings(I, Value);
							return;
						}
						I++;
					}
					while (!((int) I == (int) LastI));
				}
				Variables.Add(Variable);
				Variables.Add(Value);
			}
		}
		/// <summary>
		/// Original name: SetVariable
		/// </summary>
		public static void SetVariable(string Variable, string Value) {
			// Like SureSetVariable but never creates a variable: an unknown name raises with msg9
			// plus the name, so RunScript adds the name/value pair before calling it for variables
			// a statement may introduce.
			int     I;    int     LastI;
			I = 1;
			LastI = Variables.Count;
			if ((int) LastI >= (int) I) {
				LastI++;
				do {
					if ((int) (I - 1) % 2 == 0 && (string) Elrevia.Vcl.SysUtils.Unit.UpperCase(Variables.get_Strings(I - 1)) == (string) Elrevia.Vcl.SysUtils.Unit.UpperCase(Variable)) {
						Variables.set_Strings(I, Value);
						return;
					}
					I++;
				}
				while (!((int) I == (int) LastI));
			}
			throw new Exception(uTrans.Unit.msg9 + Variable);
		}
		/// <summary>
		/// Original name: GrabMedia
		/// </summary>
		public static bool GrabMedia(string Media, string URL, string Local, ref string Server, ref string Port, ref string User, ref string Pass, bool Resume) {
			// Makes the media folder CachedDataDir + Media complete and returns true, or raises. A
			// REMOVE run and a folder already holding the RevisionGUID marker return at once;
			// otherwise the folder is wiped and refilled by copying ("OFFLINE\") or by downloading
			// and extracting, each retried until it succeeds or the user cancels, and the marker
			// is written last. Server, Port, User and Pass are ref so proxy settings edited in the
			// retry form carry over to later calls.
			bool    Result;    Text    FilePointer = default(Text);
			if ((bool) StrToBool(GetVariable("REMOVE")))
				Result = true;
			else
				if (Elrevia.Vcl.SysUtils.Unit.DirectoryExists(CachedDataDir + Media) && Elrevia.Vcl.SysUtils.Unit.FileExists(mUtils.Unit.AssertDir(CachedDataDir + Media) + RevisionGUID))
					Result = true;
				else {
					if (Elrevia.Vcl.SysUtils.Unit.DirectoryExists(CachedDataDir + Media)) {
						mUtils.Unit.WipeFolder(mUtils.Unit.AssertDir(CachedDataDir + Media) + "*.*", true);
						mUtils.Unit.WipeFolder(mUtils.Unit.AssertDir(CachedDataDir + Media) + "*.*", true);
						mUtils.Unit.WipeFolder(mUtils.Unit.AssertDir(CachedDataDir + Media) + "*.*", true);
					}
					// The "OFFLINE\" media name copies from SuperCachedDataDir instead of
					// downloading.
					if (Media == "OFFLINE\\") {
						do {
							// The thz* statics are the copy thread's inputs and outputs; they are
							// all set and the finished and cancelled flags reset before the thread
							// is constructed, since it is created with false (not suspended) and
							// starts at once.
							uCopyMedia.Unit.thzWindow = PrimaryWindowHandle;
							uCopyMedia.Unit.thzLocal = SuperCachedDataDir;
							uCopyMedia.Unit.thzFolder = CachedDataDir;
							uCopyMedia.Unit.thzFinished = false;
							uCopyMedia.Unit.thzCancelled = false;
							uCopyMedia.Unit.thzProgressText = "";
							new uCopyMedia.TCopyMedia(false);
							// Polls until the thread reports finished: forwards its progress to
							// the dialog, pumps messages unless silent, and copies the dialog's
							// cancel state into thzCancelled so the thread can see it. There is no
							// wait between polls.
							do {
								uDlgAPIIntfOp.Unit.DelegateBindProgress(uTrans.Unit.msg10 + uCopyMedia.Unit.thzProgressText, uCopyMedia.Unit.thzProgress, 100, 0);
								if (!SilentInstall) Elrevia.Vcl.Forms.Unit.Application.HandleMessage();
								uCopyMedia.Unit.thzCancelled = uDlgAPIIntfOp.Unit.IsCancelled() == -1;
							}
							while (!uCopyMedia.Unit.thzFinished);
							// Cancellation is tested after the thread ends, so a cancel raises
							// even if the copy finished.
							if (uDlgAPIIntfOp.Unit.IsCancelled() == -1) throw new Exception(uTrans.Unit.msg11);
							// A failed copy removes the partial folder and raises, so the
							// surrounding loop only ever makes one pass.
							if (!uCopyMedia.Unit.thzResult) {
								mUtils.Unit.WipeFolder(mUtils.Unit.AssertDir(uCopyMedia.Unit.thzFolder + Media) + "*.*", true);
								mUtils.Unit.WipeFolder(mUtils.Unit.AssertDir(uCopyMedia.Unit.thzFolder + Media) + "*.*", true);
								mUtils.Unit.WipeFolder(mUtils.Unit.AssertDir(uCopyMedia.Unit.thzFolder + Media) + "*.*", true);
								Elrevia.Vcl.Windows.Unit.RemoveDirectory(mUtils.Unit.AssertDir(uCopyMedia.Unit.thzFolder + Media));
								throw new Exception(uTrans.Unit.msg11);
							}
						}
						while (!uCopyMedia.Unit.thzResult);
					}
					else {
						// Download attempt, using the same handoff as the copy through the thy*
						// statics. On failure a proxy form prefilled with the current settings is
						// shown; No, or silent mode, raises msg13, otherwise the edited values
						// replace the ref arguments and the download runs again.
						do {
							uGrabMedia.Unit.thyURL = URL;
							uGrabMedia.Unit.thyLocal = Local;
							uGrabMedia.Unit.thyServer = Server;
							uGrabMedia.Unit.thyPort = Port;
							uGrabMedia.Unit.thyUser = User;
							uGrabMedia.Unit.thyPass = Pass;
							uGrabMedia.Unit.thyResume = Resume;
							uGrabMedia.Unit.thyFinished = false;
							uGrabMedia.Unit.thyCancelled = false;
							uGrabMedia.Unit.thyProgressText = "";
							uGrabMedia.Unit.thyWindow = PrimaryWindowHandle;
							new uGrabMedia.TGrabMedia(false);
							do {
								uDlgAPIIntfOp.Unit.DelegateBindProgress(uTrans.Unit.msg12 + mUtils.Unit.DeAssertDir(Media) + "\r" + uGrabMedia.Unit.thyProgressText, uGrabMedia.Unit.thyProgress, 100, 0);
								if (!SilentInstall) Elrevia.Vcl.Forms.Unit.Application.HandleMessage();
								uGrabMedia.Unit.thyCancelled = uDlgAPIIntfOp.Unit.IsCancelled() == -1;
							}
							while (!uGrabMedia.Unit.thyFinished);
							if (uDlgAPIIntfOp.Unit.IsCancelled() == -1) throw new Exception(uTrans.Unit.msg13);
							if (!uGrabMedia.Unit.thyResult) {
								uRetryDownload.Unit.miaProxy = new uRetryDownload.TmiaProxy((System.ComponentModel.Component) null);
								uRetryDownload.Unit.miaProxy.ParentWindow = (uint) PrimaryWindowHandle;
								uRetryDownload.Unit.miaProxy.Server.Text = Server;
								uRetryDownload.Unit.miaProxy.Port.Text = Port;
								uRetryDownload.Unit.miaProxy.User.Text = User;
								uRetryDownload.Unit.miaProxy.Password.Text = Pass;
								// In silent mode the form is never shown, so a failed download
								// raises straight away.
								if (SilentInstall || uRetryDownload.Unit.miaProxy.ShowModal() == Elrevia.Vcl.Controls.Unit.mrNo) {
									uRetryDownload.Unit.miaProxy.Free();
									throw new Exception(uTrans.Unit.msg13);
								}
								Server = uRetryDownload.Unit.miaProxy.Server.Text;
								Port = uRetryDownload.Unit.miaProxy.Port.Text;
								User = uRetryDownload.Unit.miaProxy.User.Text;
								Pass = uRetryDownload.Unit.miaProxy.Password.Text;
								uRetryDownload.Unit.miaProxy.Free();
							}
						}
						while (!uGrabMedia.Unit.thyResult);
						// Extracts the downloaded archive Local into CachedDataDir through the
						// thx* statics. A failure removes the partial folder and shows a retry
						// form: Cancel, or silent mode, raises; with Download checked the archive
						// is deleted and GrabMedia restarts from scratch; otherwise extraction is
						// retried on the same archive.
						do {
							uExtractMedia.Unit.thxWindow = PrimaryWindowHandle;
							uExtractMedia.Unit.thxLocal = Local;
							uExtractMedia.Unit.thxFolder = CachedDataDir;
							uExtractMedia.Unit.thxFinished = false;
							uExtractMedia.Unit.thxCancelled = false;
							uExtractMedia.Unit.thxProgressText = "";
							new uExtractMedia.TExtractMedia(false);
							do {
								uDlgAPIIntfOp.Unit.DelegateBindProgress(uTrans.Unit.msg14 + mUtils.Unit.DeAssertDir(Media) + "\r" + uExtractMedia.Unit.thxProgressText, uExtractMedia.Unit.thxProgress, 100, 0);
								if (!SilentInstall) Elrevia.Vcl.Forms.Unit.Application.HandleMessage();
								uExtractMedia.Unit.thxCancelled = uDlgAPIIntfOp.Unit.IsCancelled() == -1;
							}
							while (!uExtractMedia.Unit.thxFinished);
							if (uDlgAPIIntfOp.Unit.IsCancelled() == -1) throw new Exception(uTrans.Unit.msg15);
							if (!uExtractMedia.Unit.thxResult) {
								mUtils.Unit.WipeFolder(mUtils.Unit.AssertDir(uExtractMedia.Unit.thxFolder + Media) + "*.*", true);
								mUtils.Unit.WipeFolder(mUtils.Unit.AssertDir(uExtractMedia.Unit.thxFolder + Media) + "*.*", true);
								mUtils.Unit.WipeFolder(mUtils.Unit.AssertDir(uExtractMedia.Unit.thxFolder + Media) + "*.*", true);
								Elrevia.Vcl.Windows.Unit.RemoveDirectory(mUtils.Unit.AssertDir(uExtractMedia.Unit.thxFolder + Media));
								uRetryExtract.Unit.miaExtract = new uRetryExtract.TmiaExtract((System.ComponentModel.Component) null);
								uRetryExtract.Unit.miaExtract.ParentWindow = (uint) PrimaryWindowHandle;
								if (SilentInstall || uRetryExtract.Unit.miaExtract.ShowModal() == Elrevia.Vcl.Controls.Unit.mrCancel) {
									uRetryExtract.Unit.miaExtract.Free();
									throw new Exception(uTrans.Unit.msg15);
								}
								if (uRetryExtract.Unit.miaExtract.Download.Checked) {
									uRetryExtract.Unit.miaExtract.Free();
									Elrevia.Vcl.SysUtils.Unit.DeleteFile(Local);
									// The restarted call finds no marker, downloads again with the
									// current proxy settings and writes the marker itself, so its
									// result is returned directly.
									Result = GrabMedia(Media, URL, Local, ref Server, ref Port, ref User, ref Pass, Resume);
									return Result;
								}
								uRetryExtract.Unit.miaExtract.Free();
							}
						}
						while (!uExtractMedia.Unit.thxResult);
					}
					// Rewrite then CloseFile leaves an empty file named RevisionGUID; its presence
					// is the only completion test at the top.
					Result = true;
					Elrevia.Delphi.System.Unit.AssignFile(ref FilePointer, mUtils.Unit.AssertDir(CachedDataDir + Media) + RevisionGUID);
					Elrevia.Delphi.System.Unit.Rewrite(FilePointer);
					Elrevia.Delphi.System.Unit.CloseFile(FilePointer);
				}
			return Result;
		}
		/// <summary>
		/// Original name: LoadComponents
		/// </summary>
		public static void LoadComponents(string Stream) {
			// Reads the layout SaveComponents writes: component paths until a "$" line, selections
			// until the second "$", then four lines for TARGETDIR, ALLUSERS, STARTMENU and
			// CachedDataDirEx. Entries are appended to the current lists without clearing them,
			// and a missing file changes nothing. The three SetVariable calls raise if those names
			// are undefined, which RunScript's built-ins prevent.
			TStringList FindComps;    Text    FilePointer = default(Text);
			if ((bool) Elrevia.Vcl.SysUtils.Unit.FileExists(Stream)) {
				Elrevia.Delphi.System.Unit.AssignFile(ref FilePointer, Stream);
				Elrevia.Delphi.System.Unit.Reset(FilePointer);
				// FindComps is the list that receives plain lines; it starts at Components and
				// switches to Selections at the first "$".
				FindComps = Components;
				while (!FilePointer.Eof()) {
					string  SomeString = FilePointer.ReadWideString();
					FilePointer.ReadLn();
					// The second "$" reads the four trailer lines inside this branch, so the while
					// loop only sees lines left after them.
					if ((string) SomeString == "$") {
						if ((System.Object) FindComps == (System.Object) Components) FindComps = Selections;
						else {
							SomeString = FilePointer.ReadWideString();
							FilePointer.ReadLn();
							SetVariable("TARGETDIR", SomeString);
							SomeString = FilePointer.ReadWideString();
							FilePointer.ReadLn();
							SetVariable("ALLUSERS", SomeString);
							SomeString = FilePointer.ReadWideString();
							FilePointer.ReadLn();
							SetVariable("STARTMENU", SomeString);
							CachedDataDirEx = FilePointer.ReadWideString();
							FilePointer.ReadLn();
						}
					}
					else FindComps.Add(SomeString);
				}
				Elrevia.Delphi.System.Unit.CloseFile(FilePointer);
			}
		}
		/// <summary>
		/// Original name: SaveComponents
		/// </summary>
		public static void SaveComponents(string Stream) {
			// Writes each component path, a "$" line, one selection line per component, another
			// "$" line, then TARGETDIR, ALLUSERS, STARTMENU and the short form of CachedDataDir.
			// The selection loop runs Components.Count times, so Selections must be at least that
			// long. LoadComponents reads the same layout back.
			int     CounterA;    int     CounterB;    int     CounterC;    Text    FilePointer = default(Text);
			Elrevia.Delphi.System.Unit.AssignFile(ref FilePointer, Stream);
			Elrevia.Delphi.System.Unit.Rewrite(FilePointer);
			CounterA = 1;
			CounterC = Components.Count;
			if ((int) CounterC >= (int) CounterA) {
				CounterC++;
				do {
					FilePointer.WriteWideString(Components.get_Strings(CounterA - 1), 0).WriteLn();
					CounterA++;
				}
				while (!((int) CounterA == (int) CounterC));
			}
			FilePointer.WriteWideChar('$', 0).WriteLn();
			CounterA = 1;
			CounterB = Components.Count;
			if ((int) CounterB >= (int) CounterA) {
				CounterB++;
				do {
					FilePointer.WriteWideString(Selections.get_Strings(CounterA - 1), 0).WriteLn();
					CounterA++;
				}
				while (!((int) CounterA == (int) CounterB));
			}
			FilePointer.WriteWideChar('$', 0).WriteLn();
			FilePointer.WriteWideString(GetVariable("TARGETDIR"), 0).WriteLn();
			FilePointer.WriteWideString(GetVariable("ALLUSERS"), 0).WriteLn();
			FilePointer.WriteWideString(GetVariable("STARTMENU"), 0).WriteLn();
			string  d = "";
			// GetShortPath writes the converted path into d, which becomes the fourth trailer
			// line.
			uMIASysInfo.Unit.GetShortPath(CachedDataDir, ref d);
			FilePointer.WriteWideString(d, 0).WriteLn();
			Elrevia.Delphi.System.Unit.CloseFile(FilePointer);
		}
		/// <summary>
		/// Original name: SyncStructs
		/// </summary>
		public static void SyncStructs(string Kind) {
			// Pulls one list back from the dialog layer after a dialog ran. Kind must be
			// "Variables", "Components" or "Selections"; GetInternalStructs is called once with a
			// null buffer to get the size and again to fill a buffer one larger. Components and
			// Selections are replaced outright, while for Variables only values of names already
			// present are updated, so a name created only in the dialog is dropped.
			int     BufSize;    TStringList Temp;    int     CounterA;    int     CounterB;    TStringList Comp = null;
			if ((string) Kind == "Variables") Comp = Variables;
			if ((string) Kind == "Components") Comp = Components;
			if ((string) Kind == "Selections") Comp = Selections;
			BufSize = uDlgAPIIntfOp.Unit.GetInternalStructs(null, Kind);
			if ((int) BufSize != 0) {
				System.Text.StringBuilder BufferA = new System.Text.StringBuilder((int) BufSize + 1);
				uDlgAPIIntfOp.Unit.GetInternalStructs(BufferA, Kind);
				Temp = new TStringList();
				Temp.CommaText = BufferA.ToString();
				Elrevia.Delphi.System.TObjectHelper.Free(BufferA);
				if ((string) Kind != "Variables") {
					Comp.CommaText = Temp.CommaText;
					Temp.Free();
				}
				else {
					CounterA = 1;
					CounterB = Temp.Count;
					if ((int) CounterB >= (int) CounterA) {
						CounterB++;
						do {
							// Odd 1-based counters are even 0-based indexes, i.e. names in the
							// dialog's pair list; the local value after that name is overwritten
							// only when it differs. Example: the dialog pair "TARGETDIR",
							// "D:\App\" replaces the old TARGETDIR value in place.
							if ((int) CounterA % 2 == 1 && Comp.IndexOf(Temp.get_Strings(CounterA - 1)) != -1 && (string) Comp.get_Strings(Comp.IndexOf(Temp.get_Strings(CounterA - 1)) + 1) != (string) Temp.get_Strings(CounterA)) Comp.set_Strings(Comp.IndexOf(Temp.get_Strings(CounterA - 1)) + 1, Temp.get_Strings(CounterA));
							CounterA++;
						}
						while (!((int) CounterA == (int) CounterB));
					}
					Temp.Free();
				}
			}
		}
		/// <summary>
		/// Original name: SetSelectionEx
		/// </summary>
		public static void SetSelectionEx(int Index, bool Selected) {
			// Writes by position, unlike SetSelection which looks the path up first.
			if ((bool) Selected) Selections.set_Strings(Index, "TRUE");
			else Selections.set_Strings(Index, "FALSE");
		}
		/// <summary>
		/// Original name: IsComponentDefined
		/// </summary>
		public static bool IsComponentDefined(string Path) {
			bool    Result;
			Result = !((int) GetComponentIndex(Path) == -1);
			return Result;
		}
		/// <summary>
		/// Original name: GetComponentIndex
		/// </summary>
		public static int GetComponentIndex(string Path) {
			// Returns the 0-based position of the first component whose path equals Path ignoring
			// case, or -1. Every path-based component method goes through this scan, some more
			// than once.
			int     Result;    int     IComp;    int     LastComp;
			Result = -1;
			IComp = 1;
			LastComp = Components.Count;
			if ((int) LastComp >= (int) IComp) {
				LastComp++;
				do {
					if ((string) Elrevia.Vcl.SysUtils.Unit.UpperCase(Path) == (string) Elrevia.Vcl.SysUtils.Unit.UpperCase(Components.get_Strings(IComp - 1))) {
						Result = IComp - 1;
						break;
					}
					IComp++;
				}
				while (!((int) IComp == (int) LastComp));
			}
			return Result;
		}
		/// <summary>
		/// Original name: AddComponent
		/// </summary>
		public static void AddComponent(string Path, string Hint, bool Selected) {
			// For a known path only the hint changes; the selection is left as it is.
			// ComponentHints is padded with empty strings first, because LoadComponents adds
			// components without hints and the hint list can be shorter than Components.
			if ((bool) IsComponentDefined(Path)) {
				while ((int) ComponentHints.Count - 1 < (int) GetComponentIndex(Path)) ComponentHints.Add("");
				ComponentHints.set_Strings(GetComponentIndex(Path), Hint);
			}
			else {
				// A new path is appended to all three parallel lists at once so their indexes stay
				// aligned; ComponentSpaces is not touched.
				Components.Add(Path);
				ComponentHints.Add(Hint);
				if ((bool) Selected) Selections.Add("TRUE");
				else Selections.Add("FALSE");
			}
		}
		/// <summary>
		/// Original name: SetSelection
		/// </summary>
		public static void SetSelection(string Path, bool Selected) {
			// An unknown path is ignored silently.
			if ((int) GetComponentIndex(Path) != -1) {
				if ((bool) Selected) Selections.set_Strings(GetComponentIndex(Path), "TRUE");
				else Selections.set_Strings(GetComponentIndex(Path), "FALSE");
			}
		}
		/// <summary>
		/// Original name: GetSelection
		/// </summary>
		public static bool GetSelection(string Path) {
			bool    Result;
			bool    true1;
			true1 = true;
			Result = false;
			// An unknown path yields false; otherwise the stored "TRUE", "FALSE" or "-1" is parsed
			// by StrToBool.
			if ((int) GetComponentIndex(Path) != -1) Result = (bool) StrToBool(Selections.get_Strings(GetComponentIndex(Path))) == true1;
			return Result;
		}
		/// <summary>
		/// Original name: RemoveComponent
		/// </summary>
		public static void RemoveComponent(string Path) {
			// Deletes the same index from the three parallel lists, keeping them aligned;
			// ComponentSpaces keeps its entry for the path.
			int     Index = GetComponentIndex(Path);
			if (Index != -1) {
				Selections.Delete(Index);
				Components.Delete(Index);
				ComponentHints.Delete(Index);
			}
		}
		/// <summary>
		/// Original name: ClearComponents
		/// </summary>
		public static void ClearComponents() {
			// ComponentSpaces survives, so space figures stay available for paths defined again
			// later.
			Components.Clear();
			Selections.Clear();
			ComponentHints.Clear();
		}
		/// <summary>
		/// Original name: GetDialogResourcePath
		/// </summary>
		public static string GetDialogResourcePath(string ScriptName) {
			string  Result;
			// Dialog designs are ".dfm" files in the project folder named after the script's
			// dialog name; wizard preloading, Display Dialog and the helper's input file all build
			// the path here.
			Result = mUtils.Unit.PROJDIR + ScriptName + ".dfm";
			return Result;
		}
		/// <summary>
		/// Original name: BoolToStr
		/// </summary>
		public static string BoolToStr(bool Value) {
			string  Result;
			// StrToBool reads these exact strings back.
			if ((bool) Value) Result = "TRUE";
			else Result = "FALSE";
			return Result;
		}
		/// <summary>
		/// Original name: StrToBool
		/// </summary>
		public static bool StrToBool(string Value) {
			bool    Result;    int     Num;
			// Only "TRUE" in any case, or exactly "-1", is true; "1", "yes", empty and anything
			// else are false.
			if (Elrevia.Vcl.SysUtils.Unit.UpperCase(Value) != "TRUE" && Value != "-1") Num = 0;
			else Num = 1;
			Result = Num != 0;
			return Result;
		}
		/// <summary>
		/// Original name: ResolveVariable
		/// </summary>
		public static string ResolveVariable(string Variable) {
			string  Result;
			// If Variable is written as "$NAME$", NAME is looked up instead. An undefined name
			// yields ""; a defined one yields its value with placeholders substituted. Example:
			// "$TARGETDIR$" and "TARGETDIR" resolve alike.
			if (!string.IsNullOrEmpty(GetStringVar(Variable))) Variable = GetStringVar(Variable);
			if (!(bool) IsVarDefined(Variable)) Result = "";
			else {
				Result = GetVariable(Variable);
				Result = SubstituteVariables(Result);
			}
			return Result;
		}
		/// <summary>
		/// Original name: SubstituteVariables
		/// </summary>
		public static string SubstituteVariables(string Literal, int Depth = 0) {
			string  Result;    int     I;    int     LastI;
			Elrevia.Vcl.Windows.Unit.SetFileApisToANSI();
			Result = SingleLineToMultiLine(Literal);
			I = 1;
			LastI = Variables.Count;
			if ((int) LastI >= (int) I) {
				LastI++;
				do {
					// Every pair is applied in list order as a case-insensitive replacement of
					// "$NAME$" by its value. Example: with TITLE="Demo" listed before
					// TARGETDIR="C:\Apps\$TITLE$\", the text "$TARGETDIR$" becomes
					// "C:\Apps\$TITLE$\" in the first pass because TITLE was already processed;
					// the recursive pass then yields "C:\Apps\Demo\".
					if ((int) (I - 1) % 2 == 0) Result = Elrevia.Vcl.SysUtils.Unit.StringReplace(Result, "$" + Variables.get_Strings(I - 1) + "$", Variables.get_Strings(I), Elrevia.Vcl.SysUtils.TReplaceFlags.rfReplaceAll | Elrevia.Vcl.SysUtils.TReplaceFlags.rfIgnoreCase);
					I++;
				}
				while (!((int) I == (int) LastI));
			}
			// The comparison with Literal stops the recursion once no replacement happens, so text
			// with a literal "$" cannot loop forever; the depth stops it after one pass per variable,
			// so a value holding its own placeholder cannot either.
			if (Elrevia.Delphi.System.Unit.Pos("$", Result) != 0 && Literal != Result && Depth < Variables.Count / 2) Result = SubstituteVariables(Result, Depth + 1);
			return Result;
		}
		/// <summary>
		/// Original name: GetNextNumber
		/// </summary>
		internal static int GetNextNumber(ref string From) {
			// Takes the next dot-separated number off the front of From. Empty gives 0; text
			// without a dot is parsed whole (a non-number gives 0) and From is cleared; otherwise
			// the part before the first dot is parsed and removed with the dot. Example "5.1.2600"
			// yields 5, 1, 2600, then 0 once From is empty. A non-number before a dot raises,
			// since only the last part is guarded.
			int     Result;
			if (string.IsNullOrEmpty(From)) Result = 0;
			else
				if (Elrevia.Delphi.System.Unit.Pos(".", From) == 0) {
					try {
						Result = Elrevia.Vcl.SysUtils.Unit.StrToInt(From);
					} catch (Exception) {
						Result = 0;
					}
					From = "";
				}
				else {
					Result = Elrevia.Vcl.SysUtils.Unit.StrToInt(Elrevia.Delphi.System.Unit.Copy(From, 1, Elrevia.Delphi.System.Unit.Pos(".", From) - 1));
					Elrevia.Delphi.System.Unit.Delete(ref From, 1, Elrevia.Delphi.System.Unit.Pos(".", From));
				}
			return Result;
		}
		/// <summary>
		/// Releases the state of a script run.
		/// </summary>
		internal static void FinishScript(ref fe State, bool PlaySound) {
			// Closes a text file left open by Read from Text File, ignoring close errors, shuts
			// down the dialog API started by RunScript, frees the run's three lists and optionally
			// plays the stop sound. RunScript calls it on callback abort, on any exception and on
			// normal completion.
			if (!string.IsNullOrEmpty(State.activeText)) {
				try {
					Elrevia.Delphi.System.Unit.CloseFile(State.inText);
				} catch (Exception) {
				}
				State.activeText = "";
			}
			uDlgAPIIntfOp.Unit.FinalizeDlgAPI();
			State.WizardHandles.Free();
			State.ParameterCache.Free();
			State.ParameterCacheRelay.Free();
			if ((bool) PlaySound) Elrevia.Vcl.MMSystem.Unit.PlaySound(mUtils.Unit.EXEDIR + "audio\\process_stopped.wav", 0, (uint) (Elrevia.Vcl.MMSystem.Unit.SND_ASYNC | Elrevia.Vcl.MMSystem.Unit.SND_FILENAME));
		}
		/// <summary>
		/// Original name: RunScript
		/// </summary>
		public static void RunScript(TStrings Types, TStrings References, TStrings Comments, TStrings Webs, TList Derefs, TRunScriptCallback Callback, string MSIFile) {
			// Runs a script end to end. It refuses to start without the debug build's ".res"
			// beside MSIFile, loads project settings, compiles, indexes labels, seeds built-in
			// variables, applies maintenance data and overrides, then interprets statements with
			// CounterA as a 1-based counter. SkipBranch, SkipToEnd, PendingEnd and IfDepth
			// implement If, Else If, Else and End; InWizard, WizGoto and WizPage page through a
			// Wizard Loop. Any exception ends the run with a message naming CounterA, and a
			// Callback returning false stops it.
			fe      localstructa = default(fe);
			// Several locals are scratch registers reused across statement kinds: ProcessExitCode
			// serves as loop counter, registry root, threshold, helper exit code and dialog
			// result; CustomKey, ScriptName, SomeString, Show and Truth change meaning per branch,
			// so read each branch on its own.
			int     CounterA;    string  CustomKey = null;    string  SomeString = null;    string  ScriptName = null;    string  MHint;
			int     ProcessExitCode = 0;    int     ProcessArguments = 0;    int     ProcessLines = 0;
			bool    Show = false;    bool    Truth = false;    bool    Matched;
			bool    SkipBranch;    bool    SkipToEnd;    bool    PendingEnd;    bool    InWizard;    bool    WizardExit;
			int     IfDepth;    int     WizGoto;    int     WizPage;
			string  PlugHTTP = null;    string  PlugU = null;    string  PlugServer;    string  PlugPort;    string  PlugUser = null;    string  PlugPass = null;    bool    PlugResume;
			int     cx = 0;    int     cy = 0;    long    available = 0;    long    inuse = 0;    long    total = 0;    long    ColorCount = 0;    int     bits = 0;
			int     WinMajor = 0;    int     WinMinor = 0;    int     WinServicePack = 0;
			int     tMajor = 0, tMinor = 0, tBuild = 0, tRevision = 0;    int     aMajor = 0, aMinor = 0, aBuild = 0, aRevision = 0;    int     dx = 0, dy = 0, int11 = 0, int12 = 0;
			uint    RootKey;    TRegistry RegInfo;    TRegDataInfo RegDataInfo = default(TRegDataInfo);    TStringList inifile;    Text    HighFile = default(Text);
			System.Text.StringBuilder BufferA;
			// ParameterCache collects the PARAMETER<statement>_<n> keys and values recorded in
			// this run and is saved as ".par" after a successful Apply Changes;
			// ParameterCacheRelay holds the ".par" of the previous install, loaded in maintenance
			// mode and passed to the helper.
			localstructa.activeText = "";
			localstructa.ParameterCache = new TStringList();
			localstructa.ParameterCacheRelay = new TStringList();
			RootFolder = mUtils.Unit.PROJDIR;
			if (!Elrevia.Vcl.SysUtils.Unit.FileExists(mUtils.Unit.AssertDir(Elrevia.Vcl.SysUtils.Unit.ExtractFilePath(MSIFile)) + mUtils.Unit.ExtractFileNameOnly(MSIFile) + ".res")) Elrevia.Vcl.Forms.Unit.Application.MessageBox("Please make a debug build of your project before running it in the IDE.\rRemember to refresh your build whenever you change your setup files and script.", Elrevia.Vcl.Forms.Unit.Application.Title, (int) Elrevia.Vcl.Windows.Unit.MB_ICONERROR);
			else {
				CachedDataDirEx = "";
				// The dialog API is initialized here and finalized only by FinishScript.
				uDlgAPIIntfOp.Unit.InitializeDlgAPI(RootFolder);
				ProductGUID = mui.Unit.ProjectStruct.Code;
				RevisionGUID = mui.Unit.ProjectStruct.Revision;
				CachedTitle = mui.Unit.ProjectStruct.Name;
				carPublisher = mui.Unit.ProjectStruct.arPublisher;
				carContact = mui.Unit.ProjectStruct.arContact;
				carHelp = mui.Unit.ProjectStruct.arHelp;
				carUpdates = mui.Unit.ProjectStruct.arUpdates;
				carComments = mui.Unit.ProjectStruct.arComments;
				MediaLayout = mui.Unit.ProjectStruct.BuildLayout;
				PlugServer = "";
				PlugPort = "";
				PlugResume = true;
				// Default TARGETDIR: the Program Files folder, the product title and a trailing
				// separator.
				uMIASysInfo.Unit.GetSpecialFolder(CSIDL_PROGRAM_FILES, ref CachedTargetDir);
				CachedTargetDir = CachedTargetDir + CachedTitle + "\\";
				RootFolder = mUtils.Unit.AssertDir(RootFolder);
				localstructa.WizardHandles = new TStringList();
				IfDepth = 0;
				SkipToEnd = false;
				SkipBranch = false;
				PendingEnd = false;
				InWizard = false;
				WizardExit = false;
				WizGoto = 0;
				WizPage = 0;
				PrimaryWindowHandle = 0;
				// CompileScript returns -1 on success; any other value means a script error and
				// nothing runs. It also clears Variables, Labels and Lines, which are rebuilt
				// below.
				if (CompileScript(Types, References, Comments, Derefs, ref SomeString) == -1) {
					Labels.Clear();
					// The stored index is CounterA - 1. A GoTo sets CounterA to it and the loop's
					// next increment lands on the label statement itself, which does nothing, so
					// execution continues after it. Example: a label at 0-based 5 stores "5"; GoTo
					// sets CounterA to 5 and the increment makes it 6, the label.
					for (CounterA = 1; CounterA <= Types.Count; CounterA++) if (Types.get_Strings(CounterA - 1) == "Label") {
						SomeString = ReadOffset(Derefs, References.get_Strings(CounterA - 1), 1);
						Labels.Add(Elrevia.Vcl.SysUtils.Unit.UpperCase(SomeString));
						Labels.Add(Elrevia.Vcl.SysUtils.Unit.IntToStr(CounterA - 1));
					}
					if (Elrevia.Vcl.SysUtils.Unit.FileExists(MSIFile) && !string.IsNullOrEmpty(MSIFile)) {
						try {
							// CounterA starts at 0 and is advanced before each statement runs, so
							// the first statement executed is number 1.
							CounterA = 0;
							Variables.Clear();
							ClearComponents();
							// The predefined component is added first, so it always sits at index
							// 0 of the component lists.
							AddComponent("MYAH-PREDEF-COMPONENT", "", true);
							// Built-ins are appended as name then value; keep each pair's two Add
							// calls together so names stay at even indexes.
							Variables.Add("UNINSTALLLINK");
							uMIASysInfo.Unit.GetSpecialFolder(CSIDL_PROGRAM_FILES_COMMON, ref CustomKey);
							// Uninstall link: Common Files folder, a fixed subfolder path,
							// ProductGUID, then the MSI base name with ".exe"; Apply Changes
							// copies its files into this same folder.
							CustomKey = CustomKey + "ZalnoZa\\SyteTor Installation Information\\" + ProductGUID + "\\";
							ScriptName = mUtils.Unit.AssertDir(Elrevia.Vcl.SysUtils.Unit.ExtractFilePath(MSIFile)) + mUtils.Unit.ExtractFileNameOnly(MSIFile);
							Variables.Add(CustomKey + Elrevia.Vcl.SysUtils.Unit.ExtractFileName(ScriptName) + ".exe");
							// GetLicenseInfo overwrites CustomKey and ScriptName, which are then
							// published as USERNAME and USERCOMPANY.
							uMIASysInfo.Unit.GetLicenseInfo(ref CustomKey, ref ScriptName);
							Variables.Add("EXEFILE");
							Variables.Add(Elrevia.Delphi.System.Unit.ParamStr(0));
							Variables.Add("EXEDIR");
							Variables.Add(mUtils.Unit.AssertDir(Elrevia.Vcl.SysUtils.Unit.ExtractFilePath(Elrevia.Delphi.System.Unit.ParamStr(0))));
							Variables.Add("PROGRESSTEXT");
							Variables.Add("");
							Variables.Add("ABORT");
							Variables.Add("FALSE");
							Variables.Add("PROGRESS");
							Variables.Add("0");
							Variables.Add("LASTERROR");
							Variables.Add("");
							Variables.Add("LICENSE");
							Variables.Add("FALSE");
							Variables.Add("USERNAME");
							Variables.Add(CustomKey);
							Variables.Add("USERCOMPANY");
							Variables.Add(ScriptName);
							Variables.Add("REBOOTCOMPUTER");
							Variables.Add("FALSE");
							Variables.Add("RUNAPP");
							Variables.Add("TRUE");
							Variables.Add("WIZARD");
							Variables.Add("NEXT");
							Variables.Add("ALLUSERS");
							Variables.Add(BoolToStr(uMIASysInfo.Unit.IsUserAdmin()));
							Variables.Add("SILENT");
							Variables.Add(BoolToStr(SilentInstall));
							Variables.Add("LOGGED");
							Variables.Add(LoggedInstall);
							Variables.Add("CMDLINE");
							Variables.Add(CommandLine);
							Variables.Add("SFXPATH");
							Variables.Add(mUtils.Unit.AssertDir(Elrevia.Vcl.SysUtils.Unit.ExtractFilePath(SFXFileName)));
							Variables.Add("SFXFILE");
							Variables.Add(Elrevia.Vcl.SysUtils.Unit.ExtractFileName(SFXFileName));
							Variables.Add("COMPLETE");
							Variables.Add("TRUE");
							Variables.Add("MINIMUM");
							Variables.Add("FALSE");
							Variables.Add("PERSONALIZED");
							Variables.Add("FALSE");
							Variables.Add("MODIFY");
							Variables.Add("TRUE");
							Variables.Add("REPAIR");
							Variables.Add("FALSE");
							Variables.Add("REMOVE");
							Variables.Add("FALSE");
							Variables.Add("DATADIR");
							// Example: BuildInFolder set, a project open and layout 1 give PROJDIR
							// + "Release\Single\data\"; a custom folder replaces PROJDIR when
							// BuildInFolder is off, and EXEDIR is used when no project name is
							// set.
							if (!mui.Unit.ProjectStruct.BuildInFolder) CachedDataDir = mUtils.Unit.AssertDir(mui.Unit.ProjectStruct.BuildCustomFolder);
							else
								if (string.IsNullOrEmpty(mui.Unit.CurrentProjectName)) CachedDataDir = mUtils.Unit.EXEDIR;
								else CachedDataDir = mUtils.Unit.PROJDIR;
							CachedDataDir = CachedDataDir + "Release\\";
							if (mui.Unit.ProjectStruct.BuildLayout == 0) CachedDataDir = CachedDataDir + "Uncompressed\\";
							if (mui.Unit.ProjectStruct.BuildLayout == 1) CachedDataDir = CachedDataDir + "Single\\";
							if (mui.Unit.ProjectStruct.BuildLayout == 2) CachedDataDir = CachedDataDir + "Web\\";
							CachedDataDir = CachedDataDir + "data\\";
							CachedPlugRootDir = CachedDataDir;
							// For the web layout the build's data folder is kept in
							// SuperCachedDataDir, and downloads go to the per-product folder under
							// Common Files, which also becomes the plug-in root.
							if (MediaLayout == 2) {
								SuperCachedDataDir = CachedDataDir;
								uMIASysInfo.Unit.GetSpecialFolder(CSIDL_PROGRAM_FILES_COMMON, ref CachedDataDir);
								CachedDataDir = CachedDataDir + "ZalnoZa\\SyteTor Installation Information\\" + ProductGUID + "\\";
								CachedPlugRootDir = CachedDataDir;
							}
							Variables.Add(CachedDataDir);
							Variables.Add("PRODUCTCODE");
							Variables.Add(ProductGUID);
							Variables.Add("REVISIONCODE");
							Variables.Add(RevisionGUID);
							Variables.Add("ROOTDIR");
							Variables.Add(RootFolder);
							Variables.Add("TITLE");
							Variables.Add(CachedTitle);
							Variables.Add("COMPANY");
							Variables.Add(carPublisher);
							Variables.Add("TARGETDIR");
							Variables.Add(CachedTargetDir);
							Variables.Add("STARTMENU");
							Variables.Add(CachedTitle);
							Variables.Add("MAINTENANCE");
							// MAINTENANCE is "TRUE" when QueryProductState reports
							// INSTALLSTATE_DEFAULT for ProductGUID. A NEEDSUPGRADE override at a
							// name position with any value other than "FALSE" forces "FALSE"; a
							// failing query also gives "FALSE".
							try {
								if (OverrideVars.IndexOf("NEEDSUPGRADE") != -1 && OverrideVars.IndexOf("NEEDSUPGRADE") % 2 == 0) {
									if (OverrideVars.get_Strings(OverrideVars.IndexOf("NEEDSUPGRADE") + 1) == "FALSE") Variables.Add(BoolToStr(uDlgAPIIntfOp.Unit.QueryProductState(ProductGUID) == INSTALLSTATE_DEFAULT));
									else Variables.Add("FALSE");
								}
								else Variables.Add(BoolToStr(uDlgAPIIntfOp.Unit.QueryProductState(ProductGUID) == INSTALLSTATE_DEFAULT));
							} catch (Exception) {
								Variables.Add("FALSE");
							}
							Variables.Add("TEMPDIR");
							// GetTempPath fills a 260-character buffer; the path gets a trailing
							// separator before it is cached and published.
							BufferA = new System.Text.StringBuilder(260);
							Elrevia.Vcl.Windows.Unit.GetTempPath(260, BufferA);
							CachedTempDir = mUtils.Unit.AssertDir(BufferA.ToString());
							Elrevia.Delphi.System.TObjectHelper.Free(BufferA);
							Variables.Add(CachedTempDir);
							Variables.Add("SUPPORTDIR");
							CachedSupportDir = mUtils.Unit.PROJDIR;
							Elrevia.Delphi.System.TObjectHelper.Free(BufferA);
							Variables.Add(CachedSupportDir);
							Variables.Add("MSIFILE");
							Variables.Add(MSIFile);
							InstalledSize = 0;
							// For an installed product, the saved component file appends the
							// previous components and selections, their space is added to
							// InstalledSize, and the saved parameter file, if present, goes into
							// ParameterCacheRelay. ProcessExitCode is only a loop counter here.
							if (StrToBool(GetVariable("MAINTENANCE"))) {
								uMIASysInfo.Unit.GetSpecialFolder(CSIDL_PROGRAM_FILES_COMMON, ref CustomKey);
								CustomKey = CustomKey + "ZalnoZa\\SyteTor Installation Information\\" + ProductGUID + "\\";
								CustomKey = CustomKey + mUtils.Unit.ExtractFileNameOnly(MSIFile) + ".dat";
								LoadComponents(CustomKey);
								for (ProcessExitCode = 1; ProcessExitCode <= Components.Count; ProcessExitCode++) if (StrToBool(Selections.get_Strings(ProcessExitCode - 1))) InstalledSize += GetComponentRequiredSpace(Components.get_Strings(ProcessExitCode - 1));
								uMIASysInfo.Unit.GetSpecialFolder(CSIDL_PROGRAM_FILES_COMMON, ref CustomKey);
								CustomKey = CustomKey + "ZalnoZa\\SyteTor Installation Information\\" + ProductGUID + "\\";
								CustomKey = CustomKey + mUtils.Unit.ExtractFileNameOnly(MSIFile) + ".par";
								if (Elrevia.Vcl.SysUtils.Unit.FileExists(CustomKey)) localstructa.ParameterCacheRelay.LoadFromFile(CustomKey);
							}
							// Publishes all lists to the dialog layer; this repeats before every
							// statement, so dialogs always see current values.
							uDlgAPIIntfOp.Unit.SetInternalStructs(Variables.CommaText, Components.CommaText, Selections.CommaText, ComponentHints.CommaText, ComponentSpaces.CommaText);
							// Overrides come after built-ins and maintenance data so they win: an
							// existing name is updated, an unknown one is appended upper-cased.
							// Only even positions of OverrideVars are treated as names.
							for (ProcessExitCode = 1; ProcessExitCode <= OverrideVars.Count; ProcessExitCode++) if ((ProcessExitCode - 1) % 2 == 0) {
								if (IsVarDefined(Elrevia.Vcl.SysUtils.Unit.UpperCase(OverrideVars.get_Strings(ProcessExitCode - 1)))) SetVariable(Elrevia.Vcl.SysUtils.Unit.UpperCase(OverrideVars.get_Strings(ProcessExitCode - 1)), OverrideVars.get_Strings(ProcessExitCode));
								else {
									Variables.Add(Elrevia.Vcl.SysUtils.Unit.UpperCase(OverrideVars.get_Strings(ProcessExitCode - 1)));
									Variables.Add(OverrideVars.get_Strings(ProcessExitCode));
								}
							}
							// Removes the value named by characters 2 to 9 of ProductGUID from the
							// Run key in the current-user and then the local-machine hive; each
							// attempt swallows errors such as missing write access.
							try {
								RegInfo = new TRegistry();
								RegInfo.RootKey = Elrevia.Vcl.Windows.Unit.HKEY_CURRENT_USER;
								RegInfo.Access = (uint) Elrevia.Vcl.Windows.Unit.KEY_WRITE;
								if (RegInfo.OpenKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run\\", true)) {
									RegInfo.DeleteValue(Elrevia.Delphi.System.Unit.Copy(ProductGUID, 2, 8));
									RegInfo.CloseKey();
								}
								RegInfo.Free();
							} catch (Exception) {
							}
							try {
								RegInfo = new TRegistry();
								RegInfo.RootKey = Elrevia.Vcl.Windows.Unit.HKEY_LOCAL_MACHINE;
								RegInfo.Access = (uint) Elrevia.Vcl.Windows.Unit.KEY_WRITE;
								if (RegInfo.OpenKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run\\", true)) {
									RegInfo.DeleteValue(Elrevia.Delphi.System.Unit.Copy(ProductGUID, 2, 8));
									RegInfo.CloseKey();
								}
								RegInfo.Free();
							} catch (Exception) {
							}
							// Each pass optionally skips a branch, advances CounterA (normally or
							// by wizard paging), then executes the statement at CounterA - 1.
							// Several branches step CounterA back by one and continue, so the next
							// pass lands on the same statement again with new flags.
							while (CounterA < Types.Count) {
								// Skips a false If or Else If branch. ProcessExitCode counts
								// nesting: an uncommented If or Wizard Loop adds one, an End
								// subtracts one, and Show marks a line that changed the count
								// while still inside. The scan stops at an Else, Else If or End at
								// level 0 or below that did not change depth. Example: If B … End
								// … Else: B raises the count to 1, its End drops it to 0 with Show
								// set, and the Else stops the scan.
								if (SkipBranch) {
									ProcessExitCode = 0;
									do {
										CounterA++;
										Show = false;
										if (Types.get_Strings(CounterA - 1) == "If" || Types.get_Strings(CounterA - 1) == "Wizard Loop") if (Comments.get_Strings(CounterA - 1) != "C") {
											ProcessExitCode++;
											Show = true;
										}
										if (Types.get_Strings(CounterA - 1) == "End" && Comments.get_Strings(CounterA - 1) != "C") {
											ProcessExitCode--;
											if (ProcessExitCode >= 0) Show = true;
										}
									}
									while (!((Types.get_Strings(CounterA - 1) == "Else" || Types.get_Strings(CounterA - 1) == "Else If" || Types.get_Strings(CounterA - 1) == "End") && ProcessExitCode <= 0 && !Show && (Comments == null || Comments.get_Strings(CounterA - 1) != "C")));
									SkipBranch = false;
									// A reached Else If is stepped back onto so it is evaluated
									// next; IfDepth is lowered because that evaluation raises it
									// again, and WizardExit stops the depth check from treating it
									// as the end of a taken branch. When an Else is reached,
									// CounterA stays on it and the normal step enters the else
									// body.
									if (Types.get_Strings(CounterA - 1) == "Else If") {
										if (!SkipToEnd) {
											CounterA--;
											IfDepth--;
											WizardExit = true;
										}
									}
									else
										if (Types.get_Strings(CounterA - 1) == "End") {
											// The closing End is stepped back onto, and PendingEnd
											// makes it close the level when executed.
											CounterA--;
											PendingEnd = true;
										}
								}
								// Set when a branch already ran and an Else or Else If is met:
								// scans to the End of this level with the same nesting count,
								// where the closing End drives it to -1. That End is then stepped
								// back onto and flagged with PendingEnd so executing it lowers
								// IfDepth.
								if (SkipToEnd) {
									ProcessExitCode = 0;
									do {
										CounterA++;
										Show = false;
										if (Types.get_Strings(CounterA - 1) == "If" || Types.get_Strings(CounterA - 1) == "Wizard Loop") if (Comments.get_Strings(CounterA - 1) != "C") {
											ProcessExitCode++;
											Show = true;
										}
										if (Types.get_Strings(CounterA - 1) == "End" && Comments.get_Strings(CounterA - 1) != "C") {
											ProcessExitCode--;
											if (ProcessExitCode >= 0) Show = true;
										}
									}
									while (Types.get_Strings(CounterA - 1) != "End" || ProcessExitCode > 0 || Show || (Comments != null && Comments.get_Strings(CounterA - 1) == "C"));
									SkipToEnd = false;
									CounterA--;
									PendingEnd = true;
								}
								// Normal step: moves to the next statement, passing lines whose
								// Comments entry is "C"; it stops at the end of the list, and with
								// no Comments list it never skips.
								if (!InWizard) {
									do {
										CounterA++;
										if (CounterA >= Types.Count || Comments == null) break;
									}
									while (Comments.get_Strings(CounterA - 1) == "C");
								}
								else {
									// Wizard step. WizPage moves by WizGoto and is kept within
									// 1..page count; WizGoto 1 or -1 sets the walking direction,
									// and 0 (cancel) jumps to the loop's End. Example: right after
									// Wizard Loop, WizPage is 0 and WizGoto 1, so page 1 is
									// selected and the counter walks forward to the first Display
									// Dialog.
									WizPage += WizGoto;
									if (WizPage == 0) WizPage = 1;
									if (WizPage > localstructa.WizardHandles.Count) WizPage = localstructa.WizardHandles.Count;
									if (WizGoto == 1) ProcessExitCode = 1;
									else
										if (WizGoto == -1) ProcessExitCode = -1;
										else {
											// Cancel: walks to the next uncommented End and leaves
											// the wizard. WizardExit keeps that End from lowering
											// IfDepth, since Wizard Loop never raised it.
											do {
												CounterA++;
											}
											while (Types.get_Strings(CounterA - 1) != "End" || (Comments != null && Comments.get_Strings(CounterA - 1) == "C"));
											InWizard = false;
											WizardExit = true;
											CounterA--;
											continue;
										}
									// Walks one statement at a time in the chosen direction until
									// an uncommented Display Dialog, Wizard Loop or End.
									do {
										CounterA += ProcessExitCode;
									}
									while (!((Types.get_Strings(CounterA - 1) == "Display Dialog" || Types.get_Strings(CounterA - 1) == "Wizard Loop" || Types.get_Strings(CounterA - 1) == "End") && (Comments == null || Comments.get_Strings(CounterA - 1) != "C")));
									// Walking forward past the last page reaches End and leaves
									// the wizard.
									if (Types.get_Strings(CounterA - 1) == "End" && (Comments == null || Comments.get_Strings(CounterA - 1) != "C")) {
										InWizard = false;
										WizardExit = true;
										CounterA--;
										continue;
									}
									// Walking back past the first page reaches the Wizard Loop
									// line; the loop then jumps to its End and leaves the wizard
									// as well.
									if (Types.get_Strings(CounterA - 1) == "Wizard Loop" && (Comments == null || Comments.get_Strings(CounterA - 1) != "C")) {
										do {
											CounterA++;
										}
										while (Types.get_Strings(CounterA - 1) != "End" || (Comments != null && Comments.get_Strings(CounterA - 1) == "C"));
										InWizard = false;
										WizardExit = true;
										CounterA--;
										continue;
									}
								}
								// Stepping past the last statement ends the loop, and the run
								// finishes normally.
								if (CounterA > Types.Count) break;
								if (Comments.get_Strings(CounterA - 1) != "C") {
									uDlgAPIIntfOp.Unit.SetInternalStructs(Variables.CommaText, Components.CommaText, Selections.CommaText, ComponentHints.CommaText, ComponentSpaces.CommaText);
									if (PrimaryWindowHandle != 0) {
										// Progress comes from the values after the first
										// PROGRESSTEXT and PROGRESS entries; a non-numeric
										// PROGRESS raises and ends the run.
										uDlgAPIIntfOp.Unit.DelegateBindProgress(Variables.get_Strings(Variables.IndexOf("PROGRESSTEXT") + 1), Elrevia.Vcl.SysUtils.Unit.StrToInt(Variables.get_Strings(Variables.IndexOf("PROGRESS") + 1)), 100, 0);
										// Message 0 (WM_NULL) is sent synchronously to the dialog
										// window, then this thread's queue is pumped unless
										// silent.
										Elrevia.Vcl.Windows.Unit.SendMessage((uint) PrimaryWindowHandle, 0, 0, 0);
										if (!SilentInstall) Elrevia.Vcl.Forms.Unit.Application.HandleMessage();
									}
									// The callback gets the 1-based statement number; false stops
									// the run with the stop sound.
									if (Callback != null && !Callback(CounterA)) {
										FinishScript(ref localstructa, true);
										return;
									}
									// Plug-in statement. The library path depends on layout: web
									// layout with media downloads the media and looks in
									// CachedPlugRootDir + media name; other layouts with media
									// look in CachedPlugRootDir and ask for a folder when missing;
									// statements without media use the support folder. Parameter 2
									// names the library file and parameter 1 is the state passed
									// to the thread.
									if (PlugAct.IndexOf(Types.get_Strings(CounterA - 1)) != -1) {
										if (MediaLayout == 2 && !string.IsNullOrEmpty(Webs.get_Strings(CounterA - 1))) {
											mscriptexecthread.Unit.thPlugDLL = CachedPlugRootDir + Webs.get_Strings(CounterA - 1) + ReadOffset(Derefs, References.get_Strings(CounterA - 1), 2);
											try {
												GrabMedia(Webs.get_Strings(CounterA - 1), PlugHTTP, PlugU, ref PlugServer, ref PlugPort, ref PlugUser, ref PlugPass, PlugResume);
											} catch (Exception Err) {
												Elrevia.Vcl.Windows.Unit.MessageBox((uint) PrimaryWindowHandle, Err.Message, "ZalnoZa SyteTor", (uint) Elrevia.Vcl.Windows.Unit.MB_ICONERROR);
												// A failed download shows the error and breaks out
												// of the statement loop, so the run ends through the
												// normal finish.
												break;
											}
										}
										else
											if (MediaLayout != 2 && !string.IsNullOrEmpty(Webs.get_Strings(CounterA - 1))) {
												mscriptexecthread.Unit.thPlugDLL = CachedPlugRootDir + ReadOffset(Derefs, References.get_Strings(CounterA - 1), 2);
												if (!Elrevia.Vcl.SysUtils.Unit.FileExists(mscriptexecthread.Unit.thPlugDLL)) {
													Show = false;
													do {
														// SelectDirectory returns false on cancel, which
														// sets Show and stops the prompt; otherwise the
														// prompt repeats until the chosen folder holds the
														// library.
														Show = !Elrevia.Vcl.FileCtrl.Unit.SelectDirectory(uTrans.Unit.msg16, "", ref CustomKey, Elrevia.Vcl.FileCtrl.TSelectDirExtOpts.sdNewUI);
														if (!Show) mscriptexecthread.Unit.thPlugDLL = mUtils.Unit.AssertDir(CustomKey) + ReadOffset(Derefs, References.get_Strings(CounterA - 1), 2);
													}
													while (!Show && !Elrevia.Vcl.SysUtils.Unit.FileExists(mscriptexecthread.Unit.thPlugDLL));
													if (!Elrevia.Vcl.SysUtils.Unit.FileExists(mscriptexecthread.Unit.thPlugDLL)) throw new Exception(uTrans.Unit.msg17);
													// CachedDataDir becomes the parent of the library's
													// folder. Example: "D:\Media\Disk1\plug.dll" gives
													// folder "D:\Media\Disk1\", then "D:\Media\".
													CachedDataDir = mUtils.Unit.AssertDir(Elrevia.Vcl.SysUtils.Unit.ExtractFilePath(mUtils.Unit.DeAssertDir(Elrevia.Vcl.SysUtils.Unit.ExtractFilePath(mscriptexecthread.Unit.thPlugDLL))));
												}
											}
											else mscriptexecthread.Unit.thPlugDLL = CachedSupportDir + Elrevia.Vcl.SysUtils.Unit.ExtractFileName(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 2));
										// Inputs are set before the thread is constructed because
										// it starts at once; Variables goes over as comma text.
										mscriptexecthread.Unit.thVariables = Variables.CommaText;
										mscriptexecthread.Unit.thState = ReadOffset(Derefs, References.get_Strings(CounterA - 1), 1);
										if (!Elrevia.Vcl.SysUtils.Unit.FileExists(mscriptexecthread.Unit.thPlugDLL)) Elrevia.Vcl.Windows.Unit.MessageBox((uint) PrimaryWindowHandle, "Unable to load plug-in library. Please rebuild your project and make sure all required plug-ins are installed.\r\rAction skipped", "ZalnoZa SyteTor", (uint) Elrevia.Vcl.Windows.Unit.MB_ICONERROR);
										else {
											mscriptexecthread.Unit.thFinished = false;
											mscriptexecthread.Unit.thCancelled = false;
											mscriptexecthread.Unit.thPrimaryWindowHandle = PrimaryWindowHandle;
											new mscriptexecthread.TScriptThread(false);
											mscriptexecthread.Unit.thProgressText = GetVariable("PROGRESSTEXT");
											do {
												uDlgAPIIntfOp.Unit.DelegateBindProgress(mscriptexecthread.Unit.thProgressText, mscriptexecthread.Unit.thProgress, 100, 0);
												if (!SilentInstall) Elrevia.Vcl.Forms.Unit.Application.HandleMessage();
												mscriptexecthread.Unit.thCancelled = uDlgAPIIntfOp.Unit.IsCancelled() == -1;
											}
											while (!mscriptexecthread.Unit.thFinished);
											// The thread's output replaces Variables wholesale, so
											// a plug-in can add, change or drop variables.
											Variables.CommaText = mscriptexecthread.Unit.ths;
										}
									}
									else if (Types.get_Strings(CounterA - 1) == "Web Media Block") {
										// Only records the download URL (parameter 2, substituted)
										// and the local archive path (CachedDataDir + block name +
										// ".7zip") for later GrabMedia calls; CompileScript limits
										// the name to 8 characters.
										PlugHTTP = SubstituteVariables(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 2));
										PlugU = CachedDataDir + ReadOffset(Derefs, References.get_Strings(CounterA - 1), 1) + ".7zip";
									}
									else if (Types.get_Strings(CounterA - 1) == "GoTo Label") {
										// Jumps to the label's stored index and clears every
										// branch and wizard flag; CompileScript only allows labels
										// outside If and Wizard Loop blocks, so resetting IfDepth
										// to 0 matches the target.
										SomeString = ReadOffset(Derefs, References.get_Strings(CounterA - 1), 1);
										CounterA = Elrevia.Vcl.SysUtils.Unit.StrToInt(Labels.get_Strings(Labels.IndexOf(Elrevia.Vcl.SysUtils.Unit.UpperCase(SomeString)) + 1));
										IfDepth = 0;
										SkipToEnd = false;
										SkipBranch = false;
										PendingEnd = false;
										InWizard = false;
										WizardExit = false;
									}
									else {
										// Delete Registry: parameter 1 selects the hive (0 to 4),
										// parameter 4 "TRUE" deletes the key in parameter 2,
										// otherwise the value named in parameter 3 is removed from
										// that key. Every failure is swallowed, and an
										// out-of-range hive leaves RootKey as the constructor set
										// it.
										if (Types.get_Strings(CounterA - 1) == "Delete Registry") {
											RegInfo = new TRegistry();
											try {
												switch (Elrevia.Vcl.SysUtils.Unit.StrToInt(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 1))) {
												case 0 :
													RegInfo.RootKey = Elrevia.Vcl.Windows.Unit.HKEY_CLASSES_ROOT;
													break;
												case 1 :
													RegInfo.RootKey = Elrevia.Vcl.Windows.Unit.HKEY_CURRENT_USER;
													break;
												case 2 :
													RegInfo.RootKey = Elrevia.Vcl.Windows.Unit.HKEY_LOCAL_MACHINE;
													break;
												case 3 :
													RegInfo.RootKey = Elrevia.Vcl.Windows.Unit.HKEY_USERS;
													break;
												case 4 :
													RegInfo.RootKey = Elrevia.Vcl.Windows.Unit.HKEY_CURRENT_CONFIG;
													break;
												}
												RegInfo.Access = (uint) (Elrevia.Vcl.Windows.Unit.KEY_READ | Elrevia.Vcl.Windows.Unit.KEY_WRITE);
												if (StrToBool(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 4))) RegInfo.DeleteKey(ElimDoubles(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 2)));
												else
													if (RegInfo.OpenKey(ElimDoubles(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 2)), false)) {
														RegInfo.DeleteValue(ElimDoubles(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 3)));
														RegInfo.CloseKey();
													}
											} catch (Exception) {
											}
											RegInfo.Free();
										}
										// Declares the result variable (parameter 2) if needed and
										// sets it "TRUE" when the product code in parameter 1
										// reports INSTALLSTATE_DEFAULT.
										if (Types.get_Strings(CounterA - 1) == "Is MSI Setup Installed") {
											SomeString = ReadOffset(Derefs, References.get_Strings(CounterA - 1), 2);
											if (!IsVarDefined(SomeString)) {
												Variables.Add(Elrevia.Vcl.SysUtils.Unit.UpperCase(SomeString));
												Variables.Add("");
											}
											SetVariable(SomeString, BoolToStr(uDlgAPIIntfOp.Unit.QueryProductState(ElimDoubles(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 1))) == INSTALLSTATE_DEFAULT));
										}
										// Pattern shared by the MSI-backed actions below: mark the
										// statement executed in Lines, then for each needed
										// parameter substitute variables, collapse doubled
										// backslashes, store the result as MSI property
										// PARAMETER<statement>_<n>, and record the same pair in
										// ParameterCache. Example: statement 12's first value
										// becomes "PARAMETER12_1". Here parameters 3, 4 and 5
										// become _1, _2 and _3.
										if (Types.get_Strings(CounterA - 1) == "Write Registry") {
											Lines.set_Strings(CounterA - 1, "TRUE");
											CustomKey = SubstituteVariables(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 3));
											uDlgAPIIntfOp.Unit.CacheSetMSIProperty("PARAMETER" + Elrevia.Vcl.SysUtils.Unit.IntToStr(CounterA) + "_" + "1", ElimDoubles(CustomKey));
											localstructa.ParameterCache.Add("PARAMETER" + Elrevia.Vcl.SysUtils.Unit.IntToStr(CounterA) + "_" + "1");
											localstructa.ParameterCache.Add(ElimDoubles(CustomKey));
											CustomKey = SubstituteVariables(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 4));
											uDlgAPIIntfOp.Unit.CacheSetMSIProperty("PARAMETER" + Elrevia.Vcl.SysUtils.Unit.IntToStr(CounterA) + "_" + "2", ElimDoubles(CustomKey));
											localstructa.ParameterCache.Add("PARAMETER" + Elrevia.Vcl.SysUtils.Unit.IntToStr(CounterA) + "_" + "2");
											localstructa.ParameterCache.Add(ElimDoubles(CustomKey));
											CustomKey = SubstituteVariables(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 5));
											uDlgAPIIntfOp.Unit.CacheSetMSIProperty("PARAMETER" + Elrevia.Vcl.SysUtils.Unit.IntToStr(CounterA) + "_" + "3", ElimDoubles(CustomKey));
											localstructa.ParameterCache.Add("PARAMETER" + Elrevia.Vcl.SysUtils.Unit.IntToStr(CounterA) + "_" + "3");
											localstructa.ParameterCache.Add(ElimDoubles(CustomKey));
										}
										else if (Types.get_Strings(CounterA - 1) == "Terminate Program") {
											// AppKill closes at most one window per call and only
											// posts the messages, so it is called ten times
											// (counter 1 to 10) with the class from parameter 2
											// and the title from parameter 1.
											ProcessExitCode = 1;
											do {
												AppKill(ElimDoubles(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 2)), ElimDoubles(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 1)), true);
												ProcessExitCode++;
											}
											while (ProcessExitCode != 11);
										}
										else if (Types.get_Strings(CounterA - 1) == "Create Folder") {
											// Create Folder: parameter 1 becomes _1.
											Lines.set_Strings(CounterA - 1, "TRUE");
											CustomKey = SubstituteVariables(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 1));
											uDlgAPIIntfOp.Unit.CacheSetMSIProperty("PARAMETER" + Elrevia.Vcl.SysUtils.Unit.IntToStr(CounterA) + "_" + "1", ElimDoubles(CustomKey));
											localstructa.ParameterCache.Add("PARAMETER" + Elrevia.Vcl.SysUtils.Unit.IntToStr(CounterA) + "_" + "1");
											localstructa.ParameterCache.Add(ElimDoubles(CustomKey));
										}
										else if (Types.get_Strings(CounterA - 1) == "Create Shortcut") {
											// Create Shortcut: parameters 3, 1, 5 and 6 become _1
											// to _4; the property numbers follow this order, not
											// the parameter offsets.
											Lines.set_Strings(CounterA - 1, "TRUE");
											CustomKey = SubstituteVariables(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 3));
											uDlgAPIIntfOp.Unit.CacheSetMSIProperty("PARAMETER" + Elrevia.Vcl.SysUtils.Unit.IntToStr(CounterA) + "_" + "1", ElimDoubles(CustomKey));
											localstructa.ParameterCache.Add("PARAMETER" + Elrevia.Vcl.SysUtils.Unit.IntToStr(CounterA) + "_" + "1");
											localstructa.ParameterCache.Add(ElimDoubles(CustomKey));
											CustomKey = SubstituteVariables(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 1));
											uDlgAPIIntfOp.Unit.CacheSetMSIProperty("PARAMETER" + Elrevia.Vcl.SysUtils.Unit.IntToStr(CounterA) + "_" + "2", ElimDoubles(CustomKey));
											localstructa.ParameterCache.Add("PARAMETER" + Elrevia.Vcl.SysUtils.Unit.IntToStr(CounterA) + "_" + "2");
											localstructa.ParameterCache.Add(ElimDoubles(CustomKey));
											CustomKey = SubstituteVariables(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 5));
											uDlgAPIIntfOp.Unit.CacheSetMSIProperty("PARAMETER" + Elrevia.Vcl.SysUtils.Unit.IntToStr(CounterA) + "_" + "3", ElimDoubles(CustomKey));
											localstructa.ParameterCache.Add("PARAMETER" + Elrevia.Vcl.SysUtils.Unit.IntToStr(CounterA) + "_" + "3");
											localstructa.ParameterCache.Add(ElimDoubles(CustomKey));
											CustomKey = SubstituteVariables(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 6));
											uDlgAPIIntfOp.Unit.CacheSetMSIProperty("PARAMETER" + Elrevia.Vcl.SysUtils.Unit.IntToStr(CounterA) + "_" + "4", ElimDoubles(CustomKey));
											localstructa.ParameterCache.Add("PARAMETER" + Elrevia.Vcl.SysUtils.Unit.IntToStr(CounterA) + "_" + "4");
											localstructa.ParameterCache.Add(ElimDoubles(CustomKey));
										}
										else if (Types.get_Strings(CounterA - 1) == "Copy/Move Local Files") {
											// Copy/Move Local Files: parameters 1 and 3 become _1
											// and _2.
											Lines.set_Strings(CounterA - 1, "TRUE");
											uDlgAPIIntfOp.Unit.CacheSetMSIProperty("PARAMETER" + Elrevia.Vcl.SysUtils.Unit.IntToStr(CounterA) + "_" + "1", ElimDoubles(SubstituteVariables(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 1))));
											localstructa.ParameterCache.Add("PARAMETER" + Elrevia.Vcl.SysUtils.Unit.IntToStr(CounterA) + "_" + "1");
											localstructa.ParameterCache.Add(ElimDoubles(SubstituteVariables(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 1))));
											uDlgAPIIntfOp.Unit.CacheSetMSIProperty("PARAMETER" + Elrevia.Vcl.SysUtils.Unit.IntToStr(CounterA) + "_" + "2", ElimDoubles(SubstituteVariables(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 3))));
											localstructa.ParameterCache.Add("PARAMETER" + Elrevia.Vcl.SysUtils.Unit.IntToStr(CounterA) + "_" + "2");
											localstructa.ParameterCache.Add(ElimDoubles(SubstituteVariables(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 3))));
										}
										else if (Types.get_Strings(CounterA - 1) == "Delete Files") {
											// Delete Files: parameter 1 becomes _1; CompileScript
											// has already required at least one delete mode.
											Lines.set_Strings(CounterA - 1, "TRUE");
											uDlgAPIIntfOp.Unit.CacheSetMSIProperty("PARAMETER" + Elrevia.Vcl.SysUtils.Unit.IntToStr(CounterA) + "_" + "1", ElimDoubles(SubstituteVariables(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 1))));
											localstructa.ParameterCache.Add("PARAMETER" + Elrevia.Vcl.SysUtils.Unit.IntToStr(CounterA) + "_" + "1");
											localstructa.ParameterCache.Add(ElimDoubles(SubstituteVariables(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 1))));
										}
										else if (Types.get_Strings(CounterA - 1) == "Edit INI File") {
											// Edit INI File: parameters 1, 4, 5 and 6 become _1 to
											// _4.
											Lines.set_Strings(CounterA - 1, "TRUE");
											uDlgAPIIntfOp.Unit.CacheSetMSIProperty("PARAMETER" + Elrevia.Vcl.SysUtils.Unit.IntToStr(CounterA) + "_" + "1", ElimDoubles(SubstituteVariables(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 1))));
											localstructa.ParameterCache.Add("PARAMETER" + Elrevia.Vcl.SysUtils.Unit.IntToStr(CounterA) + "_" + "1");
											localstructa.ParameterCache.Add(ElimDoubles(SubstituteVariables(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 1))));
											uDlgAPIIntfOp.Unit.CacheSetMSIProperty("PARAMETER" + Elrevia.Vcl.SysUtils.Unit.IntToStr(CounterA) + "_" + "2", ElimDoubles(SubstituteVariables(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 4))));
											localstructa.ParameterCache.Add("PARAMETER" + Elrevia.Vcl.SysUtils.Unit.IntToStr(CounterA) + "_" + "2");
											localstructa.ParameterCache.Add(ElimDoubles(SubstituteVariables(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 4))));
											uDlgAPIIntfOp.Unit.CacheSetMSIProperty("PARAMETER" + Elrevia.Vcl.SysUtils.Unit.IntToStr(CounterA) + "_" + "3", ElimDoubles(SubstituteVariables(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 5))));
											localstructa.ParameterCache.Add("PARAMETER" + Elrevia.Vcl.SysUtils.Unit.IntToStr(CounterA) + "_" + "3");
											localstructa.ParameterCache.Add(ElimDoubles(SubstituteVariables(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 5))));
											uDlgAPIIntfOp.Unit.CacheSetMSIProperty("PARAMETER" + Elrevia.Vcl.SysUtils.Unit.IntToStr(CounterA) + "_" + "4", ElimDoubles(SubstituteVariables(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 6))));
											localstructa.ParameterCache.Add("PARAMETER" + Elrevia.Vcl.SysUtils.Unit.IntToStr(CounterA) + "_" + "4");
											localstructa.ParameterCache.Add(ElimDoubles(SubstituteVariables(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 6))));
										}
										else if (Types.get_Strings(CounterA - 1) == "Install Files") {
											// Install Files: in the web layout its media is
											// fetched first, and a fetch error breaks out of the
											// statement loop before anything is cached; parameter
											// 3 becomes _1.
											Lines.set_Strings(CounterA - 1, "TRUE");
											if (MediaLayout == 2 && !string.IsNullOrEmpty(Webs.get_Strings(CounterA - 1))) {
												try {
													GrabMedia(Webs.get_Strings(CounterA - 1), PlugHTTP, PlugU, ref PlugServer, ref PlugPort, ref PlugUser, ref PlugPass, PlugResume);
												} catch (Exception Err) {
													Elrevia.Vcl.Windows.Unit.MessageBox((uint) PrimaryWindowHandle, Err.Message, "ZalnoZa SyteTor", (uint) Elrevia.Vcl.Windows.Unit.MB_ICONERROR);
													break;
												}
											}
											CustomKey = SubstituteVariables(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 3));
											uDlgAPIIntfOp.Unit.CacheSetMSIProperty("PARAMETER" + Elrevia.Vcl.SysUtils.Unit.IntToStr(CounterA) + "_" + "1", ElimDoubles(CustomKey));
											localstructa.ParameterCache.Add("PARAMETER" + Elrevia.Vcl.SysUtils.Unit.IntToStr(CounterA) + "_" + "1");
											localstructa.ParameterCache.Add(ElimDoubles(CustomKey));
										}
										else if (Types.get_Strings(CounterA - 1) == "Control Service") {
											// Control Service: parameters 1 and 2 become _1 and
											// _2.
											Lines.set_Strings(CounterA - 1, "TRUE");
											CustomKey = SubstituteVariables(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 1));
											uDlgAPIIntfOp.Unit.CacheSetMSIProperty("PARAMETER" + Elrevia.Vcl.SysUtils.Unit.IntToStr(CounterA) + "_" + "1", ElimDoubles(CustomKey));
											localstructa.ParameterCache.Add("PARAMETER" + Elrevia.Vcl.SysUtils.Unit.IntToStr(CounterA) + "_" + "1");
											localstructa.ParameterCache.Add(ElimDoubles(CustomKey));
											CustomKey = SubstituteVariables(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 2));
											uDlgAPIIntfOp.Unit.CacheSetMSIProperty("PARAMETER" + Elrevia.Vcl.SysUtils.Unit.IntToStr(CounterA) + "_" + "2", ElimDoubles(CustomKey));
											localstructa.ParameterCache.Add("PARAMETER" + Elrevia.Vcl.SysUtils.Unit.IntToStr(CounterA) + "_" + "2");
											localstructa.ParameterCache.Add(ElimDoubles(CustomKey));
										}
										else if (Types.get_Strings(CounterA - 1) == "Create ODBC DSN") Lines.set_Strings(CounterA - 1, "TRUE");
										else if (Types.get_Strings(CounterA - 1) == "Install ODBC Driver") {
											// Install ODBC Driver: media fetched as for Install
											// Files, then parameter 4 becomes _1. Create ODBC DSN,
											// just above, only marks Lines.
											Lines.set_Strings(CounterA - 1, "TRUE");
											if (MediaLayout == 2 && !string.IsNullOrEmpty(Webs.get_Strings(CounterA - 1))) {
												try {
													GrabMedia(Webs.get_Strings(CounterA - 1), PlugHTTP, PlugU, ref PlugServer, ref PlugPort, ref PlugUser, ref PlugPass, PlugResume);
												} catch (Exception Err) {
													Elrevia.Vcl.Windows.Unit.MessageBox((uint) PrimaryWindowHandle, Err.Message, "ZalnoZa SyteTor", (uint) Elrevia.Vcl.Windows.Unit.MB_ICONERROR);
													break;
												}
											}
											CustomKey = SubstituteVariables(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 4));
											uDlgAPIIntfOp.Unit.CacheSetMSIProperty("PARAMETER" + Elrevia.Vcl.SysUtils.Unit.IntToStr(CounterA) + "_" + "1", ElimDoubles(CustomKey));
											localstructa.ParameterCache.Add("PARAMETER" + Elrevia.Vcl.SysUtils.Unit.IntToStr(CounterA) + "_" + "1");
											localstructa.ParameterCache.Add(ElimDoubles(CustomKey));
										}
										else if (Types.get_Strings(CounterA - 1) == "Install Service") {
											// Install Service: media fetched as for Install Files,
											// then parameters 2, 4, 5, 9, 10, 15, 14, 13 and 6
											// become _1 to _9 in that order.
											Lines.set_Strings(CounterA - 1, "TRUE");
											if (MediaLayout == 2 && !string.IsNullOrEmpty(Webs.get_Strings(CounterA - 1))) {
												try {
													GrabMedia(Webs.get_Strings(CounterA - 1), PlugHTTP, PlugU, ref PlugServer, ref PlugPort, ref PlugUser, ref PlugPass, PlugResume);
												} catch (Exception Err) {
													Elrevia.Vcl.Windows.Unit.MessageBox((uint) PrimaryWindowHandle, Err.Message, "ZalnoZa SyteTor", (uint) Elrevia.Vcl.Windows.Unit.MB_ICONERROR);
													break;
												}
											}
											CustomKey = SubstituteVariables(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 2));
											uDlgAPIIntfOp.Unit.CacheSetMSIProperty("PARAMETER" + Elrevia.Vcl.SysUtils.Unit.IntToStr(CounterA) + "_" + "1", ElimDoubles(CustomKey));
											localstructa.ParameterCache.Add("PARAMETER" + Elrevia.Vcl.SysUtils.Unit.IntToStr(CounterA) + "_" + "1");
											localstructa.ParameterCache.Add(ElimDoubles(CustomKey));
											CustomKey = SubstituteVariables(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 4));
											uDlgAPIIntfOp.Unit.CacheSetMSIProperty("PARAMETER" + Elrevia.Vcl.SysUtils.Unit.IntToStr(CounterA) + "_" + "2", ElimDoubles(CustomKey));
											localstructa.ParameterCache.Add("PARAMETER" + Elrevia.Vcl.SysUtils.Unit.IntToStr(CounterA) + "_" + "2");
											localstructa.ParameterCache.Add(ElimDoubles(CustomKey));
											CustomKey = SubstituteVariables(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 5));
											uDlgAPIIntfOp.Unit.CacheSetMSIProperty("PARAMETER" + Elrevia.Vcl.SysUtils.Unit.IntToStr(CounterA) + "_" + "3", ElimDoubles(CustomKey));
											localstructa.ParameterCache.Add("PARAMETER" + Elrevia.Vcl.SysUtils.Unit.IntToStr(CounterA) + "_" + "3");
											localstructa.ParameterCache.Add(ElimDoubles(CustomKey));
											CustomKey = SubstituteVariables(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 9));
											uDlgAPIIntfOp.Unit.CacheSetMSIProperty("PARAMETER" + Elrevia.Vcl.SysUtils.Unit.IntToStr(CounterA) + "_" + "4", ElimDoubles(CustomKey));
											localstructa.ParameterCache.Add("PARAMETER" + Elrevia.Vcl.SysUtils.Unit.IntToStr(CounterA) + "_" + "4");
											localstructa.ParameterCache.Add(ElimDoubles(CustomKey));
											CustomKey = SubstituteVariables(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 10));
											uDlgAPIIntfOp.Unit.CacheSetMSIProperty("PARAMETER" + Elrevia.Vcl.SysUtils.Unit.IntToStr(CounterA) + "_" + "5", ElimDoubles(CustomKey));
											localstructa.ParameterCache.Add("PARAMETER" + Elrevia.Vcl.SysUtils.Unit.IntToStr(CounterA) + "_" + "5");
											localstructa.ParameterCache.Add(ElimDoubles(CustomKey));
											CustomKey = SubstituteVariables(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 15));
											uDlgAPIIntfOp.Unit.CacheSetMSIProperty("PARAMETER" + Elrevia.Vcl.SysUtils.Unit.IntToStr(CounterA) + "_" + "6", ElimDoubles(CustomKey));
											localstructa.ParameterCache.Add("PARAMETER" + Elrevia.Vcl.SysUtils.Unit.IntToStr(CounterA) + "_" + "6");
											localstructa.ParameterCache.Add(ElimDoubles(CustomKey));
											CustomKey = SubstituteVariables(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 14));
											uDlgAPIIntfOp.Unit.CacheSetMSIProperty("PARAMETER" + Elrevia.Vcl.SysUtils.Unit.IntToStr(CounterA) + "_" + "7", ElimDoubles(CustomKey));
											localstructa.ParameterCache.Add("PARAMETER" + Elrevia.Vcl.SysUtils.Unit.IntToStr(CounterA) + "_" + "7");
											localstructa.ParameterCache.Add(ElimDoubles(CustomKey));
											CustomKey = SubstituteVariables(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 13));
											uDlgAPIIntfOp.Unit.CacheSetMSIProperty("PARAMETER" + Elrevia.Vcl.SysUtils.Unit.IntToStr(CounterA) + "_" + "8", ElimDoubles(CustomKey));
											localstructa.ParameterCache.Add("PARAMETER" + Elrevia.Vcl.SysUtils.Unit.IntToStr(CounterA) + "_" + "8");
											localstructa.ParameterCache.Add(ElimDoubles(CustomKey));
											CustomKey = SubstituteVariables(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 6));
											uDlgAPIIntfOp.Unit.CacheSetMSIProperty("PARAMETER" + Elrevia.Vcl.SysUtils.Unit.IntToStr(CounterA) + "_" + "9", ElimDoubles(CustomKey));
											localstructa.ParameterCache.Add("PARAMETER" + Elrevia.Vcl.SysUtils.Unit.IntToStr(CounterA) + "_" + "9");
											localstructa.ParameterCache.Add(ElimDoubles(CustomKey));
										}
										else if (Types.get_Strings(CounterA - 1) == "Apply Changes") {
											// Maintenance runs outside the web layout with
											// parameter 3 set need the original media: if
											// CachedDataDir lacks the ProductGUID marker file, the
											// user is asked for a folder holding it directly or in
											// a "data\" subfolder until it is found or the prompt
											// is cancelled; silent mode counts as cancel.
											if (!Elrevia.Vcl.SysUtils.Unit.FileExists(CachedDataDir + ProductGUID) && StrToBool(GetVariable("MAINTENANCE")) && MediaLayout != 2 && StrToBool(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 3))) {
												Show = false;
												do {
													if (SilentInstall) Show = true;
													else Show = !Elrevia.Vcl.FileCtrl.Unit.SelectDirectory(uTrans.Unit.msg16, "", ref CustomKey, Elrevia.Vcl.FileCtrl.TSelectDirExtOpts.sdNewUI);
													Truth = Elrevia.Vcl.SysUtils.Unit.FileExists(mUtils.Unit.AssertDir(CustomKey) + ProductGUID) || Elrevia.Vcl.SysUtils.Unit.FileExists(mUtils.Unit.AssertDir(CustomKey) + "data\\" + ProductGUID);
												}
												while (!(Show | Truth));
												// A found marker moves CachedDataDir to that folder
												// or to its "data\" subfolder.
												if (Truth) {
													if (Elrevia.Vcl.SysUtils.Unit.FileExists(mUtils.Unit.AssertDir(CustomKey) + ProductGUID)) CachedDataDir = mUtils.Unit.AssertDir(CustomKey);
													else CachedDataDir = mUtils.Unit.AssertDir(CustomKey) + "data\\";
												}
												else
													if (Show) {
														// On cancel LASTERROR is set, the result variable
														// (parameter 2, plain or "$NAME$") gets "CANCEL",
														// and the statement is skipped.
														SetVariable("LASTERROR", uTrans.Unit.msg17);
														if (!string.IsNullOrEmpty(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 2))) {
															CustomKey = GetStringVar(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 2));
															if (string.IsNullOrEmpty(CustomKey)) CustomKey = ReadOffset(Derefs, References.get_Strings(CounterA - 1), 2);
															SetVariable(CustomKey, "CANCEL");
														}
														continue;
													}
											}
											// The cached MSI properties are handed over with
											// MSIFile before the helper reads its input.
											uDlgAPIIntfOp.Unit.FlushMSICache(MSIFile);
											// The helper's input file; its line order is its
											// format, so lines must not be reordered: root folder,
											// MSI file, dialog path, variables, the "$EOLN$"
											// separator, Lines, Components, Selections, product
											// code, parameter 3, ShowingDesign, CachedDataDir and
											// the previous parameters.
											Elrevia.Delphi.System.Unit.AssignFile(ref HighFile, mUtils.Unit.EXEDIR + "interop\\miamsi.txt");
											Elrevia.Delphi.System.Unit.Rewrite(HighFile);
											HighFile.WriteWideString(RootFolder, 0).WriteLn();
											HighFile.WriteWideString(MSIFile, 0).WriteLn();
											HighFile.WriteWideString(GetDialogResourcePath(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 1)), 0).WriteLn();
											HighFile.WriteWideString(Variables.CommaText, 0).WriteLn();
											HighFile.WriteWideString("$EOLN$", 0).WriteLn();
											HighFile.WriteWideString(Lines.CommaText, 0).WriteLn();
											HighFile.WriteWideString(Components.CommaText, 0).WriteLn();
											HighFile.WriteWideString(Selections.CommaText, 0).WriteLn();
											HighFile.WriteWideString(ProductGUID, 0).WriteLn();
											HighFile.WriteWideString(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 3), 0).WriteLn();
											HighFile.WriteWideString(ShowingDesign, 0).WriteLn();
											HighFile.WriteWideString(CachedDataDir, 0).WriteLn();
											HighFile.WriteWideString(localstructa.ParameterCacheRelay.CommaText, 0).WriteLn();
											Elrevia.Delphi.System.Unit.CloseFile(HighFile);
											// The helper is only launched when the dialog layer is
											// not cancelled; after it exits the same file is read
											// back as an integer result line and a message line.
											if (uDlgAPIIntfOp.Unit.IsCancelled() != -1) {
												mUtils.Unit.LaunchAppAndWait(mUtils.Unit.EXEDIR + "interop\\miamsi.exe", "\"" + mUtils.Unit.EXEDIR + "interop\\miamsi.txt" + "\"", true, true);
												try {
													Elrevia.Delphi.System.Unit.Reset(HighFile);
													ProcessExitCode = HighFile.ReadInteger();
													HighFile.ReadLn();
													CustomKey = HighFile.ReadWideString();
													HighFile.ReadLn();
													Elrevia.Delphi.System.Unit.CloseFile(HighFile);
												} catch (Exception) {
													// An unreadable result counts as error -1 with msg18
													// padded by four spaces, so the trim below leaves
													// one space.
													CustomKey = uTrans.Unit.msg18 + "    ";
													try {
														Elrevia.Delphi.System.Unit.CloseFile(HighFile);
													} catch (Exception) {
													}
													ProcessExitCode = -1;
												}
											}
											else {
												// A cancelled run reports 0 and no message, so no
												// error box appears.
												ProcessExitCode = 0;
												CustomKey = "";
											}
											if (!string.IsNullOrEmpty(CustomKey)) {
												// Deletes three characters starting four from the
												// end, keeping the last one. Example: "bad" followed
												// by four spaces becomes "bad" followed by one
												// space.
												Elrevia.Delphi.System.Unit.Delete(ref CustomKey, (CustomKey == null ? 0 : CustomKey.Length) - 3, 3);
												SetVariable("LASTERROR", CustomKey);
												Elrevia.Vcl.Forms.Unit.Application.MessageBox("The following error occured while applying changes to system:\r" + CustomKey + "\r\r" + "Please review your installation commands.", "Windows Installer Error Notification", (int) Elrevia.Vcl.Windows.Unit.MB_ICONINFORMATION);
											}
											if (!string.IsNullOrEmpty(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 2))) {
												CustomKey = ReadOffset(Derefs, References.get_Strings(CounterA - 1), 2);
												if (!IsVarDefined(CustomKey)) {
													Variables.Add(Elrevia.Vcl.SysUtils.Unit.UpperCase(CustomKey));
													Variables.Add("");
												}
												// Result codes: -1 ERROR, 0 CANCEL, 1 COMPLETE, 2
												// REBOOT, the last also setting REBOOTCOMPUTER.
												switch (ProcessExitCode) {
												case -1 :
													ScriptName = "ERROR";
													break;
												case 0 :
													ScriptName = "CANCEL";
													break;
												case 1 :
													ScriptName = "COMPLETE";
													break;
												case 2 :
													ScriptName = "REBOOT";
													SetVariable("REBOOTCOMPUTER", "TRUE");
													break;
												}
												SetVariable(CustomKey, ScriptName);
											}
											// On COMPLETE or REBOOT, parameter 3 decides whether
											// the maintenance files are kept or removed.
											if (ProcessExitCode == 1 || ProcessExitCode == 2) {
												uMIASysInfo.Unit.GetSpecialFolder(CSIDL_PROGRAM_FILES_COMMON, ref CustomKey);
												CustomKey = CustomKey + "ZalnoZa\\SyteTor Installation Information\\" + ProductGUID + "\\";
												ScriptName = mUtils.Unit.AssertDir(Elrevia.Vcl.SysUtils.Unit.ExtractFilePath(MSIFile)) + mUtils.Unit.ExtractFileNameOnly(MSIFile);
												// Copies the installer exe, MSI, resource file,
												// setup.bmp and the helper library into the
												// per-product folder, then saves the components
												// (".dat") and parameters (".par") that a later
												// maintenance run loads at start.
												if (StrToBool(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 3))) {
													Elrevia.Vcl.SysUtils.Unit.ForceDirectories(CustomKey);
													// Each target is set to plain archive attributes
													// first so a read-only copy from an earlier install
													// can be overwritten.
													Elrevia.Vcl.Windows.Unit.SetFileAttributes(CustomKey + Elrevia.Vcl.SysUtils.Unit.ExtractFileName(ScriptName) + ".exe", (uint) Elrevia.Vcl.Windows.Unit.FILE_ATTRIBUTE_ARCHIVE);
													Elrevia.Vcl.Windows.Unit.CopyFile(ScriptName + ".exe", CustomKey + Elrevia.Vcl.SysUtils.Unit.ExtractFileName(ScriptName) + ".exe", false);
													Elrevia.Vcl.Windows.Unit.SetFileAttributes(CustomKey + Elrevia.Vcl.SysUtils.Unit.ExtractFileName(ScriptName) + ".msi", (uint) Elrevia.Vcl.Windows.Unit.FILE_ATTRIBUTE_ARCHIVE);
													Elrevia.Vcl.Windows.Unit.CopyFile(ScriptName + ".msi", CustomKey + Elrevia.Vcl.SysUtils.Unit.ExtractFileName(ScriptName) + ".msi", false);
													Elrevia.Vcl.Windows.Unit.SetFileAttributes(CustomKey + Elrevia.Vcl.SysUtils.Unit.ExtractFileName(ScriptName) + ".res", (uint) Elrevia.Vcl.Windows.Unit.FILE_ATTRIBUTE_ARCHIVE);
													Elrevia.Vcl.Windows.Unit.CopyFile(ScriptName + ".res", CustomKey + Elrevia.Vcl.SysUtils.Unit.ExtractFileName(ScriptName) + ".res", false);
													Elrevia.Vcl.Windows.Unit.SetFileAttributes(CustomKey + "setup.bmp", (uint) Elrevia.Vcl.Windows.Unit.FILE_ATTRIBUTE_ARCHIVE);
													Elrevia.Vcl.Windows.Unit.CopyFile(mUtils.Unit.AssertDir(Elrevia.Vcl.SysUtils.Unit.ExtractFilePath(ScriptName)) + "setup.bmp", CustomKey + "setup.bmp", false);
													Elrevia.Vcl.Windows.Unit.SetFileAttributes(CustomKey + "mia.dll", (uint) Elrevia.Vcl.Windows.Unit.FILE_ATTRIBUTE_ARCHIVE);
													Elrevia.Vcl.Windows.Unit.CopyFile(mUtils.Unit.EXEDIR + "interop\\mia.dll", CustomKey + "mia.dll", false);
													SaveComponents(CustomKey + Elrevia.Vcl.SysUtils.Unit.ExtractFileName(ScriptName) + ".dat");
													localstructa.ParameterCache.SaveToFile(CustomKey + Elrevia.Vcl.SysUtils.Unit.ExtractFileName(ScriptName) + ".par");
												}
												else {
													// Without parameter 3 the folder is wiped; if it
													// still exists afterwards the remaining files and
													// the folder are scheduled for deletion.
													mUtils.Unit.WipeFolder(CustomKey, true);
													Elrevia.Vcl.Windows.Unit.RemoveDirectory(CustomKey);
													if (Elrevia.Vcl.SysUtils.Unit.DirectoryExists(CustomKey)) {
														mUtils.Unit.MarkFileForDeletion(CustomKey + Elrevia.Vcl.SysUtils.Unit.ExtractFileName(ScriptName) + ".exe");
														mUtils.Unit.MarkFileForDeletion(CustomKey + "mia.dll");
														mUtils.Unit.MarkFileForDeletion(CustomKey);
													}
												}
												// The uninstall entry goes to HKLM for all-users
												// installs or on the Windows 9x platform, otherwise
												// to HKCU.
												if (StrToBool(GetVariable("ALLUSERS"))) RootKey = Elrevia.Vcl.Windows.Unit.HKEY_LOCAL_MACHINE;
												else RootKey = Elrevia.Vcl.Windows.Unit.HKEY_CURRENT_USER;
												ProcessExitCode = unchecked((int) Elrevia.Vcl.Windows.Unit.HKEY_LOCAL_MACHINE);
												if ((int) Elrevia.Vcl.SysUtils.Unit.Win32Platform == (int) Elrevia.Vcl.Windows.Unit.VER_PLATFORM_WIN32_WINDOWS) RootKey = Elrevia.Vcl.Windows.Unit.HKEY_LOCAL_MACHINE;
												// Parameter 3 writes an uninstall entry under the
												// product title whose UninstallString runs the
												// copied exe with REMOVE=TRUE MODIFY=FALSE;
												// otherwise that entry is deleted.
												if (StrToBool(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 3))) {
													RegInfo = new TRegistry();
													RegInfo.RootKey = RootKey;
													RegInfo.Access = (uint) Elrevia.Vcl.Windows.Unit.KEY_WRITE;
													RegInfo.OpenKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\" + GetVariable("TITLE"), true);
													RegInfo.WriteString("DisplayName", GetVariable("TITLE"));
													RegInfo.WriteString("UninstallString", "\"" + CustomKey + Elrevia.Vcl.SysUtils.Unit.ExtractFileName(ScriptName) + ".exe\" REMOVE=TRUE MODIFY=FALSE");
													RegInfo.WriteString("ModifyPath", CustomKey + Elrevia.Vcl.SysUtils.Unit.ExtractFileName(ScriptName) + ".exe");
													RegInfo.WriteString("Publisher", carPublisher);
													RegInfo.WriteString("Contact", carContact);
													RegInfo.WriteString("HelpLink", carHelp);
													RegInfo.WriteString("URLUpdateInfo", carUpdates);
													RegInfo.WriteString("Comments", carComments);
													RegInfo.CloseKey();
													RegInfo.Free();
												}
												else {
													RegInfo = new TRegistry();
													RegInfo.RootKey = RootKey;
													RegInfo.DeleteKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\" + GetVariable("TITLE"));
													RegInfo.Free();
												}
											}
										}
										else if (Types.get_Strings(CounterA - 1) != "Comment") {
											// Set Variable: parameter 1 names the variable, plain
											// or "$NAME$"; it is declared if new and set to
											// parameter 2 with placeholders substituted. Setting
											// LOGGED or SILENT also updates the static fields, so
											// silent mode applies from the next statement.
											if (Types.get_Strings(CounterA - 1) == "Set Variable") {
												SomeString = GetStringVar(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 1));
												if (string.IsNullOrEmpty(SomeString)) SomeString = ReadOffset(Derefs, References.get_Strings(CounterA - 1), 1);
												if (!IsVarDefined(SomeString)) {
													Variables.Add(Elrevia.Vcl.SysUtils.Unit.UpperCase(SomeString));
													Variables.Add("");
												}
												SetVariable(SomeString, SubstituteVariables(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 2)));
												if (Elrevia.Vcl.SysUtils.Unit.UpperCase(SomeString) == "LOGGED") LoggedInstall = SubstituteVariables(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 2));
												if (Elrevia.Vcl.SysUtils.Unit.UpperCase(SomeString) == "SILENT") SilentInstall = StrToBool(SubstituteVariables(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 2)));
											}
											else {
												// Does File/Folder Exist: parameter 3 "TRUE" tests a
												// file, otherwise a folder, at the substituted path
												// in parameter 2, storing "TRUE" or "FALSE" in the
												// variable named by parameter 1.
												if (Types.get_Strings(CounterA - 1) == "Does File/Folder Exist") {
													SomeString = ReadOffset(Derefs, References.get_Strings(CounterA - 1), 1);
													if (!IsVarDefined(SomeString)) {
														Variables.Add(Elrevia.Vcl.SysUtils.Unit.UpperCase(SomeString));
														Variables.Add("");
													}
													if (StrToBool(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 3))) CustomKey = BoolToStr(Elrevia.Vcl.SysUtils.Unit.FileExists(ElimDoubles(SubstituteVariables(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 2)))));
													else CustomKey = BoolToStr(Elrevia.Vcl.SysUtils.Unit.DirectoryExists(ElimDoubles(SubstituteVariables(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 2)))));
													SetVariable(SomeString, CustomKey);
												}
												// Run Program: the launch runs on a thread with
												// command, hide flag, arguments and wait flag from
												// parameters 1 to 4, while this loop keeps the
												// progress display alive; the exit code goes into
												// the variable named by parameter 5 when one is
												// given.
												if (Types.get_Strings(CounterA - 1) == "Run Program") {
													uRunApp.Unit.raCmd = ElimDoubles(SubstituteVariables(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 1)));
													uRunApp.Unit.raHide = StrToBool(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 2));
													uRunApp.Unit.raParams = ElimDoubles(SubstituteVariables(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 3)));
													uRunApp.Unit.raWait = StrToBool(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 4));
													uRunApp.Unit.raFinished = false;
													new uRunApp.TRunApp(false);
													do {
														uDlgAPIIntfOp.Unit.DelegateBindProgress(GetVariable("PROGRESSTEXT"), Elrevia.Vcl.SysUtils.Unit.StrToInt(GetVariable("PROGRESS")), 100, 0);
														if (!SilentInstall) Elrevia.Vcl.Forms.Unit.Application.HandleMessage();
													}
													while (!uRunApp.Unit.raFinished);
													ProcessExitCode = uRunApp.Unit.raOut;
													SomeString = ReadOffset(Derefs, References.get_Strings(CounterA - 1), 5);
													if (!string.IsNullOrEmpty(SomeString)) {
														if (!IsVarDefined(SomeString)) {
															Variables.Add(Elrevia.Vcl.SysUtils.Unit.UpperCase(SomeString));
															Variables.Add("");
														}
														SetVariable(SomeString, Elrevia.Vcl.SysUtils.Unit.IntToStr(ProcessExitCode));
													}
												}
												// Convert Path: rewrites the variable in parameter 1
												// to its short (parameter 2 "TRUE") or long form; a
												// path that does not exist clears the variable.
												// CompileScript requires the variable to be defined
												// already.
												if (Types.get_Strings(CounterA - 1) == "Convert Path") {
													SomeString = ReadOffset(Derefs, References.get_Strings(CounterA - 1), 1);
													Show = StrToBool(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 2));
													CustomKey = ElimDoubles(GetVariable(SomeString));
													if (Elrevia.Vcl.SysUtils.Unit.DirectoryExists(CustomKey) || Elrevia.Vcl.SysUtils.Unit.FileExists(CustomKey)) {
														if (Show) uMIASysInfo.Unit.GetShortPath(CustomKey, ref CustomKey);
														else uMIASysInfo.Unit.GetLongPath(CustomKey, ref CustomKey);
														SetVariable(SomeString, CustomKey);
													}
													else SetVariable(SomeString, "");
												}
												// Get INI File Settings: reads key parameter 4 of
												// section parameter 3 in file parameter 2, default
												// "", into a 260-character buffer, so longer values
												// are cut.
												if (Types.get_Strings(CounterA - 1) == "Get INI File Settings") {
													SomeString = ReadOffset(Derefs, References.get_Strings(CounterA - 1), 1);
													if (!IsVarDefined(SomeString)) {
														Variables.Add(Elrevia.Vcl.SysUtils.Unit.UpperCase(SomeString));
														Variables.Add("");
													}
													BufferA = new System.Text.StringBuilder(260);
													Elrevia.Vcl.Windows.Unit.GetPrivateProfileString(ElimDoubles(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 3)), ElimDoubles(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 4)), "", BufferA, 260, ElimDoubles(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 2)));
													CustomKey = BufferA.ToString();
													Elrevia.Delphi.System.TObjectHelper.Free(BufferA);
													SetVariable(SomeString, CustomKey);
												}
												else if (Types.get_Strings(CounterA - 1) == "Read Registry") {
													// Read Registry: hive from parameter 2, key
													// parameter 3, value parameter 4, opened read-only.
													// String and integer values are converted to text; a
													// missing value, another type or any error stores
													// "". The hive constants exceed int range, hence the
													// unchecked casts.
													SomeString = ReadOffset(Derefs, References.get_Strings(CounterA - 1), 1);
													if (!IsVarDefined(SomeString)) {
														Variables.Add(Elrevia.Vcl.SysUtils.Unit.UpperCase(SomeString));
														Variables.Add("");
													}
													switch (Elrevia.Vcl.SysUtils.Unit.StrToInt(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 2))) {
													case 0 :
														ProcessExitCode = unchecked((int) Elrevia.Vcl.Windows.Unit.HKEY_CLASSES_ROOT);
														break;
													case 1 :
														ProcessExitCode = unchecked((int) Elrevia.Vcl.Windows.Unit.HKEY_CURRENT_USER);
														break;
													case 2 :
														ProcessExitCode = unchecked((int) Elrevia.Vcl.Windows.Unit.HKEY_LOCAL_MACHINE);
														break;
													case 3 :
														ProcessExitCode = unchecked((int) Elrevia.Vcl.Windows.Unit.HKEY_USERS);
														break;
													case 4 :
														ProcessExitCode = unchecked((int) Elrevia.Vcl.Windows.Unit.HKEY_CURRENT_CONFIG);
														break;
													}
													CustomKey = "";
													try {
														RegInfo = new TRegistry();
														RegInfo.RootKey = (uint) ProcessExitCode;
														RegInfo.Access = (uint) Elrevia.Vcl.Windows.Unit.KEY_READ;
														if (RegInfo.OpenKeyReadOnly(ElimDoubles(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 3)))) {
															if (RegInfo.ValueExists(ElimDoubles(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 4)))) {
																RegInfo.GetDataInfo(ElimDoubles(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 4)), ref RegDataInfo);
																switch (RegDataInfo.RegData) {
																case TRegDataType.rdString :
																	CustomKey = RegInfo.ReadString(ElimDoubles(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 4)));
																	break;
																case TRegDataType.rdInteger :
																	CustomKey = Elrevia.Vcl.SysUtils.Unit.IntToStr(RegInfo.ReadInteger(ElimDoubles(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 4))));
																	break;
																}
															}
															RegInfo.CloseKey();
														}
														RegInfo.Free();
													} catch (Exception) {
														CustomKey = "";
													}
													SetVariable(SomeString, CustomKey);
												}
												else if (Types.get_Strings(CounterA - 1) == "Get System Settings") {
													// Get System Settings: parameter 2 picks a check and
													// the variable in parameter 1 receives the result,
													// mostly "TRUE" or "FALSE". Option 0 tests admin
													// rights; 1 to 7 free memory; 8 to 12 screen size;
													// 13 to 16 colour depth; 17 and 18 the platform; 19
													// to 26 Windows version; 27 to 32 service pack; 33
													// and 34 language; 35 and 36 licence fields; 37 to
													// 52 a file version; 53 to 57 a registry version
													// number.
													SomeString = ReadOffset(Derefs, References.get_Strings(CounterA - 1), 1);
													if (!IsVarDefined(SomeString)) {
														Variables.Add(Elrevia.Vcl.SysUtils.Unit.UpperCase(SomeString));
														Variables.Add("");
													}
													switch (Elrevia.Vcl.SysUtils.Unit.StrToInt(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 2))) {
													case 0 :
														CustomKey = BoolToStr(uMIASysInfo.Unit.IsUserAdmin());
														break;
													case 1 :
													case 2 :
													case 3 :
													case 4 :
													case 5 :
													case 6 :
													case 7 :
														switch (Elrevia.Vcl.SysUtils.Unit.StrToInt(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 2))) {
														case 1 :
															ProcessExitCode = 32;
															break;
														case 2 :
															ProcessExitCode = 64;
															break;
														case 3 :
															ProcessExitCode = 128;
															break;
														case 4 :
															ProcessExitCode = 256;
															break;
														case 5 :
															ProcessExitCode = 512;
															break;
														case 6 :
															ProcessExitCode = 1024;
															break;
														case 7 :
															ProcessExitCode = 2048;
															break;
														}
														ProcessExitCode = ProcessExitCode - 2 << 10 << 10;
														uMIASysInfo.Unit.GetFreeMemory(true, ref available, ref inuse, ref total);
														CustomKey = BoolToStr(available >= ProcessExitCode);
														break;
													case 8 :
													case 9 :
													case 10 :
													case 11 :
													case 12 :
														// Screen check: the screen must be at least the
														// listed width and height. Example: option 9 needs
														// at least 1024 by 768.
														switch (Elrevia.Vcl.SysUtils.Unit.StrToInt(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 2))) {
														case 8 :
															ProcessExitCode = 800;
															ProcessArguments = 600;
															break;
														case 9 :
															ProcessExitCode = 1024;
															ProcessArguments = 768;
															break;
														case 10 :
															ProcessExitCode = 1280;
															ProcessArguments = 1024;
															break;
														case 11 :
															ProcessExitCode = 1600;
															ProcessArguments = 1200;
															break;
														case 12 :
															ProcessExitCode = 1920;
															ProcessArguments = 1440;
															break;
														}
														uMIASysInfo.Unit.GetScreenResolution(ref cx, ref cy);
														CustomKey = BoolToStr(cx >= ProcessExitCode && cy >= ProcessArguments);
														break;
													case 13 :
													case 14 :
													case 15 :
													case 16 :
														// Colour check: the display's bits per pixel must
														// reach 8, 16, 24 or 32 for options 13 to 16.
														switch (Elrevia.Vcl.SysUtils.Unit.StrToInt(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 2))) {
														case 13 :
															ProcessExitCode = 8;
															break;
														case 14 :
															ProcessExitCode = 16;
															break;
														case 15 :
															ProcessExitCode = 24;
															break;
														case 16 :
															ProcessExitCode = 32;
															break;
														}
														uMIASysInfo.Unit.GetColorCount(ref ColorCount, ref bits);
														CustomKey = BoolToStr(bits >= ProcessExitCode);
														break;
													case 17 :
														// Option 17 reports whether the platform is not
														// NT-based, 18 whether it is.
														CustomKey = BoolToStr(!((int) Elrevia.Vcl.SysUtils.Unit.Win32Platform == (int) Elrevia.Vcl.Windows.Unit.VER_PLATFORM_WIN32_NT));
														break;
													case 18 :
														CustomKey = BoolToStr((int) Elrevia.Vcl.SysUtils.Unit.Win32Platform == (int) Elrevia.Vcl.Windows.Unit.VER_PLATFORM_WIN32_NT);
														break;
													case 19 :
													case 20 :
													case 21 :
													case 22 :
													case 23 :
													case 24 :
													case 25 :
													case 26 :
														switch (Elrevia.Vcl.SysUtils.Unit.StrToInt(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 2))) {
														case 19 :
															ProcessExitCode = 4;
															ProcessArguments = 0;
															break;
														case 20 :
															ProcessExitCode = 4;
															ProcessArguments = 10;
															break;
														case 21 :
															ProcessExitCode = 4;
															ProcessArguments = 11;
															break;
														case 22 :
															ProcessExitCode = 4;
															ProcessArguments = 90;
															break;
														case 23 :
															ProcessExitCode = 4;
															ProcessArguments = 0;
															break;
														case 24 :
															ProcessExitCode = 5;
															ProcessArguments = 0;
															break;
														case 25 :
															ProcessExitCode = 5;
															ProcessArguments = 1;
															break;
														case 26 :
															ProcessExitCode = 5;
															ProcessArguments = 2;
															break;
														}
														uMIASysInfo.Unit.GetWindowsVersion(ref Show, ref WinMajor, ref WinMinor, ref WinServicePack);
														// TRUE when the running major.minor is at least the
														// option's pair. Example: option 20 (4.10) on 5.1
														// gives TRUE, on 4.0 FALSE.
														CustomKey = BoolToStr(!(WinMajor <= ProcessExitCode && (WinMajor != ProcessExitCode || WinMinor < ProcessArguments)));
														break;
													case 27 :
													case 28 :
													case 29 :
													case 30 :
													case 31 :
													case 32 :
														switch (Elrevia.Vcl.SysUtils.Unit.StrToInt(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 2))) {
														case 27 :
															ProcessExitCode = 1;
															break;
														case 28 :
															ProcessExitCode = 2;
															break;
														case 29 :
															ProcessExitCode = 3;
															break;
														case 30 :
															ProcessExitCode = 4;
															break;
														case 31 :
															ProcessExitCode = 5;
															break;
														case 32 :
															ProcessExitCode = 6;
															break;
														}
														uMIASysInfo.Unit.GetWindowsVersion(ref Show, ref WinMajor, ref WinMinor, ref WinServicePack);
														// The service pack number must reach the option
														// minus 26, e.g. option 28 needs 2.
														CustomKey = BoolToStr(WinServicePack >= ProcessExitCode);
														break;
													case 33 :
														// Option 33 stores the language as a number, 34 as
														// text from the same call.
														uMIASysInfo.Unit.GetLanguage(ref ScriptName, ref ProcessExitCode);
														CustomKey = Elrevia.Vcl.SysUtils.Unit.IntToStr(ProcessExitCode);
														break;
													case 34 :
														uMIASysInfo.Unit.GetLanguage(ref CustomKey, ref ProcessExitCode);
														break;
													case 35 :
														// Options 35 and 36 read the two licence strings
														// from GetLicenseInfo, swapping which output lands
														// in CustomKey.
														uMIASysInfo.Unit.GetLicenseInfo(ref CustomKey, ref ScriptName);
														break;
													case 36 :
														uMIASysInfo.Unit.GetLicenseInfo(ref ScriptName, ref CustomKey);
														break;
													case 37 :
													case 38 :
													case 39 :
													case 40 :
													case 41 :
													case 42 :
													case 43 :
													case 44 :
													case 45 :
													case 46 :
													case 47 :
													case 48 :
													case 49 :
													case 50 :
													case 51 :
													case 52 :
														switch (Elrevia.Vcl.SysUtils.Unit.StrToInt(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 2))) {
														case 37 :
															tMajor = 6; tMinor = 0; tBuild = 2800; tRevision = 1106;
															break;
														case 38 :
															tMajor = 6; tMinor = 0; tBuild = 2600; tRevision = 0;
															break;
														case 39 :
															tMajor = 5; tMinor = 5; tBuild = 4807; tRevision = 2300;
															break;
														case 40 :
															tMajor = 5; tMinor = 5; tBuild = 4522; tRevision = 1800;
															break;
														case 41 :
															tMajor = 5; tMinor = 5; tBuild = 4134; tRevision = 100;
															break;
														case 42 :
															tMajor = 5; tMinor = 0; tBuild = 3502; tRevision = 5400;
															break;
														case 43 :
															tMajor = 5; tMinor = 0; tBuild = 3314; tRevision = 2100;
															break;
														case 44 :
															tMajor = 5; tMinor = 0; tBuild = 2919; tRevision = 6307;
															break;
														case 45 :
															tMajor = 5; tMinor = 0; tBuild = 2014; tRevision = 213;
															break;
														case 46 :
															tMajor = 4; tMinor = 72; tBuild = 3612; tRevision = 1707;
															break;
														case 47 :
															tMajor = 4; tMinor = 72; tBuild = 3110; tRevision = 3;
															break;
														case 48 :
															tMajor = 4; tMinor = 72; tBuild = 2106; tRevision = 7;
															break;
														case 49 :
															tMajor = 4; tMinor = 71; tBuild = 1712; tRevision = 5;
															break;
														case 50 :
															tMajor = 4; tMinor = 70; tBuild = 1300; tRevision = 0;
															break;
														case 51 :
															tMajor = 4; tMinor = 70; tBuild = 1215; tRevision = 0;
															break;
														case 52 :
															tMajor = 4; tMinor = 70; tBuild = 1155; tRevision = 0;
															break;
														}
														// The four-part version of the system folder's
														// shdocvw.dll is compared field by field, major
														// first; the result is TRUE when it is at least the
														// option's threshold.
														uMIASysInfo.Unit.GetFileVersion(mUtils.Unit.WINSYSDIR + "shdocvw.dll", ref aMajor, ref aMinor, ref aBuild, ref aRevision, ref dx, ref dy);
														Show = true;
														if (aMajor < tMajor) Show = false;
														else if (aMajor == tMajor) {
															if (aMinor < tMinor) Show = false;
															else if (aMinor == tMinor) {
																if (aBuild < tBuild) Show = false;
																else if (aBuild == tBuild && aRevision < tRevision) Show = false;
															}
														}
														CustomKey = BoolToStr(Show);
														break;
													case 53 :
													case 54 :
													case 55 :
													case 56 :
													case 57 :
														switch (Elrevia.Vcl.SysUtils.Unit.StrToInt(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 2))) {
														case 53 :
															ProcessExitCode = 6;
															break;
														case 54 :
															ProcessExitCode = 5;
															break;
														case 55 :
															ProcessExitCode = 4;
															break;
														case 56 :
															ProcessExitCode = 3;
															break;
														case 57 :
															ProcessExitCode = 2;
															break;
														}
														RegInfo = new TRegistry();
														RegInfo.Access = (uint) Elrevia.Vcl.Windows.Unit.KEY_READ;
														RegInfo.RootKey = Elrevia.Vcl.Windows.Unit.HKEY_LOCAL_MACHINE;
														// A missing INetStp key gives FALSE; otherwise its
														// MajorVersion must reach 6 down to 2 for options 53
														// to 57.
														if (!RegInfo.OpenKeyReadOnly("SOFTWARE\\Microsoft\\INetStp")) Show = false;
														else {
															Show = RegInfo.ReadInteger("MajorVersion") >= ProcessExitCode;
															RegInfo.CloseKey();
														}
														RegInfo.Free();
														CustomKey = BoolToStr(Show);
														break;
													}
													// Every option funnels into this one SetVariable on
													// the variable in parameter 1.
													SetVariable(SomeString, CustomKey);
												}
												else if (Types.get_Strings(CounterA - 1) == "Check File Version") {
													// Check File Version: compares the version of file
													// parameter 2 with that of file parameter 4
													// (parameter 3 "TRUE") or with the dotted text in
													// parameter 5; TRUE when the file's version is at
													// least the target, comparing major, minor, build
													// and revision in order.
													SomeString = ReadOffset(Derefs, References.get_Strings(CounterA - 1), 1);
													if (!IsVarDefined(SomeString)) {
														Variables.Add(Elrevia.Vcl.SysUtils.Unit.UpperCase(SomeString));
														Variables.Add("");
													}
													uMIASysInfo.Unit.GetFileVersion(ElimDoubles(SubstituteVariables(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 2))), ref aMajor, ref aMinor, ref aBuild, ref aRevision, ref dx, ref dy);
													if (StrToBool(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 3))) uMIASysInfo.Unit.GetFileVersion(ElimDoubles(SubstituteVariables(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 4))), ref tMajor, ref tMinor, ref tBuild, ref tRevision, ref int11, ref int12);
													else {
														CustomKey = SubstituteVariables(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 5));
														tMajor = GetNextNumber(ref CustomKey);
														tMinor = GetNextNumber(ref CustomKey);
														tBuild = GetNextNumber(ref CustomKey);
														tRevision = GetNextNumber(ref CustomKey);
													}
													Show = true;
													if (aMajor < tMajor) Show = false;
													else if (aMajor == tMajor) {
														if (aMinor < tMinor) Show = false;
														else if (aMinor == tMinor) {
															if (aBuild < tBuild) Show = false;
															else if (aBuild == tBuild && aRevision < tRevision) Show = false;
														}
													}
													SetVariable(SomeString, BoolToStr(Show));
												}
												else if (Types.get_Strings(CounterA - 1) == "Read from Text File") {
													CustomKey = ElimDoubles(SubstituteVariables(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 1)));
													ScriptName = ReadOffset(Derefs, References.get_Strings(CounterA - 1), 2);
													if (!IsVarDefined(ScriptName)) {
														Variables.Add(Elrevia.Vcl.SysUtils.Unit.UpperCase(ScriptName));
														Variables.Add("");
													}
													MHint = ReadOffset(Derefs, References.get_Strings(CounterA - 1), 3);
													if (!string.IsNullOrEmpty(MHint) && !IsVarDefined(MHint)) {
														Variables.Add(Elrevia.Vcl.SysUtils.Unit.UpperCase(MHint));
														Variables.Add("");
													}
													// A different path closes the current file first,
													// ignoring errors, and opens the new one from the
													// top.
													if (Elrevia.Vcl.SysUtils.Unit.LowerCase(localstructa.activeText) != Elrevia.Vcl.SysUtils.Unit.LowerCase(CustomKey)) {
														try {
															Elrevia.Delphi.System.Unit.CloseFile(localstructa.inText);
															localstructa.activeText = "";
														} catch (Exception) {
															localstructa.activeText = "";
														}
														try {
															Elrevia.Delphi.System.Unit.AssignFile(ref localstructa.inText, CustomKey);
															Elrevia.Delphi.System.Unit.Reset(localstructa.inText);
															localstructa.activeText = CustomKey;
														} catch (Exception) {
															// A file that cannot be opened sets the end flag to
															// "TRUE" and skips the statement; the target
															// variable keeps its value.
															localstructa.activeText = "";
															if (!string.IsNullOrEmpty(MHint)) SetVariable(MHint, "TRUE");
															continue;
														}
													}
													if (!localstructa.inText.Eof()) {
														SomeString = localstructa.inText.ReadWideString();
														localstructa.inText.ReadLn();
														SetVariable(ScriptName, SomeString);
													}
													// The flag turns TRUE as soon as the last line has
													// been read, and the file is closed then, so an
													// empty file reads nothing and reports TRUE at once.
													if (localstructa.inText.Eof()) {
														SomeString = "TRUE";
														localstructa.activeText = "";
														try {
															Elrevia.Delphi.System.Unit.CloseFile(localstructa.inText);
														} catch (Exception) {
														}
													}
													else SomeString = "FALSE";
													if (!string.IsNullOrEmpty(MHint)) SetVariable(MHint, SomeString);
												}
												else if (Types.get_Strings(CounterA - 1) == "Write to Text File") {
													// Write to Text File: parameter 2 (substituted) is
													// inserted as the first line when parameter 3 is
													// true, otherwise appended, in the file named by
													// parameter 1.
													CustomKey = ElimDoubles(SubstituteVariables(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 1)));
													ScriptName = SubstituteVariables(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 2));
													// If the reader has this file open it is closed
													// first, so the next read starts at the top of the
													// new contents.
													if (Elrevia.Vcl.SysUtils.Unit.LowerCase(localstructa.activeText) == Elrevia.Vcl.SysUtils.Unit.LowerCase(CustomKey)) {
														try {
															Elrevia.Delphi.System.Unit.CloseFile(localstructa.inText);
														} catch (Exception) {
														}
														localstructa.activeText = "";
													}
													// The whole file is loaded (a missing one counts as
													// empty) and saved back; save errors are ignored, so
													// a failed write is silent.
													inifile = new TStringList();
													try {
														inifile.LoadFromFile(CustomKey);
													} catch (Exception) {
														inifile.Clear();
													}
													if (StrToBool(SubstituteVariables(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 3)))) inifile.Insert(0, ScriptName);
													else inifile.Add(ScriptName);
													// Plain archive attributes allow overwriting a
													// read-only file.
													Elrevia.Vcl.Windows.Unit.SetFileAttributes(CustomKey, (uint) Elrevia.Vcl.Windows.Unit.FILE_ATTRIBUTE_ARCHIVE);
													try {
														inifile.SaveToFile(CustomKey);
													} catch (Exception) {
													}
													inifile.Free();
												}
												else {
													// Mathematics: integers from parameters 1 and 2
													// (substituted), operation from parameter 3 (0 add,
													// 1 subtract, 2 multiply, 3 divide), result into the
													// variable in parameter 4. Division truncates toward
													// zero, e.g. 7 and 2 give "3". A non-integer operand
													// or division by zero stores "".
													if (Types.get_Strings(CounterA - 1) == "Mathematics") {
														SomeString = ReadOffset(Derefs, References.get_Strings(CounterA - 1), 4);
														if (!IsVarDefined(SomeString)) {
															Variables.Add(Elrevia.Vcl.SysUtils.Unit.UpperCase(SomeString));
															Variables.Add("");
														}
														try {
															ProcessExitCode = Elrevia.Vcl.SysUtils.Unit.StrToInt(SubstituteVariables(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 1)));
															ProcessArguments = Elrevia.Vcl.SysUtils.Unit.StrToInt(SubstituteVariables(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 2)));
															switch (Elrevia.Vcl.SysUtils.Unit.StrToInt(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 3))) {
															case 0 :
																ProcessLines = ProcessExitCode + ProcessArguments;
																break;
															case 1 :
																ProcessLines = ProcessExitCode - ProcessArguments;
																break;
															case 2 :
																ProcessLines = ProcessExitCode * ProcessArguments;
																break;
															case 3 :
																ProcessLines = ProcessExitCode / ProcessArguments;
																break;
															}
															CustomKey = Elrevia.Vcl.SysUtils.Unit.IntToStr(ProcessLines);
														} catch (Exception) {
															CustomKey = "";
														}
														SetVariable(SomeString, CustomKey);
													}
													// Get Folder Location: parameter 2 picks the folder
													// and parameter 3 selects the all-users (COMMON)
													// variant where one exists. Options 9, 10, 23, 25
													// and 26 compute the path directly and mark that
													// with ProcessExitCode -1; the rest go through
													// GetSpecialFolder. The stored result always gets a
													// trailing separator.
													if (Types.get_Strings(CounterA - 1) == "Get Folder Location") {
														SomeString = ReadOffset(Derefs, References.get_Strings(CounterA - 1), 1);
														if (!IsVarDefined(SomeString)) {
															Variables.Add(Elrevia.Vcl.SysUtils.Unit.UpperCase(SomeString));
															Variables.Add("");
														}
														Show = StrToBool(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 3));
														switch (Elrevia.Vcl.SysUtils.Unit.StrToInt(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 2))) {
														case 0 :
															ProcessExitCode = CSIDL_INTERNET_CACHE;
															break;
														case 1 :
															ProcessExitCode = CSIDL_COOKIES;
															break;
														case 2 :
															ProcessExitCode = CSIDL_PERSONAL;
															break;
														case 3 :
															if (Show) ProcessExitCode = CSIDL_COMMON_FAVORITES;
															else ProcessExitCode = CSIDL_FAVORITES;
															break;
														case 4 :
															if (Show) ProcessExitCode = CSIDL_COMMON_MUSIC;
															else ProcessExitCode = CSIDL_MYMUSIC;
															break;
														case 5 :
															if (Show) ProcessExitCode = CSIDL_COMMON_PICTURES;
															else ProcessExitCode = CSIDL_MYPICTURES;
															break;
														case 6 :
															if (Show) ProcessExitCode = CSIDL_COMMON_VIDEO;
															else ProcessExitCode = CSIDL_MYVIDEO;
															break;
														case 7 :
															ProcessExitCode = CSIDL_NETHOOD;
															break;
														case 8 :
															ProcessExitCode = CSIDL_PRINTHOOD;
															break;
														case 9 :
															ProcessExitCode = -1;
															uMIASysInfo.Unit.GetBootPath(ref CustomKey);
															break;
														case 10 :
															ProcessExitCode = -1;
															uMIASysInfo.Unit.GetCDROMPath(ref CustomKey);
															break;
														case 11 :
															if (Show) ProcessExitCode = CSIDL_COMMON_ADMINTOOLS;
															else ProcessExitCode = CSIDL_ADMINTOOLS;
															break;
														case 12 :
															if (Show) ProcessExitCode = CSIDL_COMMON_STARTMENU;
															else ProcessExitCode = CSIDL_STARTMENU;
															break;
														case 13 :
															if (Show) ProcessExitCode = CSIDL_COMMON_STARTUP;
															else ProcessExitCode = CSIDL_STARTUP;
															break;
														case 14 :
															if (Show) ProcessExitCode = CSIDL_COMMON_PROGRAMS;
															else ProcessExitCode = CSIDL_PROGRAMS;
															break;
														case 15 :
															if (Show) ProcessExitCode = CSIDL_COMMON_APPDATA;
															else ProcessExitCode = CSIDL_LOCAL_APPDATA;
															break;
														case 16 :
															ProcessExitCode = CSIDL_CDBURN_AREA;
															break;
														case 17 :
															if (Show) ProcessExitCode = CSIDL_COMMON_DESKTOPDIRECTORY;
															else ProcessExitCode = CSIDL_DESKTOP;
															break;
														case 18 :
															ProcessExitCode = CSIDL_FONTS;
															break;
														case 19 :
															if (Show) ProcessExitCode = CSIDL_PROFILES;
															else ProcessExitCode = CSIDL_PROFILE;
															break;
														case 20 :
															if (!Show) ProcessExitCode = CSIDL_PROGRAM_FILES;
															else ProcessExitCode = CSIDL_PROGRAM_FILES_COMMON;
															break;
														case 21 :
															ProcessExitCode = CSIDL_RECENT;
															break;
														case 22 :
															ProcessExitCode = CSIDL_SENDTO;
															break;
														case 23 :
															ProcessExitCode = -1;
															BufferA = new System.Text.StringBuilder(260);
															Elrevia.Vcl.Windows.Unit.GetSystemDirectory(BufferA, 260);
															CustomKey = mUtils.Unit.AssertDir(BufferA.ToString());
															Elrevia.Delphi.System.TObjectHelper.Free(BufferA);
															break;
														case 24 :
															ProcessExitCode = CSIDL_TEMPLATES;
															break;
														case 25 :
															ProcessExitCode = -1;
															BufferA = new System.Text.StringBuilder(260);
															Elrevia.Vcl.Windows.Unit.GetWindowsDirectory(BufferA, 260);
															CustomKey = mUtils.Unit.AssertDir(BufferA.ToString());
															Elrevia.Delphi.System.TObjectHelper.Free(BufferA);
															break;
														case 26 :
															ProcessExitCode = -1;
															CustomKey = "";
															// Option 26 reads PathWWWRoot from the InetStp key,
															// falling back to the "/" and then "/," values under
															// the W3SVC virtual roots; anything from the first
															// comma on is dropped. Example: "D:\web,,1" gives
															// "D:\web".
															RegInfo = new TRegistry();
															RegInfo.Access = (uint) Elrevia.Vcl.Windows.Unit.KEY_READ;
															RegInfo.RootKey = Elrevia.Vcl.Windows.Unit.HKEY_LOCAL_MACHINE;
															if (RegInfo.OpenKeyReadOnly("SOFTWARE\\Microsoft\\InetStp")) {
																try {
																	CustomKey = RegInfo.ReadString("PathWWWRoot");
																} catch (Exception) {
																	CustomKey = "";
																}
																RegInfo.CloseKey();
															}
															if (string.IsNullOrEmpty(CustomKey) && RegInfo.OpenKeyReadOnly("SYSTEM\\CurrentControlSet\\Services\\W3SVC\\Parameters\\Virtual Roots\\")) {
																try {
																	CustomKey = RegInfo.ReadString("/");
																} catch (Exception) {
																	CustomKey = "";
																}
																if (Elrevia.Delphi.System.Unit.Pos(",", CustomKey) != 0) Elrevia.Delphi.System.Unit.Delete(ref CustomKey, Elrevia.Delphi.System.Unit.Pos(",", CustomKey), CustomKey == null ? 0 : CustomKey.Length);
																if (string.IsNullOrEmpty(CustomKey)) {
																	try {
																		CustomKey = RegInfo.ReadString("/,");
																	} catch (Exception) {
																		CustomKey = "";
																	}
																	if (Elrevia.Delphi.System.Unit.Pos(",", CustomKey) != 0) Elrevia.Delphi.System.Unit.Delete(ref CustomKey, Elrevia.Delphi.System.Unit.Pos(",", CustomKey), CustomKey == null ? 0 : CustomKey.Length);
																}
																RegInfo.CloseKey();
															}
															RegInfo.Free();
															break;
														}
														if (ProcessExitCode != -1) uMIASysInfo.Unit.GetSpecialFolder(ProcessExitCode, ref CustomKey);
														SetVariable(SomeString, mUtils.Unit.AssertDir(CustomKey));
													}
													else if (PendingEnd && Types.get_Strings(CounterA - 1) == "End") {
														// An End reached by skipping closes its level here.
														IfDepth--;
														PendingEnd = false;
													}
													else if (Types.get_Strings(CounterA - 1) == "Else") SkipToEnd = true;
													else {
														// Reaching Else If or Else after running a branch
														// body skips to the End; reaching End normally
														// closes the level. WizardExit bypasses this once,
														// for an Else If stepped back onto for evaluation or
														// an End that closes a wizard, and is then reset.
														if (IfDepth > 0 && !WizardExit) {
															if (Types.get_Strings(CounterA - 1) == "Else If" || Types.get_Strings(CounterA - 1) == "Else") {
																SkipToEnd = true;
																continue;
															}
															if (Types.get_Strings(CounterA - 1) == "End") {
																IfDepth--;
																continue;
															}
														}
														WizardExit = false;
														// Get Component State stores the selection of
														// component parameter 1 as "TRUE" or "FALSE" in the
														// variable from parameter 2 when given. The two
														// one-line branches below set a selection (path
														// parameter 1, flag parameter 2) and define a
														// component (path 1, selected 2, hint 3).
														if (Types.get_Strings(CounterA - 1) == "Get Component State") {
															CustomKey = ReadOffset(Derefs, References.get_Strings(CounterA - 1), 2);
															if (!string.IsNullOrEmpty(CustomKey)) {
																if (!IsVarDefined(CustomKey)) {
																	Variables.Add(Elrevia.Vcl.SysUtils.Unit.UpperCase(CustomKey));
																	Variables.Add("");
																}
																SetVariable(CustomKey, BoolToStr(GetSelection(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 1))));
															}
														}
														else if (Types.get_Strings(CounterA - 1) == "Set Component State") SetSelection(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 1), StrToBool(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 2)));
														else if (Types.get_Strings(CounterA - 1) == "Define Component") AddComponent(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 1), ReadOffset(Derefs, References.get_Strings(CounterA - 1), 3), StrToBool(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 2)));
														else if (Types.get_Strings(CounterA - 1) == "If" || Types.get_Strings(CounterA - 1) == "Else If") {
															// If and Else If: the left operand (parameter 1)
															// must name a variable, plain or "$NAME$"; the right
															// (parameter 3) is a variable's value when written
															// "$NAME$", else literal text. If both parse as
															// integers they are compared as numbers, else as
															// strings. Operator parameter 2: "0" equal, "1"
															// equal for numbers or contains for strings, "2"
															// greater.
															Show = true;
															CustomKey = GetStringVar(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 1));
															if (string.IsNullOrEmpty(CustomKey)) CustomKey = ReadOffset(Derefs, References.get_Strings(CounterA - 1), 1);
															CustomKey = GetVariable(CustomKey);
															ScriptName = GetStringVar(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 3));
															if (string.IsNullOrEmpty(ScriptName)) ScriptName = ReadOffset(Derefs, References.get_Strings(CounterA - 1), 3);
															else ScriptName = GetVariable(ScriptName);
															try {
																ProcessExitCode = Elrevia.Vcl.SysUtils.Unit.StrToInt(CustomKey);
																ProcessArguments = Elrevia.Vcl.SysUtils.Unit.StrToInt(ScriptName);
															} catch (Exception) {
																Show = false;
															}
															Truth = StrToBool(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 4));
															Matched = false;
															// Example: X = "10" against "9" is numeric, so
															// operator "2" gives 10 > 9, TRUE; with X = "10a"
															// the ordinal string comparison of "10a" and "9"
															// gives FALSE.
															if (Show) {
																if (ReadOffset(Derefs, References.get_Strings(CounterA - 1), 2) == "0") Matched = ProcessExitCode == ProcessArguments;
																if (ReadOffset(Derefs, References.get_Strings(CounterA - 1), 2) == "1") Matched = ProcessExitCode == ProcessArguments;
																if (ReadOffset(Derefs, References.get_Strings(CounterA - 1), 2) == "2") Matched = ProcessExitCode > ProcessArguments;
															}
															else {
																if (ReadOffset(Derefs, References.get_Strings(CounterA - 1), 2) == "0") Matched = CustomKey == ScriptName;
																if (ReadOffset(Derefs, References.get_Strings(CounterA - 1), 2) == "1") Matched = Elrevia.Delphi.System.Unit.Pos(ScriptName, CustomKey) != 0;
																if (ReadOffset(Derefs, References.get_Strings(CounterA - 1), 2) == "2") Matched = string.CompareOrdinal(CustomKey, ScriptName) > 0;
															}
															// Parameter 4 negates the result. Either result
															// opens a level (IfDepth + 1), and a false one
															// starts a skip.
															Matched ^= Truth;
															if (!Matched) SkipBranch = true;
															IfDepth++;
														}
														else if (Types.get_Strings(CounterA - 1) == "Wizard Loop") {
															// Wizard Loop: preloads every uncommented Display
															// Dialog up to the matching End, loading each design
															// under page name "1", "2", … and storing the
															// handles in WizardHandles. WizPage is left at 0 so
															// the first paging step selects page 1.
															// ProcessExitCode serves as a 0-based index starting
															// at the statement after the loop header.
															InWizard = true;
															WizGoto = 1;
															WizPage = 1;
															localstructa.WizardHandles.Clear();
															ProcessExitCode = CounterA;
															for (; Types.get_Strings(ProcessExitCode) != "End" || (Comments != null && Comments.get_Strings(ProcessExitCode) == "C"); ProcessExitCode++) if ((Comments == null || Comments.get_Strings(ProcessExitCode) != "C") && Types.get_Strings(ProcessExitCode) == "Display Dialog") {
																ProcessArguments = uDlgAPIIntfOp.Unit.LoadDesign(Elrevia.Vcl.SysUtils.Unit.IntToStr(WizPage), GetDialogResourcePath(ReadOffset(Derefs, References.get_Strings(ProcessExitCode), 1)));
																WizPage++;
																localstructa.WizardHandles.Add(Elrevia.Vcl.SysUtils.Unit.IntToStr(ProcessArguments));
															}
															WizPage = 0;
														}
														else if (Types.get_Strings(CounterA - 1) == "MessageBox") {
															// MessageBox: the icon from parameter 3 and the
															// buttons from parameter 4 are added into one flag
															// value; caption parameter 1 and text parameter 2
															// are substituted. In silent mode no box appears and
															// the result variable is left unchanged.
															switch (Elrevia.Vcl.SysUtils.Unit.StrToInt(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 3))) {
															case 0 :
																ProcessArguments = (int) Elrevia.Vcl.Windows.Unit.MB_ICONINFORMATION;
																break;
															case 1 :
																ProcessArguments = (int) Elrevia.Vcl.Windows.Unit.MB_ICONQUESTION;
																break;
															case 2 :
																ProcessArguments = (int) Elrevia.Vcl.Windows.Unit.MB_ICONEXCLAMATION;
																break;
															case 3 :
																ProcessArguments = (int) Elrevia.Vcl.Windows.Unit.MB_ICONERROR;
																break;
															}
															switch (Elrevia.Vcl.SysUtils.Unit.StrToInt(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 4))) {
															case 0 :
																ProcessArguments += (int) Elrevia.Vcl.Windows.Unit.MB_ABORTRETRYIGNORE;
																break;
															case 1 :
																ProcessArguments += (int) Elrevia.Vcl.Windows.Unit.MB_OK;
																break;
															case 2 :
																ProcessArguments += (int) Elrevia.Vcl.Windows.Unit.MB_OKCANCEL;
																break;
															case 3 :
																ProcessArguments += (int) Elrevia.Vcl.Windows.Unit.MB_RETRYCANCEL;
																break;
															case 4 :
																ProcessArguments += (int) Elrevia.Vcl.Windows.Unit.MB_YESNO;
																break;
															case 5 :
																ProcessArguments += (int) Elrevia.Vcl.Windows.Unit.MB_YESNOCANCEL;
																break;
															}
															if (!SilentInstall) {
																ProcessExitCode = Elrevia.Vcl.Windows.Unit.MessageBox((uint) PrimaryWindowHandle, SubstituteVariables(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 2)), SubstituteVariables(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 1)), (uint) ProcessArguments);
																if (!string.IsNullOrEmpty(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 5))) {
																	CustomKey = ReadOffset(Derefs, References.get_Strings(CounterA - 1), 5);
																	if (!IsVarDefined(CustomKey)) {
																		Variables.Add(Elrevia.Vcl.SysUtils.Unit.UpperCase(CustomKey));
																		Variables.Add("");
																	}
																	// The return value is matched against the mr*
																	// results and stored by name in the variable from
																	// parameter 5.
																	switch (ProcessExitCode) {
																	case Elrevia.Vcl.Controls.Unit.mrAbort :
																		ScriptName = "ABORT";
																		break;
																	case Elrevia.Vcl.Controls.Unit.mrRetry :
																		ScriptName = "RETRY";
																		break;
																	case Elrevia.Vcl.Controls.Unit.mrIgnore :
																		ScriptName = "IGNORE";
																		break;
																	case Elrevia.Vcl.Controls.Unit.mrOk :
																		ScriptName = "OK";
																		break;
																	case Elrevia.Vcl.Controls.Unit.mrCancel :
																		ScriptName = "CANCEL";
																		break;
																	case Elrevia.Vcl.Controls.Unit.mrYes :
																		ScriptName = "YES";
																		break;
																	case Elrevia.Vcl.Controls.Unit.mrNo :
																		ScriptName = "NO";
																		break;
																	}
																	SetVariable(CustomKey, ScriptName);
																}
															}
														}
														else {
															// Terminate Install and both reboot statements break
															// out of the statement loop, ending the run through
															// the normal finish.
															if (Types.get_Strings(CounterA - 1) == "Terminate Install") {
																break;
															}
															if (Types.get_Strings(CounterA - 1) == "Reboot Computer") {
																MyExitWindows(EWX_REBOOT);
																break;
															}
															if (Types.get_Strings(CounterA - 1) == "Reboot and Resume") {
																MyExitWindows(EWX_REBOOT);
																break;
															}
															if (Types.get_Strings(CounterA - 1) == "Display Dialog") {
																// Optional condition: the dialog is skipped when the
																// value of the variable in parameter 4 equals the
																// flag in parameter 6. Example: condition "TRUE"
																// with parameter 6 "FALSE" shows it; both "TRUE"
																// skip it. A skipped wizard page is passed over in
																// the current paging direction, because WizGoto is
																// unchanged.
																if (!string.IsNullOrEmpty(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 4))) {
																	Truth = StrToBool(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 6));
																	CustomKey = GetStringVar(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 4));
																	if (string.IsNullOrEmpty(CustomKey)) CustomKey = ReadOffset(Derefs, References.get_Strings(CounterA - 1), 4);
																	CustomKey = GetVariable(CustomKey);
																	if (!(StrToBool(CustomKey) ^ Truth)) continue;
																}
																// A wizard page reuses its preloaded handle and page
																// name; a standalone dialog is loaded as "temp" and
																// remembered in ShowingDesign when it does not wait.
																if (InWizard) {
																	CustomKey = Elrevia.Vcl.SysUtils.Unit.IntToStr(WizPage);
																	PrimaryWindowHandle = Elrevia.Vcl.SysUtils.Unit.StrToInt(localstructa.WizardHandles.get_Strings(WizPage - 1));
																}
																else {
																	CustomKey = "temp";
																	PrimaryWindowHandle = uDlgAPIIntfOp.Unit.LoadDesign("temp", GetDialogResourcePath(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 1)));
																	if (!StrToBool(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 3))) ShowingDesign = GetDialogResourcePath(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 1));
																}
																uDlgAPIIntfOp.Unit.BindControls(CustomKey);
																if (InWizard) ProcessExitCode = uDlgAPIIntfOp.Unit.ShowDesign(CustomKey, true);
																else {
																	// With parameter 3 false ShowDesign returns a window
																	// handle, which becomes PrimaryWindowHandle, and the
																	// result reads as NOTMODAL (0); with it true the
																	// returned button code is kept and no window remains
																	// current. Wizard pages always wait.
																	ProcessExitCode = uDlgAPIIntfOp.Unit.ShowDesign(CustomKey, StrToBool(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 3)));
																	if (!StrToBool(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 3))) {
																		PrimaryWindowHandle = ProcessExitCode;
																		ProcessExitCode = 0;
																	}
																	else PrimaryWindowHandle = 0;
																}
																if (PrimaryWindowHandle != 0) Elrevia.Vcl.Windows.Unit.BringWindowToTop((uint) PrimaryWindowHandle);
																// The dialog may have edited variables, components
																// and selections, so all three are pulled back
																// before the result is stored.
																SyncStructs("Variables");
																SyncStructs("Components");
																SyncStructs("Selections");
																if (!string.IsNullOrEmpty(ReadOffset(Derefs, References.get_Strings(CounterA - 1), 2))) {
																	CustomKey = ReadOffset(Derefs, References.get_Strings(CounterA - 1), 2);
																	if (!IsVarDefined(CustomKey)) {
																		Variables.Add(Elrevia.Vcl.SysUtils.Unit.UpperCase(CustomKey));
																		Variables.Add("");
																	}
																	// Button codes 6, 7, 2 and 0 are named NEXT, BACK,
																	// CANCEL and NOTMODAL in the variable from parameter
																	// 2.
																	switch (ProcessExitCode) {
																	case 0 :
																		ScriptName = "NOTMODAL";
																		break;
																	case 6 :
																		ScriptName = "NEXT";
																		break;
																	case 7 :
																		ScriptName = "BACK";
																		break;
																	case 2 :
																		ScriptName = "CANCEL";
																		break;
																	}
																	SetVariable(CustomKey, ScriptName);
																}
																if (!InWizard) {
																	continue;
																}
																// In a wizard the button sets the next paging step:
																// NEXT forward, BACK backward, CANCEL out of the
																// loop; other codes keep the previous step.
																switch (ProcessExitCode) {
																case 6 :
																	WizGoto = 1;
																	break;
																case 7 :
																	WizGoto = -1;
																	break;
																case 2 :
																	WizGoto = 0;
																	break;
																}
																continue;
															}
															if (Types.get_Strings(CounterA - 1) == "Hide Dialog") {
																// Only the standalone "temp" design is hidden; the
																// lists are synced back and the current window
																// cleared.
																uDlgAPIIntfOp.Unit.HideDesign("temp");
																SyncStructs("Variables");
																SyncStructs("Components");
																SyncStructs("Selections");
																ShowingDesign = "";
																PrimaryWindowHandle = 0;
															}
														}
													}
												}
											}
										}
									}
								}
							}
						} catch (Exception Err) {
							// Any exception in the run lands here: unless silent, a message shows
							// the 1-based statement number and the error text, then the run is
							// finished without the stop sound.
							if (!SilentInstall) {
								Elrevia.Vcl.Windows.Unit.MessageBox(0, uTrans.Unit.msg19 + "\r\r" + "Line " + Elrevia.Vcl.SysUtils.Unit.IntToStr(CounterA) + ": " + Err.Message, "ZalnoZa SyteTor", (uint) Elrevia.Vcl.Windows.Unit.MB_ICONERROR);
								Elrevia.Vcl.MMSystem.Unit.PlaySound(mUtils.Unit.EXEDIR + "audio\\exception.wav", 0, (uint) (Elrevia.Vcl.MMSystem.Unit.SND_ASYNC | Elrevia.Vcl.MMSystem.Unit.SND_FILENAME));
							}
							FinishScript(ref localstructa, false);
							return;
						}
						// Normal end, also reached by breaks from Terminate Install, reboot
						// statements and media errors.
						FinishScript(ref localstructa, true);
					}
				}
			}
		}
		/// <summary>
		/// Original name: IsProperVariable
		/// </summary>
		public static bool IsProperVariable(string Variable, bool AcceptLiteral) {
			// Validates a script operand. A "$NAME$" operand must name a defined variable; a bare
			// operand must be a defined variable unless AcceptLiteral is set, in which case it
			// passes as literal text. Example: with AcceptLiteral true, "hello" passes and "$FOO$"
			// fails when FOO is undefined.
			bool    Result;
			Result = true;
			if (!(bool) AcceptLiteral) {
				if (string.IsNullOrEmpty(GetStringVar(Variable))) {
					if (!(bool) IsVarDefined(Variable)) Result = false;
				}
				else
					if (!string.IsNullOrEmpty(GetStringVar(Variable)) && !(bool) IsVarDefined(GetStringVar(Variable))) Result = false;
			}
			else
				if (!string.IsNullOrEmpty(GetStringVar(Variable)) && !(bool) IsVarDefined(GetStringVar(Variable))) Result = false;
			return Result;
		}
		/// <summary>
		/// Original name: GetStringVar
		/// </summary>
		public static string GetStringVar(string Variable) {
			// Returns NAME for an operand written "$NAME$", otherwise "". After the leading "$" is
			// removed, the next "$" must be the last character, so "$A$B$" gives "" and
			// "TARGETDIR" gives "".
			string  Result;
			Result = "";
			if ((int) Elrevia.Delphi.System.Unit.Pos("$", Variable) == 1) {
				Elrevia.Delphi.System.Unit.Delete(ref Variable, 1, 1);
				if ((int) Elrevia.Delphi.System.Unit.Pos("$", Variable) == (Variable == null ? 0 : Variable.Length)) {
					Elrevia.Delphi.System.Unit.Delete(ref Variable, (Variable == null ? 0 : Variable.Length), 1);
					Result = Variable;
				}
			}
			return Result;
		}
		/// <summary>
		/// Original name: IsVarDefined
		/// </summary>
		public static bool IsVarDefined(string Variable) {
			bool    Result;    int     test;
			// Looks up the upper-cased name; only the first match is checked, and it counts only
			// at an even (name) index. Example: with ["TITLE","Demo"], TITLE is defined but DEMO
			// is not.
			if (Variables.IndexOf(Elrevia.Vcl.SysUtils.Unit.UpperCase(Variable)) == -1 || Variables.IndexOf(Elrevia.Vcl.SysUtils.Unit.UpperCase(Variable)) % 2 != 0) test = 0;
			else test = 1;
			Result = test != 0;
			return Result;
		}
		/// <summary>
		/// Original name: ReadOffset
		/// </summary>
		public static string ReadOffset(TList Derefs, string Guid, int Offset) {
			string  Result;    int     I;    int     J;
			// Searches every table in Derefs for an entry equal to Guid and returns the entry
			// Offset places after it, "" if none. The inner break only leaves one table, so a
			// match in a later table overrides an earlier one. Example: table ["ref7", "Start",
			// "x"] with offset 1 yields "Start".
			Result = "";
			for (J = 1; J <= Derefs.Count; J++) {
				for (I = 1; I <= (Derefs[J - 1] as TStrings).Count; I++) if ((Derefs[J - 1] as TStrings).get_Strings(I - 1) == Guid) {
					Result = (Derefs[J - 1] as TStrings).get_Strings(I - 1 + Offset);
					break;
				}
			}
			return Result;
		}
		/// <summary>
		/// Original name: CompileScript
		/// </summary>
		public static int CompileScript(TStrings Types, TStrings References, TStrings Comments, TList Derefs, ref string Error) {
			// Validates the script and predeclares variables. Returns -1 with a success text in
			// Error, or the 0-based index of the first offending statement with a message; an
			// unnamed project returns Types.Count + 1 and an unbalanced End count returns
			// Types.Count - 1. Variables declared here only serve the checks: RunScript clears and
			// rebuilds the list afterwards.
			int     Result;    int     I;    int     WizCount;    int     WizCounted;    int     EndCount;    bool    InWizardLoop;
			string  Needed;    string  NeededNow;
			if (string.IsNullOrEmpty(mui.Unit.ProjectStruct.Name)) {
				Error = "Please give your project a name. Fill in the \"Product Name\" field in the \"Project Properties\" window.";
				Result = Types.Count + 1;
			}
			else {
				Labels.Clear();
				Lines.Clear();
				Variables.Clear();
				// Built-in names with empty values, so operands that refer to them pass
				// IsVarDefined and IsProperVariable.
				Variables.Add("EXEDIR");
				Variables.Add("");
				Variables.Add("EXEFILE");
				Variables.Add("");
				Variables.Add("UNINSTALLLINK");
				Variables.Add("");
				Variables.Add("ABORT");
				Variables.Add("");
				Variables.Add("SILENT");
				Variables.Add("");
				Variables.Add("LOGGED");
				Variables.Add("");
				Variables.Add("CMDLINE");
				Variables.Add("");
				Variables.Add("SFXPATH");
				Variables.Add("");
				Variables.Add("SFXFILE");
				Variables.Add("");
				Variables.Add("LASTERROR");
				Variables.Add("");
				Variables.Add("PROGRESSTEXT");
				Variables.Add("");
				Variables.Add("PROGRESS");
				Variables.Add("");
				Variables.Add("LICENSE");
				Variables.Add("");
				Variables.Add("USERNAME");
				Variables.Add("");
				Variables.Add("USERCOMPANY");
				Variables.Add("");
				Variables.Add("REBOOTCOMPUTER");
				Variables.Add("");
				Variables.Add("RUNAPP");
				Variables.Add("");
				Variables.Add("WIZARD");
				Variables.Add("");
				Variables.Add("TARGETDIR");
				Variables.Add("");
				Variables.Add("STARTMENU");
				Variables.Add("");
				Variables.Add("ALLUSERS");
				Variables.Add("");
				Variables.Add("COMPLETE");
				Variables.Add("");
				Variables.Add("MINIMUM");
				Variables.Add("");
				Variables.Add("PERSONALIZED");
				Variables.Add("");
				Variables.Add("MODIFY");
				Variables.Add("");
				Variables.Add("REPAIR");
				Variables.Add("");
				Variables.Add("REMOVE");
				Variables.Add("");
				Variables.Add("DATADIR");
				Variables.Add("");
				Variables.Add("PRODUCTCODE");
				Variables.Add("");
				Variables.Add("REVISIONCODE");
				Variables.Add("");
				Variables.Add("ROOTDIR");
				Variables.Add("");
				Variables.Add("MAINTENANCE");
				Variables.Add("");
				Variables.Add("TITLE");
				Variables.Add("");
				Variables.Add("COMPANY");
				Variables.Add("");
				Variables.Add("TEMPDIR");
				Variables.Add("");
				Variables.Add("SUPPORTDIR");
				Variables.Add("");
				Variables.Add("MSIFILE");
				Variables.Add("");
				Result = -1;
				Error = "Script compiled successfully";
				WizCount = 0;
				WizCounted = 0;
				EndCount = 0;
				// First pass over uncommented statements: If and Wizard Loop open a block, End
				// closes one, Else and Else If do not count. WizCounted is the current depth, and
				// a Label found at any depth other than 0 is rejected at once.
				for (I = 1; I <= Types.Count; I++) if (Comments == null || Comments.get_Strings(I - 1) != "C") {
					if (Types.get_Strings(I - 1) == "If") {
						WizCount++;
						WizCounted++;
					}
					if (Types.get_Strings(I - 1) == "Wizard Loop") {
						WizCount++;
						WizCounted++;
					}
					if (Types.get_Strings(I - 1) == "End") {
						EndCount++;
						WizCounted--;
					}
					if (Types.get_Strings(I - 1) == "Label" && WizCounted != 0) {
						Result = I - 1;
						Error = "LABEL statements cannot be nested inside loops/conditionals";
						return Result;
					}
				}
				// The number of openers must match the number of Ends.
				if (WizCount != EndCount) {
					if (WizCount > EndCount) Error = "Insufficient END statements";
					else Error = "Too many END statements";
					Result = Types.Count - 1;
				}
				else {
					// Label names must be unique ignoring case; this pass includes commented
					// statements.
					for (I = 1; I <= Types.Count; I++) if (Types.get_Strings(I - 1) == "Label") {
						Needed = ReadOffset(Derefs, References.get_Strings(I - 1), 1);
						if (Labels.IndexOf(Elrevia.Vcl.SysUtils.Unit.UpperCase(Needed)) == -1) Labels.Add(Elrevia.Vcl.SysUtils.Unit.UpperCase(Needed));
						else {
							Result = I - 1;
							Error = "LABEL re-defined: " + Needed;
							return Result;
						}
					}
					// Lines gets one entry per statement, commented or not, so its index matches
					// Types. The declarations below accumulate in script order, so a check can
					// only see variables declared by earlier statements.
					for (I = 1; I <= Types.Count; I++) {
						Lines.Add("SKIP");
						if (Comments == null || Comments.get_Strings(I - 1) != "C") {
							if (Types.get_Strings(I - 1) == "Web Media Block") {
								Needed = "";
								NeededNow = ReadOffset(Derefs, References.get_Strings(I - 1), 1);
								// Names over 8 characters are rejected; a named block without a
								// URL also fails, and that later message wins.
								if ((NeededNow == null ? 0 : NeededNow.Length) > 8) Needed = "Web Media Block name must not exceed 8 characters";
								if (!string.IsNullOrEmpty(ReadOffset(Derefs, References.get_Strings(I - 1), 1)) && string.IsNullOrEmpty(ReadOffset(Derefs, References.get_Strings(I - 1), 2))) Needed = "Web Media Block must have a download URL";
								if (!string.IsNullOrEmpty(Needed)) {
									Result = I - 1;
									Error = Needed;
									return Result;
								}
							}
							if (Types.get_Strings(I - 1) != "Comment") {
								if (Types.get_Strings(I - 1) == "Get Folder Location") {
									Needed = ReadOffset(Derefs, References.get_Strings(I - 1), 1);
									if (!IsVarDefined(Needed)) {
										Variables.Add(Elrevia.Vcl.SysUtils.Unit.UpperCase(Needed));
										Variables.Add("");
									}
								}
								if (Types.get_Strings(I - 1) == "Mathematics") {
									Needed = ReadOffset(Derefs, References.get_Strings(I - 1), 4);
									if (!IsVarDefined(Needed)) {
										Variables.Add(Elrevia.Vcl.SysUtils.Unit.UpperCase(Needed));
										Variables.Add("");
									}
								}
								if (Types.get_Strings(I - 1) == "Is MSI Setup Installed") {
									if (string.IsNullOrEmpty(ReadOffset(Derefs, References.get_Strings(I - 1), 2))) {
										Result = I - 1;
										Error = "Variable required";
										return Result;
									}
									Needed = ReadOffset(Derefs, References.get_Strings(I - 1), 2);
									if (!IsVarDefined(Needed)) {
										Variables.Add(Elrevia.Vcl.SysUtils.Unit.UpperCase(Needed));
										Variables.Add("");
									}
								}
								if (Types.get_Strings(I - 1) == "Get INI File Settings") {
									Needed = ReadOffset(Derefs, References.get_Strings(I - 1), 1);
									if (!IsVarDefined(Needed)) {
										Variables.Add(Elrevia.Vcl.SysUtils.Unit.UpperCase(Needed));
										Variables.Add("");
									}
								}
								if (Types.get_Strings(I - 1) == "Read from Text File") {
									Needed = ReadOffset(Derefs, References.get_Strings(I - 1), 2);
									if (!IsVarDefined(Needed)) {
										Variables.Add(Elrevia.Vcl.SysUtils.Unit.UpperCase(Needed));
										Variables.Add("");
									}
									Needed = ReadOffset(Derefs, References.get_Strings(I - 1), 3);
									if (!string.IsNullOrEmpty(Needed) && !IsVarDefined(Needed)) {
										Variables.Add(Elrevia.Vcl.SysUtils.Unit.UpperCase(Needed));
										Variables.Add("");
									}
								}
								if (Types.get_Strings(I - 1) == "Check File Version") {
									Needed = ReadOffset(Derefs, References.get_Strings(I - 1), 1);
									if (!IsVarDefined(Needed)) {
										Variables.Add(Elrevia.Vcl.SysUtils.Unit.UpperCase(Needed));
										Variables.Add("");
									}
								}
								if (Types.get_Strings(I - 1) == "Delete Files") {
									// Parameters 3 and 4 are the two delete modes; at least one
									// must be "TRUE".
									if (!StrToBool(ReadOffset(Derefs, References.get_Strings(I - 1), 3)) && !StrToBool(ReadOffset(Derefs, References.get_Strings(I - 1), 4))) {
										Result = I - 1;
										Error = "At least one delete mode must be selected";
										return Result;
									}
									// The statements marked "FALSE" here are the ones RunScript
									// flips to "TRUE" when it records their MSI parameters.
									Lines.set_Strings(I - 1, "FALSE");
								}
								if (Types.get_Strings(I - 1) == "Copy/Move Local Files") Lines.set_Strings(I - 1, "FALSE");
								if (Types.get_Strings(I - 1) == "Create Folder") Lines.set_Strings(I - 1, "FALSE");
								if (Types.get_Strings(I - 1) == "Create Shortcut") Lines.set_Strings(I - 1, "FALSE");
								if (Types.get_Strings(I - 1) == "Edit INI File") Lines.set_Strings(I - 1, "FALSE");
								if (Types.get_Strings(I - 1) == "Install Files") Lines.set_Strings(I - 1, "FALSE");
								if (Types.get_Strings(I - 1) == "Install Service") Lines.set_Strings(I - 1, "FALSE");
								if (Types.get_Strings(I - 1) == "Install ODBC Driver") Lines.set_Strings(I - 1, "FALSE");
								if (Types.get_Strings(I - 1) == "Create ODBC DSN") Lines.set_Strings(I - 1, "FALSE");
								if (Types.get_Strings(I - 1) == "Control Service") Lines.set_Strings(I - 1, "FALSE");
								if (Types.get_Strings(I - 1) == "Write Registry") Lines.set_Strings(I - 1, "FALSE");
								// Convert Path does not declare its variable, so an earlier
								// statement must have done so.
								if (Types.get_Strings(I - 1) == "Convert Path") {
									Needed = ReadOffset(Derefs, References.get_Strings(I - 1), 1);
									if (!IsVarDefined(Needed)) {
										Result = I - 1;
										Error = "Variable not defined: " + Needed;
										return Result;
									}
								}
								if (Types.get_Strings(I - 1) == "Get System Settings") {
									Needed = ReadOffset(Derefs, References.get_Strings(I - 1), 1);
									if (!IsVarDefined(Needed)) {
										Variables.Add(Elrevia.Vcl.SysUtils.Unit.UpperCase(Needed));
										Variables.Add("");
									}
								}
								if (Types.get_Strings(I - 1) == "Read Registry") {
									Needed = ReadOffset(Derefs, References.get_Strings(I - 1), 1);
									if (!IsVarDefined(Needed)) {
										Variables.Add(Elrevia.Vcl.SysUtils.Unit.UpperCase(Needed));
										Variables.Add("");
									}
								}
								if (Types.get_Strings(I - 1) == "Does File/Folder Exist") {
									Needed = ReadOffset(Derefs, References.get_Strings(I - 1), 1);
									if (!IsVarDefined(Needed)) {
										Variables.Add(Elrevia.Vcl.SysUtils.Unit.UpperCase(Needed));
										Variables.Add("");
									}
								}
								// When no result variable is named, continue skips the remaining
								// checks for this statement; MessageBox and Apply Changes below do
								// the same.
								if (Types.get_Strings(I - 1) == "Run Program") {
									Needed = ReadOffset(Derefs, References.get_Strings(I - 1), 4);
									if (string.IsNullOrEmpty(Needed)) continue;
									if (!IsVarDefined(Needed)) {
										Variables.Add(Elrevia.Vcl.SysUtils.Unit.UpperCase(Needed));
										Variables.Add("");
									}
								}
								if (Types.get_Strings(I - 1) == "Set Variable") {
									Needed = ReadOffset(Derefs, References.get_Strings(I - 1), 1);
									if (!IsVarDefined(Needed)) {
										Variables.Add(Elrevia.Vcl.SysUtils.Unit.UpperCase(Needed));
										Variables.Add("");
									}
								}
								// GoTo targets must be labels collected in the previous pass.
								if (Types.get_Strings(I - 1) == "GoTo Label") {
									Needed = ReadOffset(Derefs, References.get_Strings(I - 1), 1);
									if (Labels.IndexOf(Elrevia.Vcl.SysUtils.Unit.UpperCase(Needed)) == -1) {
										Result = I - 1;
										Error = "LABEL undefined: " + Needed;
										return Result;
									}
								}
								if (Types.get_Strings(I - 1) == "If" || Types.get_Strings(I - 1) == "Else If") {
									if (string.IsNullOrEmpty(ReadOffset(Derefs, References.get_Strings(I - 1), 1))) {
										Result = I - 1;
										Error = "Variable required";
										return Result;
									}
									Needed = "";
									// The left operand must be a defined variable; the right may
									// be literal. When both fail, the right operand is the one
									// reported.
									if (!IsProperVariable(ReadOffset(Derefs, References.get_Strings(I - 1), 1), false)) Needed = ReadOffset(Derefs, References.get_Strings(I - 1), 1);
									if (!IsProperVariable(ReadOffset(Derefs, References.get_Strings(I - 1), 3), true)) Needed = ReadOffset(Derefs, References.get_Strings(I - 1), 3);
									if (!string.IsNullOrEmpty(Needed)) {
										Result = I - 1;
										Error = "Variable not defined: " + Needed;
										return Result;
									}
								}
								if (Types.get_Strings(I - 1) == "MessageBox") {
									Needed = ReadOffset(Derefs, References.get_Strings(I - 1), 5);
									if (string.IsNullOrEmpty(Needed)) continue;
									if (!IsVarDefined(Needed)) {
										Variables.Add(Elrevia.Vcl.SysUtils.Unit.UpperCase(Needed));
										Variables.Add("");
									}
								}
								if (Types.get_Strings(I - 1) == "Apply Changes") {
									Needed = ReadOffset(Derefs, References.get_Strings(I - 1), 2);
									if (string.IsNullOrEmpty(Needed)) continue;
									if (!IsVarDefined(Needed)) {
										Variables.Add(Elrevia.Vcl.SysUtils.Unit.UpperCase(Needed));
										Variables.Add("");
									}
								}
								if (Types.get_Strings(I - 1) == "Display Dialog") {
									Needed = "";
									if (string.IsNullOrEmpty(ReadOffset(Derefs, References.get_Strings(I - 1), 1))) {
										Result = I - 1;
										Error = "Dialog name not specified";
										return Result;
									}
									Needed = ReadOffset(Derefs, References.get_Strings(I - 1), 2);
									if (!string.IsNullOrEmpty(Needed)) {
										if (!IsVarDefined(Needed)) {
											Variables.Add(Elrevia.Vcl.SysUtils.Unit.UpperCase(Needed));
											Variables.Add("");
										}
										Needed = "";
									}
									// A condition operand in parameter 4 must be a defined
									// variable.
									if (!string.IsNullOrEmpty(ReadOffset(Derefs, References.get_Strings(I - 1), 4)) && !IsProperVariable(ReadOffset(Derefs, References.get_Strings(I - 1), 4), false)) Needed = ReadOffset(Derefs, References.get_Strings(I - 1), 4);
									if (!string.IsNullOrEmpty(Needed)) {
										Result = I - 1;
										Error = "Variable not defined: " + Needed;
										return Result;
									}
								}
								if (Types.get_Strings(I - 1) == "Get Component State") {
									Needed = ReadOffset(Derefs, References.get_Strings(I - 1), 2);
									if (!string.IsNullOrEmpty(Needed) && !IsVarDefined(Needed)) {
										Variables.Add(Elrevia.Vcl.SysUtils.Unit.UpperCase(Needed));
										Variables.Add("");
									}
								}
							}
						}
					}
					// Between a Wizard Loop and the next End only Display Dialog, Comment and
					// commented-out lines are allowed; a violation records the index and stops the
					// scan without returning early.
					InWizardLoop = false;
					for (I = 1; I <= Types.Count; I++) if (Types.get_Strings(I - 1) == "Wizard Loop") InWizardLoop = true;
					else
						if (Types.get_Strings(I - 1) == "End" && InWizardLoop) InWizardLoop = false;
						else
							if (InWizardLoop && Types.get_Strings(I - 1) != "Display Dialog" && Types.get_Strings(I - 1) != "Comment" && (Comments == null || Comments.get_Strings(I - 1) != "C")) {
								Result = I - 1;
								Error = "Statements other than DISPLAY DIALOG not allowed inside WIZARD LOOP";
								break;
							}
				}
			}
			return Result;
		}
		/// <summary>
		/// Original name: LangToCode
		/// </summary>
		internal static string LangToCode(string Language) {
			// Maps an upper-cased language name to a Windows locale identifier as text; unknown
			// names give "1033", the value listed for ENGLISH. Names must match exactly, including
			// the spelling "PORTUGESE".
			string  Result;
			Result = "1033";
			if ((string) Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == (string) "ARABIC") Result = "1025";
			if ((string) Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == (string) "CATALAN") Result = "1027";
			if ((string) Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == (string) "CHINESE (TAIWAN)") Result = "1028";
			if ((string) Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == (string) "CHINESE (PRC)") Result = "2052";
			if ((string) Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == (string) "CZECH") Result = "1029";
			if ((string) Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == (string) "DANISH") Result = "1030";
			if ((string) Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == (string) "GERMAN") Result = "1031";
			if ((string) Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == (string) "GREEK") Result = "1032";
			if ((string) Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == (string) "ENGLISH") Result = "1033";
			if ((string) Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == (string) "SPANISH") Result = "3082";
			if ((string) Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == (string) "ESTONIAN") Result = "1061";
			if ((string) Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == (string) "FINNISH") Result = "1035";
			if ((string) Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == (string) "FRENCH") Result = "1036";
			if ((string) Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == (string) "HEBREW") Result = "1037";
			if ((string) Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == (string) "HUNGARIAN") Result = "1038";
			if ((string) Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == (string) "ITALIAN") Result = "1040";
			if ((string) Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == (string) "JAPANESE") Result = "1041";
			if ((string) Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == (string) "KOREAN") Result = "1042";
			if ((string) Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == (string) "LITHUANIAN") Result = "1063";
			if ((string) Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == (string) "LATVIAN") Result = "1062";
			if ((string) Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == (string) "DUTCH") Result = "1043";
			if ((string) Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == (string) "NORWEGIAN") Result = "1044";
			if ((string) Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == (string) "POLISH") Result = "1045";
			if ((string) Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == (string) "PORTUGESE (BRAZIL)") Result = "1046";
			if ((string) Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == (string) "PORTUGESE (PORTUGAL)") Result = "2070";
			if ((string) Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == (string) "ROMANIAN") Result = "1048";
			if ((string) Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == (string) "RUSSIAN") Result = "1049";
			if ((string) Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == (string) "CROATIAN") Result = "1050";
			if ((string) Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == (string) "SLOVAK") Result = "1051";
			if ((string) Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == (string) "SWEDISH") Result = "1053";
			if ((string) Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == (string) "THAI") Result = "1054";
			if ((string) Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == (string) "TURKISH") Result = "1055";
			if ((string) Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == (string) "SLOVENIAN") Result = "1060";
			if ((string) Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == (string) "VIETNAMESE") Result = "1066";
			if ((string) Elrevia.Vcl.SysUtils.Unit.UpperCase(Language) == (string) "BASQUE") Result = "1069";
			return Result;
		}
		/// <summary>
		/// Original name: RenderInstallFilesMSI
		/// </summary>
		public static bool RenderInstallFilesMSI(int Index, int SequenceNr, string Source, string Target, MSIDBWrap.TMSIDBActionCtx Context, mbuildthread.TBuildThread Build, string WebStore, ref long SizeCount) {
			// Adds one file to the MSI database for the Install Files statement at Index and,
			// during a build, copies it into the build's data folder. Flags come from
			// "TRUE"/"FALSE" entries 4 to 12 after the statement's reference in thGlobal: entries
			// 4 to 9 set bits of the InstallFile flags, 10 to 12 set attribute bits on the
			// context. Returns the build display's answer, or true without a build.
			bool    Result;    uint    writeflags;    Elrevia.Vcl.Classes.TFileStream inFile;
			Result = true;
			writeflags = 0;
			if (StrToBool(mautomate.Unit.thGlobal.get_Strings(mautomate.Unit.thGlobal.IndexOf(mautomate.Unit.thScriptReferences.get_Strings(Index)) + 4))) writeflags |= 1;
			if (StrToBool(mautomate.Unit.thGlobal.get_Strings(mautomate.Unit.thGlobal.IndexOf(mautomate.Unit.thScriptReferences.get_Strings(Index)) + 5))) writeflags |= 2;
			if (StrToBool(mautomate.Unit.thGlobal.get_Strings(mautomate.Unit.thGlobal.IndexOf(mautomate.Unit.thScriptReferences.get_Strings(Index)) + 6))) writeflags |= 4;
			if (StrToBool(mautomate.Unit.thGlobal.get_Strings(mautomate.Unit.thGlobal.IndexOf(mautomate.Unit.thScriptReferences.get_Strings(Index)) + 7))) writeflags |= 512;
			if (StrToBool(mautomate.Unit.thGlobal.get_Strings(mautomate.Unit.thGlobal.IndexOf(mautomate.Unit.thScriptReferences.get_Strings(Index)) + 8))) writeflags |= 1024;
			if (StrToBool(mautomate.Unit.thGlobal.get_Strings(mautomate.Unit.thGlobal.IndexOf(mautomate.Unit.thScriptReferences.get_Strings(Index)) + 9))) writeflags |= 1048576;
			MSIDBWrap.TMSIDBActionCtx mctx = Context;
			if (StrToBool(mautomate.Unit.thGlobal.get_Strings(mautomate.Unit.thGlobal.IndexOf(mautomate.Unit.thScriptReferences.get_Strings(Index)) + 10))) mctx.dwAttributes = mctx.dwAttributes | 8u;
			if (StrToBool(mautomate.Unit.thGlobal.get_Strings(mautomate.Unit.thGlobal.IndexOf(mautomate.Unit.thScriptReferences.get_Strings(Index)) + 11))) mctx.dwAttributes = mctx.dwAttributes | 16u;
			if (StrToBool(mautomate.Unit.thGlobal.get_Strings(mautomate.Unit.thGlobal.IndexOf(mautomate.Unit.thScriptReferences.get_Strings(Index)) + 12))) mctx.dwAttributes = mctx.dwAttributes | 128u;
			string SourceCopy = Source;
			// Storage key from the source path: the drive part with ":" and "\" turned into "_",
			// then the rest of the path. Example: "C:\src\a.txt" becomes "C_\src\a.txt";
			// "\\srv\share\f.txt" becomes "__srv_share\f.txt".
			string SubKey = Elrevia.Vcl.SysUtils.Unit.ExtractFileDrive(SourceCopy);
			Elrevia.Delphi.System.Unit.Delete(ref Source, 1, (SubKey == null ? 0 : SubKey.Length) + 1);
			SubKey = Elrevia.Vcl.SysUtils.Unit.StringReplace(SubKey, ":", "_", Elrevia.Vcl.SysUtils.TReplaceFlags.rfReplaceAll);
			SubKey = Elrevia.Vcl.SysUtils.Unit.StringReplace(SubKey, "\\", "_", Elrevia.Vcl.SysUtils.TReplaceFlags.rfReplaceAll);
			SubKey = SubKey + "\\" + Source;
			int Major_Version = 0, Minor_Version = 0, Service_Pack = 0, Build_Number = 0;    int Service_Pack_Minor = 0, Version_Suite_Mask = 0;
			MSIDBWrap.TMSIDBWrapFileInfo data = default(MSIDBWrap.TMSIDBWrapFileInfo);
			uMIASysInfo.Unit.GetFileVersion(SourceCopy, ref Major_Version, ref Minor_Version, ref Service_Pack, ref Build_Number, ref Service_Pack_Minor, ref Version_Suite_Mask);
			// The version text joins the first four GetFileVersion outputs with dots; the fifth
			// and sixth are not used.
			data.lpFileVersion = Elrevia.Vcl.SysUtils.Unit.IntToStr(Major_Version) + "." + Elrevia.Vcl.SysUtils.Unit.IntToStr(Minor_Version) + "." + Elrevia.Vcl.SysUtils.Unit.IntToStr(Service_Pack) + "." + Elrevia.Vcl.SysUtils.Unit.IntToStr(Build_Number);
			// The file is opened only to read its size, which is stored in the record and added to
			// the running SizeCount total across calls.
			inFile = new Elrevia.Vcl.Classes.TFileStream(SourceCopy, (ushort) Elrevia.Vcl.SysUtils.Unit.fmOpenRead, (uint) Elrevia.Vcl.SysUtils.Unit.faArchive);
			data.uiFileSize = inFile.Size;
			SizeCount = SizeCount + inFile.Size;
			inFile.Free();
			// A nonzero result from InstallFile raises and stops the build.
			if (MSIDBWrap.Unit.InstallFile(ref mctx, (uint) SequenceNr, WebStore + SubKey, Target, ref data, "", writeflags) != 0) throw new Exception("Unable to compile MSI action install files");
			if (Build != null) {
				// The copy target mirrors the key under thBuildToFolder + "data\" + WebStore, the
				// same relative path the MSI record names, creating folders as needed; a failed
				// copy raises.
				Elrevia.Vcl.SysUtils.Unit.ForceDirectories(Elrevia.Vcl.SysUtils.Unit.ExtractFilePath(mautomate.Unit.thBuildToFolder + "data\\" + WebStore + SubKey));
				if (!Elrevia.Vcl.Windows.Unit.CopyFile(SourceCopy, mautomate.Unit.thBuildToFolder + "data\\" + WebStore + SubKey, false)) throw new Exception("Unable to copy file " + SourceCopy);
				Result = Build.DisplayUpdateEx("Copied file " + SourceCopy);
			}
			return Result;
		}
		/// <summary>
		/// Frees the shared lists at shutdown; the static constructor registers it.
		/// </summary>
		public static void Finalization() {
			try {
				Variables.Free();
				Labels.Free();
				Lines.Free();
				Components.Free();
				Selections.Free();
				ComponentHints.Free();
				ComponentSpaces.Free();
				OverrideVars.Free();
			}
			finally {}
		}
		/// <summary>
		/// Creates the shared lists; called once from the static constructor after the dependent
		/// units are initialized.
		/// </summary>
		public static void mscriptexec() {
			Variables = new TStringList();
			Labels = new TStringList();
			Lines = new TStringList();
			Components = new TStringList();
			Selections = new TStringList();
			ComponentHints = new TStringList();
			ComponentSpaces = new TStringList();
			OverrideVars = new TStringList();
		}
	}
	#pragma warning restore 109
}
