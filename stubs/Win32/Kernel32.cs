// Stand-in for kernel32.dll, advapi32.dll (registry), version.dll and mpr.dll (network drives):
// files and directories, the private-profile (INI) functions, the registry, code pages and locales,
// global memory (below 2 GB, for the code's 32-bit handles), modules, version information, time and
// errors, done with .NET where it can.
namespace Elrevia.Vcl.Windows
{
  using System;
  using System.Collections.Generic;
  using System.Globalization;
  using System.IO;
  using System.Runtime.InteropServices;
  using System.Text;
  using System.Threading;
  using Microsoft.Win32;

  public partial class Unit
  {
    [ThreadStatic] private static int LastError;
    public static int GetLastError() { return LastError; }
    public static void SetLastError(int dwErrCode) { LastError = dwErrCode; }

    /// <summary>Runs a file operation, keeping its Win32 error code for GetLastError.</summary>
    private static BOOL FileOp(Action A)
    {
      try { A(); LastError = 0; return true; }
      catch (FileNotFoundException) { LastError = ERROR_FILE_NOT_FOUND; }
      catch (DirectoryNotFoundException) { LastError = ERROR_PATH_NOT_FOUND; }
      catch (UnauthorizedAccessException) { LastError = ERROR_ACCESS_DENIED; }
      catch (IOException E) { LastError = File.Exists(E.Message) ? ERROR_ALREADY_EXISTS : ERROR_ACCESS_DENIED; }
      catch (ArgumentException) { LastError = ERROR_PATH_NOT_FOUND; }
      return false;
    }
    /// <summary>A path of the program (backslashes) as the file system takes it; the VCL's streams
    /// and SysUtils' file routines take theirs through it too.</summary>
    internal static string Native(string Path)
    {
      if (Path == null || OnWindows) return Path;
      // Off Windows the drive C: is this machine's root, as GetDriveType answers for it.
      if (Path.Length >= 2 && Path[1] == ':' && char.ToUpperInvariant(Path[0]) == 'C') Path = Path.Length == 2 ? "/" : Path.Substring(2);
      return Path.Replace('\\', System.IO.Path.DirectorySeparatorChar);
    }

    // ---- Files and directories ----
    public static BOOL CopyFile(string lpExistingFileName, string lpNewFileName, bool bFailIfExists)
    {
      // A file copied onto itself is in use, as Windows answers (Mono's File.Copy would empty it).
      if (!string.IsNullOrEmpty(lpExistingFileName) && !string.IsNullOrEmpty(lpNewFileName) && Path.GetFullPath(Native(lpExistingFileName)) == Path.GetFullPath(Native(lpNewFileName)))
      { LastError = 32; return false; } // ERROR_SHARING_VIOLATION
      return FileOp(() => File.Copy(Native(lpExistingFileName), Native(lpNewFileName), !bFailIfExists));
    }
    public static BOOL CopyFile(string lpExistingFileName, string lpNewFileName, LongBool bFailIfExists) { return CopyFile(lpExistingFileName, lpNewFileName, bFailIfExists != 0); }
    public static BOOL CopyFile(string lpExistingFileName, string lpNewFileName, int bFailIfExists) { return CopyFile(lpExistingFileName, lpNewFileName, bFailIfExists != 0); }
    public static BOOL DeleteFile(string lpFileName)
    {
      string P = Native(lpFileName);
      if (!File.Exists(P)) { LastError = ERROR_FILE_NOT_FOUND; return false; }
      return FileOp(() => File.Delete(P));
    }
    public static BOOL MoveFile(string lpExistingFileName, string lpNewFileName)
    {
      string S = Native(lpExistingFileName), D = Native(lpNewFileName);
      return FileOp(() => { if (Directory.Exists(S)) Directory.Move(S, D); else File.Move(S, D); });
    }
    /// <summary>Moves or renames; with MOVEFILE_DELAY_UNTIL_REBOOT the move is left to a restart
    /// that never comes here, so the call only reports success.</summary>
    public static BOOL MoveFileEx(string lpExistingFileName, string lpNewFileName, uint dwFlags)
    {
      if ((dwFlags & MOVEFILE_DELAY_UNTIL_REBOOT) != 0) return true;
      string S = Native(lpExistingFileName), D = Native(lpNewFileName);
      return FileOp(() =>
      {
        if ((dwFlags & MOVEFILE_REPLACE_EXISTING) != 0 && File.Exists(D)) File.Delete(D);
        if (Directory.Exists(S)) Directory.Move(S, D); else File.Move(S, D);
      });
    }
    public static BOOL MoveFileEx(string lpExistingFileName, string lpNewFileName, int dwFlags) { return MoveFileEx(lpExistingFileName, lpNewFileName, (uint)dwFlags); }
    /// <summary>
    /// Directory.CreateDirectory also creates missing parent folders and succeeds when the folder
    /// already exists, unlike Windows CreateDirectory, which fails with ERROR_PATH_NOT_FOUND or
    /// ERROR_ALREADY_EXISTS. The security attributes are ignored.
    /// </summary>
    public static BOOL CreateDirectory(string lpPathName, IntPtr lpSecurityAttributes) { string P = Native(lpPathName); return FileOp(() => Directory.CreateDirectory(P)); }
    public static BOOL RemoveDirectory(string lpPathName) { string P = Native(lpPathName); return FileOp(() => Directory.Delete(P, false)); }

    private static uint AttributesOf(FileAttributes A)
    {
      uint R = (uint)A & (FILE_ATTRIBUTE_READONLY | FILE_ATTRIBUTE_HIDDEN | FILE_ATTRIBUTE_SYSTEM | FILE_ATTRIBUTE_DIRECTORY | FILE_ATTRIBUTE_ARCHIVE | FILE_ATTRIBUTE_TEMPORARY);
      return R == 0 ? FILE_ATTRIBUTE_NORMAL : R;
    }
    /// <summary>The attributes of a file or directory; INVALID_FILE_ATTRIBUTES (-1) when it does not exist.</summary>
    public static uint GetFileAttributes(string lpFileName)
    {
      string P = Native(lpFileName);
      if (!File.Exists(P) && !Directory.Exists(P)) { LastError = ERROR_FILE_NOT_FOUND; return INVALID_FILE_ATTRIBUTES; }
      return AttributesOf(File.GetAttributes(P));
    }
    public static BOOL SetFileAttributes(string lpFileName, uint dwFileAttributes)
    {
      string P = Native(lpFileName);
      FileAttributes A = (FileAttributes)(dwFileAttributes & ~FILE_ATTRIBUTE_NORMAL & 0x1FF);
      if (Directory.Exists(P)) A |= FileAttributes.Directory;
      return FileOp(() => File.SetAttributes(P, A == 0 ? FileAttributes.Normal : A));
    }
    public static BOOL SetFileAttributes(string lpFileName, int dwFileAttributes) { return SetFileAttributes(lpFileName, (uint)dwFileAttributes); }

