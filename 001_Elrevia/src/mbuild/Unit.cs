/*
 * Holds shared build state as static fields: a console-mode flag, a TBuild reference and a
 * TBuildThread reference, typed through the mbuildthread namespace that is also aliased as block
 * here.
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
using block = mbuildthread;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.Buttons;
using Elrevia.Vcl.ExtCtrls;
using u = mUtils;
using ZalnoZa.Codex;
using Elrevia.Vcl.MMSystem;
using mauto = mautomate;

namespace mbuild
{
	public class Unit
	{
		/// <summary>
		/// Defaults to false, so readers see non-console mode unless something sets it.
		/// </summary>
		public static bool IsConsole = false;
		public static TBuild Build;
		/// <summary>
		/// Null until a thread object is assigned, and it holds one reference at a time.
		/// </summary>
		public static mbuildthread.TBuildThread BuildThread;
		public static void mbuild()
		{
		}
	}
}
