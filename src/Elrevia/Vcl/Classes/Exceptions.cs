/*
 * Supplies further class-reference types for EFilerError, TThread and TThreadRunner, each held in
 * a static instance field and each with factory methods that forward to the base class's
 * constructors or creation methods. The nested type named _ hides the base class's Instance with
 * its own. TMethodKind gives the method-kind ordinals as unsigned constants.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
  /// <summary>The class references EReadError/EWriteError (002) derive from.</summary>
  public partial class EFilerError
  {
    [ComVisible(false), CLSCompliant(false)]
    public class ef : FilerErrorMetaclass
    {
      /// <summary>
      /// Created by the field initializer when ef is first used.
      /// </summary>
      public static ef ajp = new ef();

      /// <summary>
      /// The overloads build EFilerError with none, one or both of its constructor arguments.
      /// </summary>
      public override object __n44d8890f883820620ec58307() { return new EFilerError(); }
      public virtual object __n44d8890f883820620ec58307(string message) { return new EFilerError(message); }
      public virtual object __n44d8890f883820620ec58307(string message, Exception innerException) { return new EFilerError(message, innerException); }
    }

    [ComVisible(false), CLSCompliant(false)]
    public class gf : ef
    {
      /// <summary>
      /// gf inherits ef's factory methods unchanged and has its own static instance.
      /// </summary>
      public static gf ayb = new gf();
    }
  }
}

namespace Elrevia.Vcl.Classes
{
  /// <summary>The class references of TThread and TThreadRunner under the names the copy's threads use.</summary>
  public abstract partial class TThread
  {
    [ComVisible(false), CLSCompliant(false)]
    public class abt : Meta
    {
      public static abt cbw = new abt();

      /// <summary>
      /// Forwards to Meta's CreateInstance(bool), so it makes the thread suspended or not.
      /// </summary>
      public virtual object __n44d8890f883820620ec58307(bool CreateSuspended) { return CreateInstance(CreateSuspended); }
    }

    [ComVisible(false), CLSCompliant(false)]
    public class _ : abt
    {
      /// <summary>
      /// new hides the Instance field inherited through abt, so _.Instance is an instance of _.
      /// </summary>
      public static new _ Instance = new _();
    }
  }

  internal partial class TThreadRunner
  {
    [ComVisible(false), CLSCompliant(false)]
    protected internal class abu : Meta
    {
      public static abu cbx = new abu();

      /// <summary>
      /// Forwards to Meta's Create with the thread being run.
      /// </summary>
      public virtual object __n44d8890f883820620ec58307(TThread AThread) { return Create(AThread); }
    }

    [ComVisible(false), CLSCompliant(false)]
    protected internal class _ : abu
    {
      /// <summary>
      /// new hides the inherited Instance field, so _.Instance is an instance of _.
      /// </summary>
      public static new _ Instance = new _();
    }
  }
}

namespace Elrevia.Vcl
{
  /// <summary>TypInfo's TMethodKind ordinals, as the uint constants that TMethodAttribute takes.</summary>
  public static class TMethodKind
  {
    /// <summary>
    /// The ordinals follow declaration order, 0 to 8.
    /// </summary>
    public const uint mkProcedure = 0;
    public const uint mkFunction = 1;
    public const uint mkConstructor = 2;
    public const uint mkDestructor = 3;
    public const uint mkClassProcedure = 4;
    public const uint mkClassFunction = 5;
    public const uint mkClassConstructor = 6;
    public const uint mkSafeProcedure = 7;
    public const uint mkSafeFunction = 8;
  }
}
