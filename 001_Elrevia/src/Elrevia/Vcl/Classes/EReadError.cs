/*
 * Provides EReadError, an exception derived from EFilerError, with three constructors that pass
 * their arguments straight to the base. Its nested gl keeps one shared instance in ayh, records
 * EReadError's type handle and the parent ayb, and creates EReadError objects through overloads
 * that match those constructors.
 */
namespace Elrevia.Vcl.Classes
{
	using System;
	
	public   class EReadError: EFilerError
	{
		/// <summary>
		/// Forces Unit's static constructor to run before EReadError is first used;
		/// RunClassConstructor returns at once if that constructor has already run.
		/// </summary>
		static EReadError() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		public  EReadError(): base() {}
		
		public  EReadError(System.String message): base(message) {}
		
		public  EReadError(System.String message, System.Exception innerException): base(message, innerException) {}
		[System.Runtime.InteropServices.ComVisibleAttribute(false), System.CLSCompliant(false)]
		public class gl: EFilerError.gf
		{
			public static gl ayh;
			
			public gl()
			{
				FInstanceTypeHandle = typeof(Elrevia.Vcl.Classes.EReadError).TypeHandle;
				FClassParent = EFilerError.gf.ayb;
			}
			
			static gl()
			{
				// Create the single instance of the class type
				ayh = new gl();
				// Call the class constructor to initialise variables
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.EReadError).TypeHandle);
			}
			
			public override System.Object __n44d8890f883820620ec58307()
			{
				return new Elrevia.Vcl.Classes.EReadError();
			}
			
			public override System.Object __n44d8890f883820620ec58307(System.String message)
			{
				return new Elrevia.Vcl.Classes.EReadError(message);
			}
			
			public override System.Object __n44d8890f883820620ec58307(System.String message, System.Exception innerException)
			{
				return new Elrevia.Vcl.Classes.EReadError(message, innerException);
			}
		}
		
	}
}
