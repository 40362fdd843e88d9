/*
 * Provides InitApplication, a static method whose empty body changes no state when called.
 */
using Elrevia.Delphi;
using mUtils.Units;
using SevenZipLight.Units;
using uTrans.Units;
using mscriptexec.Units;

namespace uExtractMedia.Units {
    public class uExtractMedia {
        public static void InitApplication() {
        }
    }
}
