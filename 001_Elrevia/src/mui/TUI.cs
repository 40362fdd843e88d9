/*
 * Main window form of an editor: it keeps its menu, toolbar, action, panel, list and dialog
 * components as public fields and handles a few of their events. A tab change switches the
 * notebook between its "Visual" and "Code" pages and moves an Enter-key shortcut on two commands
 * to match. Dragging from the Actions list over the Script list selects the row under the cursor.
 * Dropping passes the selected action text and the drop row to RenderInsertScript, and its result
 * decides whether the selection moves. Exit first calls IsSafeToCloseProject and ends the
 * application only if that returns true, and About shows a modal window.
 */
namespace mui
{
  #region Directives
  using Elrevia.Delphi;
  using Elrevia.Vcl;
  #endregion
  [Elrevia.Delphi.TUnitName("mui")]
  public partial class TUI : TForm
  {
    public TMainMenu MainMenu;
    public TMenuItem File1;
    public TMenuItem Exit1;
    public TMenuItem Help1;
    public TMenuItem About1;
    public TMenuItem NewProject1;
    public TMenuItem SaveProject1;
    public TMenuItem SaveProjectAs1;
    public TMenuItem N1;
    public TImageList ImageList;
    public TOpenDialog OpenProject;
    public TSaveDialog SaveProject;
    public TMenuItem OpenProject1;
    public TMenuItem Edit1;
    public TMenuItem Cut1;
    public TMenuItem Copy1;
    public TMenuItem Paste1;
    public TMenuItem Delete1;
    public TMenuItem N2;
    /// <summary>
    /// Its shortcut is set in TabSetChange: plain Enter on the code tab, and no shortcut on the
    /// visual tab.
    /// </summary>
    public TMenuItem EditAction1;
    public TMenuItem Project1;
    public TMenuItem Compile1;
    public TMenuItem Build1;
    public TMenuItem N3;
    public TMenuItem Options1;
    public TMenuItem View1;
    public TMenuItem Visual1;
    public TMenuItem Code1;
    public TMenuItem Run1;
    public TMenuItem Run2;
    public TMenuItem RunwithoutDebugging1;
    public TMenuItem N4;
    public TMenuItem Step1;
    public TMenuItem Reset1;
    public TMenuItem N5;
    public TMenuItem AddWatch1;
    public TMenuItem N6;
    public TMenuItem Watches1;
    public TMenuItem AddBreakpoint1;
    public TPanel MasterPanel;
    /// <summary>
    /// TabSetChange addresses its pages by name, "Visual" for tab 0 and "Code" for any other tab,
    /// so page names must keep those exact strings.
    /// </summary>
    public TNotebook Notebook;
    public TSplitter EditSplitter;
    public TPanel actions_panel;
    public TLabel Label1;
    /// <summary>
    /// Script accepts drags only from this control, and a drop inserts this list's currently
    /// selected item.
    /// </summary>
    public TListBox Actions;
    public TPanel script_panel;
    public TLabel Label2;
    public TCoolBar CoolBar;
    public TToolBar ToolBar;
    public TToolButton ToolButton2;
    public TToolButton ToolButton3;
    public TToolButton ToolButton4;
    public TToolButton ToolButton5;
    public TToolButton ToolButton6;
    public TToolButton ToolButton7;
    public TToolButton ToolButton1;
    public TToolButton ToolButton8;
    public TToolButton ToolButton9;
    public TToolButton ToolButton10;
    public TToolButton ToolButton11;
    public TToolButton ToolButton12;
    public TToolButton ToolButton13;
    public TToolButton ToolButton14;
    public TToolButton ToolButton15;
    public TToolButton ToolButton16;
    public TToolButton ToolButton17;
    public TMenuItem ProjectManager1;
    /// <summary>
    /// Its OnChange-style handler is TabSetChange, where index 0 means the visual page and every
    /// other index means the code page.
    /// </summary>
    public Elrevia.Vcl.Tabs.TTabSet TabSet;
    public TPanel LeftDockPanel;
    public TPanel RightDockPanel;
    public TSplitter SplitterLeft;
    public TSplitter SplitterRight;
    public TSplitter SplitterBottom;
    public TPanel BottomDockPanel;
    public TToolBar ToolBar3;
    public TComboBox Layouts;
    public TToolButton ToolButton18;
    public TToolButton ToolButton20;
    public TMenuItem Layouts1;
    public TMenuItem SaveCurrentLayout1;
    public TMenuItem Delete2;
    public TPopupMenu ScriptPopup;
    public TMenuItem Cut2;
    public TMenuItem Copy2;
    public TMenuItem Paste2;
    public TMenuItem Delete3;
    public TMenuItem N7;
    public TMenuItem MoveUo1;
    public TMenuItem MoveDown1;
    public TMenuItem N8;
    public TMenuItem CommentOutIn1;
    public TMenuItem N9;
    public TMenuItem MoveUo2;
    public TMenuItem MoveDown2;
    public TMenuItem N10;
    public TMenuItem CommentOutIn2;
    public TMenuItem ools1;
    public TMenuItem OpenBuildFolde1;
    public TMenuItem StartDialogEditor1;
    public TMenuItem N11;
    public TMenuItem PlugIns1;
    public TToolButton ToolButton19;
    public TToolButton ToolButton21;
    public TToolButton ToolButton22;
    public TToolButton ToolButton23;
    public TFindDialog FindDialog;
    public TMenuItem Find1;
    public TMenuItem N12;
    /// <summary>
    /// Drop target for items dragged from Actions; during such a drag its ItemIndex follows the row
    /// under the cursor.
    /// </summary>
    public TListBox Script;
    public TMenuItem N13;
    public TMenuItem DialogSampler1;
    public TMenuItem Classic1;
    public TMenuItem Modern1;
    public TMenuItem Attractive1;
    public TMenuItem Impact1;
    public TMenuItem ProjectWizard1;
    public TMenuItem Win32Application1;
    public TMenuItem NETApplication1;
    public TMenuItem N14;
    public TMenuItem Other1;
    public TToolButton ToolButton24;
    public TTimer NewShowTimer;
    public TMenuItem itaniumDialogSampler1;
    public TMenuItem Feedback1;
    public TMenuItem N15;
    public TMenuItem Options2;
    public TMenuItem EmeraldDialogSampler1;
    public TMenuItem BatchBuild1;
    public TTimer TimerMaximize;
    public TMenuItem Reopen;
    public TMenuItem N16;
    public TMenuItem Contents1;
    public TMenuItem StartTranslator1;
    public TMenuItem N17;
    public TMenuItem Licensing1;
    public TMenuItem SyteTorontheWeb1;
    public TMenuItem ValidatePackage1;
    public TToolButton ToolButton25;
    public TActionManager ActionManager;
    public TActionMainMenuBar ActionMainMenuBar;
    public TAction Action1;
    /// <summary>
    /// Gets the same shortcut as EditAction1 in TabSetChange, so the menu item and this action stay
    /// bound to the same key.
    /// </summary>
    public TAction Action2;
    public TAction Action3;
    public TAction Action4;
    public TAction Action5;
    public TAction Action6;
    public TAction Action7;
    public TAction Action8;
    public TAction Action9;
    public TAction Action10;
    public TAction Action11;
    public TAction Action12;
    public TAction Action13;
    public TAction Action14;
    public TAction Action15;
    public TAction Action16;
    public TAction Action17;
    public TAction Action18;
    public TAction Action19;
    public TAction Action20;
    public TAction Action21;
    public TAction Action22;
    public TAction Action23;
    public TAction Action24;
    public TAction Action25;
    public TAction Action26;
    public TAction Action27;
    public TAction Action28;
    public TAction Action29;
    public TAction Action30;
    public TAction Action31;
    public TAction Action32;
    public TAction Action33;
    public TAction Action34;
    public TAction Action35;
    public TAction Action36;
    public TAction Action37;
    public TAction Action38;
    public TAction Action39;
    public TAction Action40;
    public TAction Action41;
    public TAction Action42;
    public TAction Action43;
    public TAction Action44;
    public TAction Action45;
    public TAction Action46;
    public TAction Action47;
    public TAction Action48;
    public TAction Action49;
    public TAction Action50;
    public TAction Action51;
    public TAction Action52;
    public TAction Action53;
    public TAction Action54;
    public TAction Action55;
    public TAction Action56;
    public TAction Action57;
    public TAction Action58;
    public TAction Action59;
    public TAction Action60;
    public TAction Action61;
    public TAction Action62;
    public TAction Action63;
    public TCustomizeDlg CustomizeDlg;
    public TAction Action64;
    public TAction Action65;
    public TPanel VisualPanel;
    public TSplitter VisualSplitter;
    public TPanel VisualRightPanel;
    public TPanel VisualLeftPanel;
    public TNotebook VisualNotebook;
    public TShape Shape1;
    public TMenuItem BejeweledDialogSampler1;
    public TAction Action66;
    public TMenuItem PlainDialogSampler1;
    public TAction Action67;
    public TImageList ImageListEx;
    public TPanel PanelTop;
    public TImage ImageTop;
    public TLabel LabelTop;
    public TImage Image6;
    public TImage Image5;
    public TPanel PanelBottom;
    public TImage Image4;
    public TImage Image3;
    public TLabel LabelTopRight;
    public TLabel Label3;
    public TLabel Label8;
    public TEdit Manufacturer;
    public TLabel Label9;
    public TEdit ProductName;
    public TLabel Label11;
    public TEdit ProductVersion;
    public TLabel Label10;
    public TEdit ProductCode;
    public TButton Button4;
    public TLabel Label13;
    public TComboBox Language;
    public TLabel Label7;
    public TEdit Revision;
    public TButton Button5;
    public TLabel Label5;
    public TImage Image8;
    public TImage Image1;
    public TButton Button1;
    public TLabel Label6;
    public TLabel Label4;
    public TLabel Label14;
    public TEdit Title;
    public TLabel Label15;
    public TEdit Subject;
    public TLabel Label16;
    public TEdit Author;
    public TLabel Label17;
    public TEdit zComments;
    public TLabel Label18;
    public TLabel Label23;
    public TEdit arPublisher;
    public TLabel Label12;
    public TEdit arContact;
    public TLabel Label21;
    public TEdit arHelpLink;
    public TLabel Label22;
    public TEdit arUpdates;
    public TLabel Label24;
    public TEdit arComments;
    public TLabel Label20;
    public TTreeView Features;
    public TBitBtn NewFeature;
    public TBitBtn RenameFeature;
    public TBitBtn DeleteFeature;
    public TImageList FeatureImages;
    public TLabel FeaturesTextCaption;
    public TLabel Label25;
    public TMemo FeaturesText;
    public TPopupMenu FeaturesPopup;
    public TMenuItem ComponentisSelected1;
    public TMenuItem FeatureisInitiallyDeselected1;
    public TLabel Label26;
    public TImageList FileImages;
    public TPopupMenu FilesPopup;
    public TMenuItem DeleteFiles1;
    public TMenuItem EditFiles1;
    public TMenuItem N18;
    public TMenuItem AddFiles1;
    public TOpenDialog FilesAddDialog;
    public TMenuItem N19;
    public TMenuItem AddNewFolder1;
    public TPanel FileControlsPanel;
    public TPanel FileControlsTargetPanel;
    public TSplitter Splitter1;
    public TTreeView Folders;
    public TListView Files;
    public TPanel FileControlsTargetPanelTopSubPanel;
    public TLabel Label19;
    public TComboBoxEx FilesFeatures;
    public TPanel FileControlsSourcePanel;
    public TSplitter Splitter3;
    public TPopupMenu PopupSourceItems;
    public TMenuItem RefreshViews1;
    public TMenuItem N20;
    public TMenuItem SortbyName1;
    public TMenuItem SortbyType1;
    public TSplitter Splitter2;
    public TPanel FilesControlSourcePanelBottomLeft;
    public TPanel FilesControlSourcePanelBottomRight;
    public TTreeView SourceFolders;
    public TListView SourceFiles;
    public TPanel Panel1;
    public TBitBtn BitBtn1;
    public TPanel Panel2;
    public TBitBtn BitBtn2;
    public TLabel Label28;
    public TPanel Panel3;
    public TSplitter Splitter4;
    public TPanel Panel4;
    public TSplitter Splitter5;
    public TTreeView RegTargetTree;
    public TListView RegTargetList;
    public TPanel Panel5;
    public TLabel Label29;
    public TComboBoxEx RegistryFeatures;
    public TPanel Panel6;
    public TSplitter Splitter6;
    public TPanel Panel7;
    public TTreeView RegSourceTree;
    public TPanel Panel8;
    public TBitBtn BitBtn3;
    public TPanel Panel9;
    public TListView RegSourceList;
    public TPanel Panel10;
    public TBitBtn BitBtn4;
    public TImageList RegImages;
    public TPopupMenu RegistryPopup;
    public TMenuItem MenuItem3;
    public TMenuItem MenuItem4;
    public TMenuItem MenuItem5;
    public TMenuItem MenuItem6;
    public TMenuItem NewValue1;
    public TPopupMenu PopupRegSourceItems;
    public TMenuItem MenuItem1;
    public TCategoryButtons Categories;
    /// <summary>
    /// Terminates the application only when IsSafeToCloseProject returns true; on false this
    /// handler does nothing more and the form stays open.
    /// </summary>
    public void Exit1Click(object Sender)
    {
      if (IsSafeToCloseProject())
      {
        Elrevia.Vcl.Units.Forms.Application.Terminate();
      }
    }
    
