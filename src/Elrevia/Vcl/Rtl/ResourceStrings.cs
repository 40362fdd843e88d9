// The texts of the resource strings of Consts, SysConst, ComStrs and RTLConsts that the code loads
// (the standard English VCL messages), registered with the runtime under their keys when the unit
// class is first used; the RTLConsts unit class; and the Units.X spellings of these unit classes.
namespace Elrevia.Vcl.Consts
{
  public partial class Unit
  {
    /// <summary>
    /// Holds the English texts of the Consts, SysConst, ComStrs and RTLConsts messages and
    /// registers each unit's table with the runtime. Each Texts array is laid out as key, text
    /// pairs, so adding a message means adding both strings. The field after the array passes it to
    /// RegisterResourceStrings with the unit prefix: SOKButton here is stored under
    /// Elrevia.Vcl.Consts:SOKButton. Static initializers run in text order, so Texts is filled
    /// before registration runs; moving Registered above Texts would register null. This table has
    /// button captions, dialog titles, encoding names, shortcut key names and VCL error texts.
    /// </summary>
    internal static readonly string[] Texts = {
      "SOKButton", "OK", "SCancelButton", "Cancel", "SYesButton", "&Yes", "SNoButton", "&No",
      "SHelpButton", "&Help", "SCloseButton", "&Close", "SIgnoreButton", "&Ignore", "SRetryButton", "&Retry",
      "SAbortButton", "Abort", "SAllButton", "&All",
      "SMsgDlgWarning", "Warning", "SMsgDlgError", "Error", "SMsgDlgInformation", "Information",
      "SMsgDlgConfirm", "Confirm", "SMsgDlgYes", "&Yes", "SMsgDlgNo", "&No", "SMsgDlgOK", "OK",
      "SMsgDlgCancel", "Cancel", "SMsgDlgHelp", "&Help", "SMsgDlgAbort", "&Abort", "SMsgDlgRetry", "&Retry",
      "SMsgDlgIgnore", "&Ignore", "SMsgDlgAll", "&All", "SMsgDlgNoToAll", "N&o to All", "SMsgDlgYesToAll", "Yes to &All",
      "SANSIEncoding", "ANSI", "SASCIIEncoding", "ASCII", "SUnicodeEncoding", "Unicode",
      "SBigEndianEncoding", "Big Endian Unicode", "SUTF8Encoding", "UTF-8", "SUTF7Encoding", "UTF-7",
      "SAllActions", "(All Actions)", "SNoCategory", "(No Category)", "srNone", "(None)", "SDefault", "Default",
      "SCannotOpenAVI", "Cannot open AVI", "SChangeIconSize", "Cannot change the size of an icon",
      "SConfirmCreateDir", "The specified directory does not exist. Create it?",
      "SDefaultFilter", "All files (*.*)|*.*", "SDirNameCap", "Directory &Name:", "SDirsCap", "&Directories:",
      "SDrivesCap", "D&rives:", "SFilesCap", "File &Name:", "SNetworkCap", "Ne&twork...",
      "SSelectDirCap", "Select Directory", "SFileRunDialogTitle", "Run",
      "SIconToClipboard", "Clipboard does not support Icons", "SInsertLineError", "Unable to insert a line",
      "SInvalidColorString", "Invalid Color string", "SInvalidIcon", "Invalid icon", "SInvalidImage", "Invalid image",
      "SInvalidMemoSize", "Text exceeds memo capacity", "SInvalidPath", "'%s' is an invalid path",
      "SInvalidTabIndex", "Tab index out of bounds",
      "SInvalidTabPosition", "Tab position incompatible with current tab style",
      "SInvalidTabStyle", "Tab style incompatible with current tab position",
      "SNoCanvasHandle", "Canvas does not allow drawing", "SPictureDesc", " (%dx%d)", "SPictureLabel", "Picture:",
      "SPreviewLabel", "Preview", "SPropertyOutOfRange", "%s property out of range",
      "SResetUsageData", "Reset all usage data?", "SScrollBarRange", "Scrollbar property out of range",
      "STextNotFound", "Text not found: \"%s\"",
      "SmkcBkSp", "BkSp", "SmkcTab", "Tab", "SmkcEsc", "Esc", "SmkcEnter", "Enter", "SmkcSpace", "Space",
      "SmkcPgUp", "PgUp", "SmkcPgDn", "PgDn", "SmkcEnd", "End", "SmkcHome", "Home", "SmkcLeft", "Left",
      "SmkcUp", "Up", "SmkcRight", "Right", "SmkcDown", "Down", "SmkcIns", "Ins", "SmkcDel", "Del",
      "SmkcShift", "Shift+", "SmkcCtrl", "Ctrl+", "SmkcAlt", "Alt+",
      "SMenuNotFound", "Sub-menu is not in menu", "SMenuIndexError", "Menu index out of range",
      "SMenuReinserted", "Menu inserted twice",
    };

