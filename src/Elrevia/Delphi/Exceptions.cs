/*
 * Defines two exception types for the Delphi System unit, ERuntimeError and EMethodError. Each
 * one's static constructor forces the Elrevia.Delphi.Units.System class constructor to run before
 * the type is first used. Each also carries a nested ClassReference subclass whose static
 * constructor creates its single shared instance and then runs the exception's own class
 * constructor. Factory methods on that nested class build the exception with no arguments, with a
 * message, or with a message and an inner exception.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Delphi
{
  /// <summary>Base of the run-time errors of the System unit (I/O errors and the like).</summary>
  [TUnitName("Elrevia.Delphi.System")]
  public class ERuntimeError : global::System.Exception
  {
    public ERuntimeError() : base() { }
    public ERuntimeError(string message) : base(message) { }
    public ERuntimeError(string message, global::System.Exception innerException) : base(message, innerException) { }

    static ERuntimeError()
    {
      // Running the System unit's class constructor here means the unit is set up before the first
      // ERuntimeError is created or raised.
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
    }

    [ComVisible(false), global::System.CLSCompliant(false)]
    public class RuntimeErrorMetaclass : ClassReference
    {
      public static new RuntimeErrorMetaclass Instance;
      /// <summary>
      /// Records ERuntimeError's type handle as the instance type this class reference stands for.
      /// </summary>
      public RuntimeErrorMetaclass() { FInstanceTypeHandle = typeof(ERuntimeError).TypeHandle; }
      static RuntimeErrorMetaclass()
      {
        // Instance is assigned before the exception's class constructor runs, so code reached from
        // that run finds it already set.
        Instance = new RuntimeErrorMetaclass();
        RuntimeHelpers.RunClassConstructor(typeof(ERuntimeError).TypeHandle);
      }
      /// <summary>
      /// Routes through the virtual CreateInstance(), so a subclass that overrides CreateInstance
      /// also changes what this returns.
      /// </summary>
      public override object __n44d8890f883820620ec58307() { return CreateInstance(); }
      public virtual object CreateInstance() { return new ERuntimeError(); }
      public virtual object CreateInstance(string message) { return new ERuntimeError(message); }
      public virtual object CreateInstance(string message, global::System.Exception innerException) { return new ERuntimeError(message, innerException); }
    }
  }

  /// <summary>Raised when a method (event) is bound to a method of the wrong kind.</summary>
  [TUnitName("Elrevia.Delphi.System")]
  public class EMethodError : global::System.Exception
  {
    public EMethodError() : base() { }
    public EMethodError(string message) : base(message) { }
    public EMethodError(string message, global::System.Exception innerException) : base(message, innerException) { }

    static EMethodError()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
    }

    [ComVisible(false), global::System.CLSCompliant(false)]
    public class jw : ClassReference
    {
      public static jw bku;
      /// <summary>
      /// Records EMethodError's type handle as the instance type this class reference stands for.
      /// </summary>
      public jw() { FInstanceTypeHandle = typeof(EMethodError).TypeHandle; }
      static jw()
      {
        // bku is assigned before EMethodError's class constructor runs, in the same order as
        // RuntimeErrorMetaclass.Instance.
        bku = new jw();
        RuntimeHelpers.RunClassConstructor(typeof(EMethodError).TypeHandle);
      }
      /// <summary>
      /// Unlike RuntimeErrorMetaclass, this builds the exception directly; the overloads below take
      /// the message and inner-exception arguments under the same name.
      /// </summary>
      public override object __n44d8890f883820620ec58307() { return new EMethodError(); }
      public virtual object __n44d8890f883820620ec58307(string message) { return new EMethodError(message); }
      public virtual object __n44d8890f883820620ec58307(string message, global::System.Exception innerException) { return new EMethodError(message, innerException); }
    }
  }
}
