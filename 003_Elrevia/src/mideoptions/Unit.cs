/*
 * Initializes the mideoptions unit the first time its Unit class is used. The static constructor
 * runs the class constructors of the system, VCL and mui units this unit imports, then calls
 * mideoptions(), which is empty. The class has no fields and no other members.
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
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Buttons;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.ExtCtrls;
using mui;
using Elrevia.Vcl.Types;

namespace mideoptions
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
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Buttons.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ComCtrls.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ExtCtrls.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mui.Unit).TypeHandle);
			// Types is forced last, after mui. This call only guarantees that Types is ready
			// before mideoptions() runs, not that it is ready before mui.
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);


			// The order matters. Moving this call above the RunClassConstructor lines would let
			// the body run before its dependencies are initialized.
			mideoptions();
		}

		public static void mideoptions()
		{
		}
	}
}