    // A field initializer, so that it runs with the unit's own class constructor.
    private static readonly bool Registered = Elrevia.Delphi.Units.System.RegisterResourceStrings("Elrevia.Vcl.Consts:", Texts);
  }
}

namespace Elrevia.Vcl.SysConst
{
  public partial class Unit
  {
    internal static readonly string[] Texts = {
      "SInvalidInteger", "'%s' is not a valid integer value", "SInvalidFloat", "'%s' is not a valid floating point value",
      "SInvalidCurrency", "'%s' is not a valid currency value", "SInvalidDate", "'%s' is not a valid date",
      "SInvalidTime", "'%s' is not a valid time", "SInvalidDateTime", "'%s' is not a valid date and time",
      "SInvalidDateTimeFloat", "'%g' is not a valid date and time", "SInvalidTimeStamp", "'%d.%d' is not a valid timestamp",
      "SInvalidBoolean", "'%s' is not a valid boolean value", "SDivByZero", "Division by zero",
      "SRangeError", "Range check error", "SOperationAborted", "Operation aborted",
      "SOSError", "System Error.  Code: %d.\r\n%s", "SUnkOSError", "A call to an OS function failed",
      "SExceptTitle", "Application Error", "SException", "Exception %s\r\n%s",
      "SNonstandardException", "Exception: %s", "SThreadingModel", "The thread's apartment state must be %s",
    };

    // A field initializer, so that it runs with the unit's own class constructor.
    private static readonly bool Registered = Elrevia.Delphi.Units.System.RegisterResourceStrings("Elrevia.Vcl.SysConst:", Texts);
  }
}

namespace Elrevia.Vcl.ComStrs
{
  public partial class Unit
  {
    /// <summary>
    /// ComStrs texts for tab, page, date-time picker, calendar and rich edit controls. The keys
    /// here begin with a lower-case s, and the lookup key is the prefix plus the name exactly as
    /// written, as in Elrevia.Vcl.ComStrs:sPageIndexError. That text takes two %d arguments, the
    /// rejected index and the highest allowed one: 7 and 3 give 7 is an invalid PageIndex value.
    /// PageIndex must be between 0 and 3.
    /// </summary>
    internal static readonly string[] Texts = {
      "sTabFailClear", "Failed to clear tab control", "sTabFailDelete", "Failed to delete tab at index %d",
      "sTabFailRetrieve", "Failed to retrieve tab at index %d", "sTabFailSet", "Failed to set tab \"%s\" at index %d",
      "sTabMustBeMultiLine", "MultiLine must be True when TabPosition is tpLeft or tpRight",
      "sPageIndexError", "%d is an invalid PageIndex value.  PageIndex must be between 0 and %d",
      "sInvalidComCtl32", "This control requires version 4.70 or greater of COMCTL32.DLL",
      "sDateTimeMax", "Date exceeds maximum of %s", "sDateTimeMin", "Date is less than minimum of %s",
      "sNeedAllowNone", "You must be in ShowCheckbox mode to set to this date",
      "sFailSetCalDateTime", "Failed to set calendar date or time",
      "sFailSetCalMaxSelRange", "Failed to set maximum selection range",
      "sFailSetCalMinMaxRange", "Failed to set calendar min/max range",
      "sFailsetCalSelRange", "Failed to set calendar selected range",
      "sRichEditInsertError", "RichEdit line insertion error", "sRichEditLoadFail", "Failed to Load Stream",
      "sRichEditSaveFail", "Failed to Save Stream",
    };

