/*
 * On first use, starts System, Forms, Windows, mUtils, SysUtils, Classes and uTrans in that order,
 * then calls the empty InitializeCopyMedia.
 */
using System.Runtime.CompilerServices;

namespace uCopyMedia.Units
{
    public class uCopyMedia
    {
        static uCopyMedia()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            // Forms comes before Windows here, unlike most unit lists in this program; swapping
            // these lines changes which constructor runs first.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Forms).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mUtils.Units.mUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(uTrans.Units.uTrans).TypeHandle);
            InitializeCopyMedia();
        }

        public static void InitializeCopyMedia()
        {
        }
    }
}
