// Stand-in for shell32.dll (ShellExecute through Process.Start, file information, the folder
// browser on the Windows Forms FolderBrowserDialog), ole32.dll (CoInitializeEx), comdlg32.dll (the
// open/save/colour/font/print dialogs on their Windows Forms counterparts), comctl32.dll (control
// initialisation, image-list drawing), winmm.dll (PlaySound, mciSendString through SoundPlayer) and
// hhctrl.ocx (HtmlHelp: the help file opened by the desktop's viewer).
namespace Elrevia.Vcl.ShellAPI
{
  using System;
  using System.Diagnostics;
  using System.Drawing;
  using System.IO;
  using Elrevia.Vcl.Windows;

  public partial class Unit
  {
    /// <summary>Opens a document, folder, URL or program; more than 32 on success, else an SE_ERR_ code.</summary>
    public static int ShellExecute([HWND] uint hWnd, string Operation, string FileName, string Parameters, string Directory, int ShowCmd)
    {
      try
      {
        string F = FileName ?? "";
        if (Path.DirectorySeparatorChar != '\\' && F.IndexOf("://", StringComparison.Ordinal) < 0 && !F.StartsWith("mailto:", StringComparison.OrdinalIgnoreCase))
          F = F.Replace('\\', Path.DirectorySeparatorChar);
        // A program named without its extension is found as Windows does, with ".exe".
        if (!File.Exists(F) && Path.GetExtension(F) == "" && File.Exists(F + ".exe")) F += ".exe";
        ProcessStartInfo S = new ProcessStartInfo(F, Parameters ?? "");
        S.UseShellExecute = true;
        // Off Windows a document, folder or URL (anything but a program) goes to the desktop's opener.
        if (Path.DirectorySeparatorChar != '\\' && !(File.Exists(F) && F.EndsWith(".exe", StringComparison.OrdinalIgnoreCase)))
          S = new ProcessStartInfo("xdg-open", "\"" + F + "\"") { UseShellExecute = false };
        if (!string.IsNullOrEmpty(Operation) && !string.Equals(Operation, "open", StringComparison.OrdinalIgnoreCase)) S.Verb = Operation;
        if (!string.IsNullOrEmpty(Directory)) S.WorkingDirectory = Directory.Trim('"').Replace('\\', Path.DirectorySeparatorChar);
        S.WindowStyle = ShowCmd == Elrevia.Vcl.Windows.Unit.SW_HIDE ? ProcessWindowStyle.Hidden
          : ShowCmd == Elrevia.Vcl.Windows.Unit.SW_SHOWMINIMIZED || ShowCmd == Elrevia.Vcl.Windows.Unit.SW_MINIMIZE ? ProcessWindowStyle.Minimized
          : ShowCmd == Elrevia.Vcl.Windows.Unit.SW_SHOWMAXIMIZED ? ProcessWindowStyle.Maximized : ProcessWindowStyle.Normal;
        Process.Start(S);
        return 42;
      }
      catch (System.ComponentModel.Win32Exception E) { return E.NativeErrorCode == 5 ? SE_ERR_ACCESSDENIED : E.NativeErrorCode == 1155 ? SE_ERR_NOASSOC : SE_ERR_FNF; }
      catch (Exception) { return SE_ERR_FNF; }
    }

    /// <summary>The form with no parameters (a null pointer).</summary>
    public static int ShellExecute([HWND] uint hWnd, string Operation, string FileName, IntPtr Parameters, string Directory, int ShowCmd)
    {
      return ShellExecute(hWnd, Operation, FileName, Parameters == IntPtr.Zero ? null : System.Runtime.InteropServices.Marshal.PtrToStringAuto(Parameters), Directory, ShowCmd);
    }

    /// <summary>The icon, display name and type of a file or of a folder's item id list (a path, as
    /// SHBrowseForFolder hands them out here). With SHGFI_SYSICONINDEX the result is the handle of
    /// the system image list (a Windows Forms ImageList in the GDI handle table, small or large) and
    /// iIcon the file's image in it.</summary>
    public static unsafe uint SHGetFileInfo(string pszPath, uint dwFileAttributes, out _SHFILEINFO psfi, uint cbFileInfo, uint uFlags)
    {
      psfi = new _SHFILEINFO();
      string P = (pszPath ?? "").Replace('\\', Path.DirectorySeparatorChar);
      bool Dir = (dwFileAttributes & Elrevia.Vcl.Windows.Unit.FILE_ATTRIBUTE_DIRECTORY) != 0 || System.IO.Directory.Exists(P);
      bool Exists = File.Exists(P) || System.IO.Directory.Exists(P);
      if (!Exists && (uFlags & SHGFI_USEFILEATTRIBUTES) == 0 && P.Length > 0) return 0;
      if ((uFlags & (SHGFI_ICON | SHGFI_SYSICONINDEX)) != 0)
      {
        int Index = P.Length == 0 ? 0 : SystemImageIndex(P, Dir);
        psfi.iIcon = Index;
        if ((uFlags & SHGFI_ICON) != 0)
          psfi.hIcon = Elrevia.Vcl.Windows.Unit.AddGdi(Icon.FromHandle(((Bitmap)SystemImages((uFlags & SHGFI_SMALLICON) != 0).Images[Index]).GetHicon()));
      }
      string Name = Path.GetFileName(P.TrimEnd(Path.DirectorySeparatorChar));
      string Ext = Path.GetExtension(P).TrimStart('.').ToUpperInvariant();
      string Type = Dir ? "File Folder" : Ext.Length > 0 ? Ext + " File" : "File";
      fixed (char* D = psfi.szDisplayName) Fill(D, 260, Name);
      fixed (char* T = psfi.szTypeName) Fill(T, 80, Type);
      if ((uFlags & SHGFI_SYSICONINDEX) != 0) return (uFlags & SHGFI_SMALLICON) != 0 ? SmallListHandle : LargeListHandle;
      return 1;
    }

