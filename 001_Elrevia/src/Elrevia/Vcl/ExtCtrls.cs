namespace Elrevia.Vcl {
    using System;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    
    public enum TImageDrawMode : byte {
        
        idNormal,
        
        idStretch,
        
        idCenter,
        
        idCrop,
        
        idProportional,
    }
    
    /// <summary>
    /// Drag is by ref; the handler's final value decides whether the band drag proceeds.
    /// </summary>
    public delegate void TBandDragEvent(object Sender, TControl Control, ref bool Drag);
    
    /// <summary>
    /// Insets, PreferredSize and RowCount are by ref so the handler can report the band's layout
    /// back.
    /// </summary>
    public delegate void TBandInfoEvent(object Sender, TControl Control, ref TRect Insets, ref int PreferredSize, ref int RowCount);
    
    public delegate void TBandMoveEvent(object Sender, TControl Control, ref TRect ARect);
    
    /// <summary>
    /// Options is by ref, so a handler can turn grabber or frame drawing off for this band.
    /// </summary>
    public delegate void TBandPaintEvent(object Sender, TControl Control, TCanvas Canvas, ref TRect ARect, ref TBandPaintOptions Options);
    
    public enum TBandPaintOption : byte {
        
        bpoGrabber,
        
        bpoFrame,
    }
    
    /// <summary>
    /// Bit n matches TBandPaintOption ordinal n; bpoGrabber|bpoFrame is 3.
    /// </summary>
    [System.SerializableAttribute()]
    [System.FlagsAttribute()]
    [TSetElementType(typeof(TBandPaintOption))]
    public enum TBandPaintOptions : byte {
        
        bpoGrabber = 1,
        
        bpoFrame = 2,
    }
    
    /// <summary>
    /// AllowMove is by ref; leaving it true lets the move begin.
    /// </summary>
    public delegate void TBeginBandMoveEvent(object Sender, TControl Control, ref bool AllowMove);
    
    public delegate void TEndBandMoveEvent(object Sender, TControl Control);
    
    public enum TBevelCut : byte {
        
        bvNone,
        
        bvLowered,
        
        bvRaised,
        
        bvSpace,
    }
    
    public enum TBevelEdge : byte {
        
        beLeft,
        
        beTop,
        
        beRight,
        
        beBottom,
    }
    
    /// <summary>
    /// Set form of TBevelEdge with the same Left, Top, Right, Bottom order; all four edges is 15.
    /// </summary>
    [System.SerializableAttribute()]
    [System.FlagsAttribute()]
    [TSetElementType(typeof(TBevelEdge))]
    public enum TBevelEdges : byte {
        
        beLeft = 1,
        
        beTop = 2,
        
        beRight = 4,
        
        beBottom = 8,
    }
    
    public enum TBevelKind : byte {
        
        bkNone,
        
        bkTile,
        
        bkSoft,
        
        bkFlat,
    }
#if FLAT_REPEATS // repeats of types whose home is another namespace (Elrevia.Vcl.ExtCtrls, Elrevia.Vcl.Buttons, Classes, Graphics)
    
    public enum TBevelShape : byte {
        
        bsBox,
        
        bsFrame,
        
        bsTopLine,
        
        bsBottomLine,
        
        bsLeftLine,
        
        bsRightLine,
        
        bsSpacer,
    }
    
    public enum TBevelStyle : byte {
        
        bsLowered,
        
        bsRaised,
    }
#endif
    
    /// <summary>
    /// Minimum 1: a bevel width of zero is outside this subrange.
    /// </summary>
    [TSubrange()]
    [TUInt32Subrange(1, 0x7FFFFFFF, typeof(uint))]
    public enum TBevelWidth : uint {
        
        MinValue = 1,
        
        MaxValue = 0x7FFFFFFF,
    }
#if FLAT_REPEATS // repeats of types whose home is another namespace (Elrevia.Vcl.ExtCtrls, Elrevia.Vcl.Buttons, Classes, Graphics)
    
    public enum TBitBtnKind : byte {
        
        bkCustom,
        
        bkOK,
        
        bkCancel,
        
        bkHelp,
        
        bkYes,
        
        bkNo,
        
        bkClose,
        
        bkAbort,
        
        bkRetry,
        
        bkIgnore,
        
        bkAll,
    }
    
    public enum TButtonLayout : byte {
        
        blGlyphLeft,
        
        blGlyphRight,
        
        blGlyphTop,
        
        blGlyphBottom,
    }
    
    public enum TButtonState : byte {
        
        bsUp,
        
        bsDisabled,
        
        bsDown,
        
        bsExclusive,
    }
    
    public enum TButtonStyle : byte {
        
        bsAutoDetect,
        
        bsWin31,
        
        bsNew,
    }
#endif
    
    public enum TCachedDataBit : byte {
        
        ciMinValue,
        
        ciMaxValue,
        
        ciParams,
    }
    
    /// <summary>
    /// Bit n matches TCachedDataBit ordinal n; 0 means nothing is cached.
    /// </summary>
    [System.SerializableAttribute()]
    [System.FlagsAttribute()]
    [TSetElementType(typeof(TCachedDataBit))]
    public enum TCachedDataBits : byte {
        
        ciMinValue = 1,
        
        ciMaxValue = 2,
        
        ciParams = 4,
    }
#if FLAT_REPEATS // repeats of types whose home is another namespace (Elrevia.Vcl.ExtCtrls, Elrevia.Vcl.Buttons, Classes, Graphics)
    
    /// <summary>
    /// The flag enum here is TCanvasState, and its ordinal element type is the plural
    /// TCanvasStates, the reverse of the usual naming.
    /// </summary>
    [System.SerializableAttribute()]
    [System.FlagsAttribute()]
    [TSetElementType(typeof(TCanvasStates))]
    public enum TCanvasState : byte {
        
        csHandleValid = 1,
        
        csFontValid = 2,
        
        csPenValid = 4,
        
        csBrushValid = 8,
    }
#endif
    
    public enum TCheckBoxState : byte {
        
        cbUnchecked,
        
        cbChecked,
        
        cbGrayed,
    }
#if FLAT_REPEATS // repeats of types whose home is another namespace (Elrevia.Vcl.ExtCtrls, Elrevia.Vcl.Buttons, Classes, Graphics)
    
    public enum TCollectionNotification : byte {
        
        cnAdded,
        
        cnExtracting,
        
        cnDeleting,
    }
    
    /// <summary>
    /// Flag form of TColorBoxStyles; all eight bits are used, so the byte is full and no style can
    /// be added without widening it.
    /// </summary>
    [System.SerializableAttribute()]
    [System.FlagsAttribute()]
    [TSetElementType(typeof(TColorBoxStyles))]
    public enum TColorBoxStyle : byte {
        
        cbStandardColors = 1,
        
        cbExtendedColors = 2,
        
        cbSystemColors = 4,
        
        cbIncludeNone = 8,
        
        cbIncludeDefault = 16,
        
        cbCustomColor = 32,
        
        cbPrettyNames = 64,
        
        cbCustomColors = 128,
    }
    
    public enum TColorBoxStyles : byte {
        
        cbStandardColors,
        
        cbExtendedColors,
        
        cbSystemColors,
        
        cbIncludeNone,
        
        cbIncludeDefault,
        
        cbCustomColor,
        
        cbPrettyNames,
        
        cbCustomColors,
    }
#endif
    
    public enum TComboBoxStyle : byte {
        
        csDropDown,
        
        csSimple,
        
        csDropDownList,
        
        csOwnerDrawFixed,
        
        csOwnerDrawVariable,
    }
#if FLAT_REPEATS // repeats of types whose home is another namespace (Elrevia.Vcl.ExtCtrls, Elrevia.Vcl.Buttons, Classes, Graphics)
    
    /// <summary>
    /// Twelve flags reach bit 11 (2048), hence ushort.
    /// </summary>
    [System.SerializableAttribute()]
    [System.FlagsAttribute()]
    [TSetElementType(typeof(apl))]
    public enum TComponentState : ushort {
        
        csLoading = 1,
        
        csReading = 2,
        
        csWriting = 4,
        
        csDestroying = 8,
        
        csDesigning = 16,
        
        csAncestor = 32,
        
        csUpdating = 64,
        
        csFixups = 128,
        
        csFreeNotification = 256,
        
        csInline = 512,
        
        csDesignInstance = 1024,
        
        csNotificationSent = 2048,
    }
    
    [System.SerializableAttribute()]
    [System.FlagsAttribute()]
    [TSetElementType(typeof(apk))]
    public enum TComponentStyle : byte {
        
        csInheritable = 1,
        
        csCheckPropAvail = 2,
        
        csSubComponent = 4,
        
        csTransient = 8,
    }
#endif
    
    public enum TConsistentAttribute : byte {
        
        caBold,
        
        caColor,
        
        caFace,
        
        caItalic,
        
        caSize,
        
        caStrikeOut,
        
        caUnderline,
        
        caProtected,
    }
    
    /// <summary>
    /// Eight attributes fill the whole byte; all of them together is 255.
    /// </summary>
    [System.SerializableAttribute()]
    [System.FlagsAttribute()]
    [TSetElementType(typeof(TConsistentAttribute))]
    public enum TConsistentAttributes : byte {
        
        caBold = 1,
        
        caColor = 2,
        
        caFace = 4,
        
        caItalic = 8,
        
        caSize = 16,
        
        caStrikeOut = 32,
        
        caUnderline = 64,
        
        caProtected = 128,
    }
    
    /// <summary>
    /// NewSize and Accept are by ref; the handler can clamp the size or refuse it.
    /// </summary>
    public delegate void TSplitterCanResizeEvent(object Sender, ref int NewSize, ref bool Accept);
    
    public delegate void TDrawItemEvent(TWinControl Control, int Index, TRect Rect, TOwnerDrawState State);
    
    public delegate void TScrollUpdateEvent(object Sender, int Position);
    
    public delegate void TShAddTabEvent(int aTabIndex);
    
    public delegate void TShDeleteTabEvent(int aTabIndex);
    
    public delegate void TShGetImageEvent(int aIndex, TPicture aPicture);
    
    public delegate void TShGetImageIndexEvent(int aTabIndex, int aSelectedIndex);
    
    public delegate void TShGetThumbnailEvent(int aTabIndex, TBitmap aBitmap);
    
    /// <summary>
    /// AllowMove is out and must be assigned by every handler.
    /// </summary>
    public delegate void TSplitterMoveEvent(object Sender, out bool AllowMove);
}