    /// <summary>
    /// ShowModal blocks, so this handler returns only after the about form is closed.
    /// </summary>
    public void About1Click(object Sender)
    {
      maboutent.Units.maboutent.about.ShowModal();
    }
    
    /// <summary>
    /// AllowChange is set to true before anything else, so no tab switch is ever refused here. Tab
    /// 0 selects the "Visual" page and clears the shortcuts on EditAction1 and Action2. Every other
    /// index, for example 1 or 3, selects "Code" and binds both to Enter.
    /// </summary>
    public void TabSetChange(object Sender, int NewTab, ref bool AllowChange)
    {
      AllowChange = true;
      if (NewTab == 0)
      {
        Notebook.ActivePage = "Visual";
        // ShortCut(0, empty shift state) yields no shortcut, so Enter is not taken by these
        // commands while the visual page is active.
        EditAction1.ShortCut = Elrevia.Vcl.Units.Menus.ShortCut(0, (TShiftState)(0));
        Action2.ShortCut = Elrevia.Vcl.Units.Menus.ShortCut(0, (TShiftState)(0));
        // Runs after the page switch and the shortcut changes, so the visual UI is adjusted with
        // the "Visual" page already active.
        AdjustVisualUI();
      }
      else
      {
        Notebook.ActivePage = "Code";
        // Key code 13 with an empty shift state is plain Enter; both the menu item and the action
        // get it, so either one answers the same key on the code page.
        EditAction1.ShortCut = Elrevia.Vcl.Units.Menus.ShortCut(13, (TShiftState)(0));
        Action2.ShortCut = Elrevia.Vcl.Units.Menus.ShortCut(13, (TShiftState)(0));
      }
    }
    
