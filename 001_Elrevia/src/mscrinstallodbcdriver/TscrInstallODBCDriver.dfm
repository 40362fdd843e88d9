object scrInstallODBCDriver: TscrInstallODBCDriver
  Left = 200
  Top = 120
  BorderStyle = bsDialog
  Caption = 'Install ODBC Driver'
  ClientHeight = 269
  ClientWidth = 380
  Position = poScreenCenter
  OnShow = FormShow
  object Label1: TLabel
    Left = 8
    Top = 15
    Width = 100
    Height = 13
    Caption = 'Driver:'
  end
  object Driver: TComboBox
    Left = 120
    Top = 12
    Width = 250
    Height = 21
    TabOrder = 0
    OnChange = DriverChange
  end
  object Label2: TLabel
    Left = 8
    Top = 43
    Width = 100
    Height = 13
    Caption = 'Driver DLL:'
  end
  object DLL: TEdit
    Left = 120
    Top = 40
    Width = 220
    Height = 21
    TabOrder = 1
  end
  object Button1: TButton
    Left = 345
    Top = 39
    Width = 25
    Height = 23
    Caption = '...'
    TabOrder = 51
    OnClick = Button1Click
  end
  object Label6: TLabel
    Left = 8
    Top = 71
    Width = 100
    Height = 13
    Caption = 'Setup DLL:'
  end
  object Setup: TEdit
    Left = 120
    Top = 68
    Width = 220
    Height = 21
    TabOrder = 2
  end
  object Button2: TButton
    Left = 345
    Top = 67
    Width = 25
    Height = 23
    Caption = '...'
    TabOrder = 52
    OnClick = Button2Click
  end
  object Label3: TLabel
    Left = 8
    Top = 99
    Width = 100
    Height = 13
    Caption = 'Target folder:'
  end
  object Target: TEdit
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
    Caption = 'Languages:'
  end
  object Languages: TEdit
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
    Caption = 'Attributes:'
  end
  object Attributes: TMemo
    Left = 120
    Top = 152
    Width = 250
    Height = 64
    ScrollBars = ssVertical
    TabOrder = 5
  end
  object OpenDialog: TOpenDialog
  end
  object BitBtn1: TBitBtn
    Left = 210
    Top = 232
    Width = 75
    Height = 25
    Caption = 'OK'
    Default = True
    ModalResult = 1
    TabOrder = 7
  end
  object BitBtn2: TBitBtn
    Left = 293
    Top = 232
    Width = 75
    Height = 25
    Caption = 'Cancel'
    Cancel = True
    ModalResult = 2
    TabOrder = 8
  end
end
