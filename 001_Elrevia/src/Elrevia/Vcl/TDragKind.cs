/*
 * Two drag kinds: plain drag, ordinal 0, and dock, ordinal 1.
 */
namespace Elrevia.Vcl {
    using Elrevia.Delphi;
    
    public enum TDragKind : byte {
        
        dkDrag,
        
        dkDock,
    }
}
