/*
 * Holds the shared CompilerVariable reference in one static field, which starts at its default
 * value.
 */
using System.Security;
using Elrevia.Delphi;
using Elrevia.Vcl;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Elrevia.Vcl.Units;

namespace mcompilervariable.Units
{
    public partial class mcompilervariable
    {
        public static TCompilerVariable CompilerVariable = default;
    }
}
