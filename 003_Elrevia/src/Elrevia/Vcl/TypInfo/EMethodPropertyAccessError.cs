/*
 * Defines an exception type and a nested metaclass that records the exception's runtime type and
 * its parent metaclass. The metaclass's three factory overloads build instances through the
 * matching constructors. Static constructors make sure Unit and the exception class are
 * initialized first.
 */
using System;
using System.Runtime.InteropServices;
namespace Elrevia.Vcl.TypInfo
{
	public class EMethodPropertyAccessError : EMethodPropertyError
	{
		static EMethodPropertyAccessError()
		{
			// Forces Unit's static initializer to run before this exception type is first used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}

		public EMethodPropertyAccessError()
		{
		}

		public EMethodPropertyAccessError(string message)
			: base(message)
		{
		}

		public EMethodPropertyAccessError(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		[ComVisible(false), CLSCompliant(false)]
		public class Meta : EMethodPropertyError.ej
		{
			public static Meta Instance;

			public Meta()
			{
				FInstanceTypeHandle = typeof(EMethodPropertyAccessError).TypeHandle;
				FClassParent = EMethodPropertyError.ej.acq;
			}

			static Meta()
			{
				Instance = new Meta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EMethodPropertyAccessError).TypeHandle);
			}

			/// <summary>
			/// Each overload forwards its arguments unchanged to the matching constructor, so
			/// callers holding only the metaclass get a correctly typed exception.
			/// </summary>
			public override object __n44d8890f883820620ec58307()
			{
				return new EMethodPropertyAccessError();
			}
			public override object __n44d8890f883820620ec58307(string message)
			{
				return new EMethodPropertyAccessError(message);
			}
			public override object __n44d8890f883820620ec58307(string message, Exception innerException)
			{
				return new EMethodPropertyAccessError(message, innerException);
			}
		}
	}
}
