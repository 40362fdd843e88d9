object scrDSN: TscrDSN
  Left = 200
  Top = 120
  BorderStyle = bsDialog
  Caption = 'Create ODBC DSN'
  ClientHeight = 299
  ClientWidth = 380
  Position = poScreenCenter
  OnShow = FormShow
  object Label1: TLabel
    Left = 8
    Top = 15
    Width = 100
    Height = 13
    Caption = 'Data source:'
  end
  object DataSource: TComboBox
    Left = 120
    Top = 12
    Width = 250
    Height = 21
    TabOrder = 0
    OnChange = DataSourceChange
  end
  object Label2: TLabel
    Left = 8
    Top = 43
    Width = 100
    Height = 13
    Caption = 'Driver:'
  end
  object Driver: TEdit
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
    Caption = 'Attributes:'
  end
  object Attributes: TMemo
    Left = 120
    Top = 68
    Width = 250
    Height = 64
    ScrollBars = ssVertical
    TabOrder = 2
  end
  object Label5: TLabel
    Left = 8
    Top = 140
    Width = 364
    Height = 13
    Caption = 'One attribute a line, as NAME=value.'
  end
  object Label4: TLabel
    Left = 8
    Top = 162
    Width = 364
    Height = 13
    Caption = 'Register the data source for:'
  end
  object Machine: TRadioButton
    Left = 120
    Top = 184
    Width = 250
    Height = 17
    Caption = 'This machine (system DSN)'
    Checked = True
    TabOrder = 5
  end
  object RadioButton2: TRadioButton
    Left = 120
    Top = 208
    Width = 250
    Height = 17
    Caption = 'The current user (user DSN)'
    TabOrder = 6
  end
  object Label6: TLabel
    Left = 8
    Top = 232
    Width = 364
    Height = 13
    Caption = ''
  end
  object BitBtn1: TBitBtn
    Left = 210
    Top = 262
    Width = 75
    Height = 25
    Caption = 'OK'
    Default = True
    ModalResult = 1
    TabOrder = 8
  end
  object BitBtn2: TBitBtn
    Left = 293
    Top = 262
    Width = 75
    Height = 25
    Caption = 'Cancel'
    Cancel = True
    ModalResult = 2
    TabOrder = 9
  end
end
