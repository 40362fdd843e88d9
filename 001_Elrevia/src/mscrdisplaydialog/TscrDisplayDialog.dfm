object scrDisplayDialog: TscrDisplayDialog
  Left = 200
  Top = 120
  BorderStyle = bsDialog
  Caption = 'Display Dialog'
  ClientHeight = 235
  ClientWidth = 380
  Position = poScreenCenter
  OnShow = FormShow
  object Label1: TLabel
    Left = 8
    Top = 15
    Width = 100
    Height = 13
    Caption = 'Dialog:'
  end
  object Dialog: TComboBox
    Left = 120
    Top = 12
    Width = 250
    Height = 21
    Style = csDropDownList
    ItemHeight = 13
    TabOrder = 0
  end
  object Label5: TLabel
    Left = 8
    Top = 43
    Width = 100
    Height = 13
    Caption = 'Return variable:'
  end
  object Variable: TComboBox
    Left = 120
    Top = 40
    Width = 250
    Height = 21
    TabOrder = 1
  end
  object Modal: TCheckBox
    Left = 120
    Top = 68
    Width = 250
    Height = 17
    Caption = 'Modal'
    TabOrder = 2
  end
  object Label2: TLabel
    Left = 8
    Top = 95
    Width = 100
    Height = 13
    Caption = 'Show only if:'
  end
  object IfVariable: TComboBox
    Left = 120
    Top = 92
    Width = 250
    Height = 21
    TabOrder = 3
    OnChange = IfVariableChange
  end
  object vIs: TLabel
    Left = 8
    Top = 120
    Width = 364
    Height = 13
    Caption = 'is'
  end
  object vTrue: TRadioButton
    Left = 120
    Top = 142
    Width = 250
    Height = 17
    Caption = 'TRUE'
    Checked = True
    TabOrder = 5
  end
  object vFalse: TRadioButton
    Left = 120
    Top = 166
    Width = 250
    Height = 17
    Caption = 'FALSE'
    TabOrder = 6
  end
  object BitBtn1: TBitBtn
    Left = 210
    Top = 198
    Width = 75
    Height = 25
    Caption = 'OK'
    Default = True
    ModalResult = 1
    TabOrder = 7
  end
  object BitBtn2: TBitBtn
    Left = 293
    Top = 198
    Width = 75
    Height = 25
    Caption = 'Cancel'
    Cancel = True
    ModalResult = 2
    TabOrder = 8
  end
end
