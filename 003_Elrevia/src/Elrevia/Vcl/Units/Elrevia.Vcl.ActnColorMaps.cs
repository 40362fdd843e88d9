/*
 * Runs the static constructors of the listed units in order, then its own initialization step, so
 * those units' state is set up before this class is used. RunClassConstructor does nothing for a
 * type whose constructor has already run.
 */
using Elrevia.Delphi;
namespace Elrevia.Vcl.Units
{
	public class ActnColorMaps
	{
		static ActnColorMaps()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ActnMan).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GraphUtil).TypeHandle);
			ActnColorMaps.InitializeColorMaps();
		}
		public static void InitializeColorMaps()
		{
		}
	}
}
