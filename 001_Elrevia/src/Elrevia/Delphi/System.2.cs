// The declarations under FLAT_REPEATS repeat those of 003 Elrevia.Delphi.cs, which is built; they stay out.
using System.Runtime.InteropServices;

namespace Elrevia.Delphi
{
    [StructLayout(LayoutKind.Auto)]
    internal struct FormatBuffer
    {
        public int I;

        public int Len;

        public int K;

        public double LDouble;

        public string S;

        public int Digit;

        public double LResult;
    }

#if FLAT_REPEATS
    /// <summary>
    /// MinValue 0 represents false and MaxValue -1, with all bits set, represents true.
    /// </summary>
    [TInt32Subrange(-2147483648, 2147483647, typeof(ByteBool)), TSubrange]
    public enum ByteBool : sbyte
    {
        MinValue = 0,
        MaxValue = -1
    }

    public interface IFreeNotify
    {
        void BeforeFree();
    }
#endif
}
