/*
 * Shows the current directory as an owner-drawn list box: one row per ancestor folder from the
 * drive root down, then the sorted subfolders of the current folder. FDirectory holds the current
 * path, and changing it goes SetDirectory → SetDir → BuildList → Change. Change passes the new
 * path on to a linked TFileListBox, refreshes a linked TLabel caption and raises OnChange. Moving
 * to another drive goes through DriveChange, or through a linked TDriveComboBox. FInSetDir stops
 * those drive changes from rebuilding the list a second time. The volume's case flags, read during
 * each rebuild, decide how names are shown and compared, and the bitmap stored with each item
 * tells GetItemPath which kind of row it is.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
using System;
using Elrevia.Vcl;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Reflection;
using System.Globalization;
namespace Elrevia.Vcl
{
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.FileCtrl")]
    public class TDirectoryListBox : TCustomListBox
    {
        /// <summary>
        /// Linked file list; it receives every new directory in Change. SetFileListBox keeps its
        /// FDirList back-link in step with this field.
        /// </summary>
        internal TFileListBox FFileList;
        internal TDriveComboBox FDriveCombo;
        /// <summary>
        /// Optional label that shows a shortened form of the current directory.
        /// </summary>
        internal TLabel FDirLabel;
        /// <summary>
        /// Set by SetDirectory while it switches drives, so DriveChange skips BuildList and Change;
        /// SetDirectory then rebuilds once through SetDir.
        /// </summary>
        internal Boolean FInSetDir;
        /// <summary>
        /// Set by BuildList from the volume flags; when this and FCaseSensitive are both false,
        /// DisplayCase lower-cases names.
        /// </summary>
        internal Boolean FPreserveCase;
        /// <summary>
        /// Set by BuildList from the volume flags; FileCompareText then compares case-sensitively.
        /// </summary>
        internal Boolean FCaseSensitive;
        /// <summary>
        /// Bitmap attached to subfolder rows of the current directory; DrawItem and GetItemPath
        /// test an item's object by equality against it.
        /// </summary>
        protected internal TBitmap ClosedBMP;
        /// <summary>
        /// Bitmap attached to ancestor rows (root and intermediate folders). ResetItemHeight also
        /// uses its height as the minimum row height.
        /// </summary>
        protected internal TBitmap OpenedBMP;
        /// <summary>
        /// Bitmap attached to the single row that stands for the current directory itself.
        /// </summary>
        protected internal TBitmap CurrentBMP;
        /// <summary>
        /// Full path of the current directory, as last read back by GetDir. Constructor,
        /// DriveChange and SetDir fill it.
        /// </summary>
        protected internal String FDirectory;
        protected internal TNotifyEvent FOnChange;
        /// <summary>
        /// Returns the first character of FDirectory, the drive letter for a path such as
        /// "C:\Temp". FDirectory must not be empty when this is read.
        /// </summary>
        internal char GetDrive()
        {
            char result = default(char);
            result = FDirectory[1 - 1];
            return result;
        }

        /// <summary>
        /// Unlinks the old file list by clearing its back-link, then links the new one. It
        /// registers for free notification so Notification can clear FFileList when that component
        /// is destroyed. A null Value just unlinks.
        /// </summary>
        internal void SetFileListBox(TFileListBox Value)
        {
            if (FFileList != null)
            {
                FFileList.FDirList = null;
            }
            FFileList = Value;
            if (FFileList != null)
            {
                FFileList.FDirList = this;
                FFileList.FreeNotification(this);
            }
        }

        /// <summary>
        /// Stores the label, registers for its removal notice, and writes the current directory
        /// into it at once.
        /// </summary>
        internal void SetDirLabel(TLabel Value)
        {
            FDirLabel = Value;
            if (Value != null)
            {
                Value.FreeNotification(this);
            }
            SetDirLabelCaption();
        }

        /// <summary>
        /// The label text fits this control's width when the label sizes itself, or the label's own
        /// width when AutoSize is off. Directory, the label canvas and that width go to
        /// MinimizeName. Does nothing without a linked label.
        /// </summary>
        internal void SetDirLabelCaption()
        {
            int W = 0;
            if (FDirLabel != null)
            {
                W = Width;
                if (!FDirLabel.AutoSize)
                {
                    W = FDirLabel.Width;
                }
                FDirLabel.Caption = FileCtrl.Unit.MinimizeName(Directory, FDirLabel.Canvas, W);
            }
        }

        /// <summary>
        /// After the base handler runs, recomputes ItemHeight so rows fit the new font as well as
        /// the folder bitmap.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(45070)]
        public virtual void CMFontChanged(ref TMessage Message)
        {
            base.CMFontChanged(ref Message);
            ResetItemHeight();
        }

        /// <summary>
        /// Compares drive letters ignoring case, so setting 'c' while on "C:\..." does nothing.
        /// Otherwise it builds a bare "X:" path and goes through SetDirectory, which handles the
        /// drive switch.
        /// </summary>
        internal void SetDrive(char Value)
        {
            if (Elrevia.Delphi.Units.System.UpCase(Value) != Elrevia.Delphi.Units.System.UpCase(Drive))
            {
                SetDirectory(SysUtils.Unit.Format("%s:", new System.Object[] { (System.Object)(Value) }));
            }
        }

        /// <summary>
        /// Changes the process-wide current drive with ChDir("X:"), clears any I/O error with
        /// IOResult, and reads the resulting directory back with GetDir(0). A zero character skips
        /// the drive change but still rebuilds when not inside SetDirectory.
        /// </summary>
        internal void DriveChange(char NewDrive)
        {
            if (Elrevia.Delphi.Units.System.UpCase(NewDrive) != Elrevia.Delphi.Units.System.UpCase(Drive))
            {
                if (NewDrive != 0)
                {
                    Elrevia.Delphi.Units.System.ChDir(Elrevia.Delphi.Units.System.CharToString(NewDrive) + ":");
                    Elrevia.Delphi.Units.System.IOResult();
                    Elrevia.Delphi.Units.System.GetDir(1-1, ref FDirectory);
                }
                // Inside SetDirectory the rebuild is left to SetDir, which runs afterwards, so the
                // list and the OnChange event are not processed twice.
                if (!FInSetDir)
                {
                    BuildList();
                    Change();
                }
            }
        }

        /// <summary>
        /// First restores the process current directory to FDirectory, if that still exists, so a
        /// relative NewDirectory resolves against the folder shown here. ChDir changes shared
        /// process state. IOResult after each ChDir clears the error state, so a failed change is
        /// silent. FDirectory then becomes whatever GetDir(0) reports, the old directory if the
        /// change failed.
        /// </summary>
        internal void SetDir([In] String NewDirectory)
        {
            if (FileCtrl.Unit.DirectoryExists(FDirectory))
            {
                Elrevia.Delphi.Units.System.ChDir(FDirectory);
                Elrevia.Delphi.Units.System.IOResult();
            }
            Elrevia.Delphi.Units.System.ChDir(NewDirectory);
            Elrevia.Delphi.Units.System.IOResult();
            Elrevia.Delphi.Units.System.GetDir(1-1, ref FDirectory);
            BuildList();
            Change();
        }

        /// <summary>
        /// Ignores null, empty or equivalent paths, using FileCompareText so case follows the
        /// volume's rules. ProcessPath fills ADrive, Dir and FilePart from NewDirectory; only
        /// ADrive and Dir are used here.
        /// </summary>
        internal virtual void SetDirectory([In] String NewDirectory)
        {
            String Dir = default(String);
            String FilePart = default(String);
            char ADrive = default(char);
            if (NewDirectory != null && NewDirectory.Length != 0 && FileCompareText(NewDirectory, Directory) != 0)
            {
                FileCtrl.Unit.ProcessPath(NewDirectory, ref ADrive, ref Dir, ref FilePart);
                try
                {
                    // This is a plain character comparison, so 'c' and 'C' count as different
                    // drives here, unlike in SetDrive and DriveChange.
                    if (Drive != ADrive)
                    {
                        FInSetDir = true;
                        if (FDriveCombo != null)
                        {
                            // With a drive combo linked, its Drive property is set instead of
                            // calling DriveChange directly.
                            FDriveCombo.Drive = ADrive;
                        }
                        else
                        {
                            DriveChange(ADrive);
                        }
                    }
                }
                finally
                {
                    // Resets the flag even if the drive switch throws, so later drive changes
                    // rebuild normally.
                    FInSetDir = false;
                }
                SetDir(Dir);
            }
        }

        /// <summary>
        /// Row height is the font-based height from GetItemHeight, raised to at least the folder
        /// bitmap height plus one. Example: a font height of 13 with a 16-pixel bitmap gives 17.
        /// Needs OpenedBMP loaded first, which is why the constructor calls ReadBitmaps before
        /// this.
        /// </summary>
        internal void ResetItemHeight()
        {
            int I = 0;
            I = FileCtrl.Unit.GetItemHeight(Font);
            if (I < OpenedBMP.Height + 1)
            {
                I = OpenedBMP.Height + 1;
            }
            ItemHeight = I;
        }

        /// <summary>
        /// Order matters: the file list is pointed at the new path before the label and the user's
        /// OnChange handler run. Those therefore see a file list that already matches.
        /// </summary>
        protected internal virtual void Change()
        {
            if (FFileList != null)
            {
                FFileList.SetDirectory(Directory);
            }
            SetDirLabelCaption();
            if (FOnChange != null)
            {
                FOnChange(this);
            }
        }

        protected internal override void DblClick()
        {
            base.DblClick();
            OpenCurrent();
        }

        /// <summary>
        /// Loads the three folder bitmaps from the resources "OPENFOLDER", "CLOSEDFOLDER" and
        /// "CURRENTFOLDER" under "Elrevia.Vcl.FileCtrl" in the executing assembly. Dispose frees
        /// them.
        /// </summary>
        protected internal virtual void ReadBitmaps()
        {
            Assembly Assm = System.Reflection.Assembly.GetExecutingAssembly();
            OpenedBMP = new TBitmap();
            OpenedBMP.LoadFromResourceName("OPENFOLDER", "Elrevia.Vcl.FileCtrl", Assm, (CultureInfo)null);
            ClosedBMP = new TBitmap();
            ClosedBMP.LoadFromResourceName("CLOSEDFOLDER", "Elrevia.Vcl.FileCtrl", Assm, (CultureInfo)null);
            CurrentBMP = new TBitmap();
            CurrentBMP.LoadFromResourceName("CURRENTFOLDER", "Elrevia.Vcl.FileCtrl", Assm, (CultureInfo)null);
        }

        /// <summary>
        /// BuildList only sets ItemIndex when a handle exists, so once the window is created the
        /// list is rebuilt and the row for the current directory is selected here, at the index
        /// DirLevel returns.
        /// </summary>
        protected internal override void CreateWnd()
        {
            base.CreateWnd();
            BuildList();
            ItemIndex = FileCtrl.Unit.DirLevel(Directory);
        }

        /// <summary>
        /// Indents each row by 4 pixels per index plus 2. Ancestor rows therefore step in one level
        /// each: index 0 gets 2, index 2 gets 10.
        /// </summary>
        protected internal override void DrawItem(int Index, TRect Rect, TOwnerDrawState State)
        {
            TBitmap B = default(TBitmap);
            TCanvas C = default(TCanvas);
            int Offset = 0;
            int L = 0;
            C = Canvas;
            C.FillRect(Rect);
            Offset = (Index << 2) + 2;
            L = 16;
            // A row with no bitmap keeps L at 16, so its text lines up with rows that have a
            // 16-pixel icon.
            B = Items.get_Objects(Index) as TBitmap;
            if (B != null)
            {
                // Subfolder rows all share one indent, one step past the level DirLevel reports
                // for the current directory, instead of growing with their index.
                if (B.Equals(ClosedBMP))
                {
                    Offset = ((FileCtrl.Unit.DirLevel(Directory) + 1) << 2) + 2;
                }
                L = B.Width;
                // Centres the bitmap vertically in the row. The bitmap's bottom-left pixel is
                // passed to BrushCopy as its transparent colour.
                C.BrushCopy(Types.Unit.Bounds(Rect.Left + Offset, (Rect.Top + Rect.Bottom - B.Height) / 2, B.Width, B.Height), B, Types.Unit.Bounds(0, 0, B.Width, B.Height), B.Canvas[0, B.Height - 1]);
            }
            // Text starts 4 pixels after the icon, and DisplayCase lower-cases it on volumes that
            // neither keep nor compare case.
            C.TextOut(Rect.Left + L + Offset + 4, Rect.Top, DisplayCase(Items.get_Strings(Index)));
        }

        /// <summary>
        /// Adds to DirectoryList the name of each folder directly inside ParentDirectory, skipping
        /// "." and "..", and returns how many were added. A sorted list keeps them ordered.
        /// </summary>
        protected internal int ReadDirectoryNames([In] String ParentDirectory, TStringList DirectoryList)
        {
            int result = default(int);
            int FindResult = 0;
            TSearchRec SearchRec = default(TSearchRec);
            result = 0;
            FindResult = SysUtils.Unit.FindFirst(FileCtrl.Unit.SlashSep(ParentDirectory, "*.*"), SysUtils.Unit.faDirectory, ref SearchRec);
            try
            {
                while (FindResult == 0)
                {
                    // The attribute test is needed because a faDirectory search also returns
                    // ordinary files; only entries that carry the directory bit are kept.
                    if ((SearchRec.Attr & SysUtils.Unit.faDirectory) == SysUtils.Unit.faDirectory && Elrevia.Delphi.Units.System.WStrCmp(SearchRec.Name, ".") != 0 && Elrevia.Delphi.Units.System.WStrCmp(SearchRec.Name, "..") != 0)
                    {
                        DirectoryList.Add(SearchRec.Name);
                        result++;
                    }
                    FindResult = SysUtils.Unit.FindNext(ref SearchRec);
                }
            }
            finally
            {
                // The search handle is closed even if adding to the list throws.
                SysUtils.Unit.FindClose(ref SearchRec);
            }
            return result;
        }

        /// <summary>
        /// Rebuilds every item from Directory. Ancestor rows get OpenedBMP, the current folder gets
        /// CurrentBMP, and its sorted subfolders get ClosedBMP. GetItemPath and DrawItem depend on
        /// this layout and these bitmap tags.
        /// </summary>
        protected internal virtual void BuildList()
        {
            int I = 0;
            TStringList DirList = default(TStringList);
            int InsertIndex = 0;
            int Idx = 0;
            String DirNames = default(String);
            String SubDir = default(String);
            int prevdim;
            uint Attr = 0;
            uint Foo = 0;
            try
            {
                Items.BeginUpdate();
                Items.Clear();
                Idx = 0;
                DirNames = SysUtils.Unit.ExtractFileDrive(Directory) + "\\";
                // Reads the flags of the volume holding the directory. In the Windows file-system
                // flags, bit 1 is case-sensitive search and bit 2 is case-preserved names.
                // CaseSensitive takes bit 1, and PreserveCase is true if either bit is set.
                Windows.Unit.GetVolumeInformation(DirNames, null, 0, IntPtr.Zero, out Foo, out Attr, null, 0);
                FPreserveCase = ((Attr & 3u) != 0u);
                FCaseSensitive = ((Attr & 1u) != 0u);
                // When the second character of the drive-plus-backslash prefix is a backslash, as
                // with a UNC-style "\\server\share\" prefix, that whole prefix becomes the first
                // row. Only the remainder of Directory is then split into folder names.
                if (DirNames.Length >= 2 && DirNames[2 - 1] == '\\')
                {
                    Items.AddObject(DirNames, OpenedBMP);
                    Idx++;
                    DirNames = Elrevia.Delphi.Units.System.Copy(Directory, DirNames.Length + 1, Directory.Length);
                }
                else
                {
                    // For a drive-letter path the second character is ':', so the full path is
                    // split below, and its first piece becomes the root row.
                    DirNames = Directory;
                }
                if (DirNames.Length > 0)
                {
                    // A path ending in a backslash, such as the root "C:\", is not split; it
                    // becomes the single current row.
                    if (DirNames[DirNames.Length - 1] != '\\')
                    {
                        InsertIndex = Elrevia.Delphi.Units.System.Pos("\\", DirNames);
                        if (InsertIndex != 0)
                        {
                            // Peels off one folder name per pass. For "C:\Windows\System32": the
                            // first pass adds "C:" plus a backslash as the root, the second adds
                            // "Windows", and "System32" is left for the current row.
                            do
                            {
                                SubDir = Elrevia.Delphi.Units.System.Copy(DirNames, 1, InsertIndex - 1);
                                // Only the very first piece gets a trailing backslash, so the
                                // drive row reads as a root ("C:\") and not a bare drive.
                                if (Idx == 0)
                                {
                                    SubDir = SubDir + "\\";
                                }
                                Elrevia.Delphi.Units.System.Delete(ref DirNames, 1, InsertIndex);
                                Items.AddObject(SubDir, OpenedBMP);
                                Idx++;
                                InsertIndex = Elrevia.Delphi.Units.System.Pos("\\", DirNames);
                            }
                            while (!(InsertIndex == 0));
                        }
                    }
                    Items.AddObject(DirNames, CurrentBMP);
                }
                // Remembers the index of the current-folder row before subfolders are appended, so
                // that row is the one selected.
                Idx = Items.Count - 1;
                DirList = new TStringList();
                try
                {
                    DirList.Sorted = true;
                    ReadDirectoryNames(Directory, DirList);
                    prevdim = DirList.Count - 1;
                    for (I = 0; I <= prevdim; I++)
                    {
                        Items.AddObject(DirList.get_Strings(I), ClosedBMP);
                    }
                }
                finally
                {
                    DirList.Free();
                }
            }
            finally
            {
                Items.EndUpdate();
            }
            // Without a window handle ItemIndex is not set here; CreateWnd selects the row once
            // the handle exists.
            if (HandleAllocated())
            {
                ItemIndex = Idx;
            }
        }

        /// <summary>
        /// Enter opens the selected row in the same way a double-click does.
        /// </summary>
        protected internal override void KeyPress(ref char Key)
        {
            base.KeyPress(ref Key);
            if (Key == '\r')
            {
                OpenCurrent();
            }
        }

        /// <summary>
        /// Clears the reference to a linked file list, drive combo or label that is being
        /// destroyed, so later calls do not reach a freed component.
        /// </summary>
        protected internal override void Notification(Component AComponent, TOperation Operation)
        {
            base.Notification(AComponent, Operation);
            if (Operation == TOperation.opRemove)
            {
                if (AComponent.Equals(FFileList))
                {
                    FFileList = null;
                }
                else
                    if (AComponent.Equals(FDriveCombo))
                {
                    FDriveCombo = null;
                }
                else
                        if (AComponent.Equals(FDirLabel))
                {
                    FDirLabel = null;
                }
            }
        }

        /// <summary>
        /// Owner-drawn fixed rows are needed for DrawItem, and Sorted stays off because BuildList
        /// sets the row order itself. FDirectory starts as the process current directory.
        /// </summary>
        public TDirectoryListBox(Component AOwner)
            : base(AOwner)
        {
            Width = 145;
            Style = TListBoxStyle.lbOwnerDrawFixed;
            Sorted = false;
            ReadBitmaps();
            Elrevia.Delphi.Units.System.GetDir(1-1, ref FDirectory);
            ResetItemHeight();
        }
        /// <summary>
        /// Frees the three bitmaps through an object temporary, because FreeAndNil takes a ref
        /// object, and writes the nulled value back. Disposed_ makes repeat calls do nothing.
        /// </summary>
        public override void Dispose()
        {
            if (!Disposed_)
            {
                object o;
                o = ClosedBMP;
                SysUtils.Unit.FreeAndNil(ref o);
                ClosedBMP = o as TBitmap;
                o = OpenedBMP;
                SysUtils.Unit.FreeAndNil(ref o);
                OpenedBMP = o as TBitmap;
                o = CurrentBMP;
                SysUtils.Unit.FreeAndNil(ref o);
                CurrentBMP = o as TBitmap;
                base.Dispose();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Returns S unchanged when the volume keeps or compares case, otherwise lower-cased. An S
        /// that WStrCmp finds equal to null comes back as an empty string, so ToLower is never
        /// called on null.
        /// </summary>
        public String DisplayCase([In] String S)
        {
            String result = default(String);
            if (FPreserveCase || FCaseSensitive)
            {
                result = S;
            }
            else
            {
                result = (Elrevia.Delphi.Units.System.WStrCmp(S, null) != 0 ? S.ToLower() : "");
            }
            return result;
        }

        /// <summary>
        /// On a case-sensitive volume uses String.Compare with ignoreCase false; otherwise uses
        /// CompareText. SetDirectory uses this to detect an unchanged path.
        /// </summary>
        public int FileCompareText([In] String A, [In] String B)
        {
            int result = default(int);
            if (FCaseSensitive)
            {
                result = String.Compare(A, B, false);
            }
            else
            {
                result = SysUtils.Unit.CompareText(A, B);
            }
            return result;
        }

        /// <summary>
        /// Turns a row index back into a full path, based on the row's bitmap tag. Row 0 gives the
        /// drive root, a subfolder row gives Directory joined with its name, and the current row
        /// gives Directory. An index at or past Count gives "".
        /// </summary>
        public String GetItemPath(int Index)
        {
            String result = default(String);
            TBitmap BMP = default(TBitmap);
            int P = 0;
            int Count = 0;
            String S = default(String);
            result = "";
            if (Index < Items.Count)
            {
                S = Directory;
                BMP = Items.get_Objects(Index) as TBitmap;
                if (Index == 0)
                {
                    result = SysUtils.Unit.ExtractFileDrive(S) + "\\";
                }
                else
                {
                    if (object.Equals(BMP, ClosedBMP))
                    {
                        result = FileCtrl.Unit.SlashSep(S, Items.get_Strings(Index));
                    }
                    else
                    {
                        if (object.Equals(BMP, CurrentBMP))
                        {
                            result = S;
                        }
                        else
                        {
                            // For an ancestor row, strips the drive and scans for the backslash
                            // that ends that row's folder. For "C:\Windows\System32", index 1
                            // stops at the second backslash (P=9) and gives "C:" plus "\Windows".
                            P = 0;
                            Count = 0;
                            Elrevia.Delphi.Units.System.Delete(ref S, 1, SysUtils.Unit.ExtractFileDrive(S).Length);
                            while (Count != Index + 1)
                            {
                                P++;
                                if (P > S.Length)
                                {
                                    break;
                                }
                                if (S[P - 1] == '\\')
                                {
                                    Count++;
                                }
                            }
                            result = SysUtils.Unit.ExtractFileDrive(Directory) + Elrevia.Delphi.Units.System.Copy(S, 1, P - 1);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Makes the selected row's path the new Directory, which rebuilds the list and raises
        /// OnChange if the path differs.
        /// </summary>
        public void OpenCurrent()
        {
            Directory = GetItemPath(ItemIndex);
        }

        /// <summary>
        /// Rebuilds from disk and notifies linked controls and OnChange even when the path is
        /// unchanged, for example to pick up new or removed subfolders.
        /// </summary>
        public void Update()
        {
            BuildList();
            Change();
        }

        /// <summary>
        /// Reading gives the first character of Directory; writing switches drives through
        /// SetDrive, so the same letter in either case is a no-op.
        /// </summary>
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
        }

        /// <summary>
        /// Setting goes through SetDirectory, so empty or equivalent values are ignored. The stored
        /// value is whatever GetDir reports after the change, not the string passed in.
        /// </summary>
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
                SetDirectory(value);
            }
        }

        [Browsable(false)]
        public Boolean PreserveCase
        {
            get
            {
                Boolean result = FPreserveCase;
                return result;
            }
        }

        [Browsable(false)]
        public Boolean CaseSensitive
        {
            get
            {
                Boolean result = FCaseSensitive;
                return result;
            }
        }

        /// <summary>
        /// This and the following overrides publish inherited members unchanged; each getter and
        /// setter passes straight through to the base control.
        /// </summary>
        [Browsable(true)]
        [DefaultValue((short)0)]
        public new Elrevia.Vcl.TAlign Align
        {
            get
            {
                return base.Align;
            }
            set
            {
                base.Align = value;
            }
        }

        public new TAnchors Anchors
        {
            get
            {
                return base.Anchors;
            }
            set
            {
                base.Anchors = value;
            }
        }

        public new Boolean stored_Anchors()
        {
            Boolean result = base.stored_Anchors();
            return result;
        }

        [Browsable(true)]
        [DefaultValue((short)(-1))]
        public new Boolean AutoComplete
        {
            get
            {
                return base.AutoComplete;
            }
            set
            {
                base.AutoComplete = value;
            }
        }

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
        }

        [Browsable(true)]
        [DefaultValue((short)2)]
        public new Elrevia.Vcl.TBevelCut BevelInner
        {
            get
            {
                Elrevia.Vcl.TBevelCut result = base.BevelInner;
                return result;
            }
            [param: In]
            set
            {
                base.BevelInner = value;
            }
        }

        [Browsable(true)]
        [DefaultValue((short)0)]
        public new Elrevia.Vcl.TBevelKind BevelKind
        {
            get
            {
                Elrevia.Vcl.TBevelKind result = base.BevelKind;
                return result;
            }
            [param: In]
            set
            {
                base.BevelKind = value;
            }
        }

        [Browsable(true)]
        [DefaultValue((short)1)]
        public new Elrevia.Vcl.TBevelCut BevelOuter
        {
            get
            {
                Elrevia.Vcl.TBevelCut result = base.BevelOuter;
                return result;
            }
            [param: In]
            set
            {
                base.BevelOuter = value;
            }
        }

        public new TColor Color
        {
            get
            {
                return base.Color;
            }
            set
            {
                base.Color = value;
            }
        }

        public new Boolean stored_Color()
        {
            Boolean result = base.stored_Color();
            return result;
        }

        [Browsable(true)]
        [DefaultValue(0)]
        public new int Columns
        {
            get
            {
                return base.Columns;
            }
            set
            {
                base.Columns = value;
            }
        }

        [Browsable(true)]
        public new Elrevia.Vcl.TSizeConstraints Constraints
        {
            get
            {
                return base.Constraints;
            }
            [param: In]
            set
            {
                base.Constraints = value;
            }
        }

        public new Boolean Ctl3D
        {
            get
            {
                return base.Ctl3D;
            }
            set
            {
                base.Ctl3D = value;
            }
        }

        public new Boolean stored_Ctl3D()
        {
            Boolean result = base.stored_Ctl3D();
            return result;
        }

        [Browsable(true)]
        public TLabel DirLabel
        {
            get
            {
                TLabel result = FDirLabel;
                return result;
            }
            set
            {
                SetDirLabel(value);
            }
        }

        [Browsable(true)]
        [DefaultValue((short)(-12))]
        public new Elrevia.Vcl.TCursor DragCursor
        {
            get
            {
                Elrevia.Vcl.TCursor result = base.DragCursor;
                return result;
            }
            set
            {
                base.DragCursor = value;
            }
        }

        [Browsable(true)]
        [DefaultValue((short)0)]
        public new Elrevia.Vcl.TDragMode DragMode
        {
            get
            {
                Elrevia.Vcl.TDragMode result = base.DragMode;
                return result;
            }
            set
            {
                base.DragMode = value;
            }
        }

        public new Boolean Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                base.Enabled = value;
            }
        }

        public new Boolean stored_Enabled()
        {
            Boolean result = base.stored_Enabled();
            return result;
        }

        [Browsable(true)]
        public TFileListBox FileList
        {
            get
            {
                TFileListBox result = FFileList;
                return result;
            }
            set
            {
                SetFileListBox(value);
            }
        }

        public new Elrevia.Vcl.TFont Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                base.Font = value;
            }
        }

        public new Boolean stored_Font()
        {
            Boolean result = base.stored_Font();
            return result;
        }

        [Browsable(true)]
        [DefaultValue((short)3)]
        public new Elrevia.Vcl.Controls.TImeMode ImeMode
        {
            get
            {
                Elrevia.Vcl.Controls.TImeMode result = base.ImeMode;
                return result;
            }
            set
            {
                base.ImeMode = value;
            }
        }

        [Browsable(true)]
        [TImeName]
        public new String ImeName
        {
            [return: TImeName]
            get
            {
                String result = base.ImeName;
                return result;
            }
            [param: TImeName]
            set
            {
                base.ImeName = value;
            }
        }

        [Browsable(true)]
        [DefaultValue((short)0)]
        public new Boolean IntegralHeight
        {
            get
            {
                Boolean result = base.IntegralHeight;
                return result;
            }
            set
            {
                base.IntegralHeight = value;
            }
        }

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
        }

        [Browsable(true)]
        [DefaultValue((short)0)]
        public new Boolean ParentColor
        {
            get
            {
                Boolean result = base.ParentColor;
                return result;
            }
            set
            {
                base.ParentColor = value;
            }
        }

        [Browsable(true)]
        [DefaultValue((short)(-1))]
        public new Boolean ParentCtl3D
        {
            get
            {
                Boolean result = base.ParentCtl3D;
                return result;
            }
            set
            {
                base.ParentCtl3D = value;
            }
        }

        [Browsable(true)]
        [DefaultValue((short)(-1))]
        public new Boolean ParentFont
        {
            get
            {
                Boolean result = base.ParentFont;
                return result;
            }
            set
            {
                base.ParentFont = value;
            }
        }

        [Browsable(true)]
        [DefaultValue((short)(-1))]
        public new Boolean ParentShowHint
        {
            get
            {
                Boolean result = base.ParentShowHint;
                return result;
            }
            set
            {
                base.ParentShowHint = value;
            }
        }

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
        }

        public new Boolean ShowHint
        {
            get
            {
                return base.ShowHint;
            }
            set
            {
                base.ShowHint = value;
            }
        }

        public new Boolean stored_ShowHint()
        {
            Boolean result = base.stored_ShowHint();
            return result;
        }

        [Browsable(true)]
        [DefaultValue((short)(-1))]
        public new TTabOrder TabOrder
        {
            get
            {
                return base.TabOrder;
            }
            set
            {
                base.TabOrder = value;
            }
        }

        [Browsable(true)]
        [DefaultValue((short)(-1))]
        public new Boolean TabStop
        {
            get
            {
                return base.TabStop;
            }
            set
            {
                base.TabStop = value;
            }
        }

        public new Boolean Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                base.Visible = value;
            }
        }

        public new Boolean stored_Visible()
        {
            Boolean result = base.stored_Visible();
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
        /// Holds a single handler: add replaces any previous one, and remove clears it only when
        /// the same delegate is given.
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
                if ((object)get_OnChange() == (object)value)
                {
                    set_OnChange(null);
                }
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnClick()
        {
            TNotifyEvent result = base.get_OnClick();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnClick(TNotifyEvent Value)
        {
            base.set_OnClick(Value);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new Boolean stored_OnClick()
        {
            Boolean result = base.stored_OnClick();
            return result;
        }

        /// <summary>
        /// Unlike OnChange, this and the following inherited events pass add and remove straight to
        /// the base event, which keeps its own handler storage.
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
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TContextPopupEvent get_OnContextPopup()
        {
            TContextPopupEvent result = base.get_OnContextPopup();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnContextPopup(TContextPopupEvent Value)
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
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnDblClick()
        {
            TNotifyEvent result = base.get_OnDblClick();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnDblClick(TNotifyEvent Value)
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
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TDragDropEvent get_OnDragDrop()
        {
            TDragDropEvent result = base.get_OnDragDrop();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnDragDrop(TDragDropEvent Value)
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
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TDragOverEvent get_OnDragOver()
        {
            TDragOverEvent result = base.get_OnDragOver();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnDragOver(TDragOverEvent Value)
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
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TEndDragEvent get_OnEndDrag()
        {
            TEndDragEvent result = base.get_OnEndDrag();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnEndDrag(TEndDragEvent Value)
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
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnEnter()
        {
            TNotifyEvent result = base.get_OnEnter();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnEnter(TNotifyEvent Value)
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
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnExit()
        {
            TNotifyEvent result = base.get_OnExit();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnExit(TNotifyEvent Value)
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
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TKeyEvent get_OnKeyDown()
        {
            TKeyEvent result = base.get_OnKeyDown();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnKeyDown(TKeyEvent Value)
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
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TKeyPressEvent get_OnKeyPress()
        {
            TKeyPressEvent result = base.get_OnKeyPress();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnKeyPress(TKeyPressEvent Value)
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
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TKeyEvent get_OnKeyUp()
        {
            TKeyEvent result = base.get_OnKeyUp();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnKeyUp(TKeyEvent Value)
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
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMouseActivateEvent get_OnMouseActivate()
        {
            TMouseActivateEvent result = base.get_OnMouseActivate();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseActivate(TMouseActivateEvent Value)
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
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMouseEvent get_OnMouseDown()
        {
            TMouseEvent result = base.get_OnMouseDown();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseDown(TMouseEvent Value)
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
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMouseMoveEvent get_OnMouseMove()
        {
            TMouseMoveEvent result = base.get_OnMouseMove();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseMove(TMouseMoveEvent Value)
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
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMouseEvent get_OnMouseUp()
        {
            TMouseEvent result = base.get_OnMouseUp();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseUp(TMouseEvent Value)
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
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new Elrevia.Vcl.Controls.TStartDragEvent get_OnStartDrag()
        {
            Elrevia.Vcl.Controls.TStartDragEvent result = base.get_OnStartDrag();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnStartDrag(Elrevia.Vcl.Controls.TStartDragEvent Value)
        {
            base.set_OnStartDrag(Value);
        }

        public new event Elrevia.Vcl.Controls.TStartDragEvent OnStartDrag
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
        }

        /// <summary>
        /// Forces the FileCtrl unit's static initialisation to run before any instance of this
        /// control is used.
        /// </summary>
        static TDirectoryListBox()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.FileCtrl).TypeHandle);
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaTDirectoryListBox : TCustomListBox.aas
        {
            public static TDirectoryListBox.MetaTDirectoryListBox Instance;
            /// <summary>
            /// Records this control's type handle and its parent metaclass instance for the
            /// framework's class metadata.
            /// </summary>
            public MetaTDirectoryListBox()
            {
                this.FInstanceTypeHandle = typeof(TDirectoryListBox).TypeHandle;
                this.FClassParent = TCustomListBox.aas.cau;
            }

            static MetaTDirectoryListBox()
            {
                Instance = new TDirectoryListBox.MetaTDirectoryListBox();
                RuntimeHelpers.RunClassConstructor(typeof(TDirectoryListBox).TypeHandle);
            }

            /// <summary>
            /// Factory used through the metaclass: constructs a new list box with the given owner.
            /// </summary>
            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                object result = new TDirectoryListBox(AOwner);
                return result;
            }
        }

    }
}
