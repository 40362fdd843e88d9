/*
 * Thread class whose Initialize starts a System.Threading.Thread running a TWin32ThreadRunner and
 * blocks on the runner's event. In TWin32ThreadRunner that event is set after the calling thread's
 * ID is stored into FThreadID, which ThreadID then exposes. The nested class-reference type names
 * TThread's class reference as its parent.
 */
namespace Elrevia.Vcl.Classes
{
    using Elrevia.Delphi.System;
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Threading;

    public abstract class TWin32Thread : TThread
    {

        /// <summary>
        /// Written by TWin32ThreadRunner.Initialize, not by this class.
        /// </summary>
        internal Int32 FThreadID;

        protected internal override void Initialize()
        {
            TWin32ThreadRunner Runner;

            Runner = new TWin32ThreadRunner(this);
            FHandle = new System.Threading.Thread(new System.Threading.ThreadStart(Runner.ThreadProc));
            // FStarted is set before Start so it already holds when the new thread begins running.
            FStarted = true;
            ((System.Threading.Thread)FHandle).Start();
            // Blocks until the runner's event is set; only then is the event closed below.
            Runner.FSignal.WaitOne();
            // Suspension comes only after the signal, so the thread has started and signalled
            // before it can be suspended.
            if (FCreateSuspended)
            {
                Suspend();
            }
            ((WaitHandle)Runner.FSignal).Close();
        }

        [BrowsableAttribute(false)]
        public Int32 ThreadID
        {
            get
            {
                return FThreadID;
            }
        }

        static TWin32Thread()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        public TWin32Thread(bool CreateSuspended) : base(CreateSuspended)
        {
        }

        /// <summary>
        /// Class reference for TWin32Thread, linked to TThread's Instance as its parent.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public new class _ : TThread._
        {
            public static new _ Instance;

            public _()
            {
                FInstanceTypeHandle = typeof(TWin32Thread).TypeHandle;
                FClassParent = TThread._.Instance;
            }

            static _()
            {
                Instance = new _();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWin32Thread).TypeHandle);
            }

            public override object __n44d8890f883820620ec58307(bool CreateSuspended)
            {
                return System.Activator.CreateInstance(typeof(TWin32Thread), new object[] { CreateSuspended });
            }
        }
    }
}
