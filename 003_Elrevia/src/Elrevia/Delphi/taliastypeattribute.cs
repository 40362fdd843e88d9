/*
 * Marks a property, field, parameter or return value with an alternate Type, which AliasType reads
 * back. The nested factory builds instances through a virtual Create, and both classes force
 * static initialisation of the unit class.
 */
using System;
using System.ComponentModel;
using Elrevia.Delphi.Units;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Delphi
{
  [TUnitName("Elrevia.Delphi.System")]
  [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
  public class TAliasTypeAttribute : Attribute
  {
    private Type FAliasType;

    [BrowsableAttribute(false)]
    public Type AliasType
    {
      get { return FAliasType; }
    }

    public TAliasTypeAttribute(Type AAliasType)
      : base()
    {
      FAliasType = AAliasType;
    }

    /// <summary>
    /// Runs the unit class's static constructor before any use of the attribute, so its shared
    /// state exists first.
    /// </summary>
    static TAliasTypeAttribute()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
    }

    [CLSCompliant(false)]
    [ComVisible(false)]
    public class AliasTypeAttributeFactory : ClassReference
    {
      public static AliasTypeAttributeFactory Instance;

      public AliasTypeAttributeFactory()
      {
        FInstanceTypeHandle = typeof(TAliasTypeAttribute).TypeHandle;
      }

      static AliasTypeAttributeFactory()
      {
        // Sets the shared singleton, then forces TAliasTypeAttribute's static initialisation,
        // which in turn forces the unit class's.
        Instance = new AliasTypeAttributeFactory();
        RuntimeHelpers.RunClassConstructor(typeof(TAliasTypeAttribute).TypeHandle);
      }

      public virtual object Create(Type AAliasType)
      {
        object Result = new TAliasTypeAttribute(AAliasType);
        return Result;
      }
    }
  }
} // Elrevia.Delphi
