// Unit classes under their Elrevia.Vcl.Units spelling, deriving from the built copy
// Elrevia.Vcl.X.Unit (the 003 Units/X.cs copies of these repeat the unit and stay out).
namespace Elrevia.Vcl.Units
{
  public class CheckLst : Elrevia.Vcl.CheckLst.Unit { }

  /// <summary>The UrlMon import unit (urlmon.dll), which ExtActns' unit initializes first; nothing
  /// calls its routines (TDownLoadURL downloads through System.Net).</summary>
  public class UrlMon { }
}
