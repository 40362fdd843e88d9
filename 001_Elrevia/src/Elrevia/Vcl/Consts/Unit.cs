/*
 * Declares part of the class Unit: public string constants that serve as resource lookup keys,
 * each marked with the TResourceKeyString attribute, plus a static constructor that runs before
 * the first call into the class. That constructor forces the Elrevia.Delphi.System unit's class
 * constructor to run and then calls cga, whose body is empty. Reading a key never starts this
 * sequence, because C# copies a const literal into every place that reads it; only a call such as
 * Unit.cga() does. Nothing here looks up resource text, since each key only names an entry.
 */
namespace Elrevia.Vcl.Consts {
    using System.Runtime.CompilerServices;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;

    /// <summary>
    /// Catalogue of resource lookup keys for this unit. Each key is built as the unit name, a
    /// colon, then the member's own name, spelled and cased exactly the same. For example,
    /// SOKButton maps to "Elrevia.Vcl.Consts:SOKButton". That fixed pattern is the rule to keep
    /// when adding an entry. A value that breaks the pattern, or a renamed member whose value is
    /// not updated to match, yields a key that no longer pairs with its text in the resources.
    /// </summary>
    public partial class Unit {
        // Constant strings
        [Elrevia.Delphi.System.TResourceKeyString] public const string SOpenFileTitle = "Elrevia.Vcl.Consts:SOpenFileTitle";
        /// <summary>
        /// For a key that keeps the pattern, its length is 19 plus the length of the member name,
        /// because the prefix Elrevia.Vcl.Consts: is 18 characters of namespace and one colon.
        /// SClassMismatch has 14 characters, so its key has 33. A key whose length breaks that sum
        /// has drifted from the pattern.
        /// </summary>
        [Elrevia.Delphi.System.TResourceKeyString] public const string SCantWriteResourceStreamError = "Elrevia.Vcl.Consts:SCantWriteResourceStreamError";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SDuplicateReference = "Elrevia.Vcl.Consts:SDuplicateReference";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SClassMismatch = "Elrevia.Vcl.Consts:SClassMismatch";
        /// <summary>
        /// These are const, so every assembly that reads one stores its own copy of the literal
        /// when it is compiled. Changing a value here does not reach callers that are already
        /// built. They keep using the old key, for example Elrevia.Vcl.Consts:SInvalidTabIndex,
        /// until they are recompiled against this class.
        /// </summary>
        [Elrevia.Delphi.System.TResourceKeyString] public const string SInvalidTabIndex = "Elrevia.Vcl.Consts:SInvalidTabIndex";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SInvalidTabPosition = "Elrevia.Vcl.Consts:SInvalidTabPosition";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SInvalidTabStyle = "Elrevia.Vcl.Consts:SInvalidTabStyle";
        /// <summary>
        /// Splitting a key at its colon gives back both halves: Elrevia.Vcl.Consts:SInvalidBitmap
        /// splits into the namespace Elrevia.Vcl.Consts and the name SInvalidBitmap. The split
        /// cannot be ambiguous, because neither a namespace nor a C# identifier can contain a
        /// colon, so each key that keeps the pattern holds exactly one.
        /// </summary>
        [Elrevia.Delphi.System.TResourceKeyString] public const string SInvalidBitmap = "Elrevia.Vcl.Consts:SInvalidBitmap";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SInvalidIcon = "Elrevia.Vcl.Consts:SInvalidIcon";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SInvalidMetafile = "Elrevia.Vcl.Consts:SInvalidMetafile";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SInvalidPixelFormat = "Elrevia.Vcl.Consts:SInvalidPixelFormat";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SInvalidImage = "Elrevia.Vcl.Consts:SInvalidImage";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SBitmapEmpty = "Elrevia.Vcl.Consts:SBitmapEmpty";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SScanLine = "Elrevia.Vcl.Consts:SScanLine";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SChangeIconSize = "Elrevia.Vcl.Consts:SChangeIconSize";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SOleGraphic = "Elrevia.Vcl.Consts:SOleGraphic";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SUnknownExtension = "Elrevia.Vcl.Consts:SUnknownExtension";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SUnknownClipboardFormat = "Elrevia.Vcl.Consts:SUnknownClipboardFormat";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SOutOfResources = "Elrevia.Vcl.Consts:SOutOfResources";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SNoCanvasHandle = "Elrevia.Vcl.Consts:SNoCanvasHandle";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SInvalidImageSize = "Elrevia.Vcl.Consts:SInvalidImageSize";
        /// <summary>
        /// The attribute is written with its full Elrevia.Delphi.System name even though that
        /// namespace is imported at the top. Both that namespace and the platform's System
        /// namespace are in scope here, and the qualified form keeps the attribute bound to one
        /// type if another imported namespace ever holds a type with the same short name. New
        /// entries keep the same form.
        /// </summary>
        [Elrevia.Delphi.System.TResourceKeyString] public const string STooManyImages = "Elrevia.Vcl.Consts:STooManyImages";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SDimsDoNotMatch = "Elrevia.Vcl.Consts:SDimsDoNotMatch";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SInvalidImageList = "Elrevia.Vcl.Consts:SInvalidImageList";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SReplaceImage = "Elrevia.Vcl.Consts:SReplaceImage";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SImageIndexError = "Elrevia.Vcl.Consts:SImageIndexError";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SImageReadFail = "Elrevia.Vcl.Consts:SImageReadFail";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SImageWriteFail = "Elrevia.Vcl.Consts:SImageWriteFail";
        /// <summary>
        /// Member names in one class must differ, and each key is built from its own name, so keys
        /// that keep the pattern cannot collide. SWindowClass and SWindowCreate, for example, give
        /// two different keys. A repeated key could only come from pasting a value without changing
        /// its name part, so the value is edited together with the member.
        /// </summary>
        [Elrevia.Delphi.System.TResourceKeyString] public const string SWindowDCError = "Elrevia.Vcl.Consts:SWindowDCError";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SClientNotSet = "Elrevia.Vcl.Consts:SClientNotSet";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SWindowClass = "Elrevia.Vcl.Consts:SWindowClass";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SWindowCreate = "Elrevia.Vcl.Consts:SWindowCreate";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SCannotFocus = "Elrevia.Vcl.Consts:SCannotFocus";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SParentRequired = "Elrevia.Vcl.Consts:SParentRequired";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SParentGivenNotAParent = "Elrevia.Vcl.Consts:SParentGivenNotAParent";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SMDIChildNotVisible = "Elrevia.Vcl.Consts:SMDIChildNotVisible";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SVisibleChanged = "Elrevia.Vcl.Consts:SVisibleChanged";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SCannotShowModal = "Elrevia.Vcl.Consts:SCannotShowModal";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SScrollBarRange = "Elrevia.Vcl.Consts:SScrollBarRange";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SPropertyOutOfRange = "Elrevia.Vcl.Consts:SPropertyOutOfRange";
        /// <summary>
        /// SMenuIndexError, SMenuReinserted and SMenuNotFound start alike but are three members
        /// with three keys. If SMenuNotFound were renamed and its literal left alone, the value
        /// would still end in :SMenuNotFound. The renamed member would then point at the old entry,
        /// while every reference to the old name would stop compiling.
        /// </summary>
        [Elrevia.Delphi.System.TResourceKeyString] public const string SMenuIndexError = "Elrevia.Vcl.Consts:SMenuIndexError";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SMenuReinserted = "Elrevia.Vcl.Consts:SMenuReinserted";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SMenuNotFound = "Elrevia.Vcl.Consts:SMenuNotFound";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SNoTimers = "Elrevia.Vcl.Consts:SNoTimers";
        /// <summary>
        /// SNotPrinting and SPrinting differ only by Not, and the part after the colon copies each
        /// name in full. Elrevia.Vcl.Consts:SNotPrinting and Elrevia.Vcl.Consts:SPrinting are
        /// therefore separate keys, 31 and 28 characters long.
        /// </summary>
        [Elrevia.Delphi.System.TResourceKeyString] public const string SNotPrinting = "Elrevia.Vcl.Consts:SNotPrinting";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SPrinting = "Elrevia.Vcl.Consts:SPrinting";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SPrinterIndexError = "Elrevia.Vcl.Consts:SPrinterIndexError";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SInvalidPrinter = "Elrevia.Vcl.Consts:SInvalidPrinter";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SDeviceOnPort = "Elrevia.Vcl.Consts:SDeviceOnPort";
        /// <summary>
        /// Capital runs inside a name are copied as they are: STwoMDIForms becomes
        /// Elrevia.Vcl.Consts:STwoMDIForms, and SNoMDIForm keeps MDI in capitals too. Changing the
        /// case on either side gives a different string, so the field name and the text after the
        /// colon change together.
        /// </summary>
        [Elrevia.Delphi.System.TResourceKeyString] public const string SGroupIndexTooLow = "Elrevia.Vcl.Consts:SGroupIndexTooLow";
        [Elrevia.Delphi.System.TResourceKeyString] public const string STwoMDIForms = "Elrevia.Vcl.Consts:STwoMDIForms";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SNoMDIForm = "Elrevia.Vcl.Consts:SNoMDIForm";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SImageCanvasNeedsBitmap = "Elrevia.Vcl.Consts:SImageCanvasNeedsBitmap";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SControlParentSetToSelf = "Elrevia.Vcl.Consts:SControlParentSetToSelf";
        /// <summary>
        /// SOKButton through SAllButton are separate members from SMsgDlgOK, SMsgDlgYes and the
        /// others further down. They have separate keys and need separate resource entries.
        /// Pointing one member's literal at another member's key would make the two share one entry
        /// and break the rule that the name and the key match.
        /// </summary>
        [Elrevia.Delphi.System.TResourceKeyString] public const string SOKButton = "Elrevia.Vcl.Consts:SOKButton";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SCancelButton = "Elrevia.Vcl.Consts:SCancelButton";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SYesButton = "Elrevia.Vcl.Consts:SYesButton";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SNoButton = "Elrevia.Vcl.Consts:SNoButton";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SHelpButton = "Elrevia.Vcl.Consts:SHelpButton";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SCloseButton = "Elrevia.Vcl.Consts:SCloseButton";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SIgnoreButton = "Elrevia.Vcl.Consts:SIgnoreButton";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SRetryButton = "Elrevia.Vcl.Consts:SRetryButton";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SAbortButton = "Elrevia.Vcl.Consts:SAbortButton";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SAllButton = "Elrevia.Vcl.Consts:SAllButton";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SCannotDragForm = "Elrevia.Vcl.Consts:SCannotDragForm";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SPutObjectError = "Elrevia.Vcl.Consts:SPutObjectError";
        /// <summary>
        /// Mixed case within one name survives unchanged. SCardDLLNotLoaded keeps DLL in capitals
        /// while SDuplicateCardId ends in Id, and each key repeats its name exactly. The
        /// 19-character prefix plus 17 characters gives SCardDLLNotLoaded a 36-character key.
        /// </summary>
        [Elrevia.Delphi.System.TResourceKeyString] public const string SCardDLLNotLoaded = "Elrevia.Vcl.Consts:SCardDLLNotLoaded";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SDuplicateCardId = "Elrevia.Vcl.Consts:SDuplicateCardId";
        /// <summary>
        /// SDdeErr is the shortest of the four names that begin with SDde, and its key,
        /// Elrevia.Vcl.Consts:SDdeErr, has 26 characters (19 + 7). The other three add a middle
        /// part or a different ending, and each carries that spelling into its own key.
        /// </summary>
        [Elrevia.Delphi.System.TResourceKeyString] public const string SDdeErr = "Elrevia.Vcl.Consts:SDdeErr";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SDdeConvErr = "Elrevia.Vcl.Consts:SDdeConvErr";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SDdeMemErr = "Elrevia.Vcl.Consts:SDdeMemErr";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SDdeNoConnect = "Elrevia.Vcl.Consts:SDdeNoConnect";
        /// <summary>
        /// Short names follow the same rule with nothing added. SFB, SFG and SBG become
        /// Elrevia.Vcl.Consts:SFB and so on, each 22 characters long (19 + 3). A short name gets no
        /// padding and no longer form in its key.
        /// </summary>
        [Elrevia.Delphi.System.TResourceKeyString] public const string SFB = "Elrevia.Vcl.Consts:SFB";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SFG = "Elrevia.Vcl.Consts:SFG";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SBG = "Elrevia.Vcl.Consts:SBG";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SOldTShape = "Elrevia.Vcl.Consts:SOldTShape";
        /// <summary>
        /// The letters in SVJPGImages, SVPNGImages, SVGIFImages and SVTIFFImages run together with
        /// no separator, and their keys copy that spelling. SVJPGImages has 11 characters, so its
        /// key is 30 long. SVTIFFImages has 12, giving 31.
        /// </summary>
        [Elrevia.Delphi.System.TResourceKeyString] public const string SVMetafiles = "Elrevia.Vcl.Consts:SVMetafiles";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SVEnhMetafiles = "Elrevia.Vcl.Consts:SVEnhMetafiles";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SVIcons = "Elrevia.Vcl.Consts:SVIcons";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SVBitmaps = "Elrevia.Vcl.Consts:SVBitmaps";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SVJPGImages = "Elrevia.Vcl.Consts:SVJPGImages";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SVPNGImages = "Elrevia.Vcl.Consts:SVPNGImages";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SVGIFImages = "Elrevia.Vcl.Consts:SVGIFImages";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SVTIFFImages = "Elrevia.Vcl.Consts:SVTIFFImages";
        /// <summary>
        /// Each key is a compile-time constant, so it can stand where C# demands a constant, such
        /// as a case label, an attribute argument or an optional parameter's default. As static
        /// readonly fields they would lose that use. Their reads would also go through the class at
        /// run time, which would run the static constructor below.
        /// </summary>
        [Elrevia.Delphi.System.TResourceKeyString] public const string SGridTooLarge = "Elrevia.Vcl.Consts:SGridTooLarge";
        [Elrevia.Delphi.System.TResourceKeyString] public const string STooManyDeleted = "Elrevia.Vcl.Consts:STooManyDeleted";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SIndexOutOfRange = "Elrevia.Vcl.Consts:SIndexOutOfRange";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SFixedColTooBig = "Elrevia.Vcl.Consts:SFixedColTooBig";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SFixedRowTooBig = "Elrevia.Vcl.Consts:SFixedRowTooBig";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SInvalidStringGridOp = "Elrevia.Vcl.Consts:SInvalidStringGridOp";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SInvalidEnumValue = "Elrevia.Vcl.Consts:SInvalidEnumValue";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SInvalidNumber = "Elrevia.Vcl.Consts:SInvalidNumber";
        /// <summary>
        /// The eight keys that start with SOutline fall into two runs, separated by
        /// SInvalidCurrentItem and the two SMask keys. Where a key sits in this list has no effect
        /// on its value, because each value is a literal of its own.
        /// </summary>
        [Elrevia.Delphi.System.TResourceKeyString] public const string SOutlineIndexError = "Elrevia.Vcl.Consts:SOutlineIndexError";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SOutlineExpandError = "Elrevia.Vcl.Consts:SOutlineExpandError";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SInvalidCurrentItem = "Elrevia.Vcl.Consts:SInvalidCurrentItem";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SMaskErr = "Elrevia.Vcl.Consts:SMaskErr";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SMaskEditErr = "Elrevia.Vcl.Consts:SMaskEditErr";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SOutlineError = "Elrevia.Vcl.Consts:SOutlineError";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SOutlineBadLevel = "Elrevia.Vcl.Consts:SOutlineBadLevel";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SOutlineSelection = "Elrevia.Vcl.Consts:SOutlineSelection";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SOutlineFileLoad = "Elrevia.Vcl.Consts:SOutlineFileLoad";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SOutlineLongLine = "Elrevia.Vcl.Consts:SOutlineLongLine";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SOutlineMaxLevels = "Elrevia.Vcl.Consts:SOutlineMaxLevels";
        /// <summary>
        /// SMsgDlgHelp, SMsgDlgHelpNone and SMsgDlgHelpHelp differ only in what follows Help, and
        /// SMsgDlgNoToAll and SMsgDlgYesToAll differ only in their first word. Each name is still
        /// copied in full after the colon, so Elrevia.Vcl.Consts:SMsgDlgHelp and
        /// Elrevia.Vcl.Consts:SMsgDlgHelpHelp are two keys.
        /// </summary>
        [Elrevia.Delphi.System.TResourceKeyString] public const string SMsgDlgWarning = "Elrevia.Vcl.Consts:SMsgDlgWarning";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SMsgDlgError = "Elrevia.Vcl.Consts:SMsgDlgError";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SMsgDlgInformation = "Elrevia.Vcl.Consts:SMsgDlgInformation";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SMsgDlgConfirm = "Elrevia.Vcl.Consts:SMsgDlgConfirm";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SMsgDlgYes = "Elrevia.Vcl.Consts:SMsgDlgYes";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SMsgDlgNo = "Elrevia.Vcl.Consts:SMsgDlgNo";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SMsgDlgOK = "Elrevia.Vcl.Consts:SMsgDlgOK";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SMsgDlgCancel = "Elrevia.Vcl.Consts:SMsgDlgCancel";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SMsgDlgHelp = "Elrevia.Vcl.Consts:SMsgDlgHelp";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SMsgDlgHelpNone = "Elrevia.Vcl.Consts:SMsgDlgHelpNone";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SMsgDlgHelpHelp = "Elrevia.Vcl.Consts:SMsgDlgHelpHelp";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SMsgDlgAbort = "Elrevia.Vcl.Consts:SMsgDlgAbort";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SMsgDlgRetry = "Elrevia.Vcl.Consts:SMsgDlgRetry";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SMsgDlgIgnore = "Elrevia.Vcl.Consts:SMsgDlgIgnore";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SMsgDlgAll = "Elrevia.Vcl.Consts:SMsgDlgAll";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SMsgDlgNoToAll = "Elrevia.Vcl.Consts:SMsgDlgNoToAll";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SMsgDlgYesToAll = "Elrevia.Vcl.Consts:SMsgDlgYesToAll";
        /// <summary>
        /// These names begin with S followed by a lower-case mkc, and each key keeps that casing.
        /// SmkcBkSp becomes Elrevia.Vcl.Consts:SmkcBkSp, 27 characters (19 + 8). Writing SMkcBkSp
        /// in only one of the two places would make the name and the key differ.
        /// </summary>
        [Elrevia.Delphi.System.TResourceKeyString] public const string SmkcBkSp = "Elrevia.Vcl.Consts:SmkcBkSp";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SmkcTab = "Elrevia.Vcl.Consts:SmkcTab";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SmkcEsc = "Elrevia.Vcl.Consts:SmkcEsc";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SmkcEnter = "Elrevia.Vcl.Consts:SmkcEnter";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SmkcSpace = "Elrevia.Vcl.Consts:SmkcSpace";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SmkcPgUp = "Elrevia.Vcl.Consts:SmkcPgUp";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SmkcPgDn = "Elrevia.Vcl.Consts:SmkcPgDn";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SmkcEnd = "Elrevia.Vcl.Consts:SmkcEnd";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SmkcHome = "Elrevia.Vcl.Consts:SmkcHome";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SmkcLeft = "Elrevia.Vcl.Consts:SmkcLeft";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SmkcUp = "Elrevia.Vcl.Consts:SmkcUp";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SmkcRight = "Elrevia.Vcl.Consts:SmkcRight";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SmkcDown = "Elrevia.Vcl.Consts:SmkcDown";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SmkcIns = "Elrevia.Vcl.Consts:SmkcIns";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SmkcDel = "Elrevia.Vcl.Consts:SmkcDel";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SmkcShift = "Elrevia.Vcl.Consts:SmkcShift";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SmkcCtrl = "Elrevia.Vcl.Consts:SmkcCtrl";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SmkcAlt = "Elrevia.Vcl.Consts:SmkcAlt";
        /// <summary>
        /// srUnknown and srNone begin with a lower-case s, and so do their keys:
        /// Elrevia.Vcl.Consts:srUnknown. The pattern copies the identifier as it stands, so the
        /// lower-case start is part of the key and is not raised to match its neighbours.
        /// </summary>
        [Elrevia.Delphi.System.TResourceKeyString] public const string srUnknown = "Elrevia.Vcl.Consts:srUnknown";
        [Elrevia.Delphi.System.TResourceKeyString] public const string srNone = "Elrevia.Vcl.Consts:srNone";
        /// <summary>
        /// SOutOfRange, SIndexOutOfRange and SPropertyOutOfRange share an ending but yield three
        /// distinct keys, because the whole name follows the colon. SOutOfRange gives a
        /// 30-character key (19 + 11).
        /// </summary>
        [Elrevia.Delphi.System.TResourceKeyString] public const string SOutOfRange = "Elrevia.Vcl.Consts:SOutOfRange";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SDateEncodeError = "Elrevia.Vcl.Consts:SDateEncodeError";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SDefaultFilter = "Elrevia.Vcl.Consts:SDefaultFilter";
        /// <summary>
        /// sAllFilter begins with a lower-case s while the SDefaultFilter next to it begins with a
        /// capital. Neighbouring names need not share casing, and each key simply repeats its own
        /// name.
        /// </summary>
        [Elrevia.Delphi.System.TResourceKeyString] public const string sAllFilter = "Elrevia.Vcl.Consts:sAllFilter";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SNoVolumeLabel = "Elrevia.Vcl.Consts:SNoVolumeLabel";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SInsertLineError = "Elrevia.Vcl.Consts:SInsertLineError";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SConfirmCreateDir = "Elrevia.Vcl.Consts:SConfirmCreateDir";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SSelectDirCap = "Elrevia.Vcl.Consts:SSelectDirCap";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SDirNameCap = "Elrevia.Vcl.Consts:SDirNameCap";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SDrivesCap = "Elrevia.Vcl.Consts:SDrivesCap";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SDirsCap = "Elrevia.Vcl.Consts:SDirsCap";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SFilesCap = "Elrevia.Vcl.Consts:SFilesCap";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SNetworkCap = "Elrevia.Vcl.Consts:SNetworkCap";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SColorPrefix = "Elrevia.Vcl.Consts:SColorPrefix";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SColorTags = "Elrevia.Vcl.Consts:SColorTags";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SInvalidClipFmt = "Elrevia.Vcl.Consts:SInvalidClipFmt";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SIconToClipboard = "Elrevia.Vcl.Consts:SIconToClipboard";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SCannotOpenClipboard = "Elrevia.Vcl.Consts:SCannotOpenClipboard";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SDefault = "Elrevia.Vcl.Consts:SDefault";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SInvalidMemoSize = "Elrevia.Vcl.Consts:SInvalidMemoSize";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SCustomColors = "Elrevia.Vcl.Consts:SCustomColors";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SInvalidPrinterOp = "Elrevia.Vcl.Consts:SInvalidPrinterOp";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SNoDefaultPrinter = "Elrevia.Vcl.Consts:SNoDefaultPrinter";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SIniFileWriteError = "Elrevia.Vcl.Consts:SIniFileWriteError";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SBitsIndexError = "Elrevia.Vcl.Consts:SBitsIndexError";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SUntitled = "Elrevia.Vcl.Consts:SUntitled";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SInvalidRegType = "Elrevia.Vcl.Consts:SInvalidRegType";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SUnknownConversion = "Elrevia.Vcl.Consts:SUnknownConversion";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SDuplicateMenus = "Elrevia.Vcl.Consts:SDuplicateMenus";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SPictureLabel = "Elrevia.Vcl.Consts:SPictureLabel";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SPictureDesc = "Elrevia.Vcl.Consts:SPictureDesc";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SPreviewLabel = "Elrevia.Vcl.Consts:SPreviewLabel";
        /// <summary>
        /// SCannotOpenAVI, SNotOpenErr and SMPOpenFilter come before the fourteen keys from SMCINil
        /// to SMCIUnknownError. In those fourteen names the run MCI is in capitals and the word
        /// after it varies in case, as in SMCIDAT against SMCIDigitalVideo. Each key copies its
        /// name exactly.
        /// </summary>
        [Elrevia.Delphi.System.TResourceKeyString] public const string SCannotOpenAVI = "Elrevia.Vcl.Consts:SCannotOpenAVI";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SNotOpenErr = "Elrevia.Vcl.Consts:SNotOpenErr";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SMPOpenFilter = "Elrevia.Vcl.Consts:SMPOpenFilter";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SMCINil = "Elrevia.Vcl.Consts:SMCINil";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SMCIAVIVideo = "Elrevia.Vcl.Consts:SMCIAVIVideo";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SMCICDAudio = "Elrevia.Vcl.Consts:SMCICDAudio";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SMCIDAT = "Elrevia.Vcl.Consts:SMCIDAT";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SMCIDigitalVideo = "Elrevia.Vcl.Consts:SMCIDigitalVideo";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SMCIMMMovie = "Elrevia.Vcl.Consts:SMCIMMMovie";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SMCIOther = "Elrevia.Vcl.Consts:SMCIOther";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SMCIOverlay = "Elrevia.Vcl.Consts:SMCIOverlay";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SMCIScanner = "Elrevia.Vcl.Consts:SMCIScanner";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SMCISequencer = "Elrevia.Vcl.Consts:SMCISequencer";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SMCIVCR = "Elrevia.Vcl.Consts:SMCIVCR";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SMCIVideodisc = "Elrevia.Vcl.Consts:SMCIVideodisc";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SMCIWaveAudio = "Elrevia.Vcl.Consts:SMCIWaveAudio";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SMCIUnknownError = "Elrevia.Vcl.Consts:SMCIUnknownError";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SBoldItalicFont = "Elrevia.Vcl.Consts:SBoldItalicFont";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SBoldFont = "Elrevia.Vcl.Consts:SBoldFont";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SItalicFont = "Elrevia.Vcl.Consts:SItalicFont";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SRegularFont = "Elrevia.Vcl.Consts:SRegularFont";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SPropertiesVerb = "Elrevia.Vcl.Consts:SPropertiesVerb";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SServiceFailed = "Elrevia.Vcl.Consts:SServiceFailed";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SExecute = "Elrevia.Vcl.Consts:SExecute";
        /// <summary>
        /// Single-word names such as SStart and SStop still carry the full prefix. Their keys,
        /// Elrevia.Vcl.Consts:SStart and Elrevia.Vcl.Consts:SStop, are 25 and 24 characters long.
        /// </summary>
        [Elrevia.Delphi.System.TResourceKeyString] public const string SStart = "Elrevia.Vcl.Consts:SStart";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SStop = "Elrevia.Vcl.Consts:SStop";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SPause = "Elrevia.Vcl.Consts:SPause";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SContinue = "Elrevia.Vcl.Consts:SContinue";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SInterrogate = "Elrevia.Vcl.Consts:SInterrogate";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SShutdown = "Elrevia.Vcl.Consts:SShutdown";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SCustomError = "Elrevia.Vcl.Consts:SCustomError";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SServiceInstallOK = "Elrevia.Vcl.Consts:SServiceInstallOK";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SServiceInstallFailed = "Elrevia.Vcl.Consts:SServiceInstallFailed";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SServiceUninstallOK = "Elrevia.Vcl.Consts:SServiceUninstallOK";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SServiceUninstallFailed = "Elrevia.Vcl.Consts:SServiceUninstallFailed";
        /// <summary>
        /// The four SInvalidAction keys differ only in their last word: Registration,
        /// Unregistration, Enumeration or Creation. SInvalidActionUnregistration has 28 characters,
        /// which gives it a 47-character key.
        /// </summary>
        [Elrevia.Delphi.System.TResourceKeyString] public const string SInvalidActionRegistration = "Elrevia.Vcl.Consts:SInvalidActionRegistration";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SInvalidActionUnregistration = "Elrevia.Vcl.Consts:SInvalidActionUnregistration";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SInvalidActionEnumeration = "Elrevia.Vcl.Consts:SInvalidActionEnumeration";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SInvalidActionCreation = "Elrevia.Vcl.Consts:SInvalidActionCreation";
        /// <summary>
        /// Ctl in SDockedCtlNeedsName and SDockZoneHasNoCtl is kept as written in both the name and
        /// the key. Expanding it on one side only would break the match between them.
        /// </summary>
        [Elrevia.Delphi.System.TResourceKeyString] public const string SDockedCtlNeedsName = "Elrevia.Vcl.Consts:SDockedCtlNeedsName";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SDockTreeRemoveError = "Elrevia.Vcl.Consts:SDockTreeRemoveError";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SDockZoneNotFound = "Elrevia.Vcl.Consts:SDockZoneNotFound";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SDockZoneHasNoCtl = "Elrevia.Vcl.Consts:SDockZoneHasNoCtl";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SDockZoneVersionConflict = "Elrevia.Vcl.Consts:SDockZoneVersionConflict";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SAllCommands = "Elrevia.Vcl.Consts:SAllCommands";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SDuplicateItem = "Elrevia.Vcl.Consts:SDuplicateItem";
        [Elrevia.Delphi.System.TResourceKeyString] public const string STextNotFound = "Elrevia.Vcl.Consts:STextNotFound";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SBrowserExecError = "Elrevia.Vcl.Consts:SBrowserExecError";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SColorBoxCustomCaption = "Elrevia.Vcl.Consts:SColorBoxCustomCaption";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SMultiSelectRequired = "Elrevia.Vcl.Consts:SMultiSelectRequired";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SKeyCaption = "Elrevia.Vcl.Consts:SKeyCaption";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SValueCaption = "Elrevia.Vcl.Consts:SValueCaption";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SKeyConflict = "Elrevia.Vcl.Consts:SKeyConflict";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SKeyNotFound = "Elrevia.Vcl.Consts:SKeyNotFound";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SNoColumnMoving = "Elrevia.Vcl.Consts:SNoColumnMoving";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SNoEqualsInKey = "Elrevia.Vcl.Consts:SNoEqualsInKey";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SSendError = "Elrevia.Vcl.Consts:SSendError";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SAssignSubItemError = "Elrevia.Vcl.Consts:SAssignSubItemError";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SDeleteItemWithSubItems = "Elrevia.Vcl.Consts:SDeleteItemWithSubItems";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SDeleteNotAllowed = "Elrevia.Vcl.Consts:SDeleteNotAllowed";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SMoveNotAllowed = "Elrevia.Vcl.Consts:SMoveNotAllowed";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SMoreButtons = "Elrevia.Vcl.Consts:SMoreButtons";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SErrorDownloadingURL = "Elrevia.Vcl.Consts:SErrorDownloadingURL";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SUrlMonDllMissing = "Elrevia.Vcl.Consts:SUrlMonDllMissing";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SAllActions = "Elrevia.Vcl.Consts:SAllActions";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SNoCategory = "Elrevia.Vcl.Consts:SNoCategory";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SExpand = "Elrevia.Vcl.Consts:SExpand";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SErrorSettingPath = "Elrevia.Vcl.Consts:SErrorSettingPath";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SLBPutError = "Elrevia.Vcl.Consts:SLBPutError";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SErrorLoadingFile = "Elrevia.Vcl.Consts:SErrorLoadingFile";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SResetUsageData = "Elrevia.Vcl.Consts:SResetUsageData";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SFileRunDialogTitle = "Elrevia.Vcl.Consts:SFileRunDialogTitle";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SNoName = "Elrevia.Vcl.Consts:SNoName";
        /// <summary>
        /// SErrorActionManagerNotAssigned has 30 characters, so its key has 49. Long names get no
        /// shortened form in the key.
        /// </summary>
        [Elrevia.Delphi.System.TResourceKeyString] public const string SErrorActionManagerNotAssigned = "Elrevia.Vcl.Consts:SErrorActionManagerNotAssigned";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SAddRemoveButtons = "Elrevia.Vcl.Consts:SAddRemoveButtons";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SResetActionToolBar = "Elrevia.Vcl.Consts:SResetActionToolBar";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SCustomize = "Elrevia.Vcl.Consts:SCustomize";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SSeparator = "Elrevia.Vcl.Consts:SSeparator";
        /// <summary>
        /// This name and SCircularReferencesNotAllowed at the end differ by one letter, so they are
        /// two members with two keys, and each value copies its own member's spelling. Giving both
        /// members the same spelling would not compile, because they would then be duplicate names
        /// in one class.
        /// </summary>
        [Elrevia.Delphi.System.TResourceKeyString] public const string SCirularReferencesNotAllowed = "Elrevia.Vcl.Consts:SCirularReferencesNotAllowed";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SCannotHideActionBand = "Elrevia.Vcl.Consts:SCannotHideActionBand";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SErrorSettingCount = "Elrevia.Vcl.Consts:SErrorSettingCount";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SListBoxMustBeVirtual = "Elrevia.Vcl.Consts:SListBoxMustBeVirtual";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SUnableToSaveSettings = "Elrevia.Vcl.Consts:SUnableToSaveSettings";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SRestoreDefaultSchedule = "Elrevia.Vcl.Consts:SRestoreDefaultSchedule";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SNoGetItemEventHandler = "Elrevia.Vcl.Consts:SNoGetItemEventHandler";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SInvalidColorMap = "Elrevia.Vcl.Consts:SInvalidColorMap";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SDuplicateActionBarStyleName = "Elrevia.Vcl.Consts:SDuplicateActionBarStyleName";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SStandardStyleActionBars = "Elrevia.Vcl.Consts:SStandardStyleActionBars";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SXPStyleActionBars = "Elrevia.Vcl.Consts:SXPStyleActionBars";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SActionBarStyleMissing = "Elrevia.Vcl.Consts:SActionBarStyleMissing";
        /// <summary>
        /// sParameterCannotBeNil begins with a lower-case s, and its key repeats that, as
        /// Elrevia.Vcl.Consts:sParameterCannotBeNil. Its neighbours begin with a capital.
        /// </summary>
        [Elrevia.Delphi.System.TResourceKeyString] public const string sParameterCannotBeNil = "Elrevia.Vcl.Consts:sParameterCannotBeNil";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SInvalidColorString = "Elrevia.Vcl.Consts:SInvalidColorString";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SInvalidPath = "Elrevia.Vcl.Consts:SInvalidPath";
        [Elrevia.Delphi.System.TResourceKeyString] public const string SInvalidPathCaption = "Elrevia.Vcl.Consts:SInvalidPathCaption";
        /// <summary>
        /// The last key follows the same rule as all the others: the prefix, then the name. Entries
        /// added after it keep that pattern and the same attribute form.
        /// </summary>
        [Elrevia.Delphi.System.TResourceKeyString] public const string SCircularReferencesNotAllowed = "Elrevia.Vcl.Consts:SCircularReferencesNotAllowed";

        // Initialization section
        static Unit() {
            // Forces the class constructor of the Elrevia.Delphi.System unit to run before
            // anything here does, so that unit's initialization is always complete before this
            // unit's. The order matters: deleting or moving this call below cga() would let this
            // unit initialize against an uninitialized runtime unit.
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.System.Unit).TypeHandle);
            // cga runs only after the forced class constructor above has returned, so anything in
            // cga can rely on Elrevia.Delphi.System being initialized. If that class constructor
            // throws, RunClassConstructor raises a TypeInitializationException and cga is not
            // reached. This class's static constructor then fails, so later calls into Unit that
            // need it throw too. Reading the const keys still works, since their values are
            // compiled into callers.
            cga();
        }

        /// <summary>
        /// The body is empty, so the call from the static constructor has no effect beyond its
        /// place in the sequence. Because cga is public, it can also be called from outside. The
        /// first outside call makes the runtime run the static constructor, which calls cga itself,
        /// and then runs the caller's cga. That first call therefore executes the body twice, and
        /// each later call once.
        /// </summary>
        public static void cga() {
        }
    }
}
