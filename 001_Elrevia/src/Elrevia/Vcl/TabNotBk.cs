/*
 * Drawing state flags and event signatures for a categorized button control, covering drawing,
 * clicking, hints, and copying and reordering of buttons and categories.
 */
namespace Elrevia.Vcl {
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    
    /// <summary>
    /// Nine states reach bit 8 (256), past a byte, hence ushort; the four bdsInsert flags use bits
    /// 5 to 8.
    /// </summary>
    [System.SerializableAttribute()]
    [System.FlagsAttribute()]
    [TSetElementType(typeof(apv))]
    public enum TButtonDrawState : ushort {
        
        bdsSelected = 1,
        
        bdsHot = 2,
        
        bdsFocused = 4,
        
        bdsDown = 8,
        
        bdsDragged = 16,
        
        bdsInsertLeft = 32,
        
        bdsInsertTop = 64,
        
        bdsInsertRight = 128,
        
        bdsInsertBottom = 256,
    }
    
    public delegate void TCatButtonDrawEvent(object Sender, TButtonItem Button, TCanvas Canvas, TRect Rect, TButtonDrawState State);
    
    public delegate void TCatButtonEvent(object Sender, TButtonItem Button);
    
    /// <summary>
    /// HintStr and Handled are by ref, so the handler can supply its own hint text and report that
    /// it did.
    /// </summary>
    public delegate void TCatButtonGetHint(object Sender, TButtonItem Button, TButtonCategory Category, ref string HintStr, ref bool Handled);
    
    public delegate void TCatButtonCopyEvent(object Sender, TButtonItem SourceButton, TButtonItem CopiedButton);
    
    public delegate void TCatButtonReorderEvent(object Sender, TButtonItem Button, TButtonCategory SourceCategory, TButtonCategory TargetCategory);
    
    public delegate void TCategoryReorderEvent(object Sender, TButtonCategory SourceCategory, TButtonCategory TargetCategory);
}
