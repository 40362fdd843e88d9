object scrWriteRegistry: TscrWriteRegistry
  Left = 200
  Top = 120
  BorderStyle = bsDialog
  Caption = 'Write Registry'
  ClientHeight = 245
  ClientWidth = 380
  Position = poScreenCenter
  OnShow = FormShow
  object Label1: TLabel
    Left = 8
    Top = 15
    Width = 100
    Height = 13
    Caption = 'Operation:'
  end
  object Operation: TComboBox
    Left = 120
    Top = 12
    Width = 250
    Height = 21
    Style = csDropDownList
    ItemHeight = 13
    TabOrder = 0
    Items.Strings = (
      'Write value'
      'Create key'
      'Delete key at uninstall'
      'Create key, delete it at uninstall')
  end
  object Label4: TLabel
    Left = 8
    Top = 43
    Width = 100
    Height = 13
    Caption = 'Root:'
  end
  object Root: TComboBox
    Left = 120
    Top = 40
    Width = 250
    Height = 21
    Style = csDropDownList
    ItemHeight = 13
    TabOrder = 1
    Items.Strings = (
      'HKEY_CLASSES_ROOT'
      'HKEY_CURRENT_USER'
      'HKEY_LOCAL_MACHINE'
      'HKEY_USERS'
      'HKEY_USER_DEPENDENT')
  end
  object Label2: TLabel
    Left = 8
    Top = 71
    Width = 100
    Height = 13
    Caption = 'Key:'
  end
  object Key: TEdit
    Left = 120
    Top = 68
    Width = 250
    Height = 21
    TabOrder = 2
  end
  object Label3: TLabel
    Left = 8
    Top = 99
    Width = 100
    Height = 13
    Caption = 'Value:'
  end
  object Value: TEdit
    Left = 120
    Top = 96
    Width = 250
    Height = 21
    TabOrder = 3
  end
  object Label5: TLabel
    Left = 8
    Top = 127
    Width = 100
    Height = 13
    Caption = 'Data:'
  end
  object Data: TEdit
    Left = 120
    Top = 124
    Width = 250
    Height = 21
    TabOrder = 4
  end
  object asString: TRadioButton
    Left = 120
    Top = 152
    Width = 250
    Height = 17
    Caption = 'As string'
    Checked = True
    TabOrder = 5
  end
  object asInteger: TRadioButton
    Left = 120
    Top = 176
    Width = 250
    Height = 17
    Caption = 'As integer'
    TabOrder = 6
  end
  object BitBtn1: TBitBtn
    Left = 210
    Top = 208
    Width = 75
    Height = 25
    Caption = 'OK'
    Default = True
    ModalResult = 1
    TabOrder = 7
  end
  object BitBtn2: TBitBtn
    Left = 293
    Top = 208
    Width = 75
    Height = 25
    Caption = 'Cancel'
    Cancel = True
    ModalResult = 2
    TabOrder = 8
  end
end
