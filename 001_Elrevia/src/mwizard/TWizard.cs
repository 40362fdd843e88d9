/*
 * Runs a multi-page project wizard form. A list view serves as the page navigator for a notebook,
 * whose pages edit features, files, shortcuts, registry values, prerequisites, theme and build
 * options. Files, shortcuts and registry data are kept in three flat string lists in mwizard:
 * slFiles holds records of three strings, and slShortcuts and slReg hold records of six. These
 * records are reached by position arithmetic. Each record is tied to a feature by that feature's
 * absolute index in the Features tree, so adding or deleting a feature shifts stored indexes
 * through AdjustAddRemoveComponent. A 100 ms timer keeps the navigator selection and the button
 * states in step with the current selections.
 */
using System;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.Delphi;
using mPlugIns = mplugins.Units.mplugins;
using mWizardBrowse = mwizardbrowse.Units.mwizardbrowse;
using Utils = mUtils.Units.mUtils;
using mWizardEdit = mwizardedit.Units.mwizardedit;
using mWizard = mwizard.Units.mwizard;

// ************************************************************************** //
// class TWizard
// ************************************************************************** //
namespace mwizard {
  [TUnitName("mwizard")]
  public partial class TWizard : TForm {
    public TImageList ImageList;
    /// <summary>
    /// Its PageIndex drives navigation. The navigator item for page p sits at index p + 1 in
    /// ListView.
    /// </summary>
    public TNotebook Notebook;
    public TPanel ListPanel;
    /// <summary>
    /// Navigator list. Page items carry the page name as their caption, and two more items are
    /// captioned "Back" and "Next".
    /// </summary>
    public TListView ListView;
    public TLabel Label1;
    public TLabel Label2;
    public TEdit ProductName;
    public TLabel Label3;
    public TEdit Manufacturer;
    public TLabel Label4;
    public TEdit Copyright;
    public TLabel Label5;
    public TEdit Website;
    public TLabel Label7;
    public TEdit Version;
    public TLabel Label8;
    public TImage Image1;
    public TImage Image2;
    public TImage Image3;
    public TLabel Label10;
    public TBevel Bevel2;
    public TLabel Label11;
    public TComboBox MinimumOS;
    public TLabel Label9;
    public TComboBox MinimumIE;
    public TLabel Label13;
    public TComboBox MinimumMem;
    public TLabel Label14;
    public TComboBox MinimumRes;
    public TLabel Label15;
    public TCheckBox msi20;
    public TCheckBox dotNET;
    public TCheckBox JSharp;
    public TImage Image4;
    public TLabel Label12;
    public TImage Image5;
    public TLabel Label17;
    public TBevel Bevel3;
    public TTreeView Features;
    public TImage Image6;
    public TLabel Label16;
    public TBitBtn NewFeature;
    public TBitBtn RenameFeature;
    public TBitBtn DeleteFeature;
    public TImageList FeatureImages;
    public TImage Image7;
    public TLabel Label20;
    public TBevel Bevel4;
    public TBitBtn AddFiles;
    public TBitBtn AddFolder;
    public TImage Image8;
    public TLabel Label22;
    public TListView Files;
    public TImageList FileImages;
    public TTreeView Folders;
    public TComboBoxEx FilesFeatures;
    public TLabel Label24;
    public TBevel Bevel5;
    public TImage Image9;
    public TImage Image10;
    public TLabel Label26;
    public TBitBtn NewIcon;
    public TBitBtn RenameIcon;
    public TBitBtn DeleteIcon;
    public TListView Shortcuts;
    public TCheckBox StartMenu;
    public TCheckBox Desktop;
    public TCheckBox FileType;
    public TEdit FileTypeText;
    public TImage Image11;
    public TLabel Label27;
    public TBevel Bevel6;
    public TImage Image13;
    public TLabel Label31;
    public TBevel Bevel7;
    public TComboBoxEx RegFeatures;
    public TTreeView RegKeys;
    public TListView RegValues;
    public TLabel Label34;
    public TImage Image14;
    public TBitBtn NewRegVal;
    public TBitBtn DelRegVal;
    public TLabel Label23;
    public TLabel Label28;
    public TImage Image12;
    public TLabel Label29;
    public TComboBox Theme;
    public TBitBtn BitBtn9;
    public TGroupBox GroupBox1;
    public TImage DlgPreview;
    public TImage Image15;
    public TLabel Label35;
    public TBevel Bevel8;
    public TImage Image16;
    public TLabel Label37;
    public TImage Image17;
    public TRadioButton CDBuild;
    public TLabel Label30;
    public TImage Image18;
    public TRadioButton SFXBuild;
    public TLabel Label38;
    public TImage Image19;
    public TRadioButton WebBuild;
    public TLabel Label39;
    public TLabel Label36;
    public TCheckBox CustomBuild;
    public TEdit BuildFolder;
    public TCheckBox BuildNow;
    public TBitBtn BuildFolderBrowse;
    /// <summary>
    /// Started in FormCreate. TimerTimer runs on every tick to refresh the enabled states.
    /// </summary>
    public TTimer Timer;
    public TBevel Bevel1;
    public TOpenDialog FilesAddDialog;
    public TBitBtn DeleteFiles;
    public TBitBtn NewRegKey;
    public TBitBtn DelRegKey;
    public TBitBtn RenRegVal;
    public TImageList RegImages;
    public TRadioButton Maintenance;
    public TRadioButton Uninstall;
    public TPanel WarnPanel;
    public TImage Image20;
    public TLabel Label6;
    public TCheckBox DirectX;
    public TCheckBox MDAC;
    public TCheckBox VB;
    public TCheckBox VC;
    public TPanel CustomPanel;
    public TLabel Label18;
    public TRadioButton CustomSetup;
    public TRadioButton SingleSetup;

