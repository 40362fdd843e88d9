// Stand-in for dependent.exe, the product's self-extracting archive head (SFX). The build (003
// mbuildthread/TBuildThread.cs) writes dependent.exe + the SFX config (";!@Install@!UTF-8!" ...
// RunProgram="mia.exe") + the archive into one setup program; the real head extracts and runs it.
// This placeholder, still a program with the data appended, only says that it is a stand-in.
using System;

static class Dependent
{
    static int Main()
    {
        Console.WriteLine("dependent.exe stand-in: self-extraction is not available; the config and archive are appended to this file");
        return 1;
    }
}
