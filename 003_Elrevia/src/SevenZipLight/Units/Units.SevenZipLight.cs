/*
 * On first use, forces the System and Windows static constructors in that order, then calls the
 * empty InitializeSevenZip.
 */
using System.Runtime.CompilerServices;

namespace SevenZipLight.Units
{
    public class SevenZipLight
    {
        static SevenZipLight()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
            InitializeSevenZip();
        }

        public static void InitializeSevenZip()
        {
        }
    }
}
