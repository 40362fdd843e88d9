/*
 * Holds a two-element ushort table that the static constructor fills once, after first forcing the
 * Forms type's static initialization to run.
 */
namespace Elrevia.Vcl
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 1)]
    internal struct ay
    {
        internal static readonly ushort[] TileParams;

        static ay()
        {
            // Triggers the Forms static constructor first, so its initialization is complete
            // before TileParams is assigned.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Forms).TypeHandle);
            TileParams = new ushort[] { 1, 0 };
        }
    }
}
