/*
 * Exposes PlaySound, which passes only the sound name and flags on to another member of this
 * partial class, so the module handle argument has no effect. The static constructor initializes
 * the System, Windows and Types units before calling the empty MMSystem hook.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Types;
namespace Elrevia.Vcl.MMSystem
{
	public partial class Unit
	{
		/// <summary>
		/// winmm's PlaySound, through its stand-in (stubs/Win32). hmod carries a module handle as an int.
		/// </summary>
		static public Elrevia.Delphi.System.LongBool PlaySound(string pszSound, [param: Elrevia.Vcl.Windows.HMODULE()]
		int hmod, uint fdwSound) => PlaySoundStandIn(pszSound, fdwSound);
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
