namespace Elrevia.Vcl
{
  using System;
  using Elrevia.Delphi;

  /// <summary>The TComponentName type is a string type used by the VCL for
  /// storing an object's name.</summary>
  [TAlias(typeof(string))]
  public class TComponentName : TUniqueTypeModifier
  {
    /// <summary>
    /// The underlying runtime type of a component name is string.
    /// </summary>
    public static System.Type GetImplType()
    {
      return typeof(string);
    }

    public TComponentName()
      : base()
    {
    }
  }

}
