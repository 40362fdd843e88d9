/*
 * Binds miaGetFileVersion from miainfo.dll, which reports a file's version through six ref int
 * outputs and returns nothing. Because they are ref, callers must initialize all six first.
 */
using uMIASysInfo;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Windows;

namespace uMIASysInfo
{
	public class Unit
	{
		[DllImport("miainfo.dll", EntryPoint = "miaGetFileVersion")]
		public static extern void GetFileVersion(string FileName, ref int MajorHi, ref int MajorLo, ref int MinorHi, ref int MinorLo, ref int Major, ref int Minor);
		static Unit()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.System.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
			uMIASysInfo();
		}

		public static void uMIASysInfo()
		{
		}
	}
}
