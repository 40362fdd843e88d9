object scrCreateShortcut: TscrCreateShortcut
  Left = 200
  Top = 120
  BorderStyle = bsDialog
  Caption = 'Create Shortcut'
  ClientHeight = 309
  ClientWidth = 380
  Position = poScreenCenter
  OnShow = FormShow
  object Label1: TLabel
    Left = 8
    Top = 15
    Width = 100
    Height = 13
    Caption = 'Target file:'
  end
  object Target: TEdit
    Left = 120
    Top = 12
    Width = 220
    Height = 21
    TabOrder = 0
  end
  object Button1: TButton
    Left = 345
    Top = 11
    Width = 25
    Height = 23
    Caption = '...'
    TabOrder = 50
    OnClick = Button1Click
  end
  object Label2: TLabel
    Left = 8
    Top = 43
    Width = 100
    Height = 13
    Caption = 'Shortcut name:'
  end
  object Source: TEdit
    Left = 120
    Top = 40
    Width = 250
    Height = 21
    TabOrder = 1
  end
  object Label9: TLabel
    Left = 8
    Top = 71
    Width = 100
    Height = 13
    Caption = 'Location:'
  end
  object Location: TComboBox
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
    Caption = 'Parameters:'
  end
  object Params: TEdit
    Left = 120
    Top = 96
    Width = 250
    Height = 21
    TabOrder = 3
  end
  object Label4: TLabel
    Left = 8
    Top = 127
    Width = 100
    Height = 13
    Caption = 'Start in:'
  end
  object Startup: TEdit
    Left = 120
    Top = 124
    Width = 250
    Height = 21
    TabOrder = 4
  end
  object Label5: TLabel
    Left = 8
    Top = 155
    Width = 100
    Height = 13
    Caption = 'Description:'
  end
  object Description: TEdit
    Left = 120
    Top = 152
    Width = 250
    Height = 21
    TabOrder = 5
  end
  object Label6: TLabel
    Left = 8
    Top = 183
    Width = 100
    Height = 13
    Caption = 'Icon file:'
  end
  object IconPath: TEdit
    Left = 120
    Top = 180
    Width = 250
    Height = 21
    TabOrder = 6
  end
  object Label7: TLabel
    Left = 8
    Top = 211
    Width = 100
    Height = 13
    Caption = 'Icon index:'
  end
  object IconIndex: TEdit
    Left = 120
    Top = 208
    Width = 250
    Height = 21
    TabOrder = 7
  end
  object Label8: TLabel
    Left = 8
    Top = 239
    Width = 100
    Height = 13
    Caption = 'Window size:'
  end
  object WindowSize: TComboBox
    Left = 120
    Top = 236
    Width = 250
    Height = 21
    Style = csDropDownList
    ItemHeight = 13
    TabOrder = 8
    Items.Strings = (
      'Normal'
      'Maximized'
      'Minimized')
  end
  object OpenDialog: TOpenDialog
  end
  object BitBtn1: TBitBtn
    Left = 210
    Top = 272
    Width = 75
    Height = 25
    Caption = 'OK'
    Default = True
    ModalResult = 1
    TabOrder = 10
  end
  object BitBtn2: TBitBtn
    Left = 293
    Top = 272
    Width = 75
    Height = 25
    Caption = 'Cancel'
    Cancel = True
    ModalResult = 2
    TabOrder = 11
  end
end
