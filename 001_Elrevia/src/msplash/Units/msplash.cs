/*
 * Holds the one shared splash form reference; it stays null until assigned.
 */
using Elrevia;
using Elrevia.Vcl;
using Elrevia.Delphi;

namespace msplash.Units
{
	public partial class msplash
	{
		public static TSplash Splash = null;
	} /* msplash */
} /* msplash.Units */
