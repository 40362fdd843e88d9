/*
 * Defines EPropReadOnly, an EPropertyError subclass with the three usual exception constructors,
 * and a nested Meta class whose factory overloads forward to the matching constructor. The static
 * constructor runs the static constructor of TypInfo.Unit first, and the Meta class's static
 * constructor runs this type's own, so using Instance initializes both.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
namespace Elrevia.Vcl {
	[TUnitName("Elrevia.Vcl.TypInfo")]
	public class EPropReadOnly : EPropertyError {
		static EPropReadOnly() {
			RuntimeHelpers.RunClassConstructor(typeof(TypInfo.Unit).TypeHandle);
		}

		public EPropReadOnly() {
		}

		public EPropReadOnly(string message) : base(message) {
		}

		public EPropReadOnly(string message, Exception innerException) : base(message, innerException) {
		}

		[ComVisible(false), CLSCompliant(false)]
		public class MetaEPropReadOnly : EPropertyError.kz {
			/// <summary>
			/// Shared Meta instance; it records this type's handle and its parent class link.
			/// </summary>
			public static MetaEPropReadOnly Instance = new MetaEPropReadOnly();

			public MetaEPropReadOnly() {
				FInstanceTypeHandle = typeof(EPropReadOnly).TypeHandle;
				FClassParent = EPropertyError.kz.blw;
			}

			static MetaEPropReadOnly() {
				RuntimeHelpers.RunClassConstructor(typeof(EPropReadOnly).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307() {
				var result = new EPropReadOnly();
				return result;
			}

			public override object __n44d8890f883820620ec58307(string message) {
				var result = new EPropReadOnly(message);
				return result;
			}

			public override object __n44d8890f883820620ec58307(string message, Exception innerException) {
				var result = new EPropReadOnly(message, innerException);
				return result;
			}
		}
	}
}
