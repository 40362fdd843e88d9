/*
 * Keeps one shared TWatches reference in a static field, and aliases such as mth, addw and exec
 * map short names to the mbuildthread, maddwatch and mscriptexec namespaces.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Variants;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Classes;
using mtypes = mwatchtypes;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.ExtCtrls;
using mth = mbuildthread;
using addw = maddwatch;
using psh = mpushmtp;
using exec = mscriptexec;

namespace mwatches
{
	public class Unit
	{
		/// <summary>
		/// Null until some code assigns an instance, so readers must not use it before that.
		/// </summary>
		public static TWatches Watches;
		public static void mwatches()
		{
		}
	}
}
