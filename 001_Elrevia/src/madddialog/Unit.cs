/*
 * Keeps a single shared TAddDialog reference in a static field that any code in the program can
 * read or replace.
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
using p = mproject;

namespace madddialog
{
	public class Unit
	{
		/// <summary>
		/// Null until assigned, because C# gives static reference fields that default value.
		/// </summary>
		public static TAddDialog AddDialog;
		public static void madddialog()
		{
		}
	}
}
