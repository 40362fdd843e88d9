/*
 * Holds the shared AddWatch reference in one static field, which starts at its default value.
 */
using System.Security;
using Elrevia.Delphi;
using Elrevia.Vcl;
using mui.Units;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Elrevia.Vcl.Units;

namespace maddwatch.Units
{
    public partial class maddwatch
    {
        public static TAddWatch AddWatch = default;
    }
}
