using System;
using Elrevia.Delphi.Units;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


namespace Elrevia.Delphi
{
  /// <summary>Attribute used to define the unitname of a class.</summary>
  /// <remarks>Attribute used to define the unitname of a class.
  /// Internal use only.</remarks>
  [TUnitName("Elrevia.Delphi.System")]
  [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
  public class TUnitNameAttribute : Attribute
  {
    internal string FUnitName;

    /// <summary>The unitname.</summary>
    [BrowsableAttribute(false)]
    public string UnitName
    {
      get { return FUnitName; }
    }

    /// <summary>Initialize the instance of typeTunitNameAttribute.</summary>
    /// <remarks>Initialize the instance of type TunitNameAttribute.</remarks>
    /// <param name="AName">The unitname</param>
    public TUnitNameAttribute(string AName)
      : base()
    {
      // The name is stored as given; null and empty names are not rejected.
      FUnitName = AName;
    }

    static TUnitNameAttribute()
    {
      // Makes sure the unit's static state is set up before this attribute is first used.
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
    }

    [CLSCompliant(false)]
    [ComVisible(false)]
    public class UnitNameAttributeFactory : ClassReference
    {
      public static UnitNameAttributeFactory Instance;

      public UnitNameAttributeFactory()
      {
        // Records TUnitNameAttribute as the type this class reference stands for.
        FInstanceTypeHandle = typeof(TUnitNameAttribute).TypeHandle;
      }

      static UnitNameAttributeFactory()
      {
        // Instance is assigned before the attribute's class constructor runs, so touching the
        // factory readies both.
        Instance = new UnitNameAttributeFactory();
        RuntimeHelpers.RunClassConstructor(typeof(TUnitNameAttribute).TypeHandle);
      }

      public virtual object Create(string AName)
      {
        object Result = new TUnitNameAttribute(AName);
        return Result;
      }
    }
  }
} // Elrevia.Delphi
