/*
 * Declares runtime attributes, exception types, a file record and the standard-input and
 * standard-error text holders for the Elrevia.Delphi.System unit. Every class here pairs with a
 * nested Meta type: its static Instance serves as the class's metaclass, and its
 * __n44d8890f883820620ec58307 overloads build instances with the same arguments as the public
 * constructors. Static construction runs as a chain. A Meta's static constructor creates Instance
 * and then forces the outer type's static constructor, and that constructor in turn forces the one
 * of Elrevia.Delphi.Units.System. The System unit is therefore initialised before TextInput and
 * TextErrOutput build their Console-backed Text objects.
 */
using System;
using Elrevia.Vcl;
using Elrevia.Delphi;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Reflection;

namespace Elrevia.Delphi {
	#region Types

	/// <summary>
	/// Attribute for enum types that records an unsigned 64-bit subrange: a minimum, a maximum and
	/// the underlying type, all fixed at construction and exposed read-only.
	/// </summary>
	[TUnitName("Elrevia.Delphi.System")]
	[AttributeUsage(AttributeTargets.Enum)]
	public class TUInt64SubrangeAttribute : TSubrangeAttribute {
		private UInt64 FMinValue;

		private UInt64 FMaxValue;

		private global::System.Type FBaseType;

		[Browsable(false)]
		public UInt64 MinValue {
			get {
				return FMinValue;
			}
		}

		[Browsable(false)]
		public UInt64 MaxValue {
			get {
				return FMaxValue;
			}
		}

		[Browsable(false)]
		public global::System.Type BaseType {
			get {
				return FBaseType;
			}
		}

		/// <summary>
		/// The constructor records the runtime type handle and sets FClassParent from
		/// TSubrangeAttribute.jo, so this metaclass names its parent. Meta types that derive from g
		/// leave FClassParent unset.
		/// </summary>
		[ComVisible(false), CLSCompliant(false)]
		public class Meta : TSubrangeAttribute.jo {
			public static TUInt64SubrangeAttribute.Meta Instance;

			public Meta() {
				FInstanceTypeHandle = typeof(TUInt64SubrangeAttribute).TypeHandle;
				FClassParent = TSubrangeAttribute.jo.bkm;
			}

			/// <summary>
			/// Forwards the three arguments unchanged to the public constructor and returns the
			/// attribute as object, so code holding only the metaclass can create instances.
			/// </summary>
			public virtual global::System.Object __n44d8890f883820620ec58307(global::System.UInt64 AMinValue, global::System.UInt64 AMaxValue, global::System.Type ABaseType) {
				return new TUInt64SubrangeAttribute(AMinValue, AMaxValue, ABaseType);
			}

			/// <summary>
			/// Creates the singleton before forcing the attribute's own static constructor.
			/// Touching Instance therefore also initialises the attribute type and, through it, the
			/// System unit.
			/// </summary>
			static Meta() {
				Instance = new TUInt64SubrangeAttribute.Meta();
				RuntimeHelpers.RunClassConstructor(typeof(TUInt64SubrangeAttribute).TypeHandle);
			}
		}

		/// <summary>
		/// Stores the bounds and base type exactly as passed, with no comparison or conversion.
		/// </summary>
		public TUInt64SubrangeAttribute(global::System.UInt64 AMinValue, UInt64 AMaxValue, Type ABaseType) {
			FMinValue = AMinValue;
			FMaxValue = AMaxValue;
			FBaseType = ABaseType;
		}

		static TUInt64SubrangeAttribute() {
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
		}
	}

