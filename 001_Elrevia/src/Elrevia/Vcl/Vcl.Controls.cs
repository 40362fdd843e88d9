/*
 * Core control types: image drawing, mouse buttons, edges, dragging and docking, alignment and
 * anchors, size constraints, auto-complete, and control state and style flags, along with mouse,
 * key, drag and resize event signatures. Each flags enum names its ordinal counterpart in
 * TSetElementType, and bit n stands for ordinal n, so akLeft, ordinal 1, is flag 2, and
 * akLeft|akTop is 3. Event delegates take by ref the values a handler may change, such as Accept,
 * Handled or Key.
 */
namespace Elrevia.Vcl {
    using System;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    
    public enum TDrawingStyle : byte {
        
        dsFocus,
        
        dsSelected,
        
        dsNormal,
        
        dsTransparent,
    }
    
    public enum TImageType : byte {
        
        itImage,
        
        itMask,
    }
    
    public enum TMouseButton : byte {
        
        mbLeft,
        
        mbRight,
        
        mbMiddle,
    }
    
    public enum TEdgeStyle : byte {
        
        esNone,
        
        esRaised,
        
        esLowered,
    }
    
    /// <summary>
    /// Ordinal element type for TEdgeBorders; the order Left, Top, Right, Bottom gives flags 1, 2,
    /// 4 and 8.
    /// </summary>
    public enum TEdgeBorder : byte {
        
        ebLeft,
        
        ebTop,
        
        ebRight,
        
        ebBottom,
    }
    
    /// <summary>
    /// All four borders together is 15, and 0 is the empty set.
    /// </summary>
    [System.SerializableAttribute()]
    [System.FlagsAttribute()]
    [TSetElementType(typeof(TEdgeBorder))]
    public enum TEdgeBorders : byte {
        
        ebLeft = 1,
        
        ebTop = 2,
        
        ebRight = 4,
        
        ebBottom = 8,
    }
    
    public enum TDragMode : byte {
        
        dmManual,
        
        dmAutomatic,
    }
    
    public delegate void TEndDragEvent(object Sender, object Target, int X, int Y);
    
    public delegate void TDragDropEvent(object Sender, object Source, int X, int Y);
    
    /// <summary>
    /// alNone is ordinal 0, so a default-initialized TAlign is alNone.
    /// </summary>
    public enum TAlign : byte {
        
        alNone,
        
        alTop,
        
        alBottom,
        
        alLeft,
        
        alRight,
        
        alClient,
        
        alCustom,
    }
    
    /// <summary>
    /// Order differs from TEdgeBorder: akTop comes before akLeft, so in TAnchors akTop is flag 1
    /// and akLeft is flag 2.
    /// </summary>
    public enum TAnchorKind : byte {
        
        akTop,
        
        akLeft,
        
        akRight,
        
        akBottom,
    }
    
    [System.FlagsAttribute()]
    [TSetElementType(typeof(TAnchorKind))]
    public enum TAnchors : byte {
        
        akTop = 1,
        
        akLeft = 2,
        
        akRight = 4,
        
        akBottom = 8,
    }
    
    /// <summary>
    /// Minimum 0 and maximum 0x7FFFFFFF, so every value in range also fits a signed 32-bit int.
    /// </summary>
    [TSubrange()]
    [TUInt32Subrange(0, 0x7FFFFFFF, typeof(uint))]
    public enum TConstraintSize : uint {
        
        MinValue = 0,
        
        MaxValue = 0x7FFFFFFF,
    }
    
    /// <summary>
    /// All four limits are by ref, so the handler can tighten or loosen each one.
    /// </summary>
    public delegate void TConstrainedResizeEvent(object Sender, ref int MinWidth, ref int MinHeight, ref int MaxWidth, ref int MaxHeight);
    
    public delegate void TContextPopupEvent(object Sender, TPoint MousePos, ref bool Handled);
    
    public enum TDockOrientation : byte {
        
        doNoOrient,
        
        doHorizontal,
        
        doVertical,
    }
    
