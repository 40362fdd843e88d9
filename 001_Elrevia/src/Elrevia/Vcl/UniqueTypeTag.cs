namespace Elrevia.Vcl {
    using Elrevia.Delphi;
    
    
    /// <summary>
    /// Represents a unique type modifier.
    /// </summary>
    public class UniqueTypeTag : Elrevia.Delphi.TUniqueTypeModifier {
    }
}
