/*
 * Drawing-tool types: sub-pixel position, pen mode, style and alignment, brush style, icon size,
 * bitmap handle type, JPEG settings, font styles and pitch, and text layout, plus font enumeration
 * and hook callback signatures. The font enumeration delegates come in plain, W and A forms, each
 * taking its own matching record types by ref, and the DV forms take the ENUMLOGFONTEXDV records
 * instead.
 */
namespace Elrevia.Vcl {
    using System;
    using Elrevia.Delphi;
    
    public enum TSubPixelPosition : byte {
        
        spLeft,
        
        spMiddle,
        
        spRight,
    }
    
    /// <summary>
    /// Sixteen pen modes, pmBlack at ordinal 0 through pmNotXor at ordinal 15; each mode's value is
    /// its position, so inserting one renumbers every later mode.
    /// </summary>
    public enum TPenMode : byte {
        
        pmBlack,
        
        pmWhite,
        
        pmNop,
        
        pmNot,
        
        pmCopy,
        
        pmNotCopy,
        
        pmMergePenNot,
        
        pmMaskPenNot,
        
        pmMergeNotPen,
        
        pmMaskNotPen,
        
        pmMerge,
        
        pmNotMerge,
        
        pmMask,
        
        pmNotMask,
        
        pmXor,
        
        pmNotXor,
    }
    
    public enum TPenStyle : byte {
        
        psSolid,
        
        psDash,
        
        psDot,
        
        psDashDot,
        
        psDashDotDot,
        
        psClear,
        
        psInsideFrame,
    }
    
    public enum TPenAlignment : byte {
        
        paInset,
        
        paCenter,
        
        paOutset,
    }
    
    public enum TBrushStyle : byte {
        
        bsSolid,
        
        bsClear,
        
        bsHorizontal,
        
        bsVertical,
        
        bsFDiagonal,
        
        bsBDiagonal,
        
        bsCross,
        
        bsDiagCross,
    }
    
    /// <summary>
    /// Minimum 1, so an icon size of zero falls outside the subrange.
    /// </summary>
    [TSubrange()]
    [TUInt32Subrange(1, 0x7FFFFFFF, typeof(uint))]
    public enum TIconSize : uint {
        
        MinValue = 1,
        
        MaxValue = 0x7FFFFFFF,
    }
    
    public enum TBitmapHandleType : byte {
        
        bmDIB,
        
        bmDDB,
    }
    
    public enum TJPEGPerformance : byte {
        
        jpBestQuality,
        
        jpBestSpeed,
    }
    
    /// <summary>
    /// The scale halves at each step: full size, half, quarter and eighth, ordinals 0 to 3.
    /// </summary>
    public enum TJPEGScale : byte {
        
        jsFullSize,
        
        jsHalf,
        
        jsQuarter,
        
        jsEighth,
    }
    
    /// <summary>
    /// Bold and underline together is 1+4 = 5, and 0 is the empty set.
    /// </summary>
    [System.FlagsAttribute()]
    [TSetElementType(typeof(TFontStyle))]
    public enum TFontStyles : byte {
        
        fsBold = 1,
        
        fsItalic = 2,
        
        fsUnderline = 4,
        
        fsStrikeOut = 8,
    }
    
    /// <summary>
    /// logfont and textmetric are by ref, so each call hands the callback references to the records
    /// rather than copies.
    /// </summary>
    public delegate int TFNFontEnumExProc(ref tagENUMLOGFONTEX logfont, ref tagNEWTEXTMETRIC textmetric, uint FontType, int lParam);
    
    public delegate int TFNFontEnumExProcW(ref tagENUMLOGFONTEXW logfont, ref tagNEWTEXTMETRICW textmetric, uint FontType, int lParam);
    
    public delegate int TFNFontEnumExProcA(ref tagENUMLOGFONTEXA logfont, ref tagNEWTEXTMETRICA textmetric, uint FontType, int lParam);
    
    public delegate int TFNFontEnumExDVProc(ref tagENUMLOGFONTEXDV logfont, ref tagNEWTEXTMETRIC textmetric, uint FontType, int lParam);
    
    public delegate int TFNFontEnumExDVProcW(ref tagENUMLOGFONTEXDVW logfont, ref tagNEWTEXTMETRICW textmetric, uint FontType, int lParam);
    
    public delegate int TFNFontEnumExDVProcA(ref tagENUMLOGFONTEXDVA logfont, ref tagNEWTEXTMETRICA textmetric, uint FontType, int lParam);
    
    public delegate int TFNOldFontEnumProc(ref tagLOGFONT logfont, ref tagTEXTMETRIC textmetric, uint dword, int lparam);
    
    public delegate int TFNOldFontEnumProcW(ref tagLOGFONTW logfont, ref tagTEXTMETRICW textmetric, uint dword, int lparam);
    
    public delegate int TFNOldFontEnumProcA(ref tagLOGFONTA logfont, ref tagTEXTMETRICA textmetric, uint dword, int lparam);
    
    /// <summary>
    /// Hook signature with an int lparam, unlike the pointer-sized lparam of TFNMsgHookProc.
    /// </summary>
    public delegate int TFNHookProc(int code, int wparam, int lparam);
    
    public enum TFontPitch : byte {
        
        fpDefault,
        
        fpVariable,
        
        fpFixed,
    }
    
    /// <summary>
    /// tlTop is ordinal 0, so a default-initialized TTextLayout is tlTop.
    /// </summary>
    public enum TTextLayout : byte {
        
        tlTop,
        
        tlCenter,
        
        tlBottom,
    }
}
