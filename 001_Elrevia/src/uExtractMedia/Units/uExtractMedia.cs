/*
 * Media extraction helpers that share progress state through static thx fields. ExtractProgress is
 * a progress callback: it writes a percentage and a text line into those fields, notifies the
 * window held in thxWindow, and returns false once thxCancelled is set. MoveFolder copies or moves
 * a whole folder tree and stops at the first file that fails.
 */
using System;

namespace uExtractMedia.Units
{
    public class uExtractMedia
    {
        public static int thxWindow = 0;
        public static string thxLocal;
        public static string thxFolder;
        public static bool thxCancelled = false;
        public static bool thxFinished = false;
        public static int thxProgress = 0;
        public static bool thxResult = false;
        public static string thxProgressText;

        internal static bool ExtractProgress(string lpCurrentFileName, long uiCompleted, long uiTotal)
        {
            // uiTotal must be nonzero, because long division by zero throws. For example, 50 of
            // 200 gives 25 + 1 = 26, and a finished run (200 of 200) gives 101.
            thxProgress = (int) ((uiCompleted * 100 / uiTotal) + 1);
            int Progress = thxProgress;
            bool Result;
            string resStr = Convert.ToString(Progress);
            thxProgressText = Elrevia.Vcl.Units.SysUtils.ExtractFileName(lpCurrentFileName) + ", " + resStr + uTrans.Units.uTrans.msg20;
            // The caller can stop extraction through this return value: it becomes false as soon
            // as thxCancelled is set.
            Result = !thxCancelled;
            // The message is sent only after thxProgress and thxProgressText are updated, so the
            // receiver sees the new values.
            Elrevia.Vcl.Units.Windows.SendMessage((uint)thxWindow, 0u, 0, 0);
            
            return Result;
        }

        internal static bool MoveFolder(string Source, string Target, bool Move, bool Recurse)
        {
            bool result = false;
            Source = mUtils.Units.mUtils.AssertDir(Source);
            Target = mUtils.Units.mUtils.AssertDir(Target);
            
            // Both paths go through AssertDir first, because they serve as prefixes below.
            Elrevia.Vcl.TStringList Files = mUtils.Units.mUtils.FindAllFilesEx(Source + "*.*", true, false);
            
            for (int I = 0; I <= Files.Count - 1; ++I)
            {
                string Folder = Elrevia.Vcl.Units.SysUtils.ExtractFilePath((string)Files.get_Strings(I));
                // Delphi-style Delete is 1-based, so this removes the Source prefix and leaves the
                // file's relative folder. For example, Source "C:\a\" and file "C:\a\b\x.txt" give
                // "b\".
                Elrevia.Delphi.Units.System.Delete(ref Folder, 1, Source?.Length ?? 0);
                
                // Files that sit directly in Source leave an empty Folder, so they land in Target
                // itself.
                if (Elrevia.Delphi.Units.System.StrComp(Folder, "") != 0)
                {
                    Folder = mUtils.Units.mUtils.AssertDir(Folder);
                }
                
                Elrevia.Vcl.Units.SysUtils.ForceDirectories(Target + Folder);
                
                bool fileSuccess;
                if (Move)
                {
                    fileSuccess = (int) Elrevia.Vcl.Units.Windows.MoveFile((string)Files.get_Strings(I), Target + Folder + Elrevia.Vcl.Units.SysUtils.ExtractFileName((string)Files.get_Strings(I))) != 0;
                }
                else
                {
                    // CopyFile is passed false for fail-if-exists, so existing target files are
                    // overwritten.
                    fileSuccess = (int) Elrevia.Vcl.Units.Windows.CopyFile((string)Files.get_Strings(I), Target + Folder + Elrevia.Vcl.Units.SysUtils.ExtractFileName((string)Files.get_Strings(I)), false) != 0;
                }
                
                // The first failure ends the run with false. Files already moved or copied stay
                // where they are, and the list is freed on this exit too.
                if (!fileSuccess) 
                {
                    Files.Free();
                    return result;
                }
            }

            Files.Free();
    
            // The source tree is cleared only after every file has succeeded.
            if (Move)
            {
                mUtils.Units.mUtils.WipeFolder(Source, true);
                mUtils.Units.mUtils.WipeFolder(Source, true);
                mUtils.Units.mUtils.WipeFolder(Source, true);
                Elrevia.Vcl.Units.SysUtils.RemoveDir(Source, false);
            }

            result = true;
            return result;
        }
    }
}
