object scrDeleteFiles: TscrDeleteFiles
  Left = 200
  Top = 120
  BorderStyle = bsDialog
  Caption = 'Delete Files'
  ClientHeight = 161
  ClientWidth = 380
  Position = poScreenCenter
  OnShow = FormShow
  object Label1: TLabel
    Left = 8
    Top = 15
    Width = 100
    Height = 13
    Caption = 'Folder:'
  end
  object Folder: TEdit
    Left = 120
    Top = 12
    Width = 250
    Height = 21
    TabOrder = 0
  end
  object Label2: TLabel
    Left = 8
    Top = 43
    Width = 100
    Height = 13
    Caption = 'Files:'
  end
  object Files: TEdit
    Left = 120
    Top = 40
    Width = 250
    Height = 21
    TabOrder = 1
  end
  object Installing: TCheckBox
    Left = 120
    Top = 68
    Width = 250
    Height = 17
    Caption = 'When installing'
    Checked = True
    TabOrder = 2
  end
  object Uninstalling: TCheckBox
    Left = 120
    Top = 92
    Width = 250
    Height = 17
    Caption = 'When uninstalling'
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