    /// <summary>The system image lists: image 0 is a document, 1 a folder; the others are the
    /// icons of the file types met so far (by extension; programs and icons by path).</summary>
    private static readonly System.Windows.Forms.ImageList SmallList = NewList(16), LargeList = NewList(32);
    private static readonly uint SmallListHandle = Elrevia.Vcl.Windows.Unit.AddGdi(SmallList), LargeListHandle = Elrevia.Vcl.Windows.Unit.AddGdi(LargeList);
    private static readonly System.Collections.Generic.Dictionary<string, int> SystemIndexes = new System.Collections.Generic.Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
    private static System.Windows.Forms.ImageList SystemImages(bool Small) { return Small ? SmallList : LargeList; }
    private static System.Windows.Forms.ImageList NewList(int Size)
    {
      System.Windows.Forms.ImageList L = new System.Windows.Forms.ImageList { ImageSize = new Size(Size, Size), ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit };
      L.Images.Add(SystemIcons.WinLogo.ToBitmap());
      Bitmap F = new Bitmap(Size, Size);
      using (Graphics G = Graphics.FromImage(F))
      {
        G.FillRectangle(Brushes.Goldenrod, 1, Size / 5, Size / 2, Size / 5);
        G.FillRectangle(Brushes.Gold, 1, Size * 3 / 10, Size - 2, Size * 6 / 10);
        G.DrawRectangle(Pens.DarkGoldenrod, 1, Size * 3 / 10, Size - 3, Size * 6 / 10 - 1);
      }
      L.Images.Add(F);
      return L;
    }
    private static int SystemImageIndex(string P, bool Dir)
    {
      if (Dir) return 1;
      string Ext = Path.GetExtension(P);
      string Key = Ext.Equals(".exe", StringComparison.OrdinalIgnoreCase) || Ext.Equals(".ico", StringComparison.OrdinalIgnoreCase) ? P : Ext;
      lock (SystemIndexes)
      {
        int I;
        if (SystemIndexes.TryGetValue(Key, out I)) return I;
        Icon Ic = null;
        try { if (File.Exists(P)) Ic = Icon.ExtractAssociatedIcon(P); }
        catch (Exception) { }
        if (Ic == null) return 0;
        SmallList.Images.Add(new Icon(Ic, 16, 16).ToBitmap());
        LargeList.Images.Add(Ic.ToBitmap());
        return SystemIndexes[Key] = SmallList.Images.Count - 1;
      }
    }
    public static uint SHGetFileInfo(IntPtr pidl, uint dwFileAttributes, out _SHFILEINFO psfi, uint cbFileInfo, uint uFlags)
    {
      string P = pidl == IntPtr.Zero ? "" : System.Runtime.InteropServices.Marshal.PtrToStringAuto(pidl);
      return SHGetFileInfo(P, dwFileAttributes | ((uFlags & SHGFI_PIDL) != 0 ? (uint)SHGFI_USEFILEATTRIBUTES : 0), out psfi, cbFileInfo, uFlags);
    }
    public static uint SHGetFileInfo(string pszPath, int dwFileAttributes, out _SHFILEINFO psfi, uint cbFileInfo, int uFlags)
    {
      return SHGetFileInfo(pszPath, (uint)dwFileAttributes, out psfi, cbFileInfo, (uint)uFlags);
    }
    private static unsafe void Fill(char* D, int Size, string S)
    {
      int N = Math.Min(S.Length, Size - 1);
      for (int I = 0; I < N; I++) D[I] = S[I];
      D[N] = '\0';
    }
  }
}

namespace Elrevia.Vcl.ShlObj
{
  using System;
  using System.IO;
  using System.Runtime.InteropServices;
  using System.Text;
  using System.Windows.Forms;
  using Elrevia.Vcl.ActiveX;
  using Elrevia.Vcl.Windows;

  public partial class Unit
  {
    /// <summary>Item id lists are the folder's path in global memory here (freed through IMalloc).</summary>
    private static IntPtr PidlOf(string Path) { return Marshal.StringToHGlobalAuto(Path ?? ""); }
    private static string PathOfPidl(IntPtr Pidl) { return Pidl == IntPtr.Zero ? "" : Marshal.PtrToStringAuto(Pidl); }

