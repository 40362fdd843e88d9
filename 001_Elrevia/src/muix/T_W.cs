/*
 * Runs a wizard window that edits a setup project and turns it into an installation script and
 * build. Product details, prerequisites, dialogs and build options live in form controls. Files,
 * shortcuts and registry values live in three flat string lists on Unit: files in records of three
 * strings, shortcuts and registry values in records of six. File and registry records are keyed by
 * the absolute index of a node in the Features tree, so adding or deleting a feature renumbers
 * them. Projects load and save as one line-based text file, and Build1Click walks all of this
 * state to emit script commands through automate before starting the build.
 */
using System;
using System.ComponentModel;
using System.IO;
using Elrevia.Vcl;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.Buttons;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.CheckLst;
using Elrevia.Vcl.ExtDlgs;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.FileCtrl;
using SysUtils = Elrevia.Vcl.SysUtils.Unit;
using DelphiSystem = Elrevia.Delphi.System.Unit;
using ShellAPI = Elrevia.Vcl.ShellAPI.Unit;
using FileCtrl = Elrevia.Vcl.FileCtrl.Unit;
using Windows = Elrevia.Vcl.Windows.Unit;
using VclForms = Elrevia.Vcl.Forms.Unit;
using Utils = mUtils.Units.mUtils;
using automate = mautomate.Units.mautomate;
using ScriptExec = mscriptexec.Units.mscriptexec;
using PlugInsUnit = mplugins.Units.mplugins;
using WizardBrowseUnit = mwizardbrowse.Units.mwizardbrowse;
using WizardEditUnit = mwizardedit.Units.mwizardedit;
using AboutUnit = maboutexp.Unit;
using BuildUnit = mbuild.Units.mbuild;

namespace muix
{

public class T_W : TForm
	{
			/// <summary>
			/// Message box and show-window values with the same numbers as the Win32 constants of
			/// these names, passed to MessageBox and ShellExecute below.
			/// </summary>
			private const int MB_OK = 0x0;
			private const int MB_ICONERROR = 0x10;
			private const int MB_YESNO = 0x4;
			private const int MB_ICONQUESTION = 0x20;
			private const int IDYES = 6;
			private const int IDNO = 7;
			private const int SW_SHOW = 5;
			/// <summary>
			/// SHGetFileInfo flags: together they ask for the handle of the shell's small system
			/// icon list rather than for details of one file.
			/// </summary>
			private const uint SHGFI_SMALLICON = 0x1;
			private const uint SHGFI_SYSICONINDEX = 0x4000;
			/// <summary>
			/// Result that ShowModal returns when a dialog is closed with OK.
			/// </summary>
			private const int mrOK = 1;
			private const int clBtnFace = -16777201;
			/// <summary>
			/// Image indices for Features nodes: the root uses FEATIND_SELECTED and every other
			/// feature uses FEATIND_NORMAL, as set in CreateNewProject and LoadExistingProject.
			/// </summary>
			private const int FEATIND_NORMAL = 1;
			private const int FEATIND_SELECTED = 2;
			/// <summary>
			/// Image indices for RegKeys nodes: the top node gets REGIND_COMPUTER, and keys below
			/// it get REGIND_NORMAL when idle and REGIND_KEY when selected.
			/// </summary>
			private const int REGIND_KEY = 0;
			private const int REGIND_NORMAL = 1;
			private const int REGIND_COMPUTER = 2;
			/// <summary>
			/// Image indices for rows in RegValues, chosen from a registry value's word flag in
			/// AddRegListItem.
			/// </summary>
			private const int REGIND_WORD = 0;
			private const int REGIND_GENERIC = 1;

			public TImageList ImageList;
			/// <summary>
			/// Pages are addressed by name. TreeViewChange sets ActivePage to the text of the
			/// clicked navigation node, so node texts and page names must match.
			/// </summary>
			public TNotebook Notebook;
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
			/// <summary>
			/// Feature tree. Items[0] is the fixed root, and each node's AbsoluteIndex is the
			/// component key stored in slFiles and slReg records.
			/// </summary>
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
			/// <summary>
			/// Shows the file records of the current feature and folder. FoldersChange rebuilds it.
			/// </summary>
			public TListView Files;
			public TImageList FileImages;
			/// <summary>
			/// Target folder tree. The selected node's AbsoluteIndex is the folder key of a file
			/// record, and Build1Click maps keys 1 to 5 to script folder variables.
			/// </summary>
			public TTreeView Folders;
			/// <summary>
			/// Feature picker on the Files page. Its ItemIndex is the component key used when
			/// adding, listing and deleting files.
			/// </summary>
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
			/// <summary>
			/// Feature picker on the Registry page. Its ItemIndex is the component key used for
			/// registry records.
			/// </summary>
			public TComboBoxEx RegFeatures;
			/// <summary>
			/// Registry tree. Items[0] is the top node, and its direct children are roots whose
			/// Index is the root key of a registry record. Deeper nodes are keys, and their texts
			/// joined by backslashes form the stored path.
			/// </summary>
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
			public TBitBtn BuildFolderBrowse;
			/// <summary>
			/// Ticks every 100 ms, as set in FormCreate, so that TimerTimer can refresh which
			/// buttons are enabled.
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
			public TMainMenu MainMenu;
			public TMenuItem File1;
			public TMenuItem NewProject1;
			public TMenuItem OpenProject1;
			public TMenuItem SaveProject1;
			public TMenuItem SaveProjectAs1;
			public TMenuItem N1;
			public TMenuItem Exit1;
			public TMenuItem Project1;
			public TMenuItem Build1;
			public TMenuItem Run2;
			public TMenuItem ools1;
			public TMenuItem OpenBuildFolde1;
			public TMenuItem DialogSampler1;
			public TMenuItem Attractive1;
			public TMenuItem Classic1;
			public TMenuItem EmeraldDialogSampler1;
			public TMenuItem Modern1;
			public TMenuItem itaniumDialogSampler1;
			public TMenuItem Help1;
			public TMenuItem Feedback1;
			public TMenuItem N15;
			public TMenuItem About1;
			public TPanel Panel;
			public TTreeView TreeView;
			public TPanel TopPanel;
			public TLabel Label18;
			public TLabel Label19;
			public TLabel Label6;
			/// <summary>
			/// Check list of wizard dialogs. Item texts are matched literally in Build1Click, and
			/// the checked states are saved in item order.
			/// </summary>
			public TCheckListBox DialogSelection;
			public TImage DlgPreview;
			public TMenuItem N2;
			public TImageList ImageListMenu;
			public TMenuItem Contents1;
			public TMenuItem N3;
			public TCoolBar CoolBar1;
			public TToolBar ToolBar;
			public TToolButton btnNew;
			public TToolButton btnOpen;
			public TToolButton btnSave;
			public TToolButton ToolButton3;
			public TToolButton btnBuild;
			public TToolButton btnRun;
			public TToolButton ToolButton8;
			public TToolButton btnHelp;
			public TToolButton btnFeedback;
			public TOpenDialog OpenProject;
			public TSaveDialog SaveProject;
			public TImage Image20;
			public TLabel Label25;
			public TBevel Bevel9;
			public TLabel Label32;
			public TImage Image21;
			public TLabel Label33;
			public TEdit MainEXE;
			public TBitBtn BitBtn1;
			public TLabel Label21;
			public TOpenDialog OpenDialog;
			public TEdit ReadMe;
			public TBitBtn BitBtn2;
			public TLabel Label40;
			public TEdit License;
			public TBitBtn BitBtn3;
			public TLabel Label43;
			public TEdit Splash;
			public TBitBtn BitBtn6;
			public TLabel Label41;
			/// <summary>
			/// Extra support files, stored in lower case and without duplicates. Build1Click adds
			/// each one to the build as is.
			/// </summary>
			public TListBox HTML;
			public TBitBtn BitBtn4;
			public TBitBtn BitBtn5;
			public TOpenDialog OpenDocument;
			public TOpenPictureDialog OpenPicture;
			public TMenuItem Product1;
			public TMenuItem Conditions1;
			public TMenuItem Features1;
			public TMenuItem Files1;
			public TMenuItem Shortcuts1;
			public TMenuItem Registry1;
			public TMenuItem Dialogs1;
			public TMenuItem Media1;
			public TMenuItem Resources1;
			public TMenuItem Licensing1;
			public TMenuItem InstallAwareontheWeb1;
		/// <summary>
		/// Runs once when the form is created. It records the program folder, starts the polling
		/// timer, gives both list views the shell's small icon list, labels the toolbar buttons and
		/// opens the first page. It ends by clearing Unit.Dirty, so setting up the controls does
		/// not count as an unsaved change.
		/// </summary>
		public unsafe void FormCreate(object Sender)
		{
			// EXEDIR is the folder of the running executable (ParamStr(0)). Dialog themes,
			// samplers and the temp.tmp staging file used by save and load are all found under it.
			Utils.EXEDIR = Utils.AssertDir(SysUtils.ExtractFilePath(DelphiSystem.ParamStr(0)));
			Timer.Interval = 100;
			Timer.Enabled = true;
			
			Elrevia.Vcl.ShellAPI._SHFILEINFO FileInfo;
			Files.SmallImages = new TImageList(this);
			// With SHGFI_SYSICONINDEX the call returns the system image list handle instead of a
			// single icon, so list items can use shell icon indices directly.
			Files.SmallImages.Handle = (int)ShellAPI.SHGetFileInfo("", 0, out FileInfo, (uint)sizeof(Elrevia.Vcl.ShellAPI._SHFILEINFO), SHGFI_SYSICONINDEX | SHGFI_SMALLICON);
			// ShareImages keeps the list component from destroying the shell-owned image list when
			// the component is freed.
			Files.SmallImages.ShareImages = true;
			
			Shortcuts.SmallImages = new TImageList(this);
			Shortcuts.SmallImages.Handle = (int)ShellAPI.SHGetFileInfo("", 0, out FileInfo, (uint)sizeof(Elrevia.Vcl.ShellAPI._SHFILEINFO), SHGFI_SYSICONINDEX | SHGFI_SMALLICON);
			Shortcuts.SmallImages.ShareImages = true;
			
			btnNew.Caption = "New";
			btnOpen.Caption = "Open";
			btnSave.Caption = "Save";
			btnBuild.Caption = "Build";
			btnRun.Caption = "Run";
			btnHelp.Caption = "Help";
			btnFeedback.Caption = "Feedback";
			
			// Selecting the first navigation node and page 0 keeps the tree and the notebook in
			// step at start.
			TreeView.Items[0].Selected = true;
			Notebook.PageIndex = 0;
			ToolBar.ShowCaptions = true;
			ToolBar.Color = (TColor)clBtnFace;
			ToolBar.Transparent = false;
			
			Unit.Dirty = false;
		}
		
