/*
 * Declares two ANSI entry points in mext.dll, called directly through P/Invoke. Fetch is passed by
 * reference, so the native code can set it. InitializeExtensions, run by the static constructor,
 * does nothing.
 */
namespace mextend.Units
{
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using Elrevia.Delphi;
	using Elrevia.Delphi.Units;
	using Elrevia.Vcl;
	using Elrevia.Vcl.Units;
	public class mextend
	{
		[DllImport("mext.dll", EntryPoint = "ext_Plug_AboutPlug", CharSet = CharSet.Ansi)]
		public static extern void Plug_AboutPlug(string DLL, int Window);
		[DllImport("mext.dll", EntryPoint = "ext_Plug_CompileTime", CharSet = CharSet.Ansi)]
		public static extern int Plug_CompileTime(string DLL, int MSIHandle, string State, string BuildPath, bool Build, ref bool Fetch);
		static mextend()
		{
			InitializeExtensions();
		}
		public static void InitializeExtensions()
		{
		}
	}
}
