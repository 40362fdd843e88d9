/*
 * Keeps a shared TscrDisplayDialog reference and a DialogForceValue string as static fields.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Variants;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Buttons;
using u = mUtils;
using ui = mui;

namespace mscrdisplaydialog
{
	public class Unit
	{
		public static TscrDisplayDialog scrDisplayDialog;
		/// <summary>
		/// Starts null rather than empty, so code that compares or reads it must allow for null
		/// until a value is set.
		/// </summary>
		public static string DialogForceValue;
		public static void mscrdisplaydialog()
		{
		}
	}
}
