/*
 * Orders reflection members by name for any IComparer-based sort. Compare casts both arguments to
 * MemberInfo and returns String.Compare of their names, case-sensitive, under the current culture.
 * The remaining instance and static methods forward to TObjectHelper, passing either this or the
 * Meta class. The nested Meta class creates new comparers and holds one shared instance.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
namespace Elrevia.Vcl {
	[TUnitName("Elrevia.Vcl.TypInfo")]
	internal class TComparePropInfos : IComparer {
		public int Compare(object A, object B) {
			int result;
			// Both arguments must be MemberInfo; any other object makes the as cast yield null,
			// and reading Name then throws NullReferenceException.
			string NameA = (A as MemberInfo).Name;
			string NameB = (B as MemberInfo).Name;
			// ignoreCase false makes names that differ only in case compare unequal; the result is
			// negative when NameA sorts first and 0 for equal names.
			result = String.Compare(NameA, NameB, false);
			return result;
		}

		public void Free() {
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(g))]
		public g ClassType() {
			return TObjectHelper.ClassType(this);
		}

		[TMethodAttribute(4u)]
		public static string ClassName(TComparePropInfos.MetaTComparePropInfos Self) {
			return TObjectHelper.ClassName(Self);
		}

		[TMethodAttribute(4u)]
		public static bool ClassNameIs(TComparePropInfos.MetaTComparePropInfos Self, [In] string Name) {
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[TMethodAttribute(4u)]
		[return: TAliasType(typeof(g))]
		public static g ClassParent(TComparePropInfos.MetaTComparePropInfos Self) {
			return TObjectHelper.ClassParent(Self);
		}

		[TMethodAttribute(4u)]
		public static Type ClassInfo(TComparePropInfos.MetaTComparePropInfos Self) {
			return TObjectHelper.ClassInfo(Self);
		}

		[TMethodAttribute(4u)]
		public static bool InheritsFrom(TComparePropInfos.MetaTComparePropInfos Self, g AClass) {
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		[TMethodAttribute(4u)]
		public static MemberInfo MethodAddress(TComparePropInfos.MetaTComparePropInfos Self, [In] string AName) {
			return TObjectHelper.MethodAddress(Self, AName);
		}

		[TMethodAttribute(4u)]
		public static string MethodName(TComparePropInfos.MetaTComparePropInfos Self, MemberInfo ACode) {
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([In] string AName) {
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message) {
			TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// Forces the static constructor of TypInfo.Unit to run before this type is used.
		/// </summary>
		static TComparePropInfos() {
			RuntimeHelpers.RunClassConstructor(typeof(TypInfo.Unit).TypeHandle);
		}

		public TComparePropInfos() {
		}

		[ComVisible(false), CLSCompliant(false)]
		protected internal class MetaTComparePropInfos : g {
			/// <summary>
			/// Shared Meta instance; its constructor records the TComparePropInfos type handle.
			/// </summary>
			public static MetaTComparePropInfos Instance = new MetaTComparePropInfos();

			public MetaTComparePropInfos() {
				FInstanceTypeHandle = typeof(TComparePropInfos).TypeHandle;
			}

			static MetaTComparePropInfos() {
				// Runs the static constructor of TComparePropInfos, so touching the Meta class
				// also initializes TypInfo.Unit.
				RuntimeHelpers.RunClassConstructor(typeof(TComparePropInfos).TypeHandle);
			}

			/// <summary>
			/// Factory that returns a new comparer; the comparer holds no state, so any instance
			/// sorts the same way.
			/// </summary>
			public virtual object __n44d8890f883820620ec58307() {
				var result = new TComparePropInfos();
				return result;
			}
		}
	}
}
