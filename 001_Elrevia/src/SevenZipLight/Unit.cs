using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Windows;

namespace SevenZipLight
{
  /// <summary>
  /// Declarations for the archive extraction library, with its option values, error codes and entry
  /// points.
  /// </summary>
  public class Unit
  {
    public const string SZL = "mia.dll";

    /// <summary>
    /// Values for dwRecurseOption. Exactly one of them is passed, never a combination.
    /// </summary>
    public const byte SZW_RECURSEENABLED = 0;         //Recurse any directory like Winzip or 7Zip
    public const byte SZW_RECURSEDISABLED = 1;        //Original, files in current dir which meets wildcards
    public const byte SZW_RECURSEWILCARDSONLY = 2;    //Files in current directory with NO files that meet wildcards

    /// <summary>
    /// Answers a callback can return to the extractor when a file needs a decision.
    /// </summary>
    public const byte SZW_ABORT = 0;                  //Parser requests to stop the parsing operation
    public const byte SZW_SKIP = 1;                   //Parser indicates to skip current file
    public const byte SZW_RETRY = 2;                  //Parser wants to repeat the actual file parsing
    public const byte SZW_SKIPALL = 3;                //Parser indicates Skip ALL files and do not ask again
    public const byte SZW_OVERWRITE = 4;              //Parser indicates to overwrite current file
    public const byte SZW_OVERWRITEALL = 5;           //Parser indicates Overwrite ALL files do not ask again
    public const byte SZW_AUTORENAME = 6;             //Parser indicates to rename extracted file to available filename
    public const byte SZW_AUTORENAMEALL = 7;          //Parser indicates Rename ALL extracted files to available filename

    /// <summary>
    /// dwExtractionFlags is built by adding one path mode (0 or 1) to one existing-file mode (2, 4
    /// or 8). For example, extracting without paths and skipping existing files gives 1 + 4 = 5.
    /// </summary>
    public const byte SZW_EXTRACTWITHFULLPATH = 0;              //ExtractArchive(...,SZW_EXTRACTWITHFULLPATH+SZW_OVERWRITEEXISTINGFILES,...)
    public const byte SZW_EXTRACTWITHOUTPATH = 1;               //ExtractArchive(...,SZW_EXTRACTWITHOUTPATH+SZW_SKIPEXISTINGFILES,...)
    public const byte SZW_OVERWRITEEXISTINGFILES = 2;           //dwExtractionFlags
    public const byte SZW_SKIPEXISTINGFILES = 4;                //dwExtractionFlags
    public const byte SZW_AUTORENAMEEXISTINGFILES = 8;          //dwExtractionFlags


    /// <summary>
    /// Library errors start at 1000, so they cannot collide with small Windows error codes.
    /// </summary>
    public const ushort SZW_ERRORCODE_BASE = 1000;       //Base error value

    public const ushort SZW_UNKNOWNERROR = 1000;                  //GetLastArchiveError reports SZW_UNKNOWNERROR
    public const ushort SZW_ARCHIVENOTFOUND = 1001;               //Archive file could not be found
    public const ushort SZW_ILEGALWILDCARDPATH = 1002;
    public const ushort SZW_CANNOTOPENARCHIVE = 1003;
    public const ushort SZW_ARCHIVEHANDLERNOTINSTALLED = 1004;
    public const ushort SZW_PROPERTYERROR = 1005;
    public const ushort SZW_UNKNOWNARHIVETYPE = 1006;
    public const ushort SZW_INCORRECTPARAMETERVALUE = 1007;
    public const ushort SZW_EMPTYSPECPATH = 1008;                 //Extraction aborted empty specified path /Extracting files from an empty path (not a single file!)
    public const ushort SZW_BADARCHIVENAME = 1009;                //Badly formatted or non-existent archive filename
    public const ushort SZW_DELETEFILEERROR = 1010;
    public const ushort SZW_CREATETEMPFILEERROR = 1011;
    public const ushort SZW_ARCHIVENOTSUPPORTUPDATE = 1012;
    public const ushort SZW_CANNOTCREATEOUTPUTDIR = 1013;         //Cannot create directory (insuficient rights)
    public const ushort SZW_ABORTEDOPERATION = 1014;              //Extraction aborted by the user (raised in ExtractProgress)
    public const ushort SZW_DECOMPRESSIONERROR = 1015;
    public const ushort SZW_CANTOPENSFXMODULE = 1016;
    public const ushort SZW_PATHINCOMPATIBILITYERROR = 1017;

    /// <summary>
    /// Per-file errors are numbered from 1050, apart from the archive-level errors from 1000 to
    /// 1017.
    /// </summary>
    public const ushort SZW_OPENFILEERROR = 1050;                 //Cannot open file (insuficient rights/in use)
    public const ushort SZW_UNSUPPORTEDMETHODERROR = 1051;
    public const ushort SZW_CRCERROR = 1052;
    public const ushort SZW_DATAERROR = 1053;
    public const ushort SZW_GENERALARCHIVERERROR = 1054;
    public const ushort SZW_AUTORENAMEERROR = 1055;
    public const ushort SZW_MOVEDELETEFILEERROR = 1056;

    /// <summary>
    /// Strings are marshaled as ANSI. The callback delegates must stay referenced for the whole
    /// call, or native code may call into collected delegates.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("mia.dll", EntryPoint="ExtractArchive", CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
    public static extern bool ExtractArchive(string lpArchiveFileName, uint dwRecurseOption, string lpDestinationPath, nint lpExtractionTargetFiles, uint dwExtractionFlags, [MarshalAs(UnmanagedType.LPStr)] string lpPassword, [MarshalAs(UnmanagedType.FunctionPtr)] TPASSWD_CALLBACK lpPasswordCallback, TFILEREPORT_CALLBACK lpFileReportCallback, TPROGRESSINDICATOR_CALLBACK lpProgressCallback, TERRORREPORT_CALLBACK lpErrorReportCallback, [MarshalAs(UnmanagedType.FunctionPtr)] TASKOVERWRITE_CALLBACK lpAskOverwriteCallback);
    
    /// <summary>
    /// Read this after ExtractArchive returns false to get one of the SZW_ codes above.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("mia.dll", EntryPoint="GetLastArchiveError", CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
    public static extern uint GetLastArchiveError();
    /// <summary>
    /// Call this before a new extraction so that an earlier error is not reported again.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("mia.dll", EntryPoint="ClearLastArchiveError", CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
    public static extern void ClearLastArchiveError();
  }
}
