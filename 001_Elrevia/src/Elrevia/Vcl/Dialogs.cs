namespace Elrevia.Vcl {
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    
    public delegate void TFNPreTranslateMessageProc([SystemStructCallConv()] ref tagMSG p1);
    
    /// <summary>
    /// Dialog procedure returning a 32-bit LongBool, not a .NET bool.
    /// </summary>
    public delegate LongBool TFNDlgProc([HWND] uint p1, uint p2, int p3, int p4);
    
#if FLAT_REPEATS // repeat of Elrevia.Vcl.CommDlg.TFNCommDlgHook (the one the dialog records take)
    public delegate uint TFNCommDlgHook([HWND] uint Wnd, uint Message, int wParam, int lParam);
#endif
    
    /// <summary>
    /// Both device-mode records are passed by ref, so input and output are exchanged in place.
    /// </summary>
    public delegate uint TFNDevMode([HWND] uint Wnd, [HMODULE] int Driver, ref _devicemode DevModeOutput, string DeciveName, string Port, ref _devicemode DevModeInput, string Profile, uint Mode);
    
    public delegate uint TFNDevCaps(string DeviceName, string Port, uint Index, string Output, ref _devicemode DevMode);
    
    public delegate LongBool TFNAbortProc([HDC] uint DC, int p2);
    
#if FLAT_REPEATS // repeats of Elrevia.Vcl.Dialogs.TColorDialogOption(s) (Dialogs/Elrevia.Vcl.Dialogs.2.cs), the ones TColorDialog takes
    public enum TColorDialogOption : byte {
        
        cdFullOpen,
        
        cdPreventFullOpen,
        
        cdShowHelp,
        
        cdSolidColor,
        
        cdAnyColor,
    }
    
    /// <summary>
    /// Bit n matches TColorDialogOption ordinal n; five options use bits 0 to 4.
    /// </summary>
    [System.SerializableAttribute()]
    [System.FlagsAttribute()]
    [TSetElementType(typeof(TColorDialogOption))]
    public enum TColorDialogOptions : byte {
        
        cdFullOpen = 1,
        
        cdPreventFullOpen = 2,
        
        cdShowHelp = 4,
        
        cdSolidColor = 8,
        
        cdAnyColor = 16,
    }
#endif
}
