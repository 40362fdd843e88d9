namespace Eslr8.Units
{
	using System.Runtime.CompilerServices;
	using Elrevia.Delphi;
	using Elrevia.Delphi.Units;
	/// <summary>
	/// Holds no members; its initializer does nothing.
	/// </summary>
	public class Eslr8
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