    /// <summary>
    /// Handles selection in the navigator. A page item jumps straight to the notebook page of the
    /// same name. "Back" and "Next" move one page within range and then reselect the item of the
    /// new page. For example, Next on page 3 gives Direction 1, page 4, and list item 5 selected.
    /// </summary>
    public void ListViewChange(object Sender, TListItem Item, TItemChange Change) {
      if (!mWizard.AlreadyIn && Change == TItemChange.ctState && Item.Selected) {
        if (String.Compare(Item.Caption, "Back") != 0 && String.Compare(Item.Caption, "Next") != 0) {
          Notebook.ActivePage = Item.Caption;
        } else {
          // Selecting an item from inside this handler raises the change event again. The shared
          // AlreadyIn flag turns that nested call into a no-op, so the flag must be cleared on
          // every path out of this branch.
          mWizard.AlreadyIn = true;
          int Direction = 0;
          if (String.Compare(Item.Caption, "Back") == 0 && Notebook.PageIndex > 0) {
            Direction = -1;
          }
          if (String.Compare(Item.Caption, "Next") == 0 && Notebook.PageIndex < 8) {
            Direction = 1;
          }
          // Next on page index 7 finishes the wizard. It marks the form safe to close and sets the
          // modal result, so FormCloseQuery closes without asking. Direction is still 1, so the
          // page also advances.
          if (String.Compare(Item.Caption, "Next") == 0 && Notebook.PageIndex == 7) {
            mWizard.AlreadyIn = false;
            mWizard.SafeToClose = true;
            ModalResult = TModalResult.mrOk;
          }
          Notebook.PageIndex = Notebook.PageIndex + Direction;
          ListView.ItemIndex = Notebook.PageIndex + 1;
          ListView.Items[Notebook.PageIndex + 1].Selected = true;
          mWizard.AlreadyIn = false;
        }
      }
    }

    public void FormShow(object Sender) {
      // Each prerequisite checkbox is enabled only when its plug-in name appears in the list read
      // from the registry. Windows Installer starts checked when present, and every other
      // prerequisite starts unchecked.
      TStringList Node = mPlugIns.PlugIns.ReadPlugListFromRegistry();
      if (Node.IndexOf("Windows Installer") == -1) {
        msi20.Checked = false;
        msi20.Enabled = false;
      } else {
        msi20.Checked = true;
        msi20.Enabled = true;
      }
      if (Node.IndexOf(".NET Framework") == -1) {
        dotNET.Checked = false;
        dotNET.Enabled = false;
      } else {
        dotNET.Checked = false;
        dotNET.Enabled = true;
      }
      if (Node.IndexOf("JSharp Runtime") == -1) {
        JSharp.Checked = false;
        JSharp.Enabled = false;
      } else {
        JSharp.Checked = false;
        JSharp.Enabled = true;
      }
      if (Node.IndexOf("DirectX Runtime") == -1) {
        DirectX.Checked = false;
        DirectX.Enabled = false;
      } else {
        DirectX.Checked = false;
        DirectX.Enabled = true;
      }
      if (Node.IndexOf("MDAC Refresh") == -1) {
        MDAC.Checked = false;
        MDAC.Enabled = false;
      } else {
        MDAC.Checked = false;
        MDAC.Enabled = true;
      }
      if (Node.IndexOf("Visual Basic VM") == -1) {
        VB.Checked = false;
        VB.Enabled = false;
      } else {
        VB.Checked = false;
        VB.Enabled = true;
      }
      if (Node.IndexOf("Visual C++ Runtime") == -1) {
        VC.Checked = false;
        VC.Enabled = false;
      } else {
        VC.Checked = false;
        VC.Enabled = true;
      }
      // The list is freed here because it is used only to set the checkboxes above.
      Node.Free();
      ListView.HideSelection = false;
      ListView.ViewStyle = TViewStyle.vsList;
      ListView.ViewStyle = TViewStyle.vsIcon;
      // Opens on page 0, whose navigator item is index 1, and requires confirmation on close until
      // the wizard is finished.
      ListView.Items[1].Selected = true;
      ListView.ItemIndex = 1;
      Notebook.PageIndex = 0;
      mWizard.SafeToClose = false;
    }

    /// <summary>
    /// Starts the state-refresh timer and gives the Files and Shortcuts lists a small-image list.
    /// That list takes the image-list handle returned by SHGetFileInfo. ShareImages is set so the
    /// VCL image lists do not destroy that shell-owned handle when they are freed.
    /// </summary>
    public unsafe void FormCreate(object Sender) {
      _SHFILEINFO FileInfo;
      Timer.Interval = 100;
      Timer.Enabled = true;
      Files.SmallImages = new TImageList(this);
      Files.SmallImages.Handle = (int)ShellAPI.SHGetFileInfo("", 0, out FileInfo, (uint)sizeof(_SHFILEINFO), 16385);
      Files.SmallImages.ShareImages = true;
      Shortcuts.SmallImages = new TImageList(this);
      Shortcuts.SmallImages.Handle = (int)ShellAPI.SHGetFileInfo("", 0, out FileInfo, (uint)sizeof(_SHFILEINFO), 16385);
      Shortcuts.SmallImages.ShareImages = true;
    }

