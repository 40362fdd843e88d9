// The ExtDlgs unit under its Elrevia.Vcl.ExtDlgs.Unit spelling (001 muix/T_W.cs imports the
// namespace; the members are in Elrevia.Vcl.Units.ExtDlgs, 003 Units/ExtDlgs.cs).
namespace Elrevia.Vcl.ExtDlgs
{
  public class Unit : Elrevia.Vcl.Units.ExtDlgs { }
}
