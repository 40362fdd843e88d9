// Stand-in for authenticode\chktrust.exe, the Authenticode signature checker the build runs after
// signing (003 mbuildthread/TBuildThread.cs): "chktrust -q <file>". Any exit code but 0 fails the
// build. Hands on to Debian's osslsigncode, which verifies the file's signature: a file that carries
// none, or one that does not verify (the file altered since, or a certificate that chains to no
// trusted root), fails. The trusted roots are Debian's (/etc/ssl/certs) and the user's (the Root
// store of .NET, Mono's "certmgr -add -c Trust"). The checker shows no window here, so -q changes nothing.
using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography.X509Certificates;

static class ChkTrust
{
    static int Main(string[] args)
    {
        string file = "", roots = Path.GetTempFileName();
        foreach (string a in args) if (a != "-q") file = a.Replace('\\', '/');
        if (File.Exists("/etc/ssl/certs/ca-certificates.crt")) File.Copy("/etc/ssl/certs/ca-certificates.crt", roots, true);
        var store = new X509Store(StoreName.Root, StoreLocation.CurrentUser);
        store.Open(OpenFlags.ReadOnly);
        foreach (X509Certificate2 root in store.Certificates)
            File.AppendAllText(roots, "-----BEGIN CERTIFICATE-----\n" + Convert.ToBase64String(root.RawData, Base64FormattingOptions.InsertLineBreaks) + "\n-----END CERTIFICATE-----\n");
        Process verify = Process.Start(new ProcessStartInfo("osslsigncode", "verify -CAfile \"" + roots + "\" -in \"" + file + "\"") { UseShellExecute = false });
        verify.WaitForExit();
        File.Delete(roots);
        return verify.ExitCode;
    }
}
