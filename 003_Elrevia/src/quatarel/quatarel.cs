/*
 * Runs a command-line build and declares shared interfaces, enums, subrange types and delegates
 * under the Elrevia namespaces. quatarel reads up to three arguments (project file, optional
 * output folder, optional build type 0–2), resolves bare names against the current directory, and
 * calls PascalHalt(2) on any argument problem. It then creates the global build context, copies
 * the folder and layout into mautomate.Unit.thProjectStruct, creates the plugin list and the build
 * object, runs the build through ShowModal, and prints its Settings and Output lines. The three
 * objects are then released in reverse order of creation. An exception in the build phase prints
 * its message and calls PascalHalt(3); otherwise ShowModal's result 1 becomes exit code 0 and any
 * other result becomes 1.
 */
namespace quatarel
{
  using System.Runtime.CompilerServices;

  /// <summary>
  /// Holds the console entry point quatarel and its two output helpers; its static constructor must
  /// run before quatarel so the other units' static state is in place.
  /// </summary>
  public class Unit
  {

    /// <summary>
    /// This forces the listed units to initialize in this order before quatarel runs. Their static
    /// state, such as console output and the build context, must exist before first use.
    /// </summary>
    static Unit()
    {
      // The calls run in list order, and RunClassConstructor does nothing for a type whose static
      // constructor has already run, so a unit that another unit's initializer already touched is
      // not initialized twice.
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.System.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.SysUtils.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(mautomate.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(mbuild.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(mUtils.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(uExtractMedia.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(uRetryExtract.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(uGrabMedia.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(uRetryDownload.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(uRunApp.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(mbuildthread.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(mplugins.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(mscriptexec.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(uCopyMedia.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(uTrans.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
    }

    /// <summary>
    /// Ends the current line on the shared Output text device; with nothing written before it, this
    /// prints a blank line.
    /// </summary>
    private static void WriteLn()
    {
      Elrevia.Delphi.System.TextOutput.Output.WriteLn();
    }

    /// <summary>
    /// Writes S and then a line break in one chained call on the same Output device as the overload
    /// above.
    /// </summary>
    private static void WriteLn(string S)
    {
      Elrevia.Delphi.System.TextOutput.Output.WriteWideString(S, 0).WriteLn();
    }

    /// <summary>
    /// Exit codes used here: 0 when the build's ShowModal returns 1, 1 for any other ShowModal
    /// result, 2 for bad arguments, a missing project file or an unusable target folder, and 3 when
    /// the build phase throws.
    /// </summary>
    public static void quatarel()
    {
      int r;

      int a;
      int b;
      string d;
      string f;
      string h;
      string l;
      int p;

      // r starts at 2 and keeps that value if ShowModal is never reached; the mapping at the end
      // turns anything other than 1 into exit code 1.
      r = 2;
      // The capacity of 260 matches the buffer length passed to GetCurrentDirectory on the next
      // lines, so the call has room for that many characters.
      System.Text.StringBuilder s = new System.Text.StringBuilder(260);

      Elrevia.Delphi.System.Unit.IsConsole = true;
      Elrevia.Vcl.Windows.Unit.GetCurrentDirectory(260, s);
      // l holds the current directory as returned by AssertDir and is later concatenated directly
      // in front of bare file names, with no separator added here.
      l = mUtils.Unit.AssertDir(s.ToString());
      Elrevia.Delphi.System.TObjectHelper.Free(s);

      // d is the project file, f the optional output folder and h the optional build type, taken
      // from positions 1 to 3.
      d = Elrevia.Delphi.System.Unit.ParamStr(1);
      f = Elrevia.Delphi.System.Unit.ParamStr(2);
      h = Elrevia.Delphi.System.Unit.ParamStr(3);
      // quick check to allow use of cmd line alternative format
      if (Elrevia.Delphi.System.Unit.ParamCount() < 3 && f != null && f.Length == 1 && (string.CompareOrdinal(f, "0") == 0 || string.CompareOrdinal(f, "1") == 0 || string.CompareOrdinal(f, "2") == 0))
      {
        // Alternative form: with "quatarel site.prj 1", ParamCount is 2 and f is "1", so h becomes
        // "1" and f is cleared, giving build type 1 with no output folder. With three arguments
        // this swap never happens, so a folder named "1" is still possible when a build type
        // follows it.
        h = f;
        f = "";
      }
      // A missing build type defaults to "0", so h is never empty after this line; the later
      // IsNullOrEmpty(h) check therefore always passes.
      if (string.IsNullOrEmpty(h)) h = "0";

      // The banner is printed before any validation, so every error and usage message appears
      // below it.
      WriteLn();
      WriteLn("ZalnoZa SyteTor 2.0");
      WriteLn("Command Line Build Utility");
      WriteLn();

      try
      {
        // This first conversion only checks that h is numeric: non-numeric text throws and reaches
        // the catch below, which prints the same message as an out-of-range value.
        Elrevia.Vcl.SysUtils.Unit.StrToInt(h);
        // Only 0, 1 and 2 are accepted; for example "3" converts but fails the upper bound, prints
        // the error and halts with 2.
        if (Elrevia.Vcl.SysUtils.Unit.StrToInt(h) < 0 || Elrevia.Vcl.SysUtils.Unit.StrToInt(h) > 2)
        {
          WriteLn("ERROR: Invalid build mode " + h);
          Elrevia.Delphi.System.Unit.PascalHalt(2);
        }
      }
      catch (System.Exception E)
      {
        // A thrown object that is not an Exception arrives wrapped in RuntimeWrappedException; the
        // inner object is unwrapped so RaiseExceptionObject holds what was actually thrown.
        object O = E;
        RuntimeWrappedException RWE;
        if (((RWE = (E as RuntimeWrappedException))) != null)
          O = RWE.WrappedException;
        // RaiseExceptionObject is set only while the message is printed and PascalHalt runs, then
        // cleared.
        Elrevia.Delphi.System.Unit.RaiseExceptionObject = O;
        WriteLn("ERROR: Invalid build mode " + h);
        Elrevia.Delphi.System.Unit.PascalHalt(2);
        Elrevia.Delphi.System.Unit.RaiseExceptionObject = null;
      }

      // if fullpath not specified assume its in the current folder
      if (!string.IsNullOrEmpty(d) && string.IsNullOrEmpty(Elrevia.Vcl.SysUtils.Unit.ExtractFilePath(d)))
        d = l + d;

      // The output folder follows the same rule as the project file: with l "C:\work\" and f
      // "out", f becomes "C:\work\out". A name whose directory part is not empty, according to
      // ExtractFilePath, is left unchanged.
      if (!string.IsNullOrEmpty(f) && string.IsNullOrEmpty(Elrevia.Vcl.SysUtils.Unit.ExtractFilePath(f)))
        f = l + f;

      // This runs after path resolution, so a bare project name is looked up in the current
      // directory. Because the build type is checked earlier, a bad build type is reported before
      // the usage text.
      if (Elrevia.Delphi.System.Unit.ParamCount() < 1 || !uTrans.Unit.FileExists(d))
      {
        // The three build types listed here are the only values the range check above lets
        // through.
        WriteLn("Usage: quatarel <projectfile> [<outputfolder>] [<buildtype>]");
        WriteLn();
        WriteLn("<buildtype>");
        WriteLn();
        WriteLn("  0  Uncompressed directory layout");
        WriteLn("  1  Compressed Single Self Installing EXE");
        WriteLn("  2  Compressed Web-Based EXE");
        WriteLn();
        Elrevia.Delphi.System.Unit.PascalHalt(2);
      }

      // if folder specified check if not exists then try to create it
      if (!string.IsNullOrEmpty(f) && !uTrans.Unit.DirectoryExists(f))
      {
        // A false return from ForceDirectories and an exception from it produce the same message
        // and exit code 2.
        try
        {
          // This is reached only when a folder was given and does not exist yet, so an existing
          // folder is used as is.
          if (!Elrevia.Vcl.SysUtils.Unit.ForceDirectories(f))
          {
            WriteLn("ERROR: Invalid target folder " + f);
            Elrevia.Delphi.System.Unit.PascalHalt(2);
          }
        }
        catch (System.Exception E)
        {
          // The unwrapping matches the build-type catch above, so RaiseExceptionObject holds the
          // original thrown object.
          object O = E;
          RuntimeWrappedException RWE;
          if (((RWE = (E as RuntimeWrappedException))) != null)
            O = RWE.WrappedException;
          Elrevia.Delphi.System.Unit.RaiseExceptionObject = O;
          WriteLn("ERROR: Invalid target folder " + f);
          Elrevia.Delphi.System.Unit.PascalHalt(2);
          Elrevia.Delphi.System.Unit.RaiseExceptionObject = null;
        }
      }

      // Everything from creating the build context to releasing it shares one handler, so a
      // failure at any step skips the remaining frees and finalization and ends with exit code 3.
      try
      {

        // create global build context
        mautomate.Unit.InitializeBuildContext(d);

        // setup a few thProjectStruct variables
        mUtils.Unit.PROJDIR = mUtils.Unit.AssertDir(Elrevia.Vcl.SysUtils.Unit.ExtractFilePath(d));

        // With an output folder, building in the project's own folder is switched off and the
        // folder is stored in the form AssertDir returns.
        if (!string.IsNullOrEmpty(f))
        {
          mautomate.Unit.thProjectStruct.BuildInFolder = false;
          mautomate.Unit.thProjectStruct.BuildCustomFolder = mUtils.Unit.AssertDir(f);
        }
        // Because h was defaulted to "0" earlier, this always runs, and BuildLayout is always set
        // to 0, 1 or 2, which is already validated.
        if (!string.IsNullOrEmpty(h))
          mautomate.Unit.thProjectStruct.BuildLayout = Elrevia.Vcl.SysUtils.Unit.StrToInt(h);

        // load any custom plugins
        mplugins.Unit.PlugIns = new mplugins.TPlugIns(null);

        // ready to build
        mbuild.Unit.Build = new mbuild.T_7( null);
        // Marks the build as running from the console before ShowModal starts it.
        mbuild.Unit.IsConsole = true;
        // ShowModal's integer result is kept in r and turned into the process exit code after the
        // try block.
        r = mbuild.Unit.Build.ShowModal();

        // output any saved settings and logs
        for (p = 1, b = mbuild.Unit.Build.Settings.Lines.Count; p <= b; p++)
        {
          // The loop counts 1-based, so the zero-based line index is p - 1; the line count b is
          // read once, before the first pass.
          WriteLn(mbuild.Unit.Build.Settings.Lines.get_Strings(p - 1));
        }
        WriteLn();
        // Output lines are printed after the Settings lines and a blank line, with the same
        // 1-based counting and a count a read once.
        for (p = 1, a = mbuild.Unit.Build.Output.Lines.Count; p <= a; p++)
        {
          WriteLn(mbuild.Unit.Build.Output.Lines.get_Strings(p - 1));
        }

        // free build thread data
        mbuild.Unit.Build.Free();
        // PlugIns is freed after Build, and the build context is finalized last, reversing the
        // order in which they were set up.
        mplugins.Unit.PlugIns.Free();

        // release global build context
        mautomate.Unit.FinalizeBuildContext();
      }
      catch (System.Exception E)
      {
        // Unlike the earlier handlers, E is stored without unwrapping a RuntimeWrappedException.
        Elrevia.Delphi.System.Unit.RaiseExceptionObject = E;
        System.Exception E2 = E;

        // Only the exception's Message is printed, without its type or stack trace.
        WriteLn("ERROR: " + E2.Message);
        Elrevia.Delphi.System.Unit.PascalHalt(3);
        Elrevia.Delphi.System.Unit.RaiseExceptionObject = null;

      }
      // ShowModal result 1 maps to exit code 0; any other value, including the starting 2, maps to
      // 1.
      if (r == 1) r = 0;
      else r = 1;
      Elrevia.Delphi.System.Unit.PascalHalt(r);
    }
  }
}


namespace Elrevia.Delphi.System
{
  /// <summary>
  /// GetMethodAddress looks up a member by name on AClass, returns whether it succeeded, and hands
  /// back the found member through ACode.
  /// </summary>
  public interface IProxySystemSupport
  {
    bool GetMethodAddress([TAliasType(typeof(TClass))]_TClass AClass, [global::System.Runtime.InteropServices.In]string AName, out global::System.Reflection.MemberInfo ACode);
  }

  /// <summary>
  /// Open receives a Text and a Mode, and Close receives the same Text; both return an int result
  /// code.
  /// </summary>
  public interface ITextDeviceFactory
  {
    int Open(Text t, ushort Mode);
    int Close(Text t);
  }

  /// <summary>
  /// The two members distinguish lines ended by LF alone from lines ended by CR followed by LF.
  /// </summary>
  public enum TTextLineBreakStyle : byte
  {
    tlbsLF = 0,
    tlbsCRLF = 1,
  }


  public delegate void TVCLFreeNotify(object AInstance);
  public delegate string TVCLGetClassName(global::System.Type AType, string ASuggestedName);
  public delegate void TVCLInitLocaleOverride();
  [TSignedSubrange(-2147483648, 2147483647, typeof(short)), TSubrange]
  public enum WordBool : short
  {
    MinValue = (short)(0), MaxValue = (short)(-1),
  }

  public delegate void _FinalizeHandler();
}

namespace Elrevia.Vcl.ActnList
{
  using Elrevia.Delphi.System;
  using TBasicAction = Elrevia.Vcl.Classes.TBasicAction;

  /// <summary>
  /// Handled is passed by ref, so a handler that sets it changes the value the caller sees after
  /// the call.
  /// </summary>
  public delegate void TActionEvent(TBasicAction Action, ref bool Handled);

  /// <summary>
  /// The three states are distinct ordinals 0 to 2, not combinable flags.
  /// </summary>
  public enum TActionListState : byte
  {
    asNormal = 0,
    asSuspended = 1,
    asSuspendedEnabled = 2,
  }

  public delegate void TEnumActionProc(string Category, [TAliasType(typeof(Elrevia.Vcl.Classes.TBasicActionClass))]TBasicAction.dw ActionClass, object Info);
  /// <summary>
  /// Both parameters are ref, so a handler can rewrite the hint text and switch showing it on or
  /// off for the caller.
  /// </summary>
  public delegate void THintEvent(ref string HintStr, ref bool CanShow);
}


namespace Elrevia.Vcl.Buttons
{
  using Elrevia.Delphi.System;

  public enum TBitBtnKind : byte
  {
    bkCustom = 0,
    bkOK = 1,
    bkCancel = 2,
    bkHelp = 3,
    bkYes = 4,
    bkNo = 5,
    bkClose = 6,
    bkAbort = 7,
    bkRetry = 8,
    bkIgnore = 9,
    bkAll = 10,
  }

  public enum TButtonLayout : byte
  {
    blGlyphLeft = 0,
    blGlyphRight = 1,
    blGlyphTop = 2,
    blGlyphBottom = 3,
  }

  public enum TButtonState : byte
  {
    bsUp = 0,
    bsDisabled = 1,
    bsDown = 2,
    bsExclusive = 3,
  }

  public enum TButtonStyle : byte
  {
    bsAutoDetect = 0,
    bsWin31 = 1,
    bsNew = 2,
  }

  /// <summary>
  /// Only the bounds 1 and 4 are named; the values 2 and 3 exist only as casts to TNumGlyphs.
  /// </summary>
  [TUnsignedSubrange(1, 4, typeof(byte))]
  [TSubrange]
  public enum TNumGlyphs : byte
  {
    MinValue = (byte)(1), MaxValue = (byte)(4),
  }
}


namespace Elrevia.Vcl.Classes
{
  using Elrevia.Delphi.System;
  using Elrevia.Vcl.Menus;
  using Elrevia.Vcl.Graphics;
  using Elrevia.Vcl.Types;

  /// <summary>
  /// Attributes are read by index: GetAttr takes an attribute index, and GetItemAttr also takes the
  /// index of an item.
  /// </summary>
  public interface IDesignCollection
  {
    int GetAttrCount();
    string GetAttr(int Index);
    string GetItemAttr(int Index, int ItemIndex);
  }

  public interface IDesignCollectionItem
  {
    global::System.MarshalByRefObject GetOwner();
  }

  public interface IDesignerNotify
  {
    void Modified();
    void Notification(global::System.MarshalByRefObject AnObject, TOperation Operation);
  }

  public interface IStreamPersist
  {
    void LoadFromStream(TStream Stream);
    void SaveToStream(TStream Stream);
  }

  public enum TAlignment : byte
  {
    taLeftJustify = 0,
    taRightJustify = 1,
    taCenter = 2,
  }


  public delegate void TAncestorNotFoundEvent(TReader Reader, string ComponentName, [TAliasType(typeof(TPersistentClass))]_TClass ComponentClass, ref global::System.ComponentModel.Component Component);

  public enum TBiDiMode : byte
  {
    bdLeftToRight = 0,
    bdRightToLeft = 1,
    bdRightToLeftNoAlign = 2,
    bdRightToLeftReadingOnly = 3,
  }

  public enum TCollectionNotification : byte
  {
    cnAdded = 0,
    cnExtracting = 1,
    cnDeleting = 2,
  }

  /// <summary>
  /// Each member is a distinct power of two, so states combine with bitwise or: csLoading |
  /// csReading is 3. The largest value, 2048, does not fit in a byte, so the underlying type is
  /// ushort.
  /// </summary>
  [global::System.FlagsAttribute, global::System.Serializable]
  public enum TComponentState : ushort
  {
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

  /// <summary>
  /// The four styles are single bits 1, 2, 4 and 8 and fit in a byte, so they can be combined.
  /// </summary>
  [global::System.FlagsAttribute, global::System.Serializable]
  public enum TComponentStyle : byte
  {
    csInheritable = 1,
    csCheckPropAvail = 2,
    csSubComponent = 4,
    csTransient = 8,
  }


  public delegate void TCreateComponentEvent(TReader Reader, [TAliasType(typeof(TComponentClass))]_TClass ComponentClass, ref global::System.ComponentModel.Component Component);

  public enum TDuplicates : byte
  {
    dupIgnore = 0,
    dupAccept = 1,
    dupError = 2,
  }

  /// <summary>
  /// TFilerFlag holds ordinals and TFilerFlags the matching bit values, where each bit is 1 shifted
  /// left by the ordinal: ffChildPos has ordinal 1 and bit 2, and ffInline has ordinal 2 and bit 4.
  /// </summary>
  public enum TFilerFlag : byte
  {
    ffInherited = 0,
    ffChildPos = 1,
    ffInline = 2,
  }

  [global::System.FlagsAttribute, global::System.Serializable]
  public enum TFilerFlags : byte
  {
    ffInherited = 1,
    ffChildPos = 2,
    ffInline = 4,
  }


  public delegate void TFindAncestorEvent(TWriter Writer, global::System.ComponentModel.Component Component, string Name, ref global::System.ComponentModel.Component Ancestor, ref global::System.ComponentModel.Component RootAncestor);
  public delegate void TFindComponentClassEvent(TReader Reader, string ClassName, [TAliasType(typeof(TComponentClass))]ref _TClass ComponentClass);
  public delegate void TFindComponentInstanceEvent(TReader Reader, string Name, ref object Instance);

  public delegate global::System.ComponentModel.Component TFindGlobalComponent(string Name);

  public delegate void TFindMethodEvent(TReader Reader, string MethodName, ref global::System.Reflection.MemberInfo Address, ref bool Error);
  public delegate void TFindMethodInstanceEvent(TReader Reader, string MethodName, ref TMethod Method, ref bool Error);
  public delegate void TFindMethodNameEvent(TWriter Writer, TMethod Method, ref string MethodName);
  public delegate void TGetChildProc(global::System.ComponentModel.Component Child);
  public delegate void TGetClass([TAliasType(typeof(TPersistentClass))]_TClass AClass);
  public delegate void TGetLookupInfoEvent(ref global::System.MarshalByRefObject Ancestor, ref global::System.ComponentModel.Component Root, ref global::System.ComponentModel.Component LookupRoot, ref global::System.ComponentModel.Component RootAncestor);

  /// <summary>
  /// The lower bound stops one above int.MinValue, while the upper bound is int.MaxValue.
  /// </summary>
  [TSubrange]
  [TSignedSubrange(-2147483647, 2147483647, typeof(int))]
  public enum THelpContext : int
  {
    MinValue = (-2147483647), MaxValue = (2147483647),
  }

  public enum THelpType : byte
  {
    htKeyword = 0,
    htContext = 1,
  }

  public delegate bool TIdentToInt(string Ident, ref int Int);
  public delegate bool TIntToIdent(int Int, ref string Ident);
  public delegate bool TIsUniqueGlobalComponentName(string Name);

  /// <summary>
  /// The six members are sequential operation codes 0 to 5, not flags.
  /// </summary>
  public enum TListAssignOp : byte
  {
    laCopy = 0,
    laAnd = 1,
    laOr = 2,
    laXor = 3,
    laSrcUnique = 4,
    laDestUnique = 5,
  }

  public enum TListNotification : byte
  {
    lnAdded = 0,
    lnExtracted = 1,
    lnDeleted = 2,
  }

  public delegate int TListSortCompare(object Item1, object Item2);
  public delegate void TNotifyEvent(object Sender);

  public enum TOperation : byte
  {
    opInsert = 0,
    opRemove = 1,
  }

  public delegate void TReadComponentsProc(global::System.ComponentModel.Component Component);
  public delegate void TReaderError(TReader Reader, string Message, ref bool Handled);
  public delegate void TReaderProc(TReader Reader);
  public delegate void TReferenceNameEvent(TReader Reader, ref string Name);

  /// <summary>
  /// The three origins are ordinals 0 to 2, so exactly one applies to a seek.
  /// </summary>
  public enum TSeekOrigin : byte
  {
    soBeginning = 0,
    soCurrent = 1,
    soEnd = 2,
  }

  public delegate void TSetNameEvent(TReader Reader, global::System.ComponentModel.Component Component, ref string Name);

  /// <summary>
  /// The modifier keys and mouse buttons are single bits and can be combined, for example ssShift |
  /// ssCtrl is 5; ssDouble, 64, is the highest bit used.
  /// </summary>
  [global::System.FlagsAttribute, global::System.Serializable]
  public enum TShiftState : byte
  {
    ssShift = 1, ssAlt = 2, ssCtrl = 4,
    ssLeft = 8, ssRight = 16, ssMiddle = 32,
    ssDouble = 64,
  }

  public enum TStreamOwnership : byte
  {
    soReference = 0,
    soOwned = 1,
  }

  public delegate void TStreamProc(TStream Stream);
  public delegate int TStringListSortCompare(TStringList List, int Index1, int Index2);

  /// <summary>
  /// Each member marks one setting with its own bit, so several settings can be recorded in one
  /// byte.
  /// </summary>
  [global::System.FlagsAttribute, global::System.Serializable]
  public enum TStringsDefined : byte
  {
    sdDelimiter = 1, sdQuoteChar = 2,
    sdNameValueSeparator = 4, sdLineBreak = 8,
  }

  public delegate void TThreadMethod();

  public enum TThreadPriority : byte
  {
    tpLowest = 0,
    tpLower = 1,
    tpNormal = 2,
    tpHigher = 3,
    tpHighest = 4,
  }

  /// <summary>
  /// The codes run from 0 to 21 with no gaps, so each one fits in a single byte.
  /// </summary>
  public enum TValueType : byte
  {
    vaNull = 0, vaList = 1, vaInt8 = 2,
    vaInt16 = 3, vaInt32 = 4, vaExtended = 5,
    vaString = 6, vaIdent = 7, vaFalse = 8,
    vaTrue = 9, vaBinary = 10, vaSet = 11,
    vaLString = 12, vaNil = 13,
    vaCollection = 14, vaSingle = 15,
    vaCurrency = 16, vaDate = 17, vaWString = 18,
    vaInt64 = 19, vaUTF8String = 20,
    vaDouble = 21,
  }

  public delegate void TWriterProc(TWriter Writer);
}


namespace Elrevia.Vcl.ComCtrls
{
  using Elrevia.Vcl.ActnList;
  using Elrevia.Vcl.Classes;
  using Elrevia.Vcl.Controls;
  using Elrevia.Vcl.Types;

  public enum TAddMode : byte
  {
    taAddFirst = 0,
    taAdd = 1,
    taInsert = 2,
  }

  public enum TCustomDrawStage : byte
  {
    cdPrePaint = 0,
    cdPostPaint = 1,
    cdPreErase = 2,
    cdPostErase = 3,
  }

  /// <summary>
  /// The underlying type is ushort because cdsIndeterminate is 256, one past the largest byte
  /// value.
  /// </summary>
  [global::System.FlagsAttribute, global::System.Serializable]
  public enum TCustomDrawState : ushort
  {
    cdsSelected = 1, cdsGrayed = 2,
    cdsDisabled = 4, cdsChecked = 8,
    cdsFocused = 16, cdsDefault = 32,
    cdsHot = 64, cdsMarked = 128,
    cdsIndeterminate = 256,
  }

  public enum TCustomDrawTarget : byte
  {
    dtControl = 0,
    dtItem = 1,
    dtSubItem = 2,
  }


  /// <summary>
  /// Flags and DefaultDraw are ref parameters, so a handler can change both and the caller reads
  /// the new values after the call.
  /// </summary>
  public delegate void TTBAdvancedCustomDrawBtnEvent(TToolBar Sender, TToolButton Button, TCustomDrawState State, TCustomDrawStage Stage, ref TTBCustomDrawFlags Flags, ref bool DefaultDraw);

  public delegate void TTBAdvancedCustomDrawEvent(TToolBar Sender, TRect ARect, TCustomDrawStage Stage, ref bool DefaultDraw);
  public delegate void TTBButtonEvent(TToolBar Sender, TToolButton Button);

  public delegate void TTBCustomDrawBtnEvent(TToolBar Sender, TToolButton Button, TCustomDrawState State, ref bool DefaultDraw);

  public delegate void TTBCustomDrawEvent(TToolBar Sender, TRect ARect, ref bool DefaultDraw);

  /// <summary>
  /// The five flags use bits 1 to 16 and combine with bitwise or within a byte.
  /// </summary>
  [global::System.FlagsAttribute, global::System.Serializable]
  public enum TTBCustomDrawFlags : byte
  {
    tbNoEdges = 1, tbHiliteHotTrack = 2,
    tbNoOffset = 4, tbNoMark = 8,
    tbNoEtchedEffect = 16,
  }


  public delegate void TTBCustomizeQueryEvent(TToolBar Sender, int Index, ref bool Allow);
  public delegate void TTBNewButtonEvent(TToolBar Sender, int Index, ref TToolButton Button);

  public enum TToolButtonStyle : byte
  {
    tbsButton = 0, tbsCheck = 1,
    tbsDropDown = 2, tbsSeparator = 3,
    tbsDivider = 4,
  }
}

namespace Elrevia.Vcl.CommDlg
{
  using Elrevia.Vcl.Windows;

  /// <summary>
  /// Wnd is carried as a uint marked with the HWND attribute, and the hook returns a uint.
  /// </summary>
  public delegate uint TFNCommDlgHook([HWND]uint Wnd, uint Message, int wParam, int lParam);
}


namespace Elrevia.Vcl.Controls
{
  using Elrevia.Delphi.System;
  using Elrevia.Vcl.Forms;
  using Elrevia.Vcl.Classes;
  using Elrevia.Vcl.Menus;
  using Elrevia.Vcl.Messages;
  using Elrevia.Vcl.Graphics;
  using Elrevia.Vcl.Windows;
  using Elrevia.Vcl.Types;

  /// <summary>
  /// DragMode, PopupMenu and MouseCapture carry BrowsableAttribute(false), which hides them from
  /// property browsers that honour System.ComponentModel attributes.
  /// </summary>
  public interface IControl
  {
    [global::System.ComponentModel.BrowsableAttribute(false)]
    TDragMode DragMode
    {
      get;
      set;
    }
    /// <summary>
    /// Handlers are attached and detached by event name, so HookDelegate and UnhookDelegate must be
    /// called with the same name and delegate to undo a hook.
    /// </summary>
    void HookDelegate(string EventName, global::System.MulticastDelegate Handler);
    [global::System.ComponentModel.BrowsableAttribute(false)]
    TPopupMenu PopupMenu
    {
      get;
      set;
    }
    void UnhookDelegate(string EventName, global::System.MulticastDelegate Handler);
    void WndProc(ref TMessage Msg);
    void RestoreWndProc();
    TFont GetFont();
    [global::System.ComponentModel.BrowsableAttribute(false)]
    bool MouseCapture
    {
      get;
      set;
    }

  }

  /// <summary>
  /// BeginUpdate and EndUpdate bracket a batch of changes; GetControlBounds returns its result
  /// through the out parameter CtlBounds.
  /// </summary>
  public interface IDockManager
  {
    void BeginUpdate();
    void EndUpdate();
    void GetControlBounds(TControl Control, out TRect CtlBounds);
    void InsertControl(TControl Control, TAlign InsertAt, TControl DropCtl);
    void LoadFromStream(TStream Stream);
    void PaintSite([HDC]uint DC);
    void PositionDockRect(TControl Client, TControl DropCtl, TAlign DropAlign, ref TRect DockRect);
    void RemoveControl(TControl Control);
    void ResetBounds(bool Force);
    void SaveToStream(TStream Stream);
    void SetReplacingControl(TControl Control);
  }

  public interface IWinControl
  {
    void SelectNext(TWinControl CurControl, bool GoForward, bool CheckTabStop);
    void CreateParams(ref TCreateParams Params);
    void FocusChanged(TWinControl NewFocusControl);
  }

  public enum TAlign : byte
  {
    alNone = 0,
    alTop = 1,
    alBottom = 2,
    alLeft = 3,
    alRight = 4,
    alClient = 5,
    alCustom = 6,
  }

  public delegate bool TAlignInsertBeforeEvent(TWinControl Sender, TControl C1, TControl C2);
  /// <summary>
  /// The new position and size and the align rectangle are ref parameters, so a handler can
  /// override the layout the caller computed.
  /// </summary>
  public delegate void TAlignPositionEvent(TWinControl Sender, TControl Control, ref int NewLeft, ref int NewTop, ref int NewWidth, ref int NewHeight, ref TRect AlignRect, TAlignInfo AlignInfo);

  /// <summary>
  /// TAnchorKind holds ordinals and TAnchors holds bits equal to 1 shifted left by the ordinal:
  /// akRight has ordinal 2 and bit 4.
  /// </summary>
  public enum TAnchorKind : byte
  {
    akLeft = 0,
    akTop = 1,
    akRight = 2,
    akBottom = 3,
  }

  [global::System.FlagsAttribute, global::System.Serializable]
  public enum TAnchors : byte
  {
    akLeft = 1, akTop = 2, akRight = 4,
    akBottom = 8,
  }

  /// <summary>
  /// Internal, so the type is visible only inside its own assembly.
  /// </summary>
  internal enum TAnimationStyle : byte
  {
    atSlideNeg = 0,
    atSlidePos = 1,
    atBlend = 2,
  }

  public enum TBevelCut : byte
  {
    bvNone = 0,
    bvLowered = 1,
    bvRaised = 2,
    bvSpace = 3,
  }

  /// <summary>
  /// As with anchors, each TBevelEdge ordinal n matches the TBevelEdges bit 1 shifted left by n:
  /// beBottom has ordinal 3 and bit 8.
  /// </summary>
  public enum TBevelEdge : byte
  {
    beLeft = 0,
    beTop = 1,
    beRight = 2,
    beBottom = 3,
  }

  [global::System.FlagsAttribute, global::System.Serializable]
  public enum TBevelEdges : byte
  {
    beLeft = 1, beTop = 2, beRight = 4,
    beBottom = 8,
  }

  public enum TBevelKind : byte
  {
    bkNone = 0,
    bkTile = 1,
    bkSoft = 2,
    bkFlat = 3,
  }

  /// <summary>
  /// The underlying type is uint, but the upper bound is int.MaxValue, and the lower bound of 1
  /// excludes a zero width.
  /// </summary>
  [TSubrange]
  [TUnsignedSubrange(1, 2147483647, typeof(uint))]
  public enum TBevelWidth : uint
  {
    MinValue = (1), MaxValue = (2147483647),
  }

  /// <summary>
  /// Unlike TBevelWidth, this range starts at 0, so a zero border width is inside it.
  /// </summary>
  [TSubrange]
  [TUnsignedSubrange(0, 2147483647, typeof(uint))]
  public enum TBorderWidth : uint
  {
    MinValue = (0), MaxValue = (2147483647),
  }


  /// <summary>
  /// The new width, new height and the Resize decision are all ref, so a handler can adjust the
  /// size or refuse the resize.
  /// </summary>
  public delegate void TCanResizeEvent(object Sender, ref int NewWidth, ref int NewHeight, ref bool Resize);
  public delegate void TConstrainedResizeEvent(object Sender, ref int MinWidth, ref int MinHeight, ref int MaxWidth, ref int MaxHeight);
  [TSubrange]
  [TUnsignedSubrange(0, 2147483647, typeof(uint))]
  public enum TConstraintSize : uint
  {
    MinValue = (0), MaxValue = (2147483647),
  }

  public delegate void TContextPopupEvent(object Sender, TPoint MousePos, ref bool Handled);

  [global::System.FlagsAttribute, global::System.Serializable]
  public enum TControlState : ushort
  {
    csLButtonDown = 1, csClicked = 2,
    csPalette = 4, csReadingState = 8,
    csAlignmentNeeded = 16, csFocusing = 32,
    csCreating = 64, csPaintCopy = 128,
    csCustomPaint = 256,
    csDestroyingHandle = 512, csDocking = 1024,
  }

  /// <summary>
  /// The underlying type is uint because csMenuEvents (65536) and the values above it do not fit in
  /// a ushort.
  /// </summary>
  [global::System.FlagsAttribute, global::System.Serializable]
  public enum TControlStyle : uint
  {
    csAcceptsControls = 1u,
    csCaptureMouse = 2u,
    csDesignInteractive = 4u,
    csClickEvents = 8u, csFramed = 16u,
    csSetCaption = 32u, csOpaque = 64u,
    csDoubleClicks = 128u, csFixedWidth = 256u,
    csFixedHeight = 512u, csNoDesignVisible = 1024u,
    csReplicatable = 2048u, csNoStdEvents = 4096u,
    csDisplayDragImage = 8192u, csReflector = 16384u,
    csActionClient = 32768u, csMenuEvents = 65536u,
    csNeedsBorderPaint = 131072u,
    csParentBackground = 262144u,
  }


  public delegate void TDockDropEvent(object Sender, TDragDockObject Source, int X, int Y);

  public enum TDockOrientation : byte
  {
    doNoOrient = 0,
    doHorizontal = 1,
    doVertical = 2,
  }


  /// <summary>
  /// Accept is ref, so the handler's decision reaches the caller once the handler returns.
  /// </summary>
  public delegate void TDockOverEvent(object Sender, TDragDockObject Source, int X, int Y, TDragState State, ref bool Accept);
  public delegate void TDragDropEvent(object Sender, object Source, int X, int Y);

  public enum TDragKind : byte
  {
    dkDrag = 0,
    dkDock = 1,
  }

  public enum TDragMessage : byte
  {
    dmDragEnter = 0,
    dmDragLeave = 1,
    dmDragMove = 2,
    dmDragDrop = 3,
    dmDragCancel = 4,
    dmFindTarget = 5,
  }

  public enum TDragMode : byte
  {
    dmManual = 0,
    dmAutomatic = 1,
  }

  /// <summary>
  /// Internal, so these operation codes are visible only inside their assembly.
  /// </summary>
  internal enum TDragOperation : byte
  {
    dopNone = 0,
    dopDrag = 1,
    dopDock = 2,
  }


  public delegate void TDragOverEvent(object Sender, object Source, int X, int Y, TDragState State, ref bool Accept);

  public enum TDragState : byte
  {
    dsDragEnter = 0,
    dsDragLeave = 1,
    dsDragMove = 2,
  }


  public delegate void TEndDragEvent(object Sender, object Target, int X, int Y);
  public delegate void TFinalizeHWNDNotify([HWND]uint Handle);
  public delegate void TForEachZoneProc(TDockZone Zone);

  public delegate void TGetSiteInfoEvent(object Sender, TControl DockClient, ref TRect InfluenceRect, TPoint MousePos, ref bool CanDock);

  public enum TImeMode : byte
  {
    imDisable = 0, imClose = 1,
    imOpen = 2, imDontCare = 3,
    imSAlpha = 4, imAlpha = 5,
    imHira = 6, imSKata = 7,
    imKata = 8, imChinese = 9,
    imSHanguel = 10, imHanguel = 11,
  }

  /// <summary>
  /// Key is a ref ushort, so a handler can replace the key code the caller goes on to use.
  /// </summary>
  public delegate void TKeyEvent(object Sender, ref ushort Key, TShiftState Shift);
  public delegate void TKeyPressEvent(object Sender, ref char Key);

  public enum TMouseButton : byte
  {
    mbLeft = 0,
    mbRight = 1,
    mbMiddle = 2,
  }


  public delegate void TMouseEvent(object Sender, TMouseButton Button, TShiftState Shift, int X, int Y);
  public delegate void TMouseMoveEvent(object Sender, TShiftState Shift, int X, int Y);
  public delegate void TMouseWheelEvent(object Sender, TShiftState Shift, int WheelDelta, TPoint MousePos, ref bool Handled);
  public delegate void TMouseWheelUpDownEvent(object Sender, TShiftState Shift, TPoint MousePos, ref bool Handled);

  [global::System.FlagsAttribute, global::System.Serializable]
  public enum TScalingFlags : byte
  {
    sfLeft = 1, sfTop = 2, sfWidth = 4,
    sfHeight = 8, sfFont = 16,
    sfDesignSize = 32,
  }


  public delegate void TStartDockEvent(object Sender, ref TDragDockObject DragObject);
  public delegate void TStartDragEvent(object Sender, ref TDragObject DragObject);

  /// <summary>
  /// The range runs from -1 to 32767, so it fits the short underlying type; -1 is the only negative
  /// value allowed.
  /// </summary>
  [TSignedSubrange(-1, 32767, typeof(short))]
  [TSubrange]
  public enum TTabOrder : short
  {
    MinValue = (-1), MaxValue = (32767),
  }


  /// <summary>
  /// Allow is ref, so a handler can cancel the undock by setting it, and the caller reads it after
  /// the call.
  /// </summary>
  public delegate void TUnDockEvent(object Sender, TControl Client, TWinControl NewTarget, ref bool Allow);
}
