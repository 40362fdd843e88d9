using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


namespace Elrevia.Delphi
{
  /// <summary>Attribute used to identify classhelpers. HelperFor is the type
  /// of the helper and HelperIntf is the optional type of the interface.</summary>
  [AttributeUsage(AttributeTargets.Class), TUnitName("Elrevia.Delphi.System")]
  public class TClassHelperAttribute : Attribute
  {
    private Type FHelperFor;
    private Type FHelperIntf;

    /// <summary>The original type that should be helped.</summary>
    [BrowsableAttribute(false)]
    public Type HelperFor
    {
      get { return (FHelperFor); }
    }

    /// <summary>The optional interface type the class helper implements.</summary>
    [BrowsableAttribute(false)]
    public Type HelperIntf
    {
      get { return (FHelperIntf); }
    }

    /// <summary>Initialize the instance of type TClasshelperAttribute</summary>
    /// <remarks>Initialize the instance of type TClassHelperAttribute</remarks>
    /// <param name="AHelperFor">The class type the classhelper is defined for.</param>
    public TClassHelperAttribute(Type AHelperFor)
      : base()
    {
      FHelperFor = AHelperFor;
      // A helper built with this constructor implements no interface, so HelperIntf stays null.
      FHelperIntf = null;
    }

    /// <summary>Initialize the instance of typeTClassHelperAttribute</summary>
    /// <remarks>Initialize the instance of type TClassHelperAttribute</remarks>
    /// <param name="AHelperFor">The class type the classhelper is defined for.</param>
    /// <param name="AHelperIntf">The interface implemented by the classhelper.</param>
    public TClassHelperAttribute(Type AHelperFor, Type AHelperIntf)
      : base()
    {
      FHelperFor = AHelperFor;
      FHelperIntf = AHelperIntf;
    }

    static TClassHelperAttribute()
    {
      // Makes sure the unit's static state is set up before this attribute is first used.
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
    }

    [ComVisible(false)]
    [CLSCompliant(false)]
    public class ClassHelperAttributeFactory : ClassReference
    {
      public static ClassHelperAttributeFactory Instance;

      public ClassHelperAttributeFactory()
      {
        // Records TClassHelperAttribute as the type this class reference stands for.
        FInstanceTypeHandle = typeof(TClassHelperAttribute).TypeHandle;
      }

      static ClassHelperAttributeFactory()
      {
        // Instance is assigned before the attribute's class constructor runs, so touching the
        // factory readies both.
        Instance = new ClassHelperAttributeFactory();
        RuntimeHelpers.RunClassConstructor(typeof(TClassHelperAttribute).TypeHandle);
      }

      public virtual object Create(Type AHelperFor)
      {
        object Result = new TClassHelperAttribute(AHelperFor);
        return Result;
      }

      /// <summary>
      /// Overload for helpers that also implement an interface; the single-argument one leaves
      /// HelperIntf null.
      /// </summary>
      public virtual object Create(Type AHelperFor, Type AHelperIntf)
      {
        object Result = new TClassHelperAttribute(AHelperFor, AHelperIntf);
        return Result;
      }
    }
  }
}
