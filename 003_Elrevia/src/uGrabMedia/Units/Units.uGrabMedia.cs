/*
 * On first use of uGrabMedia, starts System, Windows, Forms, mUtils, SysUtils, Classes and
 * uDlgAPIIntfOp in that order, then calls the empty InitializeGrabMedia.
 */
using System.Runtime.CompilerServices;

namespace uGrabMedia.Units
{
    public class uGrabMedia
    {
        static uGrabMedia()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Forms).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mUtils.Units.mUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            // uDlgAPIIntfOp is started last, after SysUtils and Classes, in the slot uTrans takes
            // in uCopyMedia.
            RuntimeHelpers.RunClassConstructor(typeof(uDlgAPIIntfOp.Units.uDlgAPIIntfOp).TypeHandle);
            InitializeGrabMedia();
        }

        public static void InitializeGrabMedia()
        {
        }
    }
}