    // ---- Searching (FindFirstFile/FindNextFile/FindClose over a handle table) ----
    private static readonly Dictionary<int, IEnumerator<string>> Finds = new Dictionary<int, IEnumerator<string>>();
    private static int NextFind = 0x4000;

    private static IEnumerable<string> FindEntries(string Dir, string Pattern)
    {
      // "." and ".." are listed only when the search names a folder. A pattern in the current
      // directory, where Dir is empty, gets no dots here, while Windows lists them for any folder
      // that is not a root.
      if (Dir.Length > 0 && (Pattern == "*" || Pattern == "*.*") && Directory.GetParent(Dir) != null) { yield return "."; yield return ".."; }
      foreach (string E in Directory.GetFileSystemEntries(Dir.Length == 0 ? "." : Dir, Pattern == "*.*" ? "*" : Pattern))
        yield return Path.GetFileName(E);
    }
    private static void FillFindData(string Dir, string Name, out _WIN32_FIND_DATA Data)
    {
      Data = new _WIN32_FIND_DATA();
      string Full = Path.Combine(Dir.Length == 0 ? "." : Dir, Name);
      FileSystemInfo I = Directory.Exists(Full) ? (FileSystemInfo)new DirectoryInfo(Full) : new FileInfo(Full);
      Data.dwFileAttributes = AttributesOf(I.Attributes);
      Data.ftCreationTime = FileTimeOf(I.CreationTimeUtc);
      Data.ftLastAccessTime = FileTimeOf(I.LastAccessTimeUtc);
      Data.ftLastWriteTime = FileTimeOf(I.LastWriteTimeUtc);
      if (I is FileInfo) { long L = ((FileInfo)I).Length; Data.nFileSizeHigh = (uint)(L >> 32); Data.nFileSizeLow = (uint)L; }
      Data.cFileName = Name;
      // The 8.3 alternate name is always empty here. Windows fills it in when the short name
      // differs from the long one.
      Data.cAlternateFileName = "";
    }
    private static _FILETIME FileTimeOf(DateTime Utc)
    {
      long T = Utc.Year < 1601 ? 0 : Utc.ToFileTimeUtc();
      return new _FILETIME { dwLowDateTime = (uint)T, dwHighDateTime = (uint)(T >> 32) };
    }
    private static long Ticks(_FILETIME F) { return ((long)F.dwHighDateTime << 32) | F.dwLowDateTime; }

    /// <summary>Starts a search for a path with wildcards; INVALID_HANDLE_VALUE when nothing matches.</summary>
    public static int FindFirstFile(string lpFileName, out _WIN32_FIND_DATA lpFindFileData)
    {
      lpFindFileData = new _WIN32_FIND_DATA();
      string P = Native(lpFileName ?? "");
      string Dir = Path.GetDirectoryName(P) ?? "", Pattern = Path.GetFileName(P);
      if (!Directory.Exists(Dir.Length == 0 ? "." : Dir)) { LastError = ERROR_PATH_NOT_FOUND; return INVALID_HANDLE_VALUE; }
      IEnumerator<string> E;
      try { E = new List<string>(FindEntries(Dir, Pattern)).GetEnumerator(); }
      catch (Exception) { LastError = ERROR_ACCESS_DENIED; return INVALID_HANDLE_VALUE; }
      if (!E.MoveNext()) { LastError = ERROR_FILE_NOT_FOUND; return INVALID_HANDLE_VALUE; }
      FillFindData(Dir, E.Current, out lpFindFileData);
      int H = Interlocked.Increment(ref NextFind);
      lock (Finds) { Finds[H] = E; FindDirs[H] = Dir; }
      return H;
    }
    private static readonly Dictionary<int, string> FindDirs = new Dictionary<int, string>();
    public static BOOL FindNextFile(int hFindFile, out _WIN32_FIND_DATA lpFindFileData)
    {
      lpFindFileData = new _WIN32_FIND_DATA();
      IEnumerator<string> E; string Dir;
      // An unknown or closed handle returns false without setting the last error. Windows sets
      // ERROR_INVALID_HANDLE in that case.
      lock (Finds) { if (!Finds.TryGetValue(hFindFile, out E)) return false; Dir = FindDirs[hFindFile]; }
      while (E.MoveNext())
      {
        try { FillFindData(Dir, E.Current, out lpFindFileData); return true; }
        catch (IOException) { }
      }
      LastError = ERROR_NO_MORE_FILES;
      return false;
    }
    public static BOOL FindNextFile(uint hFindFile, out _WIN32_FIND_DATA lpFindFileData) { return FindNextFile((int)hFindFile, out lpFindFileData); }
    public static BOOL FindClose(int hFindFile)
    {
      lock (Finds) { FindDirs.Remove(hFindFile); return Finds.Remove(hFindFile); }
    }
    public static BOOL FindClose(uint hFindFile) { return FindClose((int)hFindFile); }

    public static BOOL FileTimeToLocalFileTime(ref _FILETIME lpFileTime, out _FILETIME lpLocalFileTime)
    {
      // ToLocalTime applies the daylight-saving rule of the given date. Windows
      // FileTimeToLocalFileTime applies the current bias, so results can differ by an hour for
      // dates in the other season.
      lpLocalFileTime = FileTimeOf(DateTime.SpecifyKind(DateTime.FromFileTimeUtc(Ticks(lpFileTime)).ToLocalTime(), DateTimeKind.Utc));
      return true;
    }
    /// <summary>The MS-DOS date and time words of a file time.</summary>
    public static BOOL FileTimeToDosDateTime(ref _FILETIME lpFileTime, out ushort lpFatDate, out ushort lpFatTime)
    {
      DateTime T = DateTime.FromFileTimeUtc(Ticks(lpFileTime));
      lpFatDate = (ushort)(((T.Year - 1980) << 9) | (T.Month << 5) | T.Day);
      lpFatTime = (ushort)((T.Hour << 11) | (T.Minute << 5) | (T.Second / 2));
      return T.Year >= 1980 && T.Year <= 2107;
    }

