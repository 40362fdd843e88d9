object scrControlService: TscrControlService
  Left = 200
  Top = 120
  BorderStyle = bsDialog
  Caption = 'Control Service'
  ClientHeight = 193
  ClientWidth = 380
  Position = poScreenCenter
  OnShow = FormShow
  object Label4: TLabel
    Left = 8
    Top = 15
    Width = 100
    Height = 13
    Caption = 'Service name:'
  end
  object ServiceName: TEdit
    Left = 120
    Top = 12
    Width = 250
    Height = 21
    TabOrder = 0
  end
  object Label15: TLabel
    Left = 8
    Top = 43
    Width = 100
    Height = 13
    Caption = 'Arguments:'
  end
  object Arguments: TEdit
    Left = 120
    Top = 40
    Width = 250
    Height = 21
    TabOrder = 1
  end
  object Label7: TLabel
    Left = 8
    Top = 71
    Width = 100
    Height = 13
    Caption = 'On install:'
  end
  object OnInstall: TComboBox
    Left = 120
    Top = 68
    Width = 250
    Height = 21
    Style = csDropDownList
    ItemHeight = 13
    TabOrder = 2
    Items.Strings = (
      'Start'
      'Stop'
      'Stop and delete')
  end
  object Label1: TLabel
    Left = 8
    Top = 99
    Width = 100
    Height = 13
    Caption = 'On uninstall:'
  end
  object OnUninstall: TComboBox
    Left = 120
    Top = 96
    Width = 250
    Height = 21
    Style = csDropDownList
    ItemHeight = 13
    TabOrder = 3
    Items.Strings = (
      'Start'
      'Stop'
      'Stop and delete')
  end
  object WaitFor: TCheckBox
    Left = 120
    Top = 124
    Width = 250
    Height = 17
    Caption = 'Wait for the service'
    TabOrder = 4
  end
  object BitBtn1: TBitBtn
    Left = 210
    Top = 156
    Width = 75
    Height = 25
    Caption = 'OK'
    Default = True
    ModalResult = 1
    TabOrder = 5
  end
  object BitBtn2: TBitBtn
    Left = 293
    Top = 156
    Width = 75
    Height = 25
    Caption = 'Cancel'
    Cancel = True
    ModalResult = 2
    TabOrder = 6
  end
end
