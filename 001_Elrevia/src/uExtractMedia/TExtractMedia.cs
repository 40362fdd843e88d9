/*
 * A worker thread unpacks the archive thxLocal into the system temp folder and then files its
 * contents under thxFolder. For each entry of mscriptexec.NewSourceListSource, the files in the
 * matching extracted subfolder are moved into a folder named by that entry's index. Whatever is
 * left of the extracted tree is then moved as a whole. State passes through the uExtractMedia unit
 * fields: thxLocal and thxFolder go in, thxResult and thxFinished come out, and thxWindow and the
 * application window are notified at the end.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using uCopyMedia.Units;
using uExtractMedia.Units;
using uTrans.Units;
using SevenZipLight;
using mscriptexec;

namespace uExtractMedia
{
    [TUnitName("uExtractMedia")]
    public class TExtractMedia : TThread
    {
        static TExtractMedia()
        {
            RuntimeHelpers.RunClassConstructor(typeof(uExtractMedia.Units.uExtractMedia).TypeHandle);
        }
        public TExtractMedia(bool CreateSuspended)
            : base(CreateSuspended)
        {
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class TExtractMediaMeta : TThread.abt
        {
            public static TExtractMedia.TExtractMediaMeta Instance;
            public TExtractMediaMeta()
            {
                this.FInstanceTypeHandle = typeof(TExtractMedia).TypeHandle;
                this.FClassParent = TThread.abt.cbw;
            }
            static TExtractMediaMeta()
            {
                TExtractMedia.TExtractMediaMeta.Instance = new TExtractMedia.TExtractMediaMeta();
                RuntimeHelpers.RunClassConstructor(typeof(TExtractMedia).TypeHandle);
            }
            public override object __n44d8890f883820620ec58307(bool CreateSuspended)
            {
                object obj = new TExtractMedia(CreateSuspended);
                return obj;
            }
        }

        protected internal override void Execute()
        {
            TStringList found;
            int fileIndex;
            int sourceIndex;
            string tempFolder;
            StringBuilder buffer;

            // The builder's capacity matches the 260 passed to GetTempPath as the most it may
            // write.
            buffer = new StringBuilder(260);
            Elrevia.Vcl.Units.Windows.GetTempPath(260, buffer);
            tempFolder = mUtils.Units.mUtils.AssertDir(buffer.ToString());
            Elrevia.Delphi.TObjectHelper.Free(buffer);
            Elrevia.Vcl.Units.SysUtils.ForceDirectories(uExtractMedia.Units.uExtractMedia.thxFolder);
            // ExtractProgress is passed as the progress callback, and the archive is unpacked into
            // tempFolder, not thxFolder.
            uExtractMedia.Units.uExtractMedia.thxResult = SevenZipLight.Units.SevenZipLight.ExtractArchive(uExtractMedia.Units.uExtractMedia.thxLocal, 0, tempFolder, IntPtr.Zero, 2, null, null, null, new TPROGRESSINDICATOR_CALLBACK(uExtractMedia.Units.uExtractMedia.ExtractProgress), null, null);
            if (uExtractMedia.Units.uExtractMedia.thxResult)
            {
                // Resetting to false means any failure in the moves below leaves the result false;
                // it becomes true again only after the final move succeeds.
                uExtractMedia.Units.uExtractMedia.thxResult = false;
                // The archive is deleted as soon as extraction succeeds and before the moves, so a
                // later failure leaves only the extracted files.
                Elrevia.Vcl.Units.SysUtils.DeleteFile(uExtractMedia.Units.uExtractMedia.thxLocal);
                for (sourceIndex = 0; sourceIndex < mscriptexec.Units.mscriptexec.NewSourceListSource.Count; sourceIndex++)
                {
                    // For example, with temp folder C:\Temp\, N as the name ExtractFileNameOnly
                    // gives for thxLocal, and entry DISK1 at index 0, files in C:\Temp\N\DISK1\
                    // move to thxFolder\N\0\.
                    found = mUtils.Units.mUtils.FindAllFilesEx(mUtils.Units.mUtils.AssertDir(mUtils.Units.mUtils.AssertDir(tempFolder) + mUtils.Units.mUtils.ExtractFileNameOnly(uExtractMedia.Units.uExtractMedia.thxLocal)) + mUtils.Units.mUtils.AssertDir(mscriptexec.Units.mscriptexec.NewSourceListSource.get_Strings(sourceIndex)) + "*.*", false, false);
                    for (fileIndex = 0; fileIndex < found.Count; fileIndex++)
                    {
                        Elrevia.Vcl.Units.SysUtils.ForceDirectories(mUtils.Units.mUtils.AssertDir(mUtils.Units.mUtils.AssertDir(uExtractMedia.Units.uExtractMedia.thxFolder) + mUtils.Units.mUtils.ExtractFileNameOnly(uExtractMedia.Units.uExtractMedia.thxLocal)) + mUtils.Units.mUtils.AssertDir(Convert.ToString(sourceIndex)));
                        if (!Elrevia.Vcl.Units.Windows.MoveFile(found.get_Strings(fileIndex), mUtils.Units.mUtils.AssertDir(mUtils.Units.mUtils.AssertDir(uExtractMedia.Units.uExtractMedia.thxFolder) + mUtils.Units.mUtils.ExtractFileNameOnly(uExtractMedia.Units.uExtractMedia.thxLocal)) + mUtils.Units.mUtils.AssertDir(Convert.ToString(sourceIndex)) + Elrevia.Vcl.Units.SysUtils.ExtractFileName(found.get_Strings(fileIndex))))
                        {
                            // A failed move stops the whole run without sending either message. A
                            // failed extraction differs: it still falls through to the
                            // notifications.
                            found.Free();
                            uExtractMedia.Units.uExtractMedia.thxFinished = true;
                            return;
                        }
                    }
                    found.Free();
                }
                // MoveFolder carries the rest of the extracted tree to thxFolder\N; if it fails,
                // the run ends with no notification and thxResult false.
                if (!uExtractMedia.Units.uExtractMedia.MoveFolder(tempFolder + mUtils.Units.mUtils.ExtractFileNameOnly(uExtractMedia.Units.uExtractMedia.thxLocal), uExtractMedia.Units.uExtractMedia.thxFolder + mUtils.Units.mUtils.ExtractFileNameOnly(uExtractMedia.Units.uExtractMedia.thxLocal), true, true))
                {
                    uExtractMedia.Units.uExtractMedia.thxFinished = true;
                    return;
                }
                uExtractMedia.Units.uExtractMedia.thxResult = true;
            }
            uExtractMedia.Units.uExtractMedia.thxFinished = true;
            Elrevia.Vcl.Units.Windows.SendMessage((uint)uExtractMedia.Units.uExtractMedia.thxWindow, 0, 0, 0);
            Elrevia.Vcl.Units.Windows.SendMessage(Elrevia.Vcl.Units.Forms.Application.Handle, 0, 0, 0);
        }
    }
}
