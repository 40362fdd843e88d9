/*
 * Defines an exception type derived from EFilerError, plus a nested object describing it: a single
 * static instance records EReadError's type handle and a parent entry, and its overrides build new
 * EReadError objects matching each public constructor.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;

namespace Elrevia.Vcl.Classes {
	public class EReadError : EFilerError {
		/// <summary>
		/// Forces Unit's static constructor to run before EReadError is first used.
		/// </summary>
		static EReadError() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }
		
		public EReadError() { }
		public EReadError(string message) : base(message) { }
		public EReadError(string message, Exception innerException) : base(message, innerException) { }
		[CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public class el : EFilerError.ef {
			public static EReadError.el ajv;
			public el() { FInstanceTypeHandle = typeof(EReadError).TypeHandle; FClassParent = EFilerError.ef.ajp; }
			/// <summary>
			/// Creates ajv first, then runs EReadError's static constructor, which in turn runs
			/// Unit's.
			/// </summary>
			static el() { ajv = new EReadError.el(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EReadError).TypeHandle); }
			public override object __n44d8890f883820620ec58307() { return new EReadError(); }
			public override object __n44d8890f883820620ec58307(string message) { return new EReadError(message); }
			public override object __n44d8890f883820620ec58307(string message, Exception innerException) { return new EReadError(message, innerException); }
		}
	}
}
