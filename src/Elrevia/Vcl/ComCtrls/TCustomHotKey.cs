// The half of the copy's TCustomHotKey (001 ComCtrls/TCustomHotKey.cs) that it lacks.
namespace Elrevia.Vcl.ComCtrls
{
  public partial class TCustomHotKey
  {
    /// <summary>Splits a shortcut into the key (FHotKey) and its modifiers (FModifiers).</summary>
    internal void ShortCutToHotKey(TShortCut Value)
    {
      int V = (int)Value;
      FHotKey = (ushort)(V & ~(0x2000 | 0x4000 | 0x8000));
      FModifiers = 0;
      if ((V & 0x2000) != 0) FModifiers |= THKModifiers.hkShift;
      if ((V & 0x4000) != 0) FModifiers |= THKModifiers.hkCtrl;
      if ((V & 0x8000) != 0) FModifiers |= THKModifiers.hkAlt;
    }
  }
}
