object scrFileFolderExist: TscrFileFolderExist
  Left = 200
  Top = 120
  BorderStyle = bsDialog
  Caption = 'File or Folder Exists'
  ClientHeight = 161
  ClientWidth = 380
  Position = poScreenCenter
  OnShow = FormShow
  object Label2: TLabel
    Left = 8
    Top = 15
    Width = 100
    Height = 13
    Caption = 'Path:'
  end
  object Path: TEdit
    Left = 120
    Top = 12
    Width = 250
    Height = 21
    TabOrder = 0
  end
  object CheckFile: TRadioButton
    Left = 120
    Top = 40
    Width = 250
    Height = 17
    Caption = 'Check for a file'
    Checked = True
    TabOrder = 1
  end
  object CheckFolder: TRadioButton
    Left = 120
    Top = 64
    Width = 250
    Height = 17
    Caption = 'Check for a folder'
    TabOrder = 2
  end
  object Label1: TLabel
    Left = 8
    Top = 91
    Width = 100
    Height = 13
    Caption = 'Result variable:'
  end
  object Variable: TComboBox
    Left = 120
    Top = 88
    Width = 250
    Height = 21
    TabOrder = 3
  end
  object BitBtn1: TBitBtn
    Left = 210
    Top = 124
    Width = 75
    Height = 25
    Caption = 'OK'
    Default = True
    ModalResult = 1
    TabOrder = 4
  end
  object BitBtn2: TBitBtn
    Left = 293
    Top = 124
    Width = 75
    Height = 25
    Caption = 'Cancel'
    Cancel = True
    ModalResult = 2
    TabOrder = 5
  end
end
