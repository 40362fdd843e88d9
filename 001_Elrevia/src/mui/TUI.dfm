object UI: TUI
  Left = 0
  Top = 0
  Caption = 'SyteTor'
  ClientHeight = 680
  ClientWidth = 1000
  Color = clBtnFace
  Font.Charset = DEFAULT_CHARSET
  Font.Color = clWindowText
  Font.Height = -11
  Font.Name = 'Tahoma'
  Font.Style = []
  KeyPreview = True
  OldCreateOrder = False
  Position = poScreenCenter
  OnClose = FormClose
  OnCloseQuery = FormCloseQuery
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  OnShow = FormShow
  PixelsPerInch = 96
  TextHeight = 13
  object ActionMainMenuBar: TActionMainMenuBar
    Left = 0
    Top = 0
    Align = alTop
    Width = 1000
    Height = 24
    ActionManager = ActionManager
    Caption = 'ActionMainMenuBar'
  end
  object CoolBar: TCoolBar
    Left = 0
    Top = 24
    Width = 1000
    Height = 30
    Align = alTop
    Bands = <
      item
        Control = ToolBar
        ImageIndex = -1
        MinHeight = 26
        Width = 700
      end
      item
        Break = False
        Control = ToolBar3
        ImageIndex = -1
        MinHeight = 26
        Width = 280
      end>
    object ToolBar: TToolBar
      Left = 9
      Top = 0
      Width = 700
      Height = 26
      AutoSize = True
      Caption = 'Standard'
      Images = ImageList
      ShowCaptions = True
      List = True
      TabOrder = 0
      object ToolButton2: TToolButton
        Left = 0
        Top = 0
        Action = Action1
      end
      object ToolButton3: TToolButton
        Left = 24
        Top = 0
        Action = Action10
      end
      object ToolButton4: TToolButton
        Left = 48
        Top = 0
        Action = Action3
      end
      object ToolButton5: TToolButton
        Left = 72
        Top = 0
        Width = 8
        Style = tbsSeparator
      end
      object ToolButton6: TToolButton
        Left = 96
        Top = 0
        Action = Action6
      end
      object ToolButton7: TToolButton
        Left = 120
        Top = 0
        Action = Action7
      end
      object ToolButton1: TToolButton
        Left = 144
        Top = 0
        Action = Action8
      end
      object ToolButton8: TToolButton
        Left = 168
        Top = 0
        Action = Action9
      end
      object ToolButton9: TToolButton
        Left = 192
        Top = 0
        Width = 8
        Style = tbsSeparator
      end
      object ToolButton10: TToolButton
        Left = 216
        Top = 0
        Action = Action22
      end
      object ToolButton11: TToolButton
        Left = 240
        Top = 0
        Action = Action11
      end
      object ToolButton12: TToolButton
        Left = 264
        Top = 0
        Width = 8
        Style = tbsSeparator
      end
      object ToolButton13: TToolButton
        Left = 288
        Top = 0
        Action = Action27
      end
      object ToolButton14: TToolButton
        Left = 312
        Top = 0
        Action = Action30
      end
      object ToolButton15: TToolButton
        Left = 336
        Top = 0
        Action = Action31
      end
      object ToolButton16: TToolButton
        Left = 360
        Top = 0
        Action = Action33
      end
      object ToolButton17: TToolButton
        Left = 384
        Top = 0
        Action = Action32
      end
      object ToolButton19: TToolButton
        Left = 408
        Top = 0
        Action = Action16
      end
      object ToolButton21: TToolButton
        Left = 432
        Top = 0
        Action = Action17
      end
      object ToolButton22: TToolButton
        Left = 456
        Top = 0
        Action = Action18
      end
      object ToolButton23: TToolButton
        Left = 480
        Top = 0
        Action = Action19
      end
      object ToolButton24: TToolButton
        Left = 504
        Top = 0
        Action = Action15
      end
      object ToolButton25: TToolButton
        Left = 528
        Top = 0
        Action = Action26
      end
    end
    object ToolBar3: TToolBar
      Left = 720
      Top = 0
      Width = 270
      Height = 26
      Caption = 'Layouts'
      Indent = 204
      TabOrder = 1
      object Layouts: TComboBox
        Left = 0
        Top = 2
        Width = 200
        Height = 21
        Style = csDropDownList
        ItemHeight = 13
        TabOrder = 0
        OnChange = LayoutsChange
      end
      object ToolButton18: TToolButton
        Left = 204
        Top = 0
        Action = Action20
      end
      object ToolButton20: TToolButton
        Left = 228
        Top = 0
        Action = Action21
      end
    end
  end
  object LeftDockPanel: TPanel
    Align = alLeft
    AutoSize = True
    BevelOuter = bvNone
    DockSite = True
    Tag = 1
    TabOrder = 0
    Width = 0
    OnDockDrop = LeftDockPanelDockDrop
    OnDockOver = DockPanelDockOver
    OnUnDock = LeftDockPanelUnDock
  end
  object SplitterLeft: TSplitter
    Align = alLeft
    Width = 3
    Visible = False
  end
  object RightDockPanel: TPanel
    Align = alRight
    AutoSize = True
    BevelOuter = bvNone
    DockSite = True
    Tag = 3
    TabOrder = 0
    Width = 0
    OnDockDrop = RightDockPanelDockDrop
    OnDockOver = DockPanelDockOver
    OnUnDock = RightDockPanelUnDock
  end
  object SplitterRight: TSplitter
    Align = alRight
    Width = 3
    Visible = False
  end
  object BottomDockPanel: TPanel
    Align = alBottom
    AutoSize = True
    BevelOuter = bvNone
    DockSite = True
    Tag = 2
    TabOrder = 0
    Height = 0
    OnDockDrop = BottomDockPanelDockDrop
    OnDockOver = DockPanelDockOver
    OnUnDock = BottomDockPanelUnDock
  end
  object SplitterBottom: TSplitter
    Align = alBottom
    Height = 3
    Visible = False
  end
  object MasterPanel: TPanel
    Align = alClient
    BevelOuter = bvNone
    TabOrder = 0
    object TabSet: TTabSet
      Align = alBottom
      Height = 21
      Font.Charset = DEFAULT_CHARSET
      Font.Color = clWindowText
      Font.Height = -11
      Font.Name = 'Tahoma'
      Font.Style = []
      Tabs.Strings = (
        'Visual'
        'Code')
      TabIndex = 0
      OnChange = TabSetChange
    end
    object Notebook: TNotebook
      Align = alClient
      TabOrder = 0
      object TPage
        Left = 0
        Top = 0
        Caption = 'Visual'
        object VisualPanel: TPanel
          Align = alClient
          BevelOuter = bvNone
          TabOrder = 0
          object VisualLeftPanel: TPanel
            Align = alLeft
            BevelOuter = bvNone
            TabOrder = 0
            Width = 170
            object Categories: TCategoryButtons
              Align = alClient
              ButtonHeight = 24
              ButtonWidth = 150
              Categories = <
                item
                  Caption = 'Design'
                  Color = 15400959
                  Collapsed = False
                  Items = <
                    item
                      Caption = 'Project Properties'
                    end
                    item
                      Caption = 'Summary Information'
                    end
                    item
                      Caption = 'Add-Remove Programs'
                    end
                    item
                      Caption = 'Features'
                    end
                    item
                      Caption = 'Files'
                    end
                    item
                      Caption = 'Registry'
                    end>
                end>
              TabOrder = 0
              OnButtonClicked = CategoriesButtonClicked
            end
          end
          object VisualSplitter: TSplitter
            Left = 170
            Align = alLeft
            Width = 3
          end
          object VisualRightPanel: TPanel
            Align = alClient
            BevelOuter = bvNone
            TabOrder = 0
            object PanelTop: TPanel
              Align = alTop
              BevelOuter = bvNone
              TabOrder = 0
              Height = 48
              Color = clWhite
              ParentBackground = False
              object ImageTop: TImage
                Left = 8
                Top = 8
                Width = 32
                Height = 32
              end
              object Image6: TImage
                Left = 44
                Top = 8
                Width = 16
                Height = 16
              end
              object Image5: TImage
                Left = 64
                Top = 8
                Width = 16
                Height = 16
              end
              object LabelTop: TLabel
                Left = 48
                Top = 12
                Width = 400
                Height = 24
                AutoSize = False
                Caption = 'Project Properties'
                Font.Height = -16
                Font.Style = [fsBold]
                ParentFont = False
              end
              object LabelTopRight: TLabel
                Left = 600
                Top = 14
                Width = 200
                Height = 13
                Caption = ''
              end
            end
            object Shape1: TShape
              Align = alTop
              Height = 1
              Pen.Color = clBtnShadow
            end
            object VisualNotebook: TNotebook
              Align = alClient
              TabOrder = 1
              object TPage
                Left = 0
                Top = 0
                Caption = 'Project Properties'
                object Label3: TLabel
                  Left = 16
                  Top = 8
                  Width = 500
                  Height = 13
                  Caption = 'Specify the product details that identify this setup.'
                end
                object Label8: TLabel
                  Left = 16
                  Top = 40
                  Width = 100
                  Height = 13
                  Caption = 'Manufacturer:'
                end
                object Manufacturer: TEdit
                  Left = 140
                  Top = 36
                  Width = 300
                  Height = 21
                  TabOrder = 0
                  OnChange = StaticPropertyChange
                end
                object Label9: TLabel
                  Left = 16
                  Top = 70
                  Width = 100
                  Height = 13
                  Caption = 'Product Name:'
                end
                object ProductName: TEdit
                  Left = 140
                  Top = 66
                  Width = 300
                  Height = 21
                  TabOrder = 1
                  OnChange = StaticPropertyChange
                end
                object Label11: TLabel
                  Left = 16
                  Top = 100
                  Width = 100
                  Height = 13
                  Caption = 'Product Version:'
                end
                object ProductVersion: TEdit
                  Left = 140
                  Top = 96
                  Width = 300
                  Height = 21
                  TabOrder = 2
                  OnChange = StaticPropertyChange
                end
                object Label10: TLabel
                  Left = 16
                  Top = 130
                  Width = 100
                  Height = 13
                  Caption = 'Product Code:'
                end
                object ProductCode: TEdit
                  Left = 140
                  Top = 126
                  Width = 300
                  Height = 21
                  TabOrder = 3
                  OnChange = StaticPropertyChange
                end
                object Label7: TLabel
                  Left = 16
                  Top = 160
                  Width = 100
                  Height = 13
                  Caption = 'Revision Code:'
                end
                object Revision: TEdit
                  Left = 140
                  Top = 156
                  Width = 300
                  Height = 21
                  TabOrder = 4
                  OnChange = StaticPropertyChange
                end
                object Button4: TButton
                  Left = 448
                  Top = 126
                  Width = 75
                  Height = 23
                  Caption = 'New &GUID'
                  TabOrder = 5
                  OnClick = Button4Click
                end
                object Button5: TButton
                  Left = 448
                  Top = 156
                  Width = 75
                  Height = 23
                  Caption = 'New G&UID'
                  TabOrder = 6
                  OnClick = Button5Click
                end
                object Label13: TLabel
                  Left = 16
                  Top = 196
                  Width = 100
                  Height = 13
                  Caption = 'Language:'
                end
                object Language: TComboBox
                  Left = 140
                  Top = 192
                  Width = 300
                  Height = 21
                  Style = csDropDownList
                  ItemHeight = 13
                  TabOrder = 7
                  OnChange = StaticPropertyChange
                end
                object Label5: TLabel
                  Left = 36
                  Top = 232
                  Width = 400
                  Height = 13
                  Caption = 'Translate the setup into other languages with the Translator.'
                end
                object Image8: TImage
                  Left = 16
                  Top = 230
                  Width = 16
                  Height = 16
                end
                object Image1: TImage
                  Left = 16
                  Top = 260
                  Width = 16
                  Height = 16
                end
                object Button1: TButton
                  Left = 36
                  Top = 256
                  Width = 120
                  Height = 23
                  Caption = 'Start &Translator'
                  TabOrder = 8
                  OnClick = Button1Click
                end
                object Label6: TLabel
                  Left = 164
                  Top = 260
                  Width = 300
                  Height = 13
                  Caption = 'Opens the Translator on this project.'
                end
                object Label4: TLabel
                  Left = 16
                  Top = 300
                  Width = 300
                  Height = 13
                  Caption = 'Changes are saved with the project.'
                end
              end
              object TPage
                Left = 0
                Top = 0
                Caption = 'Summary Information'
                object Label18: TLabel
                  Left = 16
                  Top = 8
                  Width = 500
                  Height = 13
                  Caption = 'Summary information of the Windows Installer package.'
                end
                object Label14: TLabel
                  Left = 16
                  Top = 40
                  Width = 100
                  Height = 13
                  Caption = 'Title:'
                end
                object Title: TEdit
                  Left = 140
                  Top = 36
                  Width = 300
                  Height = 21
                  TabOrder = 0
                  OnChange = StaticPropertyChange
                end
                object Label15: TLabel
                  Left = 16
                  Top = 70
                  Width = 100
                  Height = 13
                  Caption = 'Subject:'
                end
                object Subject: TEdit
                  Left = 140
                  Top = 66
                  Width = 300
                  Height = 21
                  TabOrder = 1
                  OnChange = StaticPropertyChange
                end
                object Label16: TLabel
                  Left = 16
                  Top = 100
                  Width = 100
                  Height = 13
                  Caption = 'Author:'
                end
                object Author: TEdit
                  Left = 140
                  Top = 96
                  Width = 300
                  Height = 21
                  TabOrder = 2
                  OnChange = StaticPropertyChange
                end
                object Label17: TLabel
                  Left = 16
                  Top = 130
                  Width = 100
                  Height = 13
                  Caption = 'Comments:'
                end
                object zComments: TEdit
                  Left = 140
                  Top = 126
                  Width = 300
                  Height = 21
                  TabOrder = 3
                  OnChange = StaticPropertyChange
                end
              end
              object TPage
                Left = 0
                Top = 0
                Caption = 'Add-Remove Programs'
                object Label20: TLabel
                  Left = 16
                  Top = 8
                  Width = 500
                  Height = 13
                  Caption = 'Support information shown in Add/Remove Programs.'
                end
                object Label23: TLabel
                  Left = 16
                  Top = 40
                  Width = 100
                  Height = 13
                  Caption = 'Publisher:'
                end
                object arPublisher: TEdit
                  Left = 140
                  Top = 36
                  Width = 300
                  Height = 21
                  TabOrder = 0
                  OnChange = StaticPropertyChange
                end
                object Label12: TLabel
                  Left = 16
                  Top = 70
                  Width = 100
                  Height = 13
                  Caption = 'Contact:'
                end
                object arContact: TEdit
                  Left = 140
                  Top = 66
                  Width = 300
                  Height = 21
                  TabOrder = 1
                  OnChange = StaticPropertyChange
                end
                object Label21: TLabel
                  Left = 16
                  Top = 100
                  Width = 100
                  Height = 13
                  Caption = 'Help Link:'
                end
                object arHelpLink: TEdit
                  Left = 140
                  Top = 96
                  Width = 300
                  Height = 21
                  TabOrder = 2
                  OnChange = StaticPropertyChange
                end
                object Label22: TLabel
                  Left = 16
                  Top = 130
                  Width = 100
                  Height = 13
                  Caption = 'Updates URL:'
                end
                object arUpdates: TEdit
                  Left = 140
                  Top = 126
                  Width = 300
                  Height = 21
                  TabOrder = 3
                  OnChange = StaticPropertyChange
                end
                object Label24: TLabel
                  Left = 16
                  Top = 160
                  Width = 100
                  Height = 13
                  Caption = 'Comments:'
                end
                object arComments: TEdit
                  Left = 140
                  Top = 156
                  Width = 300
                  Height = 21
                  TabOrder = 4
                  OnChange = StaticPropertyChange
                end
              end
              object TPage
                Left = 0
                Top = 0
                Caption = 'Features'
                object Label25: TLabel
                  Left = 16
                  Top = 8
                  Width = 500
                  Height = 13
                  Caption = 'Features of the setup; the components of each feature are defined in the script.'
                end
                object Features: TTreeView
                  Left = 16
                  Top = 32
                  Width = 300
                  Height = 300
                  HideSelection = False
                  Images = FeatureImages
                  Indent = 19
                  PopupMenu = FeaturesPopup
                  ReadOnly = False
                  TabOrder = 0
                  OnChange = FeaturesChange
                  OnEdited = FeaturesEdited
                  OnEditing = FeaturesEditing
                  OnMouseUp = FeaturesMouseUp
                  Items.Data = {
                    01000000250000000000000000000000FFFFFFFFFFFFFFFF0000000000000000
                    0C416C6C204665617475726573}
                end
                object NewFeature: TBitBtn
                  Left = 324
                  Top = 32
                  Width = 90
                  Height = 25
                  Caption = '&New'
                  TabOrder = 1
                  OnClick = NewFeatureClick
                end
                object RenameFeature: TBitBtn
                  Left = 324
                  Top = 62
                  Width = 90
                  Height = 25
                  Caption = '&Rename'
                  TabOrder = 2
                  OnClick = RenameFeatureClick
                end
                object DeleteFeature: TBitBtn
                  Left = 324
                  Top = 92
                  Width = 90
                  Height = 25
                  Caption = '&Delete'
                  TabOrder = 3
                  OnClick = DeleteFeatureClick
                end
                object FeaturesTextCaption: TLabel
                  Left = 16
                  Top = 340
                  Width = 300
                  Height = 13
                  Caption = 'Description:'
                end
                object FeaturesText: TMemo
                  Left = 16
                  Top = 356
                  Width = 398
                  Height = 60
                  TabOrder = 4
                  OnChange = FeaturesTextChange
                end
              end
              object TPage
                Left = 0
                Top = 0
                Caption = 'Files'
                object FileControlsPanel: TPanel
                  Align = alClient
                  BevelOuter = bvNone
                  TabOrder = 0
                  object Label26: TLabel
                    Align = alTop
                    Height = 13
                    Caption = ' Files installed on the target system (top) and the files of this computer (bottom).'
                  end
                  object FileControlsTargetPanel: TPanel
                    Align = alTop
                    BevelOuter = bvNone
                    TabOrder = 0
                    Height = 220
                    object FileControlsTargetPanelTopSubPanel: TPanel
                      Align = alTop
                      BevelOuter = bvNone
                      TabOrder = 0
                      Height = 28
                      object Label19: TLabel
                        Left = 4
                        Top = 6
                        Width = 60
                        Height = 13
                        Caption = 'Feature:'
                      end
                      object FilesFeatures: TComboBoxEx
                        Left = 70
                        Top = 2
                        Width = 250
                        Height = 22
                        TabOrder = 0
                        OnChange = FilesFeaturesChange
                      end
                    end
                    object Folders: TTreeView
                      Align = alLeft
                      Width = 200
                      HideSelection = False
                      Indent = 19
                      ReadOnly = True
                      TabOrder = 0
                      Images = FileImages
                      PopupMenu = FilesPopup
                      OnChange = FoldersChange
                      Items.Data = {
                        010000002C0000000000000000000000FFFFFFFFFFFFFFFF0000000000000000
                        1344657374696E6174696F6E20466F6C64657273}
                    end
                    object Splitter1: TSplitter
                      Left = 200
                      Align = alLeft
                      Width = 3
                    end
                    object Files: TListView
                      Align = alClient
                      Columns = <
                        item
                          Caption = 'Name'
                          Width = 160
                        end
                        item
                          Caption = 'Location'
                          Width = 200
                        end>
                      HideSelection = False
                      MultiSelect = True
                      ReadOnly = True
                      RowSelect = True
                      TabOrder = 1
                      ViewStyle = vsReport
                      SmallImages = FileImages
                      PopupMenu = FilesPopup
                      OnDblClick = FilesDblClick
                      OnKeyPress = FilesKeyPress
                    end
                  end
                  object Panel1: TPanel
                    Top = 236
                    Align = alTop
                    BevelOuter = bvNone
                    TabOrder = 0
                    Height = 32
                    OnResize = Panel1Resize
                    object BitBtn1: TBitBtn
                      Left = 200
                      Top = 4
                      Width = 90
                      Height = 25
                      Caption = '&Add Folder'
                      TabOrder = 0
                      OnClick = BitBtn1Click
                    end
                  end
                  object Splitter2: TSplitter
                    Top = 233
                    Align = alTop
                    Height = 3
                  end
                  object FileControlsSourcePanel: TPanel
                    Align = alClient
                    BevelOuter = bvNone
                    TabOrder = 0
                    object SourceFolders: TTreeView
                      Align = alLeft
                      Width = 200
                      HideSelection = False
                      Indent = 19
                      ReadOnly = True
                      TabOrder = 0
                      Images = FileImages
                      PopupMenu = PopupSourceItems
                      OnChange = SourceFoldersChange
                      OnExpanding = SourceFoldersExpanding
                    end
                    object Splitter3: TSplitter
                      Left = 200
                      Align = alLeft
                      Width = 3
                    end
                    object SourceFiles: TListView
                      Align = alClient
                      Columns = <
                        item
                          Caption = 'Name'
                          Width = 160
                        end
                        item
                          Caption = 'Location'
                          Width = 200
                        end>
                      HideSelection = False
                      MultiSelect = True
                      ReadOnly = True
                      RowSelect = True
                      SortType = stText
                      TabOrder = 1
                      ViewStyle = vsReport
                      SmallImages = FileImages
                      PopupMenu = PopupSourceItems
                      OnChange = SourceFilesChange
                    end
                    object FilesControlSourcePanelBottomLeft: TPanel
                      Align = alBottom
                      BevelOuter = bvNone
                      TabOrder = 0
                      Height = 2
                    end
                    object FilesControlSourcePanelBottomRight: TPanel
                      Align = alBottom
                      BevelOuter = bvNone
                      TabOrder = 0
                      Height = 2
                    end
                  end
                  object Panel2: TPanel
                    Align = alBottom
                    BevelOuter = bvNone
                    TabOrder = 0
                    Height = 32
                    OnResize = Panel2Resize
                    object BitBtn2: TBitBtn
                      Left = 200
                      Top = 4
                      Width = 90
                      Height = 25
                      Caption = 'Add &Files'
                      TabOrder = 0
                      OnClick = BitBtn2Click
                    end
                  end
                end
              end
              object TPage
                Left = 0
                Top = 0
                Caption = 'Registry'
                object Label28: TLabel
                  Align = alTop
                  Height = 13
                  Caption = ' Registry keys and values written on the target system (top) and the registry of this computer (bottom).'
                end
                object Panel3: TPanel
                  Align = alTop
                  BevelOuter = bvNone
                  TabOrder = 0
                  Height = 220
                  object Panel5: TPanel
                    Align = alTop
                    BevelOuter = bvNone
                    TabOrder = 0
                    Height = 28
                    object Label29: TLabel
                      Left = 4
                      Top = 6
                      Width = 60
                      Height = 13
                      Caption = 'Feature:'
                    end
                    object RegistryFeatures: TComboBoxEx
                      Left = 70
                      Top = 2
                      Width = 250
                      Height = 22
                      TabOrder = 0
                      OnChange = RegistryFeaturesChange
                    end
                  end
                  object Panel4: TPanel
                    Align = alClient
                    BevelOuter = bvNone
                    TabOrder = 0
                    object RegTargetTree: TTreeView
                      Align = alLeft
                      Width = 200
                      HideSelection = False
                      Indent = 19
                      ReadOnly = True
                      TabOrder = 0
                      Images = RegImages
                      PopupMenu = RegistryPopup
                      OnChange = RegTargetTreeChange
                      Items.Data = {
                        010000002D0000000000000000000000FFFFFFFFFFFFFFFF0000000000000000
                        1444657374696E6174696F6E205265676973747279}
                    end
                    object Splitter5: TSplitter
                      Left = 200
                      Align = alLeft
                      Width = 3
                    end
                    object RegTargetList: TListView
                      Align = alClient
                      Columns = <
                        item
                          Caption = 'Name'
                          Width = 160
                        end
                        item
                          Caption = 'Data'
                          Width = 200
                        end>
                      HideSelection = False
                      MultiSelect = True
                      ReadOnly = True
                      RowSelect = True
                      TabOrder = 1
                      ViewStyle = vsReport
                      SmallImages = RegImages
                      PopupMenu = RegistryPopup
                      OnDblClick = RegTargetListDblClick
                      OnKeyPress = RegTargetListKeyPress
                    end
                  end
                end
                object Panel8: TPanel
                  Top = 236
                  Align = alTop
                  BevelOuter = bvNone
                  TabOrder = 0
                  Height = 32
                  OnResize = Panel8Resize
                  object BitBtn3: TBitBtn
                    Left = 200
                    Top = 4
                    Width = 90
                    Height = 25
                    Caption = 'Add &Key'
                    TabOrder = 0
                    OnClick = BitBtn3Click
                  end
                end
                object Splitter4: TSplitter
                  Top = 233
                  Align = alTop
                  Height = 3
                end
                object Panel6: TPanel
                  Align = alClient
                  BevelOuter = bvNone
                  TabOrder = 0
                  object Panel7: TPanel
                    Align = alLeft
                    BevelOuter = bvNone
                    TabOrder = 0
                    Width = 200
                    object RegSourceTree: TTreeView
                      Align = alClient
                      HideSelection = False
                      Images = RegImages
                      Indent = 19
                      ReadOnly = True
                      PopupMenu = PopupRegSourceItems
                      TabOrder = 0
                      OnChange = RegSourceTreeChange
                      OnExpanding = RegSourceTreeExpanding
                    end
                  end
                  object Splitter6: TSplitter
                    Left = 200
                    Align = alLeft
                    Width = 3
                  end
                  object Panel9: TPanel
                    Align = alClient
                    BevelOuter = bvNone
                    TabOrder = 0
                    object RegSourceList: TListView
                      Align = alClient
                      Columns = <
                        item
                          Caption = 'Name'
                          Width = 160
                        end
                        item
                          Caption = 'Data'
                          Width = 200
                        end>
                      HideSelection = False
                      MultiSelect = True
                      ReadOnly = True
                      RowSelect = True
                      TabOrder = 1
                      ViewStyle = vsReport
                      SmallImages = RegImages
                      PopupMenu = PopupRegSourceItems
                      OnChange = RegSourceListChange
                    end
                  end
                end
                object Panel10: TPanel
                  Align = alBottom
                  BevelOuter = bvNone
                  TabOrder = 0
                  Height = 32
                  OnResize = Panel10Resize
                  object BitBtn4: TBitBtn
                    Left = 200
                    Top = 4
                    Width = 90
                    Height = 25
                    Caption = 'Add &Values'
                    TabOrder = 0
                    OnClick = BitBtn4Click
                  end
                end
              end
            end
            object PanelBottom: TPanel
              Align = alBottom
              BevelOuter = bvNone
              TabOrder = 0
              Height = 24
              object Image4: TImage
                Left = 8
                Top = 4
                Width = 16
                Height = 16
              end
              object Image3: TImage
                Left = 28
                Top = 4
                Width = 16
                Height = 16
              end
            end
          end
        end
      end
      object TPage
        Left = 0
        Top = 0
        Caption = 'Code'
        object actions_panel: TPanel
          Align = alLeft
          BevelOuter = bvNone
          TabOrder = 0
          Width = 180
          OnCanResize = actions_panelCanResize
          OnResize = actions_panelResize
          object Label1: TLabel
            Align = alTop
            Height = 13
            Caption = ' Script Commands'
          end
          object Actions: TListBox
            Align = alClient
            DragMode = dmAutomatic
            ItemHeight = 13
            Items.Strings = (
              'Comment'
              'Set Variable'
              'If'
              'Else If'
              'Compiler Variable If'
              'End'
              'Compiler Variable End'
              'Else'
              'Compiler Variable Else'
              'MessageBox'
              'Display Dialog'
              'Hide Dialog'
              'Wizard Loop'
              'Terminate Install'
              'Reboot Computer'
              'Reboot and Resume'
              'Define Component'
              'Set Component State'
              'Get Component State'
              'Apply Changes'
              'Create Folder'
              'Convert Path'
              'Get Folder Location'
              'Get System Settings'
              'Check File Version'
              'Edit INI File'
              'Install Files'
              'Does File/Folder Exist'
              'Run Program'
              'Create Shortcut'
              'Read Registry'
              'Write Registry'
              'Delete Files'
              'Copy/Move Local Files'
              'Web Media Block'
              'Label'
              'GoTo Label'
              'Mathematics'
              'Read from Text File'
              'Write to Text File'
              'Get INI File Settings'
              'Install Service'
              'Control Service'
              'Install ODBC Driver'
              'Create ODBC DSN'
              'Delete Registry'
              'Is MSI Setup Installed'
              'Terminate Program'
              'Extract Path'
              '-----------oOo-----------')
            TabOrder = 0
            OnDblClick = ActionsDblClick
          end
        end
        object EditSplitter: TSplitter
          Left = 180
          Align = alLeft
          Width = 3
        end
        object script_panel: TPanel
          Align = alClient
          BevelOuter = bvNone
          TabOrder = 0
          object Label2: TLabel
            Align = alTop
            Height = 13
            Caption = ' Script'
          end
          object Script: TListBox
            Align = alClient
            Style = lbOwnerDrawFixed
            ItemHeight = 16
            MultiSelect = True
            PopupMenu = ScriptPopup
            TabOrder = 0
            OnDblClick = ScriptDblClick
            OnDragDrop = ScriptDragDrop
            OnDragOver = ScriptDragOver
            OnDrawItem = ScriptDrawItem
            OnMouseUp = ScriptMouseUp
          end
        end
      end
    end
  end
  object MainMenu: TMainMenu
    Images = ImageList
    object File1: TMenuItem
      Caption = '&File'
      object NewProject1: TMenuItem
        Caption = '&New Project...'
        ShortCut = 16462
        OnClick = NewProject1Click
      end
      object OpenProject1: TMenuItem
        Caption = '&Open Project...'
        ShortCut = 16463
        OnClick = OpenProject1Click
      end
      object Reopen: TMenuItem
        Caption = '&Reopen'
      end
      object SaveProject1: TMenuItem
        Caption = '&Save Project'
        ShortCut = 16467
        OnClick = SaveProject1Click
      end
      object SaveProjectAs1: TMenuItem
        Caption = 'Save Project &As...'
        OnClick = SaveProjectAs1Click
      end
      object N1: TMenuItem
        Caption = '-'
      end
      object Exit1: TMenuItem
        Caption = 'E&xit'
        OnClick = Exit1Click
      end
    end
    object Edit1: TMenuItem
      Caption = '&Edit'
      object Cut1: TMenuItem
        Caption = 'Cu&t'
        ShortCut = 16472
        OnClick = Cut1Click
      end
      object Copy1: TMenuItem
        Caption = '&Copy'
        ShortCut = 16451
        OnClick = Copy1Click
      end
      object Paste1: TMenuItem
        Caption = '&Paste'
        ShortCut = 16470
        OnClick = Paste1Click
      end
      object Delete1: TMenuItem
        Caption = '&Delete'
        ShortCut = 46
        OnClick = Delete1Click
      end
      object N2: TMenuItem
        Caption = '-'
      end
      object EditAction1: TMenuItem
        Caption = '&Edit Command...'
        OnClick = EditAction1Click
      end
      object N9: TMenuItem
        Caption = '-'
      end
      object MoveUo2: TMenuItem
        Caption = 'Move &Up'
        OnClick = MoveUo2Click
      end
      object MoveDown2: TMenuItem
        Caption = 'Move Do&wn'
        OnClick = MoveDown2Click
      end
      object N10: TMenuItem
        Caption = '-'
      end
      object CommentOutIn2: TMenuItem
        Caption = 'Comment &Out/In'
        ShortCut = 16575
        OnClick = CommentOutIn2Click
      end
      object N12: TMenuItem
        Caption = '-'
      end
      object Find1: TMenuItem
        Caption = '&Find...'
        ShortCut = 16454
        OnClick = Find1Click
      end
    end
    object View1: TMenuItem
      Caption = '&View'
      object Visual1: TMenuItem
        Caption = '&Visual'
        ShortCut = 122
        OnClick = Visual1Click
      end
      object Code1: TMenuItem
        Caption = '&Code'
        ShortCut = 123
        OnClick = Code1Click
      end
      object N13: TMenuItem
        Caption = '-'
      end
      object ProjectManager1: TMenuItem
        Caption = '&Project Manager'
        OnClick = ProjectManager1Click
      end
      object Watches1: TMenuItem
        Caption = '&Watches'
        OnClick = Watches1Click
      end
      object Layouts1: TMenuItem
        Caption = '&Layouts'
        object SaveCurrentLayout1: TMenuItem
          Caption = '&Save Current Layout...'
          OnClick = SaveCurrentLayout1Click
        end
        object Delete2: TMenuItem
          Caption = '&Delete Layout...'
          OnClick = Delete2Click
        end
      end
    end
    object Project1: TMenuItem
      Caption = '&Project'
      object Compile1: TMenuItem
        Caption = '&Compile'
        ShortCut = 16504
        OnClick = Compile1Click
      end
      object Build1: TMenuItem
        Caption = '&Build'
        ShortCut = 8312
        OnClick = Build1Click
      end
      object BatchBuild1: TMenuItem
        Caption = 'Batc&h Build...'
        OnClick = BatchBuild1Click
      end
      object ValidatePackage1: TMenuItem
        Caption = '&Validate Package'
        OnClick = ValidatePackage1Click
      end
      object N3: TMenuItem
        Caption = '-'
      end
      object Options1: TMenuItem
        Caption = '&Options...'
        ShortCut = 24698
        OnClick = Options1Click
      end
    end
    object Run1: TMenuItem
      Caption = '&Run'
      object Run2: TMenuItem
        Caption = '&Run'
        ShortCut = 120
        OnClick = Run2Click
      end
      object RunwithoutDebugging1: TMenuItem
        Caption = 'Run &without Debugging'
        ShortCut = 24696
        OnClick = RunwithoutDebugging1Click
      end
      object N4: TMenuItem
        Caption = '-'
      end
      object Step1: TMenuItem
        Caption = '&Step'
        ShortCut = 119
        OnClick = Step1Click
      end
      object Reset1: TMenuItem
        Caption = 'Reset'
        ShortCut = 16497
        OnClick = Reset1Click
      end
      object N5: TMenuItem
        Caption = '-'
      end
      object AddWatch1: TMenuItem
        Caption = 'Add &Watch...'
        ShortCut = 16500
        OnClick = AddWatch1Click
      end
      object N6: TMenuItem
        Caption = '-'
      end
      object AddBreakpoint1: TMenuItem
        Caption = 'Add/Remove &Breakpoint'
        ShortCut = 116
        OnClick = AddBreakpoint1Click
      end
    end
    object ools1: TMenuItem
      Caption = '&Tools'
      object ProjectWizard1: TMenuItem
        Caption = 'Project &Wizard'
        OnClick = ProjectWizard1Click
        object Win32Application1: TMenuItem
          Caption = '&Win32 Application...'
          OnClick = Win32Application1Click
        end
        object NETApplication1: TMenuItem
          Caption = '.&NET Application...'
          OnClick = NETApplication1Click
        end
        object N14: TMenuItem
          Caption = '-'
        end
        object Other1: TMenuItem
          Caption = '&Other...'
          OnClick = Other1Click
        end
      end
      object DialogSampler1: TMenuItem
        Caption = '&Dialog Sampler'
        object Classic1: TMenuItem
          Caption = 'Classic'
          OnClick = Classic1Click
        end
        object Modern1: TMenuItem
          Caption = 'Modern'
          OnClick = Modern1Click
        end
        object Attractive1: TMenuItem
          Caption = 'Attractive'
          OnClick = Attractive1Click
        end
        object Impact1: TMenuItem
          Caption = 'Impact'
          OnClick = Impact1Click
        end
        object itaniumDialogSampler1: TMenuItem
          Caption = 'Titanium'
          OnClick = itaniumDialogSampler1Click
        end
        object EmeraldDialogSampler1: TMenuItem
          Caption = 'Emerald'
          OnClick = EmeraldDialogSampler1Click
        end
        object BejeweledDialogSampler1: TMenuItem
          Caption = 'Bejeweled'
          OnClick = BejeweledDialogSampler1Click
        end
        object PlainDialogSampler1: TMenuItem
          Caption = 'Plain'
          OnClick = PlainDialogSampler1Click
        end
      end
      object StartDialogEditor1: TMenuItem
        Caption = 'Start D&ialog Editor'
        OnClick = StartDialogEditor1Click
      end
      object StartTranslator1: TMenuItem
        Caption = 'Start &Translator'
        OnClick = StartTranslator1Click
      end
      object OpenBuildFolde1: TMenuItem
        Caption = 'Open &Build Folder'
        OnClick = OpenBuildFolde1Click
      end
      object N11: TMenuItem
        Caption = '-'
      end
      object PlugIns1: TMenuItem
        Caption = '&Plug-Ins...'
        OnClick = PlugIns1Click
      end
      object N15: TMenuItem
        Caption = '-'
      end
      object Options2: TMenuItem
        Caption = 'IDE &Options...'
        OnClick = Options2Click
      end
    end
    object Help1: TMenuItem
      Caption = '&Help'
      object Contents1: TMenuItem
        Caption = '&Contents'
        ShortCut = 112
        OnClick = Contents1Click
      end
      object N16: TMenuItem
        Caption = '-'
      end
      object SyteTorontheWeb1: TMenuItem
        Caption = 'SyteTor on the &Web'
        OnClick = SyteTorontheWeb1Click
      end
      object Feedback1: TMenuItem
        Caption = '&Feedback'
        OnClick = Feedback1Click
      end
      object Licensing1: TMenuItem
        Caption = '&Licensing'
        OnClick = Licensing1Click
      end
      object N17: TMenuItem
        Caption = '-'
      end
      object About1: TMenuItem
        Caption = '&About...'
        OnClick = About1Click
      end
    end
  end
  object ImageList: TImageList
  end
  object ImageListEx: TImageList
  end
  object FeatureImages: TImageList
  end
  object FileImages: TImageList
  end
  object RegImages: TImageList
  end
  object OpenProject: TOpenDialog
    DefaultExt = 'mpr'
    Filter = 'SyteTor Projects (*.mpr)|*.mpr|All Files (*.*)|*.*'
    Options = [ofHideReadOnly, ofFileMustExist, ofEnableSizing]
    Title = 'Open Project'
  end
  object SaveProject: TSaveDialog
    DefaultExt = 'mpr'
    Filter = 'SyteTor Projects (*.mpr)|*.mpr'
    Options = [ofOverwritePrompt, ofHideReadOnly, ofEnableSizing]
    Title = 'Save Project As'
  end
  object FilesAddDialog: TOpenDialog
    Filter = 'All Files (*.*)|*.*'
    Options = [ofHideReadOnly, ofAllowMultiSelect, ofFileMustExist, ofEnableSizing]
    Title = 'Add Files'
  end
  object FindDialog: TFindDialog
    OnClose = FindDialogClose
    OnShow = FindDialogShow
    OnFind = FindDialogFind
  end
  object NewShowTimer: TTimer
    Enabled = False
    OnTimer = NewShowTimerTimer
  end
  object TimerMaximize: TTimer
    Enabled = False
    OnTimer = TimerMaximizeTimer
  end
  object ActionManager: TActionManager
    ActionBars = <
      item
        Items = <
          item
            Items = <
              item
                Action = Action1
              end
              item
                Action = Action12
              end
              item
                Action = Action10
              end
              item
                Action = Action3
              end
              item
                Action = Action4
              end
              item
                Caption = '-'
              end
              item
                Action = Action5
              end>
            Caption = '&File'
          end
          item
            Items = <
              item
                Action = Action6
              end
              item
                Action = Action7
              end
              item
                Action = Action8
              end
              item
                Action = Action9
              end
              item
                Caption = '-'
              end
              item
                Action = Action2
              end
              item
                Caption = '-'
              end
              item
                Action = Action23
              end
              item
                Action = Action24
              end
              item
                Caption = '-'
              end
              item
                Action = Action14
              end
              item
                Caption = '-'
              end
              item
                Action = Action15
              end>
            Caption = '&Edit'
          end
          item
            Items = <
              item
                Action = Action16
              end
              item
                Action = Action17
              end
              item
                Caption = '-'
              end
              item
                Action = Action18
              end
              item
                Action = Action19
              end
              item
                Items = <
                  item
                    Action = Action20
                  end
                  item
                    Action = Action21
                  end>
                Caption = '&Layouts'
              end>
            Caption = '&View'
          end
          item
            Items = <
              item
                Action = Action22
              end
              item
                Action = Action11
              end
              item
                Action = Action13
              end
              item
                Action = Action25
              end
              item
                Caption = '-'
              end
              item
                Action = Action26
              end>
            Caption = '&Project'
          end
          item
            Items = <
              item
                Action = Action27
              end
              item
                Action = Action29
              end
              item
                Caption = '-'
              end
              item
                Action = Action30
              end
              item
                Action = Action31
              end
              item
                Caption = '-'
              end
              item
                Action = Action32
              end
              item
                Caption = '-'
              end
              item
                Action = Action33
              end>
            Caption = '&Run'
          end
          item
            Items = <
              item
                Items = <
                  item
                    Action = Action34
                  end
                  item
                    Action = Action35
                  end
                  item
                    Caption = '-'
                  end
                  item
                    Action = Action36
                  end>
                Action = Action28
              end
              item
                Items = <
                  item
                    Action = Action37
                  end
                  item
                    Action = Action38
                  end
                  item
                    Action = Action39
                  end
                  item
                    Action = Action40
                  end
                  item
                    Action = Action41
                  end
                  item
                    Action = Action43
                  end
                  item
                    Action = Action66
                  end
                  item
                    Action = Action67
                  end>
                Action = Action42
              end
              item
                Action = Action46
              end
              item
                Action = Action47
              end
              item
                Action = Action48
              end
              item
                Caption = '-'
              end
              item
                Action = Action49
              end
              item
                Caption = '-'
              end
              item
                Action = Action50
              end>
            Caption = '&Tools'
          end
          item
            Items = <
              item
                Action = Action51
              end
              item
                Caption = '-'
              end
              item
                Action = Action52
              end
              item
                Action = Action53
              end
              item
                Action = Action64
              end
              item
                Caption = '-'
              end
              item
                Action = Action65
              end>
            Caption = '&Help'
          end>
        ActionBar = ActionMainMenuBar
      end>
    Images = ImageList
    object Action1: TAction
      Category = 'File'
      Caption = '&New Project...'
      ShortCut = 16462
      OnExecute = ProjectWizard1Click
    end
    object Action2: TAction
      Category = 'Edit'
      Caption = '&Edit Command...'
      OnExecute = EditAction1Click
    end
    object Action3: TAction
      Category = 'File'
      Caption = '&Save Project'
      ShortCut = 16467
      OnExecute = SaveProject1Click
    end
    object Action4: TAction
      Category = 'File'
      Caption = 'Save Project &As...'
      OnExecute = SaveProjectAs1Click
    end
    object Action5: TAction
      Category = 'File'
      Caption = 'E&xit'
      OnExecute = Exit1Click
    end
    object Action6: TAction
      Category = 'Edit'
      Caption = 'Cu&t'
      ShortCut = 16472
      OnExecute = Cut1Click
    end
    object Action7: TAction
      Category = 'Edit'
      Caption = '&Copy'
      ShortCut = 16451
      OnExecute = Copy1Click
    end
    object Action8: TAction
      Category = 'Edit'
      Caption = '&Paste'
      ShortCut = 16470
      OnExecute = Paste1Click
    end
    object Action9: TAction
      Category = 'Edit'
      Caption = '&Delete'
      ShortCut = 46
      OnExecute = Delete1Click
    end
    object Action10: TAction
      Category = 'File'
      Caption = '&Open Project...'
      ShortCut = 16463
      OnExecute = OpenProject1Click
    end
    object Action11: TAction
      Category = 'Project'
      Caption = '&Build'
      ShortCut = 8312
      OnExecute = Build1Click
    end
    object Action12: TAction
      Category = 'File'
      Caption = '&Reopen'
      OnExecute = Action12Execute
    end
    object Action13: TAction
      Category = 'Project'
      Caption = 'Batc&h Build...'
      OnExecute = BatchBuild1Click
    end
    object Action14: TAction
      Category = 'Edit'
      Caption = 'Comment &Out/In'
      ShortCut = 16575
      OnExecute = CommentOutIn2Click
    end
    object Action15: TAction
      Category = 'Edit'
      Caption = '&Find...'
      ShortCut = 16454
      OnExecute = Find1Click
    end
    object Action16: TAction
      Category = 'View'
      Caption = '&Visual'
      ShortCut = 122
      OnExecute = Visual1Click
    end
    object Action17: TAction
      Category = 'View'
      Caption = '&Code'
      ShortCut = 123
      OnExecute = Code1Click
    end
    object Action18: TAction
      Category = 'View'
      Caption = '&Project Manager'
      OnExecute = ProjectManager1Click
    end
    object Action19: TAction
      Category = 'View'
      Caption = '&Watches'
      OnExecute = Watches1Click
    end
    object Action20: TAction
      Category = 'View'
      Caption = '&Save Current Layout...'
      OnExecute = SaveCurrentLayout1Click
    end
    object Action21: TAction
      Category = 'View'
      Caption = '&Delete Layout...'
      OnExecute = Delete2Click
    end
    object Action22: TAction
      Category = 'Project'
      Caption = '&Compile'
      ShortCut = 16504
      OnExecute = Compile1Click
    end
    object Action23: TAction
      Category = 'Edit'
      Caption = 'Move &Up'
      OnExecute = MoveUo2Click
    end
    object Action24: TAction
      Category = 'Edit'
      Caption = 'Move Do&wn'
      OnExecute = MoveDown2Click
    end
    object Action25: TAction
      Category = 'Project'
      Caption = '&Validate Package'
      OnExecute = ValidatePackage1Click
    end
    object Action26: TAction
      Category = 'Project'
      Caption = '&Options...'
      ShortCut = 24698
      OnExecute = Options1Click
    end
    object Action27: TAction
      Category = 'Run'
      Caption = '&Run'
      ShortCut = 120
      OnExecute = Run2Click
    end
    object Action28: TAction
      Category = 'Tools'
      Caption = 'Project &Wizard'
      OnExecute = Action28Execute
    end
    object Action29: TAction
      Category = 'Run'
      Caption = 'Run &without Debugging'
      ShortCut = 24696
      OnExecute = RunwithoutDebugging1Click
    end
    object Action30: TAction
      Category = 'Run'
      Caption = '&Step'
      ShortCut = 119
      OnExecute = Step1Click
    end
    object Action31: TAction
      Category = 'Run'
      Caption = 'Reset'
      ShortCut = 16497
      OnExecute = Reset1Click
    end
    object Action32: TAction
      Category = 'Run'
      Caption = 'Add &Watch...'
      ShortCut = 16500
      OnExecute = AddWatch1Click
    end
    object Action33: TAction
      Category = 'Run'
      Caption = 'Add/Remove &Breakpoint'
      ShortCut = 116
      OnExecute = AddBreakpoint1Click
    end
    object Action34: TAction
      Category = 'Tools'
      Caption = '&Win32 Application...'
      OnExecute = Win32Application1Click
    end
    object Action35: TAction
      Category = 'Tools'
      Caption = '.&NET Application...'
      OnExecute = NETApplication1Click
    end
    object Action36: TAction
      Category = 'Tools'
      Caption = '&Other...'
      OnExecute = Other1Click
    end
    object Action37: TAction
      Category = 'Tools'
      Caption = 'Classic'
      OnExecute = Classic1Click
    end
    object Action38: TAction
      Category = 'Tools'
      Caption = 'Modern'
      OnExecute = Modern1Click
    end
    object Action39: TAction
      Category = 'Tools'
      Caption = 'Attractive'
      OnExecute = Attractive1Click
    end
    object Action40: TAction
      Category = 'Tools'
      Caption = 'Impact'
      OnExecute = Impact1Click
    end
    object Action41: TAction
      Category = 'Tools'
      Caption = 'Titanium'
      OnExecute = itaniumDialogSampler1Click
    end
    object Action42: TAction
      Category = 'Tools'
      Caption = '&Dialog Sampler'
      OnExecute = Action42Execute
    end
    object Action43: TAction
      Category = 'Tools'
      Caption = 'Emerald'
      OnExecute = EmeraldDialogSampler1Click
    end
    object Action46: TAction
      Category = 'Tools'
      Caption = 'Start D&ialog Editor'
      OnExecute = StartDialogEditor1Click
    end
    object Action47: TAction
      Category = 'Tools'
      Caption = 'Start &Translator'
      OnExecute = StartTranslator1Click
    end
    object Action48: TAction
      Category = 'Tools'
      Caption = 'Open &Build Folder'
      OnExecute = OpenBuildFolde1Click
    end
    object Action49: TAction
      Category = 'Tools'
      Caption = '&Plug-Ins...'
      OnExecute = PlugIns1Click
    end
    object Action50: TAction
      Category = 'Tools'
      Caption = 'IDE &Options...'
      OnExecute = Options2Click
    end
    object Action51: TAction
      Category = 'Help'
      Caption = '&Contents'
      ShortCut = 112
      OnExecute = Contents1Click
    end
    object Action52: TAction
      Category = 'Help'
      Caption = 'SyteTor on the &Web'
      OnExecute = SyteTorontheWeb1Click
    end
    object Action53: TAction
      Category = 'Help'
      Caption = '&Feedback'
      OnExecute = Feedback1Click
    end
    object Action54: TAction
      Category = 'File'
      Caption = 'Recent 1'
      OnExecute = ReopenClick
    end
    object Action55: TAction
      Category = 'File'
      Caption = 'Recent 2'
      OnExecute = ReopenClick
    end
    object Action56: TAction
      Category = 'File'
      Caption = 'Recent 3'
      OnExecute = ReopenClick
    end
    object Action57: TAction
      Category = 'File'
      Caption = 'Recent 4'
      OnExecute = ReopenClick
    end
    object Action58: TAction
      Category = 'File'
      Caption = 'Recent 5'
      OnExecute = ReopenClick
    end
    object Action59: TAction
      Category = 'File'
      Caption = 'Recent 6'
      OnExecute = ReopenClick
    end
    object Action60: TAction
      Category = 'File'
      Caption = 'Recent 7'
      OnExecute = ReopenClick
    end
    object Action61: TAction
      Category = 'File'
      Caption = 'Recent 8'
      OnExecute = ReopenClick
    end
    object Action62: TAction
      Category = 'File'
      Caption = 'Recent 9'
      OnExecute = ReopenClick
    end
    object Action63: TAction
      Category = 'File'
      Caption = 'Recent 10'
      OnExecute = ReopenClick
    end
    object Action64: TAction
      Category = 'Help'
      Caption = '&Licensing'
      OnExecute = Licensing1Click
    end
    object Action65: TAction
      Category = 'Help'
      Caption = '&About...'
      OnExecute = About1Click
    end
    object Action66: TAction
      Category = 'Tools'
      Caption = 'Bejeweled'
      OnExecute = BejeweledDialogSampler1Click
    end
    object Action67: TAction
      Category = 'Tools'
      Caption = 'Plain'
      OnExecute = PlainDialogSampler1Click
    end
    object Action44: TAction
      Category = 'View'
      Caption = 'Customize...'
    end
    object Action45: TAction
      Category = 'View'
      Caption = 'Toolbars'
    end
  end
  object CustomizeDlg: TCustomizeDlg
    ActionManager = ActionManager
  end
  object ScriptPopup: TPopupMenu
    Images = ImageList
    object Cut2: TMenuItem
      Caption = 'Cu&t'
      OnClick = Cut1Click
    end
    object Copy2: TMenuItem
      Caption = '&Copy'
      OnClick = Copy1Click
    end
    object Paste2: TMenuItem
      Caption = '&Paste'
      OnClick = Paste1Click
    end
    object Delete3: TMenuItem
      Caption = '&Delete'
      OnClick = Delete1Click
    end
    object N7: TMenuItem
      Caption = '-'
    end
    object MoveUo1: TMenuItem
      Caption = 'Move &Up'
      OnClick = MoveUo2Click
    end
    object MoveDown1: TMenuItem
      Caption = 'Move Do&wn'
      OnClick = MoveDown2Click
    end
    object N8: TMenuItem
      Caption = '-'
    end
    object CommentOutIn1: TMenuItem
      Caption = 'Comment &Out/In'
      OnClick = CommentOutIn2Click
    end
  end
  object FeaturesPopup: TPopupMenu
    object ComponentisSelected1: TMenuItem
      Caption = 'Component is &Selected'
      OnClick = ComponentisSelected1Click
    end
    object FeatureisInitiallyDeselected1: TMenuItem
      Caption = 'Feature is Initially &Deselected'
      OnClick = FeatureisInitiallyDeselected1Click
    end
  end
  object FilesPopup: TPopupMenu
    OnPopup = FilesPopupPopup
    object DeleteFiles1: TMenuItem
      Caption = '&Delete'
      OnClick = DeleteFiles1Click
    end
    object EditFiles1: TMenuItem
      Caption = '&Edit...'
      OnClick = EditFiles1Click
    end
    object N18: TMenuItem
      Caption = '-'
    end
    object AddFiles1: TMenuItem
      Caption = '&Add Files...'
      OnClick = AddFiles1Click
    end
    object N19: TMenuItem
      Caption = '-'
    end
    object AddNewFolder1: TMenuItem
      Caption = 'Add &New Folder'
      OnClick = AddNewFolder1Click
    end
  end
  object PopupSourceItems: TPopupMenu
    object RefreshViews1: TMenuItem
      Caption = '&Refresh Views'
      OnClick = RefreshViews1Click
    end
    object N20: TMenuItem
      Caption = '-'
    end
    object SortbyName1: TMenuItem
      Caption = 'Sort by &Name'
      OnClick = SortbyName1Click
    end
    object SortbyType1: TMenuItem
      Caption = 'Sort by &Type'
      OnClick = SortbyType1Click
    end
  end
  object RegistryPopup: TPopupMenu
    OnPopup = RegistryPopupPopup
    object MenuItem3: TMenuItem
      Caption = '&New'
      object NewValue1: TMenuItem
        Caption = '&Value...'
        OnClick = NewValue1Click
      end
    end
    object MenuItem4: TMenuItem
      Caption = '&Edit...'
      OnClick = MenuItem4Click
    end
    object MenuItem5: TMenuItem
      Caption = '-'
    end
    object MenuItem6: TMenuItem
      Caption = '&Delete'
      OnClick = MenuItem6Click
    end
  end
  object PopupRegSourceItems: TPopupMenu
    object MenuItem1: TMenuItem
      Caption = '&Refresh'
      OnClick = MenuItem1Click
    end
  end
end