	/// <summary>
	/// Assembly- or module-level marker that may be applied several times to the same target.
	/// </summary>
	[TUnitName("Elrevia.Delphi.System")]
	[AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Module, AllowMultiple = true)]
	public class RuntimeRequiredAttribute : global::System.Attribute {
		[ComVisible(false), CLSCompliant(false)]
		public class Meta : g {
			public static RuntimeRequiredAttribute.Meta Instance;

			public Meta() {
				FInstanceTypeHandle = typeof(RuntimeRequiredAttribute).TypeHandle;
			}

			public virtual global::System.Object __n44d8890f883820620ec58307(global::System.Type AType) {
				return new RuntimeRequiredAttribute(AType);
			}

			static Meta() {
				Instance = new RuntimeRequiredAttribute.Meta();
				RuntimeHelpers.RunClassConstructor(typeof(RuntimeRequiredAttribute).TypeHandle);
			}
		}

		static RuntimeRequiredAttribute() {
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
		}

		/// <summary>
		/// The type argument is not stored, so an instance carries nothing beyond its presence.
		/// </summary>
		public RuntimeRequiredAttribute(global::System.Type AType) : base() {
		}
	}

	/// <summary>
	/// Assembly attribute pairing a unit name with a symbol list string, and several may be applied
	/// to one assembly. Both fields are internal, so code in this assembly can change them, while
	/// outside code sees only the read-only properties.
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	[TUnitName("Elrevia.Delphi.System")]
	public class TUnitMapAttribute : global::System.Attribute {
		internal string FUnitName;
		internal string FList;

		[Browsable(false)]
		public string UnitName {
			get {
				return FUnitName;
			}
		}

		[Browsable(false)]
		public string SymbolList {
			get {
				return FList;
			}
		}

		[ComVisible(false), CLSCompliant(false)]
		public class Meta : g {
			public static TUnitMapAttribute.Meta Instance;

			public Meta() {
				FInstanceTypeHandle = typeof(TUnitMapAttribute).TypeHandle;
			}

			public virtual global::System.Object __n44d8890f883820620ec58307(global::System.String UnitName, global::System.String ASymbolList) {
				return new TUnitMapAttribute(UnitName, ASymbolList);
			}

			static Meta() {
				Instance = new TUnitMapAttribute.Meta();
				RuntimeHelpers.RunClassConstructor(typeof(TUnitMapAttribute).TypeHandle);
			}
		}

		static TUnitMapAttribute() {
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
		}

		public TUnitMapAttribute(global::System.String UnitName, global::System.String ASymbolList) : base() {
			FUnitName = UnitName;
			FList = ASymbolList;
		}
	}

	/// <summary>
	/// Its Meta overrides the EMethodError metaclass factories rather than adding new ones. A call
	/// through a reference typed as the parent metaclass that holds this Instance therefore creates
	/// an EMethodTypeMismatchError.
	/// </summary>
	[TUnitName("Elrevia.Delphi.System")]
	public class EMethodTypeMismatchError : EMethodError {
		[ComVisible(false), CLSCompliant(false)]
		public class Meta : EMethodError.jw {
			public static EMethodTypeMismatchError.Meta Instance;

			public Meta() {
				FInstanceTypeHandle = typeof(EMethodTypeMismatchError).TypeHandle;
				FClassParent = EMethodError.jw.bku;
			}

			public override global::System.Object __n44d8890f883820620ec58307() {
				return new EMethodTypeMismatchError();
			}

			public override global::System.Object __n44d8890f883820620ec58307(global::System.String message) {
				return new EMethodTypeMismatchError(message);
			}

			public override global::System.Object __n44d8890f883820620ec58307(global::System.String message, global::System.Exception innerException) {
				return new EMethodTypeMismatchError(message, innerException);
			}

			static Meta() {
				Instance = new EMethodTypeMismatchError.Meta();
				RuntimeHelpers.RunClassConstructor(typeof(EMethodTypeMismatchError).TypeHandle);
			}
		}

		static EMethodTypeMismatchError() {
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
		}

		public EMethodTypeMismatchError() : base() {
		}

		public EMethodTypeMismatchError(global::System.String message) : base(message) {
		}

		public EMethodTypeMismatchError(global::System.String message, global::System.Exception innerException) : base(message, innerException) {
		}
	}

	/// <summary>
	/// Attribute carrying package flags and a file name, both read-only after construction.
	/// </summary>
	[TUnitName("Elrevia.Delphi.System")]
	public class TPackageAttribute : global::System.Attribute {
		private TPackageFlags FFlags;
		private string FDcpFileName;

		[Browsable(false)]
		public TPackageFlags Flags {
			get {
				return FFlags;
			}
		}

		[Browsable(false)]
		public string DcpFileName {
			get {
				return FDcpFileName;
			}
		}

		[ComVisible(false), CLSCompliant(false)]
		public class Meta : g {
			public static TPackageAttribute.Meta Instance;

			public Meta() {
				FInstanceTypeHandle = typeof(TPackageAttribute).TypeHandle;
			}

			/// <summary>
			/// Takes the flags as Int32 and hands them to the constructor, which converts them to
			/// TPackageFlags.
			/// </summary>
			public virtual global::System.Object __n44d8890f883820620ec58307(global::System.Int32 flags, [global::System.Runtime.InteropServices.In] global::System.String dcpFileName) {
				return new TPackageAttribute(flags, dcpFileName);
			}

			static Meta() {
				Instance = new TPackageAttribute.Meta();
				RuntimeHelpers.RunClassConstructor(typeof(TPackageAttribute).TypeHandle);
			}
		}

		/// <summary>
		/// The flags value passes through Elrevia.Delphi.Units.System.ConvertSet before it is narrowed to
		/// a byte and cast to TPackageFlags. The file name is kept unchanged.
		/// </summary>
		public TPackageAttribute(global::System.Int32 flags, [global::System.Runtime.InteropServices.In] string dcpFileName) {
			FFlags = (TPackageFlags)(byte)Elrevia.Delphi.Units.System.ConvertSet((uint)flags, 1, 0, 4, 0);
			FDcpFileName = dcpFileName;
		}

		static TPackageAttribute() {
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
		}
	}

	/// <summary>
	/// Exception derived from NotFiniteNumberException. Its five constructors map one-to-one onto
	/// the base constructors, and each metaclass factory overload matches one of them by parameter
	/// list.
	/// </summary>
	[TUnitName("Elrevia.Delphi.System")]
	public class EUnderflow : global::System.NotFiniteNumberException {
		[ComVisible(false), CLSCompliant(false)]
		public class Meta : g {
			public static EUnderflow.Meta Instance;

			public Meta() {
				FInstanceTypeHandle = typeof(EUnderflow).TypeHandle;
			}

			public virtual global::System.Object __n44d8890f883820620ec58307() {
				return new EUnderflow();
			}

			public virtual global::System.Object __n44d8890f883820620ec58307(global::System.Double offendingNumber) {
				return new EUnderflow(offendingNumber);
			}

			public virtual global::System.Object __n44d8890f883820620ec58307(global::System.String message) {
				return new EUnderflow(message);
			}

			public virtual global::System.Object __n44d8890f883820620ec58307(global::System.String message, global::System.Double offendingNumber) {
				return new EUnderflow(message, offendingNumber);
			}

			public virtual global::System.Object __n44d8890f883820620ec58307(global::System.String message, global::System.Double offendingNumber, global::System.Exception innerException) {
				return new EUnderflow(message, offendingNumber, innerException);
			}

			static Meta() {
				Instance = new EUnderflow.Meta();
				RuntimeHelpers.RunClassConstructor(typeof(EUnderflow).TypeHandle);
			}
		}

		static EUnderflow() {
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
		}

		public EUnderflow() : base() {
		}

		public EUnderflow(global::System.Double offendingNumber) : base(offendingNumber) {
		}

		public EUnderflow(global::System.String message) : base(message) {
		}

		public EUnderflow(global::System.String message, global::System.Double offendingNumber) : base(message, offendingNumber) {
		}

		public EUnderflow(global::System.String message, global::System.Double offendingNumber, global::System.Exception innerException) : base(message, offendingNumber, innerException) {
		}
	}

	/// <summary>
	/// Record of a stream with Mode and Flags words. LayoutKind.Auto lets the runtime order the
	/// fields freely, so the struct cannot be marshalled to unmanaged code by layout.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	[ComVisible(false)]
	public struct TFileRec {
		public global::System.IO.Stream Stream;

		public global::System.UInt16 Mode;

		public global::System.UInt16 Flags;

		/// <summary>
		/// Runs on the first access to a static member or an explicit constructor call. A default
		/// value such as default(TFileRec), or an element of a new array, does not trigger it.
		/// </summary>
		static TFileRec() {
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
		}
	}

	/// <summary>
	/// Holds the shared standard-input Text in the public static field Input. Instances have no
	/// fields of their own, and their instance members only forward to TObjectHelper.
	/// </summary>
	[TUnitName("Elrevia.Delphi.System")]
	public class TextInput {
		public static Elrevia.Delphi.Text Input;

		[ComVisible(false), CLSCompliant(false)]
		public class Meta : g {
			public static TextInput.Meta Instance;

			public Meta() {
				FInstanceTypeHandle = typeof(TextInput).TypeHandle;
			}

			public virtual global::System.Object __n44d8890f883820620ec58307() {
				return new TextInput();
			}

			static Meta() {
				Instance = new TextInput.Meta();
				RuntimeHelpers.RunClassConstructor(typeof(TextInput).TypeHandle);
			}
		}

		public void Free() {
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(_TClass))]
		public g ClassType() {
			return TObjectHelper.ClassType(this);
		}

		/// <summary>
		/// Class-level methods take the metaclass as Self instead of being called on an instance,
		/// and each one delegates to TObjectHelper.
		/// </summary>
		[TMethodAttribute(4u)]
		public static string ClassName(TextInput.Meta Self) {
			return TObjectHelper.ClassName(Self);
		}

		[TMethodAttribute(4u)]
		public static bool ClassNameIs(TextInput.Meta Self, [global::System.Runtime.InteropServices.In] string Name) {
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[TMethodAttribute(4u)]
		[return: TAliasType(typeof(_TClass))]
		public static g ClassParent(TextInput.Meta Self) {
			return TObjectHelper.ClassParent(Self);
		}

		[TMethodAttribute(4u)]
		public static global::System.Type ClassInfo(TextInput.Meta Self) {
			return TObjectHelper.ClassInfo(Self);
		}

		[TMethodAttribute(4u)]
		public static bool InheritsFrom(TextInput.Meta Self, g AClass) {
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		[TMethodAttribute(4u)]
		public static global::System.Reflection.MemberInfo MethodAddress(TextInput.Meta Self, [global::System.Runtime.InteropServices.In] string AName) {
			return TObjectHelper.MethodAddress(Self, AName);
		}

		[TMethodAttribute(4u)]
		public static string MethodName(TextInput.Meta Self, global::System.Reflection.MemberInfo ACode) {
			return TObjectHelper.MethodName(Self, ACode);
		}

		public global::System.Object FieldAddress([global::System.Runtime.InteropServices.In] string AName) {
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref global::System.Object Message) {
			TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// The System unit is initialised first, then Input is built with Console.In as reader, no
		/// writer and the Mode value set here. Because Input is a public mutable field, replacing
		/// it changes what every later reader of TextInput.Input gets.
		/// </summary>
		static TextInput() {
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			TextInput.Input = new Elrevia.Delphi.Text();
			TextInput.Input.Reader = global::System.Console.In;
			TextInput.Input.Writer = null;
			TextInput.Input.Mode = 55217;
		}
	}

	/// <summary>
	/// Counterpart of TextInput for standard error. The static ErrOutput field holds the Text, and
	/// the instance and class members forward to TObjectHelper in the same way.
	/// </summary>
	[TUnitName("Elrevia.Delphi.System")]
	public class TextErrOutput {
		public static Text ErrOutput;

		[ComVisible(false), CLSCompliant(false)]
		public class Meta : g {
			public static TextErrOutput.Meta Instance;

			public Meta() {
				FInstanceTypeHandle = typeof(TextErrOutput).TypeHandle;
			}

			public virtual global::System.Object __n44d8890f883820620ec58307() {
				return new TextErrOutput();
			}

			static Meta() {
				Instance = new TextErrOutput.Meta();
				RuntimeHelpers.RunClassConstructor(typeof(TextErrOutput).TypeHandle);
			}
		}

		public void Free() {
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(_TClass))]
		public g ClassType() {
			return TObjectHelper.ClassType(this);
		}

		[TMethodAttribute(4u)]
		public static string ClassName(TextErrOutput.Meta Self) {
			return TObjectHelper.ClassName(Self);
		}

		[TMethodAttribute(4u)]
		public static bool ClassNameIs(TextErrOutput.Meta Self, [global::System.Runtime.InteropServices.In] string Name) {
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[TMethodAttribute(4u)]
		[return: TAliasType(typeof(_TClass))]
		public static g ClassParent(TextErrOutput.Meta Self) {
			return TObjectHelper.ClassParent(Self);
		}

		[TMethodAttribute(4u)]
		public static global::System.Type ClassInfo(TextErrOutput.Meta Self) {
			return TObjectHelper.ClassInfo(Self);
		}

		[TMethodAttribute(4u)]
		public static bool InheritsFrom(TextErrOutput.Meta Self, g AClass) {
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		[TMethodAttribute(4u)]
		public static global::System.Reflection.MemberInfo MethodAddress(TextErrOutput.Meta Self, [global::System.Runtime.InteropServices.In] string AName) {
			return TObjectHelper.MethodAddress(Self, AName);
		}

		[TMethodAttribute(4u)]
		public static string MethodName(TextErrOutput.Meta Self, global::System.Reflection.MemberInfo ACode) {
			return TObjectHelper.MethodName(Self, ACode);
		}

		public global::System.Object FieldAddress([global::System.Runtime.InteropServices.In] string AName) {
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref global::System.Object Message) {
			TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// Same order as TextInput: the unit first, then ErrOutput with Console.Error as writer, no
		/// reader and its own Mode value.
		/// </summary>
		static TextErrOutput() {
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			TextErrOutput.ErrOutput = new Text();
			TextErrOutput.ErrOutput.Writer = global::System.Console.Error;
			TextErrOutput.ErrOutput.Reader = null;
			TextErrOutput.ErrOutput.Mode = 55218;
		}
	}

	/// <summary>
	/// Exception derived directly from System.Exception. Its constructors and metaclass factories
	/// mirror the three standard exception constructors.
	/// </summary>
	[TUnitName("Elrevia.Delphi.System")]
	public class EClassDelegatorError : global::System.Exception {
		[ComVisible(false), CLSCompliant(false)]
		public class Meta : g {
			public static EClassDelegatorError.Meta Instance;

			public Meta() {
				FInstanceTypeHandle = typeof(EClassDelegatorError).TypeHandle;
			}

			public virtual global::System.Object __n44d8890f883820620ec58307() {
				return new EClassDelegatorError();
			}

			public virtual global::System.Object __n44d8890f883820620ec58307(global::System.String message) {
				return new EClassDelegatorError(message);
			}

			public virtual global::System.Object __n44d8890f883820620ec58307(global::System.String message, global::System.Exception innerException) {
				return new EClassDelegatorError(message, innerException);
			}

			static Meta() {
				Instance = new EClassDelegatorError.Meta();
				RuntimeHelpers.RunClassConstructor(typeof(EClassDelegatorError).TypeHandle);
			}
		}

		static EClassDelegatorError() {
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
		}

		public EClassDelegatorError() : base() {
		}

		public EClassDelegatorError(global::System.String message) : base(message) {
		}

		public EClassDelegatorError(global::System.String message, global::System.Exception innerException) : base(message, innerException) {
		}
	}
	#endregion
}
