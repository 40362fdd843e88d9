object scrDefineComponent: TscrDefineComponent
  Left = 200
  Top = 120
  BorderStyle = bsDialog
  Caption = 'Define Component'
  ClientHeight = 225
  ClientWidth = 380
  Position = poScreenCenter
  OnShow = FormShow
  object Label1: TLabel
    Left = 8
    Top = 15
    Width = 100
    Height = 13
    Caption = 'Component name:'
  end
  object ComponentName: TEdit
    Left = 120
    Top = 12
    Width = 250
    Height = 21
    TabOrder = 0
  end
  object Label4: TLabel
    Left = 8
    Top = 43
    Width = 100
    Height = 13
    Caption = 'Description:'
  end
  object Description: TMemo
    Left = 120
    Top = 40
    Width = 250
    Height = 64
    ScrollBars = ssVertical
    TabOrder = 1
  end
  object Label2: TLabel
    Left = 8
    Top = 112
    Width = 364
    Height = 13
    Caption = 'Selected when the setup starts:'
  end
  object Selection: TCheckBox
    Left = 120
    Top = 134
    Width = 250
    Height = 17
    Caption = 'Selected'
    TabOrder = 3
  end
  object Label3: TLabel
    Left = 8
    Top = 158
    Width = 364
    Height = 13
    Caption = 'The component is a feature of the installation.'
  end
  object BitBtn1: TBitBtn
    Left = 210
    Top = 188
    Width = 75
    Height = 25
    Caption = 'OK'
    Default = True
    ModalResult = 1
    TabOrder = 5
  end
  object BitBtn2: TBitBtn
    Left = 293
    Top = 188
    Width = 75
    Height = 25
    Caption = 'Cancel'
    Cancel = True
    ModalResult = 2
    TabOrder = 6
  end
end
