// Stand-in for cub\miaCUB.exe, the product's package validator (Validate Package, started by the
// IDE after a build with the built .msi as argument: 001 mui/TUI.RunAndDebug.cs; the IDE does not wait).
// Without Windows Installer's ICE validation it checks that the package exists and is an OLE
// compound file, as every .msi is, shows the verdict in a window and exits 0 if valid, otherwise 1.
using System;
using System.IO;
using System.Windows.Forms;

static class MiaCub
{
    static int Main(string[] args)
    {
        string msi = args.Length > 0 ? args[0] : "", path = msi.Replace('\\', Path.DirectorySeparatorChar);
        byte[] sig = { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 }, head = new byte[8];
        bool valid = File.Exists(path);
        if (valid)
        {
            using (var f = File.OpenRead(path)) valid = f.Read(head, 0, 8) == 8;
            for (int i = 0; i < 8; i++) valid &= head[i] == sig[i];
        }
        MessageBox.Show(msi + (valid ? ": valid Windows Installer package" : ": not a valid Windows Installer package"), "miaCUB",
            MessageBoxButtons.OK, valid ? MessageBoxIcon.Information : MessageBoxIcon.Error);
        return valid ? 0 : 1;
    }
}
