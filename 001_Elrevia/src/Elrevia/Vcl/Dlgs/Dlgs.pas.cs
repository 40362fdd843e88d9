/*
 * Declares a byte-packed, four-byte record holding red, green, blue and one extra byte, in that
 * order, for marshaling.
 */
using Elrevia.Delphi;
using System.Runtime.InteropServices;
namespace Elrevia.Vcl.Dlgs
{
	[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Ansi)]
	public struct tagCRGB
	{
		public byte bRed;
		public byte bGreen;
		public byte bBlue;
		public byte bExtra;
		static tagCRGB()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
	} // tagCRGB
} // Elrevia.Vcl.Dlgs
