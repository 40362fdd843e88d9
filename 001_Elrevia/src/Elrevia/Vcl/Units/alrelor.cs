using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl.Units
{
#if UNIT_REPEATS // repeat of the built 003 Units/Elrevia.Vcl.Units.Types.cs
    public class Types
    {
        public const sbyte LessThanValue = (sbyte)-1;
        public const byte EqualsValue = (byte)0;
        public const sbyte GreaterThanValue = (sbyte)1;
        public static TRect EmptyRect = new TRect() { Left = 0, Right = 0, Top = 0, Bottom = 0 };
        /// <summary>
        /// Makes sure the base Delphi unit is set up before Initialize runs.
        /// </summary>
        static Types()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            Initialize();
        }

        public static bool EqualRect([System.Runtime.InteropServices.In] TRect R1, [System.Runtime.InteropServices.In] TRect R2)
        {
            bool Result = R1.Equals(R2);
            return Result;
        }

        public static TRect Rect(int ALeft, int ATop, int ARight, int ABottom)
        {
            TRect Result = TRect.Create(ALeft, ATop, ARight, ABottom);
            return Result;
        }

        public static TRect Rect([System.Runtime.InteropServices.In] TPoint ATopLeft, [System.Runtime.InteropServices.In] TPoint ABottomRight)
        {
            TRect Result = TRect.Create(ATopLeft, ABottomRight);
            return Result;
        }

        public static bool PtInRect([System.Runtime.InteropServices.In] TRect ARect, [System.Runtime.InteropServices.In] TPoint P)
        {
            bool Result = ARect.Contains(P);
            return Result;
        }

        public static bool PtInRect([System.Runtime.InteropServices.In] TRect ARect, int ALeft, int ATop)
        {
            bool Result = ARect.Contains(ALeft, ATop);
            return Result;
        }

        public static bool RectInRect([System.Runtime.InteropServices.In] TRect R1, [System.Runtime.InteropServices.In] TRect R2)
        {
            bool Result = R1.Contains(R2);
            return Result;
        }

        public static bool IntersectRect(
            out TRect ARect,
            [System.Runtime.InteropServices.In] TRect R1,
            [System.Runtime.InteropServices.In] TRect R2
        )
        {
            bool Result = R1.GetIntersect(R2, out ARect);
            return Result;
        }

        public static bool UnionRect(
            out TRect ARect,
            [System.Runtime.InteropServices.In] TRect R1,
            [System.Runtime.InteropServices.In] TRect R2
        )
        {
            bool Result = R1.GetUnion(R2, out ARect);
            return Result;
        }

        public static bool IsRectEmpty([System.Runtime.InteropServices.In] TRect ARect)
        {
            bool Result = ARect.IsEmpty();
            return Result;
        }

        public static bool OffsetRect(ref TRect ARect, int DX, int DY)
        {
            ARect = ARect.GetOffset(DX, DY);
            bool Result = true;
            return Result;
        }

        public static TRect Bounds(int ALeft, int ATop, int AWidth, int AHeight)
        {
            TRect Result = TRect.Bounds(ALeft, ATop, AWidth, AHeight);
            return Result;
        }

        public static TPoint CenterPoint([System.Runtime.InteropServices.In] TRect ARect)
        {
            TPoint Result = ARect.GetCenterPoint();
            return Result;
        }

        public static TPoint Point(int AX, int AY)
        {
            TPoint Result = TPoint.Create(AX, AY);
            return Result;
        }

        public static TSmallPoint SmallPoint(short AX, short AY)
        {
            TSmallPoint Result = TSmallPoint.Create(AX, AY);
            return Result;
        }

        public static TSmallPoint SmallPoint(uint XY)
        {
            TSmallPoint Result = TSmallPoint.Create(XY);
            return Result;
        }

        public static bool PointsEqual(
            [System.Runtime.InteropServices.In] TPoint P1,
            [System.Runtime.InteropServices.In] TPoint P2
        )
        {
            bool Result = P1.Equals(P2);
            return Result;
        }

        public static bool PointsEqual(
            [System.Runtime.InteropServices.In] TSmallPoint P1,
            [System.Runtime.InteropServices.In] TSmallPoint P2
        )
        {
            bool Result = P1.Equals(P2);
            return Result;
        }

        public static bool InvalidPoint(int X, int Y)
        {
            bool Result = TPoint.Create(X, Y).IsInvalid();
            return Result;
        }

        public static bool InvalidPoint([System.Runtime.InteropServices.In] TPoint At)
        {
            bool Result = At.IsInvalid();
            return Result;
        }

        public static bool InvalidPoint([System.Runtime.InteropServices.In] TSmallPoint At)
        {
            bool Result = At.IsInvalid();
            return Result;
        }

        public static void Initialize()
        {
        }
    }