    /// <summary>The folder browser (FolderBrowserDialog): the chosen folder's id list, or zero when cancelled.</summary>
    public static IntPtr SHBrowseForFolder(ref _browseinfo lpbi)
    {
      using (FolderBrowserDialog D = new FolderBrowserDialog())
      {
        D.Description = lpbi.lpszTitle ?? "";
        D.ShowNewFolderButton = (lpbi.ulFlags & BIF_NONEWFOLDERBUTTON) == 0;
        string Root = PathOfPidl(lpbi.pidlRoot);
        if (Root.Length > 0 && Directory.Exists(Root)) D.SelectedPath = Root;
        Control Owner = lpbi.hwndOwner == 0 ? null : Control.FromHandle(new IntPtr(lpbi.hwndOwner));
        DialogResult R = Owner != null ? D.ShowDialog(Owner) : D.ShowDialog();
        if (R != DialogResult.OK) return IntPtr.Zero;
        if (lpbi.pszDisplayName != IntPtr.Zero)
        {
          byte[] Name = Marshal.SystemDefaultCharSize == 2 ? Encoding.Unicode.GetBytes(System.IO.Path.GetFileName(D.SelectedPath) + "\0")
            : Encoding.Default.GetBytes(System.IO.Path.GetFileName(D.SelectedPath) + "\0");
          Marshal.Copy(Name, 0, lpbi.pszDisplayName, Math.Min(Name.Length, 260 * Marshal.SystemDefaultCharSize));
        }
        return PidlOf(D.SelectedPath);
      }
    }

    /// <summary>Copies the path of an id list into a buffer of MAX_PATH characters.</summary>
    public static BOOL SHGetPathFromIDList(IntPtr pidl, IntPtr pszPath)
    {
      string P = PathOfPidl(pidl);
      byte[] B = Marshal.SystemDefaultCharSize == 2 ? Encoding.Unicode.GetBytes(P + "\0") : Encoding.Default.GetBytes(P + "\0");
      Marshal.Copy(B, 0, pszPath, Math.Min(B.Length, Elrevia.Vcl.Windows.Unit.MAX_PATH * Marshal.SystemDefaultCharSize));
      return P.Length > 0;
    }
    public static BOOL SHGetPathFromIDList(IntPtr pidl, StringBuilder pszPath)
    {
      string P = PathOfPidl(pidl);
      pszPath.Length = 0;
      pszPath.Append(P);
      return P.Length > 0;
    }

    /// <summary>The id list of a special folder (the virtual ones, My Computer and the network, as the file system root).</summary>
    public static int SHGetSpecialFolderLocation([HWND] uint hwndOwner, int nFolder, ref IntPtr ppidl)
    {
      string P;
      switch (nFolder)
      {
        case CSIDL_DRIVES: case CSIDL_NETWORK: case CSIDL_NETHOOD: P = System.IO.Path.GetPathRoot(Environment.CurrentDirectory); break;
        case CSIDL_DESKTOP: case CSIDL_DESKTOPDIRECTORY: P = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory); break;
        case CSIDL_PERSONAL: P = Environment.GetFolderPath(Environment.SpecialFolder.Personal); break;
        case CSIDL_APPDATA: P = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData); break;
        case CSIDL_LOCAL_APPDATA: P = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData); break;
        case CSIDL_COMMON_APPDATA: P = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData); break;
        case CSIDL_PROGRAM_FILES: P = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles); break;
        case CSIDL_FONTS: P = Environment.GetFolderPath(Environment.SpecialFolder.Fonts); break;
        default: P = ""; break;
      }
      if (string.IsNullOrEmpty(P)) { ppidl = IntPtr.Zero; return unchecked((int)0x80004005); }
      ppidl = PidlOf(P);
      return 0;
    }

    public static int SHGetMalloc(ref IMalloc ppMalloc) { ppMalloc = new HGlobalMalloc(); return 0; }
    public static int SHGetDesktopFolder(ref IShellFolder ppshf) { ppshf = new DesktopFolder(); return 0; }

    /// <summary>The task allocator over global memory.</summary>
    private sealed class HGlobalMalloc : IMalloc
    {
      public IntPtr Alloc(int cb) { return Marshal.AllocHGlobal(cb); }
      public IntPtr Realloc(IntPtr pv, int cb) { return Marshal.ReAllocHGlobal(pv, new IntPtr(cb)); }
      public void Free(IntPtr pv) { if (pv != IntPtr.Zero) Marshal.FreeHGlobal(pv); }
      public int GetSize(IntPtr pv) { return -1; }
      public int DidAlloc(IntPtr pv) { return -1; }
      public void HeapMinimize() { }
    }

    /// <summary>The desktop folder: a display name (a path) parses to its id list.</summary>
    private sealed class DesktopFolder : IShellFolder
    {
      public int ParseDisplayName(uint hwndOwner, IntPtr pbcReserved, string lpszDisplayName, out uint pchEaten, out IntPtr ppidl, ref uint pdwAttributes)
      {
        string P = (lpszDisplayName ?? "").Replace('\\', System.IO.Path.DirectorySeparatorChar);
        pchEaten = (uint)(lpszDisplayName ?? "").Length;
        if (!Directory.Exists(P) && !File.Exists(P)) { ppidl = IntPtr.Zero; return unchecked((int)0x80070002); }
        ppidl = PidlOf(P);
        return 0;
      }
    }
  }
}

