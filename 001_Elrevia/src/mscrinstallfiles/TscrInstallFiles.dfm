object scrInstallFiles: TscrInstallFiles
  Left = 200
  Top = 120
  BorderStyle = bsDialog
  Caption = 'Install Files'
  ClientHeight = 293
  ClientWidth = 380
  Position = poScreenCenter
  OnShow = FormShow
  object Label1: TLabel
    Left = 8
    Top = 15
    Width = 100
    Height = 13
    Caption = 'Source:'
  end
  object Source: TEdit
    Left = 120
    Top = 12
    Width = 220
    Height = 21
    TabOrder = 0
  end
  object Button1: TButton
    Left = 345
    Top = 11
    Width = 25
    Height = 23
    Caption = '...'
    TabOrder = 50
    OnClick = Button1Click
  end
  object Recursive: TCheckBox
    Left = 120
    Top = 40
    Width = 250
    Height = 17
    Caption = 'Include subfolders'
    TabOrder = 1
  end
  object Label2: TLabel
    Left = 8
    Top = 67
    Width = 100
    Height = 13
    Caption = 'Target:'
  end
  object Target: TComboBox
    Left = 120
    Top = 64
    Width = 250
    Height = 21
    TabOrder = 2
  end
  object GroupBox1: TGroupBox
    Left = 8
    Top = 92
    Width = 364
    Height = 44
    Caption = 'Attributes'
    TabOrder = 3
    object ReadOnly: TCheckBox
      Left = 8
      Top = 18
      Width = 112
      Height = 17
      Caption = 'Read only'
      TabOrder = 0
    end
    object Hidden: TCheckBox
      Left = 128
      Top = 18
      Width = 112
      Height = 17
      Caption = 'Hidden'
      TabOrder = 1
    end
    object System: TCheckBox
      Left = 248
      Top = 18
      Width = 112
      Height = 17
      Caption = 'System'
      TabOrder = 2
    end
  end
  object GroupBox2: TGroupBox
    Left = 8
    Top = 144
    Width = 364
    Height = 44
    Caption = 'Installation'
    TabOrder = 4
    object Vital: TCheckBox
      Left = 8
      Top = 18
      Width = 112
      Height = 17
      Caption = 'Vital'
      TabOrder = 0
    end
    object Checksum: TCheckBox
      Left = 128
      Top = 18
      Width = 112
      Height = 17
      Caption = 'Checksum'
      TabOrder = 1
    end
    object SelfReg: TCheckBox
      Left = 248
      Top = 18
      Width = 112
      Height = 17
      Caption = 'Self-register'
      TabOrder = 2
    end
  end
  object GroupBox3: TGroupBox
    Left = 8
    Top = 196
    Width = 364
    Height = 44
    Caption = 'Options'
    TabOrder = 5
    object Shared: TCheckBox
      Left = 8
      Top = 18
      Width = 112
      Height = 17
      Caption = 'Shared'
      TabOrder = 0
    end
    object Permanent: TCheckBox
      Left = 128
      Top = 18
      Width = 112
      Height = 17
      Caption = 'Permanent'
      TabOrder = 1
    end
    object Overwrite: TCheckBox
      Left = 248
      Top = 18
      Width = 112
      Height = 17
      Caption = 'Overwrite'
      TabOrder = 2
    end
  end
  object OpenDialog: TOpenDialog
  end
  object BitBtn1: TBitBtn
    Left = 210
    Top = 256
    Width = 75
    Height = 25
    Caption = 'OK'
    Default = True
    ModalResult = 1
    TabOrder = 7
  end
  object BitBtn2: TBitBtn
    Left = 293
    Top = 256
    Width = 75
    Height = 25
    Caption = 'Cancel'
    Cancel = True
    ModalResult = 2
    TabOrder = 8
  end
end