    // ---- Folders and paths ----
    private static uint PathOut(string S, StringBuilder Buffer, uint Size)
    {
      if (S.Length + 1 > Size) return (uint)S.Length + 1;
      Buffer.Length = 0;
      Buffer.Append(S);
      return (uint)S.Length;
    }
    private static string WithSep(string S) { return S.EndsWith(Path.DirectorySeparatorChar.ToString()) ? S : S + Path.DirectorySeparatorChar; }
    public static uint GetTempPath(uint nBufferLength, StringBuilder lpBuffer) { return PathOut(WithSep(Path.GetTempPath()), lpBuffer, nBufferLength); }
    public static uint GetTempPath(int nBufferLength, StringBuilder lpBuffer) { return GetTempPath((uint)nBufferLength, lpBuffer); }
    /// <summary>The Windows drive of this machine off Windows: ~/.local/share/Elrevia/drive_c (as
    /// the native stand-in libmiainfo answers too).</summary>
    internal static string DriveC
    {
      get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Elrevia", "drive_c"); }
    }
    /// <summary>The system folder (off Windows drive_c/Windows/System32, created on demand).</summary>
    public static uint GetSystemDirectory(StringBuilder lpBuffer, uint uSize)
    {
      string S = Environment.SystemDirectory;
      if (string.IsNullOrEmpty(S) || !OnWindows) S = Directory.CreateDirectory(Path.Combine(DriveC, "Windows", "System32")).FullName;
      return PathOut(S, lpBuffer, uSize);
    }
    public static uint GetSystemDirectory(StringBuilder lpBuffer, int uSize) { return GetSystemDirectory(lpBuffer, (uint)uSize); }
    /// <summary>The Windows folder (off Windows drive_c/Windows, created on demand).</summary>
    public static uint GetWindowsDirectory(StringBuilder lpBuffer, uint uSize)
    {
      string S = Environment.GetFolderPath(Environment.SpecialFolder.Windows);
      if (string.IsNullOrEmpty(S) || !OnWindows) S = Directory.CreateDirectory(Path.Combine(DriveC, "Windows")).FullName;
      return PathOut(S, lpBuffer, uSize);
    }
    public static uint GetWindowsDirectory(StringBuilder lpBuffer, int uSize) { return GetWindowsDirectory(lpBuffer, (uint)uSize); }
    /// <summary>The full path of a file name as Windows names it: off Windows on the drive C:, this machine's root.</summary>
    public static uint GetFullPathName(string lpFileName, uint nBufferLength, StringBuilder lpBuffer, IntPtr lpFilePart)
    {
      // lpFilePart is ignored and never pointed at the file name inside the buffer, as Windows
      // would do.
      string P = Path.GetFullPath(Native(lpFileName));
      return PathOut(OnWindows ? P : "C:" + P.Replace(Path.DirectorySeparatorChar, '\\'), lpBuffer, nBufferLength);
    }
    /// <summary>
    /// Off Windows this returns the native path, such as one starting with "/", with no drive.
    /// GetFullPathName above prefixes "C:" and backslashes, so the two do not match there.
    /// </summary>
    public static uint GetCurrentDirectory(uint nBufferLength, StringBuilder lpBuffer) { return PathOut(Environment.CurrentDirectory, lpBuffer, nBufferLength); }
    public static BOOL SetCurrentDirectory(string lpPathName) { string P = Native(lpPathName); return FileOp(() => Environment.CurrentDirectory = P); }
    /// <summary>Short (8.3) names exist only on Windows file systems: the long path is returned as it is.</summary>
    public static uint GetShortPathName(string lpszLongPath, StringBuilder lpszShortPath, uint cchBuffer)
    {
      string P = Native(lpszLongPath);
      if (!File.Exists(P) && !Directory.Exists(P)) { LastError = ERROR_FILE_NOT_FOUND; return 0; }
      return PathOut(lpszLongPath, lpszShortPath, cchBuffer);
    }
    public static uint GetShortPathName(string lpszLongPath, StringBuilder lpszShortPath, int cchBuffer) { return GetShortPathName(lpszLongPath, lpszShortPath, (uint)cchBuffer); }

