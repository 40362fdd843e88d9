/*
 * A worker thread copies every file under the OFFLINE and MERGEMOD folders of thzLocal into
 * thzFolder, keeping each file's subfolder path. It talks to the rest of the program only through
 * the uCopyMedia unit's fields: it reads thzLocal, thzFolder, thzWindow and thzCancelled, and
 * writes thzProgress, thzProgressText, thzResult and thzFinished. After each copied file it sends
 * message 0 to thzWindow. thzResult ends true only when every file landed, and thzFinished is set
 * on every exit path.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using uCopyMedia.Units;
using uTrans.Units;
using mUtils.Units;

namespace uCopyMedia
{
    [TUnitName("uCopyMedia")]
    public class TCopyMedia : TThread
    {
        static TCopyMedia()
        {
            RuntimeHelpers.RunClassConstructor(typeof(uCopyMedia.Units.uCopyMedia).TypeHandle);
        }
        public TCopyMedia(bool CreateSuspended)
            : base(CreateSuspended)
        {
        }

        [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public class TCopyMediaMeta : TThread.abt
        {
            public static TCopyMedia.TCopyMediaMeta Instance;
            public TCopyMediaMeta()
            {
                this.FInstanceTypeHandle = typeof(TCopyMedia).TypeHandle;
                this.FClassParent = TThread.abt.cbw;
            }
            static TCopyMediaMeta()
            {
                TCopyMedia.TCopyMediaMeta.Instance = new TCopyMedia.TCopyMediaMeta();
                RuntimeHelpers.RunClassConstructor(typeof(TCopyMedia).TypeHandle);
            }
            public override object __n44d8890f883820620ec58307(bool CreateSuspended)
            {
                object obj = new TCopyMedia(CreateSuspended);
                return obj;
            }
        }

        protected internal override void Execute()
        {
            TStringList files;
            TStringList found;
            int offlineCount;
            int index;
            string relativePath;
            string sourceFolder;
            string targetFolder;
            string sourceRoot;
            string progress;

            // Clears the previous run's result and progress, so a reader does not see values left
            // from an earlier copy.
            uCopyMedia.Units.uCopyMedia.thzResult = false;
            uCopyMedia.Units.uCopyMedia.thzProgress = 0;
            // If thzLocal has no OFFLINE subfolder (spelled as the build makes it), its parent folder is used as the media root
            // instead.
            if (!uTrans.Units.uTrans.DirectoryExists(mUtils.Units.mUtils.AssertDir(uCopyMedia.Units.uCopyMedia.thzLocal) + "OFFLINE"))
            {
                uCopyMedia.Units.uCopyMedia.thzLocal = mUtils.Units.mUtils.AssertDir(Elrevia.Vcl.Units.SysUtils.ExtractFilePath(mUtils.Units.mUtils.DeAssertDir(uCopyMedia.Units.uCopyMedia.thzLocal)));
            }
            files = new TStringList();
            found = mUtils.Units.mUtils.FindAllFilesEx(mUtils.Units.mUtils.AssertDir(uCopyMedia.Units.uCopyMedia.thzLocal) + "OFFLINE\\*.*", true, false);
            // OFFLINE files fill the list first; offlineCount marks where the MERGEMOD entries
            // begin, which the copy loop uses to switch folders.
            offlineCount = found.Count;
            for (index = 0; index < found.Count; index++)
            {
                files.Add(found.get_Strings(index));
            }
            found.Free();
            found = mUtils.Units.mUtils.FindAllFilesEx(mUtils.Units.mUtils.AssertDir(uCopyMedia.Units.uCopyMedia.thzLocal) + "MERGEMOD\\*.*", true, false);
            for (index = 0; index < found.Count; index++)
            {
                files.Add(found.get_Strings(index));
            }
            found.Free();
            sourceFolder = "OFFLINE\\";
            targetFolder = uCopyMedia.Units.uCopyMedia.thzFolder + sourceFolder;
            for (index = 0; index < files.Count; index++)
            {
                // Merge modules go straight into thzFolder, while offline files keep the OFFLINE\
                // prefix in the target.
                if (index >= offlineCount)
                {
                    sourceFolder = "MERGEMOD\\";
                    targetFolder = uCopyMedia.Units.uCopyMedia.thzFolder;
                }
                // This is an integer percentage plus one, so the first file reports 1 rather than
                // 0; with 3 files the steps are 1, 34 and 67. The loop only runs when files is
                // non-empty, so the division never sees zero.
                uCopyMedia.Units.uCopyMedia.thzProgress = index * 100 / files.Count + 1;
                // Cancelling frees the list and marks the run finished, but it leaves thzResult
                // false and sends no window message.
                if (uCopyMedia.Units.uCopyMedia.thzCancelled)
                {
                    files.Free();
                    uCopyMedia.Units.uCopyMedia.thzFinished = true;
                    return;
                }
                // For example, with thzLocal C:\Media\ and file C:\Media\OFFLINE\a\b.cab,
                // relativePath starts as C:\Media\OFFLINE\a\. Deleting from position 1 the 17
                // characters of the root leaves a\, so the copy goes to thzFolder +
                // OFFLINE\a\b.cab.
                relativePath = mUtils.Units.mUtils.AssertDir(Elrevia.Vcl.Units.SysUtils.ExtractFilePath(files.get_Strings(index)));
                sourceRoot = mUtils.Units.mUtils.AssertDir(uCopyMedia.Units.uCopyMedia.thzLocal) + sourceFolder;
                // Strips the source root from the file's folder and leaves the path relative to
                // OFFLINE\ or MERGEMOD\. This assumes every found path starts with that root.
                Elrevia.Delphi.Units.System.Delete(ref relativePath, 1, sourceRoot.Length);
                Elrevia.Vcl.Units.SysUtils.ForceDirectories(targetFolder + relativePath);
                progress = Convert.ToString(uCopyMedia.Units.uCopyMedia.thzProgress);
                uCopyMedia.Units.uCopyMedia.thzProgressText = Elrevia.Vcl.Units.SysUtils.ExtractFileName(files.get_Strings(index)) + ", " + progress + uTrans.Units.uTrans.msg20;
                // The last argument makes CopyFile fail if the target already exists. The check
                // below only looks for the target file, so a file that is already present counts
                // as copied.
                Elrevia.Vcl.Units.Windows.CopyFile(files.get_Strings(index), targetFolder + relativePath + Elrevia.Vcl.Units.SysUtils.ExtractFileName(files.get_Strings(index)), true);
                if (!uTrans.Units.uTrans.FileExists(targetFolder + relativePath + Elrevia.Vcl.Units.SysUtils.ExtractFileName(files.get_Strings(index))))
                {
                    // A missing target ends the run with thzResult still false and no message to
                    // either window.
                    files.Free();
                    uCopyMedia.Units.uCopyMedia.thzFinished = true;
                    return;
                }
                // SendMessage waits until thzWindow's thread handles the message, so this worker
                // pauses on each file until the window has responded.
                Elrevia.Vcl.Units.Windows.SendMessage((uint)uCopyMedia.Units.uCopyMedia.thzWindow, 0, 0, 0);
            }
            files.Free();
            // thzResult is set before thzFinished and before the two messages, so a handler woken
            // by them sees the final outcome.
            uCopyMedia.Units.uCopyMedia.thzResult = true;
            uCopyMedia.Units.uCopyMedia.thzFinished = true;
            Elrevia.Vcl.Units.Windows.SendMessage((uint)uCopyMedia.Units.uCopyMedia.thzWindow, 0, 0, 0);
            Elrevia.Vcl.Units.Windows.SendMessage(Elrevia.Vcl.Units.Forms.Application.Handle, 0, 0, 0);
        }
    }
}
