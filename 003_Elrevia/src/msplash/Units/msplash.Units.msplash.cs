/*
 * The static constructor calls InitializeSplashScreen, which does nothing.
 */
namespace msplash.Units
{
	using System.Runtime.CompilerServices;
	using Elrevia.Delphi;
	using Elrevia.Delphi.Units;
	using Elrevia.Vcl;
	using Elrevia.Vcl.Units;
	public partial class msplash
	{
		static msplash()
		{
			InitializeSplashScreen();
		}
		public static void InitializeSplashScreen()
		{
		}
	}
}
