/*
 * Exposes system and path queries implemented in a native library, with strings marshalled as
 * ANSI. Queries that return only flags or numbers are bound directly, and their numeric results
 * are written through ref parameters. Queries that return text are bound as externs that fill
 * StringBuilder buffers. Each of those has a wrapper below that allocates 260-character buffers,
 * calls the extern, copies the text into ref strings and then releases the builders.
 */
using System.Runtime.InteropServices;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Windows;

namespace uMIASysInfo
{
  public class Unit
  {
    /// <summary>
    /// Library name kept as a constant, but the DllImport attributes below repeat the literal
    /// rather than referring to it.
    /// </summary>
    public const string miainfo = "miainfo.dll";

    /// <summary>
    /// Fills two caller-supplied buffers; GetLicenseInfo supplies them with a capacity of 260
    /// characters each, so call it directly only with builders of enough capacity.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("miainfo.dll", EntryPoint="miaGetLicenseInfo", CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
    public static extern void miaGetLicenseInfo(System.Text.StringBuilder User, System.Text.StringBuilder Organization);
    [System.Runtime.InteropServices.DllImport("miainfo.dll", EntryPoint="miaGetLongPath", CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
    public static extern void miaGetLongPath([MarshalAs(UnmanagedType.LPStr)] string FileName, System.Text.StringBuilder LongPath);
    [System.Runtime.InteropServices.DllImport("miainfo.dll", EntryPoint="miaGetShortPath", CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
    public static extern void miaGetShortPath([MarshalAs(UnmanagedType.LPStr)] string FileName, System.Text.StringBuilder ShortPath);
    /// <summary>
    /// Returns the native result as a bool; default marshalling treats a nonzero 4-byte value as
    /// true.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("miainfo.dll", EntryPoint="miaIsUserAdmin", CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
    public static extern bool IsUserAdmin();
    [System.Runtime.InteropServices.DllImport("miainfo.dll", EntryPoint="miaIsUNCPath", CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
    public static extern bool IsUNCPath([MarshalAs(UnmanagedType.LPStr)] string Path);
    [System.Runtime.InteropServices.DllImport("miainfo.dll", EntryPoint="miaIsValidPath", CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
    public static extern bool IsValidPath([MarshalAs(UnmanagedType.LPStr)] string Path);
    [System.Runtime.InteropServices.DllImport("miainfo.dll", EntryPoint="miaIsPathWritable", CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
    public static extern bool IsPathWritable([MarshalAs(UnmanagedType.LPStr)] string Path);
    [System.Runtime.InteropServices.DllImport("miainfo.dll", EntryPoint="miaGetVolumeInfo", CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
    public static extern void miaGetVolumeInfo([MarshalAs(UnmanagedType.LPStr)] string Path, System.Text.StringBuilder volLabel, System.Text.StringBuilder volSerial);
    /// <summary>
    /// LangText is filled as text, while LangInt is written in place through the reference.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("miainfo.dll", EntryPoint="miaGetLanguage", CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
    public static extern void miaGetLanguage(System.Text.StringBuilder LangText, ref int LangInt);
    [System.Runtime.InteropServices.DllImport("miainfo.dll", EntryPoint="miaGetColorCount", CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
    public static extern void GetColorCount(ref long Colors, ref int Bits);
    [System.Runtime.InteropServices.DllImport("miainfo.dll", EntryPoint="miaGetCDROMPath", CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
    public static extern void miaGetCDROMPath(System.Text.StringBuilder Path);
    [System.Runtime.InteropServices.DllImport("miainfo.dll", EntryPoint="miaGetBootPath", CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
    public static extern void miaGetBootPath(System.Text.StringBuilder Path);
    /// <summary>
    /// Total is passed in as a flag; the three memory figures come back through ref longs.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("miainfo.dll", EntryPoint="miaGetFreeMemory", CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
    public static extern void GetFreeMemory(bool Total, ref long memPhysical, ref long memPaging, ref long memVirtual);
    /// <summary>
    /// CSIDL is passed through unchanged as the shell folder identifier.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("miainfo.dll", EntryPoint="miaGetSpecialFolder", CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
    public static extern void miaGetSpecialFolder(int CSIDL, System.Text.StringBuilder Path);
    /// <summary>
    /// Six version parts come back through ref ints, and nothing in this class combines them.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("miainfo.dll", EntryPoint="miaGetFileVersion", CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
    public static extern void GetFileVersion([MarshalAs(UnmanagedType.LPStr)] string FileName, ref int MajorHi, ref int MajorLo, ref int MinorHi, ref int MinorLo, ref int Major, ref int Minor);
    [System.Runtime.InteropServices.DllImport("miainfo.dll", EntryPoint="miaGetScreenResolution", CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
    public static extern void GetScreenResolution(ref int X, ref int Y);
    /// <summary>
    /// NT is a ref bool, which is marshalled as a 4-byte value by default.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("miainfo.dll", EntryPoint="miaGetWindowsVersion", CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
    public static extern void GetWindowsVersion(ref bool NT, ref int vMax, ref int vMin, ref int vSP);

    /// <summary>
    /// Both buffers have a capacity of 260, so longer text cannot come back. TObjectHelper.Free
    /// runs only after ToString has copied the text into the ref parameters.
    /// </summary>
    public static void GetLicenseInfo(ref string User, ref string Organization)
    {
      System.Text.StringBuilder MUser = new System.Text.StringBuilder(260);
      System.Text.StringBuilder MOrganization = new System.Text.StringBuilder(260);
      miaGetLicenseInfo((System.Text.StringBuilder) MUser, (System.Text.StringBuilder) MOrganization);
      User = MUser.ToString();
      Organization = MOrganization.ToString();
      TObjectHelper.Free(MUser);
      TObjectHelper.Free(MOrganization);
    }

    /// <summary>
    /// Same pattern with a single buffer: FileName goes in as an ANSI string, and the long form
    /// comes back in LongPath.
    /// </summary>
    public static void GetLongPath(string FileName, ref string LongPath)
    {
      System.Text.StringBuilder MLongPath = new System.Text.StringBuilder(260);
      miaGetLongPath(FileName, (System.Text.StringBuilder) MLongPath);
      LongPath = MLongPath.ToString();
      TObjectHelper.Free(MLongPath);
    }

    /// <summary>
    /// Mirrors GetLongPath but calls the short-path export; the 260-character capacity applies here
    /// too.
    /// </summary>
    public static void GetShortPath(string FileName, ref string ShortPath)
    {
      System.Text.StringBuilder MShortPath = new System.Text.StringBuilder(260);
      miaGetShortPath(FileName, (System.Text.StringBuilder) MShortPath);
      ShortPath = MShortPath.ToString();
      TObjectHelper.Free(MShortPath);
    }

    /// <summary>
    /// Uses two output buffers, and the serial is returned as text in volSerial rather than as a
    /// number.
    /// </summary>
    public static void GetVolumeInfo(string Path, ref string volLabel, ref string volSerial)
    {
      System.Text.StringBuilder MvolLabel = new System.Text.StringBuilder(260);
      System.Text.StringBuilder MvolSerial = new System.Text.StringBuilder(260);
      miaGetVolumeInfo(Path, (System.Text.StringBuilder) MvolLabel, (System.Text.StringBuilder) MvolSerial);
      volLabel = MvolLabel.ToString();
      volSerial = MvolSerial.ToString();
      TObjectHelper.Free(MvolLabel);
      TObjectHelper.Free(MvolSerial);
    }

    /// <summary>
    /// Only the text part needs a buffer; LangInt is passed straight through by reference, so the
    /// native call can overwrite the caller's value.
    /// </summary>
    public static void GetLanguage(ref string LangText, ref int LangInt)
    {
      System.Text.StringBuilder MLangText = new System.Text.StringBuilder(260);
      miaGetLanguage((System.Text.StringBuilder) MLangText, ref LangInt);
      LangText = MLangText.ToString();
      TObjectHelper.Free(MLangText);
    }

    /// <summary>
    /// Path receives exactly the buffer text, with no check on it here.
    /// </summary>
    public static void GetCDROMPath(ref string Path)
    {
      System.Text.StringBuilder MPath = new System.Text.StringBuilder(260);
      miaGetCDROMPath((System.Text.StringBuilder) MPath);
      Path = MPath.ToString();
      TObjectHelper.Free(MPath);
    }

    /// <summary>
    /// Same single-buffer pattern as GetCDROMPath, calling the boot-path export.
    /// </summary>
    public static void GetBootPath(ref string Path)
    {
      System.Text.StringBuilder MPath = new System.Text.StringBuilder(260);
      miaGetBootPath((System.Text.StringBuilder) MPath);
      Path = MPath.ToString();
      TObjectHelper.Free(MPath);
    }

    /// <summary>
    /// Passes CSIDL unchanged to the native call and returns the folder text in Path.
    /// </summary>
    public static void GetSpecialFolder(int CSIDL, ref string Path)
    {
      System.Text.StringBuilder MPath = new System.Text.StringBuilder(260);
      miaGetSpecialFolder(CSIDL, (System.Text.StringBuilder) MPath);
      Path = MPath.ToString();
      TObjectHelper.Free(MPath);
    }
  }
}
