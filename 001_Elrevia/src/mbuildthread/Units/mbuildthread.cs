/*
 * Static state shared through the build thread type: three flags (Cancelled, Finished, Success)
 * that start false, an int BuildForm that starts at zero, and four strings (UpdateString,
 * CompressionProfile, SetupEXE, SetupMSI) left unset. Nothing here writes them after they are
 * declared, so any code that reads them depends on code elsewhere having set them first.
 */
using System.Security;
using Elrevia.Vcl;
using uDlgAPIIntfOp.Units;
using uExtractMedia.Units;
using Elrevia.Vcl.Units;
using ZalnoZa.Units;
using MSIDBWrap.Units;
using umergemod.Units;
using mUtils.Units;
using uTrans.Units;
using mplugins.Units;
using mscriptexec.Units;
using uMIASysInfo.Units;

namespace mbuildthread.Units
{
    public class mbuildthread
    {
        public static bool Cancelled = false;
        public static bool Finished = false;
        public static bool Success = false;
        public static string UpdateString;
        public static string CompressionProfile;
        public static int BuildForm = 0;
        public static string SetupEXE;
        public static string SetupMSI;
    }
}
