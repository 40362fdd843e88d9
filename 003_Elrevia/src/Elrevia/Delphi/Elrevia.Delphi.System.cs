/*
 * Eight runtime-error exception types are defined here, each derived from ERuntimeError and paired
 * with a nested metaclass object that acts as a class reference for it. Each metaclass records its
 * exception's type handle and names the ERuntimeError metaclass singleton as parent, so walking
 * parents goes from the specific error to ERuntimeError. Its CreateInstance overloads build the
 * exception with the matching constructor, so code holding only a metaclass can create the right
 * type. Initialization runs as a chain: touching a metaclass creates its static Instance, then
 * runs the exception's class constructor, which in turn runs the Elrevia.Delphi.Units.System class
 * constructor.
 */
using Elrevia.Delphi.Units;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elrevia.Delphi {
	#region /* Invalid filename */
	/// <summary>
	/// The TUnitName attribute tags the class with the unit name "Elrevia.Delphi.System"; the seven
	/// classes below carry the same tag.
	/// </summary>
	[TUnitName("Elrevia.Delphi.System")]
	public class EInvalidFilename : ERuntimeError {
		#region /* Class constructor */
		/// <summary>
		/// Forces the System unit's class constructor before any member of this type is used.
		/// RunClassConstructor runs a type's class constructor at most once, so later calls cost
		/// only a check.
		/// </summary>
		static EInvalidFilename() {
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
		}
		#endregion
		
		#region /* Constructors */
		/// <summary>
		/// All three constructors pass their arguments unchanged to ERuntimeError and add no state
		/// of their own.
		/// </summary>
		public EInvalidFilename() : base() { }
		public EInvalidFilename(String message) : base(message) { }
		public EInvalidFilename(String message, Exception innerException) : base(message, innerException) { }
		#endregion
		
		#region /* MetaClass */
		/// <summary>
		/// ComVisible(false) keeps the metaclass hidden from COM, and CLSCompliant(false) marks it
		/// as outside the Common Language Specification.
		/// </summary>
		[ComVisible(false), CLSCompliant(false)]
		public class EInvalidFilenameMetaclass : ERuntimeError.RuntimeErrorMetaclass {
			/// <summary>
			/// The singleton for this class reference, set only by the static constructor below. It
			/// is a plain public static field, so other code can still replace it.
			/// </summary>
			public static EInvalidFilename.EInvalidFilenameMetaclass Instance;
			/// <summary>
			/// FInstanceTypeHandle tells the ClassReference base which runtime type this metaclass
			/// stands for. FClassParent links to the ERuntimeError metaclass singleton, which forms
			/// the parent chain.
			/// </summary>
			public EInvalidFilenameMetaclass() {
				FInstanceTypeHandle = typeof(EInvalidFilename).TypeHandle;
				FClassParent = ERuntimeError.RuntimeErrorMetaclass.Instance;
			}
			/// <summary>
			/// Instance is assigned before the exception's class constructor is forced, so anything
			/// that chain reads through Instance already finds it set.
			/// </summary>
			static EInvalidFilenameMetaclass() {
				Instance = new EInvalidFilename.EInvalidFilenameMetaclass();
				RuntimeHelpers.RunClassConstructor(typeof(EInvalidFilename).TypeHandle);
			}
			
			#region /* Constructors */
			/// <summary>
			/// These overrides give virtual construction. A caller holding the
			/// ERuntimeError.RuntimeErrorMetaclass type but this instance gets an EInvalidFilename
			/// back, typed as object, so it must cast the result.
			/// </summary>
			public override object CreateInstance() {
				return new EInvalidFilename();
			}
			public override object CreateInstance(String message) {
				return new EInvalidFilename(message);
			}
			public override object CreateInstance(String message, Exception innerException) {
				return new EInvalidFilename(message, innerException);
			}
			#endregion
		}
		#endregion
	}
	#endregion

	#region /* Too many open files */
	/// <summary>
	/// Same tag and pattern as EInvalidFilename. The nested metaclass is named
	/// TooManyOpenFilesMetaclass, without the leading E.
	/// </summary>
	[TUnitName("Elrevia.Delphi.System")]
	public class ETooManyOpenFiles : ERuntimeError {
		#region /* Class constructor */
		/// <summary>
		/// Runs the System unit's class constructor first, as in the other exception types here.
		/// </summary>
		static ETooManyOpenFiles() {
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
		}
		#endregion
		
		#region /* Constructors */
		/// <summary>
		/// Constructors forward to ERuntimeError with no extra state.
		/// </summary>
		public ETooManyOpenFiles() : base() { }
		public ETooManyOpenFiles(String message) : base(message) { }
		public ETooManyOpenFiles(String message, Exception innerException) : base(message, innerException) { }
		#endregion
		
		#region /* MetaClass */
		[ComVisible(false), CLSCompliant(false)]
		public class TooManyOpenFilesMetaclass : ERuntimeError.RuntimeErrorMetaclass {
			/// <summary>
			/// Singleton reference, assigned in the static constructor before the exception type is
			/// initialized.
			/// </summary>
			public static ETooManyOpenFiles.TooManyOpenFilesMetaclass Instance;
			/// <summary>
			/// Binds this metaclass to ETooManyOpenFiles and sets ERuntimeError's metaclass as its
			/// parent.
			/// </summary>
			public TooManyOpenFilesMetaclass() {
				FInstanceTypeHandle = typeof(ETooManyOpenFiles).TypeHandle;
				FClassParent = ERuntimeError.RuntimeErrorMetaclass.Instance;
			}
			/// <summary>
			/// Order matters: create the singleton, then trigger ETooManyOpenFiles' class
			/// constructor and through it the System unit.
			/// </summary>
			static TooManyOpenFilesMetaclass() {
				Instance = new ETooManyOpenFiles.TooManyOpenFilesMetaclass();
				RuntimeHelpers.RunClassConstructor(typeof(ETooManyOpenFiles).TypeHandle);
			}
			
			#region /* Constructors */
			/// <summary>
			/// Each overload maps to the constructor with the same parameters and returns the new
			/// exception as object.
			/// </summary>
			public override object CreateInstance() {
				return new ETooManyOpenFiles();
			}
			public override object CreateInstance(String message) {
				return new ETooManyOpenFiles(message);
			}
			public override object CreateInstance(String message, Exception innerException) {
				return new ETooManyOpenFiles(message, innerException);
			}
			#endregion
		}
		#endregion
	}
	#endregion

	#region /* Access denied */
	/// <summary>
	/// Access-denied runtime error, built on the same exception-plus-metaclass pattern.
	/// </summary>
	[TUnitName("Elrevia.Delphi.System")]
	public class EAccessDenied : ERuntimeError {
		#region /* Class constructor */
		/// <summary>
		/// Ensures System unit initialization before the type is used.
		/// </summary>
		static EAccessDenied() {
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
		}
		#endregion
		
		#region /* Constructors */
		public EAccessDenied() : base() { }
		public EAccessDenied(String message) : base(message) { }
		public EAccessDenied(String message, Exception innerException) : base(message, innerException) { }
		#endregion
		
		#region /* MetaClass */
		[ComVisible(false), CLSCompliant(false)]
		public class AccessDeniedMetaclass : ERuntimeError.RuntimeErrorMetaclass {
			/// <summary>
			/// Set once by the static constructor below.
			/// </summary>
			public static EAccessDenied.AccessDeniedMetaclass Instance;
			/// <summary>
			/// Parent link to ERuntimeError's metaclass lets class-hierarchy queries treat this
			/// type as a runtime error.
			/// </summary>
			public AccessDeniedMetaclass() {
				FInstanceTypeHandle = typeof(EAccessDenied).TypeHandle;
				FClassParent = ERuntimeError.RuntimeErrorMetaclass.Instance;
			}
			/// <summary>
			/// Creates Instance before forcing EAccessDenied's class constructor.
			/// </summary>
			static AccessDeniedMetaclass() {
				Instance = new EAccessDenied.AccessDeniedMetaclass();
				RuntimeHelpers.RunClassConstructor(typeof(EAccessDenied).TypeHandle);
			}
			
			#region /* Constructors */
			/// <summary>
			/// Factory overloads matching the three constructors.
			/// </summary>
			public override object CreateInstance() {
				return new EAccessDenied();
			}
			public override object CreateInstance(String message) {
				return new EAccessDenied(message);
			}
			public override object CreateInstance(String message, Exception innerException) {
				return new EAccessDenied(message, innerException);
			}
			#endregion
		}
		#endregion
	}
	#endregion

	#region /* End of file */
	/// <summary>
	/// End-of-file runtime error; same structure as the types above.
	/// </summary>
	[TUnitName("Elrevia.Delphi.System")]
	public class EEndOfFile : ERuntimeError {
		#region /* Class constructor */
		/// <summary>
		/// Runs the System unit's class constructor on first use.
		/// </summary>
		static EEndOfFile() {
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
		}
		#endregion
		
		#region /* Constructors */
		public EEndOfFile() : base() { }
		public EEndOfFile(String message) : base(message) { }
		public EEndOfFile(String message, Exception innerException) : base(message, innerException) { }
		#endregion
		
		#region /* MetaClass */
		[ComVisible(false), CLSCompliant(false)]
		public class EndOfFileMetaclass : ERuntimeError.RuntimeErrorMetaclass {
			/// <summary>
			/// Singleton used as the class reference for EEndOfFile.
			/// </summary>
			public static EEndOfFile.EndOfFileMetaclass Instance;
			/// <summary>
			/// Records the instance type and parent metaclass.
			/// </summary>
			public EndOfFileMetaclass() {
				FInstanceTypeHandle = typeof(EEndOfFile).TypeHandle;
				FClassParent = ERuntimeError.RuntimeErrorMetaclass.Instance;
			}
			/// <summary>
			/// Builds the singleton, then initializes EEndOfFile.
			/// </summary>
			static EndOfFileMetaclass() {
				Instance = new EEndOfFile.EndOfFileMetaclass();
				RuntimeHelpers.RunClassConstructor(typeof(EEndOfFile).TypeHandle);
			}
			
			#region /* Constructors */
			/// <summary>
			/// Factory methods return new EEndOfFile objects typed as object.
			/// </summary>
			public override object CreateInstance() {
				return new EEndOfFile();
			}
			public override object CreateInstance(String message) {
				return new EEndOfFile(message);
			}
			public override object CreateInstance(String message, Exception innerException) {
				return new EEndOfFile(message, innerException);
			}
			#endregion
		}
		#endregion
	}
	#endregion

	#region /* Disk full */
	/// <summary>
	/// Disk-full runtime error, same pattern.
	/// </summary>
	[TUnitName("Elrevia.Delphi.System")]
	public class EDiskFull : ERuntimeError {
		#region /* Class constructor */
		/// <summary>
		/// System unit initialization comes first.
		/// </summary>
		static EDiskFull() {
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
		}
		#endregion
		
		#region /* Constructors */
		public EDiskFull() : base() { }
		public EDiskFull(String message) : base(message) { }
		public EDiskFull(String message, Exception innerException) : base(message, innerException) { }
		#endregion
		
		#region /* MetaClass */
		[ComVisible(false), CLSCompliant(false)]
		public class DiskFullMetaclass : ERuntimeError.RuntimeErrorMetaclass {
			/// <summary>
			/// Singleton assigned in the static constructor.
			/// </summary>
			public static EDiskFull.DiskFullMetaclass Instance;
			/// <summary>
			/// Type handle and parent link for class-reference queries.
			/// </summary>
			public DiskFullMetaclass() {
				FInstanceTypeHandle = typeof(EDiskFull).TypeHandle;
				FClassParent = ERuntimeError.RuntimeErrorMetaclass.Instance;
			}
			/// <summary>
			/// Singleton first, then EDiskFull's class constructor.
			/// </summary>
			static DiskFullMetaclass() {
				Instance = new EDiskFull.DiskFullMetaclass();
				RuntimeHelpers.RunClassConstructor(typeof(EDiskFull).TypeHandle);
			}
			
			#region /* Constructors */
			/// <summary>
			/// Virtual constructors for EDiskFull.
			/// </summary>
			public override object CreateInstance() {
				return new EDiskFull();
			}
			public override object CreateInstance(String message) {
				return new EDiskFull(message);
			}
			public override object CreateInstance(String message, Exception innerException) {
				return new EDiskFull(message, innerException);
			}
			#endregion
		}
		#endregion
	}
	#endregion

	#region /* File not open for input */
	/// <summary>
	/// Raised for a file not open for input; same pattern as the rest.
	/// </summary>
	[TUnitName("Elrevia.Delphi.System")]
	public class EFileNotOpenForInput : ERuntimeError {
		#region /* Class constructor */
		/// <summary>
		/// Forces System unit initialization.
		/// </summary>
		static EFileNotOpenForInput() {
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
		}
		#endregion
		
		#region /* Constructors */
		public EFileNotOpenForInput() : base() { }
		public EFileNotOpenForInput(String message) : base(message) { }
		public EFileNotOpenForInput(String message, Exception innerException) : base(message, innerException) { }
		#endregion
		
		#region /* MetaClass */
		[ComVisible(false), CLSCompliant(false)]
		public class FileNotOpenForInputMetaclass : ERuntimeError.RuntimeErrorMetaclass {
			/// <summary>
			/// Singleton reference.
			/// </summary>
			public static EFileNotOpenForInput.FileNotOpenForInputMetaclass Instance;
			/// <summary>
			/// Ties the metaclass to EFileNotOpenForInput and its parent metaclass.
			/// </summary>
			public FileNotOpenForInputMetaclass() {
				FInstanceTypeHandle = typeof(EFileNotOpenForInput).TypeHandle;
				FClassParent = ERuntimeError.RuntimeErrorMetaclass.Instance;
			}
			/// <summary>
			/// Creates Instance, then runs the exception's class constructor.
			/// </summary>
			static FileNotOpenForInputMetaclass() {
				Instance = new EFileNotOpenForInput.FileNotOpenForInputMetaclass();
				RuntimeHelpers.RunClassConstructor(typeof(EFileNotOpenForInput).TypeHandle);
			}
			
			#region /* Constructors */
			/// <summary>
			/// Factory overloads matching the constructors.
			/// </summary>
			public override object CreateInstance() {
				return new EFileNotOpenForInput();
			}
			public override object CreateInstance(String message) {
				return new EFileNotOpenForInput(message);
			}
			public override object CreateInstance(String message, Exception innerException) {
				return new EFileNotOpenForInput(message, innerException);
			}
			#endregion
		}
		#endregion
	}
	#endregion

	#region /* File not open for output */
	/// <summary>
	/// Output counterpart of EFileNotOpenForInput, with identical structure.
	/// </summary>
	[TUnitName("Elrevia.Delphi.System")]
	public class EFileNotOpenForOutput : ERuntimeError {
		#region /* Class constructor */
		/// <summary>
		/// System unit initialization before use.
		/// </summary>
		static EFileNotOpenForOutput() {
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
		}
		#endregion
		
		#region /* Constructors */
		public EFileNotOpenForOutput() : base() { }
		public EFileNotOpenForOutput(String message) : base(message) { }
		public EFileNotOpenForOutput(String message, Exception innerException) : base(message, innerException) { }
		#endregion
		
		#region /* MetaClass */
		[ComVisible(false), CLSCompliant(false)]
		public class FileNotOpenForOutputMetaclass : ERuntimeError.RuntimeErrorMetaclass {
			/// <summary>
			/// Singleton set by the static constructor.
			/// </summary>
			public static EFileNotOpenForOutput.FileNotOpenForOutputMetaclass Instance;
			/// <summary>
			/// Instance type and parent metaclass.
			/// </summary>
			public FileNotOpenForOutputMetaclass() {
				FInstanceTypeHandle = typeof(EFileNotOpenForOutput).TypeHandle;
				FClassParent = ERuntimeError.RuntimeErrorMetaclass.Instance;
			}
			/// <summary>
			/// Singleton first, then EFileNotOpenForOutput initialization.
			/// </summary>
			static FileNotOpenForOutputMetaclass() {
				Instance = new EFileNotOpenForOutput.FileNotOpenForOutputMetaclass();
				RuntimeHelpers.RunClassConstructor(typeof(EFileNotOpenForOutput).TypeHandle);
			}
			
			#region /* Constructors */
			/// <summary>
			/// Factory overloads.
			/// </summary>
			public override object CreateInstance() {
				return new EFileNotOpenForOutput();
			}
			public override object CreateInstance(String message) {
				return new EFileNotOpenForOutput(message);
			}
			public override object CreateInstance(String message, Exception innerException) {
				return new EFileNotOpenForOutput(message, innerException);
			}
			#endregion
		}
		#endregion
	}
	#endregion

	#region /* Invalid input */
	/// <summary>
	/// Invalid-input runtime error, the last of the eight types built on this pattern.
	/// </summary>
	[TUnitName("Elrevia.Delphi.System")]
	public class EInvalidInput : ERuntimeError {
		#region /* Class constructor */
		/// <summary>
		/// Runs the System unit's class constructor.
		/// </summary>
		static EInvalidInput() {
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
		}
		#endregion
		
		#region /* Constructors */
		public EInvalidInput() : base() { }
		public EInvalidInput(String message) : base(message) { }
		public EInvalidInput(String message, Exception innerException) : base(message, innerException) { }
		#endregion
		
		#region /* MetaClass */
		[ComVisible(false), CLSCompliant(false)]
		public class InvalidInputMetaclass : ERuntimeError.RuntimeErrorMetaclass {
			/// <summary>
			/// Singleton class reference for EInvalidInput.
			/// </summary>
			public static EInvalidInput.InvalidInputMetaclass Instance;
			/// <summary>
			/// Binds type handle and parent metaclass.
			/// </summary>
			public InvalidInputMetaclass() {
				FInstanceTypeHandle = typeof(EInvalidInput).TypeHandle;
				FClassParent = ERuntimeError.RuntimeErrorMetaclass.Instance;
			}
			/// <summary>
			/// Creates the singleton, then initializes EInvalidInput and through it the System
			/// unit.
			/// </summary>
			static InvalidInputMetaclass() {
				Instance = new EInvalidInput.InvalidInputMetaclass();
				RuntimeHelpers.RunClassConstructor(typeof(EInvalidInput).TypeHandle);
			}
			
			#region /* Constructors */
			/// <summary>
			/// Creates EInvalidInput through each constructor shape.
			/// </summary>
			public override object CreateInstance() {
				return new EInvalidInput();
			}
			public override object CreateInstance(String message) {
				return new EInvalidInput(message);
			}
			public override object CreateInstance(String message, Exception innerException) {
				return new EInvalidInput(message, innerException);
			}
			#endregion
		}
		#endregion
	}
	#endregion
}
