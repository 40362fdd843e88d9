object Options: TOptions
  Left = 200
  Top = 120
  BorderStyle = bsDialog
  Caption = 'Project Options'
  ClientHeight = 353
  ClientWidth = 572
  Position = poScreenCenter
  OnCreate = FormCreate
  OnShow = FormShow
  object Tree: TTreeView
    Left = 8
    Top = 8
    Width = 168
    Height = 300
    TabOrder = 0
    HideSelection = False
    ReadOnly = True
    Items.Data = {
        0200000020000000FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF0000000003000000
        0750726F6A6563742C000000FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF00000000
        000000001353756D6D61727920496E666F726D6174696F6E2C000000FFFFFFFF
        FFFFFFFFFFFFFFFFFFFFFFFF0000000000000000134164642F52656D6F766520
        50726F6772616D732B000000FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF00000000
        0000000012436F6D70696C6572205661726961626C65731E000000FFFFFFFFFF
        FFFFFFFFFFFFFFFFFFFFFF0000000003000000054275696C6424000000FFFFFF
        FFFFFFFFFFFFFFFFFFFFFFFFFF00000000000000000B436F6D7072657373696F
        6E1F000000FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF0000000000000000064F75
        7470757425000000FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF0000000000000000
        0C436F6465205369676E696E67}
    OnChange = TreeChange
  end
  object Notebook: TNotebook
    Left = 184
    Top = 8
    Width = 380
    Height = 300
    TabOrder = 1
    object TPage
      Left = 0
      Top = 0
      Caption = 'Project'
      object GroupBox4: TGroupBox
        Left = 0
        Top = 0
        Width = 380
        Height = 300
        Caption = 'Product Information'
        TabOrder = 0
        object Label8: TLabel
          Left = 12
          Top = 27
          Width = 130
          Height = 13
          Caption = 'Manufacturer:'
        end
        object Manufacturer: TEdit
          Left = 145
          Top = 24
          Width = 220
          Height = 21
          TabOrder = 0
        end
        object Label9: TLabel
          Left = 12
          Top = 55
          Width = 130
          Height = 13
          Caption = 'Product name:'
        end
        object ProductName: TEdit
          Left = 145
          Top = 52
          Width = 220
          Height = 21
          TabOrder = 1
        end
        object Label11: TLabel
          Left = 12
          Top = 83
          Width = 130
          Height = 13
          Caption = 'Product version:'
        end
        object ProductVersion: TEdit
          Left = 145
          Top = 80
          Width = 220
          Height = 21
          TabOrder = 2
        end
        object Label12: TLabel
          Left = 12
          Top = 111
          Width = 130
          Height = 13
          Caption = 'Upgrade code:'
        end
        object UpgradeCode: TEdit
          Left = 145
          Top = 108
          Width = 220
          Height = 21
          TabOrder = 3
        end
        object Label10: TLabel
          Left = 12
          Top = 139
          Width = 130
          Height = 13
          Caption = 'Product code:'
        end
        object ProductCode: TEdit
          Left = 145
          Top = 136
          Width = 160
          Height = 21
          TabOrder = 4
        end
        object Button4: TButton
          Left = 309
          Top = 135
          Width = 56
          Height = 23
          TabOrder = 5
          Caption = 'New'
          OnClick = Button4Click
        end
        object Label13: TLabel
          Left = 12
          Top = 167
          Width = 130
          Height = 13
          Caption = 'Language:'
        end
        object Language: TComboBox
          Left = 145
          Top = 164
          Width = 160
          Height = 21
          TabOrder = 6
          Style = csDropDownList
        end
      end
    end
    object TPage
      Left = 0
      Top = 0
      Caption = 'Summary Information'
      object GroupBox5: TGroupBox
        Left = 0
        Top = 0
        Width = 380
        Height = 300
        Caption = 'Summary Information'
        TabOrder = 0
        object Label14: TLabel
          Left = 12
          Top = 27
          Width = 130
          Height = 13
          Caption = 'Title:'
        end
        object Title: TEdit
          Left = 145
          Top = 24
          Width = 220
          Height = 21
          TabOrder = 0
        end
        object Label15: TLabel
          Left = 12
          Top = 55
          Width = 130
          Height = 13
          Caption = 'Subject:'
        end
        object Subject: TEdit
          Left = 145
          Top = 52
          Width = 220
          Height = 21
          TabOrder = 1
        end
        object Label16: TLabel
          Left = 12
          Top = 83
          Width = 130
          Height = 13
          Caption = 'Author:'
        end
        object Author: TEdit
          Left = 145
          Top = 80
          Width = 220
          Height = 21
          TabOrder = 2
        end
        object Label17: TLabel
          Left = 12
          Top = 111
          Width = 130
          Height = 13
          Caption = 'Comments:'
        end
        object Comments: TEdit
          Left = 145
          Top = 108
          Width = 220
          Height = 21
          TabOrder = 3
        end
        object Label7: TLabel
          Left = 12
          Top = 139
          Width = 130
          Height = 13
          Caption = 'Revision:'
        end
        object Revision: TEdit
          Left = 145
          Top = 136
          Width = 160
          Height = 21
          TabOrder = 4
        end
        object Button5: TButton
          Left = 309
          Top = 135
          Width = 56
          Height = 23
          TabOrder = 5
          Caption = 'New'
          OnClick = Button5Click
        end
      end
    end
    object TPage
      Left = 0
      Top = 0
      Caption = 'Add/Remove Programs'
      object GroupBox6: TGroupBox
        Left = 0
        Top = 0
        Width = 380
        Height = 300
        Caption = 'Add/Remove Programs'
        TabOrder = 0
        object Label18: TLabel
          Left = 12
          Top = 27
          Width = 130
          Height = 13
          Caption = 'Publisher:'
        end
        object arPublisher: TEdit
          Left = 145
          Top = 24
          Width = 220
          Height = 21
          TabOrder = 0
        end
        object Label19: TLabel
          Left = 12
          Top = 55
          Width = 130
          Height = 13
          Caption = 'Contact:'
        end
        object arContact: TEdit
          Left = 145
          Top = 52
          Width = 220
          Height = 21
          TabOrder = 1
        end
        object Label20: TLabel
          Left = 12
          Top = 83
          Width = 130
          Height = 13
          Caption = 'Help link:'
        end
        object arHelpLink: TEdit
          Left = 145
          Top = 80
          Width = 220
          Height = 21
          TabOrder = 2
        end
        object Label21: TLabel
          Left = 12
          Top = 111
          Width = 130
          Height = 13
          Caption = 'Updates link:'
        end
        object arUpdates: TEdit
          Left = 145
          Top = 108
          Width = 220
          Height = 21
          TabOrder = 3
        end
        object Label23: TLabel
          Left = 12
          Top = 139
          Width = 130
          Height = 13
          Caption = 'Comments:'
        end
        object arComments: TEdit
          Left = 145
          Top = 136
          Width = 220
          Height = 21
          TabOrder = 4
        end
      end
    end
    object TPage
      Left = 0
      Top = 0
      Caption = 'Compiler Variables'
      object GroupBox8: TGroupBox
        Left = 0
        Top = 0
        Width = 380
        Height = 300
        Caption = 'Compiler Variables'
        TabOrder = 0
        object Conditional: TListView
          Left = 12
          Top = 20
          Width = 356
          Height = 230
          TabOrder = 0
          Columns = <
            item
              Caption = 'Variable'
              Width = 160
            end
            item
              Caption = 'Default'
              Width = 180
            end>
          MultiSelect = True
          ReadOnly = True
          RowSelect = True
          ViewStyle = vsReport
        end
        object BitBtn3: TBitBtn
          Left = 12
          Top = 260
          Width = 75
          Height = 25
          TabOrder = 1
          Caption = 'Add...'
          OnClick = BitBtn3Click
        end
        object BitBtn4: TBitBtn
          Left = 93
          Top = 260
          Width = 75
          Height = 25
          TabOrder = 2
          Caption = 'Edit...'
          OnClick = BitBtn4Click
        end
        object BitBtn5: TBitBtn
          Left = 174
          Top = 260
          Width = 75
          Height = 25
          TabOrder = 3
          Caption = 'Delete'
          OnClick = BitBtn5Click
        end
      end
    end
    object TPage
      Left = 0
      Top = 0
      Caption = 'Build'
      object GroupBox1: TGroupBox
        Left = 0
        Top = 0
        Width = 380
        Height = 300
        Caption = 'Layout'
        TabOrder = 0
        object Image1: TImage
          Left = 12
          Top = 24
          Width = 32
          Height = 32
        end
        object Image2: TImage
          Left = 12
          Top = 64
          Width = 32
          Height = 32
        end
        object Label1: TLabel
          Left = 12
          Top = 20
          Width = 200
          Height = 13
          Caption = 'Build layout:'
        end
        object CD: TRadioButton
          Left = 24
          Top = 40
          Width = 200
          Height = 17
          TabOrder = 0
          Caption = 'CD-ROM (setup with external archive)'
        end
        object SFX: TRadioButton
          Left = 24
          Top = 60
          Width = 200
          Height = 17
          TabOrder = 1
          Caption = 'Single self-extracting file'
        end
        object Web: TRadioButton
          Left = 24
          Top = 80
          Width = 200
          Height = 17
          TabOrder = 2
          Caption = 'Web (downloads media on demand)'
        end
        object Bevel1: TBevel
          Left = 12
          Top = 106
          Width = 356
          Height = 2
          Shape = bsTopLine
        end
        object Debug: TCheckBox
          Left = 12
          Top = 116
          Width = 300
          Height = 17
          TabOrder = 3
          Caption = 'Debug build'
        end
        object Label2: TLabel
          Left = 12
          Top = 140
          Width = 340
          Height = 13
          Caption = ''
        end
        object Label3: TLabel
          Left = 12
          Top = 158
          Width = 340
          Height = 13
          Caption = ''
        end
        object Label22: TLabel
          Left = 12
          Top = 176
          Width = 340
          Height = 13
          Caption = ''
        end
        object Image4: TImage
          Left = 330
          Top = 176
          Width = 32
          Height = 32
        end
      end
    end
    object TPage
      Left = 0
      Top = 0
      Caption = 'Compression'
      object GroupBox2: TGroupBox
        Left = 0
        Top = 0
        Width = 380
        Height = 300
        Caption = 'Compression'
        TabOrder = 0
        object Label4: TLabel
          Left = 12
          Top = 20
          Width = 200
          Height = 13
          Caption = 'Compression profile:'
        end
        object Profiles: TListBox
          Left = 12
          Top = 38
          Width = 260
          Height = 160
          TabOrder = 0
          ItemHeight = 13
          OnDblClick = ProfilesDblClick
        end
        object Button1: TButton
          Left = 280
          Top = 38
          Width = 88
          Height = 25
          TabOrder = 1
          Caption = 'New...'
          OnClick = Button1Click
        end
        object Button2: TButton
          Left = 280
          Top = 68
          Width = 88
          Height = 25
          TabOrder = 2
          Caption = 'Edit...'
          OnClick = Button2Click
        end
        object Button3: TButton
          Left = 280
          Top = 98
          Width = 88
          Height = 25
          TabOrder = 3
          Caption = 'Refresh'
          OnClick = Button3Click
        end
        object Label5: TLabel
          Left = 12
          Top = 206
          Width = 300
          Height = 13
          Caption = 'Profiles are provided by mCodex.'
        end
        object Image3: TImage
          Left = 330
          Top = 200
          Width = 32
          Height = 32
          OnClick = Image3Click
        end
      end
    end
    object TPage
      Left = 0
      Top = 0
      Caption = 'Output'
      object GroupBox3: TGroupBox
        Left = 0
        Top = 0
        Width = 380
        Height = 300
        Caption = 'Output'
        TabOrder = 0
        object Label6: TLabel
          Left = 12
          Top = 20
          Width = 200
          Height = 13
          Caption = 'Build folder:'
        end
        object ProjectFolder: TRadioButton
          Left = 24
          Top = 40
          Width = 300
          Height = 17
          TabOrder = 0
          Caption = 'Project folder'
          Checked = True
          OnClick = ProjectFolderClick
        end
        object CustomFolder: TRadioButton
          Left = 24
          Top = 60
          Width = 300
          Height = 17
          TabOrder = 1
          Caption = 'Custom folder:'
          OnClick = ProjectFolderClick
        end
        object BuildFolder: TEdit
          Left = 40
          Top = 80
          Width = 250
          Height = 21
          TabOrder = 2
        end
        object BuildFolderBrowse: TButton
          Left = 294
          Top = 79
          Width = 74
          Height = 23
          TabOrder = 3
          Caption = 'Browse...'
          OnClick = BuildFolderBrowseClick
        end
        object Bevel2: TBevel
          Left = 12
          Top = 110
          Width = 356
          Height = 2
          Shape = bsTopLine
        end
        object Label24: TLabel
          Left = 12
          Top = 123
          Width = 130
          Height = 13
          Caption = 'Output file name:'
        end
        object BuildFilename: TEdit
          Left = 145
          Top = 120
          Width = 223
          Height = 21
          TabOrder = 4
        end
        object Label25: TLabel
          Left = 12
          Top = 146
          Width = 340
          Height = 13
          Caption = ''
        end
        object Bevel3: TBevel
          Left = 12
          Top = 166
          Width = 356
          Height = 2
          Shape = bsTopLine
        end
        object AutoUpdate: TCheckBox
          Left = 12
          Top = 176
          Width = 340
          Height = 17
          TabOrder = 5
          Caption = 'Increment the revision code on each build'
        end
        object Label26: TLabel
          Left = 12
          Top = 198
          Width = 340
          Height = 13
          Caption = ''
        end
      end
    end
    object TPage
      Left = 0
      Top = 0
      Caption = 'Code Signing'
      object GroupBox7: TGroupBox
        Left = 0
        Top = 0
        Width = 380
        Height = 300
        Caption = 'Code Signing'
        TabOrder = 0
        object CodeSign: TCheckBox
          Left = 12
          Top = 20
          Width = 300
          Height = 17
          TabOrder = 0
          Caption = 'Sign the setup'
        end
        object Label28: TLabel
          Left = 12
          Top = 47
          Width = 130
          Height = 13
          Caption = 'Certificate (SPC):'
        end
        object SPC: TEdit
          Left = 145
          Top = 44
          Width = 150
          Height = 21
          TabOrder = 1
        end
        object Button8: TButton
          Left = 299
          Top = 43
          Width = 66
          Height = 23
          TabOrder = 2
          Caption = 'Browse...'
          OnClick = Button8Click
        end
        object Label29: TLabel
          Left = 12
          Top = 75
          Width = 130
          Height = 13
          Caption = 'Private key (PVK):'
        end
        object PVK: TEdit
          Left = 145
          Top = 72
          Width = 150
          Height = 21
          TabOrder = 3
        end
        object Button7: TButton
          Left = 299
          Top = 71
          Width = 66
          Height = 23
          TabOrder = 4
          Caption = 'Browse...'
          OnClick = Button7Click
        end
        object Label50: TLabel
          Left = 12
          Top = 103
          Width = 130
          Height = 13
          Caption = 'Timestamp URL:'
        end
        object TimeStamp: TEdit
          Left = 145
          Top = 100
          Width = 220
          Height = 21
          TabOrder = 5
        end
        object Label51: TLabel
          Left = 12
          Top = 131
          Width = 130
          Height = 13
          Caption = 'Information URL:'
        end
        object InfoURL: TEdit
          Left = 145
          Top = 128
          Width = 220
          Height = 21
          TabOrder = 6
        end
      end
    end
  end
  object BitBtn1: TBitBtn
    Left = 408
    Top = 318
    Width = 75
    Height = 25
    TabOrder = 2
    Caption = 'OK'
    Default = True
    ModalResult = 1
  end
  object BitBtn2: TBitBtn
    Left = 489
    Top = 318
    Width = 75
    Height = 25
    TabOrder = 3
    Caption = 'Cancel'
    Cancel = True
    ModalResult = 2
  end
  object SPCopen: TOpenDialog
    Filter = 'Software publisher certificates (*.spc)|*.spc|All files (*.*)|*.*'
  end
  object PVKopen: TOpenDialog
    Filter = 'Private keys (*.pvk)|*.pvk|All files (*.*)|*.*'
  end
end
