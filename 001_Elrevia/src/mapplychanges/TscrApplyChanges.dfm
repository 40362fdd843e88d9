object scrApplyChanges: TscrApplyChanges
  Left = 200
  Top = 120
  BorderStyle = bsDialog
  Caption = 'Apply Changes'
  ClientHeight = 183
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
    Caption = 'Variable:'
  end
  object Variable: TComboBox
    Left = 120
    Top = 40
    Width = 250
    Height = 21
    TabOrder = 1
  end
  object Label2: TLabel
    Left = 8
    Top = 68
    Width = 364
    Height = 13
    Caption = 'Apply during:'
  end
  object Install: TRadioButton
    Left = 120
    Top = 90
    Width = 250
    Height = 17
    Caption = 'Installation'
    Checked = True
    TabOrder = 3
  end
  object Uninstall: TRadioButton
    Left = 120
    Top = 114
    Width = 250
    Height = 17
    Caption = 'Uninstallation'
    TabOrder = 4
  end
  object BitBtn1: TBitBtn
    Left = 210
    Top = 146
    Width = 75
    Height = 25
    Caption = 'OK'
    Default = True
    ModalResult = 1
    TabOrder = 5
  end
  object BitBtn2: TBitBtn
    Left = 293
    Top = 146
    Width = 75
    Height = 25
    Caption = 'Cancel'
    Cancel = True
    ModalResult = 2
    TabOrder = 6
  end
end
