/*
 * Gives a rich edit control two interfaces: paragraph formatting and a line-based list of its
 * text. TParaAttributes keeps no state apart from its owner. Each getter passes a fresh
 * PARAFORMAT2 to GetAttributes and reads one field from it. Each setter fills one field and a
 * matching dwMask value, then SetAttributes sends the record to the owner's window handle.
 * TRichEditStrings turns TStrings operations into messages over character ranges, and loads or
 * saves streams through a TConversion chosen by file extension. For a stream load or save, a
 * TRichEditStreamInfo travels to the StreamLoad or StreamSave callback through a GCHandle stored
 * in the edit-stream cookie.
 */
using Elrevia.Delphi.System;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.ComStrs;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Printers;
using Elrevia.Vcl.RichEdit;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.SysUtils;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Text;
using Elrevia.Delphi;

namespace Elrevia.Vcl.ComCtrls {
  public partial class TParaAttributes : System.MarshalByRefObject, Elrevia.Vcl.Classes.IPersistent {
    /// <summary>
    /// Owner whose handle every property read and write goes through. The constructor sets it, and
    /// no shown code changes it afterwards.
    /// </summary>
    internal TCustomRichEdit RichEdit;

    /// <summary>
    /// The control stores the TAlignment ordinal plus one, so a stored 1 reads back as ordinal 0
    /// and a stored 3 as ordinal 2. This reverses the +1 in SetAlignment.
    /// </summary>
    internal Elrevia.Vcl.Classes.TAlignment GetAlignment() {
      Elrevia.Vcl.RichEdit.PARAFORMAT2 Paragraph = default(Elrevia.Vcl.RichEdit.PARAFORMAT2);
      Paragraph.__Initialize__();
      GetAttributes(ref Paragraph);
      return (Elrevia.Vcl.Classes.TAlignment)(Elrevia.Vcl.Classes.TAlignment)(((byte)(Paragraph.wAlignment - 1)));
    }
    
    
    /// <summary>
    /// Stored values are 20 times the property value, so 240 reads as 12. Integer division drops
    /// any remainder, so 250 also reads as 12.
    /// </summary>
    internal int GetFirstIndent() {
      Elrevia.Vcl.RichEdit.PARAFORMAT2 Paragraph = default(Elrevia.Vcl.RichEdit.PARAFORMAT2);
      Paragraph.__Initialize__();
      GetAttributes(ref Paragraph);
      return Paragraph.dxStartIndent / 20;
    }
    
    
    /// <summary>
    /// LeftIndent comes from dxOffset, not dxStartIndent, on the same divide-by-20 scale.
    /// </summary>
    internal int GetLeftIndent() {
      Elrevia.Vcl.RichEdit.PARAFORMAT2 Paragraph = default(Elrevia.Vcl.RichEdit.PARAFORMAT2);
      Paragraph.__Initialize__();
      GetAttributes(ref Paragraph);
      return Paragraph.dxOffset / 20;
    }
    
    
    internal int GetRightIndent() {
      Elrevia.Vcl.RichEdit.PARAFORMAT2 Paragraph = default(Elrevia.Vcl.RichEdit.PARAFORMAT2);
      Paragraph.__Initialize__();
      GetAttributes(ref Paragraph);
      return Paragraph.dxRightIndent / 20;
    }
    
    
    /// <summary>
    /// wNumbering is cut to its low byte and taken as the TNumberingStyle ordinal, matching how
    /// SetNumbering stores it.
    /// </summary>
    internal Elrevia.Vcl.ComCtrls.TNumberingStyle GetNumbering() {
      Elrevia.Vcl.RichEdit.PARAFORMAT2 Paragraph = default(Elrevia.Vcl.RichEdit.PARAFORMAT2);
      Paragraph.__Initialize__();
      GetAttributes(ref Paragraph);
      return (Elrevia.Vcl.ComCtrls.TNumberingStyle)(Elrevia.Vcl.ComCtrls.TNumberingStyle)(((byte)(Paragraph.wNumbering)));
    }
    
    
    /// <summary>
    /// Index selects an rgxTabs slot without checking it against cTabCount. Each call fetches the
    /// whole record again, so reading n tabs costs n fetches.
    /// </summary>
    internal int GetTab(byte Index) {
      Elrevia.Vcl.RichEdit.PARAFORMAT2 Paragraph = default(Elrevia.Vcl.RichEdit.PARAFORMAT2);
      Paragraph.__Initialize__();
      GetAttributes(ref Paragraph);
      return Paragraph.rgxTabs[Index] / 20;
    }
    
    
    /// <summary>
    /// Unlike the tab positions, the count is returned unscaled.
    /// </summary>
    internal int GetTabCount() {
      Elrevia.Vcl.RichEdit.PARAFORMAT2 Paragraph = default(Elrevia.Vcl.RichEdit.PARAFORMAT2);
      Paragraph.__Initialize__();
      GetAttributes(ref Paragraph);
      return Paragraph.cTabCount;
    }
    
    
    /// <summary>
    /// Only cbSize is filled here. Every setter that builds a fresh record calls this before
    /// SetAttributes, so the record declares its own size.
    /// </summary>
    internal void InitPara(ref Elrevia.Vcl.RichEdit.PARAFORMAT2 Paragraph) {
      Paragraph.cbSize = ((uint)(System.Runtime.InteropServices.Marshal.SizeOf(typeof(Elrevia.Vcl.RichEdit.PARAFORMAT2))));
    }
    
    
    /// <summary>
    /// Ordinal 2 is stored as 3. SetAttributes may then swap 1 and 2 for right-to-left controls.
    /// </summary>
    internal void SetAlignment(Elrevia.Vcl.Classes.TAlignment Value) {
      Elrevia.Vcl.RichEdit.PARAFORMAT2 Paragraph = default(Elrevia.Vcl.RichEdit.PARAFORMAT2);
      Paragraph.__Initialize__();
      InitPara(ref Paragraph);
      // Each setter writes exactly one dwMask value paired with the one field it fills: 1, 2, 4,
      // 8, 32 or 16.
      Paragraph.dwMask = 8;
      Paragraph.wAlignment = ((ushort)((((sbyte)((byte)Value)) + 1)));
      SetAttributes(ref Paragraph);
    }
    
    
    /// <summary>
    /// HandleNeeded runs first, so a control that has no window yet gets one. If a handle still
    /// does not exist afterwards, the change is dropped without an error.
    /// </summary>
    internal void SetAttributes(ref Elrevia.Vcl.RichEdit.PARAFORMAT2 Paragraph) {
      RichEdit.HandleNeeded();
      if (RichEdit.HandleAllocated()) {
        // For right-to-left controls, stored alignment values 1 and 2 are exchanged and all others
        // pass through. So ordinal 0 becomes 1 in SetAlignment and is sent as 2.
        if (RichEdit.UseRightToLeftAlignment())
          if (Paragraph.wAlignment == 1)
            Paragraph.wAlignment = 2;
          else
            if (Paragraph.wAlignment == 2)
            Paragraph.wAlignment = 1;
        // The record goes to the control by value with message 1095. Fields outside dwMask carry
        // whatever the caller left in them.
        Elrevia.Vcl.Messages.Unit.SendStructMessage(RichEdit.Handle, 1095, 0, Paragraph);
      }
    }
    
    
    /// <summary>
    /// Example: a FirstIndent of 12 is sent as dxStartIndent 240.
    /// </summary>
    internal void SetFirstIndent(int Value) {
      Elrevia.Vcl.RichEdit.PARAFORMAT2 Paragraph = default(Elrevia.Vcl.RichEdit.PARAFORMAT2);
      Paragraph.__Initialize__();
      InitPara(ref Paragraph);
      Paragraph.dwMask = 1;
      Paragraph.dxStartIndent = Value * 20;
      SetAttributes(ref Paragraph);
    }
    
    
    /// <summary>
    /// LeftIndent is written to dxOffset, the same field GetLeftIndent reads.
    /// </summary>
    internal void SetLeftIndent(int Value) {
      Elrevia.Vcl.RichEdit.PARAFORMAT2 Paragraph = default(Elrevia.Vcl.RichEdit.PARAFORMAT2);
      Paragraph.__Initialize__();
      InitPara(ref Paragraph);
      Paragraph.dwMask = 4;
      Paragraph.dxOffset = Value * 20;
      SetAttributes(ref Paragraph);
    }
    
    
    internal void SetRightIndent(int Value) {
      Elrevia.Vcl.RichEdit.PARAFORMAT2 Paragraph = default(Elrevia.Vcl.RichEdit.PARAFORMAT2);
      Paragraph.__Initialize__();
      InitPara(ref Paragraph);
      Paragraph.dwMask = 2;
      Paragraph.dxRightIndent = Value * 20;
      SetAttributes(ref Paragraph);
    }
    
    
    /// <summary>
    /// The indent is adjusted before numbering, and each adjustment is its own full set round trip.
    /// nsBullet raises a LeftIndent of 4 to 10 and leaves 15 alone. Ordinal 0 resets LeftIndent to
    /// 0. Other styles leave the indent unchanged.
    /// </summary>
    internal void SetNumbering(Elrevia.Vcl.ComCtrls.TNumberingStyle Value) {
      Elrevia.Vcl.RichEdit.PARAFORMAT2 Paragraph = default(Elrevia.Vcl.RichEdit.PARAFORMAT2);
      Paragraph.__Initialize__();
      if (Value != 0) {
        if (Value == TNumberingStyle.nsBullet)
          if (LeftIndent < 10)
            LeftIndent = 10;
      }
      else
        LeftIndent = 0;
      // The indent setters built their own records, so this record is still blank and is only
      // sized now.
      InitPara(ref Paragraph);
      Paragraph.dwMask = 32;
      Paragraph.wNumbering = ((ushort)(((sbyte)((byte)Value))));
      SetAttributes(ref Paragraph);
    }
    
    
    /// <summary>
    /// The current record is fetched first so that the other tab slots are sent back unchanged.
    /// With cTabCount 2, Index 5 raises the count to 5, while Index 1 leaves it at 2.
    /// </summary>
    internal void SetTab(byte Index, int Value) {
      Elrevia.Vcl.RichEdit.PARAFORMAT2 Paragraph = default(Elrevia.Vcl.RichEdit.PARAFORMAT2);
      Paragraph.__Initialize__();
      GetAttributes(ref Paragraph);
      Paragraph.rgxTabs[Index] = Value * 20;
      Paragraph.dwMask = 16;
      if (Paragraph.cTabCount < Index)
        Paragraph.cTabCount = ((short)(Index));
      SetAttributes(ref Paragraph);
    }
    
    
    /// <summary>
    /// The value is narrowed to short, so 70000 becomes 4464. The rest of the fetched record is
    /// sent back with it.
    /// </summary>
    internal void SetTabCount(int Value) {
      Elrevia.Vcl.RichEdit.PARAFORMAT2 Paragraph = default(Elrevia.Vcl.RichEdit.PARAFORMAT2);
      Paragraph.__Initialize__();
      GetAttributes(ref Paragraph);
      Paragraph.dwMask = 16;
      Paragraph.cTabCount = ((short)(Value));
      SetAttributes(ref Paragraph);
    }
    
