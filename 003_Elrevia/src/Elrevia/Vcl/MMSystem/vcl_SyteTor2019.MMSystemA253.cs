using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Types;
namespace Elrevia.Vcl.MMSystem
{
	public partial class Unit
	{
		/// <summary>
		/// CharSet.Auto chooses the string form for the platform. SetLastError allows
		/// Marshal.GetLastWin32Error to be read after a false result. hmod carries a module handle
		/// as an int.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("Winmm.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, EntryPoint = "PlaySound", SetLastError = true)]
		static public extern Elrevia.Delphi.System.LongBool PlaySound(string pszSound, [param: Elrevia.Vcl.Windows.HMODULE()]
		int hmod, uint fdwSound);
		/// <summary>
		/// Initializes the base units, then runs the empty MMSystem() body.
		/// </summary>
		static Unit()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.System.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
			MMSystem();
		}
		
		public static void MMSystem()
		{
		}
	}
}
