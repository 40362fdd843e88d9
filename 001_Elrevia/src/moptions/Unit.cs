/*
 * Keeps one shared TOptions reference in a static field, and the u, ui and myproj aliases name the
 * mUtils, mui and mautomate namespaces within this file.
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
using Elrevia.Vcl.ShellAPI;
using ZalnoZa.Codex;
using Elrevia.Vcl.FileCtrl;
using u = mUtils;
using Elrevia.Vcl.Buttons;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.ComCtrls;
using ui = mui;
using myproj = mautomate;

namespace moptions
{
	public class Unit
	{
		/// <summary>
		/// Null until some code stores an instance here.
		/// </summary>
		public static TOptions Options;
		public static void moptions()
		{
		}
	}
}
