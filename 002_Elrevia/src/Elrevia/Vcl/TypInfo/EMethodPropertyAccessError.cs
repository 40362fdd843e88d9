/*
 * Defines an exception type for method-property access failures, together with a nested class
 * object that creates instances of it. Each of the three factory overloads in fb calls the
 * matching exception constructor. Static constructors make sure Unit and the exception class are
 * initialized before these types are used.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.SysInit;
using Elrevia.Vcl.SystemUtils;

namespace Elrevia.Vcl.TypInfo
{
  public class EMethodPropertyAccessError : EMethodPropertyError
  {
    static EMethodPropertyAccessError()
    {
      // Forces Unit's static constructor to run before this exception class is first used.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }

    public EMethodPropertyAccessError() {}

    public EMethodPropertyAccessError(String message)
      : base(message)
    {
    }

    public EMethodPropertyAccessError(String message, Exception innerException) 
      : base(message, innerException)
    {
    }

    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    new public class fb : EMethodPropertyError.fa
    {
      /// <summary>
      /// Shared instance, assigned once by the static constructor below.
      /// </summary>
      static public new EMethodPropertyAccessError.fb akl;
      
      public fb()
      : base()
      {
          FInstanceTypeHandle = typeof(EMethodPropertyAccessError).TypeHandle;
          // Sets the parent to the base class's shared akk instance, so each class object links to
          // its parent's.
          FClassParent = EMethodPropertyError.fa.akk;
	  }
      static fb()
      {
        akl = new EMethodPropertyAccessError.fb();
		// Runs only after akl is assigned, so the exception class's initialization can already see
		// akl.
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EMethodPropertyAccessError).TypeHandle);
      }
      
      /// <summary>
      /// Returns a new exception through the matching parameterless constructor.
      /// </summary>
      override public Object __n44d8890f883820620ec58307()
      {
        return new EMethodPropertyAccessError();
      }
      override public Object __n44d8890f883820620ec58307(String message)
      {
        return new EMethodPropertyAccessError(message);
      }
      override public Object __n44d8890f883820620ec58307(String message, Exception innerException)
      {
        return new EMethodPropertyAccessError(message, innerException);
      }
      
    }
	
  }

}