#endif
}

namespace mUtils.Units
{
    public class mUtils
    {
        public const string csfsBold = "|Bold";
        public const string csfsItalic = "|Italic";
        public const string csfsUnderline = "|Underline";
        public const string csfsStrikeout = "|Strikeout";
        public static string EXEDIR;
        public static string WINDIR;
        public static string WINSYSDIR;
        public static string TEMPDIR;
        public static string PROJDIR;

        /// <summary>
        /// The units this class uses are set up first, because Initialize calls into SysUtils and
        /// Windows while the class is loading.
        /// </summary>
        static mUtils()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle);
            Initialize();
        }

        public static string FontToString(Elrevia.Vcl.TFont Font)
        {
            string Result;
            string sFontStyle = "";
            if ((Font.Style & TFontStyles.fsBold) != 0)
            {
                sFontStyle += csfsBold;
            }

            if ((Font.Style & TFontStyles.fsItalic) != 0)
            {
                sFontStyle += csfsItalic;
            }

            if ((Font.Style & TFontStyles.fsUnderline) != 0)
            {
                sFontStyle += csfsUnderline;
            }

            if ((Font.Style & TFontStyles.fsStrikeOut) != 0)
            {
                sFontStyle += csfsStrikeout;
            }

            //remove 1st | if exists
            if ((sFontStyle?.Length ?? 0) > 0)
            {
                if ('|' == sFontStyle[0])
                {
                    sFontStyle = Elrevia.Delphi.Units.System.Copy(sFontStyle, 2, (sFontStyle?.Length ?? 0) - 1);
                }
            }

            //Format
            Result = Elrevia.Vcl.Units.SysUtils.Format("\"%s\", %d, [%s], [%s]", new object[]
                { Font.Name
                , Font.Size
                , sFontStyle
                , Elrevia.Vcl.Units.Graphics.ColorToString(Font.Color)
                }
            );
            return Result;
        }

        public static void StringToFont(string sFont, Elrevia.Vcl.TFont Font)
        {
            int iPos = Elrevia.Delphi.Units.System.Pos(",", sFont);
            // Parsing assumes the layout written by FontToString: "Name", Size, [Styles], [Color].
            // The name starts after the opening quote and stops before the closing quote and
            // comma, hence start 2 and length iPos - 3.
            Font.Name = Elrevia.Delphi.Units.System.Copy(sFont, 2, iPos - 3);
            // Each step removes everything up to and including the comma just read, so the next
            // Pos finds the following field.
            Elrevia.Delphi.Units.System.Delete(ref sFont, 1, iPos);

            iPos = Elrevia.Delphi.Units.System.Pos(",", sFont);
            Font.Size = Elrevia.Vcl.Units.SysUtils.StrToInt(Elrevia.Delphi.Units.System.Copy(sFont, 2, iPos - 2));
            Elrevia.Delphi.Units.System.Delete(ref sFont, 1, iPos);

            iPos = Elrevia.Delphi.Units.System.Pos(",", sFont);
            // Starting at 3 skips the space and the opening bracket; the leading bar lets every
            // style be found with its own bar-prefixed constant, even the first one, which
            // FontToString writes without a bar.
            string sStyle = "|" + Elrevia.Delphi.Units.System.Copy(sFont, 3, iPos - 4);
            Elrevia.Delphi.Units.System.Delete(ref sFont, 1, iPos);

            // Only the color field remains, as " [clRed]"; it starts after the space and bracket
            // and drops the closing bracket.
            Font.Color = Elrevia.Vcl.Units.Graphics.StringToColor(Elrevia.Delphi.Units.System.Copy(sFont, 3, (sFont?.Length ?? 0) - 3));

            // Styles are cleared first so that styles the font already had do not survive when the
            // text lists fewer.
            Font.Style = (Elrevia.Vcl.TFontStyles)0;

            if (Elrevia.Delphi.Units.System.Pos(csfsBold, sStyle) > 0)
            {
                Font.Style = Font.Style | Elrevia.Vcl.TFontStyles.fsBold;
            }

            if (Elrevia.Delphi.Units.System.Pos(csfsItalic, sStyle) > 0)
            {
                Font.Style = Font.Style | Elrevia.Vcl.TFontStyles.fsItalic;
            }

            if (Elrevia.Delphi.Units.System.Pos(csfsUnderline, sStyle) > 0)
            {
                Font.Style = Font.Style | Elrevia.Vcl.TFontStyles.fsUnderline;
            }

            if (Elrevia.Delphi.Units.System.Pos(csfsStrikeout, sStyle) > 0)
            {
                Font.Style = Font.Style | Elrevia.Vcl.TFontStyles.fsStrikeOut;
            }
        }

        public static string BoolToStr(bool Value)
        {
            string Result;
            if (Value)
            {
                Result = "TRUE";
            }
            else
            {
                Result = "FALSE";
            }

            return Result;
        }

        public static long PathFree(string Path)
        {
            int iDrive;
            long Result;
            // A path starting with two backslashes is a network path with no drive letter, so a
            // fixed 1048576 bytes (1 MB) is reported instead of a measured value.
            if (Elrevia.Delphi.Units.System.Pos("\\\\", Path) == 1)
            {
                Result = 1048576;
            }
            else
            {
                // Subtracting 64 maps the upper-case drive letter to the drive number DiskFree
                // expects, so A gives 1 and C gives 3. The path must not be empty and must start
                // with a drive letter.
                iDrive = Elrevia.Delphi.Units.System.UpCase(Path[0]) - 64;
                Result = Elrevia.Vcl.Units.SysUtils.DiskFree((byte)iDrive);
            }

            return Result;
        }

        public static unsafe void MarkFileForDeletion(string FileName)
        {
            System.Text.StringBuilder Buff;
            _OSVERSIONINFO OSInfo = default;

            OSInfo.dwOSVersionInfoSize = (uint)sizeof(_OSVERSIONINFO);

            Elrevia.Vcl.Units.Windows.GetVersionEx(ref OSInfo);
            // Platform id 2 is the NT family, where MoveFileEx with flag 4 and no target deletes
            // the file at the next restart. Other platforms get an entry in the Rename section of
            // wininit.ini instead.
            switch (OSInfo.dwPlatformId)
            {
                case (uint)2:
                    Elrevia.Vcl.Units.Windows.MoveFileEx(FileName, null, 4);

                    break;
                default:
                    Buff = new System.Text.StringBuilder(260);
                    // The wininit.ini entry uses the short path form.
                    Elrevia.Vcl.Units.Windows.GetShortPathName(FileName, Buff, (uint)260);

                    string sFileNameShort = Buff.ToString();

                    Elrevia.Vcl.Units.Windows.GetWindowsDirectory(Buff, (uint)260);
                    string sIniFile = AssertDir(Buff.ToString()) + "wininit.ini";

                    // A key of NUL with the file as its value asks the Windows startup process to
                    // delete that file.
                    Elrevia.Vcl.Units.Windows.WritePrivateProfileString("Rename", "NUL", sFileNameShort, sIniFile);

                    TObjectHelper.Free(Buff);

                    break;
            }
        }

        public static int LaunchAppAndWait(string EXE, string Params, bool Show, bool Wait)
        {
            System.Diagnostics.ProcessStartInfo StartInfo;
            System.Diagnostics.Process Proc;
            int Result = 0;
            StartInfo = new System.Diagnostics.ProcessStartInfo();

            StartInfo.FileName = EXE;
            StartInfo.Arguments = Params;

            if (!Show)
            {
                StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
            }
            else
            {
                StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
            }

            Proc = System.Diagnostics.Process.Start(StartInfo);

            // Without Wait the method returns at once with 0, not an exit code.
            if (Wait)
            {
                //wait until it's loaded
                try
                {
                    // WaitForInputIdle fails for processes without a message loop, such as console
                    // programs; that failure is caught so the wait for exit still happens.
                    Proc.WaitForInputIdle();
                }
                catch (System.Exception E)
                {
                    object Ex = E is System.Runtime.CompilerServices.RuntimeWrappedException
                        ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException
                        : E;

                    // The caught exception is stored and cleared at once, which discards it.
                    Elrevia.Delphi.Units.System.cqc = Ex;
                    Elrevia.Delphi.Units.System.cqc = null;
                }

                //wait until closed
                Proc.WaitForExit();

                Result = Proc.ExitCode;
            }

            TObjectHelper.Free(StartInfo);

            return Result;
        }

        public static string DeAssertDir(string Path)
        {
            string Result = DeAssertDirectoryFormat(Path);

            return Result;
        }

        /// <summary>
        /// Only a single trailing backslash is removed; empty input gives an empty result.
        /// </summary>
        public static string DeAssertDirectoryFormat(string Path)
        {
            string Result;
            if (Elrevia.Delphi.Units.System.WStrCmp(Path, "") == 0)
            {
                Result = "";
            }
            else
            {
                //check for a trailing slash
                if (Path[(Path?.Length ?? 0) - 1] == '\\')
                {
                    Elrevia.Delphi.Units.System.Delete(ref Path, Path?.Length ?? 0, 1);
                }

                Result = Path;
            }

            return Result;
        }

        public static void WipeFolder(string Folder, bool Recurse)
        {
            // The trailing backslash is dropped because the search and child paths add their own
            // separator.
            Folder = DeAssertDirectoryFormat(Folder);

            long iRes;
            TSearchRec SR = default;

            // Attribute mask 63 includes hidden, system and directory entries, so they are listed
            // and wiped too.
            iRes = Elrevia.Vcl.Units.SysUtils.FindFirst(Folder + @"\*.*", 63, ref SR);

            while (iRes == (long)0)
            {
                // Attribute 16 marks a directory. Subfolders are left alone unless Recurse is set;
                // then they are emptied first, because RemoveDir only removes an empty folder.
                if ((SR.Attr & (int)16) != 0)
                {
                    //read for dirs
                    if (Elrevia.Delphi.Units.System.WStrCmp(SR.Name, ".") != 0)
                    {
                        if (Elrevia.Delphi.Units.System.WStrCmp(SR.Name, "..") != 0)
                        {
                            if (Recurse)
                            {
                                WipeFolder(Folder + @"\" + SR.Name, true);
                                Elrevia.Vcl.Units.SysUtils.RemoveDir(Folder + @"\" + SR.Name, false);
                            }
                        }
                    }
                }
                else
                {
                    //only dels
                    if (Elrevia.Delphi.Units.System.WStrCmp(SR.Name, ".") != 0)
                    {
                        if (Elrevia.Delphi.Units.System.WStrCmp(SR.Name, "..") != 0)
                        {
                            // Attributes are reset to normal first, so read-only files can be
                            // deleted.
                            Elrevia.Vcl.Units.Windows.SetFileAttributes(Folder + @"\" + SR.Name, (uint)Elrevia.Vcl.Units.Windows.FILE_ATTRIBUTE_NORMAL);

                            Elrevia.Vcl.Units.SysUtils.DeleteFile(Folder + @"\" + SR.Name);
                        }
                    }
                }

                iRes = Elrevia.Vcl.Units.SysUtils.FindNext(ref SR);
            }

            Elrevia.Vcl.Units.SysUtils.FindClose(ref SR);
        }

        public static Elrevia.Vcl.TStringList FindAllFilesEx(string Path, bool Recurse, bool AllowDir)
        {
            int i;
            int j;
            int k;
            Elrevia.Vcl.TStringList LSub;
            Elrevia.Vcl.TStringList LList = new Elrevia.Vcl.TStringList();
            string sFolder;
            string sMask;
            _WIN32_FIND_DATA FindFileData;

            sFolder = AssertDir(Elrevia.Vcl.Units.SysUtils.ExtractFilePath(Path));
            sMask = Elrevia.Vcl.Units.SysUtils.ExtractFileName(Path);

            // First I search for Subdirectoy , if needed
            k = Elrevia.Vcl.Units.Windows.FindFirstFile(sFolder + @"*.*", out FindFileData);
            if (k == -1)
            {
                // Not found
                Elrevia.Vcl.Units.Windows.FindClose(k);
            }
            else
            {
                do
                {
                    if (Elrevia.Delphi.Units.System.WStrCmp(FindFileData.cFileName, ".") != 0)
                    {
                        if (Elrevia.Delphi.Units.System.WStrCmp(FindFileData.cFileName, "..") != 0)
                        {
                            if ((FindFileData.dwFileAttributes & (uint)Elrevia.Vcl.Units.Windows.FILE_ATTRIBUTE_DIRECTORY) != 0)
                            {
                                // I search in the subdirectory
                                if (Recurse)
                                {
                                    // The same mask is searched for in each subfolder; the
                                    // sublist's entries are appended and the sublist freed here,
                                    // so the caller owns only the returned list.
                                    LSub = FindAllFilesEx(sFolder + FindFileData.cFileName + @"\" + sMask, true, AllowDir);

                                    i = 1;
                                    j = LSub.Count;
                                    if (j >= i)
                                    {
                                        j++;
                                        do
                                        {
                                            LList.Add((string)LSub.get_Strings(i - 1));
                                            i++;
                                        }
                                        while (i != j);
                                    }

                                    LSub.Free();
                                }
                            }
                        }
                    }

                    if (Elrevia.Delphi.Units.System.WStrCmp(FindFileData.cFileName, ".") != 0)
                    {
                        if (Elrevia.Delphi.Units.System.WStrCmp(FindFileData.cFileName, "..") != 0)
                        {
                            if ((FindFileData.dwFileAttributes & (uint)Elrevia.Vcl.Units.Windows.FILE_ATTRIBUTE_DIRECTORY) != 0)
                            {
                                //if in the directory is a directory get it too
                                if (AllowDir)
                                {
                                    // With AllowDir, folders are listed without a trailing
                                    // backslash, mixed in with the files.
                                    LList.Add((string)(sFolder + FindFileData.cFileName));
                                }
                            }
                        }
                    }
                }
                while ((int)Elrevia.Vcl.Units.Windows.FindNextFile(k, out FindFileData) != 0);

                Elrevia.Vcl.Units.Windows.FindClose(k);

                // I search for the files
                k = Elrevia.Vcl.Units.Windows.FindFirstFile(Path, out FindFileData);
                
                if (k == -1)
                {
                    // Not found
                    Elrevia.Vcl.Units.Windows.FindClose(k);
                }
                else
                {
                    do
                    {
                        if (Elrevia.Delphi.Units.System.WStrCmp(FindFileData.cFileName, ".") != 0)
                        {
                            if (Elrevia.Delphi.Units.System.WStrCmp(FindFileData.cFileName, "..") != 0)
                            {
                                if ((FindFileData.dwFileAttributes & (uint)Elrevia.Vcl.Units.Windows.FILE_ATTRIBUTE_DIRECTORY) == 0)
                                {
                                    LList.Add((string)(sFolder + FindFileData.cFileName));
                                }
                            }
                        }
                    }
                    while ((int)Elrevia.Vcl.Units.Windows.FindNextFile(k, out FindFileData) != 0);

                    Elrevia.Vcl.Units.Windows.FindClose(k);
                }
            }

            return LList;
        }

        public static string ExtractFileNameOnly(string Name)
        {
            string Result = string.Empty;

            Name = Elrevia.Vcl.Units.SysUtils.ExtractFileName(Name);

            string sExt = Elrevia.Vcl.Units.SysUtils.ExtractFileExt(Name);

            // The extension is removed where Pos first finds it, so for "a.txt.txt" the first
            // ".txt" is cut and "a.txt" is returned. A name without an extension is left as it is.
            Elrevia.Delphi.Units.System.Delete(ref Name, Elrevia.Delphi.Units.System.Pos(sExt, Name), sExt?.Length ?? 0);

            Result = Name;

            return Result;
        }

        public static string CreateGUID()
        {
            string Result = "";
            System.Guid NewGUID = System.Guid.NewGuid();
            string sTMP = NewGUID.ToString();

            Result = sTMP;

            return Result;
        }

        public static string CreateGUIDUp()
        {
            string Result = "";
            string sGUID = CreateGUID();
            // The GUID text is made upper case and wrapped in braces, the form used in installer
            // tables.
            string sGUID2 = (Elrevia.Delphi.Units.System.WStrCmp(sGUID, null) != 0) ? (sGUID.ToUpper()) : ("");

            Result = @"{" + sGUID2 + @"}";

            return Result;
        }

        /// <summary>
        /// Empty input stays empty rather than becoming a lone backslash, which would point to the
        /// drive root.
        /// </summary>
        public static string AssertDir(string Path)
        {
            string Result;
            if (Elrevia.Delphi.Units.System.WStrCmp(Path, "") == 0)
            {
                Result = "";
            }
            else
            {
                //check for a trailing slash
                if (Path[(Path?.Length ?? 0) - 1] != '\\')
                {
                    Path = Path + "\\";
                }

                Result = Path;
            }

            return Result;
        }

        public static void Initialize()
        {
            // The folder fields always end with a backslash, so callers can add a file name
            // directly. PROJDIR starts empty and is set elsewhere.
            EXEDIR = AssertDir(Elrevia.Vcl.Units.SysUtils.ExtractFilePath(Elrevia.Delphi.Units.System.ParamStr(0)));

            // The buffer has room for 260 characters plus a terminator, the usual path limit these
            // API calls are given.
            System.Text.StringBuilder Buff = new System.Text.StringBuilder(261);

            Elrevia.Vcl.Units.Windows.GetWindowsDirectory(Buff, 260);
            WINDIR = AssertDir(Buff.ToString());

            Elrevia.Vcl.Units.Windows.GetSystemDirectory(Buff, 260);
            WINSYSDIR = AssertDir(Buff.ToString());

            Elrevia.Vcl.Units.Windows.GetTempPath(260, Buff);
            TEMPDIR = AssertDir(Buff.ToString());
            TObjectHelper.Free(Buff);

            // The temp folder is created if it does not exist, so later writes there do not fail.
            Elrevia.Vcl.Units.SysUtils.ForceDirectories(TEMPDIR);

            PROJDIR = "";
        }
    }
}

namespace mextend.Units
{
    public class mextend
    {
        public const string mext = "mext.dll";

        [DllImport("mext.dll", CharSet = CharSet.Ansi, EntryPoint = "ext_Plug_AboutPlug")]
        public static extern void Plug_AboutPlug(string DLL, int Window);

        [DllImport("mext.dll", CharSet = CharSet.Ansi, EntryPoint = "ext_Plug_RunTime")]
        public static extern int ext_Plug_RunTime(int Window, string DLL, string Variables, string State, TPlugProgressIndicator Progress, ref int Return, System.Text.StringBuilder NewVariables);

        [DllImport("mext.dll", CharSet = CharSet.Ansi, EntryPoint = "ext_Plug_CompileTime")]
        public static extern int Plug_CompileTime(string DLL, int MSIHandle, string State, string BuildPath, bool Build, ref bool Fetch);

        [DllImport("mext.dll", CharSet = CharSet.Ansi, EntryPoint = "ext_Plug_DesignTime")]
        public static extern int ext_Plug_DesignTime(string DLL, int Window, string State, System.Text.StringBuilder NewState);

        static mextend()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
            Initialize();
        }

        public static int Plug_RunTime(int Window
            , string DLL
            , string Variables
            , string State
            , TPlugProgressIndicator Progress
            , ref int Return
            , ref string NewVariables
        )
        {
            System.Text.StringBuilder psNewVariables;
            // The first call passes a null buffer so the DLL reports the needed length; the second
            // call fills a buffer of that length plus one for the terminator. The plug-in
            // therefore runs twice, with the same Progress callback and Return reference each
            // time.
            int Result = ext_Plug_RunTime(Window, DLL, Variables, State, Progress, ref Return, null);
            psNewVariables = new System.Text.StringBuilder(Result + 1);

            ext_Plug_RunTime(Window, DLL, Variables, State, Progress, ref Return, psNewVariables);
            NewVariables = psNewVariables.ToString();

            TObjectHelper.Free(psNewVariables);

            return Result;
        }

        public static int Plug_DesignTime(string DLL, int Window, string State, ref string NewState)
        {
            System.Text.StringBuilder psNewState;
            int Result;
            // An empty State is passed to the DLL as null on the sizing call, but the second call
            // below passes State as given.
            if (Elrevia.Delphi.Units.System.WStrCmp(State, "") == 0)
            {
                Result = ext_Plug_DesignTime(DLL, Window, null, null);
            }
            else
            {
                Result = ext_Plug_DesignTime(DLL, Window, State, null);
            }

            // A result of -1 means no new state is returned, so the second call is skipped and
            // NewState keeps the caller's value.
            if (Result != -1)
            {
                psNewState = new System.Text.StringBuilder(Result + 1);
                ext_Plug_DesignTime(DLL, Window, State, psNewState);
                NewState = psNewState.ToString();

                TObjectHelper.Free(psNewState);
            }

            return Result;
        }

        public static void Initialize()
        {
        }
    }
}

namespace mscriptexecthread.Units
{
    public class mscriptexecthread
    {
        public static string thPlugDLL;
        public static string thVariables;
        public static string thState;
        public static bool thCancelled;
        public static int thPrimaryWindowHandle;
        public static int thi;
        public static string ths;
        public static bool thFinished;
        public static int thProgress;
        public static string thProgressText;

        static mscriptexecthread()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Forms).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mextend.Units.mextend).TypeHandle);
            Initialize();
        }

        /// <summary>
        /// Called by the plug-in to report progress. The position and text are kept for the
        /// interface to read, and returning false tells the plug-in to stop once thCancelled is
        /// set.
        /// </summary>
        internal static bool PlugProgress(int Position, string Text)
        {
            thProgress = Position;
            thProgressText = Text;

            bool Result = !thCancelled;

            return Result;
        }

        public static void Initialize()
        {
        }
    }
}