		/// <summary>
		/// Polled by Timer instead of reacting to each selection event. The root feature can't be
		/// renamed or deleted. Files and folders can only be added under a non-root folder node.
		/// Registry key and value commands need a key whose node has a grandparent, which means
		/// level 2 or deeper.
		/// </summary>
		public void TimerTimer(object Sender)
		{
			RenameFeature.Enabled = Features.Selected != Features.Items[0];
			DeleteFeature.Enabled = Features.Selected != Features.Items[0];
			DeleteFiles.Enabled = Files.SelCount > 0;
			AddFiles.Enabled = ((Folders.Selected != null) && (Folders.Selected.AbsoluteIndex != 0));
			AddFolder.Enabled = ((Folders.Selected != null) && (Folders.Selected.AbsoluteIndex != 0));
			DeleteIcon.Enabled = Shortcuts.SelCount > 0;
			// Shortcut options edit one record at a time, so they need exactly one selected row.
			RenameIcon.Enabled = Shortcuts.SelCount == 1;
			StartMenu.Enabled = Shortcuts.SelCount == 1;
			Desktop.Enabled = Shortcuts.SelCount == 1;
			FileType.Enabled = Shortcuts.SelCount == 1;
			FileTypeText.Enabled = Shortcuts.SelCount == 1 && FileType.Enabled;
			NewRegKey.Enabled = ((RegKeys.Selected != null) && (RegKeys.Selected.AbsoluteIndex != 0));
			DelRegKey.Enabled = ((RegKeys.Selected != null) && (RegKeys.Selected.AbsoluteIndex != 0) && (RegKeys.Selected.Parent != null) && (RegKeys.Selected.Parent.Parent != null));
			// New values need a real key, so they follow DelRegKey's rule. Renaming needs exactly
			// one selected value, and deleting needs at least one.
			NewRegVal.Enabled = DelRegKey.Enabled;
			RenRegVal.Enabled = DelRegKey.Enabled && RegValues.SelCount == 1;
			DelRegVal.Enabled = DelRegKey.Enabled && RegValues.SelCount != 0;
			BuildFolder.Enabled = CustomBuild.Checked;
			BuildFolderBrowse.Enabled = CustomBuild.Checked;
		}
		/// <summary>
		/// Keeps the root feature's label fixed; any other node may be edited in place.
		/// </summary>
		public void FeaturesEditing(object Sender, TTreeNode Node, ref bool AllowEdit)
		{
			AllowEdit = Node != Features.Items[0];
		}
		/// <summary>
		/// Starts in-place editing of the selected feature. TimerTimer enables this button only
		/// when the selection is not the root.
		/// </summary>
		public void RenameFeatureClick(object Sender)
		{
			Features.Selected.EditText();
		}
		public void DeleteFeatureClick(object Sender)
		{
			// The node and its descendants occupy consecutive absolute indices. They are removed
			// from the highest down, so each removal leaves the lower indices in place.
			int First = Features.Selected.AbsoluteIndex;
			// Example: the selected node sits at index 2 and has one child. CountSubtreeNodes
			// gives 2, so RemoveComponent runs for index 3 and then for index 2.
			for (int Index = First + CountSubtreeNodes(Features.Selected) - 1; Index >= First; Index--)
				RemoveComponent(Index);
			// The tree node is deleted last, so the AbsoluteIndex values used above still match
			// the records being removed.
			Features.Selected.Delete();
		}
		/// <summary>
		/// Counts a node plus all its descendants recursively. Example: a node with two children,
		/// one of which has a child of its own, gives 1 + 1 + (1 + 1) = 4.
		/// </summary>
		private int CountSubtreeNodes(TTreeNode Node)
		{
			int Result = 1;
			int ChildCount = Node.Count;
			for (int Loop = 1; Loop <= ChildCount; Loop++) Result += CountSubtreeNodes(Node[Loop - 1]);
			return Result;
		}
		/// <summary>
		/// Appends a child to the selected feature. The new node's AbsoluteIndex can fall between
		/// existing ones. Records keyed at that index or higher are therefore shifted up by one
		/// before anything is attached to the new feature.
		/// </summary>
		public void NewFeatureClick(object Sender)
		{
			Features.SetFocus();
			TTreeNode NewNode = Features.Items.AddChild(Features.Selected, "New Feature");
			AdjustAddRemoveComponent(NewNode.AbsoluteIndex, true);
			NewNode.ImageIndex = FEATIND_NORMAL;
			NewNode.SelectedIndex = FEATIND_NORMAL;
			NewNode.Parent.Expand(true);
			NewNode.Selected = true;
			NewNode.EditText();
		}
		/// <summary>
		/// Refreshes the pages whose content comes from the Unit lists each time the shown page
		/// changes; other pages keep their own state. AdjustUIProjectChanged also calls this after
		/// a project is created, loaded or saved.
		/// </summary>
		public void NotebookPageChanged(object Sender)
		{
			if (Notebook.ActivePage == "Files") UpdateFilesPage();
			if (Notebook.ActivePage == "Shortcuts") PaintShortcuts();
			if (Notebook.ActivePage == "Registry") UpdateRegistryPage();
		}
		/// <summary>
		/// Adds each file picked in the multi-select dialog as a record for the current feature and
		/// folder. AddFile skips names already present for that pair. The list is redrawn even when
		/// the dialog is cancelled.
		/// </summary>
		public void AddFilesClick(object Sender)
		{
			if (FilesAddDialog.Execute())
			{
				int FileCount = FilesAddDialog.Files.Count;
				for (int Loop = 1; Loop <= FileCount; Loop++)
				{
					AddFile(FilesFeatures.ItemIndex, Folders.Selected.AbsoluteIndex, FilesAddDialog.Files.get_Strings(Loop - 1));
				}
			}
			FoldersChange(this, Folders.Selected);
		}
		/// <summary>
		/// Stores a whole folder as its path followed by "*.*". Build1Click later treats any name
		/// containing "*.*" as a directory.
		/// </summary>
		public void AddFolderClick(object Sender)
		{
			string Folder = null;
			if ((FileCtrl.SelectDirectory("Add Folder", "", ref Folder, TSelectDirExtOpts.sdNewUI) && (Folder != "")))
			{
				AddFile(FilesFeatures.ItemIndex, Folders.Selected.AbsoluteIndex, Utils.AssertDir(Folder) + "*.*");
			}
			FoldersChange(this, Folders.Selected);
		}
		/// <summary>
		/// Rebuilds the file list from slFiles one three-string record at a time. It shows the
		/// names whose feature key and folder key match the picker and the selected folder node.
		/// </summary>
		public void FoldersChange(object Sender, TTreeNode Node)
		{
			Files.Items.Clear();
			int FileCount = Unit.slFiles.Count;
			for (int Loop = 1; Loop <= FileCount; Loop += 3)
			{
				// Record layout: [Loop - 1] is the feature key, [Loop] the folder key and [Loop +
				// 1] the file name.
				if ((SysUtils.StrToInt(Unit.slFiles.get_Strings(Loop - 1)) == FilesFeatures.ItemIndex) && (SysUtils.StrToInt(Unit.slFiles.get_Strings(Loop)) == Folders.Selected.AbsoluteIndex)) Unit.AddListItem(Unit.slFiles.get_Strings(Loop + 1), Files);
			}
		}
		public void FilesFeaturesChange(object Sender)
		{
			FoldersChange(this, Folders.Selected);
		}
		/// <summary>
		/// Walks the rows bottom-up, so deleting a row leaves the indices still to be visited
		/// unchanged. For each selected row it searches slFiles backwards for the first record with
		/// the same feature, folder and case-insensitive name.
		/// </summary>
		public void DeleteFilesClick(object Sender)
		{
			for (int Loop = Files.Items.Count; Loop >= 1; Loop--)
			{
				if (Files.Items[Loop - 1].Selected)
				{
					for (int Loop2 = Unit.slFiles.Count; Loop2 >= 1; Loop2--)
					{
						// The test (Loop2 - 1) % 3 == 0 keeps matches on record starts, so a
						// folder or name field is never read as a feature key.
						if (((Loop2 - 1) % 3 == 0) && (SysUtils.StrToInt(Unit.slFiles.get_Strings(Loop2 - 1)) == FilesFeatures.ItemIndex) && (SysUtils.StrToInt(Unit.slFiles.get_Strings(Loop2)) == Folders.Selected.AbsoluteIndex) && (Unit.slFiles.get_Strings(Loop2 + 1).ToLower() == Files.Items[Loop - 1].Caption.ToLower()))
						{
							// Three deletes at the same position remove the whole record, because
							// each delete moves the next field into that slot.
							Unit.slFiles.Delete(Loop2 - 1);
							Unit.slFiles.Delete(Loop2 - 1);
							Unit.slFiles.Delete(Loop2 - 1);
							Files.Items[Loop - 1].Delete();
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// Adds a shortcut record for the file chosen in the browse wizard, unless a record for
		/// that path already exists (case-insensitive). The defaults are: Start Menu on, desktop
		/// off, file type off, no extension, and the file's name without extension as the caption.
		/// </summary>
		public void NewIconClick(object Sender)
		{
			if (WizardBrowseUnit.WizardBrowse.ShowModal() == mrOK)
			{
				bool DupeFound = false;
				int ShortcutCount = Unit.slShortcuts.Count;
				for (int Loop = 1; Loop <= ShortcutCount; Loop += 6)
				{
					if (WizardBrowseUnit.BrowseSelectedFile.ToLower() == Unit.slShortcuts.get_Strings(Loop - 1).ToLower())
					{
						DupeFound = true;
						break;
					}
				}
				if (!DupeFound)
				{
					Unit.slShortcuts.Add(WizardBrowseUnit.BrowseSelectedFile);
					Unit.slShortcuts.Add("TRUE");
					Unit.slShortcuts.Add("FALSE");
					Unit.slShortcuts.Add("FALSE");
					Unit.slShortcuts.Add("");
					// For a folder record the name part is "*", so the caption is taken from the
					// name of the enclosing folder instead.
					if (Utils.ExtractFileNameOnly(WizardBrowseUnit.BrowseSelectedFile) != "*")
						Unit.slShortcuts.Add(Utils.ExtractFileNameOnly(WizardBrowseUnit.BrowseSelectedFile));
					else
						Unit.slShortcuts.Add(Utils.ExtractFileNameOnly(Utils.DeAssertDir(SysUtils.ExtractFilePath(WizardBrowseUnit.BrowseSelectedFile))));
					PaintShortcuts();
				}
			}
		}
		/// <summary>
		/// Shortcut rows are in the same order as the six-string records (see PaintShortcuts), so
		/// Item.Index * 6 is the record start. Offsets 1 to 4 hold the Start Menu, desktop and
		/// file-type flags and the extension. Only state changes that select a row load the
		/// controls.
		/// </summary>
		public void ShortcutsChange(object Sender, TListItem Item, TItemChange Change)
		{
			if ((Change == TItemChange.ctState) && Item.Selected)
			{
				StartMenu.Checked = (Unit.slShortcuts.get_Strings(Item.Index * 6 + 1) == "TRUE");
				Desktop.Checked = (Unit.slShortcuts.get_Strings(Item.Index * 6 + 2) == "TRUE");
				FileType.Checked = (Unit.slShortcuts.get_Strings(Item.Index * 6 + 3) == "TRUE");
				FileTypeText.Text = Unit.slShortcuts.get_Strings(Item.Index * 6 + 4);
			}
		}
		/// <summary>
		/// Writes the checkbox back into the selected record. The flag is later read back by
		/// comparing it with the text "TRUE".
		/// </summary>
		public void StartMenuClick(object Sender)
		{
			Unit.slShortcuts.set_Strings(Shortcuts.Selected.Index * 6 + 1, Utils.BoolToStr(StartMenu.Checked));
		}
		public void DesktopClick(object Sender)
		{
			Unit.slShortcuts.set_Strings(Shortcuts.Selected.Index * 6 + 2, Utils.BoolToStr(Desktop.Checked));
		}
		public void FileTypeClick(object Sender)
		{
			Unit.slShortcuts.set_Strings(Shortcuts.Selected.Index * 6 + 3, Utils.BoolToStr(FileType.Checked));
		}
		/// <summary>
		/// Stores the extension typed for file-type registration at offset 4 of the selected
		/// record.
		/// </summary>
		public void FileTypeTextChange(object Sender)
		{
			Unit.slShortcuts.set_Strings(Shortcuts.Selected.Index*6+4, FileTypeText.Text);
		}
		public void RenameIconClick(object Sender)
		{
			Shortcuts.Selected.EditCaption();
		}
		/// <summary>
		/// Six deletes at the record start remove every field of the selected shortcut. Its row is
		/// then removed, so row order keeps matching record order.
		/// </summary>
		public void DeleteIconClick(object Sender)
		{
			for (int Loop=1; Loop<=6; Loop++) Unit.slShortcuts.Delete(Shortcuts.Selected.Index * 6);
			Shortcuts.Selected.Delete();
		}
		/// <summary>
		/// Creates a child key under the selected registry node, named with the first free choice
		/// among "New Key", "New Key 1", "New Key 2" and so on. Names are compared
		/// case-insensitively with the node's existing children. The new key is then opened for
		/// renaming.
		/// </summary>
		public void NewRegKeyClick(object Sender)
		{
			int NameCounter = 0;
			string s = "New Key";
			while (!IsNameUnique(RegKeys.Selected, s))
			{
				NameCounter++;
				s = "New Key " + SysUtils.IntToStr(NameCounter);
			}
			TTreeNode NewNode = RegKeys.Items.AddChild(RegKeys.Selected, s);
			NewNode.ImageIndex = REGIND_NORMAL;
			NewNode.SelectedIndex = REGIND_KEY;
			NewNode.Parent.Expand(true);
			NewNode.Selected = true;
			// The tree is normally read-only. RegKeysEdited sets it back to read-only once the
			// edit ends.
			RegKeys.ReadOnly = false;
			NewNode.EditText();
		}
		/// <summary>
		/// Deletes the selected key with all its subkeys, plus every registry record at or below it
		/// in any feature. Each record's root key and path are turned back into a tree node and
		/// tested for ancestry. The user is asked once, at the first match. Answering No leaves
		/// both the records and the key untouched, while a key with no records is removed without
		/// asking.
		/// </summary>
		public void DelRegKeyClick(object Sender)
		{
			bool UserWarned = false;
			for (int Loop = Unit.slReg.Count; Loop >= 1; Loop--)
			{
				// Loop is 1-based, so [Loop] is the root key and [Loop + 1] the path of the record
				// that starts at Loop - 1.
				if (((Loop - 1) % 6 == 0) && IsRegNodeOrSub(RegKeys.Selected, DeriveNodeFromPath(SysUtils.StrToInt(Unit.slReg.get_Strings(Loop)), Unit.slReg.get_Strings(Loop + 1))))
				{
					if (!UserWarned)
					{
						if (VclForms.Application.MessageBox("Are you sure you wish to delete this key and all subkeys across all features?", "Project Wizard", MB_YESNO | MB_ICONQUESTION) == IDNO) return;
						UserWarned = true;
					}
					Unit.slReg.Delete(Loop - 1);
					Unit.slReg.Delete(Loop - 1);
					Unit.slReg.Delete(Loop - 1);
					Unit.slReg.Delete(Loop - 1);
					Unit.slReg.Delete(Loop - 1);
					Unit.slReg.Delete(Loop - 1);
				}
			}
			RegKeys.Selected.Delete();
		}
		public void RenRegKeyClick(object Sender)
		{
			RegKeys.Selected.EditText();
		}
		/// <summary>
		/// If the new name collides with the name of a child of the same parent (case-insensitive),
		/// the text saved by RegKeysEditing is put back.
		/// </summary>
		public void RegKeysEdited(object Sender, TTreeNode Node, ref string S)
		{
			if (!IsNameUnique(Node.Parent, S)) S = Unit.EditCache;
			RegKeys.ReadOnly = true;
		}
		/// <summary>
		/// The top node and the roots may not be renamed. For deeper keys the current text is kept
		/// in Unit.EditCache, so RegKeysEdited can restore it.
		/// </summary>
		public void RegKeysEditing(object Sender, TTreeNode Node, ref bool AllowEdit)
		{
			if ((Node.Parent == null) || (Node.Parent.Parent == null)) AllowEdit = false; else Unit.EditCache = Node.Text;
		}
		/// <summary>
		/// For each selected value row, removes the row and the first registry record with the same
		/// feature, root, key path and case-insensitive value name. Both loops run backwards, so
		/// deletions don't shift what is still to be visited.
		/// </summary>
		public void DelRegValClick(object Sender)
		{
			for (int Loop = RegValues.Items.Count; Loop >= 1; Loop--)
			{
				if (RegValues.Items[Loop - 1].Selected)
				{
					for (int Loop2 = Unit.slReg.Count; Loop2 >= 1; Loop2--)
					{
						// Record layout: [Loop2 - 1] feature, [Loop2] root index, [Loop2 + 1] key
						// path, [Loop2 + 2] value name. The data at [Loop2 + 3] and the word flag
						// at [Loop2 + 4] follow.
						if (((Loop2 - 1) % 6 == 0) && (SysUtils.StrToInt(Unit.slReg.get_Strings(Loop2 - 1)) == RegFeatures.ItemIndex) && (SysUtils.StrToInt(Unit.slReg.get_Strings(Loop2)) == GetRegParentNode(RegKeys.Selected).Index) && (Unit.slReg.get_Strings(Loop2 + 1).ToLower() == GetRegPath(RegKeys.Selected).ToLower()) && (Unit.slReg.get_Strings(Loop2 + 2).ToLower() == RegValues.Items[Loop - 1].Caption.ToLower()))
						{
							Unit.slReg.Delete(Loop2 - 1);
							Unit.slReg.Delete(Loop2 - 1);
							Unit.slReg.Delete(Loop2 - 1);
							Unit.slReg.Delete(Loop2 - 1);
							Unit.slReg.Delete(Loop2 - 1);
							Unit.slReg.Delete(Loop2 - 1);
							RegValues.Items[Loop - 1].Delete();
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// Lists the values of the selected key for the feature chosen in RegFeatures. Nothing is
		/// listed when the top node is selected, because it has no root to match. The order of
		/// records in slReg decides the order of rows.
		/// </summary>
		public void RegKeysChange(object Sender, TTreeNode Node)
		{
			RegValues.Items.Clear();
			if (Node.Parent != null)
			{
				int RegCount = Unit.slReg.Count;
				for (int Loop = 1; Loop <= RegCount; Loop += 6)
				{
					if ((SysUtils.StrToInt(Unit.slReg.get_Strings(Loop - 1)) == RegFeatures.ItemIndex) && (SysUtils.StrToInt(Unit.slReg.get_Strings(Loop)) == GetRegParentNode(RegKeys.Selected).Index) && (Unit.slReg.get_Strings(Loop + 1).ToLower() == GetRegPath(RegKeys.Selected).ToLower()))
						AddRegListItem(Unit.slReg.get_Strings(Loop + 2), Unit.slReg.get_Strings(Loop + 3), Unit.slReg.get_Strings(Loop + 4) == "TRUE", RegValues);
				}
			}
		}
		/// <summary>
		/// Clears the shared edit dialog and, on OK, adds a value under the selected key for the
		/// current feature. AddReg ignores a second value with the same name in the same place. The
		/// list is then rebuilt.
		/// </summary>
		public void NewRegValClick(object Sender)
		{
			WizardEditUnit.WizardEdit.ValueName.Text = "";
			WizardEditUnit.WizardEdit.ValueData.Text = "";
			WizardEditUnit.WizardEdit.ValueWord.Checked = false;
			if (WizardEditUnit.WizardEdit.ShowModal() == mrOK)
			{
				AddReg(RegFeatures.ItemIndex, GetRegParentNode(RegKeys.Selected).Index, GetRegPath(RegKeys.Selected), WizardEditUnit.WizardEdit.ValueName.Text, WizardEditUnit.WizardEdit.ValueData.Text, WizardEditUnit.WizardEdit.ValueWord.Checked);
				RegKeysChange(this, RegKeys.Selected);
			}
		}
		public void RegFeaturesChange(object Sender)
		{
			RegKeysChange(this, RegKeys.Selected);
		}
		/// <summary>
		/// For each selected row, searching from the bottom, finds the record behind it. It opens
		/// the edit dialog with that record's name, data and word flag, and on OK writes the three
		/// fields back in place. The break ends the search for that row only; the outer loop goes
		/// on.
		/// </summary>
		public void RenRegValClick(object Sender)
		{
			for (int Loop = RegValues.Items.Count; Loop >= 1; Loop--)
			{
				if (RegValues.Items[Loop - 1].Selected)
				{
					for (int Loop2 = Unit.slReg.Count; Loop2 >= 1; Loop2--)
					{
						if (((Loop2 - 1) % 6 == 0) && (SysUtils.StrToInt(Unit.slReg.get_Strings(Loop2 - 1)) == RegFeatures.ItemIndex) && (SysUtils.StrToInt(Unit.slReg.get_Strings(Loop2)) == GetRegParentNode(RegKeys.Selected).Index) && (Unit.slReg.get_Strings(Loop2 + 1).ToLower() == GetRegPath(RegKeys.Selected).ToLower()) && (Unit.slReg.get_Strings(Loop2 + 2).ToLower() == RegValues.Items[Loop - 1].Caption.ToLower()))
						{
							WizardEditUnit.WizardEdit.ValueName.Text = Unit.slReg.get_Strings(Loop2 + 2);
							WizardEditUnit.WizardEdit.ValueData.Text = Unit.slReg.get_Strings(Loop2 + 3);
							WizardEditUnit.WizardEdit.ValueWord.Checked = Unit.slReg.get_Strings(Loop2 + 4) == "TRUE";
							if (WizardEditUnit.WizardEdit.ShowModal() == mrOK)
							{
								Unit.slReg.set_Strings(Loop2 + 2, WizardEditUnit.WizardEdit.ValueName.Text);
								Unit.slReg.set_Strings(Loop2 + 3, WizardEditUnit.WizardEdit.ValueData.Text);
								Unit.slReg.set_Strings(Loop2 + 4, ScriptExec.BoolToStr(WizardEditUnit.WizardEdit.ValueWord.Checked));
								RegKeysChange(this, RegKeys.Selected);
							}
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// Opens the chosen theme's sampler through the shell, at the path
		/// dialogs\&lt;theme&gt;\&lt;theme&gt; under the program folder.
		/// </summary>
		public void BitBtn9Click(object Sender)
		{
			ShellAPI.ShellExecute(Handle, "open", Utils.EXEDIR + "dialogs\\" + Theme.Text + "\\" + Theme.Text, "", "", SW_SHOW);
		}
		/// <summary>
		/// Shows the theme's ad.bmp as the preview. An empty theme name leaves the picture
		/// unchanged.
		/// </summary>
		public void ThemeChange(object Sender)
		{
			if (Theme.Text != "") DlgPreview.Picture.Bitmap.LoadFromFile(Utils.EXEDIR + "dialogs\\" + Theme.Text + "\\" + "ad.bmp");
		}
		/// <summary>
		/// The chosen folder gets a trailing separator from AssertDir before it is shown.
		/// </summary>
		public void BuildFolderBrowseClick(object Sender)
		{
			string Folder = "";
			if ((FileCtrl.SelectDirectory("Build Folder:", "", ref Folder, TSelectDirExtOpts.sdNewUI)) && (Folder != "")) BuildFolder.Text = Utils.AssertDir(Folder);
		}
		/// <summary>
		/// Checking the .NET option also turns on the Windows Installer option and sets the minimum
		/// OS and browser pickers to entries 2 and 8. Unchecking it changes nothing else.
		/// </summary>
		public void dotNETClick(object Sender)
		{
			if (dotNET.Checked)
			{
				if (!msi20.Checked) msi20.Checked = true;
				MinimumOS.ItemIndex = 2;
				MinimumIE.ItemIndex = 8;
			}
		}
		/// <summary>
		/// Checking JSharp forces the .NET box on and applies the same dependent settings by
		/// calling dotNETClick directly.
		/// </summary>
		public void JSharpClick(object Sender)
		{
			if (JSharp.Checked && !dotNET.Checked)
			{
				dotNET.Checked = true;
				dotNETClick(this);
			}
		}
		/// <summary>
		/// An in-place rename of a shortcut row stores the new caption at offset 5 of its record.
		/// </summary>
		public void ShortcutsEdited(object Sender, TListItem Item, ref string S)
		{
			Unit.slShortcuts.set_Strings(Shortcuts.Selected.Index * 6 + 5, S);
		}
		/// <summary>
		/// Navigation nodes with empty text can't be selected, so the notebook is never asked for
		/// an empty page name.
		/// </summary>
		public void TreeViewChanging(object Sender, TTreeNode Node, ref bool AllowChange)
		{
			AllowChange = Node.Text != "";
		}
		public void TreeViewChange(object Sender, TTreeNode Node)
		{
			Notebook.ActivePage = Node.Text;
		}
		public void About1Click(object Sender)
		{
			AboutUnit.About.ShowModal();
		}
		public void Feedback1Click(object Sender)
		{
			ShellAPI.ShellExecute(VclForms.Application.Handle, "open", "mailto:support@contoso.example?subject=InstallAware Feedback", "", "", SW_SHOW);
		}
		public void Contents1Click(object Sender)
		{
			ShellAPI.ShellExecute(VclForms.Application.Handle, "open", Utils.AssertDir(SysUtils.ExtractFilePath(DelphiSystem.ParamStr(0))) + "Contoso_InstallAware_Express.chm", "", "", SW_SHOW);
		}
		/// <summary>
		/// The application closes only after SafeToClose has saved or discarded changes.
		/// FormCloseQuery applies the same test when the window is closed any other way.
		/// </summary>
		public void Exit1Click(object Sender)
		{
			if (SafeToClose())
				VclForms.Application.Terminate();
		}
		public void FormCloseQuery(object Sender, ref bool CanClose)
		{
			CanClose = SafeToClose();
		}
		/// <summary>
		/// Each sampler menu item starts a fixed executable under the program's dialogs folder.
		/// </summary>
		public void Attractive1Click(object Sender)
		{
			ShellAPI.ShellExecute(Handle, "open", Utils.EXEDIR + "dialogs\\attractive\\attractive.exe", "", "", SW_SHOW);
		}
		public void Classic1Click(object Sender)
		{
			ShellAPI.ShellExecute(Handle, "open", Utils.EXEDIR + "dialogs\\classic\\classic.exe", "", "", SW_SHOW);
		}
		public void EmeraldDialogSampler1Click(object Sender)
		{
			ShellAPI.ShellExecute(Handle, "open", Utils.EXEDIR + "dialogs\\emerald\\emerald.exe", "", "", SW_SHOW);
		}
		public void Modern1Click(object Sender)
		{
			ShellAPI.ShellExecute(Handle, "open", Utils.EXEDIR + "dialogs\\modern\\modern.exe", "", "", SW_SHOW);
		}
		public void itaniumDialogSampler1Click(object Sender)
		{
			ShellAPI.ShellExecute(Handle, "open", Utils.EXEDIR + "dialogs\\titanium\\titanium.exe", "", "", SW_SHOW);
		}
		public void NewProject1Click(object Sender)
		{
			if (SafeToClose()) CreateNewProject();
		}
		/// <summary>
		/// On show, reads the plug-in list from the registry. For each name it appends the path,
		/// action, script and exec entry to four separate lists, so the entries stay aligned by
		/// position. It then starts a blank project and, if the first command-line argument names
		/// an existing file, loads that project.
		/// </summary>
		public void FormShow(object Sender)
		{
			TStringList temp = PlugInsUnit.PlugIns.ReadPlugListFromRegistry();
			int PlugCount = temp.Count;
			for (int Loop = 1; Loop <= PlugCount; Loop++)
			{
				PlugInsUnit.PlugDLL.Add(PlugInsUnit.PlugIns.GetPlugInPathFromName(temp.get_Strings(Loop - 1)));
				ScriptExec.PlugAct.Add(PlugInsUnit.PlugIns.GetPlugInActionFromName(temp.get_Strings(Loop - 1)));
				PlugInsUnit.PlugScript.Add(PlugInsUnit.PlugIns.GetPlugInScriptFromName(temp.get_Strings(Loop - 1)));
				PlugInsUnit.PlugExec.Add(PlugInsUnit.PlugIns.GetPlugInExecFromName(temp.get_Strings(Loop - 1)));
			}
			temp.Free();
			CreateNewProject();
			if (SysUtils.FileExists(DelphiSystem.ParamStr(1))) LoadExistingProject(DelphiSystem.ParamStr(1));
		}
		/// <summary>
		/// SafeToClose runs first, so the open dialog appears only after the current project is
		/// saved or discarded.
		/// </summary>
		public void OpenProject1Click(object Sender)
		{
			if (SafeToClose() && OpenProject.Execute()) LoadExistingProject(OpenProject.FileName);
		}
		public void SaveProject1Click(object Sender)
		{
			SaveExistingProject();
		}
		public void SaveProjectAs1Click(object Sender)
		{
			SaveExistingProjectAs();
		}
		/// <summary>
		/// Double-clicking a value opens the same edit dialog as the rename button.
		/// </summary>
		public void RegValuesDblClick(object Sender)
		{
			if (RegValues.Selected != null) RenRegValClick(this);
		}
		/// <summary>
		/// Previews the selected dialog from &lt;theme&gt;\&lt;dialog text&gt;.bmp. It needs both a
		/// theme and a selected dialog.
		/// </summary>
		public void DialogSelectionClick(object Sender)
		{
			if ((Theme.Text != "") && (DialogSelection.ItemIndex != -1)) DlgPreview.Picture.Bitmap.LoadFromFile(Utils.EXEDIR + "dialogs\\" + Theme.Text + "\\" + DialogSelection.Items.get_Strings(DialogSelection.ItemIndex) + ".bmp");
		}
		public void BitBtn1Click(object Sender)
		{
			if (OpenDialog.Execute()) MainEXE.Text = OpenDialog.FileName;
		}
		public void BitBtn2Click(object Sender)
		{
			if (OpenDocument.Execute()) ReadMe.Text = OpenDocument.FileName;
		}
		public void BitBtn3Click(object Sender)
		{
			if (OpenDocument.Execute()) License.Text = OpenDocument.FileName;
		}
		public void BitBtn6Click(object Sender)
		{
			if (OpenPicture.Execute()) Splash.Text = OpenPicture.FileName;
		}
		/// <summary>
		/// Uses the caption of the clicked menu item (Sender) to find the navigation node with the
		/// same text, selects it and switches the page. A caption with no matching node does
		/// nothing.
		/// </summary>
		public void Resources1Click(object Sender)
		{
			int ItemCount = TreeView.Items.Count;
			for (int Loop = 1; Loop <= ItemCount; Loop++)
			{
				if (TreeView.Items[Loop - 1].Text == ((TMenuItem)Sender).Caption)
				{
					TreeView.Items[Loop - 1].Selected = true;
					TreeViewChange(this, TreeView.Selected);
					break;
				}
			}
		}
		/// <summary>
		/// Adds the chosen files in lower case. IndexOf on the lower-cased path skips any file
		/// already listed.
		/// </summary>
		public void BitBtn4Click(object Sender)
		{
			if (FilesAddDialog.Execute())
			{
				int FileCount = FilesAddDialog.Files.Count;
				for (int Loop = 1; Loop <= FileCount; Loop++)
				{
					if (HTML.Items.IndexOf(SysUtils.LowerCase(FilesAddDialog.Files.get_Strings(Loop - 1))) == -1) HTML.Items.Add(SysUtils.LowerCase(FilesAddDialog.Files.get_Strings(Loop - 1)));
				}
			}
		}
		/// <summary>
		/// Deletes selected entries from the bottom up, so lower indices stay valid.
		/// </summary>
		public void BitBtn5Click(object Sender)
		{
			for (int Loop = HTML.Items.Count; Loop >= 1; Loop--)
			{
				if (HTML.get_Selected(Loop - 1)) HTML.Items.Delete(Loop - 1);
			}
		}
		/// <summary>
		/// Generates the setup script from the whole project and writes the .mia script and .mpr
		/// project next to the saved project file. It then runs the build through BuildUnit.Build.
		/// A project without a file name must be saved first; if Save As is cancelled, a message is
		/// shown and no build happens.
		/// </summary>
		public void Build1Click(object Sender)
		{
			if ((Unit.CurrentProjectName == "") && !SaveExistingProjectAs()) VclForms.Application.MessageBox("Please save your project before attempting a build.", VclForms.Application.Title, MB_OK | MB_ICONERROR); else
			{
				// PROJDIR is the folder of the project file. The script, the project and the
				// copied support files all go there.
				Utils.PROJDIR = Utils.AssertDir(SysUtils.ExtractFilePath(Unit.CurrentProjectName));
				// InitializeScript starts a fresh script. Each EmitAddCommand call then appends
				// one command, and FinalizeScript writes them out. Every If emitted in this method
				// is closed by a later End, and the branches below keep that pairing.
				automate.InitializeScript();
				// These flags record whether the User Registration and Finish dialogs were
				// selected, for steps emitted after the wizard loop.
				bool UserRegFound = false;
				bool FinishFound = false;
				automate.EmitAddCommand("Comment", "\" \"");
				automate.EmitAddCommand("Comment", "\" M     M  SSSSSS  IIIIII\"");
				automate.EmitAddCommand("Comment", "\" MM   MM  SS        II         Contoso Software\"");
				automate.EmitAddCommand("Comment", "\" M M M M  SSSSSS    II         Copyright(c) 1996-2004\"");
				automate.EmitAddCommand("Comment", "\" M  M  M      SS    II         All rights reserved\"");
				automate.EmitAddCommand("Comment", "\" M     M  SSSSSS  IIIIII\"");
				automate.EmitAddCommand("Comment", "\" \"");
				automate.EmitAddCommand("Comment", "\"            Project Name: " + ProductName.Text + "\"");
				automate.EmitAddCommand("Comment", "\"             Description: InstallAware Installation Script\"");
				automate.EmitAddCommand("Comment", "\"                Comments: Generated by InstallAware Express\"");
				automate.EmitAddCommand("Comment", "\"\"");
				// Index 0 of each minimum-requirement picker means no check. Any other index maps
				// to a code passed to Get System Settings, followed by an If on the result
				// variable that wraps an error message and Terminate Install.
				if (MinimumOS.ItemIndex != 0)
				{
					string itm = "";
					// Maps the picker position to the code the script receives. A position without
					// a case leaves itm empty.
					switch (MinimumOS.ItemIndex)
					{
						case 1:
							itm = "19";
							break;
						case 2:
							itm = "20";
							break;
						case 3:
							itm = "21";
							break;
						case 4:
							itm = "22";
							break;
						case 5:
							itm = "23";
							break;
						case 6:
							itm = "24";
							break;
						case 7:
							itm = "25";
							break;
						case 8:
							itm = "26";
							break;
						case 9:
							itm = "17";
							break;
						case 10:
							itm = "18";
							break;
						case 0:
							break;
					}
					automate.EmitAddCommand("Comment", "\"Check system has at least " + MinimumOS.Text + "\"");
					automate.EmitAddCommand("Get System Settings", "\"CHECKOS\",\"" + itm + "\"");
					automate.EmitAddCommand("If", "\"CHECKOS\",\"0\",\"TRUE\",\"TRUE\"");
					automate.EmitAddCommand("MessageBox", "\"$TITLE$ Setup Error\",\"This product cannot be installed on versions of Windows older than " + MinimumOS.Text + ". Please upgrade your operating system and try again.\",\"3\",\"1\",\"\"");
					automate.EmitAddCommand("Terminate Install", "");
					automate.EmitAddCommand("End", "");
					automate.EmitAddCommand("Comment", "\"\"");
				}
				if (MinimumIE.ItemIndex != 0)
				{
					string itm = "";
					switch (MinimumIE.ItemIndex)
					{
						case 1:
							itm = "37";
							break;
						case 2:
							itm = "38";
							break;
						case 3:
							itm = "39";
							break;
						case 4:
							itm = "40";
							break;
						case 5:
							itm = "41";
							break;
						case 6:
							itm = "42";
							break;
						case 7:
							itm = "43";
							break;
						case 8:
							itm = "44";
							break;
						case 9:
							itm = "45";
							break;
						case 10:
							itm = "46";
							break;
						case 11:
							itm = "47";
							break;
						case 12:
							itm = "48";
							break;
						case 13:
							itm = "49";
							break;
						case 14:
							itm = "50";
							break;
						case 15:
							itm = "51";
							break;
						case 16:
							itm = "52";
							break;
						case 0:
							break;
					}
					automate.EmitAddCommand("Comment", "\"Check system has at least " + MinimumIE.Text + "\"");
					automate.EmitAddCommand("Get System Settings", "\"CHECKIE\",\"" + itm + "\"");
					automate.EmitAddCommand("If", "\"CHECKIE\",\"0\",\"TRUE\",\"TRUE\"");
					automate.EmitAddCommand("MessageBox", "\"$TITLE$ Setup Error\",\"This product requires " + MinimumIE.Text + " or later. Please install it and try again.\",\"3\",\"1\",\"\"");
					automate.EmitAddCommand("Terminate Install", "");
					automate.EmitAddCommand("End", "");
					automate.EmitAddCommand("Comment", "\"\"");
				}
				if (MinimumMem.ItemIndex != 0)
				{
					// The memory check passes the picker index itself as the code, with no lookup
					// table.
					string itm = SysUtils.IntToStr(MinimumMem.ItemIndex);
					automate.EmitAddCommand("Comment", "\"Check system has at least " + MinimumMem.Text + "\"");
					automate.EmitAddCommand("Get System Settings", "\"CHECKMEM\",\"" + itm + "\"");
					automate.EmitAddCommand("If", "\"CHECKMEM\",\"0\",\"TRUE\",\"TRUE\"");
					automate.EmitAddCommand("MessageBox", "\"$TITLE$ Setup Error\",\"This product requires at least " + MinimumMem.Text + ". Setup cannot continue.\",\"3\",\"1\",\"\"");
					automate.EmitAddCommand("Terminate Install", "");
					automate.EmitAddCommand("End", "");
					automate.EmitAddCommand("Comment", "\"\"");
				}
				if (MinimumRes.ItemIndex != 0)
				{
					string itm = "";
					switch (MinimumRes.ItemIndex)
					{
						case 1:
							itm = "8";
							break;
						case 2:
							itm = "9";
							break;
						case 3:
							itm = "10";
							break;
						case 4:
							itm = "11";
							break;
						case 5:
							itm = "12";
							break;
						case 0:
							break;
					}
					automate.EmitAddCommand("Comment", "\"Check system has at least " + MinimumRes.Text + "\"");
					automate.EmitAddCommand("Get System Settings", "\"CHECKRES\",\"" + itm + "\"");
					automate.EmitAddCommand("If", "\"CHECKRES\",\"0\",\"TRUE\",\"TRUE\"");
					automate.EmitAddCommand("MessageBox", "\"$TITLE$ Setup Error\",\"This product requires at least " + MinimumRes.Text + ". Setup cannot continue.\",\"3\",\"1\",\"\"");
					automate.EmitAddCommand("Terminate Install", "");
					automate.EmitAddCommand("End", "");
					automate.EmitAddCommand("Comment", "\"\"");
				}
				// Prerequisite section, emitted only when at least one runtime is ticked. WINST20,
				// DOTNET11 and JS11 are preset to TRUE, and each ticked runtime's detection
				// command writes its own variable. Any variable that ends FALSE sets PREREQ and
				// appends a line naming that runtime to PRELIST.
				if (msi20.Checked || dotNET.Checked || JSharp.Checked)
				{
					automate.EmitAddCommand("Comment", "\"Check setup pre-requisites\"");
					automate.EmitAddCommand("Set Variable", "\"PREREQ\",\"FALSE\"");
					automate.EmitAddCommand("Set Variable", "\"PRELIST\",\"\"");
					automate.EmitAddCommand("Set Variable", "\"WINST20\",\"TRUE\"");
					automate.EmitAddCommand("Set Variable", "\"DOTNET11\",\"TRUE\"");
					automate.EmitAddCommand("Set Variable", "\"JS11\",\"TRUE\"");
					if (msi20.Checked) automate.EmitAddCommand("Windows Installer", "\"TRUE,FALSE,WINST20\",\"mWinRun.dll\\mWinRunExec.dll\"");
					if (dotNET.Checked) automate.EmitAddCommand(".NET Framework", "\"TRUE,FALSE,DOTNET11\",\"mDotNet.dll\\mDotNetExec.dll\"");
					if (JSharp.Checked) automate.EmitAddCommand("JSharp Runtime", "\"TRUE,JS11\",\"mJS.dll\\mJSExec.dll\"");
					if (msi20.Checked)
					{
						automate.EmitAddCommand("If", "\"WINST20\",\"0\",\"FALSE\",\"FALSE\"");
						automate.EmitAddCommand("Set Variable", "\"PREREQ\",\"TRUE\"");
						automate.EmitAddCommand("Set Variable", "\"PRELIST\",\"$PRELIST$$NEWLINE$Windows Installer 2.0\"");
						automate.EmitAddCommand("End", "");
					}
					if (dotNET.Checked)
					{
						automate.EmitAddCommand("If", "\"DOTNET11\",\"0\",\"FALSE\",\"FALSE\"");
						automate.EmitAddCommand("Set Variable", "\"PREREQ\",\"TRUE\"");
						automate.EmitAddCommand("Set Variable", "\"PRELIST\",\"$PRELIST$$NEWLINE$Microsoft .NET Framework 1.1\"");
						automate.EmitAddCommand("End", "");
					}
					if (JSharp.Checked)
					{
						automate.EmitAddCommand("If", "\"JS11\",\"0\",\"FALSE\",\"FALSE\"");
						automate.EmitAddCommand("Set Variable", "\"PREREQ\",\"TRUE\"");
						automate.EmitAddCommand("Set Variable", "\"PRELIST\",\"$PRELIST$$NEWLINE$JSharp Runtime 1.1\"");
						automate.EmitAddCommand("End", "");
					}
					automate.EmitAddCommand("Comment", "\"\"");
					automate.EmitAddCommand("Comment", "\"Install setup pre-requisites\"");
					// When PREREQ is set, the prereq dialog runs and Cancel ends setup. Each
					// missing runtime is then fetched as a web media block and installed while
					// progressprereq is shown. A further If on the runtime's variable wraps a
					// restart message and Terminate Install.
					automate.EmitAddCommand("If", "\"PREREQ\",\"0\",\"FALSE\",\"TRUE\"");
					automate.EmitAddCommand("Display Dialog", "\"prereq\",\"WIZARD\",\"TRUE\",\"\",\"TRUE\",\"FALSE\"");
					automate.EmitAddCommand("If", "\"WIZARD\",\"0\",\"CANCEL\",\"FALSE\"");
					automate.EmitAddCommand("Terminate Install", "");
					automate.EmitAddCommand("End", "");
					automate.EmitAddCommand("Display Dialog", "\"progressprereq\",\"WIZARD\",\"FALSE\",\"\",\"TRUE\",\"FALSE\"");
					if (msi20.Checked)
					{
						// AssertURL makes sure there is a trailing slash, so the archive name
						// joins the website address cleanly. An empty Website gives just the
						// archive name.
						automate.EmitAddCommand("Web Media Block", "\"MSIRUN\",\"" + AssertURL(Website.Text) + "msirun.7zip\",\"FALSE\"");
						automate.EmitAddCommand("If", "\"WINST20\",\"0\",\"FALSE\",\"FALSE\"");
						automate.EmitAddCommand("Set Variable", "\"PROGRESSTEXT\",\"Installing Windows Installer 2.0\"");
						automate.EmitAddCommand("Windows Installer", "\"FALSE,FALSE,WINST20\",\"mWinRun.dll\\mWinRunExec.dll\"");
						automate.EmitAddCommand("If", "\"WINST20\",\"0\",\"SUCCESS\",\"TRUE\"");
						automate.EmitAddCommand("MessageBox", "\"$TITLE$ Setup\",\"Windows Installer 2.0 installed. Your computer needs to be restarted for the changes to take effect.$NEWLINE$$NEWLINE$Please reboot your computer and restart setup.\",\"2\",\"1\",\"\"");
						automate.EmitAddCommand("Terminate Install", "");
						automate.EmitAddCommand("End", "");
						// The two Ends close the inner result test and the outer missing-runtime
						// test.
						automate.EmitAddCommand("End", "");
					}
					if (dotNET.Checked)
					{
						automate.EmitAddCommand("Web Media Block", "\"DNETRUN\",\"" + AssertURL(Website.Text) + "dnetrun.7zip\",\"FALSE\"");
						automate.EmitAddCommand("If", "\"DOTNET11\",\"0\",\"FALSE\",\"FALSE\"");
						automate.EmitAddCommand("Set Variable", "\"PROGRESSTEXT\",\"Installing Microsoft .NET Framework 1.1\"");
						automate.EmitAddCommand(".NET Framework", "\"FALSE,FALSE,DOTNET11\",\"mDotNet.dll\\mDotNetExec.dll\"");
						automate.EmitAddCommand("If", "\"DOTNET11\",\"0\",\"SUCCESS\",\"TRUE\"");
						automate.EmitAddCommand("MessageBox", "\"$TITLE$ Setup\",\"Microsoft .NET Framework 1.1 installed. Your computer needs to be restarted for the changes to take effect.$NEWLINE$$NEWLINE$Please reboot your computer and restart setup.\",\"2\",\"1\",\"\"");
						automate.EmitAddCommand("Terminate Install", "");
						automate.EmitAddCommand("End", "");
						automate.EmitAddCommand("End", "");
					}
					if (JSharp.Checked)
					{
						automate.EmitAddCommand("Web Media Block", "\"JSRUN\",\"" + AssertURL(Website.Text) + "jsrun.7zip\",\"FALSE\"");
						automate.EmitAddCommand("If", "\"JS11\",\"0\",\"FALSE\",\"FALSE\"");
						automate.EmitAddCommand("Set Variable", "\"PROGRESSTEXT\",\"Installing Microsoft JSharp Redistributable 1.1\"");
						automate.EmitAddCommand("JSharp Runtime", "\"FALSE,JS11\",\"mJS.dll\\mJSExec.dll\"");
						automate.EmitAddCommand("If", "\"JS11\",\"0\",\"SUCCESS\",\"TRUE\"");
						automate.EmitAddCommand("MessageBox", "\"$TITLE$ Setup\",\"Microsoft JSharp Redistributable 1.1 installed. Your computer needs to be restarted for the changes to take effect.$NEWLINE$$NEWLINE$Please reboot your computer and restart setup.\",\"2\",\"1\",\"\"");
						automate.EmitAddCommand("Terminate Install", "");
						automate.EmitAddCommand("End", "");
						automate.EmitAddCommand("End", "");
					}
					automate.EmitAddCommand("Hide Dialog", "");
					automate.EmitAddCommand("End", "");
					automate.EmitAddCommand("Comment", "\"\"");
				}
				// CompCount ends one below the number of feature nodes. Component keys 1 to
				// CompCount match the features' absolute indices; key 0 belongs to the root.
				int CompCount = 0;
				if (Features.Items.Count > 1) automate.EmitAddCommand("Comment", "\"Define Setup Components\"");
				int FeatureCount = Features.Items.Count;
				// Starting at 2 skips Items[0], the root. Every other node becomes a script
				// component named by its node path.
				for (int Loop = 2; Loop <= FeatureCount; Loop++)
				{
					automate.EmitAddCommand("Define Component", "\"" + Unit.GetComponentNodePath(Features.Items[Loop - 1]) + "\",\"TRUE\",\"Application Feature: " + Unit.GetComponentNodePath(Features.Items[Loop - 1]) + "\"");
					CompCount++;
				}
				if (Features.Items.Count > 1) automate.EmitAddCommand("Comment", "\"\"");
				// ALLUSERS comes from the ISNT system check, and the folder variables come from
				// numbered folder codes. SHORTCUTFILESALL falls back to SHORTCUTFILES when it
				// comes back empty.
				automate.EmitAddCommand("Comment", "\"Initialize Setup Globals\"");
				automate.EmitAddCommand("Set Variable", "\"COMPANY\",\"" + Manufacturer.Text + "\"");
				automate.EmitAddCommand("Get System Settings", "\"ISNT\",\"18\"");
				automate.EmitAddCommand("If", "\"ISNT\",\"0\",\"TRUE\",\"FALSE\"");
				automate.EmitAddCommand("Set Variable", "\"ALLUSERS\",\"TRUE\"");
				automate.EmitAddCommand("Else", "");
				automate.EmitAddCommand("Set Variable", "\"ALLUSERS\",\"FALSE\"");
				automate.EmitAddCommand("End", "");
				automate.EmitAddCommand("Get Folder Location", "\"PROGRAMFILES\",\"20\",\"FALSE\"");
				automate.EmitAddCommand("Set Variable", "\"COMMONFILES\",\"$PROGRAMFILES$\\Common Files\\\"");
				automate.EmitAddCommand("Get Folder Location", "\"SHORTCUTFILESALL\",\"14\",\"TRUE\"");
				automate.EmitAddCommand("Get Folder Location", "\"SHORTCUTFILES\",\"14\",\"FALSE\"");
				automate.EmitAddCommand("If", "\"SHORTCUTFILESALL\",\"0\",\"\",\"FALSE\"");
				automate.EmitAddCommand("Set Variable", "\"SHORTCUTFILESALL\",\"$SHORTCUTFILES$\"");
				automate.EmitAddCommand("End", "");
				automate.EmitAddCommand("Get Folder Location", "\"DESKTOPDIR\",\"17\",\"FALSE\"");
				automate.EmitAddCommand("Get Folder Location", "\"WINDIR\",\"25\",\"FALSE\"");
				automate.EmitAddCommand("Get Folder Location", "\"WINSYSDIR\",\"23\",\"FALSE\"");
				automate.EmitAddCommand("Comment", "\"\"");
				// A fresh install (MAINTENANCE is FALSE) gets TARGETDIR and STARTMENU built from
				// the manufacturer and product names. Then a wizard loop shows the checked dialogs
				// in the order they appear in DialogSelection.
				automate.EmitAddCommand("If", "\"MAINTENANCE\",\"0\",\"FALSE\",\"FALSE\"");
				automate.EmitAddCommand("Comment", "\"First Time Install\"");
				automate.EmitAddCommand("Set Variable", "\"TARGETDIR\",\"$PROGRAMFILES$\\" + Manufacturer.Text + " " + ProductName.Text + "\"");
				automate.EmitAddCommand("Set Variable", "\"STARTMENU\",\"" + Manufacturer.Text + " " + ProductName.Text + "\"");
				automate.EmitAddCommand("Wizard Loop", "");
				int DialogCount = DialogSelection.Items.Count;
				for (int Loop = 1; Loop <= DialogCount; Loop++)
				{
					// Only checked entries emit dialogs, and the text tests must match the item
					// captions exactly.
					if (DialogSelection[Loop - 1])
					{
						if (DialogSelection.Items.get_Strings(Loop - 1) == "Welcome") automate.EmitAddCommand("Display Dialog", "\"welcome\",\"WIZARD\",\"TRUE\",\"\",\"TRUE\",\"FALSE\"");
						if (DialogSelection.Items.get_Strings(Loop - 1) == "License Agreement") automate.EmitAddCommand("Display Dialog", "\"licensecheck\",\"WIZARD\",\"TRUE\",\"\",\"TRUE\",\"FALSE\"");
						if (DialogSelection.Items.get_Strings(Loop - 1) == "Readme Information") automate.EmitAddCommand("Display Dialog", "\"readme\",\"WIZARD\",\"TRUE\",\"\",\"TRUE\",\"FALSE\"");
						if (DialogSelection.Items.get_Strings(Loop - 1) == "User Registration")
						{
							automate.EmitAddCommand("Display Dialog", "\"registration\",\"WIZARD\",\"TRUE\",\"\",\"TRUE\",\"FALSE\"");
							UserRegFound = true;
						}
						// The else binds to the inner if. It runs only for the setup-type entry
						// with the modern theme, which shows the component tree without the
						// setup-type page or the PERSONALIZED argument.
						if (DialogSelection.Items.get_Strings(Loop - 1) == "Setup Type, Custom Setup") if (SysUtils.LowerCase(Theme.Text) != "modern")
						{
							automate.EmitAddCommand("Display Dialog", "\"setuptype\",\"WIZARD\",\"TRUE\",\"\",\"TRUE\",\"FALSE\"");
							automate.EmitAddCommand("Display Dialog", "\"componentstree\",\"WIZARD\",\"TRUE\",\"PERSONALIZED\",\"TRUE\",\"FALSE\"");
						}
						else
							automate.EmitAddCommand("Display Dialog", "\"componentstree\",\"WIZARD\",\"TRUE\",\"\",\"TRUE\",\"FALSE\"");
						if (DialogSelection.Items.get_Strings(Loop - 1) == "Destination Folder") automate.EmitAddCommand("Display Dialog", "\"destination\",\"WIZARD\",\"TRUE\",\"\",\"TRUE\",\"FALSE\"");
						if (DialogSelection.Items.get_Strings(Loop - 1) == "Start Menu Group") automate.EmitAddCommand("Display Dialog", "\"startmenu\",\"WIZARD\",\"TRUE\",\"\",\"TRUE\",\"FALSE\"");
						if (DialogSelection.Items.get_Strings(Loop - 1) == "Ready to Install") automate.EmitAddCommand("Display Dialog", "\"startinstallation\",\"WIZARD\",\"TRUE\",\"\",\"TRUE\",\"FALSE\""); 
						// Finish is not shown inside the loop. The flag instead controls the
						// finish dialog and Run Program emitted after installation.
						if (DialogSelection.Items.get_Strings(Loop - 1) == "Finish")
						{
							FinishFound = true;
						}
					}
				}
				automate.EmitAddCommand("End", "");
				// For themes other than modern, when MINIMUM is TRUE, every feature from Items[2]
				// on is switched off. The first feature under the root keeps its state.
				if (SysUtils.LowerCase(Theme.Text) != "modern")
				{
					automate.EmitAddCommand("If", "\"MINIMUM\",\"0\",\"TRUE\",\"FALSE\"");
					int StateCount = Features.Items.Count;
					for (int Loop = 3; Loop <= StateCount; Loop++)
					{
						automate.EmitAddCommand("Set Component State", "\"" + Unit.GetComponentNodePath(Features.Items[Loop - 1]) + "\",\"FALSE\"");
					}
					automate.EmitAddCommand("End", "");
				}
				// The Else branch handles a product that is already installed. With Maintenance
				// checked, a wizard loop shows the maintenance, component tree and confirmation
				// dialogs. Otherwise the user confirms the uninstall: No terminates setup and Yes
				// sets REMOVE.
				automate.EmitAddCommand("Else", "");
				automate.EmitAddCommand("Comment", "\"Maintenance Install/Uninstall\"");
				if (Maintenance.Checked)
				{
					automate.EmitAddCommand("Wizard Loop", "");
					automate.EmitAddCommand("Display Dialog", "\"maintenance\",\"WIZARD\",\"TRUE\",\"\",\"TRUE\",\"FALSE\"");
					automate.EmitAddCommand("Display Dialog", "\"componentstree\",\"WIZARD\",\"TRUE\",\"MODIFY\",\"TRUE\",\"FALSE\"");
					automate.EmitAddCommand("Display Dialog", "\"startinstallation\",\"WIZARD\",\"TRUE\",\"\",\"TRUE\",\"FALSE\"");
					automate.EmitAddCommand("End", "");
				}
				else
				{
					automate.EmitAddCommand("MessageBox", "\"$TITLE$ Uninstall\",\"Are you sure you want to uninstall the selected application and all of its components?\",\"1\",\"4\",\"UNINSTALL\"");
					automate.EmitAddCommand("If", "\"UNINSTALL\",\"0\",\"NO\",\"FALSE\"");
					automate.EmitAddCommand("Terminate Install", "");
					automate.EmitAddCommand("Else", "");
					automate.EmitAddCommand("Set Variable", "\"REMOVE\",\"TRUE\"");
					automate.EmitAddCommand("End", "");
				}
				automate.EmitAddCommand("End", "");
				automate.EmitAddCommand("Comment", "\"\"");
				automate.EmitAddCommand("Comment", "\"Exit Setup if Wizard Loop cancelled\"");
				// WIZARD holds the result of the last dialog, so Cancel in any wizard loop ends
				// setup here.
				automate.EmitAddCommand("If", "\"WIZARD\",\"0\",\"CANCEL\",\"FALSE\"");
				automate.EmitAddCommand("Terminate Install", "");
				automate.EmitAddCommand("End", "");
				automate.EmitAddCommand("Comment", "\"\"");
				automate.EmitAddCommand("Comment", "\"Prepare to install\"");
				automate.EmitAddCommand("Set Variable", "\"PROGRESSTEXT\",\"Installing $TITLE$\"");
				automate.EmitAddCommand("Set Variable", "\"SUCCESS\",\"\"");
				automate.EmitAddCommand("Set Variable", "\"LASTERROR\",\"\"");
				// SHORTCUTFOLDER is the all-users or the per-user shortcut folder, depending on
				// ALLUSERS, with STARTMENU appended.
				automate.EmitAddCommand("If", "\"ALLUSERS\",\"0\",\"TRUE\",\"FALSE\"");
				automate.EmitAddCommand("Set Variable", "\"SHORTCUTFOLDER\",\"$SHORTCUTFILESALL$\\$STARTMENU$\"");
				automate.EmitAddCommand("Else", "");
				automate.EmitAddCommand("Set Variable", "\"SHORTCUTFOLDER\",\"$SHORTCUTFILES$\\$STARTMENU$\"");
				automate.EmitAddCommand("End", "");
				automate.EmitAddCommand("Display Dialog", "\"progress\",\"WIZARD\",\"FALSE\",\"\",\"TRUE\",\"FALSE\"");
				automate.EmitAddCommand("Comment", "\"\"");
				automate.EmitAddCommand("Comment", "\"Modify Target System\"");
				// REMOVE leads to an uninstall through Apply Changes. Otherwise the install branch
				// writes the registration values, when that dialog was chosen, followed by the
				// file, shortcut and registry commands of each component.
				automate.EmitAddCommand("If", "\"REMOVE\",\"0\",\"TRUE\",\"FALSE\"");
				automate.EmitAddCommand("Comment", "\"Uninstall product\"");
				automate.EmitAddCommand("Apply Changes", "\"progress\",\"SUCCESS\",\"FALSE\",\"TRUE\"");
				automate.EmitAddCommand("Else", "");
				automate.EmitAddCommand("Comment", "\"Install/Re-Install product\"");
				if (UserRegFound)
				{
					automate.EmitAddCommand("Write Registry", "\"0\",\"2\",\"SOFTWARE\\$COMPANY$\\$TITLE$\",\"User\",\"$USERNAME$\",\"TRUE\",\"FALSE\"");
					automate.EmitAddCommand("Write Registry", "\"0\",\"2\",\"SOFTWARE\\$COMPANY$\\$TITLE$\",\"Company\",\"$COMPANYNAME$\",\"TRUE\",\"FALSE\"");
				}
				// Pass 0 emits the root-keyed records after an unnamed media block, with no
				// condition. Passes 1 to CompCount each get a web media block COMPTn, fetched as
				// comptn.7zip from the website, and an If on the component's selected state. The
				// End at the bottom of the loop closes that If.
				for (int Loop = 0; Loop <= CompCount; Loop++)
				{
					if (Loop != 0)
					{
						automate.EmitAddCommand("Web Media Block", "\"COMPT" + SysUtils.IntToStr(Loop) + "\",\"" + AssertURL(Website.Text) + "compt" + SysUtils.IntToStr(Loop) + ".7zip\",\"FALSE\"");
						// Features.Items[Loop] is the node whose absolute index equals the record
						// key Loop.
						automate.EmitAddCommand("Get Component State", "\"" + Unit.GetComponentNodePath(Features.Items[Loop]) + "\",\"SELECTED\"");
						automate.EmitAddCommand("If", "\"SELECTED\",\"0\",\"TRUE\",\"FALSE\"");
					}
					else
						automate.EmitAddCommand("Web Media Block", "\"\",\"\",\"FALSE\"");
					string Name;
					string Location;
					string Dir;
					string Createlink;
					int FileCount = Unit.slFiles.Count;
					for (int Loop2 = 1; Loop2 <= FileCount; Loop2 += 3)
					{
						if (((Loop2 - 1) % 3 == 0) && (SysUtils.StrToInt(Unit.slFiles.get_Strings(Loop2 - 1)) == Loop))
						{
							Name = Unit.slFiles.get_Strings(Loop2 + 1);
							Location = Unit.slFiles.get_Strings(Loop2);
							// Folder keys 1 to 5 become script folder variables; any other key is
							// left as its number text.
							switch (SysUtils.StrToInt(Location))
							{
								case 1:
									Location = "$PROGRAMFILES$";
									break;
								case 2:
									Location = "$COMMONFILES$";
									break;
								case 3:
									Location = "$TARGETDIR$";
									break;
								case 4:
									Location = "$WINDIR$";
									break;
								case 5:
									Location = "$WINSYSDIR$";
									break;
								case 0:
									break;
							}
							// Folder records (names containing "*.*") install as directories, into
							// a subfolder named after the source folder. Example: a name ending in
							// \Data\*.* with folder key 3 installs into $TARGETDIR$ followed by
							// \Data.
							if (DelphiSystem.Pos("*.*", Name) != 0)
							{
								Dir = "TRUE";
								Location = Utils.AssertDir(Location) + Utils.ExtractFileNameOnly(Utils.DeAssertDir(SysUtils.ExtractFilePath(Name)));
							}
							else
								Dir = "FALSE";
							automate.EmitAddCommand("Install Files", "\"" + Name + "\",\"" + Dir + "\",\"" + Location + "\",\"FALSE\",\"FALSE\",\"FALSE\"," + "\"FALSE\",\"FALSE\",\"FALSE\",\"FALSE\",\"FALSE\",\"FALSE\"");
							int ShortcutCount = Unit.slShortcuts.Count;
							for (int Loop3 = 1; Loop3 <= ShortcutCount; Loop3 += 6)
							{
								// Every shortcut record for this path (case-insensitive) adds
								// shortcuts and file-type keys. Relative to Loop3 the fields are:
								// 0 Start Menu, 1 desktop, 2 file type, 3 extension, 4 caption.
								if (((Loop3 - 1) % 6 == 0) && (SysUtils.LowerCase(Unit.slShortcuts.get_Strings(Loop3 - 1)) == SysUtils.LowerCase(Name)))
								{
									// For a folder record the file-name part is "*.*". Removing
									// its last three characters leaves a link to the installed
									// folder itself.
									Createlink = Utils.AssertDir(Location) + SysUtils.ExtractFileName(Name);
									if (DelphiSystem.Pos("*.*", Createlink) != 0) Createlink = Createlink.Remove(Createlink.Length - 3, 3);
									if (Unit.slShortcuts.get_Strings(Loop3) == "TRUE") automate.EmitAddCommand("Create Shortcut", "\"" + Createlink + "\",\"" + Unit.slShortcuts.get_Strings(Loop3 + 4) + "\",\"" + "$SHORTCUTFOLDER$\",\"Link to " + SysUtils.ExtractFileName(Name) + "\",\"\",\"" + Location + "\",\"\",\"\",\"0\"");
									if (Unit.slShortcuts.get_Strings(Loop3 + 1) == "TRUE") automate.EmitAddCommand("Create Shortcut", "\"" + Createlink + "\",\"" + Unit.slShortcuts.get_Strings(Loop3 + 4) + "\",\"" + "$DESKTOPDIR$\",\"Link to " + SysUtils.ExtractFileName(Name) + "\",\"\",\"" + Location + "\",\"\",\"\",\"0\"");
									// File-type registration needs both the flag and a non-empty
									// extension. It writes a description, a DefaultIcon value and
									// a Shell\Open\Command value under the extension key in
									// registry root 0. The command quotes the target and passes
									// "%1".
									if (Unit.slShortcuts.get_Strings(Loop3 + 2) == "TRUE" && Unit.slShortcuts.get_Strings(Loop3 + 3) != "")
									{
										automate.EmitAddCommand("Write Registry", "\"0\",\"0\",\"." + Unit.slShortcuts.get_Strings(Loop3 + 3) + "\",\"\",\"Opens with " + SysUtils.ExtractFileName(Name) + "\",\"TRUE\",\"FALSE\"");
										automate.EmitAddCommand("Write Registry", "\"0\",\"0\",\"." + Unit.slShortcuts.get_Strings(Loop3 + 3) + "\\DefaultIcon\",\"\",\"" + Createlink + ",0\",\"TRUE\",\"FALSE\"");
										automate.EmitAddCommand("Write Registry", "\"0\",\"0\",\"." + Unit.slShortcuts.get_Strings(Loop3 + 3) + "\\Shell\\Open\\Command\",\"\",\"\"\"" + Createlink + "\"\" \"\"%1\"\"\",\"TRUE\",\"FALSE\"");
									}
								}
							}
						}
					}
					int RegCount = Unit.slReg.Count;
					for (int Loop2 = 1; Loop2 <= RegCount; Loop2 += 6)
					{
						// Each registry record of this feature becomes a Write Registry command:
						// the root index, key path, value name and data, then the word flag
						// inverted and then as stored.
						if (((Loop2 - 1) % 6 == 0) && (SysUtils.StrToInt(Unit.slReg.get_Strings(Loop2 - 1)) == Loop)) automate.EmitAddCommand("Write Registry", "\"0\",\"" + Unit.slReg.get_Strings(Loop2) + "\",\"" + Unit.slReg.get_Strings(Loop2 + 1) + "\",\"" + Unit.slReg.get_Strings(Loop2 + 2) + "\",\"" + Unit.slReg.get_Strings(Loop2 + 3) + "\",\"" + ScriptExec.BoolToStr(!ScriptExec.StrToBool(Unit.slReg.get_Strings(Loop2 + 4))) + "\",\"" + ScriptExec.BoolToStr(ScriptExec.StrToBool(Unit.slReg.get_Strings(Loop2 + 4))) + "\"");
					}
					if (Loop != 0) automate.EmitAddCommand("End", "");
				}
				// Ends the install branch after a final Apply Changes. After the install the
				// script shows the finish dialog if chosen. Inside a test for non-silent setup it
				// reboots when a reboot is requested and needed, and runs the program after a
				// completed install that is not a removal.
				automate.EmitAddCommand("Apply Changes", "\"progress\",\"SUCCESS\",\"TRUE\",\"FALSE\"");
				automate.EmitAddCommand("End", "");
				automate.EmitAddCommand("Comment", "\"\"");
				automate.EmitAddCommand("Comment", "\"End of Installation\"");
				automate.EmitAddCommand("Hide Dialog", "");
				if (FinishFound) automate.EmitAddCommand("Display Dialog", "\"finish\",\"WIZARD\",\"TRUE\",\"\",\"TRUE\",\"FALSE\"");
				automate.EmitAddCommand("If", "\"SILENT\",\"0\",\"FALSE\",\"FALSE\"");
				automate.EmitAddCommand("If", "\"REBOOTCOMPUTER\",\"0\",\"TRUE\",\"FALSE\"");
				automate.EmitAddCommand("If", "\"SUCCESS\",\"0\",\"REBOOT\",\"FALSE\"");
				automate.EmitAddCommand("Reboot Computer", "");
				automate.EmitAddCommand("End", "");
				automate.EmitAddCommand("End", "");
				automate.EmitAddCommand("If", "\"RUNAPP\",\"0\",\"TRUE\",\"FALSE\"");
				automate.EmitAddCommand("If", "\"REMOVE\",\"0\",\"FALSE\",\"FALSE\"");
				automate.EmitAddCommand("If", "\"SUCCESS\",\"0\",\"COMPLETE\",\"FALSE\"");
				// Run Program is emitted only when Finish is selected. It starts the main
				// executable's file name from TARGETDIR.
				if (FinishFound) automate.EmitAddCommand("Run Program", "\"$TARGETDIR$\\" + SysUtils.ExtractFileName(MainEXE.Text) + "\",\"FALSE\",\"\",\"FALSE\",\"\"");
				automate.EmitAddCommand("End", "");
				automate.EmitAddCommand("End", "");
				automate.EmitAddCommand("End", "");
				automate.EmitAddCommand("End", "");
				// The line count is taken before FinalizeScript and passed to FinalizeProject
				// later.
				int LineCount = automate.GetTotalLines();
				automate.FinalizeScript(Utils.PROJDIR + Utils.ExtractFileNameOnly(Unit.CurrentProjectName) + ".mia");
				// Project metadata for the build. Code and Revision get fresh GUIDs on every
				// build. BuildLayout follows the radio buttons: 0 for CDBuild, 1 for SFXBuild, 2
				// for WebBuild.
				mautomate.TProjectStruct ProjectDetails = new mautomate.TProjectStruct();
				ProjectDetails.Name = ProductName.Text;
				ProjectDetails.CompressProfile = "Structured";
				ProjectDetails.BuildDebug = false;
				if (CDBuild.Checked) ProjectDetails.BuildLayout = 0;
				if (SFXBuild.Checked) ProjectDetails.BuildLayout = 1;
				if (WebBuild.Checked) ProjectDetails.BuildLayout = 2;
				ProjectDetails.BuildCustomFolder = BuildFolder.Text;
				// BuildInFolder is the inverse of CustomBuild; BuildCustomFolder is passed either
				// way.
				ProjectDetails.BuildInFolder = !CustomBuild.Checked;
				ProjectDetails.Manufacturer = Manufacturer.Text;
				ProjectDetails.Code = Utils.CreateGUIDUp();
				ProjectDetails.UpgradeCode = "";
				ProjectDetails.Version = Version.Text;
				ProjectDetails.Language = "English";
				ProjectDetails.Title = ProductName.Text;
				ProjectDetails.Subject = ProductName.Text + " Installation";
				ProjectDetails.Author = Manufacturer.Text;
				ProjectDetails.Comments = "All rights reserved";
				ProjectDetails.Revision = Utils.CreateGUIDUp();
				ProjectDetails.arPublisher = Manufacturer.Text;
				ProjectDetails.arContact = Manufacturer.Text;
				ProjectDetails.arHelp = Website.Text;
				ProjectDetails.arUpdates = Website.Text;
				ProjectDetails.arComments = "All rights reserved";
				ProjectDetails.OutputFile = "";
				ProjectDetails.AutoIncrement = true;
				automate.InitializeProject(ProjectDetails);
				automate.SetScriptFile(Utils.ExtractFileNameOnly(Unit.CurrentProjectName) + ".mia");
				// Each selected dialog adds its form file from the theme folder, mirroring the
				// commands emitted above. The setup-type form is skipped for the modern theme.
				for (int Loop = 1; Loop <= DialogCount; Loop++)
				{
					if (DialogSelection[Loop - 1])
					{
						if (DialogSelection.Items.get_Strings(Loop - 1) == "Welcome") automate.AddProjectDialog(Utils.EXEDIR + "dialogs\\" + Theme.Text + "\\" + "welcome.dfm");
						if (DialogSelection.Items.get_Strings(Loop - 1) == "License Agreement") automate.AddProjectDialog(Utils.EXEDIR + "dialogs\\" + Theme.Text + "\\" + "licensecheck.dfm");
						if (DialogSelection.Items.get_Strings(Loop - 1) == "Readme Information") automate.AddProjectDialog(Utils.EXEDIR + "dialogs\\" + Theme.Text + "\\" + "readme.dfm");
						if (DialogSelection.Items.get_Strings(Loop - 1) == "User Registration") automate.AddProjectDialog(Utils.EXEDIR + "dialogs\\" + Theme.Text + "\\" + "registration.dfm");
						if (DialogSelection.Items.get_Strings(Loop - 1) == "Setup Type, Custom Setup")
						{
							if (SysUtils.LowerCase(Theme.Text) != "modern") automate.AddProjectDialog(Utils.EXEDIR + "dialogs\\" + Theme.Text + "\\" + "setuptype.dfm");
							automate.AddProjectDialog(Utils.EXEDIR + "dialogs\\" + Theme.Text + "\\" + "componentstree.dfm");
						}
						if (DialogSelection.Items.get_Strings(Loop - 1) == "Destination Folder") automate.AddProjectDialog(Utils.EXEDIR + "dialogs\\" + Theme.Text + "\\" + "destination.dfm");
						if (DialogSelection.Items.get_Strings(Loop - 1) == "Start Menu Group") automate.AddProjectDialog(Utils.EXEDIR + "dialogs\\" + Theme.Text + "\\" + "startmenu.dfm");
						if (DialogSelection.Items.get_Strings(Loop - 1) == "Ready to Install") automate.AddProjectDialog(Utils.EXEDIR + "dialogs\\" + Theme.Text + "\\" + "startinstallation.dfm");
						if (DialogSelection.Items.get_Strings(Loop - 1) == "Finish") automate.AddProjectDialog(Utils.EXEDIR + "dialogs\\" + Theme.Text + "\\" + "finish.dfm");
					}
				}
				// The maintenance forms ship unless Uninstall is chosen. The prerequisite and
				// progress forms always ship.
				if (!Uninstall.Checked)
				{
					automate.AddProjectDialog(Utils.EXEDIR + "dialogs\\" + Theme.Text + "\\" + "maintenance.dfm");
					automate.AddProjectDialog(Utils.EXEDIR + "dialogs\\" + Theme.Text + "\\" + "componentstree.dfm");
					automate.AddProjectDialog(Utils.EXEDIR + "dialogs\\" + Theme.Text + "\\" + "startinstallation.dfm");
				}
				automate.AddProjectDialog(Utils.EXEDIR + "dialogs\\" + Theme.Text + "\\" + "prereq.dfm");
				automate.AddProjectDialog(Utils.EXEDIR + "dialogs\\" + Theme.Text + "\\" + "progress.dfm");
				automate.AddProjectDialog(Utils.EXEDIR + "dialogs\\" + Theme.Text + "\\" + "progressprereq.dfm");
				// Support files are copied into the project folder under fixed names, and a path
				// that doesn't name an existing file is skipped. The last CopyFile argument, 0,
				// lets an earlier copy be overwritten.
				if (SysUtils.FileExists(Splash.Text))
				{
					Windows.CopyFile(Splash.Text, Utils.PROJDIR + "setup.bmp", (Elrevia.Delphi.System.LongBool)0);
					automate.AddProjectSupport(Utils.PROJDIR + "setup.bmp");
				}
				if (SysUtils.FileExists(ReadMe.Text))
				{
					Windows.CopyFile(ReadMe.Text, Utils.PROJDIR + "readme.rtf", (Elrevia.Delphi.System.LongBool)0);
					automate.AddProjectSupport(Utils.PROJDIR + "readme.rtf");
				}
				if (SysUtils.FileExists(License.Text))
				{
					Windows.CopyFile(License.Text, Utils.PROJDIR + "license.rtf", (Elrevia.Delphi.System.LongBool)0);
					automate.AddProjectSupport(Utils.PROJDIR + "license.rtf");
				}
				int HTMLCount = HTML.Items.Count;
				for (int Loop = 1; Loop <= HTMLCount; Loop++)
				{
					automate.AddProjectSupport(HTML.Items.get_Strings(Loop - 1));
				}
				// Order matters: the project is finalized with the script's line count, opened as
				// the build context, built in the modal Build window, and the context is closed
				// afterwards.
				automate.FinalizeProject(Utils.PROJDIR + Utils.ExtractFileNameOnly(Unit.CurrentProjectName) + ".mpr", LineCount);
				automate.InitializeBuildContext(Utils.PROJDIR + Utils.ExtractFileNameOnly(Unit.CurrentProjectName) + ".mpr", "");
				BuildUnit.Build.ShowModal();
				automate.FinalizeBuildContext();
			}
		}
		/// <summary>
		/// Builds the Release folder under either the custom build folder or the project folder,
		/// then adds Uncompressed, Single or Web for the chosen layout. Example: a project in
		/// folder P with the web layout gives P\Release\Web\. An unsaved project or a missing
		/// folder shows a message instead.
		/// </summary>
		public void OpenBuildFolde1Click(object Sender)
		{
			string Folder = "";
			if (CustomBuild.Checked) Folder = Utils.AssertDir(BuildFolder.Text) + "Release\\";
			else
				Folder = Utils.AssertDir(SysUtils.ExtractFilePath(Unit.CurrentProjectName)) + "Release\\";
			if (CDBuild.Checked) Folder += "Uncompressed\\";
			if (SFXBuild.Checked) Folder += "Single\\";
			if (WebBuild.Checked) Folder += "Web\\";
			if (Unit.CurrentProjectName == "") Folder = "";
			if ((Folder == "") || !FileCtrl.DirectoryExists(Folder)) VclForms.Application.MessageBox("Please build your project first.", VclForms.Application.Title, MB_OK | MB_ICONERROR); else ShellAPI.ShellExecute(Handle, "open", Folder, IntPtr.Zero, Folder, SW_SHOW);
		}
		/// <summary>
		/// Uses the same folder rule as OpenBuildFolde1Click and adds the project's file name with
		/// .exe. The file runs only if it exists.
		/// </summary>
		public void Run2Click(object Sender)
		{
			string Binary = "";
			if (CustomBuild.Checked) Binary = Utils.AssertDir(BuildFolder.Text) + "Release\\";
			else
				Binary = Utils.AssertDir(SysUtils.ExtractFilePath(Unit.CurrentProjectName)) + "Release\\";
			if (CDBuild.Checked) Binary += "Uncompressed\\";
			if (SFXBuild.Checked) Binary += "Single\\";
			if (WebBuild.Checked) Binary += "Web\\";
			if (Unit.CurrentProjectName != "") Binary += Utils.ExtractFileNameOnly(Unit.CurrentProjectName) + ".exe";
			else
				Binary = "";
			if ((Binary == "") || !SysUtils.FileExists(Binary)) VclForms.Application.MessageBox("Please build your project first.", VclForms.Application.Title, MB_OK | MB_ICONERROR); else ShellAPI.ShellExecute(Handle, "open", Binary, IntPtr.Zero, "", SW_SHOW);
		}
		public void Licensing1Click(object Sender)
		{
			ShellAPI.ShellExecute(Handle, "open", "http://www.contoso.example/mshop.htm", "", "", SW_SHOW);
		}
		public void InstallAwareontheWeb1Click(object Sender)
		{
			ShellAPI.ShellExecute(VclForms.Application.Handle, "open", "http://www.installaware.example/", "", "", SW_SHOW);
		}
		/// <summary>
		/// Refreshes the feature picker from the Features tree, then selects its first entry and
		/// folder node 3 by default. It then lists their files.
		/// </summary>
		public void UpdateFilesPage()
		{
			Unit.MigrateFeatures(Features, FilesFeatures);
			FilesFeatures.ItemIndex = 0;
			Folders.Items[3].Selected = true;
			FoldersChange(this, Folders.Selected);
		}
		/// <summary>
		/// Refreshes the registry feature picker, selects its first entry, expands the top node and
		/// selects the top node's first child.
		/// </summary>
		public void UpdateRegistryPage()
		{
			Unit.MigrateFeatures(Features, RegFeatures);
			RegFeatures.ItemIndex = 0;
			RegKeys.Items[0].Expand(true);
			RegKeys.Items[1].Selected = true;
		}
		/// <summary>
		/// Returns true when no child of Parent has Name as its text, compared case-insensitively.
		/// Parent must not be null.
		/// </summary>
		public bool IsNameUnique(TTreeNode Parent, string Name)
		{
			bool Result = true;
			int ChildCount = Parent.Count;
			for (int Loop = 1; Loop <= ChildCount; Loop++)
			{
				if (Parent[Loop - 1].Text.ToLower() == Name.ToLower())
				{
					Result = false;
					break;
				}
			}
			return Result;
		}
		/// <summary>
		/// Adds a value row with the name as caption and the data as subitem. The word flag picks
		/// the row image.
		/// </summary>
		public TListItem AddRegListItem(string Item, string Value, bool Word, TListView List)
		{
			TListItem Result = List.Items.Add();
			Result.Caption = Item;
			Result.SubItems.Add(Value);
			if (Word) Result.ImageIndex = REGIND_WORD; else Result.ImageIndex = REGIND_GENERIC;
			return Result;
		}
		/// <summary>
		/// Adds a file record unless one with the same feature, folder and case-insensitive name
		/// already exists. Both keys are stored as decimal text.
		/// </summary>
		public void AddFile(int ComponentIndex, int FolderIndex, string FileName)
		{
			bool DupeFound = false;
			int FileCount = Unit.slFiles.Count;
			for (int Loop = 1; Loop <= FileCount; Loop += 3)
			{
				if (((Loop - 1) % 3 == 0) && (SysUtils.StrToInt(Unit.slFiles.get_Strings(Loop - 1)) == ComponentIndex) && (SysUtils.StrToInt(Unit.slFiles.get_Strings(Loop)) == FolderIndex) && (SysUtils.LowerCase(FileName) == SysUtils.LowerCase(Unit.slFiles.get_Strings(Loop + 1))))
				{
					DupeFound = true;
					break;
				}
			}
			if (!DupeFound)
			{
				Unit.slFiles.Add(SysUtils.IntToStr(ComponentIndex));
				Unit.slFiles.Add(SysUtils.IntToStr(FolderIndex));
				Unit.slFiles.Add(FileName);
			}
		}
		/// <summary>
		/// Removes every file record of a feature, and the shortcuts of those files, scanning
		/// backwards so deletions don't disturb records not yet visited. After the two key fields
		/// are deleted the name has moved to Loop - 1, where it is read for RemoveAllFileShortcuts
		/// before the last delete.
		/// </summary>
		public void RemoveAllComponentFiles(int ComponentIndex)
		{
			for (int Loop = Unit.slFiles.Count; Loop >= 1; Loop--)
			{
				if (((Loop - 1) % 3 == 0) && (SysUtils.StrToInt(Unit.slFiles.get_Strings(Loop - 1)) == ComponentIndex))
				{
					Unit.slFiles.Delete(Loop - 1);
					Unit.slFiles.Delete(Loop - 1);
					RemoveAllFileShortcuts(Unit.slFiles.get_Strings(Loop - 1));
					Unit.slFiles.Delete(Loop - 1);
				}
			}
		}
		/// <summary>
		/// Drops a feature's files, shortcuts and registry values, then shifts the keys above it
		/// down by one.
		/// </summary>
		public void RemoveComponent(int ComponentIndex)
		{
			RemoveAllComponentFiles(ComponentIndex);
			RemoveAllRegEntries(ComponentIndex);
			AdjustAddRemoveComponent(ComponentIndex, false);
		}
		/// <summary>
		/// Adds Mod to every file and registry feature key at or above ComponentIndex. Example:
		/// inserting at 2 turns keys 2 and 3 into 3 and 4. Removing feature 2, after its records
		/// are gone, turns key 3 into 2.
		/// </summary>
		public void AdjustAddRemoveComponent(int ComponentIndex, bool Add)
		{
			int Mod;
			if (Add) Mod = 1; else Mod = -1;
			for (int Loop = Unit.slFiles.Count; Loop >= 1; Loop--)
			{
				if (((Loop - 1) % 3 == 0) && (SysUtils.StrToInt(Unit.slFiles.get_Strings(Loop - 1)) >= ComponentIndex))
					Unit.slFiles.set_Strings(Loop - 1, SysUtils.IntToStr(SysUtils.StrToInt(Unit.slFiles.get_Strings(Loop - 1)) + Mod));
			}
			for (int Loop = Unit.slReg.Count; Loop >= 1; Loop--)
			{
				if (((Loop - 1) % 6 == 0) && (SysUtils.StrToInt(Unit.slReg.get_Strings(Loop - 1)) >= ComponentIndex))
					Unit.slReg.set_Strings(Loop - 1, SysUtils.IntToStr(SysUtils.StrToInt(Unit.slReg.get_Strings(Loop - 1)) + Mod));
			}
		}
		/// <summary>
		/// Rebuilds the shortcut list with one row per six-string record, in record order, which is
		/// what lets other handlers use Index * 6. Each row shows the caption from offset 5, with
		/// the path as a subitem.
		/// </summary>
		public void PaintShortcuts()
		{
			Shortcuts.Items.Clear();
			int ShortcutCount = Unit.slShortcuts.Count;
			for (int Loop = 1; Loop <= ShortcutCount; Loop += 6)
			{
				if ((Loop - 1) % 6 == 0)
				{
					TListItem Item = Unit.AddListItem(Unit.slShortcuts.get_Strings(Loop - 1), Shortcuts);
					Item.Caption = Unit.slShortcuts.get_Strings(Loop + 4);
					Item.SubItems.Add(Unit.slShortcuts.get_Strings(Loop - 1));
				}
			}
		}
		/// <summary>
		/// Appends a six-string registry record unless one already has the same feature, root, key
		/// path and value name (case-insensitive). Data and word flag are not compared.
		/// </summary>
		public void AddReg(int ComponentIndex, int FolderIndex, string KeyName, string ValueName, string ValueSetting, bool Word)
		{
			bool DupeFound = false;
			int RegCount = Unit.slReg.Count;
			for (int Loop = 1; Loop <= RegCount; Loop += 6)
			{
				if (((Loop - 1) % 6 == 0) && (SysUtils.StrToInt(Unit.slReg.get_Strings(Loop - 1)) == ComponentIndex) && (SysUtils.StrToInt(Unit.slReg.get_Strings(Loop)) == FolderIndex) && (SysUtils.LowerCase(KeyName) == SysUtils.LowerCase(Unit.slReg.get_Strings(Loop + 1))) && (SysUtils.LowerCase(ValueName) == SysUtils.LowerCase(Unit.slReg.get_Strings(Loop + 2))))
				{
					DupeFound = true;
					break;
				}
			}
			if (!DupeFound)
			{
				Unit.slReg.Add(SysUtils.IntToStr(ComponentIndex));
				Unit.slReg.Add(SysUtils.IntToStr(FolderIndex));
				Unit.slReg.Add(KeyName);
				Unit.slReg.Add(ValueName);
				Unit.slReg.Add(ValueSetting);
				Unit.slReg.Add(ScriptExec.BoolToStr(Word));
			}
		}
		/// <summary>
		/// Joins the key names from Node upwards, stopping below the root it sits under. Example:
		/// for top &gt; root &gt; A &gt; B with B selected, the result is "A\B"; a root itself
		/// gives "". Node must have a parent.
		/// </summary>
		public string GetRegPath(TTreeNode Node)
		{
			string Result = "";
			while (Node.Parent.Parent != null)
			{
				if (Result == "")
				{
					Result = Node.Text;
				}
				else
				{
					Result = Node.Text + "\\" + Result;
				}
				Node = Node.Parent;
			}
			return Result;
		}
		/// <summary>
		/// Climbs to the ancestor that is a direct child of the top node. That node's Index is the
		/// root key stored in registry records.
		/// </summary>
		public TTreeNode GetRegParentNode(TTreeNode Node)
		{
			TTreeNode Result = Node;
			while (Result.Parent.Parent != null) Result = Result.Parent;
			return Result;
		}
		/// <summary>
		/// Returns true when Test is Node or lies below it. Test climbs parent by parent while its
		/// level is at least Node's level. Example: with Node at level 2 and Test at level 4, the
		/// loop compares Test, its parent and its grandparent.
		/// </summary>
		public bool IsRegNodeOrSub(TTreeNode Node, TTreeNode Test)
		{
			bool Result = false;
			while (Test.Level >= Node.Level)
			{
				if (Test == Node)
				{
					Result = true;
					break;
				}
				Test = Test.Parent;
			}
			return Result;
		}
		/// <summary>
		/// Reverses GetRegParentNode and GetRegPath. It starts at root FolderIndex under the top
		/// node and goes down one level per backslash-separated part, matching node text
		/// case-sensitively. Example: "A\B" first takes s = "A", then s = "B". A part with no
		/// matching child throws.
		/// </summary>
		public TTreeNode DeriveNodeFromPath(int FolderIndex, string KeyName)
		{
			TTreeNode Result = RegKeys.Items[0][FolderIndex];
			while (!string.IsNullOrEmpty(KeyName))
			{
				bool Found;
				int SeparatorPos = KeyName.IndexOf('\\');
				// With no separator, or a separator at position 0, the whole remaining string
				// becomes the last part.
				string s = SeparatorPos > 0 ? KeyName.Substring(0, SeparatorPos) : "";
				if (s != "")
				{
					KeyName = KeyName.Remove(0, s.Length + 1);
				}
				else
				{
					s = KeyName;
					KeyName = "";
				}
				Found = false;
				int ChildCount = Result.Count;
				for (int Loop = 1; Loop <= ChildCount; Loop++)
				{
					if (Result[Loop - 1].Text == s)
					{
						Result = Result[Loop - 1];
						Found = true;
						break;
					}
				}
				if (!Found) throw new System.Exception("Path " + KeyName + " not found!");
			}
			return Result;
		}
		/// <summary>
		/// Deletes every registry record whose feature key equals ComponentIndex, six strings per
		/// record, scanning backwards.
		/// </summary>
		public void RemoveAllRegEntries(int ComponentIndex)
		{
			for (int Loop = Unit.slReg.Count; Loop >= 1; Loop--)
			{
				if (((Loop - 1) % 6 == 0) && (SysUtils.StrToInt(Unit.slReg.get_Strings(Loop - 1)) == ComponentIndex))
				{
					Unit.slReg.Delete(Loop - 1);
					Unit.slReg.Delete(Loop - 1);
					Unit.slReg.Delete(Loop - 1);
					Unit.slReg.Delete(Loop - 1);
					Unit.slReg.Delete(Loop - 1);
					Unit.slReg.Delete(Loop - 1);
				}
			}
		}
		/// <summary>
		/// Deletes every shortcut record whose path matches Name case-insensitively, six strings
		/// per record, scanning backwards.
		/// </summary>
		public void RemoveAllFileShortcuts(string Name)
		{
			for (int Loop = Unit.slShortcuts.Count; Loop >= 1; Loop--)
			{
				if (((Loop - 1) % 6 == 0) && (SysUtils.LowerCase(Name) == SysUtils.LowerCase(Unit.slShortcuts.get_Strings(Loop - 1))))
				{
					Unit.slShortcuts.Delete(Loop - 1);
					Unit.slShortcuts.Delete(Loop - 1);
					Unit.slShortcuts.Delete(Loop - 1);
					Unit.slShortcuts.Delete(Loop - 1);
					Unit.slShortcuts.Delete(Loop - 1);
					Unit.slShortcuts.Delete(Loop - 1);
				}
			}
		}
		/// <summary>
		/// The window caption shows the project's file name without extension, or "untitled" when
		/// there is none. The current page is refreshed as well.
		/// </summary>
		public void AdjustUIProjectChanged()
		{
			string title;
			if (Unit.CurrentProjectName == "")
				title = "untitled";
			else
				title = Utils.ExtractFileNameOnly(Unit.CurrentProjectName);
			title += " - Contoso InstallAware.NET Express";
			Caption = title;
			NotebookPageChanged(this);
		}
		/// <summary>
		/// Resets every control and list to new-project defaults: no project name, no files,
		/// shortcuts or registry values, and a feature tree with only the root and one Default
		/// feature. It also loads themes from the subfolders of dialogs, checks all dialogs, and
		/// selects maintenance mode and the CD layout.
		/// </summary>
		public void CreateNewProject()
		{
			Unit.CurrentProjectName = "";
			AdjustUIProjectChanged();
			Unit.slFiles.Clear();
			Unit.slShortcuts.Clear();
			Unit.slReg.Clear();
			ProductName.Text = "My Product";
			Version.Text = "1.0";
			Manufacturer.Text = "My Company";
			Copyright.Text = "Copyright(C) 2004 My Company. All rights reserved.";
			Website.Text = "http://www.mywebsite.com/";
			MainEXE.Text = "";
			MinimumOS.ItemIndex = 0;
			MinimumIE.ItemIndex = 0;
			MinimumMem.ItemIndex = 0;
			MinimumRes.ItemIndex = 0;
			msi20.Checked = true;
			dotNET.Checked = false;
			JSharp.Checked = false;
			Features.Items.Clear();
			TTreeNode Node1 = Features.Items.Add(null, "All Features");
			Node1.ImageIndex = FEATIND_SELECTED;
			Node1.SelectedIndex = FEATIND_SELECTED;
			TTreeNode Node2 = Features.Items.AddChild(Node1, "Default");
			Node2.ImageIndex = FEATIND_NORMAL;
			Node2.SelectedIndex = FEATIND_NORMAL;
			Node1.Expand(true);
			Features.Selected = Node1;
			Folders.Items[0].Expand(true);
			UpdateFilesPage();
			// Only entries that are directories become theme names. The first one becomes the
			// default, and its preview is loaded.
			TStringList TempList = Utils.FindAllFilesEx(Utils.EXEDIR + "dialogs\\*.*", false, true);
			Theme.Items.Clear();
			int TempCount = TempList.Count;
			for (int Loop = 1; Loop <= TempCount; Loop++)
			{
				if (FileCtrl.DirectoryExists(TempList.get_Strings(Loop - 1))) Theme.Items.Add(SysUtils.ExtractFileName(TempList.get_Strings(Loop - 1)));
			}
			TempList.Free();
			Theme.ItemIndex = 0;
			ThemeChange(this);
			Maintenance.Checked = true;
			int DialogCount = DialogSelection.Items.Count;
			for (int Loop = 1; Loop <= DialogCount; Loop++)
			{
				DialogSelection[Loop - 1] = true;
			}
			CDBuild.Checked = true;
			Splash.Text = "";
			ReadMe.Text = "";
			License.Text = "";
			HTML.Items.Clear();
		}
		/// <summary>
		/// Writes the whole project as lines in a fixed order that LoadExistingProject reads back
		/// exactly, so a change to one order must be made in the other. Tree and list contents pass
		/// through temp.tmp in the program folder, and each such block ends with a "$" line.
		/// Without a file name, it hands over to Save As.
		/// </summary>
		public bool SaveExistingProject()
		{
			if (Unit.CurrentProjectName == "") return SaveExistingProjectAs(); else
			{
				SysUtils.DeleteFile(Unit.CurrentProjectName);
				StreamWriter SaveFile = new StreamWriter(Unit.CurrentProjectName);
				SaveFile.WriteLine(ProductName.Text);
				SaveFile.WriteLine(Version.Text);
				SaveFile.WriteLine(Manufacturer.Text);
				SaveFile.WriteLine(Copyright.Text);
				SaveFile.WriteLine(Website.Text);
				SaveFile.WriteLine(MinimumOS.ItemIndex);
				SaveFile.WriteLine(MinimumIE.ItemIndex);
				SaveFile.WriteLine(MinimumMem.ItemIndex);
				SaveFile.WriteLine(MinimumRes.ItemIndex);
				SaveFile.WriteLine(ScriptExec.BoolToStr(msi20.Checked));
				SaveFile.WriteLine(ScriptExec.BoolToStr(dotNET.Checked));
				SaveFile.WriteLine(ScriptExec.BoolToStr(JSharp.Checked));
				Features.SaveToFile(Utils.EXEDIR + "temp.tmp");
				AddToTextFileFromTextFile(Utils.EXEDIR + "temp.tmp", SaveFile);
				Unit.slFiles.SaveToFile(Utils.EXEDIR + "temp.tmp");
				AddToTextFileFromTextFile(Utils.EXEDIR + "temp.tmp", SaveFile);
				Unit.slShortcuts.SaveToFile(Utils.EXEDIR + "temp.tmp");
				AddToTextFileFromTextFile(Utils.EXEDIR + "temp.tmp", SaveFile);
				Unit.slReg.SaveToFile(Utils.EXEDIR + "temp.tmp");
				AddToTextFileFromTextFile(Utils.EXEDIR + "temp.tmp", SaveFile);
				SaveFile.WriteLine(Theme.ItemIndex);
				SaveFile.WriteLine(ScriptExec.BoolToStr(Maintenance.Checked));
				SaveFile.WriteLine(ScriptExec.BoolToStr(Uninstall.Checked));
				SaveFile.WriteLine(ScriptExec.BoolToStr(CDBuild.Checked));
				SaveFile.WriteLine(ScriptExec.BoolToStr(SFXBuild.Checked));
				SaveFile.WriteLine(ScriptExec.BoolToStr(WebBuild.Checked));
				SaveFile.WriteLine(ScriptExec.BoolToStr(CustomBuild.Checked));
				SaveFile.WriteLine(BuildFolder.Text);
				RegKeys.SaveToFile(Utils.EXEDIR + "temp.tmp");
				AddToTextFileFromTextFile(Utils.EXEDIR + "temp.tmp", SaveFile);
				int DialogCount = DialogSelection.Items.Count;
				for (int Loop = 1; Loop <= DialogCount; Loop++)
				{
					SaveFile.WriteLine(ScriptExec.BoolToStr(DialogSelection[Loop - 1]));
				}
				SaveFile.WriteLine(MainEXE.Text);
				SaveFile.WriteLine(Splash.Text);
				SaveFile.WriteLine(ReadMe.Text);
				SaveFile.WriteLine(License.Text);
				HTML.Items.SaveToFile(Utils.EXEDIR + "temp.tmp");
				AddToTextFileFromTextFile(Utils.EXEDIR + "temp.tmp", SaveFile);
				SaveFile.Close();
				Unit.Dirty = false;
				return true;
			}
		}
		/// <summary>
		/// Returns false if the dialog is cancelled. On OK the project name changes before saving,
		/// and the caption is updated afterwards.
		/// </summary>
		public bool SaveExistingProjectAs()
		{
			bool Result = false;
			if (SaveProject.Execute())
			{
				Unit.CurrentProjectName = SaveProject.FileName;
				Result = SaveExistingProject();
				AdjustUIProjectChanged();
			}
			return Result;
		}
		/// <summary>
		/// Returns true when nothing needs saving, when the user declines to save, or when the save
		/// succeeds. The question is asked only while Unit.Dirty is set.
		/// </summary>
		public bool SafeToClose()
		{
			bool Result = true;
			if (Unit.Dirty && VclForms.Application.MessageBox("Save changes to current project?", Unit.CurrentProjectName, MB_YESNO | MB_ICONQUESTION) == IDYES)
				Result = SaveExistingProject();
			return Result;
		}
		/// <summary>
		/// Reads a project file in the same order SaveExistingProject writes it. Tree files carry
		/// no image indices, so these are set again after each tree loads.
		/// </summary>
		public void LoadExistingProject(string Project)
		{
			Unit.CurrentProjectName = Project;
			StreamReader SaveFile = new StreamReader(Unit.CurrentProjectName);
			ProductName.Text = SaveFile.ReadLine();
			Version.Text = SaveFile.ReadLine();
			Manufacturer.Text = SaveFile.ReadLine();
			Copyright.Text = SaveFile.ReadLine();
			Website.Text = SaveFile.ReadLine();
			MinimumOS.ItemIndex = SysUtils.StrToInt(SaveFile.ReadLine());
			MinimumIE.ItemIndex = SysUtils.StrToInt(SaveFile.ReadLine());
			MinimumMem.ItemIndex = SysUtils.StrToInt(SaveFile.ReadLine());
			MinimumRes.ItemIndex = SysUtils.StrToInt(SaveFile.ReadLine());
			msi20.Checked = ScriptExec.StrToBool(SaveFile.ReadLine());
			dotNET.Checked = ScriptExec.StrToBool(SaveFile.ReadLine());
			JSharp.Checked = ScriptExec.StrToBool(SaveFile.ReadLine());
			SaveFromTextFileToTextFile(SaveFile, Utils.EXEDIR + "temp.tmp");
			Features.LoadFromFile(Utils.EXEDIR + "temp.tmp");
			int FeatureCount = Features.Items.Count;
			for (int Loop = 1; Loop <= FeatureCount; Loop++)
			{
				if (Loop == 1)
				{
					Features.Items[Loop - 1].ImageIndex = FEATIND_SELECTED;
					Features.Items[Loop - 1].SelectedIndex = FEATIND_SELECTED;
				}
				else
				{
					Features.Items[Loop - 1].ImageIndex = FEATIND_NORMAL;
					Features.Items[Loop - 1].SelectedIndex = FEATIND_NORMAL;
				}
			}
			Features.Items[0].Expand(true);
			SaveFromTextFileToTextFile(SaveFile, Utils.EXEDIR + "temp.tmp");
			Unit.slFiles.LoadFromFile(Utils.EXEDIR + "temp.tmp");
			SaveFromTextFileToTextFile(SaveFile, Utils.EXEDIR + "temp.tmp");
			Unit.slShortcuts.LoadFromFile(Utils.EXEDIR + "temp.tmp");
			SaveFromTextFileToTextFile(SaveFile, Utils.EXEDIR + "temp.tmp");
			Unit.slReg.LoadFromFile(Utils.EXEDIR + "temp.tmp");
			Theme.ItemIndex = SysUtils.StrToInt(SaveFile.ReadLine());
			Maintenance.Checked = ScriptExec.StrToBool(SaveFile.ReadLine());
			Uninstall.Checked = ScriptExec.StrToBool(SaveFile.ReadLine());
			CDBuild.Checked = ScriptExec.StrToBool(SaveFile.ReadLine());
			SFXBuild.Checked = ScriptExec.StrToBool(SaveFile.ReadLine());
			WebBuild.Checked = ScriptExec.StrToBool(SaveFile.ReadLine());
			CustomBuild.Checked = ScriptExec.StrToBool(SaveFile.ReadLine());
			BuildFolder.Text = SaveFile.ReadLine();
			SaveFromTextFileToTextFile(SaveFile, Utils.EXEDIR + "temp.tmp");
			RegKeys.LoadFromFile(Utils.EXEDIR + "temp.tmp");
			int KeyCount = RegKeys.Items.Count;
			for (int Loop = 1; Loop <= KeyCount; Loop++)
			{
				if (RegKeys.Items[Loop - 1].Parent == null)
				{
					RegKeys.Items[Loop - 1].ImageIndex = REGIND_COMPUTER;
					RegKeys.Items[Loop - 1].SelectedIndex = REGIND_COMPUTER;
				}
				else
				{
					RegKeys.Items[Loop - 1].ImageIndex = REGIND_NORMAL;
					RegKeys.Items[Loop - 1].SelectedIndex = REGIND_KEY;
				}
			}
			RegKeys.Items[0].Expand(true);
			int DialogCount = DialogSelection.Items.Count;
			for (int Loop = 1; Loop <= DialogCount; Loop++)
			{
				DialogSelection[Loop - 1] = ScriptExec.StrToBool(SaveFile.ReadLine());
			}
			MainEXE.Text = SaveFile.ReadLine();
			Splash.Text = SaveFile.ReadLine();
			ReadMe.Text = SaveFile.ReadLine();
			License.Text = SaveFile.ReadLine();
			SaveFromTextFileToTextFile(SaveFile, Utils.EXEDIR + "temp.tmp");
			HTML.Items.LoadFromFile(Utils.EXEDIR + "temp.tmp");
			SaveFile.Close();
			Unit.Dirty = false;
			automate.thBuildToFolder = "";
			AdjustUIProjectChanged();
		}
		/// <summary>
		/// Copies every line of Source into Target, then writes the "$" terminator that
		/// SaveFromTextFileToTextFile stops at.
		/// </summary>
		public void AddToTextFileFromTextFile(string Source, StreamWriter Target)
		{
			StreamReader SourceFile = new StreamReader(Source);
			while (SourceFile.Peek() != -1) Target.WriteLine(SourceFile.ReadLine());
			Target.WriteLine('$');
			SourceFile.Close();
		}
		/// <summary>
		/// Copies lines from Source into a fresh Target file up to the next "$" line or the end of
		/// input. The terminator is consumed but not written, which leaves Source at the start of
		/// the next block.
		/// </summary>
		public void SaveFromTextFileToTextFile(StreamReader Source, string Target)
		{
			SysUtils.DeleteFile(Target);
			StreamWriter TargetFile = new StreamWriter(Target);
			string h = null;
			while ((Source.Peek() != -1) && (h != "$"))
			{
				h = Source.ReadLine();
				if (h != "$") TargetFile.WriteLine(h);
			}
			TargetFile.Close();
		}
		/// <summary>
		/// Ensures a trailing slash. Example: "abc" gives "abc/", "abc/" is returned unchanged, and
		/// an empty or null URL gives "".
		/// </summary>
		public string AssertURL(string URL)
		{
			string Result = "";
			if (!string.IsNullOrEmpty(URL)) if (URL[URL.Length - 1] == '/') Result = URL; else Result = URL + "/";
			return Result;
		}
		public T_W(Component AOwner) : base(AOwner)
		{
		}
	}
}
