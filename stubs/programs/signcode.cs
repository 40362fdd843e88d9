// Stand-in for authenticode\signcode.exe, the Authenticode signing tool the build runs on the
// setup program (003 mbuildthread/TBuildThread.cs):
//   signcode -spc <certificate.spc> -v <key.pvk> [-t <timestamp url>] [-i <info url>] -n <name> <file>
// Hands on to Debian's osslsigncode, which signs the file with the certificate and the key, the
// name and the info URL given; the signed file takes the file's place. No timestamp server is
// reachable here: -t is not handed on and the signature carries no timestamp. The exit code is
// osslsigncode's (the build decides by chktrust.exe's).
using System.Diagnostics;
using System.IO;

static class SignCode
{
    static string Quote(string s) { return "\"" + s.Replace('\\', '/').Replace("\"", "\\\"") + "\""; }

    static int Main(string[] args)
    {
        string options = "", file = "";
        for (int i = 0; i < args.Length; i++)
            if (args[i] == "-spc" && i + 1 < args.Length) options += " -spc " + Quote(args[++i]);
            else if (args[i] == "-v" && i + 1 < args.Length) options += " -key " + Quote(args[++i]);
            else if ((args[i] == "-i" || args[i] == "-n") && i + 1 < args.Length) options += " " + args[i] + " " + Quote(args[++i]);
            else if (args[i] == "-t" && i + 1 < args.Length) i++;
            else file = args[i].Replace('\\', '/');
        Process sign = Process.Start(new ProcessStartInfo("osslsigncode", "sign" + options + " -in " + Quote(file) + " -out " + Quote(file + ".signed")) { UseShellExecute = false });
        sign.WaitForExit();
        if (sign.ExitCode == 0)
        {
            File.Delete(file);
            File.Move(file + ".signed", file);
        }
        return sign.ExitCode;
    }
}
