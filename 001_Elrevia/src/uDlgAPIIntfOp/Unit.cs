/*
 * Declares P/Invoke entry points into two native libraries: miaweb.dll for preparing, running and
 * cleaning up file downloads, and miaforms.dll for loading, binding and showing dialog designs,
 * reporting progress, querying product and revision states, editing MSI tables and properties, and
 * running an MSI. It also defines a set of install-state constants. Each import uses CharSet.Ansi,
 * so string arguments are converted to the system ANSI code page. Bool parameters and results use
 * the default four-byte Windows BOOL marshalling.
 */
using System;
using System.Windows.Forms;
using Elrevia.Vcl;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Text;
using Elrevia.Vcl.Windows;
using Elrevia.Delphi.System;
using mextend;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Graphics;

namespace uDlgAPIIntfOp
{
	public class Unit
	{
		[DllImport("miaweb.dll", CharSet = CharSet.Ansi, EntryPoint = "welbevioPrepDownload")]
		public static extern void PrepDownload();

		[DllImport("miaweb.dll", CharSet = CharSet.Ansi, EntryPoint = "welbevioCleanDownload")]
		public static extern void CleanDownload();

		/// <summary>
		/// Progress is a delegate, which the marshaller turns into a native function pointer that
		/// stays valid only while the managed delegate is alive, so the caller must keep a
		/// reference to it for as long as the native side may call it.
		/// </summary>
		[DllImport("miaweb.dll", CharSet = CharSet.Ansi, EntryPoint = "welbevioDownloadFile")]
		public static extern bool DownloadFile(string URL, string Local, string Server, string Port, string User, string Pass, bool Resume, TDownloadProgress Progress);

		[DllImport("miaforms.dll", CharSet = CharSet.Ansi, EntryPoint = "welbevioDelegateBindProgress")]
		public static extern void DelegateBindProgress(string Text, int Percent, int Max, int Min);

		public const string miaforms = "miaforms.dll";

		/// <summary>
		/// Negative states are typed sbyte and non-negative ones byte; both convert implicitly to
		/// int for comparisons.
		/// </summary>
		public const sbyte INSTALLSTATE_NOTUSED = (-7);

		public const sbyte INSTALLSTATE_BADCONFIG = (-6);

		public const sbyte INSTALLSTATE_INCOMPLETE = (-5);

		public const sbyte INSTALLSTATE_SOURCEABSENT = (-4);

		public const sbyte INSTALLSTATE_MOREDATA = (-3);

		public const sbyte INSTALLSTATE_INVALIDARG = (-2);

		public const sbyte INSTALLSTATE_UNKNOWN = (-1);

		public const byte INSTALLSTATE_BROKEN = 0;

		public const byte INSTALLSTATE_ADVERTISED = 1;

		/// <summary>
		/// INSTALLSTATE_ADVERTISED and INSTALLSTATE_REMOVED share the value 1, so a result of 1
		/// matches both names and cannot tell them apart.
		/// </summary>
		public const byte INSTALLSTATE_REMOVED = 1;

		public const byte INSTALLSTATE_ABSENT = 2;

		public const byte INSTALLSTATE_LOCAL = 3;

		public const byte INSTALLSTATE_SOURCE = 4;

		public const byte INSTALLSTATE_DEFAULT = 5;

		[DllImport("miaforms.dll", CharSet = CharSet.Ansi, EntryPoint = "welbevioQueryProductState")]
		public static extern uint QueryProductState(string Product);

		[DllImport("miaforms.dll", CharSet = CharSet.Ansi, EntryPoint = "welbevioQueryRevisionState")]
		public static extern uint msinQueryRevisionState(string Product, string Revision);

		[DllImport("miaforms.dll", CharSet = CharSet.Ansi, EntryPoint = "welbevioSetInternalStructs")]
		public static extern void SetInternalStructs(string Vars, string Compts, string SelCompts, string Hints, string Sizes);

		[DllImport("miaforms.dll", CharSet = CharSet.Ansi, EntryPoint = "welbevioGetInternalStructs")]
		public static extern int GetInternalStructs(StringBuilder Data, string Kind);

		[DllImport("miaforms.dll", CharSet = CharSet.Ansi, EntryPoint = "welbevioInitializeDlgAPI")]
		public static extern void InitializeDlgAPI(string RootFolder);

		[DllImport("miaforms.dll", CharSet = CharSet.Ansi, EntryPoint = "welbevioFinalizeDlgAPI")]
		public static extern void FinalizeDlgAPI();

		[DllImport("miaforms.dll", CharSet = CharSet.Ansi, EntryPoint = "welbevioLoadDesign")]
		public static extern int LoadDesign(string Name, string FileName);

		[DllImport("miaforms.dll", CharSet = CharSet.Ansi, EntryPoint = "welbevioBindControls")]
		public static extern void BindControls(string Name);

		[DllImport("miaforms.dll", CharSet = CharSet.Ansi, EntryPoint = "welbevioBindProgress")]
		public static extern bool BindProgress(string Text, int Percent, int Max, int Min);

		[DllImport("miaforms.dll", CharSet = CharSet.Ansi, EntryPoint = "welbevioShowDesign")]
		public static extern int ShowDesign(string Name, bool Modal);

		[DllImport("miaforms.dll", CharSet = CharSet.Ansi, EntryPoint = "welbevioHideDesign")]
		public static extern void HideDesign(string Name);

		[DllImport("miaforms.dll", CharSet = CharSet.Ansi, EntryPoint = "welbevioDropMSITable")]
		public static extern void DropMSITable(string MSIFile, string Table);

		[DllImport("miaforms.dll", CharSet = CharSet.Ansi, EntryPoint = "welbevioSetMSIProperty")]
		public static extern void SetMSIProperty(string MSIFile, string SetProperty, string SetValue);

		[DllImport("miaforms.dll", CharSet = CharSet.Ansi, EntryPoint = "welbevioCacheSetMSIProperty")]
		public static extern void CacheSetMSIProperty(string SetProperty, string SetValue);

		[DllImport("miaforms.dll", CharSet = CharSet.Ansi, EntryPoint = "welbevioFlushMSICache")]
		public static extern void FlushMSICache(string MSIFile);

		[DllImport("miaforms.dll", CharSet = CharSet.Ansi, EntryPoint = "welbevioExecuteMSI")]
		public static extern int ExecuteMSI(int MSIHandle, string Dialog, string Variables, string Lines, string ProductGUID);

		[DllImport("miaforms.dll", CharSet = CharSet.Ansi, EntryPoint = "welbevioIsCancelled")]
		public static extern int IsCancelled();

		public static void uDlgAPIIntfOp()
		{
		}

		static Unit()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.System.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
			// Dependency units are initialized first, before the empty unit hook runs.
			uDlgAPIIntfOp();
		}
	}
}
