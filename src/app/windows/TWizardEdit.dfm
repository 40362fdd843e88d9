object WizardEdit: TWizardEdit
  Left = 200
  Top = 120
  BorderStyle = bsDialog
  Caption = 'Registry Value'
  ClientHeight = 129
  ClientWidth = 360
  Position = poScreenCenter
  OnShow = FormShow
  object Label1: TLabel
    Left = 8
    Top = 12
    Width = 70
    Height = 13
    Caption = 'Value name:'
  end
  object Label2: TLabel
    Left = 8
    Top = 40
    Width = 70
    Height = 13
    Caption = 'Value data:'
  end
  object ValueName: TEdit
    Left = 90
    Top = 8
    Width = 262
    Height = 21
    TabOrder = 0
  end
  object ValueData: TEdit
    Left = 90
    Top = 36
    Width = 262
    Height = 21
    TabOrder = 1
  end
  object ValueWord: TCheckBox
    Left = 90
    Top = 64
    Width = 200
    Height = 17
    Caption = 'DWORD value'
    TabOrder = 2
  end
  object BitBtn1: TBitBtn
    Left = 196
    Top = 94
    Width = 75
    Height = 25
    Caption = 'OK'
    Default = True
    ModalResult = 1
    TabOrder = 3
  end
  object BitBtn2: TBitBtn
    Left = 277
    Top = 94
    Width = 75
    Height = 25
    Caption = 'Cancel'
    Cancel = True
    ModalResult = 2
    TabOrder = 4
  end
end
