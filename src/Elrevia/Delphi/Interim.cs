// Interim home of the Elrevia.Delphi types that 003 Elrevia.Delphi.cs declares, while that file
// stays out of the build (it also declares Elrevia.Vcl records needing TFiler, TList, TCanvas...).
// Once it joins, this file goes (one home).
namespace Elrevia.Delphi
{
  public delegate void _FinalizeHandler();

  public enum TTextLineBreakStyle : byte
  {
    tlbsLF,
    tlbsCRLF,
  }

  public interface ITextDeviceFactory
  {
    int Open(Text t, ushort Mode);
    int Close(Text t);
  }

  public delegate void TVCLInitLocaleOverride();
  public delegate string TVCLGetClassName(global::System.Type AType, string ASuggestedName);
  public delegate void TVCLFreeNotify(object AInstance);

  public interface IProxySystemSupport
  {
    bool GetMethodAddress([TAliasType(typeof(_TClass))] ClassReference AClass, [global::System.Runtime.InteropServices.In] string AName, [global::System.Runtime.InteropServices.Out] out global::System.Reflection.MemberInfo ACode);
  }
}
