// The records of the Delphi unit Types (TPoint, TRect, TSize, TSmallPoint) and the unit class
// under its Elrevia.Vcl.Types.Unit spelling. The records sit in Elrevia.Vcl.Types and are reached
// bare everywhere through the global aliases below.
global using TPoint = Elrevia.Vcl.Types.TPoint;
global using TRect = Elrevia.Vcl.Types.TRect;
global using TSize = Elrevia.Vcl.Types.TSize;
global using TSmallPoint = Elrevia.Vcl.Types.TSmallPoint;

namespace Elrevia.Vcl.Types
{
  using System.Runtime.InteropServices;
  using Elrevia.Delphi;

  /// <summary>A point in device coordinates; (-1, -1) stands for "no point".</summary>
  [StructLayout(LayoutKind.Sequential)]
  public struct TPoint
  {
    public int X;
    public int Y;

    public TPoint(int AX, int AY) { X = AX; Y = AY; }
    public static TPoint Create(int AX, int AY) => new TPoint(AX, AY);
    public bool IsInvalid() => X == -1 && Y == -1;
    public override string ToString() => "(" + X + ", " + Y + ")";
  }

  /// <summary>A point with 16-bit coordinates, as packed into an LParam.</summary>
  [StructLayout(LayoutKind.Sequential)]
  public struct TSmallPoint
  {
    public short x;
    public short y;

    public TSmallPoint(short AX, short AY) { x = AX; y = AY; }
    public short X { get => x; set => x = value; }
    public short Y { get => y; set => y = value; }
    public static TSmallPoint Create(short AX, short AY) => new TSmallPoint(AX, AY);
    public static TSmallPoint Create(uint XY) => new TSmallPoint((short)(XY & 0xFFFF), (short)(XY >> 16));
    public bool IsInvalid() => x == -1 && y == -1;
  }

  /// <summary>A width and height.</summary>
  [StructLayout(LayoutKind.Sequential)]
  public struct TSize
  {
    public int cx;
    public int cy;

    public TSize(int ACX, int ACY) { cx = ACX; cy = ACY; }
  }

  /// <summary>A rectangle by its edges; Right and Bottom lie just outside it.</summary>
  [StructLayout(LayoutKind.Sequential)]
  public struct TRect
  {
    public int Left;
    public int Top;
    public int Right;
    public int Bottom;

    public TRect(int ALeft, int ATop, int ARight, int ABottom) { Left = ALeft; Top = ATop; Right = ARight; Bottom = ABottom; }
    public TRect(TPoint ATopLeft, TPoint ABottomRight) : this(ATopLeft.X, ATopLeft.Y, ABottomRight.X, ABottomRight.Y) { }
    public static TRect Create(int ALeft, int ATop, int ARight, int ABottom) => new TRect(ALeft, ATop, ARight, ABottom);
    public static TRect Create(TPoint ATopLeft, TPoint ABottomRight) => new TRect(ATopLeft, ABottomRight);
    public static TRect Bounds(int ALeft, int ATop, int AWidth, int AHeight) => new TRect(ALeft, ATop, ALeft + AWidth, ATop + AHeight);

    public int Width { get => Right - Left; set => Right = Left + value; }
    public int Height { get => Bottom - Top; set => Bottom = Top + value; }
    public TPoint TopLeft { get => new TPoint(Left, Top); set { Left = value.X; Top = value.Y; } }
    public TPoint BottomRight { get => new TPoint(Right, Bottom); set { Right = value.X; Bottom = value.Y; } }

    public bool IsEmpty() => Right <= Left || Bottom <= Top;
    public bool Contains(TPoint P) => Contains(P.X, P.Y);
    public bool Contains(int X, int Y) => X >= Left && X < Right && Y >= Top && Y < Bottom;
    public bool Contains(TRect R) => R.Left >= Left && R.Top >= Top && R.Right <= Right && R.Bottom <= Bottom;
    public TRect GetOffset(int DX, int DY) => new TRect(Left + DX, Top + DY, Right + DX, Bottom + DY);
    public TPoint GetCenterPoint() => new TPoint((Left + Right) / 2, (Top + Bottom) / 2);

    /// <summary>The common part of both rectangles; false (and an empty rectangle) when they do not meet.</summary>
    public bool GetIntersect(TRect R, out TRect AResult)
    {
      AResult = new TRect(System.Math.Max(Left, R.Left), System.Math.Max(Top, R.Top), System.Math.Min(Right, R.Right), System.Math.Min(Bottom, R.Bottom));
      if (AResult.IsEmpty())
      {
        AResult = new TRect();
        return false;
      }
      return true;
    }

    /// <summary>The smallest rectangle holding both; an empty one does not count.</summary>
    public bool GetUnion(TRect R, out TRect AResult)
    {
      if (IsEmpty()) AResult = R;
      else if (R.IsEmpty()) AResult = this;
      else AResult = new TRect(System.Math.Min(Left, R.Left), System.Math.Min(Top, R.Top), System.Math.Max(Right, R.Right), System.Math.Max(Bottom, R.Bottom));
      return !AResult.IsEmpty();
    }

    public override string ToString() => "(" + Left + ", " + Top + ", " + Right + ", " + Bottom + ")";
  }

  /// <summary>The Types unit class under its Elrevia.Vcl.Types.Unit spelling.</summary>
  public class Unit : Elrevia.Vcl.Units.Types
  {
  }
}