    // ---- Drives ----
    private static bool OnWindows { get { return Path.DirectorySeparatorChar == '\\'; } }
    /// <summary>The drive of a root such as "C:\" (on Unix only C:, the root of the file system).</summary>
    private static DriveInfo DriveOf(string Root)
    {
      if (string.IsNullOrEmpty(Root)) return new DriveInfo(Path.GetPathRoot(Environment.CurrentDirectory));
      if (OnWindows) return new DriveInfo(Root.Substring(0, 1));
      return char.ToUpperInvariant(Root[0]) == 'C' || Root[0] == '/' ? new DriveInfo("/") : null;
    }
    public static uint GetDriveType(string lpRootPathName) { return (uint)DriveTypeOf(lpRootPathName); }
    private static int DriveTypeOf(string lpRootPathName)
    {
      DriveInfo D = DriveOf(lpRootPathName);
      if (D == null || !D.IsReady && D.DriveType == DriveType.NoRootDirectory) return DRIVE_NO_ROOT_DIR;
      switch (D.DriveType)
      {
        case DriveType.Removable: return DRIVE_REMOVABLE;
        case DriveType.Fixed: return DRIVE_FIXED;
        case DriveType.Network: return DRIVE_REMOTE;
        case DriveType.CDRom: return DRIVE_CDROM;
        case DriveType.Ram: return DRIVE_RAMDISK;
        case DriveType.NoRootDirectory: return DRIVE_NO_ROOT_DIR;
        default: return OnWindows ? DRIVE_UNKNOWN : DRIVE_FIXED;
      }
    }
    public static uint GetLogicalDrives()
    {
      if (!OnWindows) return 1u << 2;
      uint R = 0;
      foreach (DriveInfo D in DriveInfo.GetDrives()) R |= 1u << (char.ToUpperInvariant(D.Name[0]) - 'A');
      return R;
    }
    public static BOOL GetDiskFreeSpaceEx(string lpDirectoryName, out long lpFreeBytesAvailable, out long lpTotalNumberOfBytes, IntPtr lpTotalNumberOfFreeBytes)
    {
      lpFreeBytesAvailable = lpTotalNumberOfBytes = 0;
      try
      {
        DriveInfo D = DriveOf(lpDirectoryName);
        if (D == null) return false;
        lpFreeBytesAvailable = D.AvailableFreeSpace;
        lpTotalNumberOfBytes = D.TotalSize;
        return true;
      }
      catch (Exception) { return false; }
    }
    public static BOOL GetDiskFreeSpaceEx(IntPtr lpDirectoryName, out long lpFreeBytesAvailable, out long lpTotalNumberOfBytes, IntPtr lpTotalNumberOfFreeBytes)
    {
      // The path pointer is ignored, so the drive of the current directory is always measured. The
      // total-free-bytes pointer is never written, in either overload.
      return GetDiskFreeSpaceEx((string)null, out lpFreeBytesAvailable, out lpTotalNumberOfBytes, lpTotalNumberOfFreeBytes);
    }
    public static BOOL GetVolumeInformation(string lpRootPathName, StringBuilder lpVolumeNameBuffer, int nVolumeNameSize, IntPtr lpVolumeSerialNumber,
      out uint lpMaximumComponentLength, out uint lpFileSystemFlags, StringBuilder lpFileSystemNameBuffer, int nFileSystemNameSize)
    {
      lpMaximumComponentLength = 255;
      // The flags are a fixed value and the volume serial number pointer is never written,
      // whatever the drive.
      lpFileSystemFlags = 3;
      DriveInfo D;
      try { D = DriveOf(lpRootPathName); if (D != null && !D.IsReady) D = null; }
      catch (Exception) { D = null; }
      if (D == null) { LastError = ERROR_PATH_NOT_FOUND; return false; }
      if (lpVolumeNameBuffer != null) CopyOut(OnWindows ? D.VolumeLabel : "", lpVolumeNameBuffer, nVolumeNameSize);
      if (lpFileSystemNameBuffer != null) CopyOut(D.DriveFormat, lpFileSystemNameBuffer, nFileSystemNameSize);
      return true;
    }
    /// <summary>Network connections of drive letters: there are none here.</summary>
    public static int WNetGetConnection(string lpLocalName, StringBuilder lpRemoteName, ref int lpnLength) { return ERROR_NOT_CONNECTED; }
    public static int WNetGetConnection(string lpLocalName, StringBuilder lpRemoteName, ref uint lpnLength) { return ERROR_NOT_CONNECTED; }
    public static int WNetGetUniversalName(string lpLocalPath, int dwInfoLevel, IntPtr lpBuffer, ref int lpBufferSize) { return ERROR_NOT_CONNECTED; }
    public static int WNetGetUniversalName(string lpLocalPath, uint dwInfoLevel, IntPtr lpBuffer, ref uint lpBufferSize) { return ERROR_NOT_CONNECTED; }
    public static int WNetGetUniversalName(string lpLocalPath, int dwInfoLevel, ref _UNIVERSAL_NAME_INFO lpBuffer, ref int lpBufferSize) { return ERROR_NOT_CONNECTED; }

    /// <summary>
    /// The mode is only stored and returned by the next call. Nothing here reads it, so it never
    /// suppresses error dialogs as Windows does.
    /// </summary>
    public static uint SetErrorMode(uint uMode) { uint Old = ErrorMode; ErrorMode = uMode; return Old; }
    public static uint SetErrorMode(int uMode) { return SetErrorMode((uint)uMode); }
    private static uint ErrorMode;
    /// <summary>The file functions here take .NET strings, so the code page switch has no effect.</summary>
    public static void SetFileApisToANSI() { }

