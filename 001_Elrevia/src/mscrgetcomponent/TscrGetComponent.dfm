object scrGetComponent: TscrGetComponent
  Left = 200
  Top = 120
  BorderStyle = bsDialog
  Caption = 'Get Component State'
  ClientHeight = 157
  ClientWidth = 380
  Position = poScreenCenter
  OnShow = FormShow
  object Label1: TLabel
    Left = 8
    Top = 12
    Width = 364
    Height = 13
    Caption = 'Read whether a component is selected.'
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
    Top = 65
    Width = 100
    Height = 13
    Caption = 'State variable:'
  end
  object State: TComboBox
    Left = 120
    Top = 62
    Width = 250
    Height = 21
    TabOrder = 2
  end
  object Label4: TLabel
    Left = 8
    Top = 90
    Width = 364
    Height = 13
    Caption = 'The variable gets TRUE or FALSE.'
  end
  object BitBtn1: TBitBtn
    Left = 210
    Top = 120
    Width = 75
    Height = 25
    Caption = 'OK'
    Default = True
    ModalResult = 1
    TabOrder = 4
  end
  object BitBtn2: TBitBtn
    Left = 293
    Top = 120
    Width = 75
    Height = 25
    Caption = 'Cancel'
    Cancel = True
    ModalResult = 2
    TabOrder = 5
  end
end
