/*
 * Holds three process-wide string lists and manages their lifetime. The static constructor forces
 * the class constructors of the units this one uses, registers Finalization with the runtime, and
 * then calls muix(), which creates the lists. Finalization later frees them. The order is
 * dependencies first, then registration, then creation.
 */
using System.Drawing;

using System.Runtime.CompilerServices;	// for RunClassConstructor()
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Variants;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.Buttons;
using mUtils;
using Elrevia.Vcl.CheckLst;
using Elrevia.Vcl.ShellAPI;
using Elrevia.Vcl.FileCtrl;
using mwizardbrowse;
using mbuild;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.ToolWin;
using Elrevia.Vcl.ExtDlgs;
using mautomate;
using mscriptexec;
using mwizardedit;
using maboutexp;
using mplugins;
using Elrevia.Vcl.ListActns;

namespace muix
{
	public class Unit
	{
		/// <summary>
		/// This list is shared by every unit that reads muix.Unit.slFiles. It stays null until
		/// muix() runs.
		/// </summary>
		public static TStringList slFiles;
		/// <summary>
		/// Created and freed together with slFiles.
		/// </summary>
		public static TStringList slShortcuts;
		/// <summary>
		/// Has the same lifetime as the other two lists. It is separate from the like-named lists
		/// in mwizard.
		/// </summary>
		public static TStringList slReg;

		static Unit()
		{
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
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ImgList.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ComCtrls.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ExtCtrls.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Buttons.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mUtils.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.CheckLst.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ShellAPI.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.FileCtrl.Unit).TypeHandle);
			// mwizardbrowse's own static constructor forces muix.Unit again. If this constructor
			// is already running on the current thread, the runtime returns from that inner call
			// at once. So while mwizardbrowse initializes, the lists here are not yet created.
			RuntimeHelpers.RunClassConstructor(typeof(mwizardbrowse.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mbuild.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Menus.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ToolWin.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ExtDlgs.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mautomate.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mscriptexec.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mwizardedit.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(maboutexp.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mplugins.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ListActns.Unit).TypeHandle);



			// The handler is registered before the lists exist. Finalization only dereferences
			// them later, when the runtime runs its finalization handlers.
			Elrevia.Delphi.System.Unit.AddFinalization(new _FinalizeHandler(Finalization));
			// Creates the lists last, after every dependency is initialized.
			muix();
		}

		/// <summary>
		/// Frees the three lists in creation order. It assumes muix() has already assigned them.
		/// </summary>
		public static void Finalization()
		{
			 try {
				slFiles.Free();
				slShortcuts.Free();
				slReg.Free();
			} finally {}

		}

		/// <summary>
		/// Allocates a new, empty TStringList for each of the three fields. The static constructor
		/// is its only caller here.
		/// </summary>
		public static void muix()
		{
			slFiles = new TStringList();
			slShortcuts = new TStringList();
			slReg = new TStringList();

		}
	}
}
