using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Delphi
{
  /// <summary>Base of the strong type aliases (TDate, TTime, TFileName, TCaption...): used as an
  /// attribute on a member, it names the Delphi type behind the member's .NET type; each alias
  /// class has a static GetImplType giving that .NET type.</summary>
  [TUnitName("Elrevia.Delphi.System")]
  [global::System.AttributeUsage(global::System.AttributeTargets.All, AllowMultiple = false)]
  public class TUniqueTypeModifier : global::System.Attribute
  {
    static TUniqueTypeModifier()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
    }

    [ComVisible(false), global::System.CLSCompliant(false)]
    public class MetaClass : ClassReference
    {
      public static new MetaClass Instance;
      public MetaClass() { FInstanceTypeHandle = typeof(TUniqueTypeModifier).TypeHandle; }
      static MetaClass()
      {
        Instance = new MetaClass();
        RuntimeHelpers.RunClassConstructor(typeof(TUniqueTypeModifier).TypeHandle);
      }
      public override object __n44d8890f883820620ec58307() { return new TUniqueTypeModifier(); }
    }
  }

  /// <summary>The standard output file (Output): writes to the console.</summary>
  [TUnitName("Elrevia.Delphi.System")]
  public class TextOutput
  {
    public static Text Output;

    static TextOutput()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      Output = new Text();
      Output.Writer = global::System.Console.Out;
      Output.Mode = Text.fmOutput;
    }
  }
}
