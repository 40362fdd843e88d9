/*
 * Edit-control types: character case, edge combinations, and callbacks for stream transfer and
 * word breaking.
 */
namespace Elrevia.Vcl {
    using System;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    
    public enum TEditCharCase : byte {
        
        ecNormal,
        
        ecUpperCase,
        
        ecLowerCase,
    }
    
    /// <summary>
    /// Values are explicit and not contiguous: ecOuterRaised is 0, and 2, 6, 9 and 10 belong to no
    /// member.
    /// </summary>
    internal enum TEdgeCombinations : byte {
        
        ecOuterRaised,
        
        ecInnerRaised = 1,
        
        ecOuterLowered = 3,
        
        ecBothRaised = 4,
        
        ecInnerLowered = 5,
        
        ecInnerRaisedOuterLowered = 7,
        
        ecInnerLoweredOuterRaised = 8,
        
        ecBothLowered = 11,
    }
    
    /// <summary>
    /// pcb is by ref, so the callback reports a count back through it.
    /// </summary>
    public delegate int TEditStreamCallBack(int dwCookie, IntPtr pbBuff, int cb, ref int pcb);
    
    public delegate int TFNEditWordBreakProc(string lpch, int ichCurrent, int cch, int code);
}