    /// <summary>
    /// Polled every 100 ms. It reselects the navigator item of the current page, so a clicked Back
    /// or Next item does not stay selected. It then recomputes which buttons are usable from the
    /// current selections.
    /// </summary>
    public void TimerTimer(object Sender) {
      ListView.Selected = ListView.Items[Notebook.PageIndex + 1];
      // Features.Items[0] is the root feature. It can be neither renamed nor deleted.
      RenameFeature.Enabled = Features.Selected != Features.Items[0];
      DeleteFeature.Enabled = Features.Selected != Features.Items[0];
      DeleteFiles.Enabled = Files.SelCount > 0;
      // Files can be added only under a selected folder other than the first node.
      AddFiles.Enabled = (Folders.Selected != null && Folders.Selected.AbsoluteIndex != 0);
      AddFolder.Enabled = (Folders.Selected != null && Folders.Selected.AbsoluteIndex != 0);
      DeleteIcon.Enabled = Shortcuts.SelCount > 0;
      RenameIcon.Enabled = Shortcuts.SelCount == 1;
      StartMenu.Enabled = Shortcuts.SelCount == 1;
      Desktop.Enabled = Shortcuts.SelCount == 1;
      FileType.Enabled = Shortcuts.SelCount == 1;
      FileTypeText.Enabled = (Shortcuts.SelCount == 1 && FileType.Enabled);
      NewRegKey.Enabled = (RegKeys.Selected != null && RegKeys.Selected.AbsoluteIndex != 0);
      // Registry keys can be deleted only at tree level 2 or deeper, which means a node with both
      // a parent and a grandparent. The same condition gates adding and editing values. This
      // matches the levels that RegKeysEditing allows.
      DelRegKey.Enabled = (RegKeys.Selected != null && RegKeys.Selected.AbsoluteIndex != 0 && RegKeys.Selected.Parent != null && RegKeys.Selected.Parent.Parent != null);
      NewRegVal.Enabled = DelRegKey.Enabled;
      RenRegVal.Enabled = (DelRegKey.Enabled && RegValues.SelCount == 1);
      DelRegVal.Enabled = (DelRegKey.Enabled && RegValues.SelCount > 0);
      // The theme name is compared without regard to case. "impact" shows the warning panel, and
      // any theme other than "impact" or "modern" shows the custom-setup panel.
      WarnPanel.Visible = (String.Compare(Theme.Text.ToLower(), "impact") == 0);
      CustomPanel.Visible = (String.Compare(Theme.Text.ToLower(), "impact") != 0 && String.Compare(Theme.Text.ToLower(), "modern") != 0);
      BuildFolder.Enabled = CustomBuild.Checked;
      BuildFolderBrowse.Enabled = CustomBuild.Checked;
    }

    public void FeaturesEditing(object Sender, TTreeNode Node, ref bool AllowEdit) {
      // Blocks in-place rename of the root feature only.
      AllowEdit = !Node.Equals(Features.Items[0]);
    }

    public void RenameFeatureClick(object Sender) {
      Features.Selected.EditText();
    }

    /// <summary>
    /// Deletes the selected feature and every feature below it, together with their file and
    /// registry records.
    /// </summary>
    public void DeleteFeatureClick(object Sender) {
      // Records are removed and later feature indexes shifted while the node still exists, because
      // its AbsoluteIndex is needed.
      // The node and its descendants occupy consecutive absolute indexes. They are removed from
      // the highest down, so each removal leaves the lower indexes in place.
      int First = Features.Selected.AbsoluteIndex;
      // Example: a feature at absolute index 3 has one child at 4, and its next sibling is at 5.
      // RemoveComponent(4) drops the records of 4 and moves 5 to 4. RemoveComponent(3) then drops
      // the records of 3 and moves the old 5 to 3, which is where that sibling's node lands after
      // the Delete below.
      for (int Index = First + CountSubtreeNodes(Features.Selected) - 1; Index >= First; Index--) {
        RemoveComponent(Index);
      }
      Features.Selected.Delete();
    }

    /// <summary>
    /// Counts the node itself plus all descendants recursively. A leaf gives 1.
    /// </summary>
    private int CountSubtreeNodes(TTreeNode Node) {
      int Result = 1;
      for (int Loop = 0; Loop < Node.Count; Loop++) {
        Result += CountSubtreeNodes(Node[Loop]);
      }
      return Result;
    }

    /// <summary>
    /// Adds a child under the selected feature and opens it for renaming. Records whose index is at
    /// or above the new node's absolute index are shifted up by one, so they stay attached to the
    /// nodes that were pushed down.
    /// </summary>
    public void NewFeatureClick(object Sender) {
      Features.SetFocus();
      TTreeNode Node = Features.Items.AddChild(Features.Selected, "New Feature");
      AdjustAddRemoveComponent(Node.AbsoluteIndex, true);
      Node.ImageIndex = 1;
      Node.SelectedIndex = 1;
      Node.Parent.Expand(true);
      Node.Selected = true;
      Node.EditText();
    }

    /// <summary>
    /// Each of these pages is rebuilt from the shared string lists whenever it becomes active.
    /// </summary>
    public void NotebookPageChanged(object Sender) {
      if (String.Compare(Notebook.ActivePage, "Files") == 0) {
        UpdateFilesPage();
      }
      if (String.Compare(Notebook.ActivePage, "Shortcuts") == 0) {
        PaintShortcuts();
      }
      if (String.Compare(Notebook.ActivePage, "Registry") == 0) {
        UpdateRegistryPage();
      }
    }

    /// <summary>
    /// Every file picked in the dialog becomes a record under the chosen feature and folder.
    /// Duplicates are skipped by AddFile. The list is refreshed afterwards.
    /// </summary>
    public void AddFilesClick(object Sender) {
      if (FilesAddDialog.Execute()) {
        int startCount = 1;
        int endCount = FilesAddDialog.Files.Count;
        for (int count = startCount; count <= endCount; count++) {
          // The feature combo's ItemIndex is stored as the feature index. AdjustAddRemoveComponent
          // shifts that same field by tree absolute index, so the code treats the two numberings
          // as one.
          AddFile(FilesFeatures.ItemIndex, Folders.Selected.AbsoluteIndex, FilesAddDialog.Files.get_Strings(count-1));
        }
      }
      FoldersChange(this, Folders.Selected);
    }

    public void AddFolderClick(object Sender) {
      string Folder = null;
      if (FileCtrl.SelectDirectory("Add Folder", "", ref Folder, TSelectDirExtOpts.sdNewUI, null)) {
        if (String.Compare(Folder, "") != 0) {
          // A whole folder is stored as a single entry: the folder path with a trailing separator,
          // followed by the wildcard "*.*".
          AddFile(FilesFeatures.ItemIndex, Folders.Selected.AbsoluteIndex, Utils.AssertDir(Folder) + "*.*");
        }
      }
      FoldersChange(this, Folders.Selected);
    }

