/*
 * Holds the shared DeleteLayout reference in one static field, which starts at its default value.
 */
using System.Security;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace mdeletelayout.Units
{
    public partial class mdeletelayout
    {
        public static TDeleteLayout DeleteLayout = default;
    }
}
