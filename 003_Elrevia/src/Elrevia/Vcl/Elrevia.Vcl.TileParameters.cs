/*
 * Holds a static two-entry ushort table, created once by the static constructor.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl {
	[StructLayout(LayoutKind.Sequential, Pack=1, Size=1)]
	internal struct TileParameters {
		internal static readonly ushort[] TileParams;
		static TileParameters() {
			// Forces the Forms static initializer to run before the table is built.
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Forms).TypeHandle);
			TileParameters.TileParams = new ushort[] { 1, 0 };
		}
	}
}