namespace Elrevia.Vcl.ActiveX
{
  using System;
  using System.Threading;

  public partial class Unit
  {
    /// <summary>COM is initialised by the runtime; reports S_FALSE (already initialised) or
    /// RPC_E_CHANGED_MODE when the thread's apartment differs from the one asked for.</summary>
    public static int CoInitializeEx(IntPtr pvReserved, int coInit)
    {
      ApartmentState Want = (coInit & COINIT_APARTMENTTHREADED) != 0 ? ApartmentState.STA : ApartmentState.MTA;
      ApartmentState Have = Thread.CurrentThread.GetApartmentState();
      return Have == ApartmentState.Unknown || Have == Want ? 1 : Elrevia.Vcl.Windows.Unit.RPC_E_CHANGED_MODE;
    }
    public static int CoInitializeEx(IntPtr pvReserved, uint coInit) { return CoInitializeEx(pvReserved, (int)coInit); }
    public static void CoUninitialize() { }
  }
}

namespace Elrevia.Vcl.CommDlg
{
  using System;
  using System.Drawing;
  using System.IO;
  using System.Runtime.InteropServices;
  using System.Text;
  using System.Windows.Forms;
  using Elrevia.Vcl.Windows;

  public partial class Unit
  {
    private static IWin32Window OwnerOf(uint hWnd) { return hWnd == 0 ? null : Control.FromHandle(new IntPtr(hWnd)); }
    private static DialogResult Show(CommonDialog D, uint Owner)
    {
      IWin32Window O = OwnerOf(Owner);
      return O != null ? D.ShowDialog(O) : D.ShowDialog();
    }

    /// <summary>Runs the open or save dialog on the record DialogData points to: its filter, initial
    /// folder, title and options go in; the chosen names (folder and names zero-separated when several)
    /// and the filter index come back in lpstrFile and nFilterIndex.</summary>
    private static LongBool FileDialog(IntPtr DialogData, FileDialog D)
    {
      tagOFN O = (tagOFN)Marshal.PtrToStructure(DialogData, typeof(tagOFN));
      using (D)
      {
        // The filter is description/pattern pairs, each ended by a zero, up to an empty one.
        var F = new System.Collections.Generic.List<string>();
        for (IntPtr P = O.lpstrFilter; P != IntPtr.Zero && Marshal.PtrToStringAuto(P) != ""; P += StdWindows.Bytes(F[F.Count - 1]).Length + Marshal.SystemDefaultCharSize)
          F.Add(Marshal.PtrToStringAuto(P));
        if (F.Count >= 2) { StringBuilder S = new StringBuilder(); for (int I = 0; I + 1 < F.Count; I += 2) S.Append(S.Length > 0 ? "|" : "").Append(F[I]).Append('|').Append(F[I + 1]); D.Filter = S.ToString(); }
        D.FilterIndex = (int)Math.Max(1, O.nFilterIndex);
        if (!string.IsNullOrEmpty(O.lpstrInitialDir)) D.InitialDirectory = O.lpstrInitialDir.Replace('\\', Path.DirectorySeparatorChar);
        if (!string.IsNullOrEmpty(O.lpstrTitle)) D.Title = O.lpstrTitle;
        if (!string.IsNullOrEmpty(O.lpstrDefExt)) D.DefaultExt = O.lpstrDefExt;
        string Initial = O.lpstrFile == IntPtr.Zero ? "" : Marshal.PtrToStringAuto(O.lpstrFile);
        if (!string.IsNullOrEmpty(Initial)) D.FileName = Initial;
        D.CheckFileExists = (O.Flags & OFN_FILEMUSTEXIST) != 0;
        D.CheckPathExists = (O.Flags & OFN_PATHMUSTEXIST) != 0;
        D.RestoreDirectory = (O.Flags & OFN_NOCHANGEDIR) != 0;
        D.DereferenceLinks = (O.Flags & OFN_NODEREFERENCELINKS) == 0;
        if (D is OpenFileDialog) ((OpenFileDialog)D).Multiselect = (O.Flags & OFN_ALLOWMULTISELECT) != 0;
        if (D is SaveFileDialog) { ((SaveFileDialog)D).OverwritePrompt = (O.Flags & OFN_OVERWRITEPROMPT) != 0; ((SaveFileDialog)D).CreatePrompt = (O.Flags & OFN_CREATEPROMPT) != 0; }
        if (Show(D, O.hWndOwner) != DialogResult.OK) return LongBool.False;
        string Result;
        if (D.FileNames.Length > 1)
        {
          StringBuilder S = new StringBuilder(Path.GetDirectoryName(D.FileNames[0]));
          foreach (string N in D.FileNames) S.Append('\0').Append(Path.GetFileName(N));
          Result = S.Append('\0').ToString();
        }
        else Result = D.FileName;
        byte[] B = Marshal.SystemDefaultCharSize == 2 ? Encoding.Unicode.GetBytes(Result + "\0") : Encoding.Default.GetBytes(Result + "\0");
        if (O.lpstrFile != IntPtr.Zero) Marshal.Copy(B, 0, O.lpstrFile, (int)Math.Min(B.Length, O.nMaxFile * Marshal.SystemDefaultCharSize));
        O.nFilterIndex = (uint)D.FilterIndex;
        O.nFileOffset = (ushort)Math.Max(0, D.FileName.Length - Path.GetFileName(D.FileName).Length);
        string Ext = Path.GetExtension(D.FileName);
        O.nFileExtension = (ushort)(Ext.Length > 0 ? D.FileName.Length - Ext.Length + 1 : 0);
        Marshal.StructureToPtr(O, DialogData, false);
        return (LongBool)(-1);
      }
    }
    public static LongBool GetOpenFileName(IntPtr DialogData) { return FileDialog(DialogData, new OpenFileDialog()); }
    public static LongBool GetSaveFileName(IntPtr DialogData) { return FileDialog(DialogData, new SaveFileDialog()); }

