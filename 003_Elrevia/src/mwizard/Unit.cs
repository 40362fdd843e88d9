/*
 * Owns three shared string lists, built the same way as in muix. The static constructor forces the
 * class constructors of the units it uses, registers Finalization with the runtime, and calls
 * mwizard() to create the lists, which Finalization later frees. These fields are separate from
 * muix's lists of the same names; other units reach them as mwizard.Unit.slFiles and so on.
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
using mwizardedit;
using Elrevia.Vcl.ListActns;

namespace mwizard
{
	public class Unit
	{
		/// <summary>
		/// Null until mwizard() runs at the end of the static constructor. Reading any of these
		/// fields first triggers that constructor.
		/// </summary>
		public static TStringList slFiles;
		public static TStringList slShortcuts;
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
			// Forcing mwizardbrowse in turn forces muix.Unit, whose static constructor creates
			// muix's own three lists.
			RuntimeHelpers.RunClassConstructor(typeof(mwizardbrowse.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mwizardedit.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ListActns.Unit).TypeHandle);



			// The handler is only stored here and runs at finalization time. Registering it before
			// the lists are created leaves them untouched until then.
			Elrevia.Delphi.System.Unit.AddFinalization(new _FinalizeHandler(Finalization));
			mwizard();
		}

		/// <summary>
		/// Releases the lists created by mwizard(), in the same order. After it runs, the fields
		/// still refer to the freed objects.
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
		/// Gives each field a new, empty TStringList. The static constructor is its only caller
		/// here.
		/// </summary>
		public static void mwizard()
		{
			slFiles = new TStringList();
			slShortcuts = new TStringList();
			slReg = new TStringList();

		}
	}
}
