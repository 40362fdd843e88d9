/*
 * Holds one static TscrIf instance, shared across the whole program.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace mscrif.Units
{
	public partial class mscrif
	{
		public static TscrIf scrIf;
	}
}
