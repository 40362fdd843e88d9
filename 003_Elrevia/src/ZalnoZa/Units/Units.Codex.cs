/*
 * Binds three mCodexAPI.dll exports by their method names, since no EntryPoint is given, and
 * starts System and Windows first.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ZalnoZa.Units
{
    public class Codex
    {
        [DllImport("mCodexAPI.dll", CharSet = CharSet.Ansi)]
        public static extern int LoadPlugIns();

        [DllImport("mCodexAPI.dll", CharSet = CharSet.Ansi)]
        public static extern void FreePlugIns();

        /// <summary>
        /// Returns void, so no result comes back to the caller; the four strings cross as ANSI.
        /// </summary>
        [DllImport("mCodexAPI.dll", CharSet = CharSet.Ansi)]
        public static extern void CreateMergedArchive(string Archive, string recurseFiles, string normalFiles, string Profile);

        static Codex()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
            InitializePlugIns();
        }

        public static void InitializePlugIns()
        {
        }
    }
}
