/*
 * Holds the shared scrDisplayDialog reference in one static field, which starts at its default
 * value.
 */
using System.Security;
using Elrevia.Delphi;
using Elrevia.Vcl;
using mui.Units;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Elrevia.Vcl.Units;

namespace mscrdisplaydialog.Units
{
    public partial class mscrdisplaydialog
    {
        public static TscrDisplayDialog scrDisplayDialog = default;
    }
}