    /// <summary>The colour dialog (ColorDialog) on a CHOOSECOLOR record.</summary>
    public static LongBool ChooseColor(IntPtr DialogData)
    {
      tagCHOOSECOLOR C = (tagCHOOSECOLOR)Marshal.PtrToStructure(DialogData, typeof(tagCHOOSECOLOR));
      using (ColorDialog D = new ColorDialog())
      {
        D.Color = ColorTranslator.FromWin32((int)C.rgbResult);
        D.FullOpen = (C.Flags & CC_FULLOPEN) != 0;
        D.AllowFullOpen = (C.Flags & CC_PREVENTFULLOPEN) == 0;
        D.SolidColorOnly = (C.Flags & CC_SOLIDCOLOR) != 0;
        if (C.lpCustColors != IntPtr.Zero) { int[] Custom = new int[16]; Marshal.Copy(C.lpCustColors, Custom, 0, 16); D.CustomColors = Custom; }
        if (Show(D, C.hWndOwner) != DialogResult.OK) return LongBool.False;
        C.rgbResult = (uint)ColorTranslator.ToWin32(D.Color);
        if (C.lpCustColors != IntPtr.Zero) Marshal.Copy(D.CustomColors, 0, C.lpCustColors, Math.Min(16, D.CustomColors.Length));
        Marshal.StructureToPtr(C, DialogData, false);
        return (LongBool)(-1);
      }
    }

    /// <summary>The font dialog (FontDialog) on a CHOOSEFONT record and the LOGFONT it points to.</summary>
    public static LongBool ChooseFont(IntPtr DialogData)
    {
      tagCHOOSEFONT C = (tagCHOOSEFONT)Marshal.PtrToStructure(DialogData, typeof(tagCHOOSEFONT));
      using (FontDialog D = new FontDialog())
      {
        if (C.lpLogFont != IntPtr.Zero && (C.Flags & CF_INITTOLOGFONTSTRUCT) != 0)
        {
          tagLOGFONT L = (tagLOGFONT)Marshal.PtrToStructure(C.lpLogFont, typeof(tagLOGFONT));
          uint H = Elrevia.Vcl.Windows.Unit.CreateFontIndirect(ref L);
          Font F = Elrevia.Vcl.Windows.Unit.GdiObjectOf(H) as Font;
          if (F != null) D.Font = new Font(F.FontFamily, F.Size, F.Style, F.Unit, F.GdiCharSet);
          Elrevia.Vcl.Windows.Unit.DeleteObject(H);
        }
        D.ShowEffects = (C.Flags & CF_EFFECTS) != 0;
        D.ShowColor = (C.Flags & CF_EFFECTS) != 0;
        D.Color = ColorTranslator.FromWin32((int)C.rgbColors);
        D.FixedPitchOnly = (C.Flags & CF_FIXEDPITCHONLY) != 0;
        D.FontMustExist = (C.Flags & CF_FORCEFONTEXIST) != 0;
        D.ScriptsOnly = (C.Flags & CF_ANSIONLY) != 0;
        if ((C.Flags & CF_LIMITSIZE) != 0) { D.MinSize = C.nSizeMin; D.MaxSize = C.nSizeMax; }
        if (Show(D, C.hWndOwner) != DialogResult.OK) return LongBool.False;
        tagLOGFONT R = Elrevia.Vcl.Windows.Unit.LogFontOf(D.Font);
        if (C.lpLogFont != IntPtr.Zero) Marshal.StructureToPtr(R, C.lpLogFont, false);
        C.iPointSize = (int)Math.Round(D.Font.SizeInPoints * 10);
        C.rgbColors = (uint)ColorTranslator.ToWin32(D.Color);
        Marshal.StructureToPtr(C, DialogData, false);
        return (LongBool)(-1);
      }
    }

    /// <summary>The print and print-setup dialogs: there is no printing system to choose from here,
    /// so the dialog reports cancellation.</summary>
    public static LongBool PrintDlg(IntPtr DialogData) { return LongBool.False; }

