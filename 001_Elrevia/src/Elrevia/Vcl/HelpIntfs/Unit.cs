/*
 * Keeps one help manager for the process and hands it out through two static entry points: one
 * registers a viewer, the other returns the help-system interface. Whichever is called first
 * creates the manager, and later calls reuse it. The static constructor first initializes the
 * listed units, then calls the empty cgf hook.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.TypInfo;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Variants;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.RTLConsts;
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.HelpIntfs
{
	public class Unit
	{
internal static THelpManager HelpManager;
		static Unit()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.System.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.SysUtils.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Contnrs.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.RTLConsts.Unit).TypeHandle);
cgf();
		}
		public static System.Int32 RegisterViewer([In] Elrevia.Vcl.HelpIntfs.ICustomHelpViewer newViewer, out Elrevia.Vcl.HelpIntfs.IHelpManager Manager)
		{
			if (HelpManager == null)
				HelpManager = new THelpManager();
			// Manager gets whatever the manager's RegisterViewer returns for this viewer, and 0 is
			// returned regardless.
			Manager = HelpManager.RegisterViewer(newViewer);
			return 0;
		}
		public static System.Int32 GetHelpSystem(out Elrevia.Vcl.HelpIntfs.IHelpSystem System)
		{
			if (HelpManager == null)
				HelpManager = new THelpManager();
			// If the manager does not implement IHelpSystem, the as-cast leaves System null, yet 0
			// is still returned.
			System = HelpManager as Elrevia.Vcl.HelpIntfs.IHelpSystem;
			return 0;
		}
		public static void cgf()
		{
		}
	}
}
