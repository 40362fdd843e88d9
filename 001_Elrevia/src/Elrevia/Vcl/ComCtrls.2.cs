/*
 * Enumerations, flag sets and callback signatures for common controls: tab styles, extended combo
 * box styles, tree view, date-time picker, status bar and calendar settings. Each flags enum names
 * its ordinal counterpart in TSetElementType, and bit n stands for ordinal n, so
 * csExCaseSensitive|csExNoSizeLimit is 1+8 = 9. Delegates take by ref the values a handler may
 * replace.
 */
namespace Elrevia.Vcl {
    using System;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    
    public enum TTabStyle : byte {
        
        tsTabs,
        
        tsButtons,
        
        tsFlatButtons,
    }
    
    /// <summary>
    /// Five flags use bits 0 to 4, leaving the top three bits of the byte free.
    /// </summary>
    [System.SerializableAttribute()]
    [System.FlagsAttribute()]
    [TSetElementType(typeof(TComboBoxExStyleEx))]
    public enum TComboBoxExStyles : byte {
        
        csExCaseSensitive = 1,
        
        csExNoEditImage = 2,
        
        csExNoEditImageIndent = 4,
        
        csExNoSizeLimit = 8,
        
        csExPathWordBreak = 16,
    }
    
    public enum TComboBoxExStyle : byte {
        
        csExDropDown,
        
        csExSimple,
        
        csExDropDownList,
    }
    
    /// <summary>
    /// Ordinal element type for TComboBoxExStyles, so member order must stay aligned with the flag
    /// bits there: csExPathWordBreak is ordinal 4 and flag 16 = 1 &lt;&lt; 4.
    /// </summary>
    public enum TComboBoxExStyleEx : byte {
        
        csExCaseSensitive,
        
        csExNoEditImage,
        
        csExNoEditImageIndent,
        
        csExNoSizeLimit,
        
        csExPathWordBreak,
    }
    
    public enum TEdgeType : byte {
        
        etNone,
        
        etFirstIsSel,
        
        etFirstNotSel,
        
        etLastIsSel,
        
        etLastNotSel,
        
        etNotSelToSel,
        
        etSelToNotSel,
        
        etNotSelToNotSel,
    }
    
    /// <summary>
    /// Ordinal element type of TFileAttributes; faAnyFile is ordinal 5, so its flag is 32.
    /// </summary>
    public enum TFileAttrs : byte {
        faReadOnly,
        
        faHidden,
        
        faSysFile,
        
        faArchive,
        
        faNormal,
        
        faAnyFile,
    }
    
    /// <summary>
    /// Bits 0 to 5 are used; a value holding every attribute is 63.
    /// </summary>
    [System.FlagsAttribute()]
    [TSetElementType(typeof(TFileAttrs))]
    public enum TFileAttributes : byte {
        
        faReadOnly = 1,
        
        faHidden = 2,
        
        faSysFile = 4,
        
        faArchive = 8,
        
        faNormal = 16,
        
        faAnyFile = 32,
    }
    
    public partial struct TNMChar {
        
        public TagNMCHAR hdr;
        
        /// <summary>
        /// ch is unsigned, while the item indexes and codes below are signed ints.
        /// </summary>
        public uint ch;
        
        public int dwItemPrev;
        
        public int dwItemNext;
        
        public int dwCharCode;
        
        public int lParam;
    }
    
    /// <summary>
    /// NodeClass is by ref, so the handler can replace the value used for new nodes.
    /// </summary>
    public delegate void TTVCreateNodeClassEvent(TCustomTreeView Sender, ref TTreeNode NodeClass);
    
    /// <summary>
    /// S is by ref; the handler receives the edited text and can replace it.
    /// </summary>
    public delegate void TTVEditedEvent(object Sender, TTreeNode Node, ref string S);
    
    public enum TTVExpandedState : byte {
        
        esExpanded,
        
        esPartial,
    }
    
    public enum TDTCalAlignment : byte {
        
        dtaLeft,
        
        dtaRight,
    }
    
    public enum TDTDateFormat : byte {
        
        dfShort,
        
        dfLong,
    }
    
    public enum TDTDateMode : byte {
        
        dmComboBox,
        
        dmUpDown,
    }
    
    /// <summary>
    /// DateAndTime and AllowChange are by ref, so the handler can write a value parsed from
    /// UserString and can refuse the change through AllowChange.
    /// </summary>
    public delegate void TDTParseInputEvent(object Sender, string UserString, ref TDateTime DateAndTime, ref bool AllowChange);
    
    public enum TDisplayCode : byte {
        
        drBounds,
        
        drIcon,
        
        drLabel,
        
        drSelectBounds,
    }
    
    /// <summary>
    /// MouseButton, X and Y are by ref in all three status bar panel mouse delegates below, so a
    /// handler can alter them.
    /// </summary>
    public delegate void TSBPanelDMouseButtonDoubleEvent(TStatusBar StatusBar, TStatusPanel Panel, ref ushort MouseButton, ref int X, ref int Y);
    
    public delegate void TSBPanelMouseButtonDownEvent(TStatusBar StatusBar, TStatusPanel Panel, ref ushort MouseButton, ref int X, ref int Y);
    
    public delegate void TSBPanelMouseButtonUpEvent(TStatusBar StatusBar, TStatusPanel Panel, ref ushort MouseButton, ref int X, ref int Y);
    
    /// <summary>
    /// Hook delegates with positional parameters; TFNPrintHook returns a 32-bit LongBool, and
    /// TFNSetupHook returns an unsigned int.
    /// </summary>
    public delegate LongBool TFNPrintHook(uint p1, uint p2, int p3, int p4, uint p5);
    
    public delegate uint TFNSetupHook(uint p1, uint p2, int p3, int p4);
    
    public enum TNMFordPassword : byte {
        
        dpPassword,
    }
    
    /// <summary>
    /// dowMonday is ordinal 0 and dowSunday ordinal 6; dowLocaleDefault, ordinal 7, lies beyond the
    /// week days.
    /// </summary>
    public enum TCalDayOfWeek : byte {
        
        dowMonday,
        
        dowTuesday,
        
        dowWednesday,
        
        dowThursday,
        
        dowFriday,
        
        dowSaturday,
        
        dowSunday,
        
        dowLocaleDefault,
    }
    
    internal enum TDateOrder : byte {
        
        doMDY,
        
        doDMY,
        
        doYMD,
    }
    
    public enum TDateTimeKind : byte {

        dtkDate,

        dtkTime,
    }
}
