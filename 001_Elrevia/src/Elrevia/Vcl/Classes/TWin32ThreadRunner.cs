/*
 * Runner that TWin32Thread.Initialize creates for each new thread. It owns an unsignalled
 * ManualResetEvent. Its Initialize stores the current OS thread ID into a TWin32Thread and sets
 * the event, which releases the WaitOne in TWin32Thread.Initialize.
 */
namespace Elrevia.Vcl.Classes
{
    using Elrevia.Delphi.System;
    using Elrevia.Vcl.Windows;
    using System.Runtime.InteropServices;
    using System.Threading;

    internal class TWin32ThreadRunner : TThreadRunner
    {

        /// <summary>
        /// Starts unsignalled and is set by Initialize; TWin32Thread.Initialize closes it after its
        /// wait.
        /// </summary>
        internal ManualResetEvent FSignal;

        public TWin32ThreadRunner(TThread AThread) : base(AThread)
        {
            FSignal = new ManualResetEvent(false);
        }

        public override void Initialize()
        {
            // For a thread that is not a TWin32Thread no ID is stored, but the event is still set,
            // so a waiting creator is released either way.
            if (FThread is TWin32Thread)
            {
                TWin32Thread Win32Thread;

                Win32Thread = (TWin32Thread)FThread;
                Win32Thread.FThreadID = ((int)(Elrevia.Vcl.Windows.Unit.GetCurrentThreadId()));
            }
            ((EventWaitHandle)FSignal).Set();
        }

        static TWin32ThreadRunner()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        /// <summary>
        /// Class reference for TWin32ThreadRunner, with TThreadRunner's Instance as parent; its
        /// factory builds a runner for the given thread.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        protected internal new class _ : TThreadRunner._
        {
            public static new _ Instance;

            public _()
            {
                FInstanceTypeHandle = typeof(TWin32ThreadRunner).TypeHandle;
                FClassParent = TThreadRunner._.Instance;
            }

            static _()
            {
                Instance = new _();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWin32ThreadRunner).TypeHandle);
            }

            public override object __n44d8890f883820620ec58307(TThread AThread)
            {
                return new TWin32ThreadRunner(AThread);
            }
        }
    }
}
