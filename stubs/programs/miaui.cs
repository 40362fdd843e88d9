// Stand-in for interop\miaui.exe, the product's dialog editor, started without waiting from the
// project manager (001 mproject/TProject.cs: "<PROJDIR><dialog>.dfm") and the Tools menu (001
// mui/TUI.BuildAndDocking.cs: no argument), in PROJDIR. No editor exists here: it prints what it was given.
using System;
using System.IO;

static class MiaUi
{
    static int Main(string[] args)
    {
        Console.WriteLine("miaui stand-in (no dialog editor) in " + Directory.GetCurrentDirectory() + (args.Length > 0 ? ", asked to open " + string.Join(" ", args) : ""));
        return 0;
    }
}
