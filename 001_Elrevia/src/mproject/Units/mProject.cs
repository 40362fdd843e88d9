/*
 * Holds the shared Project reference in one static field, which starts at its default value.
 */
using System.Security;
using Elrevia.Delphi;
using Elrevia.Vcl;
using mui.Units;
using mUtils.Units;
using Elrevia.Vcl.Units;
using System.ComponentModel.Design;
using System.Windows.Forms;

namespace mproject.Units
{
    public partial class mproject
    {
        public static TProject Project = default;
    }
}
