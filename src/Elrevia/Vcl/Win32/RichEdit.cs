// The declarations of the Delphi unit RichEdit: the rich edit class, masks and effects with their
// real values, and the records of its messages. The unit class derives from Messages' (the EM_*
// messages of rich edits are declared there, where the copy also reaches them).
global using CHARFORMAT2 = Elrevia.Vcl.RichEdit.CHARFORMAT2;
global using PARAFORMAT2 = Elrevia.Vcl.RichEdit.PARAFORMAT2;
global using _charrange = Elrevia.Vcl.RichEdit._charrange;
global using _formatrange = Elrevia.Vcl.RichEdit._formatrange;
global using GETTEXTLENGTHEX = Elrevia.Vcl.RichEdit.GETTEXTLENGTHEX;

namespace Elrevia.Vcl.RichEdit
{
  using System;
  using System.Runtime.InteropServices;
  using Elrevia.Delphi;

  [TUnitName("Elrevia.Vcl.RichEdit")]
  public class Unit : Elrevia.Vcl.Messages.Unit
  {
    public const int CFM_BOLD = 1, CFM_ITALIC = 2, CFM_UNDERLINE = 4, CFM_STRIKEOUT = 8, CFM_PROTECTED = 0x10,
      CFM_CHARSET = 0x8000000, CFM_FACE = 0x20000000, CFM_COLOR = 0x40000000;
    public const uint CFM_SIZE = 0x80000000;
    public const int CFE_BOLD = 1, CFE_ITALIC = 2, CFE_UNDERLINE = 4, CFE_STRIKEOUT = 8, CFE_PROTECTED = 0x10,
      CFE_AUTOCOLOR = 0x40000000;
    public const int ES_NOHIDESEL = 0x100;
  }

  [StructLayout(LayoutKind.Sequential)]
  public struct _charrange { public int cpMin; public int cpMax; }

  [StructLayout(LayoutKind.Sequential)]
  public struct _formatrange
  {
    [HDC] public uint hdc;
    [HDC] public uint hdcTarget;
    public TRect rc, rcPage;
    public _charrange chrg;
  }

  [StructLayout(LayoutKind.Sequential)]
  public struct GETTEXTLENGTHEX { public uint flags; public uint codepage; }

  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
  public struct CHARFORMAT2
  {
    public uint cbSize, dwMask, dwEffects;
    public int yHeight, yOffset, crTextColor;
    public byte bCharSet, bPitchAndFamily;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string szFaceName;
    public ushort wWeight;
    public short sSpacing;
    public int crBackColor;
    public uint lcid, dwReserved;
    public short sStyle;
    public ushort wKerning;
    public byte bUnderlineType, bAnimation, bRevAuthor, bReserved1;
  }

  [StructLayout(LayoutKind.Sequential)]
  public struct PARAFORMAT2
  {
    public uint cbSize, dwMask;
    public ushort wNumbering, wEffects;
    public int dxStartIndent, dxRightIndent, dxOffset;
    public ushort wAlignment;
    public short cTabCount;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public int[] rgxTabs;
    public int dySpaceBefore, dySpaceAfter, dyLineSpacing;
    public short sStyle;
    public byte bLineSpacingRule, bOutlineLevel;
    public ushort wShadingWeight, wShadingStyle, wNumberingStart, wNumberingStyle, wNumberingTab, wBorderSpace, wBorderWidth, wBorders;

    /// <summary>Gives the record its tab array (Delphi.NET's initialiser of records holding arrays).</summary>
    public void __Initialize__() { rgxTabs = new int[32]; }
  }
}
