/*
 * Runs the unit's start-up in one static constructor, which the runtime calls once, before the
 * class is first used. It first forces the class constructors of every unit it depends on, so
 * their static state is ready. Next it registers its Finalization handler, and only then creates
 * PlugAct and calls dcc.
 */
using System.Runtime.CompilerServices;

namespace mscriptexec.Units
{
    public partial class mscriptexec
    {
        /// <summary>
        /// The unit's initialization, which the 001 pieces lack (001 Unit.cs has it for the X.Unit
        /// copy): the units it uses first, then its lists (dcc, and PlugAct, which the main window
        /// and alrelor fill with the plug-in actions), with Finalization registered to free them.
        /// </summary>
        static mscriptexec()
        {
            // Each call runs that unit's class constructor now, in the order listed, if it has not
            // run yet. Later calls for units already started return without running their
            // constructors again.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mUtils.Units.mUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mextend.Units.mextend).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mscriptexecthread.Units.mscriptexecthread).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Forms).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(uTrans.Units.uTrans).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(uDlgAPIIntfOp.Units.uDlgAPIIntfOp).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mui.Units.mui).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(MSIDBWrap.Units.MSIDBWrap).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(uExtractMedia.Units.uExtractMedia).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(uRetryExtract.Units.uRetryExtract).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(uGrabMedia.Units.uGrabMedia).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(uCopyMedia.Units.uCopyMedia).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(uMIASysInfo.Units.uMIASysInfo).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(uRetryDownload.Units.uRetryDownload).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(uRunApp.Units.uRunApp).TypeHandle);
            // Registered before the lists below are created, so Finalization is on the list of
            // handlers to run at program end.
            Elrevia.Delphi.Units.System.AddFinalization(new Elrevia.Delphi._FinalizeHandler(Finalization));
            // Created once, empty, because the class constructor runs only once in the application
            // domain.
            PlugAct = new Elrevia.Vcl.TStringList();
            // Runs last, after every used unit is started and the finalizer is registered.
            dcc();
        }
    }
}