    /// <summary>The modeless find and replace dialogs (a Windows Forms form): each button writes the
    /// text and the FR_ flags into the FINDREPLACE record and sends the registered FINDMSGSTRING
    /// message to the owner, as comdlg32 does; the hook gets WM_INITDIALOG, a window procedure set
    /// on the dialog (SetWindowLong) gets WM_DESTROY/WM_NCDESTROY when it closes. Returns its handle.</summary>
    public static uint FindText(IntPtr DialogData) { return FindReplaceDialog(DialogData, false); }
    public static uint ReplaceText(IntPtr DialogData) { return FindReplaceDialog(DialogData, true); }

    private static uint FindReplaceDialog(IntPtr DialogData, bool Replace)
    {
      tagFINDREPLACE R = (tagFINDREPLACE)Marshal.PtrToStructure(DialogData, typeof(tagFINDREPLACE));
      Form F = new Form { Text = Replace ? "Replace" : "Find", FormBorderStyle = FormBorderStyle.FixedDialog, MinimizeBox = false,
        MaximizeBox = false, ShowInTaskbar = false, StartPosition = FormStartPosition.CenterParent, ClientSize = new Size(360, Replace ? 150 : 110) };
      TextBox What = AddRow(F, "Fi&nd what:", 12, R.lpstrFindWhat), With = Replace ? AddRow(F, "Re&place with:", 40, R.lpstrReplaceWith) : null;
      int Y = Replace ? 72 : 44;
      CheckBox Whole = new CheckBox { Text = "Match &whole word only", Left = 10, Top = Y, Width = 170, Checked = (R.Flags & FR_WHOLEWORD) != 0,
        Visible = (R.Flags & FR_HIDEWHOLEWORD) == 0, Enabled = (R.Flags & FR_NOWHOLEWORD) == 0 };
      CheckBox Case = new CheckBox { Text = "Match &case", Left = 10, Top = Y + 24, Width = 170, Checked = (R.Flags & FR_MATCHCASE) != 0,
        Visible = (R.Flags & FR_HIDEMATCHCASE) == 0, Enabled = (R.Flags & FR_NOMATCHCASE) == 0 };
      CheckBox Up = new CheckBox { Text = "Search &up", Left = 185, Top = Y + 24, Width = 90, Checked = (R.Flags & FR_DOWN) == 0,
        Visible = !Replace && (R.Flags & FR_HIDEUPDOWN) == 0, Enabled = (R.Flags & FR_NOUPDOWN) == 0 };
      F.Controls.AddRange(new Control[] { Whole, Case, Up });
      uint Owner = R.hWndOwner, Focus = Elrevia.Vcl.Windows.Unit.GetFocus();
      Action<int> Notify = Command =>
      {
        tagFINDREPLACE Cur = (tagFINDREPLACE)Marshal.PtrToStructure(DialogData, typeof(tagFINDREPLACE));
        WriteText(Cur.lpstrFindWhat, Cur.wFindWhatLen, What.Text);
        if (With != null) WriteText(Cur.lpstrReplaceWith, Cur.wReplaceWithLen, With.Text);
        Cur.Flags = (Cur.Flags & ~(uint)(FR_FINDNEXT | FR_REPLACE | FR_REPLACEALL | FR_DIALOGTERM | FR_DOWN | FR_MATCHCASE | FR_WHOLEWORD))
          | (uint)Command | (Up.Checked ? 0u : FR_DOWN) | (Case.Checked ? (uint)FR_MATCHCASE : 0u) | (Whole.Checked ? (uint)FR_WHOLEWORD : 0u);
        Marshal.StructureToPtr(Cur, DialogData, false);
        Elrevia.Vcl.Windows.Unit.SendMessage(Owner, Elrevia.Vcl.Windows.Unit.RegisterWindowMessage(FINDMSGSTRING), 0, (int)DialogData);
      };
      Button Next = AddButton(F, "&Find Next", 8, () => Notify(FR_FINDNEXT));
      Next.Enabled = What.Text.Length > 0;
      What.TextChanged += (S, E) => Next.Enabled = What.Text.Length > 0;
      if (Replace)
      {
        AddButton(F, "&Replace", 38, () => Notify(FR_REPLACE));
        AddButton(F, "Replace &All", 68, () => Notify(FR_REPLACEALL));
      }
      AddButton(F, "Cancel", Replace ? 98 : 38, () => F.Close());
      F.FormClosed += (S, E) =>
      {
        Notify(FR_DIALOGTERM);
        uint H = (uint)F.Handle.ToInt64();
        int Proc = Elrevia.Vcl.Windows.Unit.GetWindowLong(H, Elrevia.Vcl.Windows.Unit.GWL_WNDPROC);
        if (Proc != 0)
        {
          Elrevia.Vcl.Windows.Unit.CallWindowProc(Proc, H, (uint)Elrevia.Vcl.Messages.Unit.WM_DESTROY, 0, 0);
          Elrevia.Vcl.Windows.Unit.CallWindowProc(Proc, H, (uint)Elrevia.Vcl.Messages.Unit.WM_NCDESTROY, 0, 0);
        }
        // As Windows activates the owner again when its active owned window closes (also with no
        // window manager to do it): the focus is back where it was before the dialog.
        if (F.ContainsFocus) Elrevia.Vcl.Windows.Unit.SetFocus(Focus);
      };
      Form Active = Form.ActiveForm;
      if (Active != null) F.Show(Active); else F.Show();
      uint Hwnd = (uint)F.Handle.ToInt64();
      if ((R.Flags & FR_ENABLEHOOK) != 0 && R.lpfnHook != null) R.lpfnHook(Hwnd, (uint)Elrevia.Vcl.Messages.Unit.WM_INITDIALOG, 0, (int)DialogData);
      return Hwnd;
    }
    private static TextBox AddRow(Form F, string Caption, int Top, IntPtr Text)
    {
      TextBox T = new TextBox { Left = 100, Top = Top, Width = 150, Text = Text == IntPtr.Zero ? "" : Marshal.PtrToStringAuto(Text) };
      F.Controls.Add(new Label { Text = Caption, Left = 10, Top = Top + 3, Width = 88 });
      F.Controls.Add(T);
      return T;
    }
    private static Button AddButton(Form F, string Caption, int Top, Action Click)
    {
      Button B = new Button { Text = Caption, Left = 265, Top = Top, Width = 85 };
      B.Click += (S, E) => Click();
      F.Controls.Add(B);
      if (Caption == "Cancel") F.CancelButton = B; else if (F.AcceptButton == null) F.AcceptButton = B;
      return B;
    }
    /// <summary>Writes text into a buffer of Size bytes (the platform's character set, zero-ended).</summary>
    private static void WriteText(IntPtr Buffer, int Size, string Text)
    {
      if (Buffer == IntPtr.Zero || Size <= 0) return;
      byte[] B = Marshal.SystemDefaultCharSize == 2 ? Encoding.Unicode.GetBytes(Text + "\0") : Encoding.Default.GetBytes(Text + "\0");
      Marshal.Copy(B, 0, Buffer, Math.Min(B.Length, Size));
      if (B.Length > Size) Marshal.WriteByte(Buffer, Size - 1, 0);
    }

  }
}

