/*
 * Text alignment, border width, canvas state and color sorting types, plus callback signatures for
 * drawing, enumeration and line tracing. Parameters marked HDC carry device context handles as
 * uint, and several callbacks return a 32-bit LongBool.
 */
namespace Elrevia.Vcl {
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    
    public enum TTextAlign : byte {
        
        taLeftJustify,
        
        taRightJustify,
        
        taCenter,
    }
    
    /// <summary>
    /// Subrange 0 to 0x7FFFFFFF: a width of zero is allowed, unlike TBevelWidth, and the maximum
    /// still fits a signed 32-bit int.
    /// </summary>
    [TSubrange()]
    [TUInt32Subrange(0, 0x7FFFFFFF, typeof(uint))]
    public enum TBorderWidth : uint {
        
        MinValue = 0,
        
        MaxValue = 0x7FFFFFFF,
    }
    
    /// <summary>
    /// Ordinal element type that TCanvasState uses for its flags; csBrushValid is ordinal 3, flag
    /// 8.
    /// </summary>
    public enum TCanvasStates : byte {
        
        csHandleValid,
        
        csFontValid,
        
        csPenValid,
        
        csBrushValid,
    }
    
    public enum TCanvasOrientation : byte {
        
        coLeftToRight,
        
        coRightToLeft,
    }
    
    public delegate LongBool TFNDrawStateProc([HDC] uint hdc, int lData, int wData, int cx, int cy);
    
    public delegate LongBool TFNGrayStringProc([HDC] uint DC, int p2, int p3);
    
    public delegate int TFNEnhMFEnumProc([HDC] uint DC, ref tagHANDLETABLE p2, ref tagENHMETARECORD p3, int p4, int p5);
    
    public delegate int TFNMFEnumProc([HDC] uint DC, ref tagHANDLETABLE p2, ref tagMETARECORD p3, int p4, int p5);
    
    public delegate int TFNGObjEnumProc(nint lpvoid, int lparam);
    
    public delegate void TFNLineDDAProc(int p1, int p2, int lparam);
    
    public delegate int TFNICMEnumProc(string p1, int p2);
    
    public enum TColorArraySortType : byte {
        
        stHue,
        
        stSaturation,
        
        stLuminance,
        
        stRed,
        
        stGreen,
        
        stBlue,
        
        stCombo,
    }
}