    // A field initializer, so that it runs with the unit's own class constructor.
    private static readonly bool Registered = Elrevia.Delphi.Units.System.RegisterResourceStrings("Elrevia.Vcl.ComStrs:", Texts);
  }
}

namespace Elrevia.Vcl.RTLConsts
{
  /// <summary>The RTLConsts unit: resource strings only, loaded by their keys.</summary>
  public class Unit
  {
    /// <summary>
    /// RTLConsts texts for lists, parsing, files, registry, threads, properties and help. TRegistry
    /// loads SInvalidRegType and SRegSetDataFailed by their full keys and formats them with a value
    /// name: Width gives Invalid data type for 'Width'. The help texts use an h prefix instead of
    /// S.
    /// </summary>
    internal static readonly string[] Texts = {
      "SAssignError", "Cannot assign a %s to a %s", "SDuplicateClass", "A class named %s already exists",
      "SDuplicateItem", "List does not allow duplicates ($0%x)", "SListIndexError", "List index out of bounds (%d)",
      "SItemNotFoundWithPrefix", "Item not found (%s%x)", "SBucketListLocked", "List is locked during an active ForEach",
      "SCharExpected", "''%s'' expected", "SIdentifierExpected", "Identifier expected", "SNumberExpected", "Number expected",
      "SStringExpected", "String expected", "SSymbolExpected", "%s expected", "SParseError", "%s on line %d",
      "SLineTooLong", "Line too long", "SInvalidBinary", "Invalid binary value",
      "SInvalidFileName", "Invalid file name - %s", "SResNotFound", "Resource %s not found",
      "SInvalidRegType", "Invalid data type for '%s'", "SRegCreateFailed", "Failed to create key %s",
      "SRegSetDataFailed", "Failed to set data for '%s'", "SThreadError", "Thread Error: %s (%d)",
      "SUnknownProperty", "Property %s does not exist", "SInvalidPropertyType", "Invalid property type: %s",
      "SUnknownEnumName", "Unknown enumeration name %s", "SUnknownEnumValue", "Unknown enumeration value %d",
      "SMethodNotFoundError", "Method %s not found",
      "SInvalidMethodPropertyAccessor", "Invalid accessor of method property %s",
      "SInvalidMethodPropertyDelegate", "Invalid delegate of method property %s",
      "hNoContext", "No context-sensitive help installed", "hNoContextFound", "No help found for context",
      "hNoTableOfContents", "Unable to find a Table of Contents", "hNoTopics", "No topic-based help system installed",
      "hNothingFound", "No help found for %s",
    };

    // A field initializer, so that it runs with the unit's own class constructor.
    private static readonly bool Registered = Elrevia.Delphi.Units.System.RegisterResourceStrings("Elrevia.Vcl.RTLConsts:", Texts);
  }
}

namespace Elrevia.Vcl.Units
{
  /// <summary>The resource-string unit classes under their Units.X spellings.</summary>
  public class Consts : Elrevia.Vcl.Consts.Unit { }
  /// <summary>
  /// Each Units class derives from its unit class and adds nothing. Units.SysConst.Texts and
  /// Elrevia.Vcl.SysConst.Unit.Texts therefore name the same array.
  /// </summary>
  public class SysConst : Elrevia.Vcl.SysConst.Unit { }
  /// <summary>
  /// ComStrs under its Units spelling, with no members of its own.
  /// </summary>
  public class ComStrs : Elrevia.Vcl.ComStrs.Unit { }
  /// <summary>
  /// RTLConsts under its Units spelling. The registry code loads its strings through
  /// typeof(Elrevia.Vcl.RTLConsts.Unit), not through this class.
  /// </summary>
  public class RTLConsts : Elrevia.Vcl.RTLConsts.Unit { }
}
