/*
 * Collects Windows folder paths once at type initialization and provides path, font, file, process
 * and GUID helpers. AssertDir and DeAssertDirectoryFormat underlie most path handling: the
 * directory fields and FindAllFilesEx append names directly after AssertDir, while WipeFolder adds
 * its own backslash after DeAssertDirectoryFormat. FontToString and StringToFont share the csfs
 * constants and must keep the same text layout for a font to survive a round trip.
 */
using System;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Classes;
using System.IO;
using System.Diagnostics;


namespace mUtils
{
    public class Unit
    {
        /// <summary>
        /// Each style name starts with a bar. The bar separates the styles that FontToString joins,
        /// and it is the exact key that StringToFont searches for in its bar-prefixed style list.
        /// </summary>
        public const string csfsBold = "|Bold";
        public const string csfsItalic = "|Italic";
        public const string csfsUnderline = "|Underline";
        public const string csfsStrikeout = "|Strikeout";
        /// <summary>
        /// Filled by mUtils when the type is first used; each nonempty value ends with a backslash,
        /// so file names can be appended directly.
        /// </summary>
        public static string EXEDIR;
        public static string WINDIR;
        public static string WINSYSDIR;
        public static string TEMPDIR;
        public static string PROJDIR;
        static Unit() { mUtils(); }
        /// <summary>
        /// EXEDIR comes from the running program's path, ParamStr(0). The Windows calls write at
        /// most 260 characters (MAX_PATH) into one reused buffer sized 261 for the terminating
        /// null. PROJDIR starts empty.
        /// </summary>
        public static void mUtils() { EXEDIR = AssertDir(Elrevia.Vcl.SysUtils.Unit.ExtractFilePath(Elrevia.Delphi.System.Unit.ParamStr(0))); StringBuilder tBuffer = new StringBuilder(261); Elrevia.Vcl.Windows.Unit.GetWindowsDirectory(tBuffer, 260); WINDIR = AssertDir(tBuffer.ToString()); Elrevia.Vcl.Windows.Unit.GetSystemDirectory(tBuffer, 260); WINSYSDIR = AssertDir(tBuffer.ToString()); Elrevia.Vcl.Windows.Unit.GetTempPath(260, tBuffer); TEMPDIR = AssertDir(tBuffer.ToString()); TObjectHelper.Free(tBuffer); PROJDIR = ""; }

        /// <summary>
        /// Produces "Name", Size, [Styles], [Color]. Each style is appended with a leading bar, and
        /// the first bar (character 124) is then cut off, so bold italic Arial 10 gives "Arial",
        /// 10, [Bold|Italic], followed by the ColorToString text in brackets. With no styles the
        /// brackets stay empty.
        /// </summary>
        public static string FontToString(TFont Font)
        {
            string impl = "";
            if ((Font.Style & TFontStyles.fsBold) != 0) impl += csfsBold;
            if ((Font.Style & TFontStyles.fsItalic) != 0) impl += csfsItalic;
            if ((Font.Style & TFontStyles.fsUnderline) != 0) impl += csfsUnderline;
            if ((Font.Style & TFontStyles.fsStrikeOut) != 0) impl += csfsStrikeout;
            if ((impl != null ? impl.Length : 0) > 0 && 124 == impl[0]) impl = Elrevia.Delphi.System.Unit.Copy(impl, 2, (impl != null ? impl.Length : 0) - 1);
            return Elrevia.Vcl.SysUtils.Unit.Format("\"%s\", %d, [%s], [%s]", new Object[4] { Font.Name, Font.Size, impl, Elrevia.Vcl.Graphics.Unit.ColorToString(Font.Color) });
        }

