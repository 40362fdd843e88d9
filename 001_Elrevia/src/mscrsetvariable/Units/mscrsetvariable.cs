/*
 * Holds one static TscrSetVariable instance, shared across the whole program.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace mscrsetvariable.Units
{
	public partial class mscrsetvariable
	{
		public static TscrSetVariable scrSetVariable;
	}
}
