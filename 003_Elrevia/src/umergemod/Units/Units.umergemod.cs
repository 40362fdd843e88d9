/*
 * Binds MergeMSMWithMSI from mmergemod.dll by its own name and starts System and Windows first.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace umergemod.Units
{
    public class umergemod
    {
        /// <summary>
        /// By default the bool return is marshalled as a 4-byte Win32 BOOL, so any nonzero native
        /// value reads as true.
        /// </summary>
        [DllImport("mmergemod.dll", CharSet = CharSet.Ansi)]
        public static extern bool MergeMSMWithMSI(string MSI, string MSM, string Log, string Path, string Feature, string Redirect);

        static umergemod()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
            InitializeMergeModule();
        }

        public static void InitializeMergeModule()
        {
        }
    }
}
