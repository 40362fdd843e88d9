namespace Elrevia.Vcl {
    using System;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    
    public enum TCaptionOptions : byte {
        
        coNone,
        
        coSelective,
        
        coAll,
    }
    
    public delegate void TControlCreatedEvent(object Sender, ref TCustomActionControl Control);
    
    public enum TControlSide : byte {
        
        csRight,
        
        csBottom,
    }
    
    public enum TCoolBandMaximize : byte {
        
        bmNone,
        
        bmClick,
        
        bmDblClick,
    }
    
    public delegate void TCustomDrawPanelEvent(TCustomStatusBar StatusBar, TStatusPanel Panel, TRect Rect);
    
    public enum TCustomDrawStage : byte {
        
        cdPrePaint,
        
        cdPostPaint,
        
        cdPreErase,
        
        cdPostErase,
    }
    
    /// <summary>
    /// Nine states reach bit 8 (256), hence ushort.
    /// </summary>
    [System.SerializableAttribute()]
    [System.FlagsAttribute()]
    [TSetElementType(typeof(hk))]
    public enum TCustomDrawState : ushort {
        
        cdsSelected = 1,
        
        cdsGrayed = 2,
        
        cdsDisabled = 4,
        
        cdsChecked = 8,
        
        cdsFocused = 16,
        
        cdsDefault = 32,
        
        cdsHot = 64,
        
        cdsMarked = 128,
        
        cdsIndeterminate = 256,
    }
    
    public enum TCustomDrawTarget : byte {
        
        dtControl,
        
        dtItem,
        
        dtSubItem,
    }
    
    public enum TDragMessage : byte {
        
        dmDragEnter,
        
        dmDragLeave,
        
        dmDragMove,
        
        dmDragDrop,
        
        dmDragCancel,
        
        dmFindTarget,
    }
    
    public delegate void TDrawTabEvent(TCustomTabControl Control, int TabIndex, TRect Rect, bool Active);
    
    public enum TEdgePart : byte {
        
        epSelectedLeft,
        
        epUnselectedLeft,
        
        epSelectedRight,
        
        epUnselectedRight,
    }
    
    public enum TPageScrollKind : byte {
        
        pscTop,
        
        pscRight,
        
        pscBottom,
        
        pscLeft,
    }
    
    /// <summary>
    /// Same members as TSizeConstraint under a separate name; the two are distinct types and need a
    /// cast to convert.
    /// </summary>
    public enum TSizeConstraint_2 : byte {
        
        scMinWidth,
        
        scMinHeight,
        
        scMaxWidth,
        
        scMaxHeight,
    }
    
    /// <summary>
    /// Element type points at TConsistentAttribute, although only two flags are declared here.
    /// </summary>
    [System.FlagsAttribute()]
    [TSetElementType(typeof(TConsistentAttribute))]
    public enum TTabControlOptions : byte {
        
        toFlatSeparators = 1,
        
        toFlatButtons = 2,
    }
    
    public delegate void TTabSetDrawTabEvent(object Sender, TCanvas TabCanvas, TRect R, int Index, bool Selected);
    
    /// <summary>
    /// SectionClass is by ref, so the handler can substitute the class used to create the section.
    /// </summary>
#if HEADER_CONTROL
    public delegate void TCustomHCCreateSectionClassEvent(TCustomHeaderControl Sender, [TAliasType(typeof(THeaderSectionClass))] ref THeaderSection.TMetaHeaderSection SectionClass);
#endif
    
#if HEADER_CONTROL
    public delegate void TCustomSectionNotifyEvent(TCustomHeaderControl HeaderControl, THeaderSection Section);
#endif
    
#if HEADER_CONTROL
    public delegate void TCustomSectionTrackEvent(TCustomHeaderControl HeaderControl, THeaderSection Section, int Width, TSectionTrackState State);
#endif
    
    public delegate void TDrawPanelEvent(TStatusBar StatusBar, TStatusPanel Panel, TRect Rect);
    
    public enum TCatButtonFlow : byte {
        
        cbfVertical,
        
        cbfHorizontal,
    }
    
    /// <summary>
    /// Nine options reach bit 8, hence ushort.
    /// </summary>
    [System.SerializableAttribute()]
    [System.FlagsAttribute()]
    [TSetElementType(typeof(aqe))]
    public enum TCatButtonOptions : ushort {
        
        boAllowReorder = 1,
        
        boAllowCopyingButtons = 2,
        
        boFullSize = 4,
        
        boGradientFill = 8,
        
        boShowCaptions = 16,
        
        boVerticalCategoryCaptions = 32,
        
        boBoldCaptions = 64,
        
        boUsePlusMinus = 128,
        
        boCaptionOnlyBorder = 256,
    }
    
    public delegate void TCategoryCollapseEvent(object Sender, TButtonCategory Category);
    
    public delegate void TCatButtonDrawIconEvent(object Sender, TButtonItem Button, TCanvas Canvas, TRect Rect, TButtonDrawState State, ref int TextOffset);
    
#if HEADER_CONTROL
    public delegate void TDrawSectionEvent(THeaderControl HeaderControl, THeaderSection Section, TRect Rect, bool Pressed);
#endif
    
#if HEADER_CONTROL
    public delegate void TCustomDrawSectionEvent(TCustomHeaderControl HeaderControl, THeaderSection Section, TRect Rect, bool Pressed);
#endif
}
