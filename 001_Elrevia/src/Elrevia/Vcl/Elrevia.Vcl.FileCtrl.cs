/*
 * Shows the files of one directory in an owner-drawn, sorted list box and keeps that listing in
 * step with its directory, mask and file-type settings. The setters for those settings store the
 * new value and call ReadFileNames, which changes into FDirectory, runs a search for each pattern
 * in the semicolon-separated mask, refills Items and then calls Change. Change records the
 * selection, copies the selected name (or the mask) into a linked edit and raises OnChange.
 * ApplyFilePath, reached through the Directory, FileName and Drive setters, splits typed text into
 * drive, directory and name and passes each part to the matching setter. The listing is only built
 * once a window handle exists, so CreateWnd triggers the first read.
 */
#pragma warning disable 109

using System;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
  /// <summary>
  /// <p>Base type is <see cref="TCustomListBox"/>.</p>
  /// </summary>
  [TUnitName("Elrevia.Vcl.FileCtrl")]
  public class TFileListBox : TCustomListBox
  {
    /// <summary>
    /// <p>Used for lazy initial init call from unit initialization
    /// code.</p>
    /// </summary>
    [CLSCompliant(false)]
    [ComVisible(false)]
    public class MetaClass : TCustomListBox.aas
    {
      /// <summary>
      /// <p>Used for lazy initial init call from unit initialization
      /// code.</p>
      /// </summary>
      public static TFileListBox.MetaClass Instance;

      /// <summary>
      /// <p>Class initializer and initial static instance creator of
      /// <see cref="TFileListBox"/>.</p>
      /// </summary>
      public MetaClass() : base()
      {
        // Records which type this metaclass builds and which metaclass is its parent.
        FInstanceTypeHandle = typeof(TFileListBox).TypeHandle;
        FClassParent = TCustomListBox.aas.cau;
      }

      /// <summary>
      /// Creating Instance and then forcing the TFileListBox class constructor also runs the
      /// FileCtrl unit setup, so a first use through Instance finds that setup already done.
      /// </summary>
      static MetaClass()
      {
        Instance = new TFileListBox.MetaClass();
        RuntimeHelpers.RunClassConstructor(typeof(TFileListBox).TypeHandle);
      }

      /// <summary>
      /// Builds a new TFileListBox for the given owner and returns it as a plain object.
      /// </summary>
      public override object __n44d8890f883820620ec58307(Component AOwner)
      {
        object Result = new TFileListBox(AOwner);
        return Result;
      }
    } // TFileListBox.MetaClass

    /// <summary>
    /// Directory being listed, read back from GetDir, so it holds the resolved current directory
    /// rather than the text a caller passed in; GetDrive reads its first character.
    /// </summary>
    protected internal string FDirectory;

    /// <summary>
    /// One or more search patterns separated by ';', such as "*.pas;*.dfm"; defaults to "*.*".
    /// </summary>
    protected internal string FMask;

    /// <summary>
    /// Attribute flags that choose which entries ReadFileNames keeps; including ftNormal keeps
    /// every entry found.
    /// </summary>
    protected internal TFileType FFileType;

    /// <summary>
    /// Optional edit that Change keeps filled with the selected name or the mask; it is registered
    /// for free notification so Notification can clear it.
    /// </summary>
    protected internal TEdit FFileEdit;

    /// <summary>
    /// When set, ApplyFilePath hands directory changes to this control instead of calling
    /// SetDirectory.
    /// </summary>
    protected internal TDirectoryListBox FDirList;

    protected internal TFilterComboBox FFilterCombo;

    /// <summary>
    /// Glyphs loaded by ReadBitmaps and owned by this control: they are attached to list items as
    /// objects and freed in Dispose, so items only borrow them.
    /// </summary>
    protected internal TBitmap ExeBMP;

    protected internal TBitmap DirBMP;

    protected internal TBitmap UnknownBMP;

    protected internal TNotifyEvent FOnChange;

    /// <summary>
    /// Item index seen at the last Change, starting at -1; Click compares against it so that
    /// clicking the same item again raises no second change.
    /// </summary>
    protected internal int FLastSel;

    protected internal bool FShowGlyphs;

    [MessageMethod(Controls.Unit.CM_FONTCHANGED)]
    public virtual void CMFontChanged(ref TMessage Message)
    {
      // After the inherited font handling, item height is worked out again so rows fit the new
      // font and, with glyphs on, the glyph height.
      base.CMFontChanged(ref Message);
      ResetItemHeight();
    } // CMFontChanged

    /// <summary>
    /// Returns the first character of FDirectory, for example 'C' for "C:\Work".
    /// </summary>
    internal char GetDrive()
    {
      char result;
      result = FDirectory[0];
      return result;
    } // GetDrive

    /// <summary>
    /// Returns the text of the selected item, or "" when nothing is selected or the list is empty;
    /// directories come back in their bracketed form, such as "[src]".
    /// </summary>
    internal String GetFileName()
    {
      String result;
      int i;
      i = ItemIndex;
      if (i < 0 || Items.Count == 0 || !get_Selected(i))
        result = "";
      else
        result = Items.get_Strings(i);
      return result;
    } // GetFileName

    internal bool IsMaskStored()
    {
      bool result;
      // The mask is only stored when it differs from the "*.*" that the constructor sets.
      result = String.Compare("*.*", FMask) != 0;
      return result;
    } // IsMaskStored

    internal void SetDrive(char Value)
    {
      // Compares drives without regard to case, so changing 'c' to 'C' does nothing; otherwise
      // ApplyFilePath receives text such as "D:".
      if (Elrevia.Delphi.Units.System.UpCase(Value) != Elrevia.Delphi.Units.System.UpCase(FDirectory[0]))
        ApplyFilePath(SysUtils.Unit.Format("%s:", new object[] { Value }));
    } /* SetDrive */

    internal void SetFileEdit(TEdit Value)
    {
      FFileEdit = Value;
      if (FFileEdit != null)
      {
        // Free notification makes Notification clear FFileEdit if the edit is destroyed first.
        FFileEdit.FreeNotification(this);
        // A newly linked edit starts with the selected name, or with the mask when nothing is
        // selected.
        if (String.Compare(GetFileName(), "") != 0)
          FFileEdit.Text = GetFileName();
        else
          FFileEdit.Text = get_Mask();
      }
    } // SetFileEdit

    internal void SetDirectory([In] String NewDirectory)
    {
      // Nothing happens when the new name matches FDirectory apart from case.
      if (SysUtils.Unit.CompareText(NewDirectory, FDirectory) != 0)
      {
        // Changing into the old directory first lets a relative NewDirectory resolve against the
        // directory this list showed, not against whatever the process directory has become since.
        if (FileCtrl.Unit.DirectoryExists(FDirectory))
        {
          Elrevia.Delphi.Units.System.ChDir(FDirectory);
          Elrevia.Delphi.Units.System.IOResult();
        }

        // IOResult is read after each ChDir, so a failed change raises nothing here; FDirectory
        // then takes whatever directory GetDir reports.
        Elrevia.Delphi.Units.System.ChDir(NewDirectory);
        Elrevia.Delphi.Units.System.IOResult();
        Elrevia.Delphi.Units.System.GetDir(0, ref FDirectory);
        ReadFileNames();
      }
    } /* SetDirectory */

    internal void SetFileType(TFileType NewFileType)
    {
      // The list is only read again when the value really changes; SetMask follows the same rule.
      if (NewFileType != FFileType)
      {
        FFileType = NewFileType;
        ReadFileNames();
      }
    } // SetFileType

    internal void SetMask([In] String NewMask)
    {
      if (String.Compare(FMask, NewMask) != 0)
      {
        FMask = NewMask;
        ReadFileNames();
      }
    } // SetMask

    internal void SetFileName([In] String NewFile)
    {
      // LB_FINDSTRINGEXACT gives the index of an item that matches the whole text without regard
      // to case, or a negative value when there is none, which leaves nothing selected. Change is
      // then called directly, because setting ItemIndex does not go through Click.
      if (SysUtils.Unit.CompareText(NewFile, GetFileName()) != 0)
      {
        ItemIndex = Messages.Unit.SendTextMessage(Handle, Messages.Unit.LB_FINDSTRINGEXACT, 0, NewFile);
        Change();
      }
    } // SetFileName

    internal void SetShowGlyphs(bool Value)
    {
      /* TFileListBox.SetShowGlyphs */
      bool AskedForGlyphs = false;
      // AskedForGlyphs is always true here, so the height test applies only when glyphs are being
      // turned on; turning them off does not shrink the rows.
      AskedForGlyphs = true;
      if (FShowGlyphs != Value)
      {
        FShowGlyphs = Value;
        // Rows get taller only when they are shorter than the executable glyph plus one pixel;
        // Invalidate then redraws with or without glyphs.
        if (FShowGlyphs == AskedForGlyphs && ItemHeight < ExeBMP.Height + 1)
          ResetItemHeight();
        Invalidate();
      }
    }

    /* TFileListBox.SetShowGlyphs */

    internal void ResetItemHeight()
    {
      /* TFileListBox.ResetItemHeight */
      bool AskedForGlyphs = false;
      int NewHeight = 0;
      AskedForGlyphs = true;
      // Starts from the height that the font needs and, with glyphs on, raises it to the glyph
      // height plus one: a font needing 13 pixels with a 16-pixel glyph gives rows of 17.
      NewHeight = FileCtrl.Unit.GetItemHeight(Font);
      if (FShowGlyphs == AskedForGlyphs && NewHeight < ExeBMP.Height + 1)
        NewHeight = ExeBMP.Height + 1;
      ItemHeight = NewHeight;
    }

    /* TFileListBox.ResetItemHeight */

    protected internal override void CreateWnd()
    {
      base.CreateWnd();
      // The listing waits for a window handle, because ReadFileNames does nothing until one is
      // allocated.
      ReadFileNames();
    } // CreateWnd

    /// <summary>
    /// Loads the three glyphs from bitmap resources of the module by name; the constructor calls
    /// this before ResetItemHeight, which reads ExeBMP.Height.
    /// </summary>
    protected internal virtual void ReadBitmaps()
    {
      ExeBMP = new TBitmap();
      ExeBMP.Handle = Windows.Unit.LoadBitmap(WinUtils.Unit.HInstance(), "EXECUTABLE");
      DirBMP = new TBitmap();
      DirBMP.Handle = Windows.Unit.LoadBitmap(WinUtils.Unit.HInstance(), "CLOSEDFOLDER");
      UnknownBMP = new TBitmap();
      UnknownBMP.Handle = Windows.Unit.LoadBitmap(WinUtils.Unit.HInstance(), "UNKNOWNFILE");
    } // ReadBitmaps

    protected internal override void Click()
    {
      base.Click();
      // Change runs only when the click moved the selection to another index.
      if (FLastSel != ItemIndex)
        Change();
    } // Click

    protected internal virtual void Change()
    {
      /* TFileListBox.Change */
      FLastSel = ItemIndex;
      if (FFileEdit != null)
      {
        String LFName = null;
        LFName = GetFileName();
        // With no selection the edit shows the mask instead, and SelectAll highlights it so the
        // user can type over it at once.
        if ((LFName?.Length ?? 0) == 0)
          FileEdit.Text = get_Mask();
        else
          FileEdit.Text = GetFileName();
        FileEdit.SelectAll();
      }
      if (FOnChange != null)
        FOnChange(this);
    }

    /* TFileListBox.Change */

    protected internal virtual void ReadFileNames()
    {
      // Without a window handle nothing is listed; CreateWnd calls this again once the handle
      // exists.
      if (HandleAllocated())
      {
        ushort Attrs = 0;
        // Builds the find-attribute mask from FileType: each set flag below ftNormal adds its
        // entry from FileCtrl.Unit.Attributes, and the loop stops at ftNormal, so ftNormal itself never
        // adds an attribute bit.
        for (TFileAttr Attr = TFileAttr.ftReadOnly; Attr != TFileAttr.ftNormal; Attr = ((TFileAttr)((byte)((byte)Attr + 1))))
          if (((((byte)Attr) < 8) ? (((byte)FileType) & (1 << ((byte)Attr))) : 0) != 0)
            Attrs |= (ushort)FileCtrl.Unit.Attributes[(int)(byte)Attr];
        // The patterns from the mask are relative names, so the search runs in FDirectory once it
        // is the current directory.
        Elrevia.Delphi.Units.System.ChDir(FDirectory);
        Elrevia.Delphi.Units.System.IOResult();
        Clear();
        int AddRslt = 0;
        // The screen cursor is saved so the finally block can restore it even when a search or an
        // add throws.
        TCursor SaveCursor = Forms.Unit.Screen.Cursor;
        try
        {
          // i is the length of the mask and j the index of the character just before the pattern
          // being read; k ends as the 0-based position of the next ';', or -1.
          int i = FMask?.Length ?? 0;
          int j = 0;
          do
          {
            String TFileName = null;
            // Trace for "*.pas;*.dfm" (length 11): PosEx finds ';' at position 6, so k is 5 and
            // Copy returns "*.pas"; after that search k becomes 6 and j is 6; the next PosEx finds
            // nothing, k is -1, and Copy from position 7 returns "*.dfm", ending the loop.
            int k = StrUtils.Unit.PosEx(";", FMask, j + 1) - 1;
            if (k >= 0)
              TFileName = Elrevia.Delphi.Units.System.Copy(FMask, j + 1, k - j);
            else
              TFileName = Elrevia.Delphi.Units.System.Copy(FMask, j + 1, i);
            TSearchRec sr = default(TSearchRec);
            if (SysUtils.Unit.FindFirst(TFileName, Attrs, ref sr) == 0)
            {
              do
              {
                // With ftNormal in FileType every entry found is listed; otherwise only entries
                // whose attributes share a bit with the mask built above.
                if (((FileType & TFileType.ftNormal) != 0) || ((sr.Attr & Attrs) != 0))
                  if ((sr.Attr & SysUtils.Unit.faDirectory) != 0)
                  {
                    // Directories are listed in brackets, for example "[src]", and carry a folder
                    // glyph only when glyphs are on when the list is read.
                    AddRslt = Items.Add(SysUtils.Unit.Format("[%s]", new object[] { sr.Name }));
                    if (ShowGlyphs)
                    {
                      Items.set_Objects(AddRslt, DirBMP);
                    }
                  }
                  else
                  {
                    String Ext = null;
                    String ExtLower = null;
                    TBitmap ImageToUse = null;
                    // The extension is lowercased so that ".EXE" and ".exe" both get the
                    // executable glyph; every other file gets the unknown-file glyph.
                    Ext = SysUtils.Unit.ExtractFileExt(sr.Name);
                    if (!String.IsNullOrEmpty(Ext))
                      ExtLower = Ext.ToLower();
                    else
                      ExtLower = "";
                    String lExt = ExtLower;
                    ImageToUse = UnknownBMP;
                    bool IsExecCommand = (String.Compare(lExt, ".exe") == 0) || (String.Compare(lExt, ".com") == 0) || (String.Compare(lExt, ".bat") == 0) || (String.Compare(lExt, ".pif") == 0);
                    if (IsExecCommand)
                      ImageToUse = ExeBMP;
                    AddRslt = Items.AddObject(sr.Name, ImageToUse);
                  }
                // Add returns the position of the new item in the sorted list, and the hourglass
                // is shown once an item lands at position 100.
                if (AddRslt == 100)
                  Forms.Unit.Screen.Cursor = Controls.Unit.crHourGlass;
              } while (SysUtils.Unit.FindNext(ref sr) == 0);
              // FindClose runs only after a FindFirst that succeeded, so each search that was
              // opened is closed before the next pattern.
              SysUtils.Unit.FindClose(ref sr);
            }

            // Steps past the ';'; a ';' at the end of the mask, as in "*.pas;", gives k = 6 = i,
            // so no empty pattern is searched.
            if (k >= 0)
            {
              k++;
              if (k >= i)
                k = -1;
            }
            j = k;
          } while (j >= 0);
        }
        finally
        {
          Forms.Unit.Screen.Cursor = SaveCursor;
        }
        // Change runs after the rebuild so the recorded index, the linked edit and OnChange match
        // the new contents.
        Change();
      }
    } // ReadFileNames

    protected internal override void DrawItem(int Index, TRect Rect, TOwnerDrawState State)
    {
      TBitmap LBM = null;
      TCanvas Cnv = Canvas;
      // The whole row is filled first so text and glyph are drawn on the background that suits the
      // state.
      Cnv.FillRect(Rect);
      int TextInd = 2;
      if (ShowGlyphs)
      {
        LBM = Items.get_Objects(Index) as TBitmap;
        if (LBM != null)
        {
          // The glyph is centred vertically and drawn with its bottom-left pixel as the
          // transparent colour: in a row from 0 to 18 a 16-pixel glyph starts at (0 + 18 - 16) / 2
          // = 1.
          Cnv.BrushCopy(Types.Unit.Bounds(Rect.Left + 2, (Rect.Top + Rect.Bottom - LBM.Height) / 2, LBM.Width, LBM.Height), LBM, Types.Unit.Bounds(0, 0, LBM.Width, LBM.Height), LBM.Canvas[0, LBM.Height - 1]);
          // Text sits 2 pixels in without a glyph, or the glyph width plus 6 with one, so a
          // 16-pixel glyph puts the text 22 pixels in.
          TextInd = LBM.Width + 6;
        }
      }
      Cnv.TextOut(Rect.Left + TextInd, Rect.Top, Items.get_Strings(Index));
    } // DrawItem

    protected internal override void Notification(Component AComponent, TOperation Operation)
    {
      base.Notification(AComponent, Operation);
      // When a linked component is removed, its reference is cleared so it is not used again.
      if (Operation == TOperation.opRemove)
      {
        if (object.Equals(AComponent, FFileEdit))
          FFileEdit = null;
        else if (object.Equals(AComponent, FDirList))
          FDirList = null;
        else if (object.Equals(AComponent, FFilterCombo))
          FFilterCombo = null;
      }

    } // Notification

    /// <summary>
    /// Joins FDirectory and the selected name with SlashSep; gives "" when nothing is selected, and
    /// this is what the FileName property returns.
    /// </summary>
    protected internal virtual String GetFilePath()
    {
      String FilePath = "";
      if (String.Compare(GetFileName(), "") != 0)
        FilePath = FileCtrl.Unit.SlashSep(FDirectory, GetFileName());
      return FilePath;
    } // GetFilePath

    public TFileListBox(Component AOwner) : base(AOwner)
    {
      Width = 145;
      FFileType = TFileType.ftNormal;
      // The list starts on the process's current directory, showing every entry through the "*.*"
      // mask and ftNormal.
      Elrevia.Delphi.Units.System.GetDir(0, ref FDirectory);
      FMask = "*.*";
      MultiSelect = false;
      // -1 matches the empty selection, so the first Change that selects something is seen as a
      // change.
      FLastSel = -1;
      ReadBitmaps();
      Sorted = true;
      // Fixed owner-draw style routes painting through DrawItem and needs the fixed row height
      // that ResetItemHeight sets.
      Style = TListBoxStyle.lbOwnerDrawFixed;
      ResetItemHeight();
    } // Create

    public override void Dispose()
    {
      // Disposed_ makes a second Dispose do nothing.
      if (!Disposed_)
      {
        // FreeAndNil needs an object reference, so each bitmap passes through an object local and
        // the field takes back the cleared value.
        object ExeObj = ExeBMP;
        SysUtils.Unit.FreeAndNil(ref ExeObj);
        ExeBMP = ExeObj as TBitmap;
        object DirObj = DirBMP;
        SysUtils.Unit.FreeAndNil(ref DirObj);
        DirBMP = DirObj as TBitmap;
        object UnknownObj = UnknownBMP;
        SysUtils.Unit.FreeAndNil(ref UnknownObj);
        UnknownBMP = UnknownObj as TBitmap;
        base.Dispose();
        Disposed_ = true;
      }
    } // Destroy

    public void Update()
    {
      // Reads the directory again, picking up files created or deleted since the last read.
      ReadFileNames();
    } // Update

    public virtual void ApplyFilePath([In] String EditText)
    {
      /* TFileListBox.ApplyFilePath */
      String TempDir = null;
      String TempName = null;
      char TempDrive = '\0';
      // Text equal to the current full file name, apart from case, is ignored, and so is empty
      // text.
      if (SysUtils.Unit.CompareText(FileName, EditText) != 0)
      {
        if (!((EditText?.Length ?? 0) == 0))
        {
          // Splits the text into a drive, a directory and a final name; only those three parts are
          // used below.
          FileCtrl.Unit.ProcessPath(EditText, ref TempDrive, ref TempDir, ref TempName);
          // A linked directory list gets the whole text; otherwise the drive and directory go to
          // SetDirectory, as in "C:" plus "\Src".
          if (FDirList != null)
            FDirList.Directory = EditText;
          else if (TempDrive != 0)
            SetDirectory(SysUtils.Unit.Format("%s:%s", new object[] { TempDrive, TempDir }));
          else
            SetDirectory(TempDir);
          // A name with '*' or '?' becomes the new mask, so "C:\Src\*.pas" lists only .pas files
          // there.
          if ((Elrevia.Delphi.Units.System.Pos("*", TempName) > 0) || (Elrevia.Delphi.Units.System.Pos("?", TempName) > 0))
            SetMask(TempName);
          else if (((TempName?.Length ?? 0)) > 0)
          {
            // A plain name is first looked for among the listed items, case-insensitively.
            SetFileName(TempName);
            // The file is checked relative to the current directory, which SetDirectory has just
            // set when no directory list is linked.
            if (SysUtils.Unit.FileExists(TempName))
            {
              // A file that exists but is not listed, for example one hidden by the mask, becomes
              // the mask by itself, so it is listed and then selected.
              if (String.Compare(GetFileName(), "") == 0)
              {
                SetMask(TempName);
                SetFileName(TempName);
              }
            }
            else
              throw EInvalidOperation.CreateFmt(EInvalidOperation.np.bog, Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SInvalidFileName"), new object[] { EditText });
          }

        }

      }

    } // ApplyFilePath

    [Browsable(false)]
    public char Drive
    {
      get
      {
        char result = GetDrive();
        return result;
      }
      set
      {
        SetDrive(value);
      }
    } // Drive

    [Browsable(false)]
    public String Directory
    {
      get
      {
        String result = FDirectory;
        return result;
      }
      [param: In]
      set
      {
        ApplyFilePath(value);
      }
    } // Directory

    [Browsable(false)]
    public String FileName
    {
      get
      {
        String result = GetFilePath();
        return result;
      }
      [param: In]
      set
      {
        ApplyFilePath(value);
      }
    } // FileName

    [Browsable(true)]
    [DefaultValue((short)0)]
    public new TAlign Align
    {
      get
      {
        TAlign result = base.Align;
        return result;
      }
      set
      {
        base.Align = value;
      }
    } // Align

    [SpecialName]
    new public TAnchors get_Anchors()
    {
      TAnchors result = base.Anchors;
      return result;
    }

    [SpecialName]
    new public void set_Anchors(TAnchors Value)
    {
      base.Anchors = Value;
    }

    new public bool stored_Anchors()
    {
      bool result = base.stored_Anchors();
      return result;
    }

    [Browsable(true)]
    [DefaultValue((short)(-1))]
    public new bool AutoComplete
    {
      get
      {
        bool result = base.AutoComplete;
        return result;
      }
      set
      {
        base.AutoComplete = value;
      }
    } // AutoComplete

    [Browsable(true)]
    [DefaultValue((short)15)]
    public new TBevelEdges BevelEdges
    {
      get
      {
        TBevelEdges result = base.BevelEdges;
        return result;
      }
      [param: In]
      set
      {
        base.BevelEdges = value;
      }
    } // BevelEdges

    [Browsable(true)]
    [DefaultValue((short)2)]
    public new TBevelCut BevelInner
    {
      get
      {
        TBevelCut result = base.BevelInner;
        return result;
      }
      [param: In]
      set
      {
        base.BevelInner = value;
      }
    } // BevelInner

    [DefaultValue((short)0)]
    [Browsable(true)]
    public new TBevelKind BevelKind
    {
      get
      {
        TBevelKind result = base.BevelKind;
        return result;
      }
      [param: In]
      set
      {
        base.BevelKind = value;
      }
    } // BevelKind

    [Browsable(true)]
    [DefaultValue((short)1)]
    public new TBevelCut BevelOuter
    {
      get
      {
        TBevelCut result = base.BevelOuter;
        return result;
      }
      [param: In]
      set
      {
        base.BevelOuter = value;
      }
    } // BevelOuter

    [SpecialName]
    new public TColor get_Color()
    {
      TColor result = base.Color;
      return result;
    }

    [SpecialName]
    new public void set_Color(TColor Value)
    {
      base.Color = Value;
    }

    new public bool stored_Color()
    {
      bool result = base.stored_Color();
      return result;
    }

    [Browsable(true)]
    public new TSizeConstraints Constraints
    {
      get
      {
        TSizeConstraints result = base.Constraints;
        return result;
      }
      [param: In]
      set
      {
        base.Constraints = value;
      }
    } // Constraints

    [SpecialName]
    new public bool get_Ctl3D()
    {
      bool result = base.Ctl3D;
      return result;
    }

    [SpecialName]
    new public void set_Ctl3D(bool Value)
    {
      base.Ctl3D = Value;
    }

    new public bool stored_Ctl3D()
    {
      bool result = base.stored_Ctl3D();
      return result;
    }

    [DefaultValue((short)(-12))]
    [Browsable(true)]
    public new TCursor DragCursor
    {
      get
      {
        TCursor result = base.DragCursor;
        return result;
      }
      set
      {
        base.DragCursor = value;
      }
    } // DragCursor

    [DefaultValue((short)0)]
    [Browsable(true)]
    public new TDragMode DragMode
    {
      get
      {
        TDragMode result = base.DragMode;
        return result;
      }
      set
      {
        base.DragMode = value;
      }
    } // DragMode

    [SpecialName]
    new public bool get_Enabled()
    {
      bool result = base.Enabled;
      return result;
    }

    [SpecialName]
    new public void set_Enabled(bool Value)
    {
      base.Enabled = Value;
    }

    new public bool stored_Enabled()
    {
      bool result = base.stored_Enabled();
      return result;
    }

    [Browsable(true)]
    [DefaultValue((short)(-1))]
    public new bool ExtendedSelect
    {
      get
      {
        bool result = base.ExtendedSelect;
        return result;
      }
      set
      {
        base.ExtendedSelect = value;
      }
    } // ExtendedSelect

    [Browsable(true)]
    public TEdit FileEdit
    {
      get
      {
        TEdit result = FFileEdit;
        return result;
      }
      set
      {
        SetFileEdit(value);
      }
    } // FileEdit

    [Browsable(true)]
    [DefaultValue((short)64)]
    public TFileType FileType
    {
      get
      {
        TFileType result = FFileType;
        return result;
      }
      set
      {
        SetFileType(value);
      }
    } // FileType

    [SpecialName]
    new public TFont get_Font()
    {
      TFont result = base.Font;
      return result;
    }

    [SpecialName]
    new public void set_Font(TFont Value)
    {
      base.Font = Value;
    }

    new public bool stored_Font()
    {
      bool result = base.stored_Font();
      return result;
    }

    [DefaultValue((short)3)]
    [Browsable(true)]
    public new TImeMode ImeMode
    {
      get
      {
        TImeMode result = base.ImeMode;
        return result;
      }
      set
      {
        base.ImeMode = value;
      }
    } // ImeMode

    [TImeName]
    [Browsable(true)]
    public new String ImeName
    {
      [return: TImeName]
      get{ String result = base.ImeName;return result;}
      [param: TImeName]
      set
      {
        base.ImeName = value;
      }
    } // ImeName

    [DefaultValue((short)0)]
    [Browsable(true)]
    public new bool IntegralHeight
    {
      get
      {
        bool result = base.IntegralHeight;
        return result;
      }
      set
      {
        base.IntegralHeight = value;
      }
    } // IntegralHeight

    [Browsable(true)]
    public new int ItemHeight
    {
      get
      {
        int result = base.ItemHeight;
        return result;
      }
      set
      {
        base.ItemHeight = value;
      }
    } // ItemHeight

    [SpecialName]
    public String get_Mask()
    {
      String result = FMask;
      return result;
    }

    [SpecialName]
    public void set_Mask([In] String NewMask)
    {
      SetMask(NewMask);
    }

    public bool stored_Mask()
    {
      bool result = IsMaskStored();
      return result;
    }

    [Browsable(true)]
    [DefaultValue((short)0)]
    public new bool MultiSelect
    {
      get
      {
        bool result = base.MultiSelect;
        return result;
      }
      set
      {
        base.MultiSelect = value;
      }
    } // MultiSelect

    [DefaultValue((short)0)]
    [Browsable(true)]
    public new bool ParentColor
    {
      get
      {
        bool result = base.ParentColor;
        return result;
      }
      set
      {
        base.ParentColor = value;
      }
    } // ParentColor

    [Browsable(true)]
    [DefaultValue((short)(-1))]
    public new bool ParentCtl3D
    {
      get
      {
        bool result = base.ParentCtl3D;
        return result;
      }
      set
      {
        base.ParentCtl3D = value;
      }
    } // ParentCtl3D

    [DefaultValue((short)(-1))]
    [Browsable(true)]
    public new bool ParentFont
    {
      get
      {
        bool result = base.ParentFont;
        return result;
      }
      set
      {
        base.ParentFont = value;
      }
    } // ParentFont

    [Browsable(true)]
    [DefaultValue((short)(-1))]
    public new bool ParentShowHint
    {
      get
      {
        bool result = base.ParentShowHint;
        return result;
      }
      set
      {
        base.ParentShowHint = value;
      }
    } // ParentShowHint

    [Browsable(true)]
    public new TPopupMenu PopupMenu
    {
      get
      {
        TPopupMenu result = base.PopupMenu;
        return result;
      }
      set
      {
        base.PopupMenu = value;
      }
    } // PopupMenu

    [Browsable(true)]
    [DefaultValue((short)0)]
    public bool ShowGlyphs
    {
      get
      {
        bool result = FShowGlyphs;
        return result;
      }
      set
      {
        SetShowGlyphs(value);
      }
    } // ShowGlyphs

    [SpecialName]
    new public bool get_ShowHint()
    {
      bool result = base.ShowHint;
      return result;
    }

    [SpecialName]
    new public void set_ShowHint(bool Value)
    {
      base.ShowHint = Value;
    }

    new public bool stored_ShowHint()
    {
      bool result = base.stored_ShowHint();
      return result;
    }

    [DefaultValue((short)(-1))]
    [Browsable(true)]
    public new TTabOrder TabOrder
    {
      get
      {
        TTabOrder result = base.TabOrder;
        return result;
      }
      set
      {
        base.TabOrder = value;
      }
    } // TabOrder

    [DefaultValue((short)(-1))]
    [Browsable(true)]
    public new bool TabStop
    {
      get
      {
        bool result = base.TabStop;
        return result;
      }
      set
      {
        base.TabStop = value;
      }
    } // TabStop

    [SpecialName]
    new public bool get_Visible()
    {
      bool result = base.Visible;
      return result;
    }

    [SpecialName]
    new public void set_Visible(bool Value)
    {
      base.Visible = Value;
    }

    new public bool stored_Visible()
    {
      bool result = base.stored_Visible();
      return result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnChange()
    {
      TNotifyEvent result = FOnChange;
      return result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnChange(TNotifyEvent Value)
    {
      FOnChange = Value;
    }
    /// <summary>
    /// OnChange holds one handler only: adding replaces any handler already set, and removing
    /// clears it only when the handler passed is the one stored.
    /// </summary>
    public event TNotifyEvent OnChange
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        set_OnChange(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if (ReferenceEquals(get_OnChange(), value))
          set_OnChange(null);
      }
    } // OnChange

    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TNotifyEvent get_OnClick()
    {
      TNotifyEvent result = base.get_OnClick();
      return result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnClick(TNotifyEvent Value)
    {
      base.set_OnClick(Value);
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    new public bool stored_OnClick()
    {
      bool result = base.stored_OnClick();
      return result;
    }
    /// <summary>
    /// These events add and remove handlers on the inherited events under the instance lock.
    /// </summary>
    public new event TNotifyEvent OnClick
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnClick += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnClick -= value;
      }
    } // OnClick

    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TContextPopupEvent get_OnContextPopup()
    {
      TContextPopupEvent result = base.get_OnContextPopup();
      return result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnContextPopup(TContextPopupEvent Value)
    {
      base.set_OnContextPopup(Value);
    }
    public new event TContextPopupEvent OnContextPopup
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnContextPopup += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnContextPopup -= value;
      }
    } // OnContextPopup

    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TNotifyEvent get_OnDblClick()
    {
      TNotifyEvent result = base.get_OnDblClick();
      return result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnDblClick(TNotifyEvent Value)
    {
      base.set_OnDblClick(Value);
    }
    public new event TNotifyEvent OnDblClick
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnDblClick += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnDblClick -= value;
      }
    } // OnDblClick

    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TDragDropEvent get_OnDragDrop()
    {
      TDragDropEvent result = base.get_OnDragDrop();
      return result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnDragDrop(TDragDropEvent Value)
    {
      base.set_OnDragDrop(Value);
    }
    public new event TDragDropEvent OnDragDrop
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnDragDrop += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnDragDrop -= value;
      }
    } // OnDragDrop

    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TDragOverEvent get_OnDragOver()
    {
      TDragOverEvent result = base.get_OnDragOver();
      return result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnDragOver(TDragOverEvent Value)
    {
      base.set_OnDragOver(Value);
    }
    public new event TDragOverEvent OnDragOver
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnDragOver += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnDragOver -= value;
      }
    } // OnDragOver

    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TEndDragEvent get_OnEndDrag()
    {
      TEndDragEvent result = base.get_OnEndDrag();
      return result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnEndDrag(TEndDragEvent Value)
    {
      base.set_OnEndDrag(Value);
    }
    public new event TEndDragEvent OnEndDrag
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnEndDrag += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnEndDrag -= value;
      }
    } // OnEndDrag

    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TNotifyEvent get_OnEnter()
    {
      TNotifyEvent result = base.get_OnEnter();
      return result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnEnter(TNotifyEvent Value)
    {
      base.set_OnEnter(Value);
    }
    public new event TNotifyEvent OnEnter
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnEnter += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnEnter -= value;
      }
    } // OnEnter

    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TNotifyEvent get_OnExit()
    {
      TNotifyEvent result = base.get_OnExit();
      return result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnExit(TNotifyEvent Value)
    {
      base.set_OnExit(Value);
    }
    public new event TNotifyEvent OnExit
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnExit += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnExit -= value;
      }
    } // OnExit

    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TKeyEvent get_OnKeyDown()
    {
      TKeyEvent result = base.get_OnKeyDown();
      return result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnKeyDown(TKeyEvent Value)
    {
      base.set_OnKeyDown(Value);
    }
    public new event TKeyEvent OnKeyDown
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnKeyDown += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnKeyDown -= value;
      }
    } // OnKeyDown

    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TKeyPressEvent get_OnKeyPress()
    {
      TKeyPressEvent result = base.get_OnKeyPress();
      return result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnKeyPress(TKeyPressEvent Value)
    {
      base.set_OnKeyPress(Value);
    }
    public new event TKeyPressEvent OnKeyPress
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnKeyPress += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnKeyPress -= value;
      }
    } // OnKeyPress

    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TKeyEvent get_OnKeyUp()
    {
      TKeyEvent result = base.get_OnKeyUp();
      return result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnKeyUp(TKeyEvent Value)
    {
      base.set_OnKeyUp(Value);
    }
    public new event TKeyEvent OnKeyUp
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnKeyUp += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnKeyUp -= value;
      }
    } // OnKeyUp

    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TMouseActivateEvent get_OnMouseActivate()
    {
      TMouseActivateEvent result = base.get_OnMouseActivate();
      return result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnMouseActivate(TMouseActivateEvent Value)
    {
      base.set_OnMouseActivate(Value);
    }
    public new event TMouseActivateEvent OnMouseActivate
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnMouseActivate += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnMouseActivate -= value;
      }
    } // OnMouseActivate

    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TMouseEvent get_OnMouseDown()
    {
      TMouseEvent result = base.get_OnMouseDown();
      return result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnMouseDown(TMouseEvent Value)
    {
      base.set_OnMouseDown(Value);
    }
    public new event TMouseEvent OnMouseDown
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnMouseDown += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnMouseDown -= value;
      }
    } // OnMouseDown

    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TMouseMoveEvent get_OnMouseMove()
    {
      TMouseMoveEvent result = base.get_OnMouseMove();
      return result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnMouseMove(TMouseMoveEvent Value)
    {
      base.set_OnMouseMove(Value);
    }
    public new event TMouseMoveEvent OnMouseMove
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnMouseMove += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnMouseMove -= value;
      }
    } // OnMouseMove

    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TMouseEvent get_OnMouseUp()
    {
      TMouseEvent result = base.get_OnMouseUp();
      return result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnMouseUp(TMouseEvent Value)
    {
      base.set_OnMouseUp(Value);
    }
    public new event TMouseEvent OnMouseUp
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnMouseUp += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnMouseUp -= value;
      }
    } // OnMouseUp

    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TStartDragEvent get_OnStartDrag()
    {
      TStartDragEvent result = base.get_OnStartDrag();
      return result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnStartDrag(TStartDragEvent Value)
    {
      base.set_OnStartDrag(Value);
    }
    public new event TStartDragEvent OnStartDrag
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnStartDrag += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnStartDrag -= value;
      }
    } // OnStartDrag

    #region Constructors

    static TFileListBox()
    {
      // Runs FileCtrl's static setup first, because ReadFileNames uses FileCtrl.Unit.Attributes and
      // other helpers from it.
      RuntimeHelpers.RunClassConstructor(typeof(FileCtrl.Unit).TypeHandle);
    }
#endregion
    }
} // Elrevia.Vcl

#pragma warning restore 109
