/*
 * A background thread runs raCmd with raParams through mUtils.LaunchAppAndWait and hands the
 * outcome back through the uRunApp unit fields.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using uRunApp.Units;

namespace uRunApp
{
    [TUnitName("uRunApp")]
    public class TRunApp : TThread
    {
        static TRunApp()
        {
            RuntimeHelpers.RunClassConstructor(typeof(uRunApp.Units.uRunApp).TypeHandle);
        }
        public TRunApp(bool CreateSuspended)
            : base(CreateSuspended)
        {
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class TRunAppMeta : TThread.abt
        {
            public static TRunApp.TRunAppMeta Instance;
            public TRunAppMeta()
            {
                this.FInstanceTypeHandle = typeof(TRunApp).TypeHandle;
                this.FClassParent = TThread.abt.cbw;
            }
            static TRunAppMeta()
            {
                TRunApp.TRunAppMeta.Instance = new TRunApp.TRunAppMeta();
                RuntimeHelpers.RunClassConstructor(typeof(TRunApp).TypeHandle);
            }
            public override object __n44d8890f883820620ec58307(bool CreateSuspended)
            {
                object obj = new TRunApp(CreateSuspended);
                return obj;
            }
        }

        protected internal override void Execute()
        {
            // The third argument is the negation of raHide, so raHide true passes false. raWait is
            // passed through unchanged, and the return value lands in raOut.
            uRunApp.Units.uRunApp.raOut = mUtils.Units.mUtils.LaunchAppAndWait(uRunApp.Units.uRunApp.raCmd, uRunApp.Units.uRunApp.raParams, !uRunApp.Units.uRunApp.raHide, uRunApp.Units.uRunApp.raWait);
            // raOut is written before raFinished and before the message, so code reacting to
            // either sees the result. SendMessage blocks this thread until the application window
            // handles message 0.
            uRunApp.Units.uRunApp.raFinished = true;
            Elrevia.Vcl.Units.Windows.SendMessage(Elrevia.Vcl.Units.Forms.Application.Handle, 0, 0, 0);
        }
    }
}
