/*
 * Holds the shared Watches reference in one static field, which starts at its default value.
 */
using System.Security;
using Elrevia.Delphi;
using Elrevia.Vcl;
using mui.Units;
using mscriptexec.Units;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Elrevia.Vcl.Units;

namespace mwatches.Units
{
    public partial class mwatches
    {
        public static TWatches Watches = default;
    }
}