    /// <summary>
    /// Rebuilds the file list from slFiles. Only records whose feature and folder match the current
    /// combo item and tree selection are shown. The loop variable is the 1-based start of each
    /// three-string record.
    /// </summary>
    public void FoldersChange(object Sender, TTreeNode Node) {
      Files.Items.Clear();
      int startCount = 1;
      int endCount = mWizard.slFiles.Count;
      for (int count = startCount; count <= endCount; count += 3) {
        if (SysUtils.StrToInt(mWizard.slFiles.get_Strings(count-1)) == FilesFeatures.ItemIndex && 
          SysUtils.StrToInt(mWizard.slFiles.get_Strings(count)) == Folders.Selected.AbsoluteIndex) {
          mWizard.AddListItem(mWizard.slFiles.get_Strings(count+1), Files);
        }
      }
    }

    public void FilesFeaturesChange(object Sender) {
      FoldersChange(this, Folders.Selected);
    }

    /// <summary>
    /// Removes every selected file from both the list and slFiles. Both loops run from the end, so
    /// deletions do not shift entries that have not been visited yet.
    /// </summary>
    public void DeleteFilesClick(object Sender) {
      for (int FileListCount = Files.Items.Count; FileListCount >= 1; FileListCount -= 1) {
        if (Files.Items[FileListCount-1].Selected) {
          // LFIndex - 1 is the 0-based start of a record. Example: with Count = 9, the loop checks
          // starts 6, 3 and 0.
          for (int LFIndex = mWizard.slFiles.Count - 2; LFIndex >= 1; LFIndex -= 3) {
            if (SysUtils.StrToInt(mWizard.slFiles.get_Strings(LFIndex-1)) == FilesFeatures.ItemIndex && 
              SysUtils.StrToInt(mWizard.slFiles.get_Strings(LFIndex)) == Folders.Selected.AbsoluteIndex &&
              String.Compare(mWizard.slFiles.get_Strings(LFIndex+1).ToLower(), Files.Items[FileListCount-1].Caption.ToLower()) == 0) {
              // Each Delete moves the following strings down, so deleting at the same index three
              // times removes the whole record.
              mWizard.slFiles.Delete(LFIndex-1);
              mWizard.slFiles.Delete(LFIndex-1);
              mWizard.slFiles.Delete(LFIndex-1);
              Files.Items[FileListCount-1].Delete();
              // AddFile keeps the records unique, so at most one record can match a list item.
              break;
            }
          }
        }
      }
    }

    /// <summary>
    /// Adds a shortcut for the file chosen in the browse dialog, unless that exact path (ignoring
    /// case) already has one. The six-string record holds: path, start menu flag, desktop flag,
    /// file type flag, file type text, and caption.
    /// </summary>
    public void NewIconClick(object Sender) {
      if (mWizardBrowse.WizardBrowse.ShowModal() == 1) {
        bool Found = false;
        int startCount = 1;
        int endCount = mWizard.slShortcuts.Count;
        // Steps by 6 so that count - 1 is always the path field of a record.
        for (int count = startCount; count <= endCount; count += 6) {
          if (String.Compare(mWizardBrowse.BrowseSelectedFile.ToLower(), mWizard.slShortcuts.get_Strings(count-1).ToLower()) == 0) {
            Found = true;
            break;
          }
        }
        if (!Found) {
          mWizard.slShortcuts.Add(mWizardBrowse.BrowseSelectedFile);
          mWizard.slShortcuts.Add("TRUE");
          mWizard.slShortcuts.Add("FALSE");
          mWizard.slShortcuts.Add("FALSE");
          mWizard.slShortcuts.Add("");
          // When the file name part comes out as "*", as with a folder wildcard entry, the caption
          // is taken from the last folder name instead.
          if (String.Compare(Utils.ExtractFileNameOnly(mWizardBrowse.BrowseSelectedFile), "*") != 0) {
            mWizard.slShortcuts.Add(Utils.ExtractFileNameOnly(mWizardBrowse.BrowseSelectedFile));
          } else {
            mWizard.slShortcuts.Add(Utils.ExtractFileNameOnly(Utils.DeAssertDir(SysUtils.ExtractFilePath(mWizardBrowse.BrowseSelectedFile))));
          }
          PaintShortcuts();
        }
      }
    }

    /// <summary>
    /// List rows are built in record order by PaintShortcuts, so row n maps to strings n*6 through
    /// n*6+5. Example: row 2 reads its start menu flag from index 13.
    /// </summary>
    public void ShortcutsChange(object Sender, TListItem Item, TItemChange Change) {
      if (Change == TItemChange.ctState && Item.Selected) {
        StartMenu.Checked = String.Compare(mWizard.slShortcuts.get_Strings(Item.Index * 6 + 1), "TRUE") == 0;
        Desktop.Checked = String.Compare(mWizard.slShortcuts.get_Strings(Item.Index * 6 + 2), "TRUE") == 0;
        FileType.Checked = String.Compare(mWizard.slShortcuts.get_Strings(Item.Index * 6 + 3), "TRUE") == 0;
        FileTypeText.Text = mWizard.slShortcuts.get_Strings(Item.Index * 6 + 4);
      }
    }

    public void StartMenuClick(object Sender) {
      // The write-backs in these handlers assume exactly one row is selected. TimerTimer enables
      // these controls only in that case.
      mWizard.slShortcuts.set_Strings(Shortcuts.Selected.Index * 6 + 1, Utils.BoolToStr(StartMenu.Checked));
    }

    public void DesktopClick(object Sender) {
      mWizard.slShortcuts.set_Strings(Shortcuts.Selected.Index * 6 + 2, Utils.BoolToStr(Desktop.Checked));
    }

    public void FileTypeClick(object Sender) {
      mWizard.slShortcuts.set_Strings(Shortcuts.Selected.Index * 6 + 3, Utils.BoolToStr(FileType.Checked));
    }

    public void FileTypeTextChange(object Sender) {
      mWizard.slShortcuts.set_Strings(Shortcuts.Selected.Index * 6 + 4, FileTypeText.Text);
    }

    public void RenameIconClick(object Sender) {
      Shortcuts.Selected.EditCaption();
    }

