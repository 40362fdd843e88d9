/*
 * Binds two miainfo.dll exports under shorter managed names and starts System and Windows before
 * the first call.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace uMIASysInfo.Units
{
    public class uMIASysInfo
    {
        /// <summary>
        /// The return type is void, so results can only come back through the six ref ints. C#
        /// requires each of them to be assigned before the call.
        /// </summary>
        [DllImport("miainfo.dll", EntryPoint = "miaGetFileVersion", CharSet = CharSet.Ansi)]
        public static extern void GetFileVersion(string FileName, ref int MajorHi, ref int MajorLo, ref int MinorHi, ref int MinorLo, ref int Major, ref int Minor);

        [DllImport("miainfo.dll", EntryPoint = "miaRemoveNullFileTableVersions", CharSet = CharSet.Ansi)]
        public static extern void RemoveNullFileTableVersions(string MSI);

        static uMIASysInfo()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
            InitializeSysInfo();
        }

        public static void InitializeSysInfo()
        {
        }
    }
}