    /// <summary>
    /// When Source or Script is null, Accept keeps whatever value the caller passed in. Otherwise
    /// it is true only when the drag comes from the Actions list, so drags from any other control
    /// are refused.
    /// </summary>
    public void ScriptDragOver(object Sender, object Source, int X, int Y, TDragState State, ref bool Accept)
    {
      if ((Source != null) && (Script != null))
      {
        Accept = Equals(Source, Actions);
        if (Accept)
        {
          // Builds a point from the client coordinates and selects the Script row under it, so the
          // current selection shows where the drop will land.
          TPoint point;
          point.X = X;
          point.Y = Y;
          Script.ItemIndex = Script.ItemAtPos(point, false);
        }
      }
    }
    
    /// <summary>
    /// Expects the drop to have passed ScriptDragOver, so the source is the Actions list. It also
    /// expects Actions to have a selected item, because that item's text is read by ItemIndex
    /// without a check.
    /// </summary>
    public void ScriptDragDrop(object Sender, object Source, int X, int Y)
    {
      TPoint point;
      point.X = X;
      point.Y = Y;
      // The row under the drop point is computed here for RenderInsertScript, and it is computed
      // again below for the selection.
      if (RenderInsertScript(Actions.Items[Actions.ItemIndex], Script.ItemAtPos(point, false)))
      {
        // The selection moves to the drop row only when RenderInsertScript returns true; on false,
        // the row last selected during the drag stays selected.
        Script.ItemIndex = Script.ItemAtPos(point, false);
      }
    }
    
    public void NewProject1Click(object Sender)
    {        
    }
  }
}
