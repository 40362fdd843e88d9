namespace Elrevia.Vcl {
    using Elrevia.Delphi;
    
#if FLAT_REPEATS
    /// <summary>
    /// Values are explicit, so each member keeps its number even if members are reordered.
    /// </summary>
    public enum TCommonAVI : byte {
        
        aviNone = 0,
        
        aviFindFolder = 1,
        
        aviFindFile = 2,
        
        aviFindComputer = 3,
        
        aviCopyFiles = 4,
        
        aviCopyFile = 5,
        
        aviRecycleFile = 6,
        
        aviEmptyRecycle = 7,
        
        aviDeleteFile = 8,
    }
#endif
    
    /// <summary>
    /// Cancel is by ref; setting it to true asks for the download to stop.
    /// </summary>
    public delegate void TDownloadProgressEvent(TDownLoadURL Sender, uint Progress, uint ProgressMax, TURLDownloadStatus StatusCode, string StatusText, ref bool Cancel);
}
