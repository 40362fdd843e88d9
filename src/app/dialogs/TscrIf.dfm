object scrIf: TscrIf
  Left = 200
  Top = 120
  BorderStyle = bsDialog
  Caption = 'If'
  ClientHeight = 165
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
  object Variable: TEdit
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
    Caption = 'Comparison:'
  end
  object Comparison: TComboBox
    Left = 120
    Top = 40
    Width = 250
    Height = 21
    Style = csDropDownList
    ItemHeight = 13
    TabOrder = 1
    Items.Strings = (
      'Equals'
      'Contains'
      'Greater Than')
  end
  object Label3: TLabel
    Left = 8
    Top = 71
    Width = 100
    Height = 13
    Caption = 'Compare with:'
  end
  object CompareWith: TEdit
    Left = 120
    Top = 68
    Width = 250
    Height = 21
    TabOrder = 2
  end
  object notCheck: TCheckBox
    Left = 120
    Top = 96
    Width = 250
    Height = 17
    Caption = 'Not (negate the result)'
    TabOrder = 3
  end
  object BitBtn1: TBitBtn
    Left = 210
    Top = 128
    Width = 75
    Height = 25
    Caption = 'OK'
    Default = True
    ModalResult = 1
    TabOrder = 4
  end
  object BitBtn2: TBitBtn
    Left = 293
    Top = 128
    Width = 75
    Height = 25
    Caption = 'Cancel'
    Cancel = True
    ModalResult = 2
    TabOrder = 5
  end
end
