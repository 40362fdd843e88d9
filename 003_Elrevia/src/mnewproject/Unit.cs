/*
 * Sets up the mnewproject unit the first time its Unit class is touched. The static constructor
 * forces the class constructors of the runtime and VCL units one by one. It then forces those of
 * project units such as mUtils, uMIASysInfo, mwizard, mautomate, madddialog and mui. Last, it
 * calls mnewproject(), whose body is empty. Every listed unit is ready before this one finishes
 * initializing.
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
using Elrevia.Vcl.Buttons;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.FileCtrl;
using mUtils;
using uMIASysInfo;
using Elrevia.Vcl.ShellAPI;
using mwizard;
using mautomate;
using madddialog;
using mui;

namespace mnewproject
{
	public class Unit
	{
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
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Buttons.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ComCtrls.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ImgList.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ExtCtrls.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.FileCtrl.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mUtils.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(uMIASysInfo.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ShellAPI.Unit).TypeHandle);
			// Forcing mwizard here also creates mwizard's three shared string lists, because its
			// static constructor ends by building them.
			RuntimeHelpers.RunClassConstructor(typeof(mwizard.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mautomate.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(madddialog.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mui.Unit).TypeHandle);


			// Any initialization added to mnewproject() would run here, after every unit above,
			// and at most once per application domain.
			mnewproject();
		}

		public static void mnewproject()
		{
		}
	}
}
