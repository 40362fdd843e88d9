object scrConvertPath: TscrConvertPath
  Left = 200
  Top = 120
  BorderStyle = bsDialog
  Caption = 'Convert Path'
  ClientHeight = 155
  ClientWidth = 380
  Position = poScreenCenter
  OnShow = FormShow
  object Label1: TLabel
    Left = 8
    Top = 15
    Width = 100
    Height = 13
    Caption = 'Variable:'
  end
  object Variable: TComboBox
    Left = 120
    Top = 12
    Width = 250
    Height = 21
    TabOrder = 0
  end
  object Label2: TLabel
    Left = 8
    Top = 40
    Width = 364
    Height = 13
    Caption = 'Convert to:'
  end
  object ShortPath: TRadioButton
    Left = 120
    Top = 62
    Width = 250
    Height = 17
    Caption = 'Short path (8.3)'
    Checked = True
    TabOrder = 2
  end
  object LongPath: TRadioButton
    Left = 120
    Top = 86
    Width = 250
    Height = 17
    Caption = 'Long path'
    TabOrder = 3
  end
  object BitBtn1: TBitBtn
    Left = 210
    Top = 118
    Width = 75
    Height = 25
    Caption = 'OK'
    Default = True
    ModalResult = 1
    TabOrder = 4
  end
  object BitBtn2: TBitBtn
    Left = 293
    Top = 118
    Width = 75
    Height = 25
    Caption = 'Cancel'
    Cancel = True
    ModalResult = 2
    TabOrder = 5
  end
end
