/*
 * Keeps one shared TscrDefineComponent reference and an empty initializer.
 */
using Elrevia.Delphi;

namespace mscrdefinecomponent.Units {
    public class mscrdefinecomponent {
        /// <summary>
        /// Stays null; InitScriptDefineComponent does not assign it.
        /// </summary>
        public static TscrDefineComponent scrDefineComponent;
        public static void InitScriptDefineComponent() {
        }
    }
}
