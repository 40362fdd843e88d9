/*
 * Declares two native entry points in mext.dll, marshaling their strings as ANSI. Its static
 * constructor readies the System and Windows units before running the empty mextend hook.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.SysUtils;
namespace mextend
{
	public class Unit
	{
		[System.Runtime.InteropServices.DllImport("mext.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "ext_Plug_AboutPlug")]
		static public extern void Plug_AboutPlug(string DLL, int Window);
		/// <summary>
		/// Fetch is passed by reference, so a value the native side writes into it is visible to
		/// the caller after the call returns.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("mext.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "ext_Plug_CompileTime")]
		static public extern int Plug_CompileTime(string DLL, int MSIHandle, string State, string BuildPath, bool Build, ref bool Fetch);
		static Unit()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.System.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
			mextend();
		}
		
		public static void mextend()
		{
		}
	}
}
