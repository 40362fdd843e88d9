/*
 * Subclasses TUniqueTypeModifier, adding nothing but an empty parameterless constructor.
 */
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	public class fp : TUniqueTypeModifier
	{
		// Constructors
		public fp()
		{
		}
	}
}
