// Delphi's TBits (Classes): an array of bits that grows as bits are set; OpenBit gives the first
// clear one. The Menus unit draws its menu command numbers from one.
namespace Elrevia.Vcl
{
  using System;
  using System.Collections;
  using Elrevia.Delphi;

  [TUnitName("Elrevia.Vcl.Classes")]
  public class TBits : MarshalByRefObject
  {
    internal BitArray FBits = new BitArray(0);

    public int Size
    {
      get => FBits.Length;
      set { if (value < 0) throw new EBitsError("Bits index out of range"); FBits.Length = value; }
    }

    public bool this[int Index]
    {
      get => get_Bits(Index);
      set => set_Bits(Index, value);
    }

    public bool get_Bits(int Index)
    {
      if (Index < 0) throw new EBitsError("Bits index out of range");
      return Index < FBits.Length && FBits[Index];
    }

    public void set_Bits(int Index, bool Value)
    {
      if (Index < 0) throw new EBitsError("Bits index out of range");
      if (Index >= FBits.Length) FBits.Length = Index + 1;
      FBits[Index] = Value;
    }

    public int OpenBit()
    {
      for (int I = 0; I < FBits.Length; I++) if (!FBits[I]) return I;
      return FBits.Length;
    }

  }

  [TUnitName("Elrevia.Vcl.Classes")]
  public class EBitsError : Exception
  {
    public EBitsError(string Msg) : base(Msg) { }
  }
}