    /// <summary>
    /// Copies property by property, and each copy is a separate read and write against both
    /// controls. Numbering is copied after LeftIndent. So a bullet source with LeftIndent 4 ends
    /// with LeftIndent 10 here, because SetNumbering raises it.
    /// </summary>
    public virtual void Assign(MarshalByRefObject Source) {
      if (Source is Elrevia.Vcl.ComCtrls.TParaAttributes) {
        Alignment = (Source as Elrevia.Vcl.ComCtrls.TParaAttributes).Alignment;
        FirstIndent = (Source as Elrevia.Vcl.ComCtrls.TParaAttributes).FirstIndent;
        LeftIndent = (Source as Elrevia.Vcl.ComCtrls.TParaAttributes).LeftIndent;
        RightIndent = (Source as Elrevia.Vcl.ComCtrls.TParaAttributes).RightIndent;
        Numbering = (Source as Elrevia.Vcl.ComCtrls.TParaAttributes).Numbering;
        // Copies all 32 slots, indices 0 to 31, through the indexer. Each write goes through
        // SetTab, which can raise TabCount up to the slot index.
        int I = 0;
        do {
          this[((byte)(I))] = (Source as Elrevia.Vcl.ComCtrls.TParaAttributes)[((byte)(I))];
          I += 1;
        } while (!(I == 32));
      }
      else
        Elrevia.Vcl.TPersistentHelper.Assign(this, Source);
    }

