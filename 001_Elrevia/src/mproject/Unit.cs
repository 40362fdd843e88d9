/*
 * Keeps one shared TProject reference in a static field that any code using this namespace reads
 * in common.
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
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Menus;
using u = mUtils;
using Elrevia.Vcl.ShellAPI;
using ui = mui;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Tabs;

namespace mproject
{
	public class Unit
	{
		/// <summary>
		/// Starts null, the C# default for static references, until an instance is assigned.
		/// </summary>
		public static TProject Project;
		public static void mproject()
		{
		}
	}
}
