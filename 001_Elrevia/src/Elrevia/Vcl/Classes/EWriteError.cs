/*
 * Provides EWriteError, an exception derived from EFilerError whose constructors forward to the
 * base. Its nested gm holds EWriteError's type handle and the parent ayb, and builds EWriteError
 * objects through three overloads that match those constructors.
 */
namespace Elrevia.Vcl.Classes
{
	using System;
	
	public   class EWriteError: EFilerError
	{
		static EWriteError() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		public  EWriteError(): base() {}
		
		public  EWriteError(System.String message): base(message) {}
		
		public  EWriteError(System.String message, System.Exception innerException): base(message, innerException) {}
		[System.Runtime.InteropServices.ComVisibleAttribute(false), System.CLSCompliant(false)]
		public class gm: EFilerError.gf
		{
			public static gm ayi;
			
			public gm()
			{
				FInstanceTypeHandle = typeof(Elrevia.Vcl.Classes.EWriteError).TypeHandle;
				FClassParent = EFilerError.gf.ayb;
			}
			
			/// <summary>
			/// Runs on first use of gm. ayi is assigned before EWriteError's static constructor is
			/// triggered, so ayi is already set when that constructor, and Unit's after it, run, if
			/// they have not run yet.
			/// </summary>
			static gm()
			{
				// Create the single instance of the class type
				ayi = new gm();
				// Call the class constructor to initialise variables
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.EWriteError).TypeHandle);
			}
			
			public override System.Object __n44d8890f883820620ec58307()
			{
				return new Elrevia.Vcl.Classes.EWriteError();
			}
			
			public override System.Object __n44d8890f883820620ec58307(System.String message)
			{
				return new Elrevia.Vcl.Classes.EWriteError(message);
			}
			
			public override System.Object __n44d8890f883820620ec58307(System.String message, System.Exception innerException)
			{
				return new Elrevia.Vcl.Classes.EWriteError(message, innerException);
			}
		}
		
	}
}
