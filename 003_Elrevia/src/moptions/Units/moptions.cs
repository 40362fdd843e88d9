/*
 * Provides InitOptions, a static initializer with an empty body, so calling it does nothing.
 */
using Elrevia.Delphi;
using mUtils.Units;
using mcompilervariable.Units;
using ZalnoZa.Units;
using mui.Units;
using mautomate.Units;

namespace moptions.Units {
    public partial class moptions {
        public static void InitOptions() {
        }
    }
}