namespace Elrevia.Vcl.CommCtrl
{
  using System;
  using Elrevia.Vcl.Windows;

  public partial class Unit
  {
    /// <summary>The common controls are Windows Forms controls here: always available.</summary>
    public static void InitCommonControls() { }
    public static BOOL InitCommonControlsEx(ref tagINITCOMMONCONTROLSEX picce) { return true; }
    public static bool InitCommonControl(int CC) { return true; }

    /// <summary>Draws an image of an image list: a Windows Forms ImageList in the handle table (the
    /// system image lists) draws itself; another list (the VCL's TCustomImageList) is drawn by
    /// ImageListHook (himl, index, hdc, x, y, style), which the VCL sets.</summary>
    public static Func<uint, int, uint, int, int, int, bool> ImageListHook;
    public static BOOL ImageList_DrawEx(uint himl, int i, [HDC] uint hdcDst, int x, int y, int dx, int dy, int rgbBk, int rgbFg, uint fStyle)
    {
      System.Windows.Forms.ImageList L = Elrevia.Vcl.Windows.Unit.GdiObjectOf(himl) as System.Windows.Forms.ImageList;
      System.Drawing.Graphics G = Elrevia.Vcl.Windows.Unit.GraphicsOf(hdcDst);
      if (L != null && G != null && i >= 0 && i < L.Images.Count) { L.Draw(G, x, y, i); return true; }
      return ImageListHook != null && ImageListHook(himl, i, hdcDst, x, y, (int)fStyle);
    }
  }
}

namespace Elrevia.Vcl.MMSystem
{
  using System;
  using System.Collections.Generic;
  using System.Media;
  using System.Text;

  public partial class Unit
  {
    private static readonly Dictionary<string, SoundPlayer> Sounds = new Dictionary<string, SoundPlayer>(StringComparer.OrdinalIgnoreCase);

