/*
 * Declares shared types for the Elrevia runtime: two boolean-like enums stored in a short and an
 * sbyte, enumerations whose members name control, component, form, drawing and text states,
 * callback delegates, small interfaces for text devices, free notification and method lookup, and
 * small structs that each bundle one to nine fields. Nothing here has behaviour; other code passes
 * these types around and relies on the numeric value of each enum member.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Delphi {
  /// <summary>
  /// The subrange attributes tag the enum with a 32-bit range and its own type. MinValue is zero
  /// and MaxValue is -1, which in a 16-bit short is 0xFFFF with every bit set.
  /// </summary>
  [TSubrange, TInt32Subrange(-2147483648, 2147483647, typeof(WordBool))]
  public enum WordBool : short {
    MinValue = 0,
    MaxValue = -1,
  }

  /// <summary>
  /// Same layout as WordBool but stored in an sbyte, so MaxValue -1 is 0xFF with every bit set.
  /// </summary>
  [TSubrange, TInt32Subrange(-2147483648, 2147483647, typeof(ByteBool))]
  public enum ByteBool : sbyte {
    MinValue = 0,
    MaxValue = -1,
  }

  public delegate void _FinalizeHandler();

  /// <summary>
  /// tlbsLF is 0 and tlbsCRLF is 1 because C# numbers enum members from zero in declaration order.
  /// </summary>
  public enum TTextLineBreakStyle : byte {
    tlbsLF,
    tlbsCRLF,
  }

  /// <summary>
  /// An implementation supplies the open and close steps for a Text value, and each step reports
  /// back through an int; Open also receives a 16-bit Mode.
  /// </summary>
  public interface ITextDeviceFactory {
    int Open(Text t, ushort Mode);
    int Close(Text t);
  }

  public interface IFreeNotify {
    void BeforeFree();
  }

  public delegate void TVCLInitLocaleOverride();
  public delegate string TVCLGetClassName(Type AType, string ASuggestedName);
  public delegate void TVCLFreeNotify(object AInstance);

  public interface IProxySystemSupport {
    /// <summary>
    /// Answers through the bool return and hands the member it finds back through ACode, which C#
    /// requires to be assigned on every return path.
    /// </summary>
    bool GetMethodAddress([TAliasType(typeof(_TClass))] ClassReference AClass, [In] string AName, [Out] out global::System.Reflection.MemberInfo ACode);
  }
}

namespace Elrevia.Vcl {
  /// <summary>
  /// Every enum from here on numbers its members from zero in declaration order, so inserting or
  /// reordering a member shifts the value of every later one. ControlStyle2 has 19 members, valued
  /// 0 through 18, which fits its byte base.
  /// </summary>
  public enum ControlStyle2 : byte {
    csAcceptsControls,
    csCaptureMouse,
    csDesignInteractive,
    csClickEvents,
    csFramed,
    csSetCaption,
    csOpaque,
    csDoubleClicks,
    csFixedWidth,
    csFixedHeight,
    csNoDesignVisible,
    csReplicatable,
    csNoStdEvents,
    csDisplayDragImage,
    csReflector,
    csActionClient,
    csMenuEvents,
    csNeedsBorderPaint,
    csParentBackground,
  }

  /// <summary>
  /// Twelve members, valued 0 through 11.
  /// </summary>
  public enum ComponentState : byte {
    csLoading,
    csReading,
    csWriting,
    csDestroying,
    csDesigning,
    csAncestor,
    csUpdating,
    csFixups,
    csFreeNotification,
    csInline,
    csDesignInstance,
    csNotificationSent,
  }

  public enum ComponentStyle : byte {
    csInheritable,
    csCheckPropAvail,
    csSubComponent,
    csTransient,
  }

  public enum ControlState : byte {
    csLButtonDown,
    csClicked,
    csPalette,
    csReadingState,
    csAlignmentNeeded,
    csFocusing,
    csCreating,
    csPaintCopy,
    csCustomPaint,
    csDestroyingHandle,
    csDocking,
  }

  public enum ShiftState : byte {
    ssShift,
    ssAlt,
    ssCtrl,
    ssLeft,
    ssRight,
    ssMiddle,
    ssDouble,
  }

  public enum FormState : byte {
    fsCreating,
    fsVisible,
    fsShowing,
    fsModal,
    fsCreatedMDIChild,
    fsActivated,
  }

  public enum FormStoredProperty : byte {
    sfLeft,
    sfTop,
    sfWidth,
    sfHeight,
    sfFont,
    sfDesignSize,
  }

  public enum ToolBarFlags : byte {
    tbNoEdges,
    tbHiliteHotTrack,
    tbNoOffset,
    tbNoMark,
    tbNoEtchedEffect,
  }

  public enum StringDelimiterPart : byte {
    sdDelimiter,
    sdQuoteChar,
    sdNameValueSeparator,
    sdLineBreak,
  }

  public enum CustomDrawState : byte {
    cdsSelected,
    cdsGrayed,
    cdsDisabled,
    cdsChecked,
    cdsFocused,
    cdsDefault,
    cdsHot,
    cdsMarked,
    cdsIndeterminate,
  }

  internal enum ImageStretchMode : byte {
    sNone,
    sReg,
    sStretch,
    sOther,
  }

  public enum ReplaceFlags : byte {
    rfReplaceAll,
    rfIgnoreCase,
  }

  public enum OwnerDrawState : byte {
    odSelected,
    odGrayed,
    odDisabled,
    odChecked,
    odFocused,
    odDefault,
    odHotLight,
    odInactive,
    odNoAccel,
    odNoFocusRect,
    /// <summary>
    /// The two reserved members keep their positions so that odComboBoxEdit stays at 12; removing
    /// either would lower its value.
    /// </summary>
    odReserved1,
    odReserved2,
    odComboBoxEdit,
  }

  internal enum AnimationType : byte {
    atSlideNeg,
    atSlidePos,
    atBlend,
  }

  internal enum ControlChangeReason : byte {
    crDisabled,
    crClicked,
    crShortCutMoved,
    crShortCutFreed,
  }

  public delegate void NotifyHandler(object Sender);
  public delegate void DataModuleNotify(TDataModule DataModule);
  public delegate void DataModuleEvent(TDataModule DataModule);
  public delegate void ExceptionHandler(global::System.Exception E);

  /// <summary>
  /// Gathers the state that reading one property needs: the instance and member, an ancestor with
  /// its validity flag, root components, a method-name lookup event, a writer and a lookup root.
  /// Because it is a struct, assigning it copies it, so changes made to a copy do not reach the
  /// original.
  /// </summary>
  internal struct PropertyReaderContext {
    public object Instance;
    public global::System.Reflection.MemberInfo PropInfo;
    public bool AncestorValid;
    public global::System.MarshalByRefObject Ancestor;
    public global::System.ComponentModel.Component RootAncestor;
    public global::System.ComponentModel.Component Root;
    public TFindMethodNameEvent OnFindMethodName;
    public TWriter Writer;
    public global::System.ComponentModel.Component LookupRoot;
  }

  internal struct ValueHolder {
    public object Value;
  }

  internal struct InterfaceValueHolder {
    public object Intf;
    public global::System.ComponentModel.Component Value;
  }

  /// <summary>
  /// These structs have no access modifier, so they are internal; each one wraps one to three
  /// fields.
  /// </summary>
  struct AncestorLists {
    public TList FinishedList;
    public TList NotFinishedList;
  }

  struct WriterHolder {
    public TWriter Writer;
  }

  struct FilerContext {
    public TFiler Filer;
  }

  struct AlignRange {
    public int NewRange;
    public int AlignMargin;
  }

  struct ScrollBarState {
    public bool ControlSB;
    public bool AssumeSB;
    public int BorderAdjust;
  }

  struct FilerScope {
    public TFiler Filer;
  }

  struct FilerBinding {
    public TFiler Filer;
  }

  struct AlignFormState {
    public TList AlignList;
    public TCustomForm AForm;
  }

  struct CodePageState {
    public _cpinfo AnsiCPInfo;
  }

  struct GroupClassHolder {
    public ClassReference AGroupClass;
  }

  struct PropertyPathRef {
    public global::System.MarshalByRefObject AInstance;
    public string PropPath;
  }

  struct FilerHolder {
    public TFiler Filer;
  }

  struct ColorPair {
    public TColor Color1;
    public TColor Color2;
  }

  struct GradientColors {
    public TColor TopColor;
    public TColor BottomColor;
  }

  struct GradientDrawState {
    public TCanvas Canvas;
    public TColor TopColor;
    public TColor BottomColor;
  }

  struct ShortCutHolder {
    public TShortCut AShortCut;
  }
}
