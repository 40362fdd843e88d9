/*
 * Holds one static TscrComment instance, shared across the whole program.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace mscrcomment.Units
{
	public partial class mscrcomment
	{
		public static TscrComment scrComment;
	}
}
