/*
 * A cache of two-color checker bitmaps, keyed by a background and foreground color value.
 * AllocPattern searches the linked list under the manager's monitor and returns the matching node.
 * If none matches, it builds a bitmap with CreateBitmap and pushes a new node onto the head of the
 * list. Repeated requests for the same pair return the same node and bitmap. The remaining members
 * pass freeing, class queries and dispatch on to TObjectHelper.
 */
using System;
using System.Collections.Generic;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using HICON = System.UInt32;
using HPALETTE = System.UInt32;
using HINSTANCE = System.UInt32;
using HBRUSH = System.UInt32;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.Graphics")]
	internal class TPatternManager
	{
		internal TPattern List;

		/// <summary>
		/// Builds an 8 by 8 bitmap filled with BkColor. It then sets FgColor on every pixel whose X
		/// and Y have the same parity. For example, (0,0), (1,1) and (2,0) take the foreground
		/// color and (1,0) keeps the background, giving a checkerboard.
		/// </summary>
		internal TBitmap CreateBitmap(TColor BkColor, TColor FgColor)
		{
			TBitmap LResult;
			TBitmap Pattern;
			int Y;
			int X;
			TCanvas Canvas;
			Pattern = new TBitmap();
			try
			{
				Pattern.Width = 8;
				Pattern.Height = 8;
				Canvas = Pattern.Canvas;
				Canvas.Brush.Style = TBrushStyle.bsSolid;
				Canvas.Brush.Color = BkColor;
				Canvas.FillRect(Elrevia.Vcl.Units.Types.Rect(0, 0, Pattern.Width, Pattern.Height));
				Y = 0;
				do
				{
					X = 0;
					do
					{
						// The loops visit X and Y values from 0 through 8 and stop when they reach
						// 9.
						if (Y % 2 == X % 2)
						{
							Canvas[X, Y] = FgColor;
						}
						X++;
					}
					while (!(X == 9));
					Y++;
				}
				while (!(Y == 9));
				Pattern.Dormant();
			}
			catch (System.Exception E)
			{
				// On any failure the partly built bitmap is freed and the exception is rethrown,
				// so no bitmap is returned.
				Elrevia.Delphi.Units.System.ExceptObject = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
				Pattern.Free();
				throw;
			}
			LResult = Pattern;
			return LResult;
		}

		public TPattern AllocPattern(System.UInt32 BkColor, System.UInt32 FgColor)
		{
			TPattern LResult;
			// The search and the insert happen under one lock, so two threads asking for the same
			// new pair cannot add duplicate nodes.
			this.Lock();
			try
			{
				LResult = this.List;
				// Stops at the first node whose background and foreground values both match, or at
				// the end of the list.
				while ((!(LResult == null) && (LResult.BkColorRef != BkColor || LResult.FgColorRef != FgColor)))
				{
					LResult = LResult.Next;
				}
				if (LResult == null)
				{
					LResult = new TPattern();
					// The new node goes to the head, so the most recently added pair is found
					// first on later searches.
					LResult.Next = this.List;
					// The raw color values are cast straight to TColor to build the bitmap.
					LResult.Bitmap = this.CreateBitmap((TColor)(BkColor), (TColor)(FgColor));
					LResult.BkColorRef = BkColor;
					LResult.FgColorRef = FgColor;
					this.List = LResult;
				}
			}
			finally
			{
				this.Unlock();
			}
			return LResult;
		}

		public void Lock()
		{
			// Locks on the manager object itself. Monitor is reentrant, so the same thread may
			// lock it again as long as every Lock is matched by an Unlock.
			System.Threading.Monitor.Enter(this);
		}

		public void Unlock()
		{
			System.Threading.Monitor.Exit(this);
		}

		public void Free()
		{
			Elrevia.Delphi.TObjectHelper.Free(this);
		}

		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public Elrevia.Delphi.ClassReference ClassType()
		{
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}

		[Elrevia.Delphi.TMethod(4)]
		public static System.String ClassName(TPatternManager.PatternManagerClassInfo Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}

		[Elrevia.Delphi.TMethod(4)]
		public static bool ClassNameIs(TPatternManager.PatternManagerClassInfo Self, string Name)
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}

		[Elrevia.Delphi.TMethod(4)]
		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public static Elrevia.Delphi.ClassReference ClassParent(TPatternManager.PatternManagerClassInfo Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}

		[Elrevia.Delphi.TMethod(4)]
		public static System.Type ClassInfo(TPatternManager.PatternManagerClassInfo Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}

		[Elrevia.Delphi.TMethod(4)]
		public static bool InheritsFrom(TPatternManager.PatternManagerClassInfo Self, Elrevia.Delphi.ClassReference AClass)
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}

		[Elrevia.Delphi.TMethod(4)]
		public static System.Reflection.MemberInfo MethodAddress(TPatternManager.PatternManagerClassInfo Self, string AName)
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}

		[Elrevia.Delphi.TMethod(4)]
		public static System.String MethodName(TPatternManager.PatternManagerClassInfo Self, System.Reflection.MemberInfo ACode)
		{
			return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress(string AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}

		static TPatternManager()
		{
			// Runs the Graphics unit's class constructor before any manager is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle);
		}

		public TPatternManager()
		{
		}

		/// <summary>
		/// Class-reference object for TPatternManager. Its static constructor builds Instance and
		/// then forces the manager's static setup. CreateInstance returns a manager with an empty
		/// list.
		/// </summary>
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		protected internal class PatternManagerClassInfo : Elrevia.Delphi.ClassReference
		{
			public static TPatternManager.PatternManagerClassInfo Instance;

			public PatternManagerClassInfo()
			{
				this.FInstanceTypeHandle = typeof(TPatternManager).TypeHandle;
			}

			static PatternManagerClassInfo()
			{
				Instance = new TPatternManager.PatternManagerClassInfo();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPatternManager).TypeHandle);
			}

			public virtual object CreateInstance()
			{
				return new TPatternManager();
			}
		}
	}
}
