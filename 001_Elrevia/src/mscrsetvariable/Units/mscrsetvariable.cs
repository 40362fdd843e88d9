using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using mui.Units;

namespace mscrsetvariable.Units
{
	public class mscrsetvariable
	{
		/// <summary>
		/// Shared set-variable step editor dialog; null until something assigns it.
		/// </summary>
		public static TscrSetVariable scrSetVariable;
	}
}
