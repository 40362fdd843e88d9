/*
 * Defines an exception type for method-property access errors, plus a nested object that records
 * that type's runtime handle and its parent's shared object, and builds new instances from one of
 * three constructor shapes. Static constructors chain, so the unit is initialized before either
 * type is used.
 */
using System;
using System.Runtime.CompilerServices;

using _di_Exception = System.Exception;

namespace Elrevia.Vcl.TypInfo
{
	public partial class EMethodPropertyAccessError : EMethodPropertyError
	{
		static EMethodPropertyAccessError()
		{
			// Forces the Elrevia.Vcl.TypInfo unit's static initialization to run before this type
			// is used, so unit-level state exists first.
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TypInfo.Unit).TypeHandle);
		}
		
		// Constructors
		
		public EMethodPropertyAccessError() : base() {}
		public EMethodPropertyAccessError(string message) : base(message) {}
		public EMethodPropertyAccessError(string message, _di_Exception innerException) : base(message, innerException) {}
		
		// RTTI Class
		
		[System.Runtime.InteropServices.ComVisible(false), CLSCompliant(false)]
		public class hb : EMethodPropertyError.ha
		{
			public static EMethodPropertyAccessError.hb ayx = new EMethodPropertyAccessError.hb();

			static hb()
			{
				// Running the exception type's static constructor here also runs the unit
				// initialization it triggers.
				RuntimeHelpers.RunClassConstructor(typeof(EMethodPropertyAccessError).TypeHandle);
			}
			
			public hb() : base()
			{
				FInstanceTypeHandle = typeof(EMethodPropertyAccessError).TypeHandle;
				// Points at the base exception's shared object, linking this type to its parent.
				FClassParent = EMethodPropertyError.ha.ayw;
			}
			/// <summary>
			/// Lets callers create the exception through this object instead of naming its
			/// constructor.
			/// </summary>
			public override object __n44d8890f883820620ec58307()
			{
				return new EMethodPropertyAccessError();
			}
			
			public override object __n44d8890f883820620ec58307(string message)
			{
				return new EMethodPropertyAccessError(message);
			}
			
			public override object __n44d8890f883820620ec58307(string message, _di_Exception innerException)
			{
				return new EMethodPropertyAccessError(message, innerException);
			}
		}
	}
}
