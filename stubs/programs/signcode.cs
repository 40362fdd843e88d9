// Stand-in for authenticode\signcode.exe, the Authenticode signing tool the build runs on the
// setup program (003 mbuildthread/TBuildThread.cs):
//   signcode -spc <certificate.spc> -v <key.pvk> [-t <timestamp url>] [-i <info url>] -n <name> <file>
// No signing is possible here: it checks that the certificate, the key and the file exist, and
// exits 0 if they do, otherwise 1 (the build decides by chktrust.exe's exit code). The arguments
// of each such call are appended as one line to signcode.log beside the file.
using System;
using System.IO;

static class SignCode
{
    static int Main(string[] args)
    {
        string spc = null, pvk = null, file = null;
        for (int i = 0; i < args.Length; i++)
            if (args[i] == "-spc" && i + 1 < args.Length) spc = args[++i];
            else if (args[i] == "-v" && i + 1 < args.Length) pvk = args[++i];
            else if ((args[i] == "-t" || args[i] == "-i" || args[i] == "-n") && i + 1 < args.Length) i++;
            else file = args[i];
        foreach (string p in new[] { spc, pvk, file })
            if (p == null || !File.Exists(p.Replace('\\', Path.DirectorySeparatorChar)))
            {
                Console.Error.WriteLine("signcode: missing " + (p ?? "argument"));
                return 1;
            }
        File.AppendAllText(Path.Combine(Path.GetDirectoryName(file.Replace('\\', Path.DirectorySeparatorChar)), "signcode.log"), string.Join(" ", args) + "\n");
        Console.WriteLine("signcode stand-in: " + file + " not signed (no Authenticode here); name/certificate checked");
        return 0;
    }
}
