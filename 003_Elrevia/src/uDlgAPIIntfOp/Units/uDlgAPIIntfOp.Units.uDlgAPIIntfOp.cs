/*
 * Declares two ANSI entry points in miaforms.dll. Each one names the installer database file and
 * then either the table to drop or the property and value to set. InitializeDialogApi, run by the
 * static constructor, does nothing.
 */
namespace uDlgAPIIntfOp.Units
{
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using Elrevia.Delphi;
	using Elrevia.Delphi.Units;
	using Elrevia.Vcl;
	using Elrevia.Vcl.Units;
	public class uDlgAPIIntfOp
	{
		[DllImport("miaforms.dll", EntryPoint = "miaDropMSITable", CharSet = CharSet.Ansi)]
		public static extern void DropMSITable(string MSIFile, string Table);
		[DllImport("miaforms.dll", EntryPoint = "miaSetMSIProperty", CharSet = CharSet.Ansi)]
		public static extern void SetMSIProperty(string MSIFile, string SetProperty, string SetValue);
		static uDlgAPIIntfOp()
		{
			InitializeDialogApi();
		}
		public static void InitializeDialogApi()
		{
		}
	}
}
