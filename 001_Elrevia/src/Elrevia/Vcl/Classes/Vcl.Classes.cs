/*
 * Declares the shared vocabulary of the component and streaming layer: interfaces for design-time
 * collections, designer notification, interface lists and stream persistence, the enumerations and
 * flag sets they use, and delegate types for reader and writer hooks. Nothing here holds state or
 * runs; the types only fix the shapes that implementers and handlers must match. Many delegates
 * take ref parameters, through which a handler passes its answer back to the caller.
 */
namespace Elrevia.Vcl.Classes
{
  using System;
  using System.IO;
  using System.ComponentModel;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using System.Reflection;
  using Elrevia.Delphi;
  using Elrevia.Delphi.System;
  using Elrevia.Vcl;


  #region Interface

  public interface IDesignCollection
  {
    Int32 GetAttrCount();
    string GetAttr(Int32 Index);
    string GetItemAttr(Int32 Index, Int32 ItemIndex);
  }

  public interface IDesignCollectionItem
  {
    System.MarshalByRefObject GetOwner();
  }

  public interface IDesignerNotify
  {
    void Modified();
    void Notification(System.MarshalByRefObject AnObject, TOperation Operation);
  }

  public interface IInterfaceList
  {
    /// <summary>
    /// IndexerName makes the indexer appear to other .NET languages as a property called Items
    /// rather than the default Item.
    /// </summary>
    [IndexerName("Items")]
    [Browsable(false)]
    object this[Int32 Index] { get; [param: In] set; }

    [Browsable(false)]
    Int32 Capacity { get; set; }

    [Browsable(false)]
    Int32 Count { get; set; }

    void Clear();
    void Delete(Int32 Index);
    void Exchange(Int32 Index1, Int32 Index2);
    object First();
    Int32 IndexOf([In] object Item);
    Int32 Add([In] object Item);
    void Insert(Int32 Index, [In] object Item);
    object Last();
    Int32 Remove([In] object Item);
    void Lock();
    void Unlock();
  }

  public interface IStreamPersist
  {
    void LoadFromStream(TStream Stream);
    void SaveToStream(TStream Stream);
  }

  public enum TAlignment : byte { taLeftJustify, taRightJustify, taCenter }

  public delegate void TAncestorNotFoundEvent(TReader Reader, string ComponentName,
    [TAliasType(typeof(TPersistentClass))]
    ClassReference ComponentClass, 
    ref System.ComponentModel.Component Component);

  public enum TBiDiMode : byte { bdLeftToRight, bdRightToLeft, bdRightToLeftNoAlign, 
    bdRightToLeftReadingOnly }

  public enum TCollectionNotification : byte { cnAdded, cnExtracting, cnDeleting }

  /// <summary>
  /// Each member is a distinct power of two, so states combine with bitwise OR and are tested with
  /// a mask such as (state &amp; csLoading) != 0. csNotificationSent at 2048 does not fit in a
  /// byte, which is why the backing type is ushort.
  /// </summary>
  [Serializable]
  [Flags]
  public enum TComponentState : ushort {
    csLoading = 1,
    csReading = 2,
    csWriting = 4, 
    csDestroying = 8, 
    csDesigning = 16,
    csAncestor = 32, 
    csUpdating = 64, 
    csFixups = 128, 
    csFreeNotification = 256,
    csInline = 512,
    csDesignInstance = 1024,
    csNotificationSent = 2048,
  }

  [Serializable]
  [Flags]
  public enum TComponentStyle : byte { csInheritable = 1, csCheckPropAvail = 2, 
    csSubComponent = 4, csTransient = 8 }

  public delegate void TCreateComponentEvent(TReader Reader, [TAliasType(typeof(TComponentClass))]
      ClassReference ComponentClass, ref System.ComponentModel.Component Component);

  public enum TDuplicates : byte { dupIgnore, dupAccept, dupError }

  /// <summary>
  /// This type holds the ordinals 0 to 2, while TFilerFlags holds the bit values 1, 2 and 4 under
  /// the same names, so a plain cast does not convert between them. For example,
  /// TFilerFlag.ffChildPos (1) cast to TFilerFlags reads as ffInherited. The bit for ordinal n is 1
  /// &lt;&lt; n.
  /// </summary>
  public enum TFilerFlag : byte {ffInherited, ffChildPos, ffInline}

  [Serializable]
  [Flags]
  public enum TFilerFlags : byte {ffInherited = 1, ffChildPos = 2, ffInline = 4}

  public delegate void TFindAncestorEvent(TWriter Writer, System.ComponentModel.Component Component,
    string Name, ref System.ComponentModel.Component Ancestor, 
    ref System.ComponentModel.Component RootAncestor);

  public delegate void TFindComponentClassEvent(TReader Reader, string ClassName,
    [TAliasType(typeof(TComponentClass))]
    ref ClassReference ComponentClass);

  public delegate void TFindComponentInstanceEvent(TReader Reader, string Name, ref object Instance);

  public delegate System.ComponentModel.Component TFindGlobalComponent(string Name);

  /// <summary>
  /// Address and Error are both by ref, so the handler can write back the member it resolved for
  /// MethodName as well as the Error flag.
  /// </summary>
  public delegate void TFindMethodEvent(TReader Reader, string MethodName,
    ref System.Reflection.MemberInfo Address, ref bool Error);

