/*
 * Runs one download on a background thread and reports back only through the static thy* fields of
 * uGrabMedia.Units.uGrabMedia, which must be filled in before the thread starts. Execute creates
 * the target folder, wraps GrabProgress in a delegate and calls DownloadFile between PrepDownload
 * and CleanDownload. It sets thyFinished only after thyResult is final. The thread frees itself
 * when Execute returns.
 */
using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace uGrabMedia
{
    /// <summary>
    /// Worker thread that downloads one web media block (thyURL into thyLocal, through the thy*
    /// proxy settings, resuming when thyResume) with miaweb's miaDownloadFile, reporting through
    /// the shared thy* fields of the unit; the engine pumps messages until thyFinished.
    /// </summary>
    [TUnitName("uGrabMedia")]
    public class TGrabMedia : TThread
    {
        // Kept referenced while native code may call it.
        private uDlgAPIIntfOp.TDownloadProgress FProgress;

        static TGrabMedia()
        {
            RuntimeHelpers.RunClassConstructor(typeof(uGrabMedia.Units.uGrabMedia).TypeHandle);
        }
        public TGrabMedia(bool CreateSuspended)
            : base(CreateSuspended)
        {
            // Because the object frees itself when Execute ends, callers must not keep or free it,
            // and they learn of completion through thyFinished.
            FreeOnTerminate = true;
        }

        [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public class TGrabMediaMeta : TThread.abt
        {
            public static TGrabMedia.TGrabMediaMeta Instance;
            public TGrabMediaMeta()
            {
                this.FInstanceTypeHandle = typeof(TGrabMedia).TypeHandle;
                this.FClassParent = TThread.abt.cbw;
            }
            static TGrabMediaMeta()
            {
                TGrabMedia.TGrabMediaMeta.Instance = new TGrabMedia.TGrabMediaMeta();
                RuntimeHelpers.RunClassConstructor(typeof(TGrabMedia).TypeHandle);
            }
            public override object __n44d8890f883820620ec58307(bool CreateSuspended)
            {
                object obj = new TGrabMedia(CreateSuspended);
                return obj;
            }
        }

        protected internal override void Execute()
        {
            // The result and progress are reset before any work, so the shared fields never keep
            // the previous download's values while this one runs.
            uGrabMedia.Units.uGrabMedia.thyResult = false;
            uGrabMedia.Units.uGrabMedia.thyProgress = 0;
            try
            {
                Elrevia.Vcl.Units.SysUtils.ForceDirectories(Elrevia.Vcl.Units.SysUtils.ExtractFilePath(uGrabMedia.Units.uGrabMedia.thyLocal));
                FProgress = new uDlgAPIIntfOp.TDownloadProgress(uGrabMedia.Units.uGrabMedia.GrabProgress);
                uDlgAPIIntfOp.Units.uDlgAPIIntfOp.PrepDownload();
                // Even if the native call reports success, the download counts as failed once
                // thyCancelled has been set.
                uGrabMedia.Units.uGrabMedia.thyResult = uDlgAPIIntfOp.Units.uDlgAPIIntfOp.DownloadFile(uGrabMedia.Units.uGrabMedia.thyURL, uGrabMedia.Units.uGrabMedia.thyLocal, uGrabMedia.Units.uGrabMedia.thyServer, uGrabMedia.Units.uGrabMedia.thyPort, uGrabMedia.Units.uGrabMedia.thyUser, uGrabMedia.Units.uGrabMedia.thyPass, uGrabMedia.Units.uGrabMedia.thyResume, FProgress) && !uGrabMedia.Units.uGrabMedia.thyCancelled;
                uDlgAPIIntfOp.Units.uDlgAPIIntfOp.CleanDownload();
                GC.KeepAlive(FProgress);
            }
            catch (Exception)
            {
                // Any exception, including one from ForceDirectories, only leaves thyResult false,
                // and the exception itself is dropped.
                uGrabMedia.Units.uGrabMedia.thyResult = false;
            }
            uGrabMedia.Units.uGrabMedia.thyFinished = true;
            // Message 0 (WM_NULL) is sent to the stored window and then to the application window
            // after thyFinished is set, so a loop that these messages wake already sees the
            // finished flag.
            Elrevia.Vcl.Units.Windows.SendMessage((uint)uGrabMedia.Units.uGrabMedia.thyWindow, 0, 0, 0);
            Elrevia.Vcl.Units.Windows.SendMessage(Elrevia.Vcl.Units.Forms.Application.Handle, 0, 0, 0);
        }
    }
}
