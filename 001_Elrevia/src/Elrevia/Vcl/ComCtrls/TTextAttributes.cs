/*
 * Exposes the character formatting of a rich edit control as font-like properties, either for the
 * current selection or for the control's default format, as chosen by FType. Each getter builds a
 * fresh CHARFORMAT2, has GetAttributes fill it through EM_GETCHARFORMAT, and converts one field.
 * Each setter fills a fresh CHARFORMAT2 with a dwMask naming the attributes it changes and hands
 * it to SetAttributes, which sends EM_SETCHARFORMAT. Nothing is cached, so every property read or
 * write is a round trip to the control, and neither direction reaches the control while its window
 * handle is not allocated. Assign and AssignTo copy properties between an instance and a TFont or
 * another instance, and the remaining members forward persistence and class-reference behaviour to
 * shared helper types.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using Elrevia.Vcl;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.RichEdit;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Buttons;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.CommCtrl;

namespace Elrevia.Vcl.ComCtrls {
  /// <summary>
  /// Derives from MarshalByRefObject and implements IPersistent itself, so the persistent and
  /// object behaviour comes from explicit forwarding members further down rather than from a base
  /// class.
  /// </summary>
  public class TTextAttributes
    :
      System.MarshalByRefObject, Elrevia.Vcl.Classes.IPersistent
  {
    /// <summary>
    /// Owning control. Every message goes to its Handle, and the Height conversions read its
    /// FScreenLogPixels, so it must be set before any property is used.
    /// </summary>
    internal TCustomRichEdit RichEdit;
    /// <summary>
    /// Decides the target of every message: atSelected addresses the selection, and any other value
    /// addresses the control's default format.
    /// </summary>
    internal TAttributeType FType;
    
    /// <summary>
    /// Fills Format from the control. cbSize is set first so the struct carries its size. When no
    /// handle exists, Format comes back with only cbSize changed, so callers that start from a new
    /// struct see zeros; for example, GetSize then yields 0.
    /// </summary>
    internal void GetAttributes(ref Elrevia.Vcl.RichEdit.CHARFORMAT2 Format) {
      InitFormat(ref Format);
      if (RichEdit.HandleAllocated()) {
        uint _temp_2 = RichEdit.Handle;
        int _temp_3 = (int)Elrevia.Vcl.Messages.Unit.EM_GETCHARFORMAT;
        // wParam is 1 for the selection and 0 for the default format.
        int _temp_4 = FType == TAttributeType.atSelected?1:0;
        // The struct is boxed because SendGetStructMessage takes it as ref object. The filled copy
        // is unboxed back into Format afterwards; without that step the caller would keep the
        // unfilled struct.
        object _temp_1 = Format;
        int tempResult = 
          Elrevia.Vcl.Messages.Unit.SendGetStructMessage(_temp_2, (uint)_temp_3, _temp_4, ref _temp_1, true);
        Format = ((Elrevia.Vcl.RichEdit.CHARFORMAT2)_temp_1)
        ;
      }
      
    }
    
    internal Elrevia.Vcl.TFontCharset GetCharset() {
      Elrevia.Vcl.RichEdit.CHARFORMAT2 Format;
      Format = new Elrevia.Vcl.RichEdit.CHARFORMAT2();
      GetAttributes(ref Format);
      // The charset byte is widened to int before the cast to TFontCharset.
      return (Elrevia.Vcl.TFontCharset)(int)Format.bCharSet;
    }
    
    internal Elrevia.Vcl.TColor GetColor() {
      Elrevia.Vcl.RichEdit.CHARFORMAT2 Format;
      Format = new Elrevia.Vcl.RichEdit.CHARFORMAT2();
      GetAttributes(ref Format);
      // When this bit of dwEffects is set, the method returns the same sentinel value that
      // SetColor turns into CFE_AUTOCOLOR. Automatic color therefore reads back as that sentinel
      // instead of as crTextColor.
      if ((Format.dwEffects & 1073741824) != 0) {
        return (Elrevia.Vcl.TColor)(-16777208);
      }
      else {
        return (Elrevia.Vcl.TColor)(int)Format.crTextColor;
      }
    }
    
    /// <summary>
    /// Reports which attributes are uniform across the selection: after EM_GETCHARFORMAT on the
    /// selection, a dwMask bit that stays set means that attribute has one value throughout. It
    /// answers only for atSelected with an allocated handle; otherwise it returns the empty set.
    /// </summary>
    internal TConsistentAttributes GetConsistentAttributes() {
      TConsistentAttributes tempResult = (TConsistentAttributes)(0);
      int _temp_1;
      Elrevia.Vcl.RichEdit.CHARFORMAT2 Format;
      Format = new Elrevia.Vcl.RichEdit.CHARFORMAT2();
      if (RichEdit.HandleAllocated() && FType == TAttributeType.atSelected
      ) {
        InitFormat(ref Format);
        uint _temp_4 = RichEdit.Handle;
        int _temp_5 = (int)Elrevia.Vcl.Messages.Unit.EM_GETCHARFORMAT;
        int _temp_6 = FType == TAttributeType.atSelected?1:0;
        object _temp_3 = Format;
        _temp_1 = Elrevia.Vcl.Messages.Unit.SendGetStructMessage(_temp_4, 
          (uint)_temp_5, _temp_6, ref _temp_3, true);
        Format = ((Elrevia.Vcl.RichEdit.CHARFORMAT2)_temp_3);
        // Each mask bit maps to one flag. For example, a selection mixing bold and plain text
        // clears CFM_BOLD, so caBold is left out of the result.
        if ((Format.dwMask & Elrevia.Vcl.RichEdit.Unit.CFM_BOLD) != 0) {
          tempResult |= TConsistentAttributes.caBold;
        }
        
        if ((Format.dwMask & Elrevia.Vcl.RichEdit.Unit.CFM_COLOR) != 0) {
          tempResult |= TConsistentAttributes.caColor;
        }
        
        if ((Format.dwMask & Elrevia.Vcl.RichEdit.Unit.CFM_FACE) != 0) {
          tempResult |= TConsistentAttributes.caFace;
        }
        
        if ((Format.dwMask & Elrevia.Vcl.RichEdit.Unit.CFM_ITALIC) != 0) {
          tempResult |= TConsistentAttributes.caItalic;
        }
        
        if ((Format.dwMask & Elrevia.Vcl.RichEdit.Unit.CFM_SIZE) != 0) {
          tempResult |= TConsistentAttributes.caSize;
        }
        
        if ((Format.dwMask & Elrevia.Vcl.RichEdit.Unit.CFM_STRIKEOUT) != 0) 
        {
          tempResult |= TConsistentAttributes.caStrikeOut;
        }
        
        if ((Format.dwMask & Elrevia.Vcl.RichEdit.Unit.CFM_UNDERLINE) != 0) {
          tempResult |= TConsistentAttributes.caUnderline;
        }
        
        if ((Format.dwMask & Elrevia.Vcl.RichEdit.Unit.CFM_PROTECTED) != 0) 
        {
          tempResult |= TConsistentAttributes.caProtected;
        }
        
      }
      
      return tempResult;
    }
    
    /// <summary>
    /// Converts points to pixels at the control's screen resolution: Size 12 at 96 pixels per inch
    /// gives 12 * 96 / 72 = 16.
    /// </summary>
    internal int GetHeight() {
      return Elrevia.Vcl.Windows.Unit.MulDiv(Size, RichEdit.FScreenLogPixels, 72);
    }
    
    [return: Elrevia.Vcl.TFontName()]
    internal string GetName() {
      Elrevia.Vcl.RichEdit.CHARFORMAT2 Format;
      Format = new Elrevia.Vcl.RichEdit.CHARFORMAT2();
      GetAttributes(ref Format);
      return Format.szFaceName;
    }
    
    internal Elrevia.Vcl.TFontPitch GetPitch() {
      Elrevia.Vcl.RichEdit.CHARFORMAT2 Format;
      Format = new Elrevia.Vcl.RichEdit.CHARFORMAT2();
      GetAttributes(ref Format);
      // Only the low two bits carry pitch: 0 is default, 1 is fixed and 2 is variable. The
      // remaining value 3 falls through to fpDefault below.
      switch ((byte)(Format.bPitchAndFamily & 3u)) {
        case 0:
          return Elrevia.Vcl.TFontPitch.fpDefault;
        
        case 2:
          return Elrevia.Vcl.TFontPitch.fpVariable;
        
        case 1:
          return Elrevia.Vcl.TFontPitch.fpFixed;
      }
      return Elrevia.Vcl.TFontPitch.fpDefault;
    }
    
    internal bool GetProtected() {
      Elrevia.Vcl.RichEdit.CHARFORMAT2 Format;
      Format = new Elrevia.Vcl.RichEdit.CHARFORMAT2();
      GetAttributes(ref Format);
      if ((Format.dwEffects & Elrevia.Vcl.RichEdit.Unit.CFE_PROTECTED) != 0) 
      {
        return true;
      }
      else {
        return false;
      }
      
    }
    
    internal int GetSize() {
      Elrevia.Vcl.RichEdit.CHARFORMAT2 Format;
      Format = new Elrevia.Vcl.RichEdit.CHARFORMAT2();
      GetAttributes(ref Format);
      // yHeight is in twentieths of a point, and integer division truncates: 240 gives 12, and 250
      // also gives 12.
      return Format.yHeight / 20;
    }
    
    /// <summary>
    /// Builds the set from the four effect bits tested below; any other bits in dwEffects are
    /// ignored.
    /// </summary>
    internal Elrevia.Vcl.TFontStyles GetStyle() {
      Elrevia.Vcl.TFontStyles tempResult = (Elrevia.Vcl.TFontStyles)(0);
      Elrevia.Vcl.RichEdit.CHARFORMAT2 Format;
      Format = new Elrevia.Vcl.RichEdit.CHARFORMAT2();
      GetAttributes(ref Format);
      if ((Format.dwEffects & Elrevia.Vcl.RichEdit.Unit.CFE_BOLD) != 0) {
        tempResult |= Elrevia.Vcl.TFontStyles.fsBold;
      }
      
      if ((Format.dwEffects & Elrevia.Vcl.RichEdit.Unit.CFE_ITALIC) != 0) {
        tempResult |= Elrevia.Vcl.TFontStyles.fsItalic;
      }
      
      if ((Format.dwEffects & Elrevia.Vcl.RichEdit.Unit.CFE_UNDERLINE) != 0) 
      {
        tempResult |= Elrevia.Vcl.TFontStyles.fsUnderline;
      }
      
      if ((Format.dwEffects & Elrevia.Vcl.RichEdit.Unit.CFE_STRIKEOUT) != 0) 
      {
        tempResult |= Elrevia.Vcl.TFontStyles.fsStrikeOut;
      }
      
      return tempResult;
    }
    
    /// <summary>
    /// Sends Format to the selection or to the default format, according to FType. With no handle
    /// the call does nothing and the change is lost, since nothing is stored on this object to
    /// apply later.
    /// </summary>
    internal void SetAttributes(ref Elrevia.Vcl.RichEdit.CHARFORMAT2 Format) {
      int _temp_1;
      if (FType == TAttributeType.atSelected) {
        _temp_1 = (int)Elrevia.Vcl.Messages.Unit.SCF_SELECTION;
      }
      else {
        _temp_1 = (int)Elrevia.Vcl.Messages.Unit.SCF_DEFAULT;
      }
      
      if (RichEdit.HandleAllocated()) {
        Elrevia.Vcl.Messages.Unit.SendStructMessage(RichEdit.Handle, (uint)
          Elrevia.Vcl.Messages.Unit.EM_SETCHARFORMAT, _temp_1, Format);
      }
      
    }
    
    internal void SetCharset(Elrevia.Vcl.TFontCharset Value) {
      Elrevia.Vcl.RichEdit.CHARFORMAT2 Format;
      Format = new Elrevia.Vcl.RichEdit.CHARFORMAT2();
      InitFormat(ref Format);
      // The mask names only the charset, so the control leaves all other attributes untouched.
      Format.dwMask = (uint)Elrevia.Vcl.RichEdit.Unit.CFM_CHARSET;
      Format.bCharSet = (byte)Value;
      SetAttributes(ref Format);
    }
    
    internal void SetColor(Elrevia.Vcl.TColor Value) {
      Elrevia.Vcl.RichEdit.CHARFORMAT2 Format;
      Format = new Elrevia.Vcl.RichEdit.CHARFORMAT2();
      InitFormat(ref Format);
      Format.dwMask = (uint)Elrevia.Vcl.RichEdit.Unit.CFM_COLOR;
      // This sentinel value requests automatic text color through CFE_AUTOCOLOR and leaves
      // crTextColor at zero. Any other value is converted by ColorToRGB before being stored in
      // crTextColor.
      if (Value == (Elrevia.Vcl.TColor)(-16777208)) {
        Format.dwEffects = (uint)Elrevia.Vcl.RichEdit.Unit.CFE_AUTOCOLOR;
      }
      else {
        Format.crTextColor = (uint)Elrevia.Vcl.Graphics.Unit.ColorToRGB(Value);
      }
      
      SetAttributes(ref Format);
    }
    
    /// <summary>
    /// Inverse of GetHeight, from pixels back to points: 16 at 96 pixels per inch gives 16 * 72 /
    /// 96 = 12, which is then stored through Size.
    /// </summary>
    internal void SetHeight(int Value) {
      Size = Elrevia.Vcl.Windows.Unit.MulDiv(Value, 72, RichEdit.FScreenLogPixels);
    }
    
    internal void SetName([Elrevia.Vcl.TFontName()] string Value) {
      Elrevia.Vcl.RichEdit.CHARFORMAT2 Format;
      Format = new Elrevia.Vcl.RichEdit.CHARFORMAT2();
      InitFormat(ref Format);
      Format.dwMask = (uint)Elrevia.Vcl.RichEdit.Unit.CFM_FACE;
      Format.szFaceName = Value;
      SetAttributes(ref Format);
    }
    
    internal void SetPitch(Elrevia.Vcl.TFontPitch Value) {
      Elrevia.Vcl.RichEdit.CHARFORMAT2 Format;
      Format = new Elrevia.Vcl.RichEdit.CHARFORMAT2();
      InitFormat(ref Format);
      // fpVariable and fpFixed map to the matching pitch constants, and any other value maps to
      // DEFAULT_PITCH.
      switch (Value) {
        
        case Elrevia.Vcl.TFontPitch.fpVariable:
          Format.bPitchAndFamily = (byte)Elrevia.Vcl.Windows.Unit.VARIABLE_PITCH;
        break;
        
        case Elrevia.Vcl.TFontPitch.fpFixed:
          Format.bPitchAndFamily = (byte)Elrevia.Vcl.Windows.Unit.FIXED_PITCH;
        break;
        default:
          Format.bPitchAndFamily = (byte)Elrevia.Vcl.Windows.Unit.DEFAULT_PITCH;
        break;
      }
      SetAttributes(ref Format);
    }
    
    internal void SetProtected(bool Value) {
      Elrevia.Vcl.RichEdit.CHARFORMAT2 Format;
      Format = new Elrevia.Vcl.RichEdit.CHARFORMAT2();
      InitFormat(ref Format);
      Format.dwMask = (uint)Elrevia.Vcl.RichEdit.Unit.CFM_PROTECTED;
      // The mask always names CFM_PROTECTED, so false leaves dwEffects at zero and thereby clears
      // protection instead of leaving it as it was.
      if (Value) {
        Format.dwEffects = (uint)Elrevia.Vcl.RichEdit.Unit.CFE_PROTECTED;
      }
      
      SetAttributes(ref Format);
    }
    
    internal void SetSize(int Value) {
      Elrevia.Vcl.RichEdit.CHARFORMAT2 Format;
      Format = new Elrevia.Vcl.RichEdit.CHARFORMAT2();
      InitFormat(ref Format);
      Format.dwMask = (uint)Elrevia.Vcl.RichEdit.Unit.CFM_SIZE;
      // Points to twentieths of a point: 12 becomes 240.
      Format.yHeight = Value * 20;
      SetAttributes(ref Format);
    }
    
    internal void SetStyle(Elrevia.Vcl.TFontStyles Value) {
      Elrevia.Vcl.RichEdit.CHARFORMAT2 Format;
      Format = new Elrevia.Vcl.RichEdit.CHARFORMAT2();
      InitFormat(ref Format);
      // All four style masks are sent together, so any style absent from Value is switched off. A
      // Value holding only fsBold sets bold and clears italic, underline and strikeout.
      Format.dwMask = (uint)Elrevia.Vcl.RichEdit.Unit.CFM_BOLD | 
        (uint)Elrevia.Vcl.RichEdit.Unit.CFM_ITALIC | (uint)Elrevia.Vcl.RichEdit.Unit.CFM_UNDERLINE
         | (uint)Elrevia.Vcl.RichEdit.Unit.CFM_STRIKEOUT;
      if ((Value & Elrevia.Vcl.TFontStyles.fsBold) != 0) {
        Format.dwEffects |= (uint)Elrevia.Vcl.RichEdit.Unit.CFE_BOLD;
      }
      
      if ((Value & Elrevia.Vcl.TFontStyles.fsItalic) != 0) {
        Format.dwEffects |= (uint)Elrevia.Vcl.RichEdit.Unit.CFE_ITALIC;
      }
      
      if ((Value & Elrevia.Vcl.TFontStyles.fsUnderline) != 0) {
        Format.dwEffects |= (uint)Elrevia.Vcl.RichEdit.Unit.CFE_UNDERLINE;
      }
      
      if ((Value & Elrevia.Vcl.TFontStyles.fsStrikeOut) != 0) {
        Format.dwEffects |= (uint)Elrevia.Vcl.RichEdit.Unit.CFE_STRIKEOUT;
      }
      
      SetAttributes(ref Format);
    }
    
    /// <summary>
    /// Sets only cbSize, to the marshalled size of CHARFORMAT2. Other fields stay as the caller
    /// left them, which is why each caller starts from a new struct.
    /// </summary>
    protected internal void InitFormat(ref Elrevia.Vcl.RichEdit.CHARFORMAT2 Format
    ) {
      Format.cbSize = (uint)System.Runtime.InteropServices.Marshal.SizeOf(
        typeof(Elrevia.Vcl.RichEdit.CHARFORMAT2));
    }
    
    /// <summary>
    /// Into a TFont it copies all six font properties. Into another TTextAttributes it copies
    /// Color, Name, Charset, Style and Pitch. Any other target goes to TPersistentHelper.AssignTo.
    /// Each property read here is a separate query of this control.
    /// </summary>
    protected internal virtual void AssignTo(
      System.MarshalByRefObject Dest
    ) {
      if (Dest is Elrevia.Vcl.TFont) {
        ((Elrevia.Vcl.TFont)Dest).Color = Color;
        ((Elrevia.Vcl.TFont)Dest).Name = Name;
        ((Elrevia.Vcl.TFont)Dest).Charset = Charset;
        ((Elrevia.Vcl.TFont)Dest).Style = Style;
        ((Elrevia.Vcl.TFont)Dest).Size = Size;
        ((Elrevia.Vcl.TFont)Dest).Pitch = Pitch;
      }
      else if (Dest is Elrevia.Vcl.ComCtrls.TTextAttributes) {
        ((Elrevia.Vcl.ComCtrls.TTextAttributes)Dest).Color = Color;
        ((Elrevia.Vcl.ComCtrls.TTextAttributes)Dest).Name = Name;
        ((Elrevia.Vcl.ComCtrls.TTextAttributes)Dest).Charset = Charset;
        ((Elrevia.Vcl.ComCtrls.TTextAttributes)Dest).Style = Style;
        ((Elrevia.Vcl.ComCtrls.TTextAttributes)Dest).Pitch = Pitch;
      }
      else 
        Elrevia.Vcl.TPersistentHelper.AssignTo(this, Dest);
    }
    
    /// <summary>
    /// Explicit interface member that forwards to the virtual method, so calls made through
    /// IPersistent reach overrides.
    /// </summary>
    void Elrevia.Vcl.Classes.IPersistent.AssignTo(
      System.MarshalByRefObject Dest)
    {
      AssignTo(Dest);
    }
    
    /// <summary>
    /// No message is sent here, so the owner's handle need not exist yet. TPersistentHelper.Create
    /// runs before the fields are set.
    /// </summary>
    public TTextAttributes(
      Elrevia.Vcl.ComCtrls.TCustomRichEdit AOwner
    , Elrevia.Vcl.ComCtrls.TAttributeType AttributeType) {
      Elrevia.Vcl.TPersistentHelper.Create(this);
      RichEdit = AOwner;
      FType = AttributeType;
    }
    
    /// <summary>
    /// Writes each property in turn, so a TFont source produces six separate EM_SETCHARFORMAT
    /// messages, each with its own mask. A TTextAttributes source copies the same six properties,
    /// setting Size last. Other sources go to TPersistentHelper.Assign.
    /// </summary>
    public virtual void Assign(
      System.MarshalByRefObject Source
    ) {
      if (Source is Elrevia.Vcl.TFont) {
        Color = ((Elrevia.Vcl.TFont)Source).Color;
        Name = ((Elrevia.Vcl.TFont)Source).Name;
        Charset = ((Elrevia.Vcl.TFont)Source).Charset;
        Style = ((Elrevia.Vcl.TFont)Source).Style;
        Size = ((Elrevia.Vcl.TFont)Source).Size;
        Pitch = ((Elrevia.Vcl.TFont)Source).Pitch;
      }
      else if (Source is Elrevia.Vcl.ComCtrls.TTextAttributes) {
        Color = ((Elrevia.Vcl.ComCtrls.TTextAttributes)Source).Color;
        Name = ((Elrevia.Vcl.ComCtrls.TTextAttributes)Source).Name;
        Charset = ((Elrevia.Vcl.ComCtrls.TTextAttributes)Source).Charset;
        Style = ((Elrevia.Vcl.ComCtrls.TTextAttributes)Source).Style;
        Pitch = ((Elrevia.Vcl.ComCtrls.TTextAttributes)Source).Pitch;
        Size = ((Elrevia.Vcl.ComCtrls.TTextAttributes)Source).Size;
      }
      else 
        Elrevia.Vcl.TPersistentHelper.Assign(this, Source);
    }
    
    /// <summary>
    /// These properties are hidden from the designer, and they read or write the control on every
    /// access.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public Elrevia.Vcl.TFontCharset Charset {
      get {
        return GetCharset();
      }
      set {
        SetCharset(value);
      }
    }
    
    [System.ComponentModel.Browsable(false)]
    public Elrevia.Vcl.TColor Color {
      get {
        return GetColor();
      }
      set {
        SetColor(value);
      }
    }
    
    /// <summary>
    /// Read-only. It returns a non-empty set only for the selection instance with an allocated
    /// handle.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public Elrevia.Vcl.ComCtrls.TConsistentAttributes ConsistentAttributes {
      get {
        return GetConsistentAttributes();
      }
    }
    
    [System.ComponentModel.Browsable(false)]
    public string Name {
      [return: Elrevia.Vcl.TFontName()]
      get {
        return GetName();
      }
      [param: Elrevia.Vcl.TFontName()]
      set {
        SetName(value);
      }
    }
    
    [System.ComponentModel.Browsable(false)]
    public Elrevia.Vcl.TFontPitch Pitch {
      get {
        return GetPitch();
      }
      set {
        SetPitch(value);
      }
    }
    
    [System.ComponentModel.Browsable(false)]
    public bool Protected {
      get {
        return GetProtected();
      }
      set {
        SetProtected(value);
      }
    }
    
    [System.ComponentModel.Browsable(false)]
    public int Size {
      get {
        return GetSize();
      }
      set {
        SetSize(value);
      }
    }
    
    [System.ComponentModel.Browsable(false)]
    public Elrevia.Vcl.TFontStyles Style {
      get {
        return GetStyle();
      }
      set {
        SetStyle(value);
      }
    }
    
    /// <summary>
    /// Pixel counterpart of Size, derived from it in both directions through the control's
    /// FScreenLogPixels.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public int Height {
      get {
        return GetHeight();
      }
      set {
        SetHeight(value);
      }
    }
    
    /// <summary>
    /// Streaming definitions come entirely from TPersistentHelper, so this type adds no properties
    /// of its own.
    /// </summary>
    protected internal virtual void DefineProperties(
      Elrevia.Vcl.TFiler Filer
    ) {
      Elrevia.Vcl.TPersistentHelper.DefineProperties(this, Filer);
    }
    
    void Elrevia.Vcl.Classes.IPersistent.DefineProperties(
      Elrevia.Vcl.TFiler Filer)
    {
      DefineProperties(Filer);
    }
    
    /// <summary>
    /// The owner is resolved by TPersistentHelper, not from the RichEdit field.
    /// </summary>
    protected internal virtual System.MarshalByRefObject GetOwner() {
      return Elrevia.Vcl.TPersistentHelper.GetOwner(this);
    }
    
    System.MarshalByRefObject Elrevia.Vcl.Classes.IPersistent.GetOwner()
    {
      return GetOwner();
    }
    
    /// <summary>
    /// GetNamePath and GetRootDesigner forward this instance to TPersistentHelper.
    /// </summary>
    public virtual string GetNamePath() {
      return Elrevia.Vcl.TPersistentHelper.GetNamePath(this);
    }
    
    public virtual Elrevia.Vcl.Classes.IDesignerNotify GetRootDesigner(
    ) {
      return Elrevia.Vcl.TPersistentHelper.GetRootDesigner(this);
    }
    
    /// <summary>
    /// Free, ClassType, FieldAddress and Dispatch forward this instance to TObjectHelper.
    /// </summary>
    public void Free() {
      Elrevia.Delphi.TObjectHelper.Free(this);
    }
    
    [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.TClass))]
    public Elrevia.Delphi.TClass ClassType() {
      return Elrevia.Delphi.TObjectHelper.ClassType(this);
    }
    
    /// <summary>
    /// Class-level members take the TTextAttributesClass reference as Self in place of a class
    /// method, and forward it to TObjectHelper.
    /// </summary>
    public static string ClassName(
      Elrevia.Vcl.ComCtrls.TTextAttributes.TTextAttributesClass Self)
    {
      return Elrevia.Delphi.TObjectHelper.ClassName(Self);
    }
    
    public static bool ClassNameIs(
      Elrevia.Vcl.ComCtrls.TTextAttributes.TTextAttributesClass Self, 
      [System.Runtime.InteropServices.In()] string Name)
    {
      return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
    }
    
    [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.TClass))]
    public static Elrevia.Delphi.TClass ClassParent(
      Elrevia.Vcl.ComCtrls.TTextAttributes.TTextAttributesClass Self)
    {
      return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
    }
    
    public static System.Type 
      ClassInfo(
        Elrevia.Vcl.ComCtrls.TTextAttributes.TTextAttributesClass Self)
    {
      return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
    }
    
    public static bool InheritsFrom(
      Elrevia.Vcl.ComCtrls.TTextAttributes.TTextAttributesClass Self, 
      Elrevia.Delphi.TClass AClass)
    {
      return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
    }
    
    public static System.Reflection.MemberInfo MethodAddress(
      Elrevia.Vcl.ComCtrls.TTextAttributes.TTextAttributesClass Self, 
      [System.Runtime.InteropServices.In()] string AName)
    {
      return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
    }
    
    public static string MethodName(
      Elrevia.Vcl.ComCtrls.TTextAttributes.TTextAttributesClass Self, 
      System.Reflection.MemberInfo ACode)
    {
      return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
    }
    
    public object FieldAddress(
      [System.Runtime.InteropServices.In()] string AName)
    {
      return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
    }
    
    public void Dispatch(
      ref object Message)
    {
      Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
    }
    
    /// <summary>
    /// Forces the ComCtrls Unit class constructor to run before this type is used.
    /// </summary>
    static TTextAttributes() {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
        typeof(Elrevia.Vcl.ComCtrls.Unit).TypeHandle);
    }
    
    /// <summary>
    /// Class-reference type for TTextAttributes, with one shared instance held in __instance__.
    /// </summary>
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class TTextAttributesClass
      :
        Elrevia.Delphi.TClass
    {
      public static Elrevia.Vcl.ComCtrls.TTextAttributes.TTextAttributesClass 
        __instance__;
      /// <summary>
      /// Creating __instance__ and then running the TTextAttributes static constructor ties the
      /// initialisation of the two types together.
      /// </summary>
      static TTextAttributesClass() {
        __instance__ = new 
          Elrevia.Vcl.ComCtrls.TTextAttributes.TTextAttributesClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
          typeof(TTextAttributes).TypeHandle);
      }
      
      /// <summary>
      /// Records the type handle of TTextAttributes as the instance type this reference describes.
      /// </summary>
      public TTextAttributesClass() {
        FInstanceTypeHandle = typeof(TTextAttributes).TypeHandle;
      }
      
      /// <summary>
      /// Virtual factory that creates a TTextAttributes from the same two arguments as the public
      /// constructor.
      /// </summary>
      public virtual object __n44d8890f883820620ec58307(
        Elrevia.Vcl.ComCtrls.TCustomRichEdit AOwner, 
        Elrevia.Vcl.ComCtrls.TAttributeType AttributeType)
      {
        return new Elrevia.Vcl.ComCtrls.TTextAttributes(AOwner, 
          AttributeType);
      }
    }
    
  }
}