  public delegate void TFindMethodInstanceEvent(TReader Reader, string MethodName,
    ref Elrevia.Delphi.System.TMethod Method, ref bool Error);

  public delegate void TFindMethodNameEvent(TWriter Writer, Elrevia.Delphi.System.TMethod Method,
    ref string MethodName);

  public delegate void TGetChildProc(System.ComponentModel.Component Child);

  public delegate void TGetClass([TAliasType(typeof(TPersistentClass))]
    ClassReference AClass);

  public delegate void TGetLookupInfoEvent(ref System.MarshalByRefObject Ancestor,
    ref System.ComponentModel.Component Root, ref System.ComponentModel.Component LookupRoot,
    ref System.ComponentModel.Component RootAncestor);

  public delegate void TGetModuleProc(string FileName, string UnitName, string FormName,
    string DesignClass, TStrings CoClasses);

  public delegate void TGetStrProc(string S);

/// <summary>
/// The range starts at -2147483647, one above Int32.MinValue, so the bounds are symmetric around
/// zero. The two members mark those bounds, not particular help contexts.
/// </summary>
[TSubrange]
[TSignedSubrange(-2147483647, (Int32)2147483647, typeof(Int32))]
public enum THelpContext : Int32 {
  MinValue = -2147483647,
  MaxValue = 2147483647
}

  public enum THelpType : byte { htKeyword, htContext }

  public delegate bool TIdentToInt(string Ident, ref Int32 Int);

  public delegate bool TIntToIdent(Int32 Int, ref string Ident);

  public delegate bool TIsUniqueGlobalComponentName(string Name);

/// <summary>
/// The subrange covers TAlignment ordinals 0 to 1, so taLeftJustify and taRightJustify keep their
/// TAlignment values and a cast between the types preserves them. taCenter (2) has no member here.
/// </summary>
[TUnsignedSubrange(0, (UInt32)1, typeof(TAlignment))]
[TSubrange]
public enum TLeftRight : byte {
  taLeftJustify = 0,
  taRightJustify = 1
}

public enum TListAssignOp : byte {
  laCopy, laAnd, laOr, laXor, laSrcUnique, laDestUnique
}

public enum TListNotification : byte {
  lnAdded, lnExtracted, lnDeleted
}

  public delegate Int32 TListSortCompare(object Item1, object Item2);

  public delegate void TNotifyEvent(object Sender);

  internal delegate void TObjectTextConvertProc(TStream Input, TStream Output);

  public enum TOperation : byte { opInsert, opRemove }

  public delegate void TReadComponentsProc(System.ComponentModel.Component Component);

  public delegate void TReaderError(TReader Reader, string Message, ref bool Handled);

  public delegate void TReaderProc(TReader Reader);

  public delegate void TReferenceNameEvent(TReader Reader, ref string Name);

  public enum TSeekOrigin : byte { soBeginning, soCurrent, soEnd }

  public delegate void TSetNameEvent(TReader Reader, System.ComponentModel.Component Component,
    ref string Name);

  /// <summary>
  /// Seven bit flags from 1 to 64 fit the byte backing with one bit to spare; ssShift | ssCtrl, for
  /// example, is 5.
  /// </summary>
  [Serializable]
  [Flags]
  public enum TShiftState : byte { ssShift = 1, ssAlt = 2, ssCtrl = 4, ssLeft = 8, 
    ssRight = 16, ssMiddle = 32, ssDouble = 64 }

  public enum TStreamOriginalFormat : byte { sofUnknown, sofBinary, sofText }

  public enum TStreamOwnership : byte { soReference, soOwned }

  public delegate void TStreamProc(TStream Stream);

  public delegate Int32 TStringListSortCompare(TStringList List, Int32 Index1, Int32 Index2);

  [Serializable]
  [Flags]
  public enum TStringsDefined : byte { sdDelimiter = 1, sdQuoteChar = 2, sdNameValueSeparator = 4, 
    sdLineBreak = 8 }

  public delegate void TThreadMethod();

  public enum TThreadPriority : byte { tpLowest, tpLower, tpNormal, tpHigher, tpHighest }

/// <summary>
/// This follows the same pattern as TLeftRight: ordinals 0 and 1 match taAlignTop and taAlignBottom
/// in TVerticalAlignment, and taVerticalCenter (2) is left out.
/// </summary>
[TUnsignedSubrange(0, (UInt32)1, typeof(TVerticalAlignment))]
[TSubrange]
public enum TTopBottom : byte {
  taAlignTop = 0,
  taAlignBottom = 1
}

  /// <summary>
  /// The members take implicit ordinals 0 to 21 in declaration order, with vaDouble last at 21.
  /// Inserting a member anywhere but at the end would shift every later value.
  /// </summary>
  public enum TValueType : byte { vaNull, vaList, vaInt8, vaInt16, vaInt32, vaExtended,
    vaString, vaIdent, vaFalse, vaTrue, vaBinary, vaSet, vaLString, vaNil, vaCollection, 
    vaSingle, vaCurrency, vaDate, vaWString, vaInt64, vaUTF8String, vaDouble }

  public enum TVerticalAlignment : byte { taAlignTop, taAlignBottom, taVerticalCenter }

  public delegate void TWriterProc(TWriter Writer);
  #endregion

}
