/*
 * Windows callback signatures and option sets: the browse-for-folder callback and options,
 * communication state flags, and delegates for asynchronous procedures, drivers, fibers, console
 * control handlers, data import and export, multimedia I/O and name enumeration.
 */
namespace Elrevia.Vcl {
    using Elrevia.Delphi;
    
    /// <summary>
    /// Result is by ref, so the handler reports its result through it.
    /// </summary>
    public delegate void TBrowseForFolderCallbackEvent(Elrevia.Vcl.StdActns.TBrowseForFolder Sender, [HWND] uint Wnd, uint uMsg, int lParam, int lpData, ref int Result);
    
    /// <summary>
    /// Sixteen options, ordinals 0 to 15, so the flag set TBrowseOptions needs every bit of a
    /// ushort.
    /// </summary>
    public enum TBrowseForFolderOption : byte {
        
        bifBrowseForComputer,
        
        bifBrowseForPrinter,
        
        bifBrowseIncludeFiles,
        
        bifBrowseIncludeURLS,
        
        bifDontGoBelowDomain,
        
        bifEditBox,
        
        bifNewDialogStyle,
        
        bifNoNewFolderButton,
        
        bifNoTranslateTargets,
        
        bifReturnFSAncestors,
        
        bifReturnOnlyFSDirs,
        
        bifShareable,
        
        bifStatusText,
        
        bifUAHint,
        
        bifUseNewUI,
        
        bifValidate,
    }
    
    /// <summary>
    /// bifValidate, ordinal 15, is 32768, and all sixteen options together is 65535, the ushort
    /// maximum.
    /// </summary>
    [System.SerializableAttribute()]
    [System.FlagsAttribute()]
    [TSetElementType(typeof(TBrowseForFolderOption))]
    public enum TBrowseOptions : ushort {
        
        bifBrowseForComputer = 1,
        
        bifBrowseForPrinter = 2,
        
        bifBrowseIncludeFiles = 4,
        
        bifBrowseIncludeURLS = 8,
        
        bifDontGoBelowDomain = 16,
        
        bifEditBox = 32,
        
        bifNewDialogStyle = 64,
        
        bifNoNewFolderButton = 128,
        
        bifNoTranslateTargets = 256,
        
        bifReturnFSAncestors = 512,
        
        bifReturnOnlyFSDirs = 1024,
        
        bifShareable = 2048,
        
        bifStatusText = 4096,
        
        bifUAHint = 8192,
        
        bifUseNewUI = 16384,
        
        bifValidate = 32768,
    }
    
    public enum TComStateFlag : byte {
        
        fCtlHold,
        
        fDsrHold,
        
        fRlsHold,
        
        fXoffHold,
        
        fXOffSent,
        
        fEof,
        
        fTxim,
    }
    
    /// <summary>
    /// Seven flags use bits 0 to 6; fTxim, ordinal 6, is 64.
    /// </summary>
    [System.SerializableAttribute()]
    [System.FlagsAttribute()]
    [TSetElementType(typeof(TComStateFlag))]
    public enum TComStateFlags : byte {
        
        fCtlHold = 1,
        
        fDsrHold = 2,
        
        fRlsHold = 4,
        
        fXoffHold = 8,
        
        fXOffSent = 16,
        
        fEof = 32,
        
        fTxim = 64,
    }
    
    public delegate void TFNAPCProc(uint dwParam);
    
    /// <summary>
    /// Returns an HRESULT as an int, like the ActiveX server delegates.
    /// </summary>
    [return: HRESULT]
    public delegate int TFNDeferredFillIn(nint ExInfo);
    
    public delegate int TFNDriverProc(uint dwDriverId, int hdrvr, uint msg, int lparam1, int lparam2);
    
    public delegate void TFNDrvCallBack(int hdrvr, uint uMsg, uint dwUser, uint dw1, uint dw2);
    
    public delegate uint TFNExportFunc(nint pbData, nint pvCallbackContext, uint ulLength);
    
    public delegate nint TFNFiberStartRoutine(nint lpFiberParameter);
    
    /// <summary>
    /// The StringBuilder gives the callback a writable buffer, with cbBuffer as its size.
    /// </summary>
    public delegate uint TFNGetProfilePath(string pszUsername, System.Text.StringBuilder pszBuffer, uint cbBuffer);
    
    /// <summary>
    /// Returns a 32-bit LongBool rather than a .NET bool.
    /// </summary>
    public delegate LongBool TFNHandlerRoutine(uint CtrlType);
    
    public delegate uint TFNImportFunc(nint pbData, nint pvCallbackContext, uint ulLength);
    
    /// <summary>
    /// lpmmioinfo is by ref, so the procedure works on the caller's record directly.
    /// </summary>
    public delegate int TFNMMIOProc(ref _MMIOINFO lpmmioinfo, uint uMessage, int lParam1, int lParam2);
    
    public delegate LongBool TFNNameEnumProc(string p1, int p2);
}
