/*
 * Holds the shared SaveLayout reference in one static field, which starts at its default value.
 */
using System.Security;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace msavelayout.Units
{
    public partial class msavelayout
    {
        public static TSaveLayout SaveLayout = default;
    }
}
