/*
 * One node of the singly linked list kept by TPatternManager. Each node pairs a background and
 * foreground color value with the bitmap made for that pair. Its other members pass freeing,
 * class-type queries, field lookup and message dispatch on to TObjectHelper. They pass the node
 * itself, or for the static queries its class-info object.
 */
using System;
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
	internal class TPattern
	{
		/// <summary>
		/// The next node in the manager's list. Null ends the list, and new nodes are added at its
		/// head.
		/// </summary>
		public TPattern Next;

		/// <summary>
		/// The cached pattern bitmap for this color pair.
		/// </summary>
		public TBitmap Bitmap;

		/// <summary>
		/// Together with FgColorRef, this is the key AllocPattern matches on.
		/// </summary>
		public System.UInt32 BkColorRef;

		public System.UInt32 FgColorRef;

		public void Free()
		{
			Elrevia.Delphi.TObjectHelper.Free(this);
		}

		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public Elrevia.Delphi.ClassReference ClassType()
		{
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}

		/// <summary>
		/// Class-level queries are static and receive the PatternClassInfo object as Self instead
		/// of an instance.
		/// </summary>
		[Elrevia.Delphi.TMethod(4)]
		public static System.String ClassName(TPattern.PatternClassInfo Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}

		[Elrevia.Delphi.TMethod(4)]
		public static bool ClassNameIs(TPattern.PatternClassInfo Self, string Name)
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}

		[Elrevia.Delphi.TMethod(4)]
		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public static Elrevia.Delphi.ClassReference ClassParent(TPattern.PatternClassInfo Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}

		[Elrevia.Delphi.TMethod(4)]
		public static System.Type ClassInfo(TPattern.PatternClassInfo Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}

		[Elrevia.Delphi.TMethod(4)]
		public static bool InheritsFrom(TPattern.PatternClassInfo Self, Elrevia.Delphi.ClassReference AClass)
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}

		[Elrevia.Delphi.TMethod(4)]
		public static System.Reflection.MemberInfo MethodAddress(TPattern.PatternClassInfo Self, string AName)
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}

		[Elrevia.Delphi.TMethod(4)]
		public static System.String MethodName(TPattern.PatternClassInfo Self, System.Reflection.MemberInfo ACode)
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

		static TPattern()
		{
			// Runs the Graphics unit's class constructor before any node is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle);
		}

		public TPattern()
		{
		}

		/// <summary>
		/// Class-reference object for TPattern. Its static constructor builds Instance and then
		/// forces TPattern's own static setup. CreateInstance returns a blank node with no colors
		/// or bitmap.
		/// </summary>
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		protected internal class PatternClassInfo : Elrevia.Delphi.ClassReference
		{
			public static TPattern.PatternClassInfo Instance;

			public PatternClassInfo()
			{
				this.FInstanceTypeHandle = typeof(TPattern).TypeHandle;
			}

			static PatternClassInfo()
			{
				Instance = new TPattern.PatternClassInfo();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPattern).TypeHandle);
			}

			public virtual object CreateInstance()
			{
				return new TPattern();
			}
		}
	}
}
