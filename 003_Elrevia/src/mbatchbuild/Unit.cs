/*
 * Brings up the mbatchbuild unit. The static constructor forces the class constructors of the
 * runtime, VCL and project units it uses, in a fixed order, and then calls the unit's own
 * initialization method, which holds no code. Nothing else is declared, so the only effect of
 * touching this class is that chain of initializations.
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
using Elrevia.Vcl.ExtCtrls;
using mui;
using mautomate;
using mbuild;
using mbuildthread;
using mscriptexec;

namespace mbatchbuild
{
	public class Unit
	{
		static Unit()
		{
			// RunClassConstructor runs a type's static constructor at most once. If it already
			// ran, the call returns at once, so listing a unit here that another unit also forces
			// costs nothing.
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
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ExtCtrls.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mui.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mautomate.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mbuild.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mbuildthread.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mscriptexec.Unit).TypeHandle);


			// This runs only after every dependency above is initialized, so any setup added to
			// mbatchbuild() can rely on those units.
			mbatchbuild();
		}

		public static void mbatchbuild()
		{
		}
	}
}
