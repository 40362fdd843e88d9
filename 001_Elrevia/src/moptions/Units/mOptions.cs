/*
 * Holds the shared Options reference in one static field, which starts at its default value, for
 * code elsewhere to read and set.
 */
using System.Security;
using Elrevia.Delphi;
using Elrevia.Vcl;
using mui.Units;
using mautomate.Units;
using mcompilervariable.Units;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Elrevia.Vcl.Units;

namespace moptions.Units
{
    public partial class moptions
    {
        public static TOptions Options = default;
    }
}
