/*
 * Defines an exception type derived from EFilerError, plus a nested object describing it: a single
 * static instance records EWriteError's type handle and a parent entry, and its overrides build
 * new EWriteError objects matching each public constructor.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;

namespace Elrevia.Vcl.Classes {
	public class EWriteError : EFilerError {
		static EWriteError() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }
		
		public EWriteError() { }
		public EWriteError(string message) : base(message) { }
		public EWriteError(string message, Exception innerException) : base(message, innerException) { }
		[CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public class em : EFilerError.ef {
			public static EWriteError.em ajw;
			/// <summary>
			/// FClassParent is set to the static instance held by EFilerError's nested class.
			/// </summary>
			public em() { FInstanceTypeHandle = typeof(EWriteError).TypeHandle; FClassParent = EFilerError.ef.ajp; }
			static em() { ajw = new EWriteError.em(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EWriteError).TypeHandle); }
			/// <summary>
			/// Each overload mirrors one public constructor, so code holding ajw can create an
			/// EWriteError without naming the type.
			/// </summary>
			public override object __n44d8890f883820620ec58307() { return new EWriteError(); }
			public override object __n44d8890f883820620ec58307(string message) { return new EWriteError(message); }
			public override object __n44d8890f883820620ec58307(string message, Exception innerException) { return new EWriteError(message, innerException); }
		}
	}
}
