/*
 * Delphi-style free functions over the TRect, TPoint and TSmallPoint records, each passing its
 * arguments to a method of that record and returning the result. The static constructor runs
 * InitializeTypes before any member is first used, so EmptyRect is already all zeros when read.
 */
namespace Elrevia.Vcl.Units
{
	using System;
	using System.IO;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using Elrevia.Delphi;
	using Elrevia.Delphi.Units;
	using Elrevia.Vcl;
	public class Types
	{
		/// <summary>
		/// Set to Left, Top, Right and Bottom of zero by InitializeTypes.
		/// </summary>
		public static TRect EmptyRect;
		static Types()
		{
			InitializeTypes();
		}
		public static bool EqualRect([In] TRect R1, [In] TRect R2)
		{
			return R1.Equals(R2);
		}
		/// <summary>
		/// Takes opposite corners; Bounds below takes a width and height instead.
		/// </summary>
		public static TRect Rect(int ALeft, int ATop, int ARight, int ABottom)
		{
			return TRect.Create(ALeft, ATop, ARight, ABottom);
		}
		public static bool PtInRect([In] TRect ARect, [In] TPoint P)
		{
			return ARect.Contains(P);
		}
		public static bool IntersectRect(out TRect ARect, [In] TRect R1, [In] TRect R2)
		{
			return R1.GetIntersect(R2, out ARect);
		}
		public static bool IsRectEmpty([In] TRect ARect)
		{
			return ARect.IsEmpty();
		}
		/// <summary>
		/// Replaces the caller's rectangle with the shifted copy and returns true in every case.
		/// </summary>
		public static bool OffsetRect(ref TRect ARect, int DX, int DY)
		{
			ARect = ARect.GetOffset(DX, DY);
			return true;
		}
		/// <summary>
		/// Takes the top-left corner plus a size, not a right and bottom edge.
		/// </summary>
		public static TRect Bounds(int ALeft, int ATop, int AWidth, int AHeight)
		{
			return TRect.Bounds(ALeft, ATop, AWidth, AHeight);
		}
		public static TPoint CenterPoint([In] TRect ARect)
		{
			return ARect.GetCenterPoint();
		}
		public static TPoint Point(int AX, int AY)
		{
			return TPoint.Create(AX, AY);
		}
		public static TSmallPoint SmallPoint(short AX, short AY)
		{
			return TSmallPoint.Create(AX, AY);
		}
		public static bool PointsEqual([In] TPoint P1, [In] TPoint P2)
		{
			return P1.Equals(P2);
		}
		public static bool InvalidPoint([In] TPoint At)
		{
			return At.IsInvalid();
		}
		public static bool InvalidPoint([In] TSmallPoint At)
		{
			return At.IsInvalid();
		}
		public static void InitializeTypes()
		{
			TRect empty;
			empty.Left		= 0;
			empty.Right		= 0;
			empty.Top		= 0;
			empty.Bottom		= 0;
			EmptyRect		= empty;
		}
	}
}