        /// <summary>
        /// Parses the FontToString layout with 1-based Pos, Copy and Delete. For "Arial", 10,
        /// [Bold|Italic], [clRed] the first comma is at 8, so Copy(2, 5) gives Arial. The remainder
        /// starts with a space, so Copy(2, i - 2) gives 10. Copy(3, 11) skips the space and bracket
        /// to give Bold|Italic. The color drops the leading space and both brackets.
        /// </summary>
        public static void StringToFont(string sFont, TFont Font)
        {
            int i = Elrevia.Delphi.System.Unit.Pos(",", sFont);
            Font.Name = Elrevia.Delphi.System.Unit.Copy(sFont, 2, i - 3);
            Elrevia.Delphi.System.Unit.Delete(ref sFont, 1, i);
            i = Elrevia.Delphi.System.Unit.Pos(",", sFont);
            Font.Size = Elrevia.Vcl.SysUtils.Unit.StrToInt(Elrevia.Delphi.System.Unit.Copy(sFont, 2, i - 2));
            Elrevia.Delphi.System.Unit.Delete(ref sFont, 1, i);
            i = Elrevia.Delphi.System.Unit.Pos(",", sFont);
            // The bar prefix lets the first style match its constant just like the later ones; an
            // empty [] leaves a lone bar and sets no flag.
            string tStyle = "|" + Elrevia.Delphi.System.Unit.Copy(sFont, 3, i - 4);
            Elrevia.Delphi.System.Unit.Delete(ref sFont, 1, i);
            Font.Color = Elrevia.Vcl.Graphics.Unit.StringToColor(Elrevia.Delphi.System.Unit.Copy(sFont, 3, (sFont != null ? sFont.Length : 0) - 3));
            Font.Style = (TFontStyles)(0);
            if (Elrevia.Delphi.System.Unit.Pos(csfsBold, tStyle) > 0) Font.Style = Font.Style | TFontStyles.fsBold;
            if (Elrevia.Delphi.System.Unit.Pos(csfsItalic, tStyle) > 0) Font.Style = Font.Style | TFontStyles.fsItalic;
            if (Elrevia.Delphi.System.Unit.Pos(csfsUnderline, tStyle) > 0) Font.Style = Font.Style | TFontStyles.fsUnderline;
            if (Elrevia.Delphi.System.Unit.Pos(csfsStrikeout, tStyle) > 0) Font.Style = Font.Style | TFontStyles.fsStrikeOut;
        }

        public static string BoolToStr(bool Value)
        {
            if (Value) return "TRUE"; else return "FALSE";
        }

        /// <summary>
        /// A path starting with two backslashes (a UNC share) returns the fixed value 1048576
        /// without querying. Otherwise the first character is treated as a drive letter:
        /// upper-casing it and subtracting 64 gives A=1, C=3, which is the numbering DiskFree uses.
        /// </summary>
        public static long PathFree(string Path)
        {
            if (Elrevia.Delphi.System.Unit.Pos("\\\\", Path) == 1) return 1048576; else { int i = Elrevia.Delphi.System.Unit.UpCase(Path[0]) - 64; return Elrevia.Vcl.SysUtils.Unit.DiskFree((byte)(i)); }
        }

        /// <summary>
        /// Schedules the file for deletion at the next restart. Platform id 2 is the NT family,
        /// where MoveFileEx with a null target and flag 4 (delay until reboot) queues the deletion.
        /// Other platforms get a NUL entry in the [Rename] section of wininit.ini, which needs the
        /// short 8.3 name.
        /// </summary>
        public static unsafe void MarkFileForDeletion(string FileName)
        {
            StringBuilder tBuffer;

            _OSVERSIONINFO tOSInfo = default(_OSVERSIONINFO);
            tOSInfo.dwOSVersionInfoSize = (uint)(sizeof(_OSVERSIONINFO));
            Elrevia.Vcl.Windows.Unit.GetVersionEx(ref tOSInfo);
            switch (tOSInfo.dwPlatformId)
            {
                case 2:
                    Elrevia.Vcl.Windows.Unit.MoveFileEx(FileName, null, 4);
                    break;
                default:
                    tBuffer = new StringBuilder(260);
                    Elrevia.Vcl.Windows.Unit.GetShortPathName(FileName, tBuffer, 260);
                    FileName = tBuffer.ToString();
                    Elrevia.Vcl.Windows.Unit.GetWindowsDirectory(tBuffer, 260);
                    string tFileName = AssertDir(tBuffer.ToString()) + "wininit.ini";
                    Elrevia.Vcl.Windows.Unit.WritePrivateProfileString("Rename", "NUL", FileName, tFileName);
                    TObjectHelper.Free(tBuffer);
                    break;
            };
        }