    /// <summary>
    /// No value is cached. Every read of these properties asks the control again.
    /// </summary>
    [System.ComponentModel.BrowsableAttribute(false)]
    public Elrevia.Vcl.Classes.TAlignment Alignment {
      get {
        return GetAlignment();
      }

      set {
        SetAlignment(value);
      }
    }
    
    [System.ComponentModel.BrowsableAttribute(false)]
    public int FirstIndent {
      get {
        return GetFirstIndent();
      }

      set {
        SetFirstIndent(value);
      }
    }
    
    [System.ComponentModel.BrowsableAttribute(false)]
    public int LeftIndent {
      get {
        return GetLeftIndent();
      }

      set {
        SetLeftIndent(value);
      }
    }
    
    [System.ComponentModel.BrowsableAttribute(false)]
    public Elrevia.Vcl.ComCtrls.TNumberingStyle Numbering {
      get {
        return GetNumbering();
      }

      set {
        SetNumbering(value);
      }
    }
    
    [System.ComponentModel.BrowsableAttribute(false)]
    public int RightIndent {
      get {
        return GetRightIndent();
      }

      set {
        SetRightIndent(value);
      }
    }
    
    /// <summary>
    /// The indexer is exposed under the name Tab. Reads and writes map to GetTab and SetTab with
    /// the same byte index.
    /// </summary>
    [System.ComponentModel.BrowsableAttribute(false)]
    [System.Runtime.CompilerServices.IndexerName("Tab")]
    public int this[byte Index] {
      get {
        return GetTab(Index);
      }

      set {
        SetTab(Index, value);
      }
    }
    
    [System.ComponentModel.BrowsableAttribute(false)]
    public int TabCount {
      get {
        return GetTabCount();
      }

      set {
        SetTabCount(value);
      }
    }
    
