// Stand-in for dialogs\<theme>\<theme>.exe (attractive, classic, emerald, modern, titanium, impact,
// bejeweled, plain), the product's dialog samplers that show a theme's dialogs, started without
// waiting from the new project wizard (001 muix/T_W.cs) and the main window's Tools menu (001
// mui/TUI.BuildAndDocking.cs, TUI.FeaturesAndFiles.cs). Built once per theme; no sampler exists here: it prints
// which theme it stands for.
using System;
using System.IO;

static class Sampler
{
    static int Main()
    {
        Console.WriteLine("dialog sampler stand-in for the theme " + Path.GetFileNameWithoutExtension(Environment.GetCommandLineArgs()[0]));
        return 0;
    }
}
