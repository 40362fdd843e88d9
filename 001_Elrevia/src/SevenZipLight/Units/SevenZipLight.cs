/*
 * Declares P/Invoke bindings to three functions exported by the native library mia.dll, along with
 * the numeric constants that go with them. ExtractArchive takes its recursion mode and extraction
 * flags as uint arguments, and the byte constants below are widened to fill them.
 * GetLastArchiveError returns a uint that can be compared against the ushort error codes. No state
 * is held here; the static constructor only forces other units' static initialization first.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace SevenZipLight.Units {
    public class SevenZipLight
    {
        /// <summary>
        /// The DllImport attributes repeat the literal rather than using this constant, so changing
        /// SZL alone does not change which library is loaded.
        /// </summary>
        public const string SZL = "mia.dll";
        /// <summary>
        /// These three recursion values are sequential (0, 1, 2), so they are alternatives, not
        /// bits to combine.
        /// </summary>
        public const byte SZW_RECURSEENABLED = 0x0;
        public const byte SZW_RECURSEDISABLED = 0x1;
        public const byte SZW_RECURSEWILCARDSONLY = 0x2;
        /// <summary>
        /// Sequential values from 0 to 7, so each is a single choice and none can be OR'd together.
        /// </summary>
        public const byte SZW_ABORT = 0x0;
        public const byte SZW_SKIP = 0x1;
        public const byte SZW_RETRY = 0x2;
        public const byte SZW_SKIPALL = 0x3;
        public const byte SZW_OVERWRITE = 0x4;
        public const byte SZW_OVERWRITEALL = 0x5;
        public const byte SZW_AUTORENAME = 0x6;
        public const byte SZW_AUTORENAMEALL = 0x7;
        /// <summary>
        /// Apart from the zero value, these are distinct bits that can be OR'd into
        /// dwExtractionFlags; for example, SZW_EXTRACTWITHOUTPATH | SZW_SKIPEXISTINGFILES gives 5.
        /// Full-path extraction is simply the absence of the 0x1 bit.
        /// </summary>
        public const byte SZW_EXTRACTWITHFULLPATH = 0x0;
        public const byte SZW_EXTRACTWITHOUTPATH = 0x1;
        public const byte SZW_OVERWRITEEXISTINGFILES = 0x2;
        public const byte SZW_SKIPEXISTINGFILES = 0x4;
        public const byte SZW_AUTORENAMEEXISTINGFILES = 0x8;
        /// <summary>
        /// Error codes start at this base, and the unknown-error code equals it. The codes run
        /// contiguously to 0x3f9, then resume at 0x41a.
        /// </summary>
        public const ushort SZW_ERRORCODE_BASE = 0x3e8;
        public const ushort SZW_UNKNOWNERROR = 0x3e8;
        public const ushort SZW_ARCHIVENOTFOUND = 0x3e9;
        public const ushort SZW_ILEGALWILDCARDPATH = 0x3ea;
        public const ushort SZW_CANNOTOPENARCHIVE = 0x3eb;
        public const ushort SZW_ARCHIVEHANDLERNOTINSTALLED = 0x3ec;
        public const ushort SZW_PROPERTYERROR = 0x3ed;
        public const ushort SZW_UNKNOWNARHIVETYPE = 0x3ee;
        public const ushort SZW_INCORRECTPARAMETERVALUE = 0x3ef;
        public const ushort SZW_EMPTYSPECPATH = 0x3f0;
        public const ushort SZW_BADARCHIVENAME = 0x3f1;
        public const ushort SZW_DELETEFILEERROR = 0x3f2;
        public const ushort SZW_CREATETEMPFILEERROR = 0x3f3;
        public const ushort SZW_ARCHIVENOTSUPPORTUPDATE = 0x3f4;
        public const ushort SZW_CANNOTCREATEOUTPUTDIR = 0x3f5;
        public const ushort SZW_ABORTEDOPERATION = 0x3f6;
        public const ushort SZW_DECOMPRESSIONERROR = 0x3f7;
        public const ushort SZW_CANTOPENSFXMODULE = 0x3f8;
        public const ushort SZW_PATHINCOMPATIBILITYERROR = 0x3f9;
        public const ushort SZW_OPENFILEERROR = 0x41a;
        public const ushort SZW_UNSUPPORTEDMETHODERROR = 0x41b;
        public const ushort SZW_CRCERROR = 0x41c;
        public const ushort SZW_DATAERROR = 0x41d;
        public const ushort SZW_GENERALARCHIVERERROR = 0x41e;
        public const ushort SZW_AUTORENAMEERROR = 0x41f;
        public const ushort SZW_MOVEDELETEFILEERROR = 0x420;
        /// <summary>
        /// With CharSet.Ansi, the string arguments are marshalled as ANSI. The target-file list is
        /// passed as a raw IntPtr, so the caller allocates and frees that memory. The callback
        /// delegates are only kept alive for the duration of this call.
        /// </summary>
        [DllImport("mia.dll", CharSet = CharSet.Ansi)]
        public static extern bool ExtractArchive(string lpArchiveFileName, uint dwRecurseOption, string lpDestinationPath, IntPtr lpExtractionTargetFiles, uint dwExtractionFlags, string lpPassword, TPASSWD_CALLBACK lpPasswordCallback, TFILEREPORT_CALLBACK lpFileReportCallback, TPROGRESSINDICATOR_CALLBACK lpProgressCallback, TERRORREPORT_CALLBACK lpErrorReportCallback, TASKOVERWRITE_CALLBACK lpAskOverwriteCallback);

        /// <summary>
        /// Returns a uint, so compare it against the ushort SZW_ error codes above.
        /// </summary>
        [DllImport("mia.dll", CharSet = CharSet.Ansi)]
        public static extern uint GetLastArchiveError();

        [DllImport("mia.dll", CharSet = CharSet.Ansi)]
        public static extern void ClearLastArchiveError();
        /// <summary>
        /// RunClassConstructor runs each listed type's static constructor if it has not run yet, so
        /// those units are initialized before this one finishes. dbt, which is empty, is called
        /// afterwards.
        /// </summary>
        static SevenZipLight()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
            dbt();
        }

        public static void dbt()
        {
        }
    }
}