    /// <summary>
    /// Removes the six strings of the selected shortcut. The index stays fixed because each Delete
    /// shifts the rest of the list down.
    /// </summary>
    public void DeleteIconClick(object Sender) {
      for (int i = 6; i >= 1; i -= 1) {
        mWizard.slShortcuts.Delete(Shortcuts.Selected.Index * 6);
      }
      Shortcuts.Selected.Delete();
    }

    /// <summary>
    /// Picks the first free name among direct children, ignoring case: "New Key", then "New Key 1",
    /// "New Key 2" and so on. For example, if "New Key" and "New Key 1" exist, the result is "New
    /// Key 2".
    /// </summary>
    public void NewRegKeyClick(object Sender) {
      int i;
      string NewName = "New Key";
      for (i = 0; !IsNameUnique(RegKeys.Selected, NewName); i++) {
        NewName = "New Key " + Convert.ToString(i + 1);
      }
      TTreeNode Node = RegKeys.Items.AddChild(RegKeys.Selected, NewName);
      Node.ImageIndex = 1;
      Node.SelectedIndex = 0;
      Node.Parent.Expand(true);
      Node.Selected = true;
      // The tree is normally read-only. It is opened for this one edit, and RegKeysEdited locks it
      // again.
      RegKeys.ReadOnly = false;
      Node.EditText();
    }

    /// <summary>
    /// Deletes the selected key along with the registry values of every feature stored at that key
    /// or below it. Each record's path is resolved back to a tree node and tested for ancestry.
    /// </summary>
    public void DelRegKeyClick(object Sender) {
      int i;
      bool Confirm = false;
      // i is the 0-based index of the second field of each record, so i - 1 is the record start.
      // Example: with Count = 12, i takes the values 7 and then 1.
      for (i = mWizard.slReg.Count - 5; i >= 1; i -= 6) {
        if (IsRegNodeOrSub(RegKeys.Selected, DeriveNodeFromPath(SysUtils.StrToInt(mWizard.slReg.get_Strings(i)), mWizard.slReg.get_Strings(i+1)))) {
          // The prompt appears once, at the first matching record. Answering No returns before any
          // record or node has been removed.
          if (!Confirm) {
            if (Forms.Application.MessageBox("Are you sure you wish to delete this key and all subkeys across all features?", "Project Wizard", Windows.MB_YESNO | Windows.MB_ICONQUESTION) == Windows.IDNO) {
              return;
            }
            Confirm = true;
          }
          mWizard.slReg.Delete(i-1);
          mWizard.slReg.Delete(i-1);
          mWizard.slReg.Delete(i-1);
          mWizard.slReg.Delete(i-1);
          mWizard.slReg.Delete(i-1);
          mWizard.slReg.Delete(i-1);
        }
      }
      // The tree node is removed even when no stored values matched.
      RegKeys.Selected.Delete();
    }

    public void RenRegKeyClick(object Sender) {
      RegKeys.Selected.EditText();
    }

    /// <summary>
    /// Reverts the rename to the name cached by RegKeysEditing if a sibling already has the new
    /// name (ignoring case). Then it relocks the tree.
    /// </summary>
    public void RegKeysEdited(object Sender, TTreeNode Node, ref string S) {
      if (!IsNameUnique(Node.Parent, S)) {
        S = mWizard.EditCache;
      }
      RegKeys.ReadOnly = true;
    }

    public void RegKeysEditing(object Sender, TTreeNode Node, ref bool AllowEdit) {
      // The root and its direct children cannot be renamed. For any other node, the current name
      // is saved so that a duplicate rename can be undone.
      if (Node.Parent == null || Node.Parent.Parent == null) {
        AllowEdit = false;
      } else {
        mWizard.EditCache = Node.Text;
      }
    }

    /// <summary>
    /// Removes the selected values of the current key under the current feature. The match is on
    /// feature, top-level node index, key path (ignoring case) and value name (ignoring case).
    /// </summary>
    public void DelRegValClick(object Sender) {
      int i;
      for (int ValueCount = RegValues.Items.Count; ValueCount >= 1; ValueCount -= 1) {
        if (RegValues.Items[ValueCount-1].Selected) {
          for (i = mWizard.slReg.Count - 5; i >= 1; i -= 6) {
            if (SysUtils.StrToInt(mWizard.slReg.get_Strings(i-1)) == RegFeatures.ItemIndex && 
              SysUtils.StrToInt(mWizard.slReg.get_Strings(i)) == GetRegParentNode(RegKeys.Selected).Index && 
              String.Compare(mWizard.slReg.get_Strings(i+1).ToLower(), GetRegPath(RegKeys.Selected).ToLower()) == 0 &&
              String.Compare(mWizard.slReg.get_Strings(i+2).ToLower(), RegValues.Items[ValueCount-1].Caption.ToLower()) == 0) {
              mWizard.slReg.Delete(i-1);
              mWizard.slReg.Delete(i-1);
              mWizard.slReg.Delete(i-1);
              mWizard.slReg.Delete(i-1);
              mWizard.slReg.Delete(i-1);
              mWizard.slReg.Delete(i-1);
              RegValues.Items[ValueCount-1].Delete();
              break;
            }
          }
        }
      }
    }

    /// <summary>
    /// Lists the values stored for the selected key under the current feature. The root has no
    /// parent and cannot be used by the path helpers, so it shows an empty list.
    /// </summary>
    public void RegKeysChange(object Sender, TTreeNode Node) {
      RegValues.Items.Clear();
      if (Node.Parent != null) {
        int startCount = 1;
        int endCount = mWizard.slReg.Count;
        for (int count = startCount; count <= endCount; count += 6) {
          if (SysUtils.StrToInt(mWizard.slReg.get_Strings(count-1)) == RegFeatures.ItemIndex && 
            SysUtils.StrToInt(mWizard.slReg.get_Strings(count)) == GetRegParentNode(RegKeys.Selected).Index &&
            String.Compare(mWizard.slReg.get_Strings(count+1).ToLower(), GetRegPath(RegKeys.Selected).ToLower()) == 0) {
            AddRegListItem(mWizard.slReg.get_Strings(count+2), mWizard.slReg.get_Strings(count+3), String.Compare(mWizard.slReg.get_Strings(count+4), "TRUE") == 0, RegValues);
          }
        }
      }
    }

