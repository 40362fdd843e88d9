object NewProject: TNewProject
  Left = 200
  Top = 120
  BorderStyle = bsDialog
  Caption = 'New Project'
  ClientHeight = 417
  ClientWidth = 480
  Position = poScreenCenter
  OnCreate = FormCreate
  OnShow = FormShow
  object PageControl: TPageControl
    Left = 8
    Top = 8
    Width = 464
    Height = 226
    ActivePage = AllX
    TabOrder = 0
    object AllX: TTabSheet
      Caption = 'All'
      object Panel4: TPanel
        Left = 0
        Top = 0
        Width = 452
        Height = 196
        Align = alClient
        BevelOuter = bvNone
        TabOrder = 0
        object All: TListView
          Left = 0
          Top = 0
          Width = 452
          Height = 196
          Align = alClient
          HideSelection = False
          LargeImages = ImageList
          ReadOnly = True
          TabOrder = 0
          OnChange = WizardsChange
          OnDblClick = AllDblClick
        end
      end
    end
    object TabSheet1: TTabSheet
      Caption = 'Wizards'
      object Panel1: TPanel
        Left = 0
        Top = 0
        Width = 452
        Height = 196
        Align = alClient
        BevelOuter = bvNone
        TabOrder = 0
        object Wizards: TListView
          Left = 0
          Top = 0
          Width = 452
          Height = 196
          Align = alClient
          HideSelection = False
          LargeImages = ImageList
          ReadOnly = True
          TabOrder = 0
          OnChange = WizardsChange
          OnDblClick = AllDblClick
        end
      end
    end
    object TabSheet2: TTabSheet
      Caption = 'Templates'
      object Panel2: TPanel
        Left = 0
        Top = 0
        Width = 452
        Height = 196
        Align = alClient
        BevelOuter = bvNone
        TabOrder = 0
        object Templates: TListView
          Left = 0
          Top = 0
          Width = 452
          Height = 196
          Align = alClient
          HideSelection = False
          LargeImages = ImageList
          ReadOnly = True
          TabOrder = 0
          OnChange = WizardsChange
          OnDblClick = AllDblClick
        end
      end
    end
    object TabSheet3: TTabSheet
      Caption = 'Plug-Ins'
      object Panel3: TPanel
        Left = 0
        Top = 0
        Width = 452
        Height = 196
        Align = alClient
        BevelOuter = bvNone
        TabOrder = 0
        object PlugIns: TListView
          Left = 0
          Top = 0
          Width = 452
          Height = 196
          Align = alClient
          HideSelection = False
          LargeImages = ImageList
          ReadOnly = True
          TabOrder = 0
          OnChange = WizardsChange
          OnDblClick = AllDblClick
        end
      end
    end
  end
  object GroupBox1: TGroupBox
    Left = 8
    Top = 240
    Width = 464
    Height = 56
    Caption = 'Description'
    TabOrder = 1
    object Hints: TLabel
      Left = 8
      Top = 16
      Width = 448
      Height = 34
      AutoSize = False
      WordWrap = True
    end
  end
  object Label1: TLabel
    Left = 8
    Top = 307
    Width = 80
    Height = 13
    Caption = 'Name:'
  end
  object ProjectName: TEdit
    Left = 96
    Top = 304
    Width = 376
    Height = 21
    TabOrder = 2
  end
  object Label2: TLabel
    Left = 8
    Top = 335
    Width = 80
    Height = 13
    Caption = 'Location:'
  end
  object ProjectFolder: TEdit
    Left = 96
    Top = 332
    Width = 296
    Height = 21
    TabOrder = 3
  end
  object Button1: TButton
    Left = 397
    Top = 331
    Width = 75
    Height = 23
    Caption = 'Browse...'
    TabOrder = 4
    OnClick = Button1Click
  end
  object Subfolder: TCheckBox
    Left = 96
    Top = 360
    Width = 300
    Height = 17
    Caption = 'Create a subfolder for the project'
    Checked = True
    State = cbChecked
    TabOrder = 5
  end
  object Label3: TLabel
    Left = 8
    Top = 390
    Width = 10
    Height = 13
  end
  object Label4: TLabel
    Left = 20
    Top = 390
    Width = 10
    Height = 13
  end
  object Label5: TLabel
    Left = 32
    Top = 390
    Width = 10
    Height = 13
  end
  object Label6: TLabel
    Left = 44
    Top = 390
    Width = 10
    Height = 13
  end
  object OK: TBitBtn
    Left = 316
    Top = 384
    Width = 75
    Height = 25
    Caption = 'OK'
    Default = True
    Enabled = False
    TabOrder = 6
    OnClick = AllDblClick
  end
  object BitBtn2: TBitBtn
    Left = 397
    Top = 384
    Width = 75
    Height = 25
    Caption = 'Cancel'
    Cancel = True
    ModalResult = 2
    TabOrder = 7
  end
  object ImageList: TImageList
    Height = 32
    Width = 32
  end
end