    /// <summary>PlaySound/sndPlaySound: a wave file (SoundPlayer; SND_ASYNC, SND_LOOP) or a system
    /// sound alias; a null sound (or SND_PURGE) stops what plays. False when nothing could be played.</summary>
    public static LongBool PlaySoundStandIn(string pszSound, uint fdwSound)
    {
      if (pszSound == null || (fdwSound & SND_PURGE) != 0)
      {
        lock (Sounds) foreach (SoundPlayer S in Sounds.Values) S.Stop();
        return (LongBool)(-1);
      }
      string File = pszSound.Replace('\\', System.IO.Path.DirectorySeparatorChar);
      try
      {
        if ((fdwSound & SND_ALIAS) != 0 || !System.IO.File.Exists(File))
        {
          SystemSound A = pszSound.IndexOf("Asterisk", StringComparison.OrdinalIgnoreCase) >= 0 ? SystemSounds.Asterisk
            : pszSound.IndexOf("Exclamation", StringComparison.OrdinalIgnoreCase) >= 0 ? SystemSounds.Exclamation
            : pszSound.IndexOf("Hand", StringComparison.OrdinalIgnoreCase) >= 0 ? SystemSounds.Hand
            : pszSound.IndexOf("Question", StringComparison.OrdinalIgnoreCase) >= 0 ? SystemSounds.Question : null;
          if (A == null && (fdwSound & SND_NODEFAULT) != 0) return LongBool.False;
          (A ?? SystemSounds.Beep).Play();
          return (LongBool)(-1);
        }
        SoundPlayer P;
        lock (Sounds) if (!Sounds.TryGetValue(File, out P)) Sounds[File] = P = new SoundPlayer(File);
        if ((fdwSound & SND_LOOP) != 0) P.PlayLooping();
        else if ((fdwSound & SND_ASYNC) != 0) P.Play();
        else P.PlaySync();
        return (LongBool)(-1);
      }
      catch (Exception) { return LongBool.False; }
    }

    /// <summary>The MCI string commands "play FILE" and "stop FILE" for wave files (SoundPlayer);
    /// 0 on success, an MCIERR_ code otherwise.</summary>
    public static uint mciSendString(string lpstrCommand, StringBuilder lpstrReturnString, uint uReturnLength, uint hwndCallback)
    {
      string C = (lpstrCommand ?? "").Trim();
      int Space = C.IndexOf(' ');
      string Verb = Space < 0 ? C : C.Substring(0, Space), Arg = Space < 0 ? "" : C.Substring(Space + 1).Trim().Trim('"');
      string File = Arg.Replace('\\', System.IO.Path.DirectorySeparatorChar);
      try
      {
        SoundPlayer P;
        switch (Verb.ToLowerInvariant())
        {
          case "play":
            if (!System.IO.File.Exists(File)) return MCIERR_FILE_NOT_FOUND;
            lock (Sounds) if (!Sounds.TryGetValue(File, out P)) Sounds[File] = P = new SoundPlayer(File);
            P.Play();
            return 0;
          case "stop": case "close":
            lock (Sounds) if (Sounds.TryGetValue(File, out P)) P.Stop();
            return 0;
          default: return MCIERR_UNRECOGNIZED_COMMAND;
        }
      }
      catch (Exception) { return MCIERR_DEVICE_NOT_READY; }
    }
  }
}

namespace Elrevia.Vcl.HtmlHelp
{
  using System;
  using System.Diagnostics;
  using System.IO;
  using System.Runtime.InteropServices;

  /// <summary>The HtmlHelp API of hhctrl.ocx.</summary>
  public class Unit
  {
    public const uint HH_DISPLAY_TOPIC = 0, HH_DISPLAY_TOC = 1, HH_DISPLAY_INDEX = 2, HH_DISPLAY_SEARCH = 3, HH_KEYWORD_LOOKUP = 0xD,
      HH_HELP_CONTEXT = 0xF, HH_CLOSE_ALL = 0x12, HH_INITIALIZE = 0x1C, HH_UNINITIALIZE = 0x1D;
    private static Process Viewer;

    /// <summary>Shows a help file (a .chm, with any "::/topic" or "&gt;window" part dropped) in the
    /// desktop's viewer; returns a nonzero window id when it is shown, 0 otherwise. HH_CLOSE_ALL
    /// closes the viewer this started.</summary>
    public static uint HtmlHelp([HWND] uint hwndCaller, string pszFile, uint uCommand, uint dwData)
    {
      if (uCommand == HH_CLOSE_ALL)
      {
        try { if (Viewer != null && !Viewer.HasExited) Viewer.CloseMainWindow(); }
        catch (InvalidOperationException) { }
        Viewer = null;
        return 0;
      }
      if (uCommand != HH_DISPLAY_TOPIC && uCommand != HH_DISPLAY_TOC && uCommand != HH_DISPLAY_INDEX && uCommand != HH_DISPLAY_SEARCH
        && uCommand != HH_KEYWORD_LOOKUP && uCommand != HH_HELP_CONTEXT) return 0;
      string F = pszFile ?? "";
      int Cut = F.IndexOf("::", StringComparison.Ordinal);
      if (Cut >= 0) F = F.Substring(0, Cut);
      Cut = F.IndexOf('>');
      if (Cut >= 0) F = F.Substring(0, Cut);
      F = F.Replace('\\', Path.DirectorySeparatorChar);
      if (!File.Exists(F)) return 0;
      try
      {
        if (Viewer == null || Viewer.HasExited) Viewer = Process.Start(Path.DirectorySeparatorChar == '\\' ? new ProcessStartInfo(F) { UseShellExecute = true }
          : new ProcessStartInfo("xdg-open", "\"" + F + "\"") { UseShellExecute = false });
        return 1;
      }
      catch (Exception) { return 0; }
    }
    public static uint HtmlHelp([HWND] uint hwndCaller, string pszFile, uint uCommand, IntPtr dwData) { return HtmlHelp(hwndCaller, pszFile, uCommand, 0u); }
  }
}
