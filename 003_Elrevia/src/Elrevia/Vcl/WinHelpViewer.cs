/*
 * Turns help requests from a help manager (keyword, topic, context ID, table of contents, raw
 * commands) into WinHelp API calls, alongside a control action and several typed Windows message
 * views. Before most WinHelp calls TWinHelpViewer runs MakeWinHelpHappy, which takes a
 * TWinHelpFinder from the unit's FindWinHelp to learn whether the help main window exists and
 * whether a dialog is open in its thread; if so, help is quit and reopened. The viewer remembers
 * the last request type, command text and context ID so IsNewQuery can skip an identical request
 * while help is open. HelpFile resolves the file name from the argument, the help manager or the
 * unit's WinHelpTester. Most classes carry a nested metaclass type whose static constructor makes
 * a shared instance and whose factory methods build new objects.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
	/// <summary>
	/// WinHelp-backed help viewer; the constructor registers each new instance as the unit's
	/// HelpViewerIntf, so the most recently created viewer is the one the unit holds.
	/// </summary>
	[TUnitName("Elrevia.Vcl.WinHelpViewer")]
	internal class TWinHelpViewer : ICustomHelpViewer, IExtendedHelpViewer, ISpecialWinHelpViewer, IDisposable
	{
		protected internal bool Disposed_ = false;
		/// <summary>
		/// Identifier assigned by the help manager through NotifyID and handed back to Release in
		/// InternalShutDown.
		/// </summary>
		internal int FViewerID;
		/// <summary>
		/// Kind of the last request sent. SoftShutDown sets twhQuit and ShowTableOfContents sets
		/// twhContents, and IsNewQuery compares data only for twhContext and twhCommand, so the
		/// next command or context request after either always goes through.
		/// </summary>
		internal TWHCommandType FLastCommandType;
		/// <summary>
		/// Text of the last twhCommand request: a macro from ShowHelp or DisplayTopic, or a command
		/// code in decimal from CallWinHelp.
		/// </summary>
		internal string FLastCommand;
		/// <summary>
		/// Context ID of the last twhContext request, compared only when the next request is also a
		/// context request.
		/// </summary>
		internal int FLastContext;
		/// <summary>
		/// Set through the HelpManager property and cleared to null by InternalShutDown and
		/// ShutDown; HelpFile skips the manager lookup when it is null.
		/// </summary>
		public IHelpManager FHelpManager;

		/// <summary>
		/// Returns true unless the help main window is open and the same kind of request with the
		/// same data was sent last. For example, after DisplayHelpByContext sent context 42, a
		/// second call with 42 returns false and nothing is sent, while 43, or any request when no
		/// help window is found, returns true.
		/// </summary>
		internal bool IsNewQuery(TWHCommandType QueryType, string Command, int Context)
		{
			bool result;
			TWinHelpFinder WndInfo;
			result = true;
			WndInfo = WinHelpViewer.Unit.FindWinHelp();
			if (WndInfo.FoundMainWindow && QueryType == FLastCommandType)
			{
				switch (QueryType)
				{
					case TWHCommandType.twhContext:
						result = ! (Context == FLastContext);
						break;
					case TWHCommandType.twhCommand:
						// The compare is case-sensitive, so macros differing only in letter case
						// count as new requests.
						result = System.String.Compare(Command, FLastCommand, false) != 0;
						break;
				} /* switch */
			}
			return result;
		}

		/// <summary>
		/// Readiness check run before a request is sent. When the main window is found, the windows
		/// of its thread are enumerated with DialogEnumerationTester, which sets FoundDialog on the
		/// same finder object; if CouldBeUnstableWindow then sees a dialog, help is restarted
		/// before returning true. Callers send nothing when the result is false.
		/// </summary>
		internal bool MakeWinHelpHappy()
		{
			bool Result;
			TWinHelpFinder WndInfo;
			Result = false;
			WndInfo = WinHelpViewer.Unit.FindWinHelp();
			if (WndInfo.FoundMainWindow)
			{
				// IntPtr.Zero is passed for the process ID output, so only the returned thread ID
				// is used; the enumeration stops at the first dialog because the callback returns
				// 0 then.
				Windows.Unit.EnumThreadWindows(Windows.Unit.GetWindowThreadProcessId(WndInfo.HelpWnd, IntPtr.Zero), new TFNWndEnumProc(WndInfo.DialogEnumerationTester), 0);
			}
			if (!IsBusyWindow(WndInfo))
			{
				if (CouldBeUnstableWindow(WndInfo))
				{
					RestartWinHelp();
				}
				Result = true;
			}
			return Result;
		}

		internal bool IsBusyWindow(TWinHelpFinder WndInfo)
		{
			bool Result;
			Result = false;
			return Result;
		}

		internal bool CouldBeUnstableWindow(TWinHelpFinder WndInfo)
		{
			bool Result;
			// Help counts as possibly unstable only when its main window has a dialog open. That
			// triggers a restart.
			Result = WndInfo.FoundMainWindow && WndInfo.FoundDialog;
			return Result;
		}

		/// <summary>
		/// Quits help, waits at least a second, then reopens the current help file. Only reached
		/// from MakeWinHelpHappy when a dialog was found.
		/// </summary>
		internal void RestartWinHelp()
		{
			// After SoftShutDown sends HELP_QUIT, the loop spins, yielding with Sleep(0), until
			// more than 1000 ms of tick count have passed. The unsigned subtraction stays correct
			// across a tick wrap: with T = 4294967000 and a current tick of 704 the difference is
			// 1000, so the loop runs once more.
			uint T;
			string HelpName;
			SoftShutDown();
			T = Windows.Unit.GetTickCount();
			do
			{
				Windows.Unit.Sleep(0);
			}
			while (! ((uint)(Windows.Unit.GetTickCount() - T) > 1000));
			// The file is resolved with an empty name, so it comes from the help manager or the
			// tester default; an empty result means help is not reopened.
			HelpName = HelpFile("");
			if (Elrevia.Delphi.Units.System.WStrCmp(HelpName, "") != 0)
			{
				Windows.Unit.WinHelp((uint)HelpManager.GetHandle(), HelpName, (uint)Windows.Unit.HELP_FORCEFILE, (uint)0);
			}
		}

		/// <summary>
		/// Only the unit registration happens here; the help manager and viewer ID arrive later
		/// through the HelpManager property and NotifyID.
		/// </summary>
		public TWinHelpViewer() {
			WinHelpViewer.Unit.HelpViewerIntf = this;
		}

		/// <summary>
		/// Destroys the instance of this class.
		/// </summary>
		public virtual void Dispose() {
			// Guarded by Disposed_, so repeated calls clear the unit's HelpViewer only once.
			if (!Disposed_) {
				WinHelpViewer.Unit.HelpViewer = null;
				Disposed_ = true;
			}
		}

		/// <summary>
		/// An empty Name falls back to the help manager's file, a still-empty result falls back to
		/// the tester's default file, and whenever a tester exists its help path and PathDelim are
		/// prefixed. For example, Name empty, manager file app.hlp and tester path docs give docs,
		/// PathDelim and app.hlp joined. With no manager, no tester and an empty Name the result is
		/// empty, which the display methods treat as nothing to show.
		/// </summary>
		public string HelpFile([In] string Name) {
			string Result = "";
			string HelpName;
			if (Elrevia.Delphi.Units.System.WStrCmp(Name, "") == 0 && FHelpManager != null)
			{
				HelpName = HelpManager.GetHelpFile();
			}
			else
			{
				HelpName = Name;
			}
			if (Elrevia.Delphi.Units.System.WStrCmp(HelpName, "") == 0 && WinHelpViewer.Unit.WinHelpTester != null)
			{
				HelpName = WinHelpViewer.Unit.WinHelpTester.GetDefaultHelpFile();
			}
			// The prefix is applied to any name, including an empty one, which then yields the
			// path followed by the delimiter.
			if (WinHelpViewer.Unit.WinHelpTester != null)
			{
				HelpName = WinHelpViewer.Unit.WinHelpTester.GetHelpPath() + Elrevia.Delphi.Units.System.CharToString(SysUtils.Unit.PathDelim) + HelpName;
			}
			Result = HelpName;
			return Result;
		}

		/// <summary>
		/// Quits help, then returns the viewer ID to the manager through Release before dropping
		/// the reference; ShutDown instead drops the manager without Release and also clears the
		/// tester.
		/// </summary>
		public void InternalShutDown() {
			SoftShutDown();
			if (FHelpManager != null)
			{
				HelpManager.Release(ViewerID);
				HelpManager = null;
			}
		}

		public string GetViewerName() {
			string Result;
			Result = WinHelpViewer.Unit.ViewerName;
			return Result;
		}

		/// <summary>
		/// Returns a keyword match count: 1 or 0 from the tester's CanShowALink check against the
		/// resolved file, or 1 when no tester is installed.
		/// </summary>
		public int UnderstandsKeyword([In] string HelpString) {
			int Result;
			if (WinHelpViewer.Unit.WinHelpTester != null)
			{
				if (WinHelpViewer.Unit.WinHelpTester.CanShowALink(HelpString, HelpFile("")))
				{
					Result = 1;
				}
				else
				{
					Result = 0;
				}
			}
			else
				Result = 1;
			return Result;
		}

		/// <summary>
		/// Without a tester the new list holds one entry built from the viewer name, a colon and
		/// the keyword, e.g. keyword Open gives the viewer name followed by ": Open".
		/// </summary>
		public TStringList GetHelpStrings([In] string HelpString) {
			TStringList Result;
			if (WinHelpViewer.Unit.WinHelpTester != null)
			{
				Result = WinHelpViewer.Unit.WinHelpTester.GetHelpStrings(HelpString);
			}
			else
			{
				Result = new TStringList();
				Result.Add(GetViewerName() + ": " + HelpString);
			}
			return Result;
		}

		public bool CanShowTableOfContents() {
			bool Result;
			Result = true;
			return Result;
		}

		/// <summary>
		/// Records twhContents before sending, so the next command or context request passes
		/// IsNewQuery; contents requests themselves are never filtered.
		/// </summary>
		public void ShowTableOfContents() {
			if (MakeWinHelpHappy())
			{
				FLastCommandType = TWHCommandType.twhContents;
				string HelpName;
				HelpName = HelpFile(HelpManager.GetHelpFile());
				if (Elrevia.Delphi.Units.System.WStrCmp(HelpName, "") != 0)
				{
					Windows.Unit.WinHelp((uint)HelpManager.GetHandle(), HelpName, (uint)Windows.Unit.HELP_CONTENTS, (uint)0);
				}
			}
		}

		public void ShowHelp([In] string HelpString) {
			string S;
			string HelpName;

			// An empty keyword raises EHelpSystemException with the hNoKeyword resource string
			// before any help window is checked.
			if (Elrevia.Delphi.Units.System.WStrCmp(HelpString, "") == 0)
			{
				throw new EHelpSystemException(Elrevia.Delphi.Units.System.LoadResString(typeof(WinHelpViewer.Unit), "Elrevia.Vcl.WinHelpViewer:hNoKeyword"));
			}

			// Builds one WinHelp macro from the keyword and the resolved file; %0:s reuses the
			// first argument, so the keyword appears three times and the file once.
			S = SysUtils.Unit.Format("IE(AL(\"%s\",4),\"AL(\\\"%0:s\\\",3)\",\"JK(\\\"%1:s\\\",\\\"%0:s\\\")\")"
				, new object [] {HelpString, HelpFile("")});
			if (MakeWinHelpHappy())
			{
				HelpName = HelpFile("");
				// The whole macro text is the repeat key, so the same keyword asked twice while
				// help is open is sent once.
				if (IsNewQuery(TWHCommandType.twhCommand, S, 0) && Elrevia.Delphi.Units.System.WStrCmp(HelpName, "") != 0)
				{
					FLastCommandType = TWHCommandType.twhCommand;
					FLastCommand = S;
					Windows.Unit.WinHelp((uint)HelpManager.GetHandle(), HelpName, (uint)Windows.Unit.HELP_COMMAND, S);
				}
			}
		}

		public void NotifyID([In] int ViewerID) {
			FViewerID = ViewerID;	
		}

		public void SoftShutDown() {
			// HELP_QUIT is sent with handle 0 and an empty file name; setting twhQuit keeps the
			// next IsNewQuery from matching an earlier request.
			FLastCommandType = TWHCommandType.twhQuit;
			Windows.Unit.WinHelp(0, "", (uint)Windows.Unit.HELP_QUIT, 0);
		}

		public void ShutDown() {
			SoftShutDown();
			if (FHelpManager != null)
			{
				HelpManager = null;
			}
			// The tester is a unit-level field, so clearing it switches HelpFile,
			// UnderstandsKeyword and the other checks to their no-tester behaviour for all code
			// that reads it.
			if (WinHelpViewer.Unit.WinHelpTester != null)
			{
				WinHelpViewer.Unit.WinHelpTester = null;
			}
		}

		/// <summary>
		/// With no tester every topic is accepted; otherwise the tester decides against the
		/// resolved file.
		/// </summary>
		public bool UnderstandsTopic([In] string Topic) {
			bool Result;
			Result = true;
			if (WinHelpViewer.Unit.WinHelpTester != null)
			{
				Result = WinHelpViewer.Unit.WinHelpTester.CanShowTopic(Topic, HelpFile(""));
			}
			return Result;
		}

		public void DisplayTopic([In] string Topic) {
			string Command;
			string HelpName;

			// The topic goes into a JumpID macro with an empty file argument; the file itself is
			// passed to WinHelp separately.
			Command = SysUtils.Unit.Format("JumpID(\"\",\"%s\")", new Object[] {Topic});
			HelpName = HelpFile("");
			// HelpName is resolved before MakeWinHelpHappy, which may restart help with its own
			// lookup. The && chain short-circuits, so IsNewQuery runs only after the readiness
			// check, and a refused request leaves FLastCommand unchanged.
			if (MakeWinHelpHappy() && IsNewQuery(TWHCommandType.twhCommand, Command, 0) && Elrevia.Delphi.Units.System.WStrCmp(HelpName, "") != 0)
			{
				FLastCommandType = TWHCommandType.twhCommand;
				FLastCommand = Command;
				Windows.Unit.WinHelp((uint)HelpManager.GetHandle(), HelpName, (uint)Windows.Unit.HELP_COMMAND, Command);
			}
		}

		/// <summary>
		/// HelpFileName goes through HelpFile, so an empty name falls back the same way as in the
		/// other requests.
		/// </summary>
		public bool UnderstandsContext([In] int ContextID, [In] string HelpFileName) {
			bool Result;
			Result = true;
			if (WinHelpViewer.Unit.WinHelpTester != null)
			{
				Result = WinHelpViewer.Unit.WinHelpTester.CanShowContext(ContextID, HelpFile(HelpFileName));
			}
			return Result;
		}

		public void DisplayHelpByContext([In] int ContextID, [In] string HelpFileName) {
			string HelpName;
			HelpName = HelpFile(HelpFileName);
			// Only a repeat of the same context ID while help is open is skipped; the ID is cast
			// to uint for WinHelp, so a negative ID arrives as a large unsigned value.
			if (MakeWinHelpHappy() && IsNewQuery(TWHCommandType.twhContext, "", ContextID) && Elrevia.Delphi.Units.System.WStrCmp(HelpName, "") != 0)
			{
				FLastCommandType = TWHCommandType.twhContext;
				FLastContext = ContextID;
				Windows.Unit.WinHelp((uint)HelpManager.GetHandle(), HelpName, (uint)Windows.Unit.HELP_CONTEXT, (uint)ContextID);
			}
		}

		/// <summary>
		/// Passes a raw WinHelp command through after the readiness check. Only the listed command
		/// codes go through repeat suppression, keyed on the code's decimal text, so two calls with
		/// code 258 in a row send once and Data plays no part in that comparison; any other code is
		/// always sent. Returns true only when a call was made and WinHelp returned nonzero.
		/// </summary>
		public bool CallWinHelp(int Handle, [In] string HelpFileName, ushort Command, int Data) {
			bool Result = false;
			string HelpName;
			bool NewQuery;
			if (MakeWinHelpHappy())
			{
				switch (Command)
				{
					case 258:
					case 261:
					case 513:
					case 10:
					case 8:
					case 1:
					case 257:
						NewQuery = IsNewQuery(TWHCommandType.twhCommand, Convert.ToString((int)Command), 0);
						break;
					default:
						NewQuery = true;
						break;
				} /* switch */
				if (NewQuery)
				{
					FLastCommandType = TWHCommandType.twhCommand;
					// Every sent command, filtered or not, becomes the last command, so a
					// following listed code is compared against it.
					FLastCommand = Convert.ToString((int)Command);
					HelpName = HelpFile(HelpFileName);
					Result = (int)Windows.Unit.WinHelp((uint)Handle, HelpName, (uint)Command, (uint)Data) != 0;
				}
			}
			return Result;
		}

		[Browsable(false)]
		public int ViewerID 
		{
			get { return FViewerID; }
		}

		[Browsable(false)]
		public IHelpManager HelpManager 
		{
			get { return FHelpManager; }
			set { FHelpManager = value; }
		}

		/// <summary>
		/// Disposes this instance of the class.
		/// </summary>
		public void Free() {
			TObjectHelper.Free(this);
		}

		/// <summary>
		/// Returns the type of this instance of the class.
		/// </summary>
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType() {
			return TObjectHelper.ClassType(this);
		}

		/// <summary>
		/// Returns the name of the specified class.
		/// </summary>
		[TMethod(4u)]
		public static string ClassName(WinHelpViewerInfo Self) {
			return TObjectHelper.ClassName(Self);
		}

		/// <summary>
		/// Checks whether the given class has the specified name.
		/// </summary>
		[TMethod(4u)]
		public static bool ClassNameIs(WinHelpViewerInfo Self, [In] string Name) {
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		/// <summary>
		/// Returns the parent class of the specified class.
		/// </summary>
		[TMethod(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(WinHelpViewerInfo Self) {
			return TObjectHelper.ClassParent(Self);
		}

		/// <summary>
		/// Returns Info for the specified class.
		/// </summary>
		[TMethod(4u)]
		public static Type ClassInfo(WinHelpViewerInfo Self) {
			return TObjectHelper.ClassInfo(Self);
		}

		/// <summary>
		/// Determines whether the specified class inherits from the specified
		/// class.
		/// </summary>
		[TMethod(4u)]
		public static bool InheritsFrom(WinHelpViewerInfo Self, ClassReference AClass) {
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		/// <summary>
		/// Retrieves a method called an AName from a class type.
		/// </summary>
		[TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(WinHelpViewerInfo Self, [In] string AName) {
			return TObjectHelper.MethodAddress(Self, AName);
		}

		/// <summary>
		/// Returns the name of the method that starts at the designated addres
		/// in the specified class.
		/// </summary>
		[TMethod(4u)]
		public static string MethodName(WinHelpViewerInfo Self, System.Reflection.MemberInfo ACode) {
			return TObjectHelper.MethodName(Self, ACode);
		}

		/// <summary>
		/// Translates field AName to a reference to the field.
		/// </summary>
		public object FieldAddress([In] string AName) {
			return TObjectHelper.FieldAddress(this, AName);
		}

		/// <summary>
		/// Message processing procedure
		/// </summary>
		public void Dispatch(ref object Message) {
			TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// Runs the unit's static constructor before this class is first used, so the unit's static
		/// setup has happened before viewer code reads its fields.
		/// </summary>
		static TWinHelpViewer()
		{
			RuntimeHelpers.RunClassConstructor(typeof(WinHelpViewer.Unit).TypeHandle);
		}

		/// <summary>
		/// Metaclass for TWinHelpViewer: the instance type handle points at TWinHelpViewer, a
		/// shared WinHelpViewerClass is made once in the static constructor, and CreateInstance
		/// returns a new viewer, which registers itself as HelpViewerIntf.
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		protected internal class WinHelpViewerInfo : ClassReference
		{
			public static WinHelpViewerInfo WinHelpViewerClass;

			public WinHelpViewerInfo() 
			{
				FInstanceTypeHandle = typeof(TWinHelpViewer).TypeHandle;
			}

			static WinHelpViewerInfo()
			{
				WinHelpViewerClass = new WinHelpViewerInfo();
				// Running TWinHelpViewer's class constructor here in turn runs the unit's, through
				// TWinHelpViewer's own static constructor.
				RuntimeHelpers.RunClassConstructor(typeof(TWinHelpViewer).TypeHandle);
			}

			public virtual object CreateInstance() {
				return new TWinHelpViewer();
			}
		} /* WinHelpViewerInfo */
	}
}
namespace Elrevia.Vcl
{
	/// <summary>
	/// State holder for window enumeration callbacks: WindowEnumerationTester and
	/// DialogEnumerationTester record their matches in the fields, which the viewer reads after an
	/// enumeration.
	/// </summary>
	[TUnitName("Elrevia.Vcl.WinHelpViewer")]
	internal class TWinHelpFinder
	{
		internal string HelpTitle;
		/// <summary>
		/// Handle of the window matched as MS_WINHELP; meaningful only when FoundMainWindow is
		/// true.
		/// </summary>
		internal uint HelpWnd;
		/// <summary>
		/// Handle of the dialog found in the help thread, set together with FoundDialog.
		/// </summary>
		internal uint DialogWnd;
		internal bool FoundMainWindow;
		internal bool FoundDialog;

		/// <summary>
		/// Compares the class name case-insensitively with MS_WINHELP and records a match.
		/// Returning -1 continues the enumeration and 0 stops it, so the search ends at the first
		/// help window; once FoundMainWindow is set, later calls on the same object stop at once.
		/// </summary>
		public LongBool WindowEnumerationTester([HWND] uint wnd, int Info)
		{
			LongBool Result;
			StringBuilder WindowClassName;

			WindowClassName = new StringBuilder(256);
			Windows.Unit.GetClassName(wnd, WindowClassName, WindowClassName.Capacity);

			if (SysUtils.Unit.CompareText(WindowClassName.ToString(), "MS_WINHELP") == 0)
			{
				HelpWnd = wnd;
				FoundMainWindow = true;
			}

			Result = (LongBool)(! FoundMainWindow ? -1 : 0);
			return Result;
		}

		/// <summary>
		/// A window whose class is exactly #32770, compared case-sensitively, sets FoundDialog and
		/// DialogWnd, and the 0 return then ends the enumeration.
		/// </summary>
		public LongBool DialogEnumerationTester([HWND] uint wnd, int Info)
		{
			LongBool Result;
			StringBuilder WindowClassName;

			WindowClassName = new StringBuilder(256);
			Windows.Unit.GetClassName(wnd, WindowClassName, WindowClassName.Capacity);

			if (String.Compare(WindowClassName.ToString(), "#32770", false) == 0)
			{
				FoundDialog = true;
				DialogWnd = wnd;
			}
			Result = (LongBool)(! FoundDialog ? -1 : 0);
		    return Result;
		}
		
		/// <summary>
		/// Disposes this instance of the class.
		/// </summary>
		public void Free() {
			TObjectHelper.Free(this);
		}

		/// <summary>
		/// Returns the type of this instance of the class.
		/// </summary>
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType() {
			return TObjectHelper.ClassType(this);
		}

		/// <summary>
		/// Returns the name of the specified class.
		/// </summary>
		[TMethod(4u)]
		public static string ClassName(WinHelpFinderInfo Self) {
			return TObjectHelper.ClassName(Self);
		}

		/// <summary>
		/// Checks whether the given class has the specified name.
		/// </summary>
		[TMethod(4u)]
		public static bool ClassNameIs(WinHelpFinderInfo Self, [In] string Name) {
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		/// <summary>
		/// Returns the parent class of the specified class.
		/// </summary>
		[TMethod(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(WinHelpFinderInfo Self) {
			return TObjectHelper.ClassParent(Self);
		}

		/// <summary>
		/// Returns Info for the specified class.
		/// </summary>
		[TMethod(4u)]
		public static Type ClassInfo(WinHelpFinderInfo Self) {
			return TObjectHelper.ClassInfo(Self);
		}

		/// <summary>
		/// Determines whether the specified class inherits from the specified
		/// class.
		/// </summary>
		[TMethod(4u)]
		public static bool InheritsFrom(WinHelpFinderInfo Self, ClassReference AClass) {
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		/// <summary>
		/// Retrieves a method called an AName from a class type.
		/// </summary>
		[TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(WinHelpFinderInfo Self, [In] string AName) {
			return TObjectHelper.MethodAddress(Self, AName);
		}

		/// <summary>
		/// Returns the name of the method that starts at the designated addres
		/// in the specified class.
		/// </summary>
		[TMethod(4u)]
		public static string MethodName(WinHelpFinderInfo Self, System.Reflection.MemberInfo ACode) {
			return TObjectHelper.MethodName(Self, ACode);
		}

		/// <summary>
		/// Translates field AName to a reference to the field.
		/// </summary>
		public object FieldAddress([In] string AName) {
			return TObjectHelper.FieldAddress(this, AName);
		}

		/// <summary>
		/// Message processing procedure
		/// </summary>
		public void Dispatch(ref object Message) {
			TObjectHelper.Dispatch(this, ref Message);
		}

		static TWinHelpFinder()
		{
			RuntimeHelpers.RunClassConstructor(typeof(WinHelpViewer.Unit).TypeHandle);
		}

		public TWinHelpFinder()
		{
		}

		/// <summary>
		/// Metaclass for TWinHelpFinder, built the same way as WinHelpViewerInfo; CreateInstance
		/// returns a finder with every field at its default.
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		protected internal class WinHelpFinderInfo : ClassReference
		{
			public static WinHelpFinderInfo WinHelpFinderClass;

			public WinHelpFinderInfo() {
				FInstanceTypeHandle = typeof(TWinHelpFinder).TypeHandle;
			}

			static WinHelpFinderInfo()
			{
				WinHelpFinderClass = new WinHelpFinderInfo();
				RuntimeHelpers.RunClassConstructor(typeof(TWinHelpFinder).TypeHandle);
			}

			public virtual object CreateInstance() {
				return new TWinHelpFinder();
			}
		} /* WinHelpFinderInfo */
	}
}
namespace Elrevia.Vcl
{
	/// <summary>
	/// Action holding a dropdown menu, a popup menu and a dropdown switch; each change is pushed to
	/// every linked TControlActionLink before the field is stored and Change runs.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Controls")]
	public class TCustomControlAction : TCustomAction
	{
		internal TPopupMenu FDropdownMenu;
		internal TPopupMenu FPopupMenu;
		internal bool FEnableDropdown;

		/// <summary>
		/// No-op when Value equals the current menu. Otherwise the old menu's free notification is
		/// removed, each TControlActionLink client gets the new menu, the field is updated, the new
		/// menu is asked to notify this action when freed, and Change runs. Assigning null detaches
		/// the old menu and registers nothing.
		/// </summary>
		internal void SetDropdownMenu(TPopupMenu Value)
		{
			if (!object.Equals(FDropdownMenu, Value))
			{
				if (FDropdownMenu != null)
				{
					FDropdownMenu.RemoveFreeNotification(this);
				}
				
                // FClients may hold other link kinds; the is/as pair skips them, so only control
                // action links receive the menu.
                for (int Index = 0; Index < FClients.Count; Index++)
			    {
                    if (FClients[Index] is TControlActionLink)
                    {
                        TControlActionLink Link = FClients[Index] as TControlActionLink;
                        if (Link != null)
                        {
                            Link.SetDropdownMenu(Value);
                        }
                    }
			    }
				
				this.FDropdownMenu = Value;
				if (this.FDropdownMenu != null)
				{
					this.FDropdownMenu.FreeNotification(this);
				}
				Change();
			} /* if */
		}

		/// <summary>
		/// Same pattern as SetDropdownMenu without free notifications; setting the current value
		/// does nothing and calls no Change.
		/// </summary>
		internal void SetEnableDropdown(bool Value)
		{
			if (this.FEnableDropdown != Value)
			{
				
                for (int Index = 0; Index < FClients.Count; Index++)
			    {
                    if (FClients[Index] is TControlActionLink)
                    {
                        TControlActionLink Link = FClients[Index] as TControlActionLink;
                        if (Link != null)
                        {
                            Link.SetEnableDropdown(Value);
                        }
                    }
			    }
				
				this.FEnableDropdown = Value;
				Change();
			} /* if */
		}

		/// <summary>
		/// Mirrors SetDropdownMenu for the popup menu, including the free-notification swap between
		/// old and new menu.
		/// </summary>
		internal void SetPopupMenu(TPopupMenu Value)
		{
			if (!object.Equals(FPopupMenu, Value))
			{
				if (FPopupMenu != null)
				{
					FPopupMenu.RemoveFreeNotification(this);
				}
				
                for (int Index = 0; Index < FClients.Count; Index++)
			    {
                    if (FClients[Index] is TControlActionLink)
                    {
                        TControlActionLink Link = FClients[Index] as TControlActionLink;
                        if (Link != null)
                        {
                            Link.SetPopupMenu(Value);
                        }
                    }
			    }
				
				this.FPopupMenu = Value;
				if (this.FPopupMenu != null)
				{
					this.FPopupMenu.FreeNotification(this);
				}
				Change();
			} /* if */
		}

		/// <summary>
		/// The setter goes through SetDropdownMenu, so clients and notifications stay in step;
		/// writing FDropdownMenu directly would skip both.
		/// </summary>
		[Browsable(false)]
		public TPopupMenu DropdownMenu
		{
			get { return FDropdownMenu; }
			set { SetDropdownMenu(value); }
		}

		[Browsable(false)]
		public bool EnableDropdown
		{
			get { return FEnableDropdown; }
			set { SetEnableDropdown(value); }
		}

		[Browsable(false)]
		public TPopupMenu PopupMenu
		{
			get { return FPopupMenu; }
			set { SetPopupMenu(value); }
		}

		static TCustomControlAction()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle);
		}

		public TCustomControlAction(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}

		/// <summary>
		/// Metaclass for TCustomControlAction: its parent reference is taken from
		/// TCustomAction.ku.asc, and its factory override creates a new action with the given
		/// owner.
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public class qa : TCustomAction.ku
		{
			public static qa CustomControlActionClass;

			public qa() {
				FInstanceTypeHandle = typeof(TCustomControlAction).TypeHandle;
				FClassParent = TCustomAction.ku.asc;
			}

			static qa()
			{
				CustomControlActionClass = new qa();
				RuntimeHelpers.RunClassConstructor(typeof(TCustomControlAction).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
				return new TCustomControlAction(AOwner);
			}
		}
	}
}
namespace Elrevia.Vcl
{
	/// <summary>
	/// Typed view of a mouse wheel message: Keys and WheelDelta are both carried in WParam and are
	/// read and written as signed 16-bit values through the base helpers.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Messages")]
	public class TWMMouseWheel : TWMPosition
	{
		[Browsable(false)]
		public short Keys 
		{
			get { return GetWParamLoSmall(); }
			[param: In]
			set { SetWParamLoSmall(value); }
		}

		[Browsable(false)]
		public short WheelDelta 
		{
			get { return GetWParamHiSmall(); }
			[param: In]
			set { SetWParamHiSmall(value); }
		}

		static TWMMouseWheel()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle);
		}

		public TWMMouseWheel()
		{
		}

		public TWMMouseWheel(TMessage Message) : base(Message)
		{
		}

		/// <summary>
		/// Metaclass whose two CreateInstance overloads build an empty or a message-wrapping
		/// TWMMouseWheel; the parent reference comes from TWMPosition.kp.arx.
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public class qb : TWMPosition.kp
		{
			public static qb MouseWheelClass;

			public qb() {
				FInstanceTypeHandle = typeof(TWMMouseWheel).TypeHandle;
				FClassParent = TWMPosition.kp.arx;
			}

			static qb()
			{
				MouseWheelClass = new qb();
				RuntimeHelpers.RunClassConstructor(typeof(TWMMouseWheel).TypeHandle);
			}

			public override object CreateInstance() {
				return new TWMMouseWheel();
			}

			public override object CreateInstance(TMessage Message) {
				return new TWMMouseWheel(Message);
			}
		}
	}
}
namespace Elrevia.Vcl
{
	/// <summary>
	/// Context menu message view whose hWnd property maps a window handle onto WParam; the
	/// remaining fields come from TWMPosition.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Messages")]
	public class TWMContextMenu : TWMPosition
	{
		[Browsable(false)]
		public uint hWnd 
		{
			[return: HWND]
			get { return GetWParamHWND(); }
			[param: In]
			[param: HWND]
			set { SetWParamHWND(value); }
		}

		static TWMContextMenu()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle);
		}

		public TWMContextMenu()
		{
		}

		public TWMContextMenu(TMessage Message) : base(Message)
		{
		}

		/// <summary>
		/// Metaclass whose overloads build an empty or a message-wrapping TWMContextMenu, with
		/// parent TWMPosition.kp.arx.
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public class qc : TWMPosition.kp
		{
			public static qc ContextMenuClass;

			public qc() {
				FInstanceTypeHandle = typeof(TWMContextMenu).TypeHandle;
				FClassParent = TWMPosition.kp.arx;
			}

			static qc()
			{
				ContextMenuClass = new qc();
				RuntimeHelpers.RunClassConstructor(typeof(TWMContextMenu).TypeHandle);
			}

			public override object CreateInstance() {
				return new TWMContextMenu();
			}

			public override object CreateInstance(TMessage Message) {
				return new TWMContextMenu(Message);
			}
		}
	}
}
namespace Elrevia.Vcl
{
	/// <summary>
	/// Class-reference alias: both the TAlias attribute and GetOriginalType name
	/// TControlActionLink.ControlActionLinkType.
	/// </summary>
	[TAlias(typeof(TControlActionLink.ControlActionLinkType))]
	[TClassRef(typeof(TControlActionLink))]
	public class TControlActionLinkClass : TAliasTypeBase
	{
		public TControlActionLinkClass()
		{
		}

		/// <summary>
		/// Returns the underlying CLR type.
		/// </summary>
		public Type GetOriginalType()
		{
			return typeof(TControlActionLink.ControlActionLinkType);
		}
	}
}
namespace Elrevia.Vcl
{
	/// <summary>
	/// Distinct type name for string values; GetImplType reports string as the underlying type.
	/// </summary>
	[TAlias(typeof(string))]
	public class TImeName : TUniqueTypeModifier
	{
		public static Type GetImplType()
		{
			return typeof(string);
		}

		public TImeName()
		{
		}
	}
}
namespace Elrevia.Vcl
{
	/// <summary>
	/// Notification message view: IDCtrl is WParam, and NMHdr copies a tagNMHDR in and out of the
	/// unmanaged memory that LParam points to.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Messages")]
	public class TWMNotify : TWMNoParams
	{
		/// <summary>
		/// Marshals a new copy out of the memory at LParam, so LParam must point to a valid
		/// tagNMHDR; changes to the returned value take effect only once written back through
		/// SetNMHdr.
		/// </summary>
		protected internal tagNMHDR GetNMHdr() {
			return (tagNMHDR)Marshal.PtrToStructure((IntPtr)LParam, typeof(tagNMHDR));
		}

		protected internal void SetNMHdr(tagNMHDR Value) {
			// Writes into the memory at the original message's LParam; false tells Marshal not to
			// release anything in the existing block first.
			Marshal.StructureToPtr(Value, (IntPtr)OriginalMessage.LParam, false);
		}

		[Browsable(false)]
		public int IDCtrl 
		{
			get { return GetWParam(); }
			[param: In]
			set { SetWParam(value); }
		}

		[Browsable(false)]
		public tagNMHDR NMHdr 
		{
			get { return GetNMHdr(); }
			set { SetNMHdr(value); }
		}

		static TWMNotify()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle);
		}

		public TWMNotify()
		{
		}

		public TWMNotify(TMessage Message) : base(Message)
		{
		}

		/// <summary>
		/// Metaclass for TWMNotify with parent TWMNoParams.kd.arl; its overloads create an empty or
		/// a message-wrapping TWMNotify.
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public class qd : TWMNoParams.kd
		{
			public static qd NotifyClass;

			public qd() {
				FInstanceTypeHandle = typeof(TWMNotify).TypeHandle;
				FClassParent = TWMNoParams.kd.arl;
			}

			static qd()
			{
				NotifyClass = new qd();
				RuntimeHelpers.RunClassConstructor(typeof(TWMNotify).TypeHandle);
			}

			public override object CreateInstance() {
				return new TWMNotify();
			}

			public override object CreateInstance(TMessage Message) {
				return new TWMNotify(Message);
			}
		}
	}
}
