/*
 * Supplies helpers for file and directory controls: path shortening, directory depth, drive
 * labels, font item height and two directory pickers. MinimizeName calls CutFirstDirectory
 * repeatedly, trading leading folders for an ellipsis until the path fits the canvas width.
 * NetworkVolume falls back to VolumeID when a drive has no network connection. One SelectDirectory
 * overload shows the library's own dialog form and the other shows the shell folder browser; both
 * report success through the return value.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.Vcl.FileCtrl;

namespace Elrevia.Vcl.Units
{
    public class FileCtrl
    {
        public const byte WNTYPE_DRIVE = 1;

        internal static readonly UInt16[] Attributes = new ushort[]{1, 2, 4, 8, 16, 32, 0};

        /// <summary>
        /// Joins Path and S with exactly one backslash: "C:\Dir" gives "C:\Dir\a.txt" and "C:\"
        /// gives "C:\a.txt". Path must be non-empty because its last character is read.
        /// </summary>
        internal static string SlashSep([In] string Path, [In] string S)
        {
            string result;
            if (Path[Path.Length - 1] != '\\')
                result = Path + '\\' + S;
            else
                result = Path + S;
            return result;
        }

        /// <summary>
        /// Removes the first directory of S, marks the gap with "...\" and keeps any leading
        /// backslash. For "\Windows\System\", one call gives "\...\System\". A second call first
        /// drops the four-character marker and then "System\", giving "\...\". S must be non-empty.
        /// </summary>
        internal static void CutFirstDirectory([TFileName] ref string S)
        {
            bool UNCPath;
            int i;

            if (S == "\\")
            {
                S = "";
                return;
            }

            if (S[0] == '\\')
            {
                UNCPath = true;
                Elrevia.Delphi.Units.System.Delete(ref S, 1, 1);
            }
            else
                UNCPath = false;
            // A leading dot is taken to be the "...\" marker left by an earlier call.
            if (S[0] == '.')
                Elrevia.Delphi.Units.System.Delete(ref S, 1, 4);
            i = Elrevia.Delphi.Units.System.Pos("\\", S);
            if (i != 0)
            {
                Elrevia.Delphi.Units.System.Delete(ref S, 1, i);
                S = "...\\" + S;
            }
            else
                S = "";
            if (UNCPath)
                S = '\\' + S;
        }
        
        /// <summary>
        /// Shortens a path name by replacing subdirectories with ellipses.
        /// </summary>
        /// <returns>The name of the file, shortened if necessary.</returns>
        /// <param name="Filename">The name of the file to shorten.</param>
        /// <param name="Canvas">Holds the font used for creating the string.</param>
        /// <param name="MaxLen">The maximum allowable length of the string in pixels.</param>
        [return: TFileName]
        public static string MinimizeName([In] [TFileName] string Filename, TCanvas Canvas, int MaxLen)
        {
            string Root, DirPart;
            string result = Filename;

            DirPart = SysUtils.ExtractFilePath(result);
            string FileName = SysUtils.ExtractFileName(result);
            // A drive prefix such as "C:" is split into Root so that it survives until the folders
            // run out.
            if (DirPart != null && DirPart.Length >= 2 && DirPart[1] == ':')
            {
                Root = Elrevia.Delphi.Units.System.Copy(DirPart, 1, 2);
                Elrevia.Delphi.Units.System.Delete(ref DirPart, 1, 2);
            }
            else
                Root = "";
            // Each pass re-measures the whole string and stops once the string fits or nothing is
            // left to drop, so a file name that alone is wider than MaxLen is still returned.
            // "C:\Windows\System\file.txt" passes through "C:\...\System\file.txt",
            // "C:\...\file.txt" and "...\file.txt" to "file.txt".
            while ((!string.IsNullOrEmpty(DirPart) || !string.IsNullOrEmpty(Root)) && (Canvas.TextWidth(result) > MaxLen) )
            {
                if (DirPart == "\\...\\")
                {
                    Root = "";
                    DirPart = "...\\";
                }
                else if (string.IsNullOrEmpty(DirPart))
                    Root = "";
                else
                    CutFirstDirectory(ref DirPart);
                result = Root + DirPart + FileName;
            }
            return result;
        }
        
        /// <summary>Returns the volume ID for the given drive character.</summary>
        internal static string VolumeID(char DriveChar)
        {
            StringBuilder VolName = null;

            // Critical-error mode keeps Windows from showing an error dialog for a drive without
            // media. The previous mode is restored in finally, even if the lookup throws.
            uint OldMode = Windows.SetErrorMode(Windows.SEM_FAILCRITICALERRORS);
            try
            {
                VolName = new StringBuilder(Windows.MAX_PATH);
                uint x, y;
                string result;
                if ((int)Windows.GetVolumeInformation(DriveChar.ToString() + ":\\", VolName,
                  VolName.Capacity, IntPtr.Zero, out x, out y, null, 0) != 0)
                    result = VolName.ToString();
                else
                    result = "";
                // The label takes the case of DriveChar and is then bracketed: label "Data" on 'c'
                // gives "[data]", and a failed lookup gives "[]".
                if (DriveChar < 'a')
                {
                    string str01;
                    if (result != null)
                        str01 = result.ToUpper();
                    else
                        str01 = "";
                    result = str01;
                }
                else
                {
                    string str02;
                    if (result != null)
                        str02 = result.ToLower();
                    else
                        str02 = "";
                    result = str02;
                }

                result = SysUtils.Format("[%s]", new object[] { result });
                return result;
            }
            finally
            {
                Windows.SetErrorMode(OldMode);
            }
        }

        /// <summary>Returns the volume ID for the given drive character.</summary>
        internal static string NetworkVolume(char DriveChar)
        {
            var ReturnString = new StringBuilder(Windows.MAX_PATH);

            string result;
            string connectName = new string(new char[] { Elrevia.Delphi.Units.System.UpCase(DriveChar), ':', '\0' });

            uint Capacity = (uint)ReturnString.Capacity;
            // Capacity passes the buffer size in characters. A connected drive yields its remote
            // name, with VolumeID's case rule but no brackets. Any other result falls back to the
            // local label.
            if (Windows.WNetGetConnection(connectName, ReturnString, ref Capacity) == Windows.NO_ERROR)
            {
                result = ReturnString.ToString();
                if (DriveChar < 'a')
                {
                    string str01;
                    if (result != null)
                        str01 = result.ToUpper();
                    else
                        str01 = "";
                    result = str01;
                }
                else
                {
                    string str02;
                    if (result != null)
                        str02 = result.ToLower();
                    else
                        str02 = "";
                    result = str02;
                }
            }
            else
                result = VolumeID(DriveChar);
            return result;
        }

        internal static int GetItemHeight(TFont Font)
        {
            // The font stays selected into the screen DC only long enough to read its metrics. The
            // previous object goes back in before the DC is released.
            uint dc = Windows.GetDC(0);
            uint fontHandle = Windows.SelectObject(dc, Font.Handle);
            tagTEXTMETRIC metrics;
            int result;
                        
            Windows.GetTextMetrics(dc, out metrics);
            Windows.SelectObject(dc, fontHandle);
            Windows.ReleaseDC(0, dc);
            result = metrics.tmHeight;
            return result;
        }

        /// <summary>
        /// Counts the backslashes in PathName: "C:\Windows\System" has them at indexes 2 and 10 and
        /// gives 2. A path with no separator gives 0.
        /// </summary>
        internal static int DirLevel([In] string PathName)
        {
            int result, i;
            int Indent = 0;
            int L = PathName != null ? PathName.Length : 0;
            // i is the 0-based index of the current backslash. The next search starts at 1-based
            // position i + 2, just past it.
            i = Elrevia.Delphi.Units.System.Pos(@"\", PathName) - 1;
            if (i >= 0)
            {
                do
                {
                    Indent++;
                    if (i < L - 1)
                        i = StrUtils.PosEx(@"\", PathName, i + 2) - 1;
                    else
                        i = -1;
                } while (i >= 0);
            }
            result = Indent;
            return result;
        }
        
        public static bool SelectDirectory(ref string Directory, TSelectDirOpts Options, int HelpCtx)
        {
            var Temp = new TSelectDirDlg(Forms.Application);
            try
            {
                Temp.Directory = Directory;
                Temp.AllowCreate = (Options & TSelectDirOpts.sdAllowCreate) != 0;
                Temp.Prompt = (Options & TSelectDirOpts.sdPrompt) != 0;
                // At anything other than 96 pixels per inch, the form is scaled and re-centred,
                // and the file list switches to its parent font in gray text.
                if (Forms.Screen.PixelsPerInch != 96)
                {
                    Temp.ScaleBy(Forms.Screen.PixelsPerInch, 96);
                    Temp.FileList.ParentFont = true;
                    Temp.Left = (Forms.Screen.Width / 2) - (Temp.Width / 2);
                    Temp.Top = (Forms.Screen.Height / 2) - (Temp.Height / 2);
                    Temp.FileList.Font.Color = TColor.clGrayText;
                }
                // Without a help context the help button is hidden and the other two buttons
                // shift: OK takes Cancel's place and Cancel takes Help's.
                if (HelpCtx == 0)
                {
                    Temp.HelpButton.Visible = false;
                    Temp.OKButton.Left = Temp.CancelButton.Left;
                    Temp.CancelButton.Left = Temp.HelpButton.Left;
                }
                else
                    Temp.HelpContext = (THelpContext)HelpCtx;
                // Directory changes only on mrOk, and only then does sdPerformCreate create it.
                bool Result = Temp.ShowModal() == (int)TModalResult.mrOk;
                if (Result)
                {
                    Directory = Temp.Directory;
                    if ((Options & TSelectDirOpts.sdPerformCreate) != 0)
                        ForceDirectories(Directory);
                }
                return Result;
            }
            finally
            {
                Temp.Free();
            }
        }

        public static bool SelectDirectory([In] string Caption, [In] string Root, ref string Directory, TSelectDirExtOpts Options = TSelectDirExtOpts.sdNewUI, TWinControl Parent = null)
        {
            int Mode;
            TSelectDirCallback Callback;
            object ActiveWindow;
            uint OldMode;
            _browseinfo BrowseInfo = new _browseinfo();
            IntPtr s, RootId;
            IMalloc Allocator = default;
            IShellFolder ShellFolder = default;
            uint Attr = default, ItemIDLength = default;
            IntPtr DisplayBuffer;
            bool result = false;
            
            // A start directory that does not exist is cleared, and cancelling leaves it cleared.
            // If the shell allocator is unavailable, the method returns false without a dialog.
            if (!DirectoryExists(Directory))
                Directory = "";
            if (ShlObj.SHGetMalloc(ref Allocator) == 0 && Allocator != null)
            {
                
                // Holds the display name and later the chosen path. It is freed in the outer
                // finally.
                DisplayBuffer = Marshal.AllocHGlobal(Windows.MAX_PATH * Marshal.SystemDefaultCharSize);
                try
                {
                    RootId = System.IntPtr.Zero;
                    // A non-empty Root is parsed through the desktop folder into an item ID list
                    // that limits browsing. Otherwise pidlRoot stays zero.
                    if (Root != null && Root.Length != 0)
                    {
                        ShlObj.SHGetDesktopFolder(ref ShellFolder);
                        ShellFolder.ParseDisplayName(Forms.Application.Handle, IntPtr.Zero, Root, out ItemIDLength, out RootId, ref Attr);
                    }
                    if (Parent == null || !Parent.HandleAllocated())
                        BrowseInfo.hwndOwner = Forms.Application.Handle;
                    else
                        BrowseInfo.hwndOwner = Parent.Handle;
                    BrowseInfo.pidlRoot = RootId;
                    BrowseInfo.pszDisplayName = DisplayBuffer;
                    BrowseInfo.lpszTitle = Caption;
                    // Only file-system folders can be returned. The new-folder button is
                    // suppressed unless sdNewFolder is set.
                    BrowseInfo.ulFlags = ShlObj.BIF_RETURNONLYFSDIRS;
                    if ((Options & TSelectDirExtOpts.sdNewUI) != 0)
                        BrowseInfo.ulFlags |= ShlObj.BIF_NEWDIALOGSTYLE;
                    if ((Options & TSelectDirExtOpts.sdNewFolder) == 0)
                        BrowseInfo.ulFlags |= ShlObj.BIF_NONEWFOLDERBUTTON;
                    if ((Options & TSelectDirExtOpts.sdShowEdit) != 0)
                        BrowseInfo.ulFlags |= ShlObj.BIF_EDITBOX;
                    if ((Options & TSelectDirExtOpts.sdShowShares) != 0)
                        BrowseInfo.ulFlags |= ShlObj.BIF_SHAREABLE;
                    if ((Options & TSelectDirExtOpts.sdShowFiles) != 0)
                        BrowseInfo.ulFlags |= ShlObj.BIF_BROWSEINCLUDEFILES;
                    if ((Options & TSelectDirExtOpts.sdValidateDir) != 0)
                        BrowseInfo.ulFlags |= ShlObj.BIF_VALIDATE;
                    Callback = new TSelectDirCallback(Directory);
                    try
                    {
                        BrowseInfo.lpfn = Callback.SelectDirCB;
                        BrowseInfo.lParam = 0;
                        // The new dialog style needs a single-threaded COM apartment. If the
                        // thread already belongs to another apartment, RPC_E_CHANGED_MODE comes
                        // back and the flag is dropped, so the older dialog appears.
                        if ((Options & TSelectDirExtOpts.sdNewUI) != 0)
                        {
                            Mode = ActiveX.CoInitializeEx(IntPtr.Zero, ActiveX.COINIT_APARTMENTTHREADED);
                            if (Mode == Windows.RPC_E_CHANGED_MODE)
                            {
                                BrowseInfo.ulFlags &= ~(uint)ShlObj.BIF_NEWDIALOGSTYLE;
                            }
                        }
                        try
                        {
                            // Other task windows are disabled so that the browser acts modally.
                            // They and the error mode are restored even if the call throws.
                            ActiveWindow = Forms.DisableTaskWindows(0);
                            OldMode = Windows.SetErrorMode(Windows.SEM_FAILCRITICALERRORS);
                            try
                            {
                                s = ShlObj.SHBrowseForFolder(ref BrowseInfo);
                            }
                            finally
                            {
                                Windows.SetErrorMode(OldMode);
                                Forms.EnableTaskWindows(ActiveWindow);
                            }
                        }
                        finally
                        {
                            // COM is uninitialised only for the new-UI path, and only on a
                            // single-threaded apartment thread.
                            if ((Options & TSelectDirExtOpts.sdNewUI) != 0)
                            {
                                if (System.Threading.Thread.CurrentThread.ApartmentState == System.Threading.ApartmentState.STA)
                                {
                                    ActiveX.CoUninitialize();
                                }
                            }
                        }
                    }
                    finally
                    {
                        Callback.Free();
                    }
                    // A zero item ID list means no folder was chosen. Otherwise the list is
                    // converted into DisplayBuffer and freed with the shell allocator before
                    // Directory is read back.
                    result = !(s == System.IntPtr.Zero);
                    if (result)
                    {
                        ShlObj.SHGetPathFromIDList(s, DisplayBuffer);
                        Allocator.Free(s);
                        Directory = Marshal.PtrToStringAuto(DisplayBuffer);
                    }
                }
                finally
                {
                    Marshal.FreeHGlobal(DisplayBuffer);
                }
            }
            return result;
        }

        public static bool DirectoryExists([In] string Name)
        {
            var result = SysUtils.DirectoryExists(Name);
            return result;
        }

        /// <summary>
        /// Create the directory Dir if it does not exist.
        /// </summary>
        /// <returns>Returns True if successful.</returns>
        /// <seealso cref="DirectoryExists"/>
        public static bool ForceDirectories([In] string Dir)
        {
            var result = SysUtils.ForceDirectories(Dir);
            return result;
        }
    }
}