    // ---- Private profiles (INI files) ----
    /// <summary>Reads a value of an INI file (keys and sections ignore case); the default when absent.
    /// A null key lists the section's keys, a null section the file's sections, separated by zeros.</summary>
    public static int GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, int nSize, string lpFileName)
    {
      List<string> Lines = IniLines(lpFileName);
      string Result = null;
      if (lpAppName == null || lpKeyName == null)
      {
        List<string> Names = new List<string>();
        string Section = null;
        foreach (string L in Lines)
        {
          string T = L.Trim();
          if (T.StartsWith("[") && T.EndsWith("]")) { Section = T.Substring(1, T.Length - 2); if (lpAppName == null) Names.Add(Section); }
          else if (lpAppName != null && string.Equals(Section, lpAppName, StringComparison.OrdinalIgnoreCase) && T.IndexOf('=') > 0)
            Names.Add(T.Substring(0, T.IndexOf('=')).Trim());
        }
        Result = Names.Count == 0 ? "" : string.Join("\0", Names.ToArray()) + "\0";
      }
      else
      {
        int I = IniFind(Lines, lpAppName, lpKeyName);
        if (I >= 0)
        {
          string V = Lines[I].Substring(Lines[I].IndexOf('=') + 1).Trim();
          if (V.Length >= 2 && (V[0] == '"' && V[V.Length - 1] == '"' || V[0] == '\'' && V[V.Length - 1] == '\'')) V = V.Substring(1, V.Length - 2);
          Result = V;
        }
        else Result = (lpDefault ?? "").TrimEnd(' ');
      }
      if (nSize > 0 && Result.Length > nSize - 1) Result = Result.Substring(0, nSize - 1);
      if (lpReturnedString == null) return 0;
      lpReturnedString.Length = 0;
      lpReturnedString.Append(Result);
      return Result.Length;
    }
    public static int GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, uint nSize, string lpFileName)
    {
      return GetPrivateProfileString(lpAppName, lpKeyName, lpDefault, lpReturnedString, (int)nSize, lpFileName);
    }
    public static int GetPrivateProfileInt(string lpAppName, string lpKeyName, int nDefault, string lpFileName)
    {
      StringBuilder S = new StringBuilder(256);
      GetPrivateProfileString(lpAppName, lpKeyName, "", S, 256, lpFileName);
      string T = S.ToString();
      int N = 0;
      while (N < T.Length && (char.IsDigit(T[N]) || N == 0 && T[N] == '-')) N++;
      int V;
      return N > 0 && int.TryParse(T.Substring(0, N), out V) ? V : nDefault;
    }
    /// <summary>Writes a value into an INI file, creating the file and the section as needed. A null
    /// value deletes the key; a null key deletes the section.</summary>
    public static BOOL WritePrivateProfileString(string lpAppName, string lpKeyName, string lpString, string lpFileName)
    {
      if (lpAppName == null) return false;
      List<string> Lines = IniLines(lpFileName);
      int Head = IniSection(Lines, lpAppName);
      if (lpKeyName == null)
      {
        if (Head < 0) return true;
        int End = Head + 1;
        while (End < Lines.Count && !Lines[End].Trim().StartsWith("[")) End++;
        Lines.RemoveRange(Head, End - Head);
      }
      else
      {
        int I = IniFind(Lines, lpAppName, lpKeyName);
        if (lpString == null) { if (I >= 0) Lines.RemoveAt(I); }
        else if (I >= 0) Lines[I] = lpKeyName + "=" + lpString;
        else
        {
          if (Head < 0) { if (Lines.Count > 0 && Lines[Lines.Count - 1].Trim().Length > 0) Lines.Add(""); Lines.Add("[" + lpAppName + "]"); Head = Lines.Count - 1; }
          int At = Head + 1;
          while (At < Lines.Count && !Lines[At].Trim().StartsWith("[")) At++;
          while (At > Head + 1 && Lines[At - 1].Trim().Length == 0) At--;
          Lines.Insert(At, lpKeyName + "=" + lpString);
        }
      }
      string P = IniPath(lpFileName);
      return FileOp(() => File.WriteAllLines(P, Lines.ToArray(), Encoding.Default));
    }
    public static int GetProfileInt(string lpAppName, string lpKeyName, int nDefault) { return GetPrivateProfileInt(lpAppName, lpKeyName, nDefault, "win.ini"); }

    /// <summary>An INI file name without a folder lies in the Windows folder.</summary>
    private static string IniPath(string FileName)
    {
      string P = Native(FileName ?? "win.ini");
      if (Path.GetFileName(P) == P) { StringBuilder W = new StringBuilder(260); GetWindowsDirectory(W, 260); P = Path.Combine(W.ToString(), P); }
      return P;
    }
    private static List<string> IniLines(string FileName)
    {
      string P = IniPath(FileName);
      try { return File.Exists(P) ? new List<string>(File.ReadAllLines(P, Encoding.Default)) : new List<string>(); }
      catch (IOException) { return new List<string>(); }
      catch (UnauthorizedAccessException) { return new List<string>(); }
    }
    private static int IniSection(List<string> Lines, string Section)
    {
      for (int I = 0; I < Lines.Count; I++)
      {
        string T = Lines[I].Trim();
        if (T.StartsWith("[") && T.EndsWith("]") && string.Equals(T.Substring(1, T.Length - 2).Trim(), Section.Trim(), StringComparison.OrdinalIgnoreCase)) return I;
      }
      return -1;
    }
    private static int IniFind(List<string> Lines, string Section, string Key)
    {
      int I = IniSection(Lines, Section);
      if (I < 0) return -1;
      for (I++; I < Lines.Count; I++)
      {
        string T = Lines[I].Trim();
        if (T.StartsWith("[")) break;
        int Eq = T.IndexOf('=');
        if (Eq > 0 && !T.StartsWith(";") && string.Equals(T.Substring(0, Eq).Trim(), Key.Trim(), StringComparison.OrdinalIgnoreCase)) return I;
      }
      return -1;
    }

    // ---- Registry (Microsoft.Win32.Registry; Mono keeps a registry of its own) ----
    private static readonly Dictionary<uint, RegistryKey> RegKeys = new Dictionary<uint, RegistryKey>();
    private static int NextRegKey = 0x5000;
    private static RegistryKey KeyOf(uint hKey)
    {
      switch (hKey)
      {
        case HKEY_CLASSES_ROOT: return Registry.ClassesRoot;
        case HKEY_CURRENT_USER: return Registry.CurrentUser;
        case HKEY_LOCAL_MACHINE: return Registry.LocalMachine;
        case HKEY_USERS: return Registry.Users;
        case HKEY_CURRENT_CONFIG: return Registry.CurrentConfig;
      }
      RegistryKey K;
      lock (RegKeys) RegKeys.TryGetValue(hKey, out K);
      return K;
    }
    public static int RegOpenKeyEx([HKEY] uint hKey, string lpSubKey, uint ulOptions, int samDesired, out uint phkResult)
    {
      phkResult = 0;
      RegistryKey Parent = KeyOf(hKey);
      if (Parent == null) return 6;
      try
      {
        RegistryKey K = string.IsNullOrEmpty(lpSubKey) ? Parent : Parent.OpenSubKey(lpSubKey, (samDesired & KEY_SET_VALUE) != 0);
        if (K == null) return ERROR_FILE_NOT_FOUND;
        phkResult = (uint)Interlocked.Increment(ref NextRegKey);
        lock (RegKeys) RegKeys[phkResult] = K;
        return ERROR_SUCCESS;
      }
      catch (System.Security.SecurityException) { return ERROR_ACCESS_DENIED; }
      catch (UnauthorizedAccessException) { return ERROR_ACCESS_DENIED; }
    }
    public static int RegOpenKeyEx([HKEY] uint hKey, string lpSubKey, int ulOptions, int samDesired, out uint phkResult) { return RegOpenKeyEx(hKey, lpSubKey, (uint)ulOptions, samDesired, out phkResult); }
    public static int RegOpenKeyEx([HKEY] uint hKey, string lpSubKey, uint ulOptions, uint samDesired, out uint phkResult) { return RegOpenKeyEx(hKey, lpSubKey, ulOptions, (int)samDesired, out phkResult); }
    public static int RegOpenKeyEx([HKEY] uint hKey, string lpSubKey, uint ulOptions, int samDesired, out int phkResult)
    {
      uint R;
      int E = RegOpenKeyEx(hKey, lpSubKey, ulOptions, samDesired, out R);
      phkResult = (int)R;
      return E;
    }
    public static int RegCloseKey([HKEY] uint hKey)
    {
      RegistryKey K;
      lock (RegKeys) { if (!RegKeys.TryGetValue(hKey, out K)) return 6; RegKeys.Remove(hKey); }
      if (KeyOf(hKey) != K) K.Close();
      return ERROR_SUCCESS;
    }
    public static int RegCloseKey(int hKey) { return RegCloseKey((uint)hKey); }
    /// <summary>Reads a value as text (REG_SZ, REG_EXPAND_SZ, a REG_DWORD in decimal); lpcbData is
    /// the buffer's size in bytes on entry and the size needed on return.</summary>
    public static int RegQueryValueEx([HKEY] uint hKey, string lpValueName, IntPtr lpReserved, out int lpType, StringBuilder lpData, ref int lpcbData)
    {
      lpType = REG_NONE;
      RegistryKey K = KeyOf(hKey);
      if (K == null) return 6;
      object V = K.GetValue(lpValueName, null, RegistryValueOptions.DoNotExpandEnvironmentNames);
      if (V == null) return ERROR_FILE_NOT_FOUND;
      RegistryValueKind Kind = K.GetValueKind(lpValueName);
      lpType = Kind == RegistryValueKind.ExpandString ? REG_EXPAND_SZ : Kind == RegistryValueKind.DWord ? REG_DWORD : Kind == RegistryValueKind.Binary ? REG_BINARY : REG_SZ;
      string S = V is byte[] ? Encoding.Default.GetString((byte[])V) : Convert.ToString(V, CultureInfo.InvariantCulture);
      int Need = (S.Length + 1) * Marshal.SystemDefaultCharSize;
      bool Fits = lpData == null || lpcbData >= Need;
      if (lpData != null && Fits) { lpData.Length = 0; lpData.Append(S); }
      lpcbData = Need;
      return Fits ? ERROR_SUCCESS : ERROR_MORE_DATA;
    }
    /// <summary>Reads a value as bytes (a string in the ANSI code page with its zero, a DWORD in 4 bytes).</summary>
    public static int RegQueryValueEx([HKEY] uint hKey, string lpValueName, IntPtr lpReserved, out uint lpType, byte[] lpData, ref uint lpcbData)
    {
      lpType = REG_NONE;
      RegistryKey K = KeyOf(hKey);
      if (K == null) return 6;
      object V = K.GetValue(lpValueName, null, RegistryValueOptions.DoNotExpandEnvironmentNames);
      if (V == null) return ERROR_FILE_NOT_FOUND;
      // Only byte arrays and ints keep a type of their own. Expandable strings, QWORDs and
      // multi-strings all come back as REG_SZ text here, unlike Windows, which reports the value's
      // real type and raw bytes. Expandable strings are also reported differently from the
      // StringBuilder overload above.
      byte[] B = V is byte[] ? (byte[])V : V is int ? BitConverter.GetBytes((int)V) : Encoding.Default.GetBytes(Convert.ToString(V, CultureInfo.InvariantCulture) + "\0");
      lpType = V is byte[] ? (uint)REG_BINARY : V is int ? (uint)REG_DWORD : (uint)REG_SZ;
      bool Fits = lpData == null || lpcbData >= B.Length;
      if (lpData != null && Fits) Array.Copy(B, lpData, Math.Min(B.Length, lpData.Length));
      lpcbData = (uint)B.Length;
      return Fits ? ERROR_SUCCESS : ERROR_MORE_DATA;
    }
    public static int RegQueryValueEx([HKEY] uint hKey, string lpValueName, IntPtr lpReserved, out uint lpType, StringBuilder lpData, ref uint lpcbData)
    {
      int T, Size = (int)lpcbData;
      int R = RegQueryValueEx(hKey, lpValueName, lpReserved, out T, lpData, ref Size);
      lpType = (uint)T; lpcbData = (uint)Size;
      return R;
    }

    // ---- Code pages and locales ----
    public static uint GetACP() { return (uint)Encoding.Default.CodePage; }
    public static BOOL GetCPInfo(uint CodePage, out _cpinfo lpCPInfo)
    {
      // LeadByte is always all zeros and DefaultChar is always '?'. Windows fills the lead-byte
      // ranges and default character of double-byte code pages.
      lpCPInfo = new _cpinfo { DefaultChar = new byte[] { (byte)'?', 0 }, LeadByte = new byte[12] };
      try
      {
        Encoding E = Encoding.GetEncoding(CodePage == CP_ACP ? (int)GetACP() : (int)CodePage);
        lpCPInfo.MaxCharSize = (uint)Math.Max(1, E.GetMaxByteCount(1) - (E.IsSingleByte ? 0 : 1));
        if (E.IsSingleByte) lpCPInfo.MaxCharSize = 1;
        return true;
      }
      catch (Exception) { return false; }
    }
    public static BOOL GetCPInfo(int CodePage, out _cpinfo lpCPInfo) { return GetCPInfo((uint)CodePage, out lpCPInfo); }
    private static CultureInfo CultureOf(uint Locale)
    {
      if (Locale == LOCALE_USER_DEFAULT || Locale == 0) return CultureInfo.CurrentCulture;
      if (Locale == LOCALE_SYSTEM_DEFAULT) return CultureInfo.InstalledUICulture;
      try { return new CultureInfo((int)Locale); }
      catch (ArgumentException) { return null; }
    }
    /// <summary>A locale's setting (LOCALE_* of the code) from the .NET culture with that LCID.</summary>
    public static int GetLocaleInfo(uint Locale, int LCType, StringBuilder lpLCData, int cchData)
    {
      CultureInfo C = CultureOf(Locale);
      if (C == null) return 0;
      string S;
      // The mask drops the high flag bits, LOCALE_RETURN_NUMBER among them. Such a request still
      // gets text back here, where Windows would write a binary number.
      switch (LCType & 0xFFFF)
      {
        case LOCALE_IDEFAULTANSICODEPAGE: S = C.TextInfo.ANSICodePage.ToString(); break;
        case LOCALE_IDEFAULTCODEPAGE: S = C.TextInfo.OEMCodePage.ToString(); break;
        case LOCALE_IFIRSTDAYOFWEEK: S = (((int)C.DateTimeFormat.FirstDayOfWeek + 6) % 7).ToString(); break;
        case LOCALE_SLANGUAGE: S = C.DisplayName; break;
        case LOCALE_SENGLANGUAGE: S = C.EnglishName; break;
        case LOCALE_SABBREVLANGNAME: S = C.ThreeLetterWindowsLanguageName; break;
        case LOCALE_SDECIMAL: S = C.NumberFormat.NumberDecimalSeparator; break;
        case LOCALE_STHOUSAND: S = C.NumberFormat.NumberGroupSeparator; break;
        case LOCALE_SSHORTDATE: S = C.DateTimeFormat.ShortDatePattern; break;
        case LOCALE_SLONGDATE: S = C.DateTimeFormat.LongDatePattern; break;
        case LOCALE_STIMEFORMAT: S = C.DateTimeFormat.LongTimePattern; break;
        // Only the settings listed above are known. Any other returns 0 without setting the last
        // error, where Windows would answer it.
        default: return 0;
      }
      if (cchData == 0 || lpLCData == null) return S.Length + 1;
      return CopyOut(S, lpLCData, cchData) + 1;
    }
    public static int GetLocaleInfo(int Locale, int LCType, StringBuilder lpLCData, int cchData) { return GetLocaleInfo((uint)Locale, LCType, lpLCData, cchData); }
    public static int GetLocaleInfo(uint Locale, uint LCType, StringBuilder lpLCData, int cchData) { return GetLocaleInfo(Locale, (int)LCType, lpLCData, cchData); }
    public static BOOL IsValidLocale(uint Locale, uint dwFlags) { return CultureOf(Locale) != null; }
    public static BOOL IsValidLocale(uint Locale, int dwFlags) { return CultureOf(Locale) != null; }
    /// <summary>
    /// Always steps one byte. Windows CharNextA skips both bytes of a double-byte character in the
    /// ANSI code page.
    /// </summary>
    public static IntPtr CharNextA(IntPtr lpsz) { return Marshal.ReadByte(lpsz) == 0 ? lpsz : lpsz + 1; }

    // ---- Messages of the system ----
    public static int FormatMessage(int dwFlags, IntPtr lpSource, int dwMessageId, int dwLanguageId, StringBuilder lpBuffer, int nSize, IntPtr Arguments)
    {
      // The flags, source, language and arguments are ignored. The text is always the runtime's
      // system message for the id, with no inserts formatted.
      string S = new System.ComponentModel.Win32Exception(dwMessageId).Message;
      return CopyOut(S, lpBuffer, nSize);
    }
    public static int FormatMessage(uint dwFlags, IntPtr lpSource, uint dwMessageId, uint dwLanguageId, StringBuilder lpBuffer, int nSize, IntPtr Arguments)
    {
      return FormatMessage((int)dwFlags, lpSource, (int)dwMessageId, (int)dwLanguageId, lpBuffer, nSize, Arguments);
    }

    // ---- Memory whose address fits the 32-bit handles and LParams of the code ----
    [DllImport("libc", EntryPoint = "mmap")] private static extern IntPtr LibcMmap(IntPtr addr, UIntPtr length, int prot, int flags, int fd, IntPtr offset);
    [DllImport("libc", EntryPoint = "munmap")] private static extern int LibcMunmap(IntPtr addr, UIntPtr length);

    /// <summary>Allocates unmanaged memory whose address is below 2 GB, so that it survives the
    /// code's (int) casts of pointers into LParams and handles when the runtime is 64-bit (Linux
    /// mmap with MAP_32BIT; elsewhere Marshal.AllocHGlobal). Free it with LowFree.</summary>
    public static IntPtr LowAlloc(int Size)
    {
      if (IntPtr.Size == 4 || OnWindows) return Marshal.AllocHGlobal(Math.Max(1, Size));
      long Length = Size + 16L;
      IntPtr P = LibcMmap(IntPtr.Zero, new UIntPtr((ulong)Length), 3 /*PROT_READ|PROT_WRITE*/, 0x62 /*MAP_PRIVATE|MAP_ANONYMOUS|MAP_32BIT*/, -1, IntPtr.Zero);
      if (P == new IntPtr(-1)) throw new OutOfMemoryException();
      Marshal.WriteInt64(P, Length);
      return P + 16;
    }
    public static void LowFree(IntPtr P)
    {
      if (P == IntPtr.Zero) return;
      if (IntPtr.Size == 4 || OnWindows) { Marshal.FreeHGlobal(P); return; }
      IntPtr Block = P - 16;
      LibcMunmap(Block, new UIntPtr((ulong)Marshal.ReadInt64(Block)));
    }

    // ---- Global memory (a handle is the block's address, below 2 GB) ----
    private static readonly Dictionary<uint, int> GlobalSizes = new Dictionary<uint, int>();
    public static int GlobalAlloc(uint uFlags, uint dwBytes)
    {
      // GMEM_MOVEABLE and the other flags except GMEM_ZEROINIT are ignored, and the handle is the
      // block's address. On failure LowAlloc throws instead of returning 0.
      IntPtr P = LowAlloc((int)Math.Max(1, dwBytes));
      if ((uFlags & GMEM_ZEROINIT) != 0) for (int I = 0; I < dwBytes; I++) Marshal.WriteByte(P, I, 0);
      uint H = (uint)P.ToInt64();
      lock (GlobalSizes) GlobalSizes[H] = (int)dwBytes;
      return (int)H;
    }
    /// <summary>
    /// No lock count is kept. The handle itself is returned as the pointer, and GlobalUnlock below
    /// always returns false.
    /// </summary>
    public static IntPtr GlobalLock(uint hMem) { return new IntPtr(hMem); }
    public static IntPtr GlobalLock(int hMem) { return new IntPtr((uint)hMem); }
    public static BOOL GlobalUnlock(uint hMem) { return false; }
    public static BOOL GlobalUnlock(int hMem) { return false; }
    public static uint GlobalSize(uint hMem) { int S; lock (GlobalSizes) GlobalSizes.TryGetValue(hMem, out S); return (uint)S; }
    public static uint GlobalSize(int hMem) { return GlobalSize((uint)hMem); }
    public static uint GlobalFree(uint hMem)
    {
      lock (GlobalSizes) { if (!GlobalSizes.Remove(hMem)) return hMem; }
      LowFree(new IntPtr(hMem));
      return 0;
    }
    public static uint GlobalFree(int hMem) { return GlobalFree((uint)hMem); }

    // ---- Modules: the program itself; no native libraries are loaded ----
    public static int GetModuleFileName([HMODULE] uint hModule, StringBuilder lpFilename, int nSize)
    {
      // hModule is ignored. The path of the entry assembly, or of this assembly, is returned for
      // any handle.
      System.Reflection.Assembly A = System.Reflection.Assembly.GetEntryAssembly() ?? typeof(Unit).Assembly;
      return CopyOut(A.Location, lpFilename, nSize);
    }
    public static int GetModuleFileName(int hModule, StringBuilder lpFilename, int nSize) { return GetModuleFileName((uint)hModule, lpFilename, nSize); }
    /// <summary>The program's own module (null name) is loaded; other libraries are not.</summary>
    public static int GetModuleHandle(string lpModuleName) { return lpModuleName == null ? 0x400000 : 0; }
    public static int LoadLibrary(string lpFileName) { LastError = ERROR_FILE_NOT_FOUND; return 0; }
    public static BOOL FreeLibrary(uint hModule) { return hModule != 0; }
    public static BOOL FreeLibrary(int hModule) { return hModule != 0; }
    public static IntPtr GetProcAddress(uint hModule, string lpProcName) { return IntPtr.Zero; }
    public static IntPtr GetProcAddress(int hModule, string lpProcName) { return IntPtr.Zero; }

    // ---- Version information (the fixed part, from System.Diagnostics.FileVersionInfo) ----
    public static uint GetFileVersionInfoSize(string lptstrFilename, out uint lpdwHandle)
    {
      lpdwHandle = 0;
      System.Diagnostics.FileVersionInfo V = VersionOf(lptstrFilename);
      return V == null ? 0u : (uint)Marshal.SizeOf(typeof(tagVS_FIXEDFILEINFO));
    }
    public static uint GetFileVersionInfoSize(string lptstrFilename, out int lpdwHandle)
    {
      uint H;
      uint R = GetFileVersionInfoSize(lptstrFilename, out H);
      lpdwHandle = (int)H;
      return R;
    }
    private static System.Diagnostics.FileVersionInfo VersionOf(string FileName)
    {
      try
      {
        System.Diagnostics.FileVersionInfo V = System.Diagnostics.FileVersionInfo.GetVersionInfo(Native(FileName));
        return V.FileVersion == null && V.FileMajorPart == 0 && V.ProductMajorPart == 0 ? null : V;
      }
      catch (Exception) { return null; }
    }
    /// <summary>Fills the buffer with the file's VS_FIXEDFILEINFO (which VerQueryValue "\" returns).</summary>
    public static BOOL GetFileVersionInfo(string lptstrFilename, uint dwHandle, uint dwLen, IntPtr lpData)
    {
      System.Diagnostics.FileVersionInfo V = VersionOf(lptstrFilename);
      if (V == null || dwLen < Marshal.SizeOf(typeof(tagVS_FIXEDFILEINFO))) return false;
      tagVS_FIXEDFILEINFO F = new tagVS_FIXEDFILEINFO();
      F.dwSignature = 0xFEEF04BD;
      F.dwStrucVersion = 0x10000;
      F.dwFileVersionMS = (uint)((V.FileMajorPart << 16) | (V.FileMinorPart & 0xFFFF));
      F.dwFileVersionLS = (uint)((V.FileBuildPart << 16) | (V.FilePrivatePart & 0xFFFF));
      F.dwProductVersionMS = (uint)((V.ProductMajorPart << 16) | (V.ProductMinorPart & 0xFFFF));
      F.dwProductVersionLS = (uint)((V.ProductBuildPart << 16) | (V.ProductPrivatePart & 0xFFFF));
      // The OS and type are fixed values, and the flags and date fields stay zero whatever the
      // file holds.
      F.dwFileOS = 4;
      F.dwFileType = 1;
      Marshal.StructureToPtr(F, lpData, false);
      return true;
    }
    public static BOOL GetFileVersionInfo(string lptstrFilename, int dwHandle, int dwLen, IntPtr lpData) { return GetFileVersionInfo(lptstrFilename, (uint)dwHandle, (uint)dwLen, lpData); }
    public static BOOL GetFileVersionInfo(string lptstrFilename, uint dwHandle, uint dwLen, byte[] lpData)
    {
      IntPtr P = Marshal.AllocHGlobal((int)Math.Max(1, dwLen));
      try
      {
        if (!GetFileVersionInfo(lptstrFilename, dwHandle, dwLen, P)) return false;
        Marshal.Copy(P, lpData, 0, (int)Math.Min(dwLen, (uint)lpData.Length));
        return true;
      }
      finally { Marshal.FreeHGlobal(P); }
    }
    /// <summary>The version block in a byte array: the fixed part is copied to unmanaged memory that
    /// lives as long as the array, and its address is returned.</summary>
    public static BOOL VerQueryValue(byte[] pBlock, string lpSubBlock, out IntPtr lplpBuffer, out uint puLen)
    {
      lplpBuffer = IntPtr.Zero;
      puLen = 0;
      if (pBlock == null || pBlock.Length < Marshal.SizeOf(typeof(tagVS_FIXEDFILEINFO))) return false;
      UnmanagedCopy C = VersionBlocks.GetValue(pBlock, B => new UnmanagedCopy(B));
      return VerQueryValue(C.Pointer, lpSubBlock, out lplpBuffer, out puLen);
    }
    private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<byte[], UnmanagedCopy> VersionBlocks = new System.Runtime.CompilerServices.ConditionalWeakTable<byte[], UnmanagedCopy>();
    private sealed class UnmanagedCopy
    {
      public readonly IntPtr Pointer;
      public UnmanagedCopy(byte[] B) { Pointer = Marshal.AllocHGlobal(B.Length); Marshal.Copy(B, 0, Pointer, B.Length); }
      ~UnmanagedCopy() { Marshal.FreeHGlobal(Pointer); }
    }
    public static BOOL VerQueryValue(IntPtr pBlock, string lpSubBlock, out IntPtr lplpBuffer, out uint puLen)
    {
      lplpBuffer = IntPtr.Zero;
      puLen = 0;
      // Only the root block "\" is answered. String and translation queries such as
      // "\StringFileInfo\..." fail here, since the buffer holds the fixed part alone.
      if (lpSubBlock != "\\" || pBlock == IntPtr.Zero) return false;
      lplpBuffer = pBlock;
      puLen = (uint)Marshal.SizeOf(typeof(tagVS_FIXEDFILEINFO));
      return true;
    }
    public static BOOL VerQueryValue(IntPtr pBlock, string lpSubBlock, out IntPtr lplpBuffer, out int puLen)
    {
      uint L;
      BOOL R = VerQueryValue(pBlock, lpSubBlock, out lplpBuffer, out L);
      puLen = (int)L;
      return R;
    }

    // ---- Time and threads ----
    public static uint GetTickCount() { return (uint)Environment.TickCount; }
    public static void Sleep(uint dwMilliseconds) { Thread.Sleep(dwMilliseconds == 0xFFFFFFFF ? Timeout.Infinite : (int)Math.Min(dwMilliseconds, int.MaxValue)); }
    public static void Sleep(int dwMilliseconds) { Thread.Sleep(dwMilliseconds); }

    // ---- Operating system version ----
    /// <summary>The Windows version; elsewhere NT 5.1 Service Pack 3 (as libmiainfo answers too).</summary>
    public static BOOL GetVersionEx(ref _OSVERSIONINFO lpVersionInfo)
    {
      OperatingSystem O = Environment.OSVersion;
      bool NT = O.Platform == PlatformID.Win32NT;
      lpVersionInfo.dwPlatformId = VER_PLATFORM_WIN32_NT;
      lpVersionInfo.dwMajorVersion = (uint)(NT ? O.Version.Major : 5);
      lpVersionInfo.dwMinorVersion = (uint)(NT ? O.Version.Minor : 1);
      lpVersionInfo.dwBuildNumber = (uint)(NT ? O.Version.Build : 2600);
      lpVersionInfo.szCSDVersion = NT ? O.ServicePack : "Service Pack 3";
      return true;
    }
  }
}
