using System;

namespace Elrevia.Delphi
{
  /// <summary>The class of class references.</summary>
  public class TClass : TAliasTypeBase
  {
    /// <summary>
    /// ClassReference is the type this alias stands for.
    /// </summary>
    public Type GetOriginalType()
    {
      return typeof(ClassReference);
    }
  }
}
