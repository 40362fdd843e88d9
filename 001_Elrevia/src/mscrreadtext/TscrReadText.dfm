object scrReadText: TscrReadText
  Left = 200
  Top = 120
  BorderStyle = bsDialog
  Caption = 'Read Text File'
  ClientHeight = 141
  ClientWidth = 380
  Position = poScreenCenter
  OnShow = FormShow
  object Label1: TLabel
    Left = 8
    Top = 15
    Width = 100
    Height = 13
    Caption = 'Text file:'
  end
  object Text: TEdit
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
    Caption = 'Line variable:'
  end
  object Value: TComboBox
    Left = 120
    Top = 40
    Width = 250
    Height = 21
    TabOrder = 1
  end
  object Label5: TLabel
    Left = 8
    Top = 71
    Width = 100
    Height = 13
    Caption = 'End of file variable:'
  end
  object Variable: TComboBox
    Left = 120
    Top = 68
    Width = 250
    Height = 21
    TabOrder = 2
  end
  object BitBtn1: TBitBtn
    Left = 210
    Top = 104
    Width = 75
    Height = 25
    Caption = 'OK'
    Default = True
    ModalResult = 1
    TabOrder = 3
  end
  object BitBtn2: TBitBtn
    Left = 293
    Top = 104
    Width = 75
    Height = 25
    Caption = 'Cancel'
    Cancel = True
    ModalResult = 2
    TabOrder = 4
  end
end
