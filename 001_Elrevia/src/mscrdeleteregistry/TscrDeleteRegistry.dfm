object scrDeleteRegistry: TscrDeleteRegistry
  Left = 200
  Top = 120
  BorderStyle = bsDialog
  Caption = 'Delete Registry'
  ClientHeight = 189
  ClientWidth = 380
  Position = poScreenCenter
  OnShow = FormShow
  object Label4: TLabel
    Left = 8
    Top = 15
    Width = 100
    Height = 13
    Caption = 'Root:'
  end
  object Root: TComboBox
    Left = 120
    Top = 12
    Width = 250
    Height = 21
    Style = csDropDownList
    ItemHeight = 13
    TabOrder = 0
    Items.Strings = (
      'HKEY_CLASSES_ROOT'
      'HKEY_CURRENT_USER'
      'HKEY_LOCAL_MACHINE'
      'HKEY_USERS'
      'HKEY_CURRENT_CONFIG')
  end
  object Label2: TLabel
    Left = 8
    Top = 43
    Width = 100
    Height = 13
    Caption = 'Key:'
  end
  object Key: TEdit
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
    Caption = 'Value:'
  end
  object Value: TEdit
    Left = 120
    Top = 68
    Width = 250
    Height = 21
    TabOrder = 2
  end
  object delKey: TRadioButton
    Left = 120
    Top = 96
    Width = 250
    Height = 17
    Caption = 'Delete the key'
    Checked = True
    TabOrder = 3
  end
  object delValue: TRadioButton
    Left = 120
    Top = 120
    Width = 250
    Height = 17
    Caption = 'Delete the value'
    TabOrder = 4
  end
  object BitBtn1: TBitBtn
    Left = 210
    Top = 152
    Width = 75
    Height = 25
    Caption = 'OK'
    Default = True
    ModalResult = 1
    TabOrder = 5
  end
  object BitBtn2: TBitBtn
    Left = 293
    Top = 152
    Width = 75
    Height = 25
    Caption = 'Cancel'
    Cancel = True
    ModalResult = 2
    TabOrder = 6
  end
end
