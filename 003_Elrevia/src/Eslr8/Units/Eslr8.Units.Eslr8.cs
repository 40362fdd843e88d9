namespace Eslr8.Units
{
	using System.Runtime.CompilerServices;
	using Elrevia.Delphi;
	using Elrevia.Delphi.Units;
	/// <summary>
	/// The unit initializer (it does nothing); the licence call is declared in the 001 piece.
	/// </summary>
	public partial class Eslr8
	{
		static Eslr8()
		{
			InitializeStartup();
		}
		public static void InitializeStartup()
		{
		}
	}
}
