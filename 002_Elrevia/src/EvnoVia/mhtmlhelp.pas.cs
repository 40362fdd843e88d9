/*
 * Sets up HTML Help for the application as soon as the Unit class is first used. The static
 * constructor queues Finalization and then calls EvnoVia, which builds the shared viewer,
 * registers it with the help system, makes it the help selector and installs a WinHelp tester. The
 * FHtmlHelpFunction overloads are thin pass-throughs to HtmlHelp, and Minovio_GetModuleName
 * returns the file path of the current module.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.HelpIntfs;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.WinHelpViewer;
using Elrevia.Vcl.WinUtils;
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace EvnoVia {
	//
	// EvnoVia DLL Wrapper Unit - Wrapper to HHCTRL.OCX
	//

	/// <Delphi unit="Unit" />
	public class Unit {
		//Variables/Functions
		public static TEvnoViaViewer MinovioHelpViewer;

		/// <summary>
		/// Passes every argument unchanged to HtmlHelp and returns its result; this overload
		/// carries dwData as a pointer.
		/// </summary>
		[return: Elrevia.Vcl.Windows.HWND]
		public static uint FHtmlHelpFunction([Elrevia.Vcl.Windows.HWND] uint hwndCaller, string pszFile, uint uCommand, IntPtr dwData) { return Elrevia.Vcl.HtmlHelp.Unit.HtmlHelp(hwndCaller, pszFile, uCommand, dwData); }


		/// <summary>
		/// Same pass-through, for commands whose dwData is a plain number.
		/// </summary>
		[return: Elrevia.Vcl.Windows.HWND]
		public static uint FHtmlHelpFunction([Elrevia.Vcl.Windows.HWND] uint hwndCaller, string pszFile, uint uCommand, uint dwData) { return Elrevia.Vcl.HtmlHelp.Unit.HtmlHelp(hwndCaller, pszFile, uCommand, dwData); }



		//--> Internal Calls

		internal static string Minovio_GetModuleName() {
			StringBuilder lpszModuleName = new StringBuilder(260);

			// The buffer holds 260 characters, so a longer module path is cut to that length.
			Elrevia.Vcl.Windows.Unit.GetModuleFileName(Elrevia.Vcl.WinUtils.Unit.HInstance(), lpszModuleName, 260);
			string Minovio_GetModuleName = lpszModuleName.ToString();

			TObjectHelper.Free(lpszModuleName);
			return Minovio_GetModuleName;
		}

		//--> Main Components

		public static void Finalization() {
			try {
				if (MinovioHelpViewer != null) MinovioHelpViewer.InternalShutdown();
			} finally { }
		}

		public static void EvnoVia() {
			MinovioHelpViewer = new TEvnoViaViewer();
			// The viewer must exist before this call, because registration writes the help manager
			// into its FHelpManager field.
			Elrevia.Vcl.HelpIntfs.Unit.RegisterViewer(MinovioHelpViewer, out MinovioHelpViewer.FHelpManager);

			// Assign HTML Help selector
			Elrevia.Vcl.Forms.Unit.Application.HelpSystem.AssignHelpSelector(MinovioHelpViewer);

			// Set WinHelp handling - like MS
			Elrevia.Vcl.WinHelpViewer.Unit.WinHelpTester = new TMinovioWinHelpTester();
		}

		static Unit() {
			// Finalization is queued before the viewer is built, and its null check covers the
			// case where EvnoVia did not finish.
			Elrevia.Delphi.System.Unit.AddFinalization(new _FinalizeHandler(Finalization));
			EvnoVia();
		}
	}
}
