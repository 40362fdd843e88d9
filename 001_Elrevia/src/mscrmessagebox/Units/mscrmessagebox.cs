/*
 * Holds one static TscrMessageBox instance and the shared integer IconItemIndex.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace mscrmessagebox.Units
{
	public partial class mscrmessagebox
	{
		public static TscrMessageBox scrMessageBox;
		public static int IconItemIndex;
	}
}