        /// <summary>
        /// When Wait is false it returns 0 immediately; otherwise it waits for idle, then exit, and
        /// returns the exit code.
        /// </summary>
        public static int LaunchAppAndWait(string EXE, string Params, bool Show, bool Wait)
        {
            int result = 0;
            ProcessStartInfo pInfo = new ProcessStartInfo();
            pInfo.FileName = EXE;
            pInfo.Arguments = Params;
            if (!Show) pInfo.WindowStyle = ProcessWindowStyle.Hidden; else pInfo.WindowStyle = ProcessWindowStyle.Normal;
            Process myProcess = Process.Start(pInfo);
            if (Wait)
            {
                // WaitForInputIdle throws for a process without a graphical interface; the
                // exception is ignored so console programs can still be waited on.
                try { myProcess.WaitForInputIdle(); } catch (InvalidOperationException) { }
                myProcess.WaitForExit();
                result = myProcess.ExitCode;
            };
            TObjectHelper.Free(pInfo);
            return result;
        }

        public static string DeAssertDir(string Path)
        {
            return DeAssertDirectoryFormat(Path);
        }
        /// <summary>
        /// Removes one trailing backslash, so C:\Temp\ becomes C:\Temp; an empty path stays empty.
        /// </summary>
        public static string DeAssertDirectoryFormat(string Path)
        {
            if (Elrevia.Delphi.System.Unit.WStrCmp(Path, "") == 0) return ""; else
            {
                if (Path[(Path != null ? Path.Length : 0) - 1] == '\\') Elrevia.Delphi.System.Unit.Delete(ref Path, Path != null ? Path.Length : 0, 1);
                return Path;
            };
        }

        /// <summary>
        /// Deletes every file in Folder. With Recurse it also empties and removes each subfolder,
        /// depth first. Folder itself is kept, and without Recurse any subfolders are left
        /// untouched.
        /// </summary>
        public static void WipeFolder(string Folder, bool Recurse)
        {
            Folder = DeAssertDirectoryFormat(Folder);
            long tRet;
            TSearchRec tSR = default(TSearchRec);
            tRet = Elrevia.Vcl.SysUtils.Unit.FindFirst(Folder + ("\\*.*"), 63, ref tSR);       // faAnyFile
            while (tRet == 0)
            {
                // Attribute bit 16 marks a directory; . and .. are excluded in both branches so
                // the walk never climbs to the parent.
                if ((tSR.Attr & 16) != 0 && Elrevia.Delphi.System.Unit.WStrCmp(tSR.Name, ".") != 0 && Elrevia.Delphi.System.Unit.WStrCmp(tSR.Name, "..") != 0)
                {
                    if (Recurse)
                    {
                        WipeFolder(Folder + ("\\") + tSR.Name, true);
                        Elrevia.Vcl.SysUtils.Unit.RemoveDir(Folder + ("\\") + tSR.Name, false);
                    };
                }
                else if (Elrevia.Delphi.System.Unit.WStrCmp(tSR.Name, ".") != 0 && Elrevia.Delphi.System.Unit.WStrCmp(tSR.Name, "..") != 0)
                {
                    // Attribute 128 is the normal attribute, which clears read-only so DeleteFile
                    // can remove the file.
                    Elrevia.Vcl.Windows.Unit.SetFileAttributes(Folder + ("\\") + tSR.Name, 128);
                    Elrevia.Vcl.SysUtils.Unit.DeleteFile(Folder + ("\\") + tSR.Name);
                };
                tRet = Elrevia.Vcl.SysUtils.Unit.FindNext(ref tSR);
            };
            Elrevia.Vcl.SysUtils.Unit.FindClose(ref tSR);
        }

