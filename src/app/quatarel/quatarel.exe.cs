// The start of the command-line builder, quatarel.exe (build/cli.props): beside the program, whose
// unit quatarel.Units.quatarel parses the arguments, runs the build and ends through Halt.
static class QuatarelProgram
{
    [System.STAThread]
    static void Main()
    {
        quatarel.Units.quatarel.RunCommandLineBuild();
    }
}
