// Stand-in for trans\mTranslator.exe, the product's translation editor, started without waiting
// from the Tools menu (001 mui/TUI.FeaturesAndFiles.cs) with no argument, in PROJDIR. No translator exists here:
// it prints what it was given.
using System;
using System.IO;

static class MTranslator
{
    static int Main(string[] args)
    {
        Console.WriteLine("mTranslator stand-in (no translation editor) in " + Directory.GetCurrentDirectory() + (args.Length > 0 ? ", given " + string.Join(" ", args) : ""));
        return 0;
    }
}