    /// <summary>
    /// The edit dialog is cleared first because it is a shared form that may still hold the
    /// previous value. A result of 1 means OK.
    /// </summary>
    public void NewRegValClick(object Sender) {
      mWizardEdit.WizardEdit.ValueName.Text = "";
      mWizardEdit.WizardEdit.ValueData.Text = "";
      mWizardEdit.WizardEdit.ValueWord.Checked = false;
      if (mWizardEdit.WizardEdit.ShowModal() == 1) {
        AddReg(RegFeatures.ItemIndex, GetRegParentNode(RegKeys.Selected).Index, GetRegPath(RegKeys.Selected), mWizardEdit.WizardEdit.ValueName.Text, mWizardEdit.WizardEdit.ValueData.Text, mWizardEdit.WizardEdit.ValueWord.Checked);
        RegKeysChange(this, RegKeys.Selected);
      }
    }

    public void RegFeaturesChange(object Sender) {
      RegKeysChange(this, RegKeys.Selected);
    }

    /// <summary>
    /// Edits the first selected value through the shared edit dialog and writes the changes back
    /// into its record. If the dialog is cancelled, only the inner search ends, and the loop moves
    /// on to any other selected row.
    /// </summary>
    public void RenRegValClick(object Sender) {
      for (int ValueCount = RegValues.Items.Count; ValueCount >= 1; ValueCount -= 1) {
        if (RegValues.Items[ValueCount-1].Selected) {
          for (int LFIndex = mWizard.slReg.Count - 5; LFIndex >= 1; LFIndex -= 6) {
            if (SysUtils.StrToInt(mWizard.slReg.get_Strings(LFIndex-1)) == RegFeatures.ItemIndex && 
              SysUtils.StrToInt(mWizard.slReg.get_Strings(LFIndex)) == GetRegParentNode(RegKeys.Selected).Index && 
              String.Compare(mWizard.slReg.get_Strings(LFIndex+1).ToLower(), GetRegPath(RegKeys.Selected).ToLower()) == 0 &&
              String.Compare(mWizard.slReg.get_Strings(LFIndex+2).ToLower(), RegValues.Items[ValueCount-1].Caption.ToLower()) == 0) {
              mWizardEdit.WizardEdit.ValueName.Text = mWizard.slReg.get_Strings(LFIndex+2);
              mWizardEdit.WizardEdit.ValueData.Text = mWizard.slReg.get_Strings(LFIndex+3);
              mWizardEdit.WizardEdit.ValueWord.Checked = String.Compare(mWizard.slReg.get_Strings(LFIndex+4), "TRUE") == 0;
              if (mWizardEdit.WizardEdit.ShowModal() != 1) {
                break;
              }
              mWizard.slReg.set_Strings(LFIndex+2, mWizardEdit.WizardEdit.ValueName.Text);
              mWizard.slReg.set_Strings(LFIndex+3, mWizardEdit.WizardEdit.ValueData.Text);
              mWizard.slReg.set_Strings(LFIndex+4, Utils.BoolToStr(mWizardEdit.WizardEdit.ValueWord.Checked));
              RegKeysChange(this, RegKeys.Selected);
              break;
            }
          }
        }
      }
    }

    public void BitBtn9Click(object Sender) {
      // Opens the file named after the theme inside that theme's folder under the program
      // directory.
      ShellAPI.ShellExecute(Handle, "open", Utils.EXEDIR + "dialogs\\" + Theme.Text + "\\" + Theme.Text, "", "", Windows.SW_SHOW);
    }

    public void ThemeChange(object Sender) {
      if (String.Compare(Theme.Text, "") != 0) {
        // The preview image is read from the selected theme's folder. An empty theme name is
        // skipped.
        DlgPreview.Picture.Bitmap.LoadFromFile(Utils.EXEDIR + "dialogs\\" + Theme.Text + "\\" + "ad.bmp");
      }
    }

    public void BuildFolderBrowseClick(object Sender) {
      string Folder = "";
      if (FileCtrl.SelectDirectory("Build Folder:", "", ref Folder, TSelectDirExtOpts.sdNewUI, null)) {
        if (String.Compare(Folder, "") != 0) {
          BuildFolder.Text = Utils.AssertDir(Folder);
        }
      }
    }

    /// <summary>
    /// Choosing .NET also forces Windows Installer on and sets the minimum OS and browser
    /// selections to fixed items.
    /// </summary>
    public void dotNETClick(object Sender) {
      if (dotNET.Checked) {
        if (!msi20.Checked) {
          msi20.Checked = true;
        }
        MinimumOS.ItemIndex = 2;
        MinimumIE.ItemIndex = 8;
      }
    }

    public void JSharpClick(object Sender) {
      if (JSharp.Checked && !dotNET.Checked) {
        dotNET.Checked = true;
        // Called directly so the .NET requirements above are applied along with the check.
        dotNETClick(this);
      }
    }

    /// <summary>
    /// SafeToClose is set only when Next is pressed on page 7, and FormShow resets it. In every
    /// other case the user must confirm, and No is the default button.
    /// </summary>
    public void FormCloseQuery(object Sender, ref bool CanClose) {
      if (mWizard.SafeToClose) {
        CanClose = true;
      } else {
        CanClose = Forms.Application.MessageBox("You will lose all your changes if you close the wizard now. Are you sure?", "Project Wizard", Windows.MB_YESNO | Windows.MB_ICONQUESTION | Windows.MB_DEFBUTTON2) == Windows.IDYES;
      }
    }

    public void ShortcutsEdited(object Sender, TListItem Item, ref string S) {
      // Stores the new caption in the sixth field of the selected shortcut's record.
      mWizard.slShortcuts.set_Strings(Shortcuts.Selected.Index * 6 + 5, S);
    }

    public void RegValuesDblClick(object Sender) {
      if (RegValues.Selected != null) {
        RenRegValClick(Sender);
      }
    }

    public void DirectXClick(object Sender) {
      if (DirectX.Checked) {
        MinimumOS.ItemIndex = 2;
      }
    }

