/*
 * Holds the shared AddDialog reference in one static field, which starts at its default value.
 */
using System.Security;
using Elrevia.Delphi;
using Elrevia.Vcl;
using mui.Units;
using mproject.Units;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Elrevia.Vcl.Units;

namespace madddialog.Units
{
    public partial class madddialog
    {
        public static TAddDialog AddDialog = default;
    }
}
