/*
 * Shows the files in one directory as a sorted, owner-drawn list box, with an optional glyph per
 * entry. Setting Directory, FileName, Drive or Mask goes through ApplyFilePath, which splits the
 * text into directory, mask or file name and calls SetDirectory, SetMask or SetFileName; each of
 * these calls ReadFileNames to refill the list. ReadFileNames scans the directory once per
 * semicolon-separated mask and then calls Change, which copies the selection (or the mask) into a
 * linked edit and raises OnChange. The process current directory is shared state: SetDirectory and
 * ReadFileNames both change it, and FileExists in ApplyFilePath resolves names against it. The
 * list is only filled once a window handle exists, so CreateWnd triggers the first read.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;

using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Controls;
using static Elrevia.Vcl.Controls.Unit;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.StdCtrls;
using static Elrevia.Vcl.FileCtrl.Unit;
using static Elrevia.Vcl.StrUtils.Unit;
using Elrevia.Vcl.RTLConsts;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.WinUtils;

namespace Elrevia.Vcl.FileCtrl
{
  #region TFileListBox

  public class TFileListBox : TCustomListBox
  {
    /// <summary>
    /// Directory being listed, as read back by GetDir after a ChDir; its first character is
    /// returned as the drive.
    /// </summary>
    protected internal String FDirectory;
    /// <summary>
    /// One or more search patterns separated by ';', defaulting to "*.*"; each piece is passed to
    /// FindFirst relative to FDirectory.
    /// </summary>
    protected internal String FMask;
    /// <summary>
    /// Used as a bit set: ReadFileNames tests bit n for the flag with ordinal n to build the search
    /// attribute mask.
    /// </summary>
    protected internal TFileType FFileType;
    protected internal TEdit FFileEdit;
    protected internal TDirectoryListBox FDirList;
    protected internal TFilterComboBox FFilterCombo;
    /// <summary>
    /// Glyphs loaded by ReadBitmaps in the constructor and freed in Dispose; list items carry them
    /// as their object, and DrawItem paints them.
    /// </summary>
    protected internal TBitmap ExeBMP;
    protected internal TBitmap DirBMP;
    protected internal TBitmap UnknownBMP;
    protected internal TNotifyEvent FOnChange;
    /// <summary>
    /// ItemIndex as of the last Change; Click compares against it so OnChange fires only when the
    /// selection really moved. Starts at -1.
    /// </summary>
    protected internal System.Int32 FLastSel;
    protected internal Boolean FShowGlyphs;

    #region Disposal
    /// <summary>
    /// The Disposed_ flag makes a second call do nothing. FreeAndNil takes an object by reference,
    /// so each bitmap field goes through an object temporary and is written back, leaving the field
    /// null.
    /// </summary>
    public override void Dispose()
    {
      if (!Disposed_)
      {
        System.Object ExeBMP_ = (System.Object)(ExeBMP);
        Elrevia.Vcl.SysUtils.Unit.FreeAndNil(ref ExeBMP_);
        ExeBMP = (TBitmap)(ExeBMP_);
        System.Object DirBMP_ = (System.Object)(DirBMP);
        Elrevia.Vcl.SysUtils.Unit.FreeAndNil(ref DirBMP_);
        DirBMP = (TBitmap)(DirBMP_);
        System.Object UnknownBMP_ = (System.Object)(UnknownBMP);
        Elrevia.Vcl.SysUtils.Unit.FreeAndNil(ref UnknownBMP_);
        UnknownBMP = (TBitmap)(UnknownBMP_);
        base.Dispose();
        Disposed_ = true;
      }
    }
    #endregion
    #region Externals

    internal Char GetDrive()
    {
      // Assumes FDirectory is non-empty, which holds once GetDir has filled it in the constructor.
      return FDirectory[0];
    }

    /// <summary>
    /// Returns the name at ItemIndex only while the control's Boolean indexer reports that index as
    /// true; otherwise returns "". Directory entries are returned with their brackets, e.g.
    /// "[sub]".
    /// </summary>
    internal String GetFileName()
    {
      Int32 LIndex;
      
      
      LIndex = ItemIndex;
      if (LIndex < 0 || Items.Count == 0 || !(this[(Int32)LIndex]))
        return "";
      else
        return Items.get_Strings(LIndex);
    }

    internal Boolean IsMaskStored()
    {
      // Ordinal, so case-sensitive: only the exact text "*.*" counts as the default and is left
      // unstored.
      return String.CompareOrdinal(FMask, "*.*") != 0;
    }

    internal void SetDrive(Char Value)
    {
      // Compares drive letters case-insensitively, so setting 'c' while in "C:\..." does nothing.
      // Otherwise it applies "X:" as a path, which changes directory through ApplyFilePath.
      if (Elrevia.Delphi.System.Unit.UpCase(Value) != Elrevia.Delphi.System.Unit.UpCase(FDirectory[0]))
        ApplyFilePath(Elrevia.Vcl.SysUtils.Unit.Format("%s:", new Object[] { Value }));
    }

    internal void SetFileEdit(TEdit Value)
    {
      
      FFileEdit = Value;
      if (FFileEdit != null)
      {
        // Registers for removal notices, so Notification can drop FFileEdit when the edit is
        // freed.
        FFileEdit.FreeNotification(this);
        // Fills the new edit at once: the selected name if any, otherwise the mask.
        if (GetFileName().CompareTo("") != 0)
          FFileEdit.Text = GetFileName();
        else
          FFileEdit.Text = FMask;
      }
    }

    internal void SetDirectory([System.Runtime.InteropServices.In] String NewDirectory)
    {
      // Case-insensitive, so "c:\temp" and "C:\TEMP" count as equal and cause no rescan.
      if (Elrevia.Vcl.SysUtils.Unit.CompareText(NewDirectory, FDirectory) != 0)
      {
        // Returns to the current listed directory first, so a relative NewDirectory resolves
        // against it and not against whatever the process directory is now.
        if (Unit.DirectoryExists(FDirectory))
        {
          Elrevia.Delphi.System.Unit.ChDir(FDirectory);
          // Each IOResult call reads and clears the error of the preceding ChDir, so a failed
          // change is not raised here.
          Elrevia.Delphi.System.Unit.IOResult();
        }
        Elrevia.Delphi.System.Unit.ChDir(NewDirectory);
        Elrevia.Delphi.System.Unit.IOResult();
        // FDirectory takes the directory actually reached, not NewDirectory: if the ChDir failed,
        // the list shows the directory the process is still in.
        Elrevia.Delphi.System.Unit.GetDir(0, ref FDirectory);
        ReadFileNames();
      }
    }

    internal void SetFileType(TFileType NewFileType)
    {
      if (NewFileType != this.FFileType)
      {
        this.FFileType = NewFileType;
        ReadFileNames();
      }
    }

    internal void SetMask([System.Runtime.InteropServices.In] String NewMask)
    {
      // Ordinal comparison, so a change of case alone ("*.TXT" vs "*.txt") still triggers a
      // rescan.
      if (FMask.CompareTo(NewMask) != 0)
      {
        FMask = NewMask;
        ReadFileNames();
      }
    }

    internal void SetFileName([System.Runtime.InteropServices.In] String NewFile)
    {
      
      if (Elrevia.Vcl.SysUtils.Unit.CompareText(NewFile, GetFileName()) != 0)
      {
        // Reading Handle may create the window. The value returned by sending message 418 with the
        // name becomes the new ItemIndex, and Change then pushes it to the edit and OnChange.
        this.ItemIndex = Elrevia.Vcl.Messages.Unit.SendTextMessage(this.Handle, 418, 0, NewFile);
        Change();
      }
    }

    internal void SetShowGlyphs(Boolean Value)
    {
      if (FShowGlyphs != Value)
      {
        FShowGlyphs = Value;
        // Only grows the row height when glyphs are switched on; switching them off leaves the
        // taller rows.
        if (FShowGlyphs && ItemHeight < (ExeBMP.Height + 1))
          ResetItemHeight();
        Invalidate();
      }
    }

    internal void ResetItemHeight()
    {
      Int32 LHeight;
      
      
      // Row height is the font height, raised to one pixel taller than the glyph when glyphs are
      // shown. Example: a font height of 13 with a 16-pixel bitmap gives 17.
      LHeight = Unit.GetItemHeight(Font);
      if (FShowGlyphs && LHeight < (ExeBMP.Height + 1))
        LHeight = ExeBMP.Height + 1;
      ItemHeight = LHeight;
    }
    #endregion
    #region Message Handlers

    [MessageMethod(45070)]
    public virtual void CMFontChanged(ref TMessage Message)
    {
      base.CMFontChanged(ref Message);
      // The font height can change the row height, so it is recomputed after the base handler.
      ResetItemHeight();
    }
    #endregion
    #region Message Handlers

    protected internal override void CreateWnd()
    {
      base.CreateWnd();
      // ReadFileNames does nothing without a handle, so the first listing happens here, once the
      // window exists.
      ReadFileNames();
    }
    #endregion
    #region Externals

    protected internal virtual void ReadBitmaps()
    {
      // Each bitmap takes a handle loaded by name from the module's resources. ResetItemHeight and
      // SetShowGlyphs read ExeBMP.Height, so this must run before either.
      ExeBMP = new TBitmap();
      ExeBMP.Handle = Elrevia.Vcl.Windows.Unit.LoadBitmap(Elrevia.Vcl.WinUtils.Unit.HInstance(), "EXECUTABLE");
      DirBMP = new TBitmap();
      DirBMP.Handle = Elrevia.Vcl.Windows.Unit.LoadBitmap(Elrevia.Vcl.WinUtils.Unit.HInstance(), "CLOSEDFOLDER");
      UnknownBMP = new TBitmap();
      UnknownBMP.Handle = Elrevia.Vcl.Windows.Unit.LoadBitmap(Elrevia.Vcl.WinUtils.Unit.HInstance(), "UNKNOWNFILE");
    }

    protected internal override void Click()
    {
      base.Click();
      // Clicking the entry that is already selected raises no OnChange.
      if (FLastSel != ItemIndex)
        Change();
    }

    protected internal virtual void Change()
    {
      
      // Recorded first, so a handler that reads or changes the selection sees a consistent
      // FLastSel.
      FLastSel = ItemIndex;
      if (FFileEdit != null)
      {
        // With nothing selected the edit shows the mask; SelectAll then lets the user overwrite it
        // by typing.
        if ((((String)(GetFileName()))).Length == 0)
          FileEdit.Text = Mask;
        else
          FileEdit.Text = GetFileName();
        FileEdit.SelectAll();
      }
      if (FOnChange != null)
        FOnChange(this);
    }

    protected internal virtual void ReadFileNames()
    {
      System.Int32 LIndEnd, LIndBeg;
      System.UInt16 LAttr = 0;
      TFileAttr LFileAttr;
      System.Int32 LIndex;
      String LExt;
      System.Int32 LLenStr;
      String LMask;
      TSearchRec LSearchRec = new TSearchRec();
      
      
      if (HandleAllocated())
      {
        // Runs over every flag below ftNormal. For each flag whose ordinal is under 8 and whose
        // bit is set in FileType, its entry in the Attributes table is ORed into LAttr, the
        // attribute mask passed to FindFirst.
        for (LFileAttr = TFileAttr.ftReadOnly; LFileAttr != TFileAttr.ftNormal; LFileAttr = (TFileAttr)((System.Byte)(LFileAttr) + 1))
        {
          if ((System.Byte)(LFileAttr) < 8 && ((System.Byte)(FileType) & 1 << (System.Byte)(LFileAttr)) != 0)
            LAttr = (System.UInt16)((System.UInt32)(LAttr) | (System.UInt32)(Unit.Attributes[(System.Byte)(LFileAttr)]));
        }
        // Patterns are relative, so the process directory is set to FDirectory before the scan.
        // IOResult clears any error from a missing directory, and the scan then runs in whatever
        // directory is current.
        Elrevia.Delphi.System.Unit.ChDir(FDirectory);
        Elrevia.Delphi.System.Unit.IOResult();
        Clear();
        LIndex = 0;
        // Saved before the try so the finally always restores it, even when a search throws
        // part-way.
        TCursor LOldCursor = Elrevia.Vcl.Forms.Unit.Screen.Cursor;
        try
        {
          String _1_FMask = FMask;
          LLenStr = (_1_FMask != null) ? _1_FMask.Length : 0;
          LIndBeg = 0;
          do
          {
            // Finds the next ';' after position LIndBeg (1-based search), giving a 0-based end.
            // Example "*.txt;*.doc" (length 11): the first pass gets LIndEnd 5 and copies "*.txt";
            // LIndBeg becomes 6; the next search finds none, so LIndEnd is -1 and Copy from 7
            // takes "*.doc".
            LIndEnd = Elrevia.Vcl.StrUtils.Unit.PosEx(";", FMask, LIndBeg + 1) - 1;
            if (LIndEnd >= 0)
              LMask = Elrevia.Delphi.System.Unit.Copy((String)(FMask), (Int32)(LIndBeg + 1), (Int32)(LIndEnd - LIndBeg));
            else
              LMask = Elrevia.Delphi.System.Unit.Copy((String)(FMask), (Int32)(LIndBeg + 1), (Int32)(LLenStr));
            // A pattern that matches nothing is skipped, and FindClose is only called after a
            // successful FindFirst.
            if (Elrevia.Vcl.SysUtils.Unit.FindFirst(LMask, LAttr, ref LSearchRec) == 0)
            {
              do
              {
                // Keeps an entry if FileType includes ftNormal, or if its attributes share a bit
                // with LAttr. The else below belongs to the inner test: entries failing the outer
                // test are not added.
                if ((FileType & TFileType.ftNormal) != 0 || (LSearchRec.Attr & LAttr) != 0) 
                  if ((LSearchRec.Attr & 16) != 0)
                  {
                    LIndex = Items.Add(Elrevia.Vcl.SysUtils.Unit.Format("[%s]", new Object[] { (String)(LSearchRec.Name) }));
                    if (ShowGlyphs)
                      Items.set_Objects((Int32)(LIndex), DirBMP);
                  }
                  else
                  {
                    LExt = Elrevia.Vcl.SysUtils.Unit.LowerCase(Elrevia.Vcl.SysUtils.Unit.ExtractFileExt(LSearchRec.Name));
                    // The extension is lower-cased first, so "RUN.EXE" gets ExeBMP like "run.exe".
                    if (LExt.CompareTo(".exe") == 0 || LExt.CompareTo(".com") == 0 || LExt.CompareTo(".bat") == 0 || LExt.CompareTo(".pif") == 0)
                      LIndex = Items.AddObject((String)(LSearchRec.Name), ExeBMP);
                    else
                      LIndex = Items.AddObject((String)(LSearchRec.Name), UnknownBMP);
                  }
                // The list is sorted, so LIndex is the insertion position rather than a count. The
                // hourglass appears only when an entry lands exactly at position 100, and the
                // finally puts the old cursor back.
                if (LIndex == 100)
                  Elrevia.Vcl.Forms.Unit.Screen.Cursor = TCursor.crHourGlass;
              }
              while (Elrevia.Vcl.SysUtils.Unit.FindNext(ref LSearchRec) == 0);
              Elrevia.Vcl.SysUtils.Unit.FindClose(ref LSearchRec);
            }
            // Steps past the ';'. A trailing separator, as in "*.txt;" (LIndEnd 5 + 1 = 6 >=
            // length 6), ends the loop instead of searching an empty pattern.
            if (LIndEnd >= 0)
            {
              LIndEnd = LIndEnd + 1;
              if (LIndEnd >= LLenStr)
                LIndEnd = -1;
            }
            LIndBeg = LIndEnd;
          }
          while (LIndBeg >= 0);
        }
        finally
        {
          Elrevia.Vcl.Forms.Unit.Screen.Cursor = LOldCursor;
        }
        // Runs after every refill, so the edit and OnChange follow the now cleared or changed
        // selection.
        Change();
      }
    }

    protected internal override void DrawItem(Int32 Index, TRect Rect, TOwnerDrawState State)
    {
      System.Int32 LLeft = 2;
      TBitmap LBmp;
      
      
      // Clears the whole row first, so a shorter name leaves nothing of the previous text behind.
      Canvas.FillRect(Rect);
      if (ShowGlyphs)
      {
        LBmp = Items.get_Objects(Index) as TBitmap;
        if (LBmp != null)
        {
          // Centres the glyph vertically, e.g. top 20, bottom 37 and height 16 give y = (57 - 16)
          // / 2 = 20. The bitmap's bottom-left pixel colour is passed as the colour that BrushCopy
          // replaces with the canvas brush.
          Canvas.BrushCopy(Elrevia.Vcl.Types.Unit.Bounds(Rect.Left + 2, (Rect.Top + Rect.Bottom - LBmp.Height) / 2, LBmp.Width, LBmp.Height), LBmp, Elrevia.Vcl.Types.Unit.Bounds(0, 0, LBmp.Width, LBmp.Height), LBmp.Canvas[0, LBmp.Height - 1]);
          // Text then starts 6 pixels right of the glyph (a 16-wide glyph puts the text at offset
          // 22); without a glyph it starts at offset 2.
          LLeft = LBmp.Width + 6;
        }
      }
      Canvas.TextOut(Rect.Left + LLeft, Rect.Top, Items.get_Strings(Index));
    }

    protected internal override void Notification(Component AComponent, TOperation Operation)
    {
      base.Notification(AComponent, Operation);
      if (Operation == TOperation.opRemove)
      {
        // Drops the reference to any linked component being freed, so later Change or
        // ApplyFilePath calls never touch a freed object.
        if (object.Equals(AComponent, FFileEdit))
          FFileEdit = null;
        else
          if (object.Equals(AComponent, FDirList))
          FDirList = null;
        else
          if (object.Equals(AComponent, FFilterCombo))
          FFilterCombo = null;
      }
    }
    #endregion

    protected internal virtual String GetFilePath()
    {
      // "" when nothing is selected; otherwise FDirectory and the selected name joined with a
      // separator by SlashSep.
      String result = "";
      if (GetFileName().CompareTo("") != 0)
        result = Unit.SlashSep(FDirectory, GetFileName());
      return result;
    }

    public TFileListBox(Component AOwner) : base(AOwner)
    {
      // ReadBitmaps runs before ResetItemHeight, which reads ExeBMP only when FShowGlyphs is true,
      // and that is false here. The list itself stays empty until CreateWnd.
      Width = 145;
      FFileType = TFileType.ftNormal;
      Elrevia.Delphi.System.Unit.GetDir(0, ref FDirectory);
      FMask = "*.*";
      MultiSelect = false;
      FLastSel = -1;
      ReadBitmaps();
      Sorted = true;
      // Owner-draw is what routes painting through DrawItem and the glyphs.
      Style = TListBoxStyle.lbOwnerDrawFixed;
      ResetItemHeight();
    }

    public void Update()
    {
      // Rescans the current directory with the current mask and file type, picking up files
      // created or deleted since.
      ReadFileNames();
    }

    public virtual void ApplyFilePath([System.Runtime.InteropServices.In] String EditText)
    {
      String LDir = null, LFile = null;
      Char LDrive = '\0';
      
      
      // Ignored when the text equals the current full path (case-insensitive) or is empty.
      // Example: "C:\Docs\*.txt" changes to C:\Docs and sets the mask to "*.txt".
      if (Elrevia.Vcl.SysUtils.Unit.CompareText(FileName, EditText) != 0)
        if ((EditText ?? "").Length != 0)
        {
          Unit.ProcessPath((String)(EditText), ref LDrive, ref LDir, ref LFile);
          // With a linked directory list, the whole text is handed to it; otherwise the drive and
          // directory parts from ProcessPath are applied here.
          if (FDirList != null)
            FDirList.Directory = EditText;
          else
            if (LDrive != '\0')
            SetDirectory(Elrevia.Vcl.SysUtils.Unit.Format("%s:%s", new Object[] { LDrive, LDir }));
          else
            SetDirectory(LDir);
          // A '*' or '?' in the file part makes it the new mask rather than a name to select.
          if (Elrevia.Delphi.System.Unit.Pos("*", (String)(LFile)) > 0 || Elrevia.Delphi.System.Unit.Pos("?", (String)(LFile)) > 0)
            SetMask(LFile);
          else
            if ((LFile ?? "").Length > 0)
          {
            SetFileName(LFile);
            // FileExists resolves LFile against the directory SetDirectory just made current.
            if (Elrevia.Vcl.SysUtils.Unit.FileExists(LFile))
            {
              // An existing file the mask filtered out is made visible by using its name as the
              // mask, then selected. A name that does not exist raises EInvalidOperation with the
              // entered text.
              if (GetFileName().CompareTo("") == 0)
              {
                SetMask(LFile);
                SetFileName(LFile);
              }
            }
            else
              throw EInvalidOperation.CreateFmt(EInvalidOperation.jk.baz, Elrevia.Delphi.System.Unit.GetResourceString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SInvalidFileName"), new Object[] { (String)(EditText) });
          }
        }
    }
    #region Properties
    #region "Drive [Dynamic]"
    [Browsable(false)]
    public Char Drive
    {
      // Not shown in the designer; reads the first character of the listed directory, and setting
      // it changes drive through ApplyFilePath.
      get { return GetDrive(); }
      set { SetDrive(value); }
    }
    #endregion "Drive [Dynamic]"
    #region "Directory [Dynamic]"
    [Browsable(false)]
    public String Directory
    {
      get { return FDirectory; }
      // Reading gives FDirectory, but writing goes through ApplyFilePath, so a value with a
      // wildcard or file part also changes the mask or selection.
      [param: System.Runtime.InteropServices.In]set { ApplyFilePath(value); }
    }
    #endregion "Directory [Dynamic]"
    #region "FileName [Dynamic]"
    [Browsable(false)]
    public String FileName
    {
      // Full path of the selected entry or ""; writing parses the value like Directory does.
      get { return GetFilePath(); }
      [param: System.Runtime.InteropServices.In]set { ApplyFilePath(value); }
    }
    #endregion "FileName [Dynamic]"
    #region "Align [ReadWrite]"
    /// <summary>
    /// This and the following inherited properties only forward to the base control, republishing
    /// it with designer and default-value attributes.
    /// </summary>
    [DefaultValue((short)0)]
    [Browsable(true)]
    public new TAlign Align
    {
      get { return base.Align; }
      set { base.Align = value; }
    }
    #endregion "Align [ReadWrite]"
    #region "Anchors [ReadWrite]"
    [Browsable(true)]
    public new TAnchors Anchors
    {
      get { return base.Anchors; }
      set { base.Anchors = value; }
    }
    /// <summary>
    /// Forwards the base decision on whether Anchors is saved.
    /// </summary>
    public new bool stored_Anchors()
    {
      return base.stored_Anchors();
    }
    #endregion "Anchors [ReadWrite]"
    #region "AutoComplete [ReadWrite]"
    [DefaultValue((short)(-1))]
    [Browsable(true)]
    public new Boolean AutoComplete
    {
      get { return base.AutoComplete; }
      set { base.AutoComplete = value; }
    }
    #endregion "AutoComplete [ReadWrite]"
    #region "BevelEdges [ReadWrite]"
    [Browsable(true)]
    [DefaultValue((short)15)]
    public new TBevelEdges BevelEdges
    {
      get { return base.BevelEdges; }
      [param: System.Runtime.InteropServices.In]set { base.BevelEdges = value; }
    }
    #endregion "BevelEdges [ReadWrite]"
    #region "BevelInner [ReadWrite]"
    [Browsable(true)]
    [DefaultValue((short)2)]
    public new TBevelCut BevelInner
    {
      get { return base.BevelInner; }
      [param: System.Runtime.InteropServices.In]set { base.BevelInner = value; }
    }
    #endregion "BevelInner [ReadWrite]"
    #region "BevelKind [ReadWrite]"
    [DefaultValue((short)0)]
    [Browsable(true)]
    public new TBevelKind BevelKind
    {
      get { return base.BevelKind; }
      [param: System.Runtime.InteropServices.In]set { base.BevelKind = value; }
    }
    #endregion "BevelKind [ReadWrite]"
    #region "BevelOuter [ReadWrite]"
    [Browsable(true)]
    [DefaultValue((short)1)]
    public new TBevelCut BevelOuter
    {
      get { return base.BevelOuter; }
      [param: System.Runtime.InteropServices.In]set { base.BevelOuter = value; }
    }
    #endregion "BevelOuter [ReadWrite]"
    #region "Color [ReadWrite]"
    [Browsable(true)]
    public new TColor Color
    {
      get { return base.Color; }
      set { base.Color = value; }
    }
    public new bool stored_Color()
    {
      return base.stored_Color();
    }
    #endregion "Color [ReadWrite]"
    #region "Constraints [ReadWrite]"
    [Browsable(true)]
    public new TSizeConstraints Constraints
    {
      get { return base.Constraints; }
      [param: System.Runtime.InteropServices.In]set { base.Constraints = value; }
    }
    #endregion "Constraints [ReadWrite]"
    #region "Ctl3D [ReadWrite]"
    public new Boolean Ctl3D
    {
      get { return base.Ctl3D; }
      set { base.Ctl3D = value; }
    }
    public new bool stored_Ctl3D()
    {
      return base.stored_Ctl3D();
    }
    #endregion "Ctl3D [ReadWrite]"
    #region "DragCursor [ReadWrite]"
    [DefaultValue((short)(-12))]
    [Browsable(true)]
    public new TCursor DragCursor
    {
      get { return base.DragCursor; }
      set { base.DragCursor = value; }
    }
    #endregion "DragCursor [ReadWrite]"
    #region "DragMode [ReadWrite]"
    [Browsable(true)]
    [DefaultValue((short)0)]
    public new TDragMode DragMode
    {
      get { return base.DragMode; }
      set { base.DragMode = value; }
    }
    #endregion "DragMode [ReadWrite]"
    #region "Enabled [ReadWrite]"
    public new Boolean Enabled
    {
      get { return base.Enabled; }
      set { base.Enabled = value; }
    }
    public new bool stored_Enabled()
    {
      return base.stored_Enabled();
    }
    #endregion "Enabled [ReadWrite]"
    #region "ExtendedSelect [ReadWrite]"
    [DefaultValue((short)(-1))]
    [Browsable(true)]
    public new Boolean ExtendedSelect
    {
      get { return base.ExtendedSelect; }
      set { base.ExtendedSelect = value; }
    }
    #endregion "ExtendedSelect [ReadWrite]"
    #region "FileEdit [ReadWrite]"
    /// <summary>
    /// Setting the edit also writes the current file name or mask into it and registers for its
    /// removal.
    /// </summary>
    [Browsable(true)]
    public TEdit FileEdit
    {
      get { return FFileEdit; }
      set { SetFileEdit(value); }
    }
    #endregion "FileEdit [ReadWrite]"
    #region "FileType [ReadWrite]"
    /// <summary>
    /// Setting a different value rescans the directory.
    /// </summary>
    [Browsable(true)]
    [DefaultValue((short)64)]
    public TFileType FileType
    {
      get { return FFileType; }
      set { SetFileType(value); }
    }
    #endregion "FileType [ReadWrite]"
    #region "Font [ReadWrite]"
    [Browsable(true)]
    public new TFont Font
    {
      get { return base.Font; }
      set { base.Font = value; }
    }
    public new bool stored_Font()
    {
      return base.stored_Font();
    }
    #endregion "Font [ReadWrite]"
    #region "ImeMode [ReadWrite]"
    [Browsable(true)]
    [DefaultValue((short)3)]
    public new TImeMode ImeMode
    {
      get { return base.ImeMode; }
      set { base.ImeMode = value; }
    }
    #endregion "ImeMode [ReadWrite]"
    #region "ImeName [ReadWrite]"
    [TImeName]
    [Browsable(true)]
    public new String ImeName
    {
      [return: TImeName()]get { return base.ImeName; }
      [param: TImeName]set { base.ImeName = value; }
    }
    #endregion "ImeName [ReadWrite]"
    #region "IntegralHeight [ReadWrite]"
    [DefaultValue((short)0)]
    [Browsable(true)]
    public new Boolean IntegralHeight
    {
      get { return base.IntegralHeight; }
      set { base.IntegralHeight = value; }
    }
    #endregion "IntegralHeight [ReadWrite]"
    #region "ItemHeight [ReadWrite]"
    /// <summary>
    /// Also set by ResetItemHeight when the font or the glyph setting changes, so a value set here
    /// can be replaced later.
    /// </summary>
    [Browsable(true)]
    public new Int32 ItemHeight
    {
      get { return base.ItemHeight; }
      set { base.ItemHeight = value; }
    }
    #endregion "ItemHeight [ReadWrite]"
    #region "Mask [ReadWrite]"
    public String Mask
    {
      get { return FMask; }
      // A changed mask, compared case-sensitively, rescans the directory.
      [param: System.Runtime.InteropServices.In]set { SetMask(value); }
    }
    /// <summary>
    /// Tells persistence to save Mask only when it differs from "*.*".
    /// </summary>
    public bool stored_Mask()
    {
      return IsMaskStored();
    }
    #endregion "Mask [ReadWrite]"
    #region "MultiSelect [ReadWrite]"
    [DefaultValue((short)0)]
    [Browsable(true)]
    public new Boolean MultiSelect
    {
      get { return base.MultiSelect; }
      set { base.MultiSelect = value; }
    }
    #endregion "MultiSelect [ReadWrite]"
    #region "ParentColor [ReadWrite]"
    [DefaultValue((short)0)]
    [Browsable(true)]
    public new Boolean ParentColor
    {
      get { return base.ParentColor; }
      set { base.ParentColor = value; }
    }
    #endregion "ParentColor [ReadWrite]"
    #region "ParentCtl3D [ReadWrite]"
    [DefaultValue((short)(-1))]
    [Browsable(true)]
    public new Boolean ParentCtl3D
    {
      get { return base.ParentCtl3D; }
      set { base.ParentCtl3D = value; }
    }
    #endregion "ParentCtl3D [ReadWrite]"
    #region "ParentFont [ReadWrite]"
    [DefaultValue((short)(-1))]
    [Browsable(true)]
    public new Boolean ParentFont
    {
      get { return base.ParentFont; }
      set { base.ParentFont = value; }
    }
    #endregion "ParentFont [ReadWrite]"
    #region "ParentShowHint [ReadWrite]"
    [Browsable(true)]
    [DefaultValue((short)(-1))]
    public new Boolean ParentShowHint
    {
      get { return base.ParentShowHint; }
      set { base.ParentShowHint = value; }
    }
    #endregion "ParentShowHint [ReadWrite]"
    #region "PopupMenu [ReadWrite]"
    [Browsable(true)]
    public new TPopupMenu PopupMenu
    {
      get { return base.PopupMenu; }
      set { base.PopupMenu = value; }
    }
    #endregion "PopupMenu [ReadWrite]"
    #region "ShowGlyphs [ReadWrite]"
    [DefaultValue((short)0)]
    [Browsable(true)]
    public Boolean ShowGlyphs
    {
      get { return FShowGlyphs; }
      // SetShowGlyphs may grow ItemHeight and always repaints.
      set { SetShowGlyphs(value); }
    }
    #endregion "ShowGlyphs [ReadWrite]"
    #region "ShowHint [ReadWrite]"
    public new Boolean ShowHint
    {
      get { return base.ShowHint; }
      set { base.ShowHint = value; }
    }
    public new bool stored_ShowHint()
    {
      return base.stored_ShowHint();
    }
    #endregion "ShowHint [ReadWrite]"
    #region "TabOrder [ReadWrite]"
    [Browsable(true)]
    [DefaultValue((short)(-1))]
    public new TTabOrder TabOrder
    {
      get { return base.TabOrder; }
      set { base.TabOrder = value; }
    }
    #endregion "TabOrder [ReadWrite]"
    #region "TabStop [ReadWrite]"
    [Browsable(true)]
    [DefaultValue((short)(-1))]
    public new Boolean TabStop
    {
      get { return base.TabStop; }
      set { base.TabStop = value; }
    }
    #endregion "TabStop [ReadWrite]"
    #region "Visible [ReadWrite]"
    public new Boolean Visible
    {
      get { return base.Visible; }
      set { base.Visible = value; }
    }
    public new bool stored_Visible()
    {
      return base.stored_Visible();
    }
    #endregion "Visible [ReadWrite]"
    #endregion
    #region Events


    #region "OnChange [EventMethod]"
    /// <summary>
    /// OnChange holds a single handler: add replaces whatever handler was there, and remove clears
    /// it only when the same handler is passed.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnChange() { return FOnChange; }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnChange(TNotifyEvent Value) { FOnChange = Value; }
    public event TNotifyEvent OnChange
    {
      [MethodImpl(MethodImplOptions.Synchronized)]add { set_OnChange(value); }
      [MethodImpl(MethodImplOptions.Synchronized)]remove { if ((object)get_OnChange() == (object)value) set_OnChange(null); }
    }
    #endregion "OnChange [Event]"
    #region "OnClick [Event]"
    /// <summary>
    /// The remaining events forward to the base control; the Synchronized attribute makes each
    /// accessor lock on the instance.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TNotifyEvent get_OnClick() { return base.get_OnClick(); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnClick(TNotifyEvent Value) { base.set_OnClick(Value); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new bool stored_OnClick() { return base.stored_OnClick(); }
    public new event TNotifyEvent OnClick
    {
      [MethodImpl(MethodImplOptions.Synchronized)]add { base.OnClick += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]remove { base.OnClick -= value; }
    }
    #endregion "OnClick [Event]"
    #region "OnContextPopup [Event]"
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TContextPopupEvent get_OnContextPopup() { return base.get_OnContextPopup(); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnContextPopup(TContextPopupEvent Value) { base.set_OnContextPopup(Value); }
    public new event TContextPopupEvent OnContextPopup
    {
      [MethodImpl(MethodImplOptions.Synchronized)]add { base.OnContextPopup += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]remove { base.OnContextPopup -= value; }
    }
    #endregion "OnContextPopup [Event]"
    #region "OnDblClick [Event]"
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TNotifyEvent get_OnDblClick() { return base.get_OnDblClick(); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnDblClick(TNotifyEvent Value) { base.set_OnDblClick(Value); }
    public new event TNotifyEvent OnDblClick
    {
      [MethodImpl(MethodImplOptions.Synchronized)]add { base.OnDblClick += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]remove { base.OnDblClick -= value; }
    }
    #endregion "OnDblClick [Event]"
    #region "OnDragDrop [Event]"
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TDragDropEvent get_OnDragDrop() { return base.get_OnDragDrop(); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnDragDrop(TDragDropEvent Value) { base.set_OnDragDrop(Value); }
    public new event TDragDropEvent OnDragDrop
    {
      [MethodImpl(MethodImplOptions.Synchronized)]add { base.OnDragDrop += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]remove { base.OnDragDrop -= value; }
    }
    #endregion "OnDragDrop [Event]"
    #region "OnDragOver [Event]"
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TDragOverEvent get_OnDragOver() { return base.get_OnDragOver(); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnDragOver(TDragOverEvent Value) { base.set_OnDragOver(Value); }
    public new event TDragOverEvent OnDragOver
    {
      [MethodImpl(MethodImplOptions.Synchronized)]add { base.OnDragOver += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]remove { base.OnDragOver -= value; }
    }
    #endregion "OnDragOver [Event]"
    #region "OnEndDrag [Event]"
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TEndDragEvent get_OnEndDrag() { return base.get_OnEndDrag(); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnEndDrag(TEndDragEvent Value) { base.set_OnEndDrag(Value); }
    public new event TEndDragEvent OnEndDrag
    {
      [MethodImpl(MethodImplOptions.Synchronized)]add { base.OnEndDrag += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]remove { base.OnEndDrag -= value; }
    }
    #endregion "OnEndDrag [Event]"
    #region "OnEnter [Event]"
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TNotifyEvent get_OnEnter() { return base.get_OnEnter(); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnEnter(TNotifyEvent Value) { base.set_OnEnter(Value); }
    public new event TNotifyEvent OnEnter
    {
      [MethodImpl(MethodImplOptions.Synchronized)]add { base.OnEnter += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]remove { base.OnEnter -= value; }
    }
    #endregion "OnEnter [Event]"
    #region "OnExit [Event]"
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TNotifyEvent get_OnExit() { return base.get_OnExit(); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnExit(TNotifyEvent Value) { base.set_OnExit(Value); }
    public new event TNotifyEvent OnExit
    {
      [MethodImpl(MethodImplOptions.Synchronized)]add { base.OnExit += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]remove { base.OnExit -= value; }
    }
    #endregion "OnExit [Event]"
    #region "OnKeyDown [Event]"
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TKeyEvent get_OnKeyDown() { return base.get_OnKeyDown(); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnKeyDown(TKeyEvent Value) { base.set_OnKeyDown(Value); }
    public new event TKeyEvent OnKeyDown
    {
      [MethodImpl(MethodImplOptions.Synchronized)]add { base.OnKeyDown += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]remove { base.OnKeyDown -= value; }
    }
    #endregion "OnKeyDown [Event]"
    #region "OnKeyPress [Event]"
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TKeyPressEvent get_OnKeyPress() { return base.get_OnKeyPress(); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnKeyPress(TKeyPressEvent Value) { base.set_OnKeyPress(Value); }
    public new event TKeyPressEvent OnKeyPress
    {
      [MethodImpl(MethodImplOptions.Synchronized)]add { base.OnKeyPress += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]remove { base.OnKeyPress -= value; }
    }
    #endregion "OnKeyPress [Event]"
    #region "OnKeyUp [Event]"
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TKeyEvent get_OnKeyUp() { return base.get_OnKeyUp(); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnKeyUp(TKeyEvent Value) { base.set_OnKeyUp(Value); }
    public new event TKeyEvent OnKeyUp
    {
      [MethodImpl(MethodImplOptions.Synchronized)]add { base.OnKeyUp += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]remove { base.OnKeyUp -= value; }
    }
    #endregion "OnKeyUp [Event]"
    #region "OnMouseDown [Event]"
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TMouseEvent get_OnMouseDown() { return base.get_OnMouseDown(); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnMouseDown(TMouseEvent Value) { base.set_OnMouseDown(Value); }
    public new event TMouseEvent OnMouseDown
    {
      [MethodImpl(MethodImplOptions.Synchronized)]add { base.OnMouseDown += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]remove { base.OnMouseDown -= value; }
    }
    #endregion "OnMouseDown [Event]"
    #region "OnMouseMove [Event]"
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TMouseMoveEvent get_OnMouseMove() { return base.get_OnMouseMove(); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnMouseMove(TMouseMoveEvent Value) { base.set_OnMouseMove(Value); }
    public new event TMouseMoveEvent OnMouseMove
    {
      [MethodImpl(MethodImplOptions.Synchronized)]add { base.OnMouseMove += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]remove { base.OnMouseMove -= value; }
    }
    #endregion "OnMouseMove [Event]"
    #region "OnMouseUp [Event]"
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TMouseEvent get_OnMouseUp() { return base.get_OnMouseUp(); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnMouseUp(TMouseEvent Value) { base.set_OnMouseUp(Value); }
    public new event TMouseEvent OnMouseUp
    {
      [MethodImpl(MethodImplOptions.Synchronized)]add { base.OnMouseUp += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]remove { base.OnMouseUp -= value; }
    }
    #endregion "OnMouseUp [Event]"
    #region "OnStartDrag [Event]"
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TStartDragEvent get_OnStartDrag() { return base.get_OnStartDrag(); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnStartDrag(TStartDragEvent Value) { base.set_OnStartDrag(Value); }
    public new event TStartDragEvent OnStartDrag
    {
      [MethodImpl(MethodImplOptions.Synchronized)]add { base.OnStartDrag += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]remove { base.OnStartDrag -= value; }
    }
    #endregion "OnStartDrag [Event]"


    #endregion
    #region Constructor
    /// <summary>
    /// Forces the Unit type's class constructor to run before this class is used, so Unit statics
    /// such as the Attributes table read by ReadFileNames are initialised.
    /// </summary>
    static TFileListBox()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
    #endregion
    #region ClassInfo
    [System.Runtime.InteropServices.ComVisible(false)]
    [CLSCompliant(false)]
    public class aes : TCustomListBox.rx
    {
      public static aes bvi;
      
      public aes() 
      {
        FInstanceTypeHandle = typeof(TFileListBox).TypeHandle;
        FClassParent = TCustomListBox.rx.bix;
      }
      
      /// <summary>
      /// Builds the single shared instance bvi, then runs TFileListBox's own class constructor.
      /// </summary>
      static aes()
      {
        bvi = new aes();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TFileListBox).TypeHandle);
      }

      /// <summary>
      /// Creates a TFileListBox owned by AOwner through the normal constructor, so the bitmaps are
      /// loaded and the defaults set.
      /// </summary>
      public override System.Object __n44d8890f883820620ec58307(Component AOwner)
      {
        return new TFileListBox(AOwner);
      }
    }
    #endregion
  }
  #endregion
}
