/*
 * Static build state: a console flag plus Build and BuildThread references.
 */
namespace mbuild.Units
{
    public class mbuild
    {
        public static bool IsConsole = false;
        public static TBuild Build = default;
        public static mbuildthread.TBuildThread BuildThread = default;
    }
}