    /// <summary>
    /// TPersistentHelper.Create runs before the owner is stored.
    /// </summary>
    public TParaAttributes(TCustomRichEdit AOwner) : base() {
      Elrevia.Vcl.TPersistentHelper.Create(this);
      RichEdit = AOwner;
    }
    
    
    /// <summary>
    /// Class-reference object for TParaAttributes. Its static constructor creates the shared
    /// Instance and forces TParaAttributes' own static constructor to run.
    /// </summary>
    [System.CLSCompliantAttribute(false)]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public class TParaAttributesClass : Elrevia.Delphi.ClassReference {
      public             TParaAttributesClass () : base() {
        FInstanceTypeHandle = typeof(Elrevia.Vcl.ComCtrls.TParaAttributes).TypeHandle;
      }

      public static Elrevia.Vcl.ComCtrls.TParaAttributes.TParaAttributesClass Instance;
      static             TParaAttributesClass () {
        Instance = new Elrevia.Vcl.ComCtrls.TParaAttributes.TParaAttributesClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ComCtrls.TParaAttributes).TypeHandle);
      }
      
      /// <summary>
      /// Requires the owning control, because the attribute object reaches the text only through
      /// that owner.
      /// </summary>
      public virtual object CreateInstance (Elrevia.Vcl.ComCtrls.TCustomRichEdit AOwner) {
        return new Elrevia.Vcl.ComCtrls.TParaAttributes(AOwner);
      }
    }

    /// <summary>
    /// Persistence members forward to TPersistentHelper. The explicit IPersistent implementations
    /// call the virtual versions, so overrides are honoured through the interface too.
    /// </summary>
    protected internal virtual void AssignTo(MarshalByRefObject Dest) {
      Elrevia.Vcl.TPersistentHelper.AssignTo(this, Dest);
    }

    void Elrevia.Vcl.Classes.IPersistent.AssignTo(MarshalByRefObject Dest) {
      AssignTo(Dest);
    }

    protected internal virtual void DefineProperties(Elrevia.Vcl.TFiler Filer) {
      Elrevia.Vcl.TPersistentHelper.DefineProperties(this, Filer);
    }

    void Elrevia.Vcl.Classes.IPersistent.DefineProperties(Elrevia.Vcl.TFiler Filer) {
      DefineProperties(Filer);
    }

    protected internal virtual MarshalByRefObject GetOwner() {
      return Elrevia.Vcl.TPersistentHelper.GetOwner(this);
    }

    MarshalByRefObject Elrevia.Vcl.Classes.IPersistent.GetOwner() {
      return GetOwner();
    }

    public virtual string GetNamePath() {
      return Elrevia.Vcl.TPersistentHelper.GetNamePath(this);
    }

    public virtual Elrevia.Vcl.Classes.IDesignerNotify GetRootDesigner() {
      return Elrevia.Vcl.TPersistentHelper.GetRootDesigner(this);
    }

    public void Free() {
      Elrevia.Delphi.TObjectHelper.Free(this);
    }

    [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.TClass))]
    public Elrevia.Delphi.ClassReference ClassType() {
      return Elrevia.Delphi.TObjectHelper.ClassType(this);
    }

    /// <summary>
    /// Class-level queries take the class reference as Self and forward to TObjectHelper.
    /// </summary>
    public static string ClassName(Elrevia.Vcl.ComCtrls.TParaAttributes.TParaAttributesClass Self) {
      return Elrevia.Delphi.TObjectHelper.ClassName(Self);
    }

    public static bool ClassNameIs(Elrevia.Vcl.ComCtrls.TParaAttributes.TParaAttributesClass Self, [System.Runtime.InteropServices.InAttribute()] string Name) {
      return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
    }

    [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.TClass))]
    public static Elrevia.Delphi.ClassReference ClassParent(Elrevia.Vcl.ComCtrls.TParaAttributes.TParaAttributesClass Self) {
      return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
    }

    public static System.Type ClassInfo(Elrevia.Vcl.ComCtrls.TParaAttributes.TParaAttributesClass Self) {
      return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
    }

    public static bool InheritsFrom(Elrevia.Vcl.ComCtrls.TParaAttributes.TParaAttributesClass Self, Elrevia.Delphi.ClassReference AClass) {
      return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
    }

    public static System.Reflection.MemberInfo MethodAddress(Elrevia.Vcl.ComCtrls.TParaAttributes.TParaAttributesClass Self, [System.Runtime.InteropServices.InAttribute()] string AName) {
      return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
    }

    public static string MethodName(Elrevia.Vcl.ComCtrls.TParaAttributes.TParaAttributesClass Self, System.Reflection.MemberInfo ACode) {
      return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
    }

    public object FieldAddress([System.Runtime.InteropServices.InAttribute()] string AName) {
      return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message) {
      Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
    }

    /// <summary>
    /// Makes sure the ComCtrls Unit static constructor has run before this type is used.
    /// </summary>
    static             TParaAttributes () {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ComCtrls.Unit).TypeHandle);
    }
  }
  
  /// <summary>
  /// Line list over the owner's text. Line reads, writes, inserts and deletes are done with
  /// character ranges on the live control, so nothing is stored here except the converter and the
  /// plain-text flag.
  /// </summary>
  internal class TRichEditStrings : Elrevia.Vcl.TStrings, System.IDisposable {
    internal TCustomRichEdit RichEdit;
    internal bool FPlainText;
    /// <summary>
    /// Stays null until LoadFromFile or SaveToFile creates one. Once created, it is kept and reused
    /// by later stream calls until Dispose. While it is null, each stream call creates and frees a
    /// temporary converter.
    /// </summary>
    internal TConversion FConverter;
    /// <summary>
    /// Guards Dispose so the converter is freed at most once.
    /// </summary>
    protected internal bool Disposed_;

    /// <summary>
    /// Reads the current mask with message 1083, changes only bit 0x0001, and writes the result
    /// back with message 1093. For example, mask 0x5 becomes 0x4 when disabling.
    /// </summary>
    internal void EnableChange([System.Runtime.InteropServices.InAttribute()] bool Value) {
      var Control = RichEdit;
      int Mask;
      // Setting or clearing a single bit keeps every other bit of the mask as it was.
      if (Value)
        Mask = Unit.SendMessage(Control.Handle, 1083, 0, 0) | 0x0001;
      else
        Mask = Unit.SendMessage(Control.Handle, 1083, 0, 0) & ~ 0x0001;
      Unit.SendMessage(Control.Handle, 1093, 0, Mask);
    }
    
    
    /// <summary>
    /// The reply of message 196 is the text length, read into a buffer capped at 8192 characters.
    /// </summary>
    protected internal override string Get(int Index) {
      int Result = default;
      string S = default;
      Result = Elrevia.Vcl.Messages.Unit.SendGetTextMessage(RichEdit.Handle, 196, Index, ref S, 8192, true);
      // A trailing '\r' is cut off, so "abc\r" with length 4 returns "abc".
      if (Result >= 1) {
        if (S[Result - 1] == '\r') {
          int Len = Result - 1;
          if ((object)S == null)
            S = string.Empty;
          if (Len > S.Length)
            S = S.PadRight(Len);
          else
            S = S.Substring(0, Len);
        }
      }
      return S;
    }
    
    
    /// <summary>
    /// Result starts as the reply of message 186. Message 187 is asked about index Result - 1, and
    /// if message 193 then replies 0 for that position, Result drops by one. For example, two
    /// reported lines with an empty last one count as 1.
    /// </summary>
    protected internal override int GetCount() {
      int Result = default;
      int Index = default;
      Result = Unit.SendMessage(RichEdit.Handle, 186, 0, 0);
      Index = Unit.SendMessage(RichEdit.Handle, 187, Result - 1, 0);
      if (Unit.SendMessage(RichEdit.Handle, 193, Index, 0) == 0)
        Result -= 1;
      return Result;
    }
    
    
    /// <summary>
    /// The range runs from cpMin to cpMin plus the reply of message 193. It is sent with message
    /// 1079, and S then goes out with message 194. A negative Index, or a cpMin of -1, changes
    /// nothing.
    /// </summary>
    protected internal override void Put(int Index, [System.Runtime.InteropServices.InAttribute()] string S) {
      Elrevia.Vcl.RichEdit._charrange Range = default(Elrevia.Vcl.RichEdit._charrange);
      if (Index >= 0) {
        Range.cpMin = Unit.SendMessage(RichEdit.Handle, 187, Index, 0);
        if (Range.cpMin != -1) {
          Range.cpMax = Range.cpMin + Unit.SendMessage(RichEdit.Handle, 193, Range.cpMin, 0);
          Elrevia.Vcl.Messages.Unit.SendStructMessage(RichEdit.Handle, 1079, 0, Range);
          Elrevia.Vcl.Messages.Unit.SendTextMessage(RichEdit.Handle, 194, 0, S);
        }
      }
    }
    
    
    /// <summary>
    /// Message 11 carries 0 while an update begins and 1 when it ends, and is sent only while the
    /// control is showing. Ending an update always refreshes the control and performs message
    /// 45074.
    /// </summary>
    protected internal override void SetUpdateState(bool Updating) {
      if (RichEdit.Showing)
        Unit.SendMessage(RichEdit.Handle, 11, ((Updating)? 0 : 1), 0);
      if (!Updating) {
        RichEdit.Refresh();
        RichEdit.Perform(45074, 0, 0);
      }
    }
    
    
    /// <summary>
    /// The change bit is cleared around the base call. The finally block then sets it, not back to
    /// its earlier state, even if SetTextStr throws.
    /// </summary>
    protected internal override void SetTextStr([System.Runtime.InteropServices.InAttribute()] string Value) {
      EnableChange(false);
      try {
        base.SetTextStr(Value);
      }
      finally {
        EnableChange(true);
      }
    }
    
    public override void Clear() {
      RichEdit.Clear();
    }
    
    /// <summary>
    /// OnSelectionChange is silenced for the whole bulk add and restored in finally, even if adding
    /// fails.
    /// </summary>
    public override void AddStrings(Elrevia.Vcl.TStrings Strings) {
      var SaveChange = RichEdit.OnSelectionChange;
      RichEdit.OnSelectionChange = null;
      try {
        base.AddStrings(Strings);
      }
      finally {
        RichEdit.OnSelectionChange = SaveChange;
      }
    }
    
    /// <summary>
    /// cpMax is the start of the next line, so the line break goes with the line. On the last line,
    /// where the next start is -1, the range falls back to cpMin plus the reply of message 193.
    /// </summary>
    public override void Delete(int Index) {
      Elrevia.Vcl.RichEdit._charrange Range = default(Elrevia.Vcl.RichEdit._charrange);
      if (Index >= 0) {
        Range.cpMin = Unit.SendMessage(RichEdit.Handle, 187, Index, 0);
        if (Range.cpMin != -1) {
          Range.cpMax = Unit.SendMessage(RichEdit.Handle, 187, Index + 1, 0);
          if (Range.cpMax == -1)
            Range.cpMax = Range.cpMin + Unit.SendMessage(RichEdit.Handle, 193, Range.cpMin, 0);
          Elrevia.Vcl.Messages.Unit.SendStructMessage(RichEdit.Handle, 1079, 0, Range);
          Elrevia.Vcl.Messages.Unit.SendTextMessage(RichEdit.Handle, 194, 0, "");
        }
      }
    }
    
    /// <summary>
    /// Inserting before an existing line uses "%s\r" at that line's start. Past the end, it appends
    /// "\r%s" after the previous line. It returns without change when that previous line is missing
    /// or has length 0.
    /// </summary>
    public override void Insert(int Index, [System.Runtime.InteropServices.InAttribute()] string S) {
      int Len = default;
      Elrevia.Vcl.RichEdit._charrange Range = default(Elrevia.Vcl.RichEdit._charrange);
      if (Index >= 0) {
        Range.cpMin = Unit.SendMessage(RichEdit.Handle, 187, Index, 0);
        string Fmt = default;
        // A non-negative reply means line Index exists, so the new text and its break go right in
        // front of it.
        if (Range.cpMin >= 0)
          Fmt = "%s\r";
        else {
          // Example: if the previous line starts at 20 and has length 5, the insertion point
          // becomes 25.
          Range.cpMin = Unit.SendMessage(RichEdit.Handle, 187, Index - 1, 0);
          if (Range.cpMin < 0) {
            return ;
          }
          Len = Unit.SendMessage(RichEdit.Handle, 193, Range.cpMin, 0);
          if (Len == 0) {
            return ;
          }
          Range.cpMin = Range.cpMin + Len;
          Fmt = "\r%s";
        }
        Range.cpMax = Range.cpMin;
        Elrevia.Vcl.Messages.Unit.SendStructMessage(RichEdit.Handle, 1079, 0, Range);
        // With S "xy" and Fmt "%s\r", ML is "xy\r", three characters long.
        string ML = Elrevia.Vcl.SysUtils.Unit.Format(Fmt, new object[] { S });
        Elrevia.Vcl.Messages.Unit.SendTextMessage(RichEdit.Handle, 194, 0, ML);
        // After a successful insert, SelStart should sit just past the new text: cpMax 10 plus
        // length 3 gives 13. Any other value raises EOutOfResources with sRichEditInsertError.
        if (RichEdit.SelStart != Range.cpMax + ((ML != null) ? ML.Length : 0))
          throw new Elrevia.Vcl.EOutOfResources(Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.ComStrs.Unit), "Elrevia.Vcl.ComStrs:sRichEditInsertError"));
      }
    }
    
    /// <summary>
    /// The extension picks the converter class, which is then used while the base class streams the
    /// file.
    /// </summary>
    public override void LoadFromFile([System.Runtime.InteropServices.InAttribute()] string FileName, System.Text.Encoding Encoding) {
      int I = default;
      // Ext is lowercased, then shortened by one character with DeleteChars, before it is compared
      // with each format's Extension.
      string Ext = Elrevia.Vcl.SysUtils.Unit.WideLowerCase(Elrevia.Vcl.SysUtils.Unit.ExtractFileExt(FileName));
      Elrevia.Delphi.System.Unit.DeleteChars(ref Ext, 1, 1);
      TConversionFormat F = Unit.TextConversionFormat;
      int Stop = Unit.ConversionFormatList.Count - 1;
      if (Stop >= 0)
        do {
          // Linear search where the first case-insensitive match wins. With no match,
          // TextConversionFormat stays the choice.
          if (Elrevia.Delphi.System.Unit.CompareText(((TConversionFormat)Unit.ConversionFormatList[I]).Extension, Ext) == 0) {
            F = (TConversionFormat)Unit.ConversionFormatList[I];
            break;
          }
          I += 1;
        } while (I != Stop + 1);
      // A converter kept from an earlier call is reused, and the newly found format is ignored in
      // that case.
      if (FConverter == null)
        FConverter = (F.ConversionClass.CreateInstance() as TConversion);
      try {
        base.LoadFromFile(FileName, Encoding);
      }
      catch (Exception E) {
        // Records the unwrapped exception as CurrentException, frees and clears the converter,
        // then rethrows the original exception.
        object error__1 = ((E is RuntimeWrappedException)? ((RuntimeWrappedException)E).WrappedException : E);
        Elrevia.Delphi.System.Unit.CurrentException = error__1;
        FConverter.Free();
        FConverter = null;
        throw ;
      }
      // Runs only after a successful load. It sets the maximum length to 2147483632.
      RichEdit.DoSetMaxLength(2147483632);
    }
    
    /// <summary>
    /// Streams the control's contents in through StreamLoad. A first attempt that fails in
    /// formatted mode is retried once in plain-text mode.
    /// </summary>
    public override void LoadFromStream(Elrevia.Vcl.TStream Stream, System.Text.Encoding Encoding) {
      // With no Encoding given, preambles are checked in the order UTF-16 little endian, UTF-16
      // big endian, UTF-8, and Encoding.Default is used otherwise.
      if (Encoding == null) if (Unit.ContainsPreamble(Stream, System.Text.Encoding.Unicode.GetPreamble())) Encoding = System.Text.Encoding.Unicode; else if (Unit.ContainsPreamble(Stream, System.Text.Encoding.BigEndianUnicode.GetPreamble())) Encoding = System.Text.Encoding.BigEndianUnicode; else if (Unit.ContainsPreamble(Stream, System.Text.Encoding.UTF8.GetPreamble())) Encoding = System.Text.Encoding.UTF8; else Encoding = System.Text.Encoding.Default;
      Elrevia.Vcl.ComCtrls.TRichEditStreamInfo Info = default;
      Info.Stream=Stream;
      TConversion client = ((FConverter != null)? FConverter : (RichEdit.DefaultConverter.CreateInstance() as TConversion));
      Info.Converter=client;
      Info.PlainText=PlainText;
      Info.Encoding=Encoding;
      try {
        // Info is a struct, so the handle holds a boxed copy. Later edits to Info reach the
        // callback only when reassigned through h.Target.
        GCHandle h = GCHandle.Alloc(Info);
        try {
          Elrevia.Vcl.RichEdit._editstream es = default(Elrevia.Vcl.RichEdit._editstream);
          // The handle value, narrowed to int, is the cookie StreamLoad receives to find Info.
          es.dwCookie=((int)((IntPtr)h));
          es.pfnCallback=Elrevia.Vcl.ComCtrls.Unit.StreamLoad;
          es.dwError=0;
          int Position = (int)Stream.Position;
          int Flags;
          // Flags 0x11 is used for plain text and 2 otherwise. Only Flags 2 is checked for an
          // error and retried.
          if (PlainText) Flags = 0x11;
          else Flags = 2;
          object Boxed = es;
          int Size = Elrevia.Vcl.Messages.Unit.SendGetStructMessage(RichEdit.Handle, 1097, Flags, ref Boxed, true);
          es = (Elrevia.Vcl.RichEdit._editstream)Boxed;
          // The stream is rewound to the saved Position so the retry reads the same bytes. Flags 2
          // means PlainText was false, so the retry uses 0x11 with Info.PlainText true.
          if ((Flags == 2) && (es.dwError != 0)) {
            Stream.Position = Position;
            if (PlainText) Flags = 2;
            else Flags = 0x11;
            Info.PlainText = !PlainText;
            // Replaces the boxed copy so StreamLoad sees the flipped PlainText.
            h.Target = Info;
            Boxed = es;
            Size = Elrevia.Vcl.Messages.Unit.SendGetStructMessage(RichEdit.Handle, 1097, Flags, ref Boxed, true);
            es = (Elrevia.Vcl.RichEdit._editstream)Boxed;
            if (es.dwError != 0)
              throw new Elrevia.Vcl.EOutOfResources(Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.ComStrs.Unit), "Elrevia.Vcl.ComStrs:sRichEditLoadFail"));
          }
        }
        finally {;
          // The handle is freed even when loading throws, so the boxed Info is not kept alive.
          h.Free();
        }
      }
      finally {;
        // Only a temporary converter is freed here. A converter held in FConverter stays for later
        // calls.
        if (FConverter == null) Info.Converter.Free();
      }
    }
    
    /// <summary>
    /// Picks the converter by extension in the same way as LoadFromFile, and on failure frees and
    /// clears it before rethrowing.
    /// </summary>
    public override void SaveToFile([System.Runtime.InteropServices.InAttribute()] string FileName, System.Text.Encoding Encoding) {
      int I = default;
      string Ext = Elrevia.Vcl.SysUtils.Unit.WideLowerCase(Elrevia.Vcl.SysUtils.Unit.ExtractFileExt(FileName));
      Elrevia.Delphi.System.Unit.DeleteChars(ref Ext, 1, 1);
      TConversionFormat F = Unit.TextConversionFormat;
      int Stop = Unit.ConversionFormatList.Count - 1;
      if (Stop >= 0)
        do {
          if (Elrevia.Delphi.System.Unit.CompareText(((TConversionFormat)Unit.ConversionFormatList[I]).Extension, Ext) == 0) {
            F = (TConversionFormat)Unit.ConversionFormatList[I];
            break;
          }
          I += 1;
        } while (I != Stop + 1);
      if (FConverter == null)
        FConverter = (F.ConversionClass.CreateInstance() as TConversion);
      try {
        base.SaveToFile(FileName, Encoding);
      }
      catch (Exception E) {
        object error__1 = ((E is RuntimeWrappedException)? ((RuntimeWrappedException)E).WrappedException : E);
        Elrevia.Delphi.System.Unit.CurrentException = error__1;
        FConverter.Free();
        FConverter = null;
        throw ;
      }
    }
    
    /// <summary>
    /// Streams the control's contents out through StreamSave in one attempt. A nonzero dwError
    /// raises EOutOfResources with sRichEditSaveFail.
    /// </summary>
    public override void SaveToStream(Elrevia.Vcl.TStream Stream, System.Text.Encoding Encoding) {
      TConversion client = ((FConverter != null)? FConverter : (RichEdit.DefaultConverter.CreateInstance() as TConversion));
      try {
        Elrevia.Vcl.ComCtrls.TRichEditStreamInfo Info = default;
        Info.Stream=Stream;
        Info.Converter=client;
        Info.PlainText=PlainText;
        Info.Encoding=Encoding;
        GCHandle h = GCHandle.Alloc(Info);
        try {
          Elrevia.Vcl.RichEdit._editstream es = default(Elrevia.Vcl.RichEdit._editstream);
          es.dwCookie=((int)((IntPtr)h));
          es.pfnCallback=Elrevia.Vcl.ComCtrls.Unit.StreamSave;
          es.dwError=0;
          int Flags;
          // In plain-text mode, the encoding's preamble is written straight to the stream before
          // the control's text, so the file starts with it. An empty or null preamble writes
          // nothing.
          if (PlainText) {
            Flags = 0x11;
            if (Encoding != null) {
              byte[] Preamble = Encoding.GetPreamble();
              if (((Preamble != null) ? Preamble.Length : 0) > 0)
                Stream.WriteBuffer(Preamble, (Preamble != null) ? Preamble.Length : 0);
            }
          }
          else Flags = 2;
          object Boxed = es;
          int Size = Elrevia.Vcl.Messages.Unit.SendGetStructMessage(RichEdit.Handle, 1098, Flags, ref Boxed, true);
          es = (Elrevia.Vcl.RichEdit._editstream)Boxed;
          if (es.dwError != 0)
            throw new Elrevia.Vcl.EOutOfResources(Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.ComStrs.Unit), "Elrevia.Vcl.ComStrs:sRichEditSaveFail"));
        }
        finally {;
          h.Free();
        }
      }
      finally {;
        // Frees the converter only if it was created for this call.
        if (FConverter == null) client.Free();
      }
    }
    
    /// <summary>
    /// Plain field. It chooses the stream flags and the PlainText value passed to the callbacks.
    /// </summary>
    [System.ComponentModel.BrowsableAttribute(false)]
    public bool PlainText {
      get {
        return FPlainText;
      }

      set {
        FPlainText = value;
      }
    }

    /// <summary>
    /// Frees FConverter once and marks the object, so later calls do nothing.
    /// </summary>
    public virtual void Dispose() {
      if (!Disposed_) {
        FConverter.Free();
        Disposed_ = true;
      }
    }
    
    /// <summary>
    /// Class-reference object whose parent is TStringsClass.Instance. Its static constructor
    /// creates Instance and runs TRichEditStrings' static constructor.
    /// </summary>
    [System.CLSCompliantAttribute(false)]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    protected internal class TRichEditStringsClass : Elrevia.Vcl.TStrings.TStringsClass {
      public             TRichEditStringsClass () : base() {
        FInstanceTypeHandle = typeof(Elrevia.Vcl.ComCtrls.TRichEditStrings).TypeHandle;
        FClassParent = Elrevia.Vcl.TStrings.TStringsClass.Instance;
      }

      public static Elrevia.Vcl.ComCtrls.TRichEditStrings.TRichEditStringsClass Instance;
      static             TRichEditStringsClass () {
        Instance = new Elrevia.Vcl.ComCtrls.TRichEditStrings.TRichEditStringsClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ComCtrls.TRichEditStrings).TypeHandle);
      }
      
      /// <summary>
      /// The parameterless constructor leaves RichEdit null until the owner assigns it.
      /// </summary>
      public override object CreateInstance () {
        return new Elrevia.Vcl.ComCtrls.TRichEditStrings();
      }
    }
    
    /// <summary>
    /// Makes sure the ComCtrls Unit static constructor has run before this type is used.
    /// </summary>
    static             TRichEditStrings () {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ComCtrls.Unit).TypeHandle);
    }
  }
  
  /// <summary>
  /// State handed to StreamLoad or StreamSave through the GCHandle cookie: the converter, the
  /// target stream, the plain-text mode and the encoding.
  /// </summary>
  [System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Auto)]
  public struct TRichEditStreamInfo {
    public TConversion Converter;
    public Elrevia.Vcl.TStream Stream;
    public bool PlainText;
    public System.Text.Encoding Encoding;

    static             TRichEditStreamInfo () {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ComCtrls.Unit).TypeHandle);
    }
  }
}
