object scrGoToLabel: TscrGoToLabel
  Left = 200
  Top = 120
  BorderStyle = bsDialog
  Caption = 'Go To Label'
  ClientHeight = 85
  ClientWidth = 380
  Position = poScreenCenter
  OnShow = FormShow
  object Label1: TLabel
    Left = 8
    Top = 15
    Width = 100
    Height = 13
    Caption = 'Label:'
  end
  object gLabelEx: TComboBox
    Left = 120
    Top = 12
    Width = 250
    Height = 21
    ItemHeight = 13
    TabOrder = 0
  end
  object BitBtn1: TBitBtn
    Left = 210
    Top = 48
    Width = 75
    Height = 25
    Caption = 'OK'
    Default = True
    ModalResult = 1
    TabOrder = 1
  end
  object BitBtn2: TBitBtn
    Left = 293
    Top = 48
    Width = 75
    Height = 25
    Caption = 'Cancel'
    Cancel = True
    ModalResult = 2
    TabOrder = 2
  end
end
