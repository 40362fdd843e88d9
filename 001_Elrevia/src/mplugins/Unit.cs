/*
 * Holds a shared TPlugIns reference and three TStringList fields, PlugDLL, PlugScript and
 * PlugExec, as static state that every user of this namespace reads and writes in common.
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
using ext = mextend;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Buttons;
using Elrevia.Vcl.Registry;
using exec = mscriptexec;

namespace mplugins
{
	public class Unit
	{
		public static TPlugIns PlugIns;
		/// <summary>
		/// All three lists start null, so each one must be given a list before it is read or
		/// filled.
		/// </summary>
		public static TStringList PlugDLL;
		public static TStringList PlugScript;
		public static TStringList PlugExec;
		public static void mplugins()
		{
		}
	}
}
