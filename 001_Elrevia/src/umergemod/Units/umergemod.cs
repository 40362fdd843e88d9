/*
 * Binds two entry points of mmergemod.dll: MergeMSMWithMSI, which takes six strings and returns a
 * Boolean, and MySetErrorMode, which takes no arguments and returns nothing.
 */
using System;


using Elrevia.Vcl;




using Elrevia.Delphi;

using Elrevia.Vcl.Forms;

using Elrevia.Vcl.Menus;

using System.Runtime.InteropServices;

namespace umergemod.Units{
	public class umergemod{
public const string 
 mergemod = "mmergemod.dll";

 		/// <summary>
 		/// Each string carries an explicit LPStr, so all six are passed as null-terminated ANSI
 		/// strings.
 		/// </summary>
 		[DllImport("mmergemod.dll", EntryPoint = "MergeMSMWithMSI")]
        public static extern System.Boolean MergeMSMWithMSI([MarshalAs(UnmanagedType.LPStr)] String MSI, [MarshalAs(UnmanagedType.LPStr)] String MSM, [MarshalAs(UnmanagedType.LPStr)] String Log, [MarshalAs(UnmanagedType.LPStr)] String Path, [MarshalAs(UnmanagedType.LPStr)] String Feature, [MarshalAs(UnmanagedType.LPStr)] String Redirect);
 		[DllImport("mmergemod.dll", EntryPoint = "MySetErrorMode")]
        public static extern void MySetErrorMode();
public static void dbr(){}

static umergemod(){dbr();}}

}
