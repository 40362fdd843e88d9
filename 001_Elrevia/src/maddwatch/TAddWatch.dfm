object AddWatch: TAddWatch
  Left = 200
  Top = 120
  BorderStyle = bsDialog
  Caption = 'Add Watch'
  ClientHeight = 97
  ClientWidth = 300
  Position = poScreenCenter
  OnShow = FormShow
  object Label1: TLabel
    Left = 8
    Top = 12
    Width = 80
    Height = 13
    Caption = 'Variable:'
  end
  object Variable: TComboBox
    Left = 8
    Top = 30
    Width = 284
    Height = 21
    TabOrder = 0
  end
  object BitBtn1: TBitBtn
    Left = 136
    Top = 62
    Width = 75
    Height = 25
    Caption = 'OK'
    Default = True
    ModalResult = 1
    TabOrder = 1
  end
  object BitBtn2: TBitBtn
    Left = 217
    Top = 62
    Width = 75
    Height = 25
    Caption = 'Cancel'
    Cancel = True
    ModalResult = 2
    TabOrder = 2
  end
end
