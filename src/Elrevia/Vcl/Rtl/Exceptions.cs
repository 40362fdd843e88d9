// SysUtils' exception classes, spelled Elrevia.Delphi.System.X by the code; each has its
// metaclass Meta<Name> with the virtual constructors.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Delphi.System
{
  /// <summary>A string that does not convert to the wanted type.</summary>
  [TUnitName("Elrevia.Vcl.SysUtils")]
  public class EConvertError : global::System.Exception
  {
    /// <summary>
    /// The constructors only pass message and inner exception on to System.Exception; they add no
    /// state.
    /// </summary>
    public EConvertError() : base() { }
    public EConvertError(string message) : base(message) { }
    public EConvertError(string message, global::System.Exception innerException) : base(message, innerException) { }

    /// <summary>
    /// Metaclass holding EConvertError's virtual constructors. The parameterless override and the
    /// message overload each build a new EConvertError.
    /// </summary>
    [ComVisible(false), global::System.CLSCompliant(false)]
    public class MetaEConvertError : ClassReference
    {
      /// <summary>
      /// Hides the base Instance; the static constructor sets it, so it is non-null once the
      /// metaclass type is in use.
      /// </summary>
      public static new MetaEConvertError Instance;
      public MetaEConvertError() { FInstanceTypeHandle = typeof(EConvertError).TypeHandle; }
      /// <summary>
      /// Creates the single Instance, then runs EConvertError's class constructor, so that type is
      /// initialized before objects are built through the metaclass.
      /// </summary>
      static MetaEConvertError() { Instance = new MetaEConvertError(); RuntimeHelpers.RunClassConstructor(typeof(EConvertError).TypeHandle); }
      public override object __n44d8890f883820620ec58307() { return new EConvertError(); }
      /// <summary>
      /// Declared virtual here, so a derived metaclass may override the message constructor.
      /// </summary>
      public virtual object __n44d8890f883820620ec58307(string message) { return new EConvertError(message); }
    }
  }

  /// <summary>A value outside the range of its type.</summary>
  [TUnitName("Elrevia.Vcl.SysUtils")]
  public class ERangeError : global::System.Exception
  {
    public ERangeError() : base() { }
    public ERangeError(string message) : base(message) { }
    public ERangeError(string message, global::System.Exception innerException) : base(message, innerException) { }

    /// <summary>
    /// Same pattern as MetaEConvertError, building ERangeError objects.
    /// </summary>
    [ComVisible(false), global::System.CLSCompliant(false)]
    public class MetaERangeError : ClassReference
    {
      public static new MetaERangeError Instance;
      public MetaERangeError() { FInstanceTypeHandle = typeof(ERangeError).TypeHandle; }
      static MetaERangeError() { Instance = new MetaERangeError(); RuntimeHelpers.RunClassConstructor(typeof(ERangeError).TypeHandle); }
      public override object __n44d8890f883820620ec58307() { return new ERangeError(); }
      public virtual object __n44d8890f883820620ec58307(string message) { return new ERangeError(message); }
    }
  }

  /// <summary>An operating-system call failed; ErrorCode holds its code.</summary>
  [TUnitName("Elrevia.Vcl.SysUtils")]
  public class EOSError : global::System.Exception
  {
    /// <summary>
    /// No constructor sets it, so it stays 0 unless the raising code assigns it after construction.
    /// </summary>
    public uint ErrorCode;
    public EOSError() : base() { }
    public EOSError(string message) : base(message) { }
    public EOSError(string message, global::System.Exception innerException) : base(message, innerException) { }

    /// <summary>
    /// Same pattern as MetaEConvertError; objects built through it also start with ErrorCode 0.
    /// </summary>
    [ComVisible(false), global::System.CLSCompliant(false)]
    public class MetaEOSError : ClassReference
    {
      public static new MetaEOSError Instance;
      public MetaEOSError() { FInstanceTypeHandle = typeof(EOSError).TypeHandle; }
      static MetaEOSError() { Instance = new MetaEOSError(); RuntimeHelpers.RunClassConstructor(typeof(EOSError).TypeHandle); }
      public override object __n44d8890f883820620ec58307() { return new EOSError(); }
      public virtual object __n44d8890f883820620ec58307(string message) { return new EOSError(message); }
    }
  }

  /// <summary>The silent exception of Abort: it stops an operation without a message.</summary>
  [TUnitName("Elrevia.Vcl.SysUtils")]
  public class EAbort : global::System.Exception
  {
    /// <summary>
    /// TDownLoadURL.ExecuteTarget throws this with a message when its progress handler cancels the
    /// download.
    /// </summary>
    public EAbort() : base() { }
    public EAbort(string message) : base(message) { }
    public EAbort(string message, global::System.Exception innerException) : base(message, innerException) { }

    /// <summary>
    /// Same pattern as MetaEConvertError, building EAbort objects.
    /// </summary>
    [ComVisible(false), global::System.CLSCompliant(false)]
    public class MetaEAbort : ClassReference
    {
      public static new MetaEAbort Instance;
      public MetaEAbort() { FInstanceTypeHandle = typeof(EAbort).TypeHandle; }
      static MetaEAbort() { Instance = new MetaEAbort(); RuntimeHelpers.RunClassConstructor(typeof(EAbort).TypeHandle); }
      public override object __n44d8890f883820620ec58307() { return new EAbort(); }
      public virtual object __n44d8890f883820620ec58307(string message) { return new EAbort(message); }
    }
  }


}
