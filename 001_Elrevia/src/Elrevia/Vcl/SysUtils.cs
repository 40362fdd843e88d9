namespace Elrevia.Vcl {
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    
    public enum TDriveType : byte {
        
        dtUnknown,
        
        dtNoDrive,
        
        dtFloppy,
        
        dtFixed,
        
        dtNetwork,
        
        dtCDROM,
        
        dtRAM,
    }
    
    public enum TPathRootType : byte {
        
        prtOther,
        
        prtDriveAbsolute,
        
        prtDriveRelative,
        
        prtRootAbsolute,
        
        prtRootRelative,
        
        prtLocalDevice,
        
        prtUNC,
    }
    
    public enum TBooleanToStringRule : byte {
        
        bsrAsIs,
        
        bsrLower,
        
        bsrUpper,
    }
    
    /// <summary>
    /// Returns whether AText and AOther are treated as matching.
    /// </summary>
    public delegate bool TCompareTextProc(string AText, string AOther);
    
    public enum TLeadByteSet : byte {
        
        lbNotLeadByte,
        
        lbLeadByte,
        
        /// <summary>
        /// Third value for a byte whose lead-byte status cannot be decided alone.
        /// </summary>
        lbPossibleLeadByte,
    }
    
    public enum TGUIDComparisons : byte {
        
        gcEqual,
        
        gcGreaterThan,
        
        gcLessThan,
    }
    
    public enum TGUIDHexFormat : byte {
        
        gfLeadingXAsHex,
        
        gfLeadingHashAsHex,
    }
    
    public enum TEllipsisPosition : byte {
        
        epNone,
        
        epPathEllipsis,
        
        epEndEllipsis,
        
        epWordEllipsis,
    }
    
#if FLAT_REPEATS // repeat of Elrevia.Vcl.ActnList.TEnumActionProc (its home)
    public delegate void TEnumActionProc(string Category, [TAliasType(typeof(TBasicAction.km))] TBasicAction.km ActionClass, object Info);
#endif
    
    public delegate void TExceptionEvent(object Sender, System.Exception E);
    
    public delegate int TFNCalInfoEnumProc(nint p1);
    
    public delegate int TFNCodepageEnumProc(nint p1);
    
    public delegate int TFNDateFmtEnumProc(nint p1);
    
    public delegate int TFNLocaleEnumProc(nint p1);
}