    /// <summary>
    /// Internal, so only this assembly sees the drag operation kinds.
    /// </summary>
    internal enum TDragOperation : byte {
        
        dopNone,
        
        dopDrag,
        
        dopDock,
    }
    
    /// <summary>
    /// Shift is a TShiftState flag set, so several modifier and button flags can arrive together.
    /// </summary>
    public delegate void TMouseEvent(object Sender, TMouseButton Button, TShiftState Shift, int X, int Y);
    
    public delegate void TMouseMoveEvent(object Sender, TShiftState Shift, int X, int Y);
    
    public enum TMouseWheelOption : byte {
        
        mwDefault,
        
        mwGlobal,
    }
    
    /// <summary>
    /// Key is by ref, so a handler can replace the key code.
    /// </summary>
    public delegate void TKeyEvent(object Sender, ref ushort Key, TShiftState Shift);
    
    public delegate void TKeyPressEvent(object Sender, ref char Key);
    
    /// <summary>
    /// Accept is by ref; the handler's final value answers whether Source may be dropped at X, Y.
    /// </summary>
    public delegate void TDragOverEvent(object Sender, object Source, int X, int Y, TDragState State, ref bool Accept);
    
    /// <summary>
    /// NewWidth and NewHeight are by ref, and Resize answers whether the resize goes ahead.
    /// </summary>
    public delegate void TCanResizeEvent(object Sender, ref int NewWidth, ref int NewHeight, ref bool Resize);
    
    public enum TAutoCompleteOption : byte {
        
        acoAutoSuggest,
        
        acoAutoAppend,
        
        acoSearch,
        
        acoFilterPrefixes,
        
        acoUseTab,
        
        acoUpDownKeyDropsList,
        
        acoRtlReading,
    }
    
    /// <summary>
    /// Seven options use bits 0 to 6; all of them together is 127.
    /// </summary>
    [System.SerializableAttribute()]
    [System.FlagsAttribute()]
    [TSetElementType(typeof(TAutoCompleteOption))]
    public enum TAutoCompleteOptions : byte {
        
        acoAutoSuggest = 1,
        
        acoAutoAppend = 2,
        
        acoSearch = 4,
        
        acoFilterPrefixes = 8,
        
        acoUseTab = 16,
        
        acoUpDownKeyDropsList = 32,
        
        acoRtlReading = 64,
    }
    
    /// <summary>
    /// Eleven states reach bit 10 (1024), past a byte, hence ushort.
    /// </summary>
    [System.SerializableAttribute()]
    [System.FlagsAttribute()]
    [TSetElementType(typeof(apn))]
    public enum TControlState : ushort {
        
        csLButtonDown = 1,
        
        csClicked = 2,
        
        csPalette = 4,
        
        csReadingState = 8,
        
        csAlignmentNeeded = 16,
        
        csFocusing = 32,
        
        csCreating = 64,
        
        csPaintCopy = 128,
        
        csCustomPaint = 256,
        
        csDestroyingHandle = 512,
        
        csDocking = 1024,
    }
    
    /// <summary>
    /// Nineteen styles reach bit 18 (262144), past a ushort, hence uint.
    /// </summary>
    [System.SerializableAttribute()]
    [System.FlagsAttribute()]
    [TSetElementType(typeof(apm))]
    public enum TControlStyle : uint {
        
        csAcceptsControls = 1,
        
        csCaptureMouse = 2,
        
        csDesignInteractive = 4,
        
        csClickEvents = 8,
        
        csFramed = 16,
        
        csSetCaption = 32,
        
        csOpaque = 64,
        
        csDoubleClicks = 128,
        
        csFixedWidth = 256,
        
        csFixedHeight = 512,
        
        csNoDesignVisible = 1024,
        
        csReplicatable = 2048,
        
        csNoStdEvents = 4096,
        
        csDisplayDragImage = 8192,
        
        csReflector = 16384,
        
        csActionClient = 32768,
        
        csMenuEvents = 65536,
        
        csNeedsBorderPaint = 131072,
        
        csParentBackground = 262144,
    }
}
