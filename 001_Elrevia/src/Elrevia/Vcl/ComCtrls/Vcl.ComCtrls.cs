namespace Elrevia.Vcl.ComCtrls
{
  using System;
  using Elrevia.Delphi;
  using Elrevia.Delphi.System;
  using Elrevia.Vcl;
  using Elrevia.Vcl.Types;
  using Variant = Elrevia.Vcl.Variant;


  #region Interface

  public enum TAddMode : byte { taAddFirst, taAdd, taInsert }

  public enum TAttributeType : byte { atSelected, atDefaultText }

  public enum TAutoCompleteOption : byte { acoAutoSuggest, acoAutoAppend, acoSearch,
    acoFilterPrefixes, acoUseTab, acoUpDownKeyDropsList, acoRtlReading }

  /// <summary>
  /// Bit values equal 1 &lt;&lt; ordinal of the matching TAutoCompleteOption; for example
  /// acoRtlReading is ordinal 6, giving 64.
  /// </summary>
  [Serializable]
  [Flags]
  public enum TAutoCompleteOptions : byte { acoAutoSuggest = 1, acoAutoAppend = 2, acoSearch = 4,
    acoFilterPrefixes = 8, acoUseTab = 16, acoUpDownKeyDropsList = 32, acoRtlReading = 64 }

#if NS_REPEATS
  public enum TCalDayOfWeek : byte { dowMonday, dowTuesday, dowWednesday, dowThursday,
    dowFriday, dowSaturday, dowSunday, dowLocaleDefault }
#endif

#if NS_REPEATS
  public enum TComboBoxExStyle : byte { csExDropDown, csExSimple, csExDropDownList }
#endif

#if NS_REPEATS
  public enum TComboBoxExStyleEx : byte { csExCaseSensitive, csExNoEditImage,
    csExNoEditImageIndent, csExNoSizeLimit, csExPathWordBreak }
#endif

#if NS_REPEATS
  [Serializable]
  [Flags]
  public enum TComboBoxExStyles : byte { csExCaseSensitive = 1, csExNoEditImage = 2,
    csExNoEditImageIndent = 4, csExNoSizeLimit = 8, csExPathWordBreak = 16 }
#endif

#if NS_REPEATS
  public enum TCommonAVI : byte { aviNone, aviFindFolder, aviFindFile, aviFindComputer,
    aviCopyFiles, aviCopyFile, aviRecycleFile, aviEmptyRecycle, aviDeleteFile }
#endif

  public enum TConsistentAttribute : byte { caBold, caColor, caFace, caItalic, caSize,
    caStrikeOut, caUnderline, caProtected }

  /// <summary>
  /// caProtected is 128, so the eight flags fill the byte backing completely and no further flag
  /// can be added without widening it.
  /// </summary>
  [Serializable]
  [Flags]
  public enum TConsistentAttributes : byte { caBold = 1, caColor = 2, caFace = 4, caItalic = 8,
    caSize = 16, caStrikeOut = 32, caUnderline = 64, caProtected = 128 }

#if NS_REPEATS
  public enum TCoolBandMaximize : byte { bmNone, bmClick, bmDblClick }
#endif

#if NS_REPEATS
  public enum TCustomDrawStage : byte { cdPrePaint, cdPostPaint, cdPreErase, cdPostErase }
#endif

#if NS_REPEATS
  /// <summary>
  /// cdsIndeterminate is 256, which is why this set needs a ushort backing rather than a byte.
  /// </summary>
  [Serializable]
  [Flags]
  public enum TCustomDrawState : ushort { cdsSelected = 1, cdsGrayed = 2, cdsDisabled = 4,
    cdsChecked = 8, cdsFocused = 16, cdsDefault = 32, cdsHot = 64, cdsMarked = 128,
    cdsIndeterminate = 256 }
#endif

#if NS_REPEATS
  public enum TCustomDrawTarget : byte { dtControl, dtItem, dtSubItem }
#endif

#if NS_REPEATS
  public delegate void TCustomHCCreateSectionClassEvent(TCustomHeaderControl Sender,
    [TAliasType(typeof(THeaderSectionClass))]
    ref THeaderSection.TMetaHeaderSection SectionClass);
#endif

#if NS_REPEATS
  public delegate void TCustomSectionNotifyEvent(TCustomHeaderControl HeaderControl,
      THeaderSection Section);
#endif

#if NS_REPEATS
  public delegate void TCustomSectionTrackEvent(TCustomHeaderControl HeaderControl,
      THeaderSection Section, Int32 Width, TSectionTrackState State);
#endif

#if NS_REPEATS
  public enum TDTCalAlignment : byte { dtaLeft, dtaRight }
#endif

#if NS_REPEATS
  public enum TDTDateFormat : byte { dfShort, dfLong }
#endif

#if NS_REPEATS
  public enum TDTDateMode : byte { dmComboBox, dmUpDown }
#endif

#if NS_REPEATS
  public delegate void TDTParseInputEvent(object Sender, string UserString,
    ref Elrevia.Delphi.System.TDateTime DateAndTime, ref bool AllowChange);
#endif

#if NS_REPEATS
  public enum TDateTimeKind : byte { dtkDate, dtkTime }
#endif

#if NS_REPEATS
  public enum TDisplayCode : byte { drBounds, drIcon, drLabel, drSelectBounds }
#endif

#if HEADER_CONTROL
  public delegate void THCCreateSectionClassEvent(THeaderControl Sender,
    [TAliasType(typeof(THeaderSectionClass))]
    ref THeaderSection.TMetaHeaderSection SectionClass);
#endif

  /// <summary>
  /// The bit values equal 1 &lt;&lt; ordinal of THKInvalidKey; note that hcNone is a real bit (1)
  /// here, not zero, so an empty set is different from hcNone.
  /// </summary>
  [Serializable]
  [Flags]
  public enum THKInvalidKeys : byte { hcNone = 1, hcShift = 2, hcCtrl = 4, hcAlt = 8, 
    hcShiftCtrl = 16, hcShiftAlt = 32, hcCtrlAlt = 64, hcShiftCtrlAlt = 128 }

  public enum THKInvalidKey : byte { hcNone, hcShift, hcCtrl, hcAlt, hcShiftCtrl,
    hcShiftAlt, hcCtrlAlt, hcShiftCtrlAlt }

  [Serializable]
  [Flags]
  public enum THKModifiers : byte { hkShift = 1, hkCtrl = 2, hkAlt = 4, hkExt = 8 }

  public enum THKModifier : byte { hkShift, hkCtrl, hkAlt, hkExt }

  public enum THeaderStyle : byte { hsButtons, hsFlat }

public enum THeaderSectionStyle : byte { hsText, hsOwnerDraw }

  public enum THitTest : byte { htAbove, htBelow, htNowhere, htOnItem, htOnButton, htOnIcon,
    htOnIndent, htOnLabel, htOnRight, htOnStateIcon, htToLeft, htToRight }

  /// <summary>
  /// htToRight is 2048, so twelve flags need the ushort backing; each bit value is 1 &lt;&lt;
  /// ordinal of THitTest.
  /// </summary>
  [Serializable]
  [Flags]
  public enum THitTests : ushort { htAbove = 1, htBelow = 2, htNowhere = 4, htOnItem = 8,
    htOnButton = 16, htOnIcon = 32, htOnIndent = 64, htOnLabel = 128, htOnRight = 256,
    htOnStateIcon = 512, htToLeft = 1024, htToRight = 2048 }

  public enum TIconArrangement : byte { iaTop, iaLeft }

  public enum TItemChange : byte { ctText, ctImage, ctState }

  public enum TItemFind : byte { ifData, ifPartialString, ifExactString, ifNearest }

  /// <summary>
  /// Unlike most pairs in this file, the flag values sit on the singular name and the ordinals on
  /// the plural TItemRequests, so check which type a value actually belongs to.
  /// </summary>
  [Serializable]
  [Flags]
  public enum TItemRequest : byte { irText = 1, irImage = 2, irParam = 4, irState = 8,
    irIndent = 16 }

  public enum TItemRequests : byte { irText, irImage, irParam, irState, irIndent }

  public enum TItemState : byte { isNone, isCut, isDropHilited, isFocused, isSelected,
    isActivating }

  /// <summary>
  /// isNone is bit 1 rather than zero, so a set holding only isNone is not the same as an empty
  /// set.
  /// </summary>
  [Serializable]
  [Flags]
  public enum TItemStates : byte { isNone = 1, isCut = 2, isDropHilited = 4, isFocused = 8,
    isSelected = 16, isActivating = 32 }

  public delegate void TLVAdvancedCustomDrawEvent(TCustomListView Sender, TRect ARect,
      TCustomDrawStage Stage, ref bool DefaultDraw);

  public delegate void TLVAdvancedCustomDrawItemEvent(TCustomListView Sender, TListItem Item,
      TCustomDrawState State, TCustomDrawStage Stage, ref bool DefaultDraw);

  public delegate void TLVAdvancedCustomDrawSubItemEvent(TCustomListView Sender, TListItem Item,
      Int32 SubItem, TCustomDrawState State, TCustomDrawStage Stage, ref bool DefaultDraw);

  public delegate void TLVChangeEvent(object Sender, TListItem Item, TItemChange Change);

  public delegate void TLVChangingEvent(object Sender, TListItem Item, TItemChange Change,
      ref bool AllowChange);

  public delegate void TLVColumnClickEvent(object Sender, TListColumn Column);

  public delegate void TLVColumnRClickEvent(object Sender, TListColumn Column, TPoint Point);

  /// <summary>
  /// The handler writes its result to Compare: negative if Item1 sorts first, zero if equal,
  /// positive if Item2 sorts first.
  /// </summary>
  public delegate void TLVCompareEvent(object Sender, TListItem Item1, TListItem Item2,
      [Elrevia.Vcl.Variant] object Data, ref Int32 Compare);

  public delegate Int32 TLVCompareProc(TListItem lParam1, TListItem lParam2,
      [Elrevia.Vcl.Variant] object lParamSort);

  public delegate void TLVCreateItemClassEvent(TCustomListView Sender,
    [TAliasType(typeof(TListItemClass))]
    ref TListItem.MetaTListItem ItemClass);

  public delegate void TLVCustomDrawEvent(TCustomListView Sender, TRect ARect,
      ref bool DefaultDraw);

  public delegate void TLVCustomDrawItemEvent(TCustomListView Sender, TListItem Item,
      TCustomDrawState State, ref bool DefaultDraw);

  public delegate void TLVCustomDrawSubItemEvent(TCustomListView Sender, TListItem Item,
      Int32 SubItem, TCustomDrawState State, ref bool DefaultDraw);

  public delegate void TLVDeletedEvent(object Sender, TListItem Item);

  public delegate void TLVDrawItemEvent(TCustomListView Sender, TListItem Item, TRect Rect,
      Elrevia.Vcl.Windows.TOwnerDrawState State);

  public delegate void TLVEditedEvent(object Sender, TListItem Item, ref string S);

  public delegate void TLVEditingEvent(object Sender, TListItem Item, ref bool AllowEdit);

  public delegate void TLVInfoTipEvent(object Sender, TListItem Item, ref string InfoTip);

  public delegate void TLVNotifyEvent(object Sender, TListItem Item);

  public delegate void TLVOwnerDataEvent(object Sender, TListItem Item);

  /// <summary>
  /// Index is by ref and carries back the position of the match that was found.
  /// </summary>
  public delegate void TLVOwnerDataFindEvent(object Sender, TItemFind Find, string FindString,
      TPoint FindPosition, object FindData, Int32 StartIndex, TSearchDirection Direction,
      bool Wrap, ref Int32 Index);

  public delegate void TLVOwnerDataHintEvent(object Sender, Int32 StartIndex, Int32 EndIndex);

  /// <summary>
  /// StartIndex and EndIndex bound the range of items whose state changed from OldState to
  /// NewState.
  /// </summary>
  public delegate void TLVOwnerDataStateChangeEvent(object Sender, Int32 StartIndex,
      Int32 EndIndex, TItemStates OldState, TItemStates NewState);

  public delegate void TLVSelectItemEvent(object Sender, TListItem Item, bool Selected);

  public delegate void TLVSubItemImageEvent(object Sender, TListItem Item, Int32 SubItem,
      ref Int32 ImageIndex);

  public enum TListArrangement : byte { arAlignBottom, arAlignLeft, arAlignRight, arAlignTop,
    arDefault, arSnapToGrid }

  public enum TListHotTrackStyle : byte { htHandPoint, htUnderlineCold, htUnderlineHot }

  [Serializable]
  [Flags]
  public enum TListHotTrackStyles : byte { htHandPoint = 1, htUnderlineCold = 2,
    htUnderlineHot = 4 }

  /// <summary>
  /// Here the flag values sit on TMultiSelectStyle and the ordinals on the plural
  /// TMultiSelectStyles, the reverse of the usual naming.
  /// </summary>
  [Serializable]
  [Flags]
  public enum TMultiSelectStyle : byte { msControlSelect = 1, msShiftSelect = 2,
    msVisibleOnly = 4, msSiblingOnly = 8 }

  public enum TMultiSelectStyles : byte { msControlSelect, msShiftSelect, msVisibleOnly,
    msSiblingOnly }

  public enum TNodeAttachMode : byte { naAdd, naAddFirst, naAddChild, naAddChildFirst, naInsert }

  public enum TNodeState : byte { nsCut, nsDropHilited, nsFocused, nsSelected, nsExpanded }

  public enum TNumberingStyle : byte { nsNone, nsBullet }

  /// <summary>
  /// MonthBoldInfo is by ref, so the handler fills in the bold days for the given month.
  /// </summary>
  public delegate void TOnGetMonthInfoEvent(object Sender, UInt32 Month, ref UInt32 MonthBoldInfo);

  /// <summary>
  /// Delta is by ref, letting the handler change the scroll amount.
  /// </summary>
  public delegate void TPageScrollEvent(object Sender, Elrevia.Vcl.Classes.TShiftState Shift,
      Int32 X, Int32 Y, TPageScrollerOrientation Orientation, ref Int32 Delta);

  public enum TPageScrollerButton : byte { sbFirst, sbLast }

  public enum TPageScrollerButtonState : byte { bsNormal, bsInvisible, bsGrayed, bsDepressed,
    bsHot }

  public enum TPageScrollerOrientation : byte { soHorizontal, soVertical }

  public enum TProgressBarOrientation : byte { pbHorizontal, pbVertical }

  public delegate void TRichEditProtectChange(object Sender, Int32 StartPos, Int32 EndPos,
      ref bool AllowChange);

  public delegate void TRichEditResizeEvent(object Sender, TRect Rect);

  public delegate void TRichEditSaveClipboard(object Sender, Int32 NumObjects, Int32 NumChars,
      ref bool SaveClipboard);

  public delegate void TSBCreatePanelClassEvent(TCustomStatusBar Sender,
    [TAliasType(typeof(TStatusPanelClass))]
    ref TStatusPanel.Meta PanelClass);

  public enum TSearchDirection : byte { sdLeft, sdRight, sdAbove, sdBelow, sdAll }

  public enum TSearchType : byte { stWholeWord, stMatchCase }

  [Serializable]
  [Flags]
  public enum TSearchTypes : byte { stWholeWord = 1, stMatchCase = 2 }

#if HEADER_CONTROL
  public delegate void TSectionNotifyEvent(THeaderControl HeaderControl,
      THeaderSection Section);

  public delegate void TSectionTrackEvent(THeaderControl HeaderControl,
      THeaderSection Section, Int32 Width, TSectionTrackState State);
#endif

  public enum TSectionTrackState : byte { tsTrackBegin, tsTrackMove, tsTrackEnd }

#if HEADER_CONTROL
  public delegate void TSectionDragEvent(
  object Sender, THeaderSection FromSection, THeaderSection ToSection, 
    ref bool AllowDrag);
#endif

#if NS_REPEATS
  public delegate void TCustomDrawSectionEvent(TCustomHeaderControl 
      HeaderControl, THeaderSection Section, TRect Rect, bool Pressed);
#endif

#if NS_REPEATS
  public delegate void TDrawSectionEvent(THeaderControl HeaderControl,
      THeaderSection Section, TRect Rect, bool Pressed);
#endif

#if NS_REPEATS
  public delegate void TCustomDrawPanelEvent(
    TCustomStatusBar StatusBar, TStatusPanel Panel, 
    TRect Rect);
#endif

#if NS_REPEATS
  public delegate void TDrawPanelEvent(TStatusBar StatusBar, TStatusPanel Panel,
      TRect Rect);
#endif

#if NS_REPEATS
  public delegate void TDrawTabEvent(TCustomTabControl Control, Int32 TabIndex,
      TRect Rect, bool Active);
#endif

  public enum TSortType : byte { stNone, stData, stText, stBoth }

  public enum TStatusPanelBevel : byte { pbNone, pbLowered, pbRaised }

  public enum TStatusPanelStyle : byte { psText, psOwnerDraw }

  /// <summary>
  /// Flags is by ref so the handler can adjust how the button is drawn; the Stage argument tells it
  /// which paint phase is running.
  /// </summary>
  public delegate void TTBAdvancedCustomDrawBtnEvent(TToolBar Sender, TToolButton Button,
      TCustomDrawState State, TCustomDrawStage Stage, ref TTBCustomDrawFlags Flags,
      ref bool DefaultDraw);

  public delegate void TTBAdvancedCustomDrawEvent(TToolBar Sender, TRect ARect,
      TCustomDrawStage Stage, ref bool DefaultDraw);

  public delegate void TTBButtonEvent(TToolBar Sender, TToolButton Button);

  public delegate void TTBCustomDrawBtnEvent(TToolBar Sender, TToolButton Button,
      TCustomDrawState State, ref bool DefaultDraw);

  public delegate void TTBCustomDrawEvent(TToolBar Sender, TRect ARect, ref bool DefaultDraw);

  /// <summary>
  /// tbNoEtchedEffect at 16 is the highest bit used in this set.
  /// </summary>
  [Serializable]
  [Flags]
  public enum TTBCustomDrawFlags : byte { tbNoEdges = 1, tbHiliteHotTrack = 2, tbNoOffset = 4,
    tbNoMark = 8, tbNoEtchedEffect = 16 }

  public delegate void TTBCustomizeQueryEvent(TToolBar Sender, Int32 Index, ref bool Allow);

  /// <summary>
  /// Button is by ref, so the handler supplies the button to be created at Index.
  /// </summary>
  public delegate void TTBNewButtonEvent(TToolBar Sender, Int32 Index, ref TToolButton Button);

  public delegate void TTVAdvancedCustomDrawEvent(TCustomTreeView Sender, TRect ARect,
      TCustomDrawStage Stage, ref bool DefaultDraw);

  /// <summary>
  /// PaintImages is by ref, so the handler can turn off image drawing separately from DefaultDraw.
  /// </summary>
  public delegate void TTVAdvancedCustomDrawItemEvent(TCustomTreeView Sender, TTreeNode Node,
      TCustomDrawState State, TCustomDrawStage Stage, ref bool PaintImages,
      ref bool DefaultDraw);

  public delegate void TTVChangedEvent(object Sender, TTreeNode Node);

  public delegate void TTVChangingEvent(object Sender, TTreeNode Node, ref bool AllowChange);

  public delegate void TTVCollapsingEvent(object Sender, TTreeNode Node, ref bool AllowCollapse);

  public delegate void TTVCompareEvent(object Sender, TTreeNode Node1, TTreeNode Node2,
      [Elrevia.Vcl.Variant] object Data, ref Int32 Compare);

  /// <summary>
  /// The return follows the same sign convention as the list comparer: negative, zero or positive.
  /// </summary>
  public delegate Int32 TTVCompareProc(TTreeNode lParam1, TTreeNode lParam2,
      [Elrevia.Vcl.Variant] object lParamSort);

#if NS_REPEATS
  public delegate void TTVCreateNodeClassEvent(TCustomTreeView Sender,
    [TAliasType(typeof(TTreeNodeClass))]
    ref TTreeNode.MetaTTreeNode NodeClass);
#endif
  #endregion


}
