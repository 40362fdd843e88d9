/*
 * Defines EMethodNotFoundError, an EMethodPropertyError subclass with the three usual exception
 * constructors, and a nested Meta class that creates its instances. The static constructor runs
 * the static constructor of TypInfo.Unit first. The Meta class's static constructor in turn runs
 * this type's own static constructor, so using Instance initializes both. Each factory overload
 * forwards to the constructor with matching parameters.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl {
	[TUnitName("Elrevia.Vcl.TypInfo")]
	public partial class EMethodNotFoundError : EMethodPropertyError {
		static EMethodNotFoundError() {
			RuntimeHelpers.RunClassConstructor(typeof(TypInfo.Unit).TypeHandle);
		}

		public EMethodNotFoundError() {
		}

		public EMethodNotFoundError(string message) : base(message) {
		}

		public EMethodNotFoundError(string message, Exception innerException) : base(message, innerException) {
		}

		[ComVisible(false), CLSCompliant(false)]
		public class MetaEMethodNotFoundError : EMethodPropertyError.ll {
			/// <summary>
			/// Shared Meta instance; it records this type's handle and its parent class link.
			/// </summary>
			public static MetaEMethodNotFoundError Instance = new MetaEMethodNotFoundError();

			public MetaEMethodNotFoundError() {
				FInstanceTypeHandle = typeof(EMethodNotFoundError).TypeHandle;
				FClassParent = EMethodPropertyError.ll.bmh;
			}

			static MetaEMethodNotFoundError() {
				RuntimeHelpers.RunClassConstructor(typeof(EMethodNotFoundError).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307() {
				var result = new EMethodNotFoundError();
				return result;
			}

			public override object __n44d8890f883820620ec58307(string message) {
				var result = new EMethodNotFoundError(message);
				return result;
			}

			public override object __n44d8890f883820620ec58307(string message, Exception innerException) {
				var result = new EMethodNotFoundError(message, innerException);
				return result;
			}
		}
	}
}
