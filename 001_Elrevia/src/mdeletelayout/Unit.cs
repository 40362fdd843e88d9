/*
 * Keeps one shared TDeleteLayout reference in a static field that any code using this namespace
 * can reach.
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

namespace mdeletelayout
{
	public class Unit
	{
		/// <summary>
		/// Starts null and stays null until an instance is stored here.
		/// </summary>
		public static TDeleteLayout DeleteLayout;
		public static void mdeletelayout()
		{
		}
	}
}
