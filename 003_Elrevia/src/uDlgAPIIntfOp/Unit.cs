/*
 * Binds two miaforms.dll exports that act on an MSI file named by path: one drops a table and one
 * sets a property. Both return void, so callers get no status back.
 */
using static uDlgAPIIntfOp.Unit;
using ZalnoZa.Codex;
using MSIDBWrap;
using uMIASysInfo;
using mUtils;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Windows;

namespace uDlgAPIIntfOp
{
	public class Unit
	{
		[DllImport("miaforms.dll", EntryPoint = "miaDropMSITable")]
		public static extern void DropMSITable(string MSIFile, string Table);
		[DllImport("miaforms.dll", EntryPoint = "miaSetMSIProperty")]
		public static extern void SetMSIProperty(string MSIFile, string SetProperty, string SetValue);
		static Unit()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.System.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
			uDlgAPIIntfOp();
		}

		public static void uDlgAPIIntfOp()
		{
		}
	}
}
