/*
 * Declares UniqueTypeMarker, an empty subclass of Elrevia.Delphi.TUniqueTypeModifier.
 */
namespace Elrevia.Vcl
{
  public class UniqueTypeMarker: Elrevia.Delphi.TUniqueTypeModifier
  {
    public UniqueTypeMarker()
    {
    }
  }
}
