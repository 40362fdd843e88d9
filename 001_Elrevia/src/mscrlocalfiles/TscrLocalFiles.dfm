object scrLocalFiles: TscrLocalFiles
  Left = 200
  Top = 120
  BorderStyle = bsDialog
  Caption = 'Local Files'
  ClientHeight = 217
  ClientWidth = 380
  Position = poScreenCenter
  OnShow = FormShow
  object Label1: TLabel
    Left = 8
    Top = 15
    Width = 100
    Height = 13
    Caption = 'Source folder:'
  end
  object SourceFolder: TEdit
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
    Caption = 'Source files:'
  end
  object SourceFiles: TEdit
    Left = 120
    Top = 40
    Width = 250
    Height = 21
    TabOrder = 1
  end
  object Label3: TLabel
    Left = 8
    Top = 71
    Width = 100
    Height = 13
    Caption = 'Target folder:'
  end
  object TargetFolder: TEdit
    Left = 120
    Top = 68
    Width = 250
    Height = 21
    TabOrder = 2
  end
  object Label4: TLabel
    Left = 8
    Top = 99
    Width = 100
    Height = 13
    Caption = 'Target files:'
  end
  object TargetFiles: TEdit
    Left = 120
    Top = 96
    Width = 250
    Height = 21
    TabOrder = 3
  end
  object CopyFiles: TRadioButton
    Left = 120
    Top = 124
    Width = 250
    Height = 17
    Caption = 'Copy the files'
    Checked = True
    TabOrder = 4
  end
  object MoveFiles: TRadioButton
    Left = 120
    Top = 148
    Width = 250
    Height = 17
    Caption = 'Move the files'
    TabOrder = 5
  end
  object BitBtn1: TBitBtn
    Left = 210
    Top = 180
    Width = 75
    Height = 25
    Caption = 'OK'
    Default = True
    ModalResult = 1
    TabOrder = 6
  end
  object BitBtn2: TBitBtn
    Left = 293
    Top = 180
    Width = 75
    Height = 25
    Caption = 'Cancel'
    Cancel = True
    ModalResult = 2
    TabOrder = 7
  end
end
