using System;
using Elrevia.Delphi.Units;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


namespace Elrevia.Delphi
{
  /// <summary>Used to determine if the method is a function or a procedure.
  /// Internal use only.</summary>
  /// <remarks>Used to determine if the method is a function or a procedure.
  /// Internal use only.</remarks>
  [TUnitName("Elrevia.Delphi.System")]
  [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor)]
  public class TMethodAttribute : Attribute
  {
    /// <summary>
    /// Values are taken as given; this class does not interpret them.
    /// </summary>
    private uint FValue;

    [BrowsableAttribute(false)]
    public uint Value
    {
      get { return FValue; }
    }

    public TMethodAttribute(uint AValue)
      : base()
    {
      FValue = AValue;
    }

    static TMethodAttribute()
    {
      // Makes sure the unit's static state is set up before this attribute is first used.
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
    }

    [CLSCompliant(false)]
    [ComVisible(false)]
    public class MethodAttributeFactory : ClassReference
    {
      public static MethodAttributeFactory Instance;

      public MethodAttributeFactory()
      {
        // Records TMethodAttribute as the type this class reference stands for.
        FInstanceTypeHandle = typeof(TMethodAttribute).TypeHandle;
      }

      static MethodAttributeFactory()
      {
        // Instance is assigned before the attribute's class constructor runs, so touching the
        // factory readies both.
        Instance = new MethodAttributeFactory();
        RuntimeHelpers.RunClassConstructor(typeof(TMethodAttribute).TypeHandle);
      }

      public virtual object Create(uint AValue)
      {
        object Result = new TMethodAttribute(AValue);
        return Result;
      }
    }
  }
} // Elrevia.Delphi
