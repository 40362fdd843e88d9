/*
 * Shares one static Tabout instance plus the Sequence and Sound values.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;	

namespace maboutent.Units
{
	public partial class maboutent
	{
		public static Tabout about;
		public static int Sequence;
		public static string Sound;
	}
}