        /// <summary>
        /// Returns a new list, owned by the caller, of files matching the mask in Path, such as
        /// C:\Data\*.txt. A first pass over all entries finds subfolders. With Recurse it repeats
        /// the search with the same mask, as in C:\Data\Sub\*.txt, and adds those results first.
        /// With AllowDir each subfolder path follows its contents. A second pass with the mask adds
        /// this folder's files.
        /// </summary>
        public static TStringList FindAllFilesEx(string Path, bool Recurse, bool AllowDir)
        {
            int i, Handle;
            TStringList rList = new TStringList();
            string tPath = AssertDir(Elrevia.Vcl.SysUtils.Unit.ExtractFilePath(Path));
            string tFile = Elrevia.Vcl.SysUtils.Unit.ExtractFileName(Path);
            _WIN32_FIND_DATA tSR;
            Handle = Elrevia.Vcl.Windows.Unit.FindFirstFile(tPath + ("*.*"), out tSR);
            if (Handle == -1)       // INVALID_HANDLE_VALUE
            {
                Elrevia.Vcl.Windows.Unit.FindClose(Handle);
                return rList;
            };
            do
            {
                if (Elrevia.Delphi.System.Unit.WStrCmp(tSR.cFileName, ".") != 0 && Elrevia.Delphi.System.Unit.WStrCmp(tSR.cFileName, "..") != 0 && (tSR.dwFileAttributes & 16) != 0)
                {
                    if (Recurse)
                    {
                        TStringList lList;
                        lList = FindAllFilesEx(tPath + (tSR.cFileName) + ("\\") + tFile, true, AllowDir);
                        int _to = lList.Count;
                        for (i = 1; i <= _to; i++)
                        {
                            rList.Add(lList[i - 1]);
                        };
                        lList.Free();
                    };
                    if (Elrevia.Delphi.System.Unit.WStrCmp(tSR.cFileName, ".") != 0 && Elrevia.Delphi.System.Unit.WStrCmp(tSR.cFileName, "..") != 0 && (tSR.dwFileAttributes & 16) != 0)
                    {
                        if (AllowDir) rList.Add(tPath + (tSR.cFileName));
                    };
                };
            } while ((int)Elrevia.Vcl.Windows.Unit.FindNextFile(Handle, out tSR) != 0);
            Elrevia.Vcl.Windows.Unit.FindClose(Handle);
            Handle = Elrevia.Vcl.Windows.Unit.FindFirstFile(Path, out tSR);
            if (Handle == -1)
            {
                Elrevia.Vcl.Windows.Unit.FindClose(Handle);
                return rList;
            };
            do
            {
                if (Elrevia.Delphi.System.Unit.WStrCmp(tSR.cFileName, ".") != 0 && Elrevia.Delphi.System.Unit.WStrCmp(tSR.cFileName, "..") != 0 && (tSR.dwFileAttributes & 16) == 0) rList.Add(tPath + (tSR.cFileName));
            } while ((int)Elrevia.Vcl.Windows.Unit.FindNextFile(Handle, out tSR) != 0);
            Elrevia.Vcl.Windows.Unit.FindClose(Handle);
            return rList;
        }

        /// <summary>
        /// C:\Docs\report.txt gives report; a name without extension is kept whole because the
        /// deleted length is zero.
        /// </summary>
        public static string ExtractFileNameOnly(string Name)
        {
            Name = Elrevia.Vcl.SysUtils.Unit.ExtractFileName(Name);
            string tExt = Elrevia.Vcl.SysUtils.Unit.ExtractFileExt(Name);
            Elrevia.Delphi.System.Unit.Delete(ref Name, Elrevia.Delphi.System.Unit.Pos(tExt, Name), tExt != null ? tExt.Length : 0);
            return Name;
        }

        public static string CreateGUID()
        {
            Guid tGUID;
            string tsGUID;
            tGUID = Guid.NewGuid();
            tsGUID = Elrevia.Vcl.SysUtils.Unit.GUIDToString(tGUID);
            return tsGUID;
        }

        public static string CreateGUIDUp()
        {
            return "{" + Elrevia.Vcl.SysUtils.Unit.UpperCase(CreateGUID()) + "}";
        }

        /// <summary>
        /// Adds a backslash only when missing; an empty path stays empty rather than becoming a
        /// bare backslash.
        /// </summary>
        public static string AssertDir(string Path)
        {
            if (Elrevia.Delphi.System.Unit.WStrCmp(Path, "") == 0) return ""; else
            {
                if (Path[(Path != null ? Path.Length : 0) - 1] != '\\') Path += "\\";
                return Path;
            };
        }

    }
}