    /// <summary>
    /// Refills the feature combo from the tree, then shows feature 0 and the fourth folder node.
    /// </summary>
    public void UpdateFilesPage() {
      mWizard.MigrateFeatures(Features, FilesFeatures);
      FilesFeatures.ItemIndex = 0;
      Folders.Items[3].Selected = true;
      FoldersChange(this, Folders.Selected);
    }

    public void UpdateRegistryPage() {
      mWizard.MigrateFeatures(Features, RegFeatures);
      RegFeatures.ItemIndex = 0;
      RegKeys.Items[0].Expand(true);
      RegKeys.Items[1].Selected = true;
    }

    /// <summary>
    /// Compares only direct children of Parent, ignoring case.
    /// </summary>
    public bool IsNameUnique(TTreeNode Parent, string Name) {
      bool result = true;
      int Count = Parent.Count;
      int startCount = 1;
      int endCount = Count;
      for (int count = startCount; count <= endCount; count++) {
        if (String.Compare(Parent[count-1].Text.ToLower(), Name.ToLower()) == 0) {
          result = false;
          break;
        }
      }
      return result;
    }

    /// <summary>
    /// Adds a value row with the data as its subitem. Image 0 marks a value flagged as word, and
    /// image 1 marks any other value.
    /// </summary>
    public TListItem AddRegListItem(string Item, string Value, bool Word, TListView List) {
      TListItem Node = List.Items.Add();
      Node.Caption = Item;
      Node.SubItems.Add(Value);
      if (Word) {
        Node.ImageIndex = 0;
      } else {
        Node.ImageIndex = 1;
      }
      return Node;
    }

    /// <summary>
    /// Appends a record of feature index, folder index and file name. Nothing is added if the same
    /// feature and folder already have that name (ignoring case).
    /// </summary>
    public void AddFile(int ComponentIndex, int FolderIndex, string FileName) {
      int count;
      bool Success = false;
      int startCount = 1;
      int endCount = mWizard.slFiles.Count;
      for (count = startCount; count <= endCount; count += 3) {
        if (SysUtils.StrToInt(mWizard.slFiles.get_Strings(count-1)) == ComponentIndex && 
          SysUtils.StrToInt(mWizard.slFiles.get_Strings(count)) == FolderIndex &&
          String.Compare(FileName.ToLower(), mWizard.slFiles.get_Strings(count+1).ToLower()) == 0) {
          Success = true;
          break;
        }
      }
      if (!Success) {
        mWizard.slFiles.Add(Convert.ToString(ComponentIndex));
        mWizard.slFiles.Add(Convert.ToString(FolderIndex));
        mWizard.slFiles.Add(FileName);
      }
    }

    /// <summary>
    /// Removes every file record of one feature, along with the shortcuts that point at those
    /// files.
    /// </summary>
    public void RemoveAllComponentFiles(int ComponentIndex) {
      for (int FileLineCount = mWizard.slFiles.Count - 2; FileLineCount >= 1; FileLineCount -= 3) {
        if (SysUtils.StrToInt(mWizard.slFiles.get_Strings(FileLineCount-1)) == ComponentIndex) {
          mWizard.slFiles.Delete(FileLineCount-1);
          mWizard.slFiles.Delete(FileLineCount-1);
          // After the first two deletes, the file name has moved to FileLineCount - 1. It is read
          // here, before its own delete, to drop shortcuts with that path.
          RemoveAllFileShortcuts(mWizard.slFiles.get_Strings(FileLineCount-1));
          mWizard.slFiles.Delete(FileLineCount-1);
        }
      }
    }

    /// <summary>
    /// Drops the feature's file and registry records before shifting the indexes down. Only records
    /// with a higher index remain to be shifted.
    /// </summary>
    public void RemoveComponent(int ComponentIndex) {
      RemoveAllComponentFiles(ComponentIndex);
      RemoveAllRegEntries(ComponentIndex);
      AdjustAddRemoveComponent(ComponentIndex, false);
    }

    /// <summary>
    /// Adds Direction (+1 or -1) to the feature index of every file and registry record whose index
    /// is at or above ComponentIndex. Example: on removal of feature 3, a record with index 5
    /// becomes 4.
    /// </summary>
    public void AdjustAddRemoveComponent(int ComponentIndex, bool Add) {
      int i;
      int Direction;
      if (Add) {
        Direction = 1;
      } else {
        Direction = -1;
      }
      for (int FileLineCount = mWizard.slFiles.Count - 2; FileLineCount >= 1; FileLineCount -= 3) {
        if (SysUtils.StrToInt(mWizard.slFiles.get_Strings(FileLineCount-1)) >= ComponentIndex) {
          i = SysUtils.StrToInt(mWizard.slFiles.get_Strings(FileLineCount-1)) + Direction;
          mWizard.slFiles.set_Strings(FileLineCount-1, Convert.ToString(i));
        }
      }
      for (int RegLineCount = mWizard.slReg.Count - 5; RegLineCount >= 1; RegLineCount -= 6) {
        if (SysUtils.StrToInt(mWizard.slReg.get_Strings(RegLineCount-1)) >= ComponentIndex) {
          int c = SysUtils.StrToInt(mWizard.slReg.get_Strings(RegLineCount-1)) + Direction;
          mWizard.slReg.set_Strings(RegLineCount-1, Convert.ToString(c));
        }
      }
    }

    /// <summary>
    /// Rebuilds the shortcut list in record order, which keeps row n tied to record n. AddListItem
    /// is given the file path, then the caption is replaced by the stored caption, and the path is
    /// shown as a subitem.
    /// </summary>
    public void PaintShortcuts() {
      Shortcuts.Items.Clear();
      int startCount = 1;
      int endCount = mWizard.slShortcuts.Count;
      for (int count = startCount; count <= endCount; count += 6) {
        TListItem Item = mWizard.AddListItem(mWizard.slShortcuts.get_Strings(count-1), Shortcuts);
        Item.Caption = mWizard.slShortcuts.get_Strings(count+4);
        Item.SubItems.Add(mWizard.slShortcuts.get_Strings(count-1));
      }
    }

