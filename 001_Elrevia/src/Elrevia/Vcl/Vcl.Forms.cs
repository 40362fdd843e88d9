namespace Elrevia.Vcl {
    using System;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    
    public enum TCloseAction : byte {
        
        caNone,
        
        caHide,
        
        caFree,
        
        caMinimize,
    }
    
    /// <summary>
    /// Action is by ref, so a handler can change what the close does, for example to caNone.
    /// </summary>
    public delegate void TCloseEvent(object Sender, ref TCloseAction Action);
    
    /// <summary>
    /// CanClose is by ref; setting it to false is how a handler stops the close.
    /// </summary>
    public delegate void TCloseQueryEvent(object Sender, ref bool CanClose);
    
    /// <summary>
    /// Subrange 0 to 1 of TFormBorderStyle: only its first two values, bsNone and bsSingle, are
    /// allowed.
    /// </summary>
    [TSubrange()]
    [TUInt32Subrange(0, 1, typeof(TFormBorderStyle))]
    public enum TBorderStyle : byte {
        
        bsNone,
        
        bsSingle,
    }
    
    public enum TBorderIcon : byte {
        
        biSystemMenu,
        
        biMinimize,
        
        biMaximize,
        
        biHelp,
    }
    
    /// <summary>
    /// Bit n matches TBorderIcon ordinal n, so biSystemMenu|biMaximize is 5.
    /// </summary>
    [System.SerializableAttribute()]
    [System.FlagsAttribute()]
    [TSetElementType(typeof(TBorderIcon))]
    public enum TBorderIcons : byte {
        
        biSystemMenu = 1,
        
        biMinimize = 2,
        
        biMaximize = 4,
        
        biHelp = 8,
    }
    
#if FLAT_REPEATS
    public enum TBiDiMode : byte {
        
        bdLeftToRight,
        
        bdRightToLeft,
        
        bdRightToLeftNoAlign,
        
        bdRightToLeftReadingOnly,
    }
#endif
    
    public delegate void TShortCutEvent(ref TWMKey Msg, ref bool Handled);
    
    public enum TChangesAllowed : byte {
        
        caModify,
        
        caMove,
        
        caDelete,
    }
    
    /// <summary>
    /// Set form of TChangesAllowed; the empty value 0 means no change is allowed.
    /// </summary>
    [System.SerializableAttribute()]
    [System.FlagsAttribute()]
    [TSetElementType(typeof(TChangesAllowed))]
    public enum TChangesAllowedSet : byte {
        
        caModify = 1,
        
        caMove = 2,
        
        caDelete = 4,
    }
    
    public enum TDefaultMonitor : byte {
        
        dmDesktop,
        
        dmPrimary,
        
        dmMainForm,
        
        dmActiveForm,
    }
    
    public enum TPosition : byte {
        
        poDesigned,
        
        poDefault,
        
        poDefaultPosOnly,
        
        poDefaultSizeOnly,
        
        poScreenCenter,
        
        poDesktopCenter,
        
        poMainFormCenter,
        
        poOwnerFormCenter,
    }
    
    public enum TWindowState : byte {
        
        wsNormal,
        
        wsMinimized,
        
        wsMaximized,
    }
    
    public delegate Elrevia.Delphi.System.LongBool TContinueFunc(int dwContinue);
    
    public delegate void TScaleEvent(object Sender, double M, double D);
    
    public delegate void TMoveEvent(object Sender, int X, int Y);
    
    public delegate void TShowHintEvent_2(ref string HintStr, ref bool CanShow, ref TCustomHintWindow HintInfo);
    
    public delegate void TDockDropEvent(object Sender, TDragDockObject Source, int X, int Y);
    
    public delegate void TDockOverEvent(object Sender, TDragDockObject Source, int X, int Y, TDragState State, ref bool Accept);
    
    public enum TUndockingResult : byte {
        
        duNone,
        
        duFloated,
        
        duAbort,
        
        duDeferred,
    }
    
    /// <summary>
    /// The returned TUndockingResult tells the caller the outcome; duDeferred is a separate result
    /// from duFloated and duAbort.
    /// </summary>
    public delegate TUndockingResult TMonitorUndockEvent(TForm Sender, TMonitor NewMonitor, TCustomForm FloatingForm, int X, int Y);
    
    public enum TSizeConstraint : byte {
        
        scMinWidth,
        
        scMinHeight,
        
        scMaxWidth,
        
        scMaxHeight,
    }
    
    public enum TIDAPFlags : byte {
        
        anAbsolute,
        
        anSized,
    }
    
    /// <summary>
    /// Every member is 0, so these names are aliases for the empty set and OR-ing them never sets a
    /// bit.
    /// </summary>
    [System.FlagsAttribute()]
    [TSetElementType(typeof(TBorderIcon))]
    public enum TICFlags : byte {
        
        afWidePoints = 0,
        
        anWidePoints = 0,
        
        wpWidePoints = 0,
        
        ciWidePoints = 0,
        
        peWidePoints = 0,
        
        pcWidePoints = 0,
    }
    
    public enum TApplicationHintAction : byte {
        
        haHideHintWindow,
        
        haShowHint,
        
        haShowBalloonHint,
    }
    
    public delegate void THintEvent_2(ref THintAction Action);
    
    public delegate void THintShowEvent(ref THintInfo HintInfo);
    
    public delegate void TParamStrProcEvent(string Param);
    
    /// <summary>
    /// Handled is an out parameter: the handler must assign it on every path.
    /// </summary>
    public delegate void TMessageEvent(ref tagMSG Msg, out bool Handled);
    
    /// <summary>
    /// Done is an out parameter and must be assigned before the handler returns.
    /// </summary>
    public delegate void TIdleEvent(TObject Sender, out bool Done);
    
    public delegate void TActionEvent(TObject Sender, out bool Handled);
    
    public delegate void TFDApplyEvent(object Sender, [HWND] uint Wnd);
    
    public enum THintAction : byte {
        
        haClearHint,
        
        haDeactivate,
        
        haHide,
        
        haReshow,
    }
    
    public enum THelpCommand : byte {
        
        hcUnregisterClass,
        
        hcSetPopupColor,
        
        hcSetPopupFont,
        
        hcSetPopupDelay,
        
        hcSetPopupRect,
        
        hcSetContents,
        
        hcSetKeyboardLayout,
        
        hcContext,
        
        hcContextPopup,
        
        hcIndexSearch,
        
        hcNotifyHandle,
        
        hcNotifyCallback,
        
        hcFinalize,
    }
    
    public enum TIdleEvents : byte {
        
        iaFirstIdle,
        
        iaVisibleForms,
        
        iaNonVisibleForms,
        
        iaVisibleIcons,
        
        iaAllForms,
        
        iaLastIdle,
    }
    
    internal enum TupQueryFrequency : byte {
        
        fqOneTime,
        
        fqOnceOnStart,
        
        fqEveryHit,
    }
    
    public enum TFocusState : byte {
        
        fsPending,
        
        fsShowing,
        
        fsHiding,
    }
    
    public delegate void TWakeMemEvent(object Sender, uint FreeSize);
    
    public enum THintInfoFlags : byte {
        
        hfMouseAtStartPos,
    }
    
    /// <summary>
    /// Nine flags reach bit 8 (256), past a byte, hence ushort.
    /// </summary>
    [System.FlagsAttribute()]
    [TSetElementType(typeof(apu))]
    public enum TApplicationFlags : ushort {
        
        afRestoring = 1,
        
        afCancelDispose = 2,
        
        afHintPause = 4,
        
        afBiDiMode = 8,
        
        afTerminate = 16,
        
        afDismissPopup = 32,
        
        afClicking = 64,
        
        afHintExpired = 128,
        
        afLBDown = 256,
    }
    
    /// <summary>
    /// Called is out and must always be assigned by the handler.
    /// </summary>
    public delegate void TOnHelpEvent(TCustomForm Form, out bool Called);
}
