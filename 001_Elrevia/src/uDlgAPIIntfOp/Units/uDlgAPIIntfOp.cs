/*
 * Exposes native installer services to managed code as thin static wrappers: downloads go through
 * miaweb.dll and everything else through miaforms.dll. Each public method forwards its arguments
 * unchanged to one private extern and returns the native result untouched, with no checking or
 * translation on the managed side. Every string crosses as an ANSI char pointer (null becomes a
 * null pointer), and every bool as a four-byte Win32 BOOL under default marshalling. The
 * INSTALLSTATE constants are plain values for callers to compare against; nothing here maps
 * results onto them.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using Elrevia;
using Elrevia.Vcl;
using Elrevia.Delphi;

namespace uDlgAPIIntfOp.Units
{
	public class uDlgAPIIntfOp
	{
		/// <summary>
		/// The DllImport attributes spell their library names as literals, so changing this
		/// constant alone redirects no call.
		/// </summary>
		public const string miaforms = "miaforms.dll";
		/// <summary>
		/// Negative states are sbyte and the rest byte; comparing either with a uint result widens
		/// both sides to long, so a returned 0xFFFFFFFF does not equal INSTALLSTATE_UNKNOWN unless
		/// the result is first cast to int.
		/// </summary>
		public const sbyte INSTALLSTATE_NOTUSED = -7; // component disabled
		public const sbyte INSTALLSTATE_BADCONFIG = -6; // configuration data corrupt
		public const sbyte INSTALLSTATE_INCOMPLETE = -5; // installation suspended or in progress
		public const sbyte INSTALLSTATE_SOURCEABSENT = -4; // run from source, source is unavailable
		public const sbyte INSTALLSTATE_MOREDATA = -3; // return buffer overflow
		public const sbyte INSTALLSTATE_INVALIDARG = -2; // invalid function argument
		public const sbyte INSTALLSTATE_UNKNOWN = -1; // unrecognized product or feature
		public const byte INSTALLSTATE_BROKEN = 0; // general failure
		/// <summary>
		/// INSTALLSTATE_ADVERTISED and INSTALLSTATE_REMOVED are both 1, so one switch cannot carry
		/// case labels for both.
		/// </summary>
		public const byte INSTALLSTATE_ADVERTISED = 1; // advertised feature
		public const byte INSTALLSTATE_REMOVED = 1; // component being removed
		public const byte INSTALLSTATE_ABSENT = 2; // uninstalled (or action state absent but clients remain)
		public const byte INSTALLSTATE_LOCAL = 3; // installed on local drive
		public const byte INSTALLSTATE_SOURCE = 4; // run from source, CD or net
		public const byte INSTALLSTATE_DEFAULT = 5; // use default, local or source

		/// <summary>
		/// The DLL is loaded on the first call into it rather than at startup, so a missing
		/// miaweb.dll surfaces as DllNotFoundException at that call.
		/// </summary>
		[DllImport("miaweb.dll", EntryPoint = "miaPrepDownload", CharSet = CharSet.Ansi)]
		private static extern void miaPrepDownload();

		/// <summary>
		/// No result comes back, so the managed side cannot tell whether the native step succeeded.
		/// </summary>
		public static void PrepDownload()
		{
			miaPrepDownload();
		} /* PrepDownload */

		[DllImport("miaweb.dll", EntryPoint = "miaCleanDownload", CharSet = CharSet.Ansi)]
		private static extern void miaCleanDownload();

		public static void CleanDownload()
		{
			miaCleanDownload();
		} /* CleanDownload */

		/// <summary>
		/// Progress is marshalled as a native function pointer that stays valid only while the
		/// delegate is reachable; keep a reference to it for as long as the native side may still
		/// call it.
		/// </summary>
		[DllImport("miaweb.dll", EntryPoint = "miaDownloadFile", CharSet = CharSet.Ansi)]
		private static extern bool miaDownloadFile([MarshalAs(UnmanagedType.LPStr)] string URL, [MarshalAs(UnmanagedType.LPStr)] string Local, [MarshalAs(UnmanagedType.LPStr)] string Server, [MarshalAs(UnmanagedType.LPStr)] string Port, [MarshalAs(UnmanagedType.LPStr)] string User, [MarshalAs(UnmanagedType.LPStr)] string Pass, bool Resume, TDownloadProgress Progress);

		/// <summary>
		/// Any non-zero native BOOL becomes true; Resume crosses as a four-byte BOOL.
		/// </summary>
		public static bool DownloadFile(string URL, string Local, string Server, string Port, string User, string Pass, bool Resume, TDownloadProgress Progress)
		{
			return miaDownloadFile(URL, Local, Server, Port, User, Pass, Resume, Progress);
		} /* DownloadFile */

		[DllImport("miaforms.dll", EntryPoint = "miaDelegateBindProgress", CharSet = CharSet.Ansi)]
		private static extern void miaDelegateBindProgress([MarshalAs(UnmanagedType.LPStr)] string Text, int Percent, int Max, int Min);

		public static void DelegateBindProgress(string Text, int Percent, int Max, int Min)
		{
			miaDelegateBindProgress(Text, Percent, Max, Min);
		} /* DelegateBindProgress */

		/// <summary>
		/// The uint result is passed through raw, so the widening rule on the negative INSTALLSTATE
		/// constants applies to it.
		/// </summary>
		[DllImport("miaforms.dll", EntryPoint = "miaQueryProductState", CharSet = CharSet.Ansi)]
		private static extern uint miaQueryProductState([MarshalAs(UnmanagedType.LPStr)] string Product);

		public static uint QueryProductState(string Product)
		{
			return miaQueryProductState(Product);
		} /* QueryProductState */

		[DllImport("miaforms.dll", EntryPoint = "miaQueryRevisionState", CharSet = CharSet.Ansi)]
		private static extern uint miaQueryRevisionState([MarshalAs(UnmanagedType.LPStr)] string Product, [MarshalAs(UnmanagedType.LPStr)] string Revision);

		/// <summary>
		/// Forwards to miaQueryRevisionState despite its different public name; its uint result is
		/// raw like QueryProductState's.
		/// </summary>
		public static uint msinQueryRevisionState(string Product, string Revision)
		{
			return miaQueryRevisionState(Product, Revision);
		} /* msinQueryRevisionState */

		/// <summary>
		/// All five arguments are single ANSI strings; the managed side does not look inside them,
		/// so any layout within them is up to the native side.
		/// </summary>
		[DllImport("miaforms.dll", EntryPoint = "miaSetInternalStructs", CharSet = CharSet.Ansi)]
		private static extern void miaSetInternalStructs([MarshalAs(UnmanagedType.LPStr)] string Vars, [MarshalAs(UnmanagedType.LPStr)] string Compts, [MarshalAs(UnmanagedType.LPStr)] string SelCompts, [MarshalAs(UnmanagedType.LPStr)] string Hints, [MarshalAs(UnmanagedType.LPStr)] string Sizes);

		public static void SetInternalStructs(string Vars, string Compts, string SelCompts, string Hints, string Sizes)
		{
			miaSetInternalStructs(Vars, Compts, SelCompts, Hints, Sizes);
		} /* SetInternalStructs */

		/// <summary>
		/// A StringBuilder is passed as a writable ANSI buffer sized by its Capacity and copied
		/// back after the call; the native side gets no length argument, so give it enough capacity
		/// beforehand.
		/// </summary>
		[DllImport("miaforms.dll", EntryPoint = "miaGetInternalStructs", CharSet = CharSet.Ansi)]
		private static extern int miaGetInternalStructs(StringBuilder Data, [MarshalAs(UnmanagedType.LPStr)] string Kind);

		public static int GetInternalStructs(StringBuilder Data, string Kind)
		{
			return miaGetInternalStructs(Data, Kind);
		} /* GetInternalStructs */

		/// <summary>
		/// Like every string here, the path is converted to the system ANSI code page, so
		/// characters that page lacks do not reach the DLL intact.
		/// </summary>
		[DllImport("miaforms.dll", EntryPoint = "miaInitializeDlgAPI", CharSet = CharSet.Ansi)]
		private static extern void miaInitializeDlgAPI([MarshalAs(UnmanagedType.LPStr)] string RootFolder);

		public static void InitializeDlgAPI(string RootFolder)
		{
			miaInitializeDlgAPI(RootFolder);
		} /* InitializeDlgAPI */

		[DllImport("miaforms.dll", EntryPoint = "miaFinalizeDlgAPI", CharSet = CharSet.Ansi)]
		private static extern void miaFinalizeDlgAPI();

		public static void FinalizeDlgAPI()
		{
			miaFinalizeDlgAPI();
		} /* FinalizeDlgAPI */

		/// <summary>
		/// BindControls, ShowDesign and HideDesign also take a Name string; matching them to a
		/// loaded design is left entirely to the native side.
		/// </summary>
		[DllImport("miaforms.dll", EntryPoint = "miaLoadDesign", CharSet = CharSet.Ansi)]
		private static extern int miaLoadDesign([MarshalAs(UnmanagedType.LPStr)] string Name, [MarshalAs(UnmanagedType.LPStr)] string FileName);

		public static int LoadDesign(string Name, string FileName)
		{
			return miaLoadDesign(Name, FileName);
		} /* LoadDesign */

		[DllImport("miaforms.dll", EntryPoint = "miaBindControls", CharSet = CharSet.Ansi)]
		private static extern void miaBindControls([MarshalAs(UnmanagedType.LPStr)] string Name);

		public static void BindControls(string Name)
		{
			miaBindControls(Name);
		} /* BindControls */

		/// <summary>
		/// Unlike DelegateBindProgress, this returns the native BOOL, with non-zero read as true.
		/// </summary>
		[DllImport("miaforms.dll", EntryPoint = "miaBindProgress", CharSet = CharSet.Ansi)]
		private static extern bool miaBindProgress([MarshalAs(UnmanagedType.LPStr)] string Text, int Percent, int Max, int Min);

		public static bool BindProgress(string Text, int Percent, int Max, int Min)
		{
			return miaBindProgress(Text, Percent, Max, Min);
		} /* BindProgress */

		[DllImport("miaforms.dll", EntryPoint = "miaShowDesign", CharSet = CharSet.Ansi)]
		private static extern int miaShowDesign([MarshalAs(UnmanagedType.LPStr)] string Name, bool Modal);

		public static int ShowDesign(string Name, bool Modal)
		{
			return miaShowDesign(Name, Modal);
		} /* ShowDesign */

		[DllImport("miaforms.dll", EntryPoint = "miaHideDesign", CharSet = CharSet.Ansi)]
		private static extern void miaHideDesign([MarshalAs(UnmanagedType.LPStr)] string Name);

		public static void HideDesign(string Name)
		{
			miaHideDesign(Name);
		} /* HideDesign */

		/// <summary>
		/// No result comes back, so a failed drop is not visible here.
		/// </summary>
		[DllImport("miaforms.dll", EntryPoint = "miaDropMSITable", CharSet = CharSet.Ansi)]
		private static extern void miaDropMSITable([MarshalAs(UnmanagedType.LPStr)] string MSIFile, [MarshalAs(UnmanagedType.LPStr)] string Table);

		public static void DropMSITable(string MSIFile, string Table)
		{
			miaDropMSITable(MSIFile, Table);
		} /* DropMSITable */

		/// <summary>
		/// Writes a property against a named file, whereas CacheSetMSIProperty takes no file and
		/// FlushMSICache takes only a file; nothing on the managed side ties those two together.
		/// </summary>
		[DllImport("miaforms.dll", EntryPoint = "miaSetMSIProperty", CharSet = CharSet.Ansi)]
		private static extern void miaSetMSIProperty([MarshalAs(UnmanagedType.LPStr)] string MSIFile, [MarshalAs(UnmanagedType.LPStr)] string SetProperty, [MarshalAs(UnmanagedType.LPStr)] string SetValue);

		public static void SetMSIProperty(string MSIFile, string SetProperty, string SetValue)
		{
			miaSetMSIProperty(MSIFile, SetProperty, SetValue);
		} /* SetMSIProperty */

		[DllImport("miaforms.dll", EntryPoint = "miaCacheSetMSIProperty", CharSet = CharSet.Ansi)]
		private static extern void miaCacheSetMSIProperty([MarshalAs(UnmanagedType.LPStr)] string SetProperty, [MarshalAs(UnmanagedType.LPStr)] string SetValue);

		public static void CacheSetMSIProperty(string SetProperty, string SetValue)
		{
			miaCacheSetMSIProperty(SetProperty, SetValue);
		} /* CacheSetMSIProperty */

		[DllImport("miaforms.dll", EntryPoint = "miaFlushMSICache", CharSet = CharSet.Ansi)]
		private static extern void miaFlushMSICache([MarshalAs(UnmanagedType.LPStr)] string MSIFile);

		public static void FlushMSICache(string MSIFile)
		{
			miaFlushMSICache(MSIFile);
		} /* FlushMSICache */

		/// <summary>
		/// MSIHandle crosses as a 32-bit int, and the int result is returned unchanged.
		/// </summary>
		[DllImport("miaforms.dll", EntryPoint = "miaExecuteMSI", CharSet = CharSet.Ansi)]
		private static extern int miaExecuteMSI(int MSIHandle, [MarshalAs(UnmanagedType.LPStr)] string Dialog, [MarshalAs(UnmanagedType.LPStr)] string Variables, [MarshalAs(UnmanagedType.LPStr)] string Lines, [MarshalAs(UnmanagedType.LPStr)] string ProductGUID);

		public static int ExecuteMSI(int MSIHandle, string Dialog, string Variables, string Lines, string ProductGUID)
		{
			return miaExecuteMSI(MSIHandle, Dialog, Variables, Lines, ProductGUID);
		} /* ExecuteMSI */

		/// <summary>
		/// The native int is returned as is rather than turned into a bool, so callers test it
		/// themselves.
		/// </summary>
		[DllImport("miaforms.dll", EntryPoint = "miaIsCancelled", CharSet = CharSet.Ansi)]
		private static extern int miaIsCancelled();

		public static int IsCancelled()
		{
			return miaIsCancelled();
		} /* IsCancelled */
	} /* uDlgAPIIntfOp */
} /* uDlgAPIIntfOp.Units */