    /// <summary>
    /// Appends a value record. If the feature, top-level index, key path and value name already
    /// exist (ignoring case), nothing is added and the stored data is left unchanged.
    /// </summary>
    public void AddReg(int ComponentIndex, int FolderIndex, string KeyName, string ValueName, string ValueSetting, bool Word) {
      int count;
      bool Success = false;
      int startCount = 1;
      int endCount = mWizard.slReg.Count;
      for (count = startCount; count <= endCount; count += 6) {
        if (SysUtils.StrToInt(mWizard.slReg.get_Strings(count-1)) == ComponentIndex && 
          SysUtils.StrToInt(mWizard.slReg.get_Strings(count)) == FolderIndex &&
          String.Compare(KeyName.ToLower(), mWizard.slReg.get_Strings(count+1).ToLower()) == 0 &&
          String.Compare(ValueName.ToLower(), mWizard.slReg.get_Strings(count+2).ToLower()) == 0) {
          Success = true;
          break;
        }
      }
      if (!Success) {
        mWizard.slReg.Add(Convert.ToString(ComponentIndex));
        mWizard.slReg.Add(Convert.ToString(FolderIndex));
        mWizard.slReg.Add(KeyName);
        mWizard.slReg.Add(ValueName);
        mWizard.slReg.Add(ValueSetting);
        mWizard.slReg.Add(Utils.BoolToStr(Word));
      }
    }

    /// <summary>
    /// Builds the key path below the top-level node, which is the node at level 1. Example: root,
    /// then a top-level node, then Software, then Foo gives "Software\Foo". A level-1 node gives an
    /// empty string.
    /// </summary>
    public string GetRegPath(TTreeNode Node) {
      string result = "";
      while (Node.Parent.Parent != null) {
        if (String.Compare(result, "") == 0) {
          result = Node.Text;
        } else {
          result = Node.Text + "\\" + result;
        }
        Node = Node.Parent;
      }
      return result;
    }

    /// <summary>
    /// Climbs to the level-1 ancestor. Its Index among the root's children is stored in the second
    /// field of each registry record.
    /// </summary>
    public TTreeNode GetRegParentNode(TTreeNode Node) {
      TTreeNode result = Node;
      while (result.Parent.Parent != null) {
        result = result.Parent;
      }
      return result;
    }

    /// <summary>
    /// Walks Test up toward Node's level and reports whether it reaches Node. A node counts as its
    /// own descendant.
    /// </summary>
    public bool IsRegNodeOrSub(TTreeNode Node, TTreeNode Test) {
      bool result = false;
      while (Test.Level >= Node.Level) {
        if (Test.Equals(Node)) {
          result = true;
          break;
        }
        Test = Test.Parent;
      }
      return result;
    }

    /// <summary>
    /// Reverses GetRegPath and GetRegParentNode. It starts at the root's child number FolderIndex
    /// and follows one child per backslash-separated segment, with names matched exactly, including
    /// case. Example: "Software\Foo" first takes "Software" and then "Foo". An empty path returns
    /// the top-level node.
    /// </summary>
    public TTreeNode DeriveNodeFromPath(int FolderIndex, string KeyName) {
      int count;
      TTreeNode result = RegKeys.Items[0][FolderIndex];
      while (String.Compare(KeyName, "") != 0) {
        bool Success = false;
        int SlashPos = KeyName.IndexOf('\\');
        // When no backslash remains, the segment comes out empty, so the whole rest of the path is
        // taken as the last name.
        string Name = SlashPos >= 0 ? KeyName.Substring(0, SlashPos) : "";
        if (String.Compare(Name, "") != 0) {
          KeyName = KeyName.Remove(0, Name.Length + 1);
        } else {
          Name = KeyName;
          KeyName = "";
        }
        int startCount = 1;
        int endCount = result.Count;
        for (count = startCount; count <= endCount; count++) {
          if (String.Compare(result[count-1].Text, Name) == 0) {
            result = result[count-1];
            Success = true;
            break;
          }
        }
        // A segment with no matching child stops the lookup with an exception.
        if (!Success) {
          throw new Exception("Path " + KeyName + " not found!");
        }
      }
      return result;
    }

    /// <summary>
    /// Removes every registry record of one feature. The loop walks from the last record down so
    /// that deletions do not shift records still to be checked.
    /// </summary>
    public void RemoveAllRegEntries(int ComponentIndex) {
      for (int LFIndex = mWizard.slReg.Count - 5; LFIndex >= 1; LFIndex -= 6) {
        if (SysUtils.StrToInt(mWizard.slReg.get_Strings(LFIndex-1)) == ComponentIndex) {
          mWizard.slReg.Delete(LFIndex-1);
          mWizard.slReg.Delete(LFIndex-1);
          mWizard.slReg.Delete(LFIndex-1);
          mWizard.slReg.Delete(LFIndex-1);
          mWizard.slReg.Delete(LFIndex-1);
          mWizard.slReg.Delete(LFIndex-1);
        }
      }
    }

    /// <summary>
    /// Removes every shortcut whose path equals Name (ignoring case). LFIndex - 1 is the start of
    /// each six-string record.
    /// </summary>
    public void RemoveAllFileShortcuts(string Name) {
      for (int LFIndex = mWizard.slShortcuts.Count - 5; LFIndex >= 1; LFIndex -= 6) {
        if (String.Compare(Name.ToLower(), mWizard.slShortcuts.get_Strings(LFIndex - 1).ToLower()) == 0) {
          mWizard.slShortcuts.Delete(LFIndex - 1);
          mWizard.slShortcuts.Delete(LFIndex - 1);
          mWizard.slShortcuts.Delete(LFIndex - 1);
          mWizard.slShortcuts.Delete(LFIndex - 1);
          mWizard.slShortcuts.Delete(LFIndex - 1);
          mWizard.slShortcuts.Delete(LFIndex - 1);
        }
      }
    }

    public TWizard(System.ComponentModel.Component AOwner) : base(AOwner) {
    }
  } // TWizard
} // namespace
