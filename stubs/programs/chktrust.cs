// Stand-in for authenticode\chktrust.exe, the Authenticode signature checker the build runs after
// signing (003 mbuildthread/TBuildThread.cs): "chktrust -q <file>". Any exit code but 0 fails the
// build. Signatures cannot be checked here: it exits 0 when the file exists, otherwise 1.
using System.IO;

static class ChkTrust
{
    static int Main(string[] args)
    {
        string file = null;
        foreach (string a in args) if (a != "-q") file = a;
        return file != null && File.Exists(file.Replace('\\', Path.DirectorySeparatorChar)) ? 0 : 1;
    }
}
