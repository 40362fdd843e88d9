using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using static mscriptexecthread.Units.mscriptexecthread;

namespace mscriptexecthread
{
    /// <summary>
    /// Runs a script's plug-in action (mext's Plug_RunTime) off the main thread. The script
    /// engine sets thPlugDLL, thVariables, thState and thPrimaryWindowHandle, creates the thread
    /// running, and pumps messages until thFinished; the plug-in reports progress through
    /// PlugProgress (thProgress, thProgressText, stopping once thCancelled is set) and hands back
    /// its result in thi and the whole new variable list in ths.
    /// </summary>
    [TUnitName("mscriptexecthread")]
    public class TScriptThread : TThread
    {
        static TScriptThread()
        {
            RuntimeHelpers.RunClassConstructor(typeof(mscriptexecthread.Units.mscriptexecthread).TypeHandle);
        }

        public TScriptThread(bool CreateSuspended)
            : base(CreateSuspended)
        {
            FreeOnTerminate = true;
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class TScriptThreadMeta : TThread.abt
        {
            public static TScriptThread.TScriptThreadMeta Instance;
            public TScriptThreadMeta()
            {
                this.FInstanceTypeHandle = typeof(TScriptThread).TypeHandle;
                this.FClassParent = TThread.abt.cbw;
            }
            static TScriptThreadMeta()
            {
                TScriptThread.TScriptThreadMeta.Instance = new TScriptThread.TScriptThreadMeta();
                RuntimeHelpers.RunClassConstructor(typeof(TScriptThread).TypeHandle);
            }
            public override object __n44d8890f883820620ec58307(bool CreateSuspended)
            {
                return new TScriptThread(CreateSuspended);
            }
        }

        /// <summary>thFinished is set even when the plug-in fails, so the waiting loop ends.</summary>
        protected internal override void Execute()
        {
            try
            {
                mextend.Units.mextend.Plug_RunTime(thPrimaryWindowHandle, thPlugDLL, thVariables, thState, PlugProgress, ref thi, ref ths);
            }
            finally
            {
                thFinished = true;
            }
        }
    }
}
