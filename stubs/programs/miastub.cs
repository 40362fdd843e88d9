// Stand-in for interop\miastub.exe, the product's setup program head. The build (003
// mbuildthread/TBuildThread.cs) copies it to <output>.exe and appends the setup data (the
// "$"-terminated script and project sections); the real stub runs the installation from them.
// This placeholder, still a program with the data appended, only says that it is a stand-in.
using System;

static class MiaStub
{
    static int Main()
    {
        Console.WriteLine("miastub stand-in: the setup runtime is not available; the setup data is appended to this file");
        return 1;
    }
}
