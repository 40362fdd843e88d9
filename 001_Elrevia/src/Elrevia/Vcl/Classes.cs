// The declarations under FLAT_REPEATS repeat those of Elrevia.Vcl.Classes (001 Classes/Vcl.Classes.cs)
// and Elrevia.Vcl.Contnrs (001 Contnrs/Elrevia.Vcl.Contnrs.cs), which are built; they stay out.
namespace Elrevia.Vcl {
    using System.ComponentModel;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    
#if FLAT_REPEATS
    /// <summary>
    /// Three policies for adding an item that is already present.
    /// </summary>
    public enum TDuplicates : byte {
        
        dupIgnore,
        
        dupAccept,
        
        dupError,
    }
#endif
    
    public enum TShiftStateEnum : byte {
        
        ssShift,
        
        ssAlt,
        
        ssCtrl,
        
        ssLeft,
        
        ssRight,
        
        ssMiddle,
        
        ssDouble,
    }
    
#if FLAT_REPEATS
    /// <summary>
    /// Flag bit n matches TShiftStateEnum ordinal n; Shift+Ctrl is 1+4 = 5.
    /// </summary>
    [System.FlagsAttribute()]
    [TSetElementType(typeof(TShiftStateEnum))]
    public enum TShiftState : byte {
        
        ssShift = 1,
        
        ssAlt = 2,
        
        ssCtrl = 4,
        
        ssLeft = 8,
        
        ssRight = 16,
        
        ssMiddle = 32,
        
        ssDouble = 64,
    }
#endif
    
    public enum TDragState : byte {
        
        dsDragEnter,
        
        dsDragLeave,
        
        dsDragMove,
    }
    
#if FLAT_REPEATS
    public delegate void TNotifyEvent(TObject Sender);
#endif
    
    public delegate void TGetEvent(TComponent Sender, ref Component Component);
    
    /// <summary>
    /// AContinue is out; a handler must set it, and false stops the bucket walk.
    /// </summary>
    public delegate void TBucketEvent(object AItem, object AData, out bool AContinue);
    
#if FLAT_REPEATS
    /// <summary>
    /// Names carry the bucket count as a power of two: bl2 is ordinal 0, so the count is 2 shifted
    /// left by the ordinal, and bl256 is ordinal 7, 2 &lt;&lt; 7 = 256.
    /// </summary>
    public enum TBucketListSizes : byte {
        
        bl2,
        
        bl4,
        
        bl8,
        
        bl16,
        
        bl32,
        
        bl64,
        
        bl128,
        
        bl256,
    }
#endif
    
#if FLAT_REPEATS
    public delegate void TBucketProc(object AInfo, object AItem, object AData, out bool AContinue);
#endif
    
#if FLAT_REPEATS
    internal delegate void TComponentListNexusEvent(object Sender, Component AComponent);
#endif
    
    [RegisterWinControl()]
    public abstract partial class TWinControl : TControl {
        
        /// <summary>
        /// Parameterless constructor; the abstract partial class holds its other members elsewhere.
        /// </summary>
        public TWinControl() { }
    }
    
#if FLAT_REPEATS
    /// <summary>
    /// Component is by ref, so the handler can supply the instance to use.
    /// </summary>
    public delegate void TCreateComponentEvent(TReader Reader, [TAliasType(typeof(TComponentClass))] g ComponentClass, ref Component Component);
#endif
    
    [RegisterWinControl()]
    public abstract partial class TCustomForm {
        
        public TCustomForm() { }
    }
    
    [RegisterWinControl()]
    public partial class TCustomFrame {
        
        public TCustomFrame() { }
    }
}
