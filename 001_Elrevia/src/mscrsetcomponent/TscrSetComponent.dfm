object scrSetComponent: TscrSetComponent
  Left = 200
  Top = 120
  BorderStyle = bsDialog
  Caption = 'Set Component State'
  ClientHeight = 153
  ClientWidth = 380
  Position = poScreenCenter
  OnShow = FormShow
  object Label1: TLabel
    Left = 8
    Top = 12
    Width = 364
    Height = 13
    Caption = 'Select or deselect a component.'
  end
  object Label2: TLabel
    Left = 8
    Top = 37
    Width = 100
    Height = 13
    Caption = 'Component:'
  end
  object ComponentName: TComboBox
    Left = 120
    Top = 34
    Width = 250
    Height = 21
    Style = csDropDownList
    ItemHeight = 13
    TabOrder = 1
  end
  object Label3: TLabel
    Left = 8
    Top = 62
    Width = 364
    Height = 13
    Caption = 'State:'
  end
  object Selection: TCheckBox
    Left = 120
    Top = 84
    Width = 250
    Height = 17
    Caption = 'Selected'
    TabOrder = 3
  end
  object BitBtn1: TBitBtn
    Left = 210
    Top = 116
    Width = 75
    Height = 25
    Caption = 'OK'
    Default = True
    ModalResult = 1
    TabOrder = 4
  end
  object BitBtn2: TBitBtn
    Left = 293
    Top = 116
    Width = 75
    Height = 25
    Caption = 'Cancel'
    Cancel = True
    ModalResult = 2
    TabOrder = 5
  end
end
