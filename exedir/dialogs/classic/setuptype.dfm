object setuptype: TForm
  Left = 0
  Top = 0
  BorderStyle = bsDialog
  Caption = '$TITLE$ Setup'
  ClientHeight = 314
  ClientWidth = 497
  Position = poScreenCenter
  object Heading: TLabel
    Left = 16
    Top = 16
    Width = 465
    Height = 20
    AutoSize = False
    Caption = 'Setup Type'
    WordWrap = True
  end
  object Body: TLabel
    Left = 16
    Top = 40
    Width = 465
    Height = 20
    AutoSize = False
    Caption = 'Choose the setup type that best suits your needs.'
    WordWrap = True
  end
  object Complete: TRadioButton
    Left = 16
    Top = 80
    Width = 465
    Height = 17
    Caption = '&Complete: all program features will be installed.'
    Checked = True
  end
  object Minimum: TRadioButton
    Left = 16
    Top = 112
    Width = 465
    Height = 17
    Caption = '&Minimum: only the required features will be installed.'
  end
  object Personalized: TRadioButton
    Left = 16
    Top = 144
    Width = 465
    Height = 17
    Caption = 'C&ustom: choose which program features will be installed.'
  end
  object Back: TButton
    Left = 240
    Top = 280
    Width = 75
    Height = 23
    Caption = '< &Back'
    ModalResult = 7
  end
  object Next: TButton
    Left = 320
    Top = 280
    Width = 75
    Height = 23
    Caption = '&Next >'
    Default = True
    ModalResult = 6
  end
  object Cancel: TButton
    Left = 408
    Top = 280
    Width = 75
    Height = 23
    Cancel = True
    Caption = 'Cancel'
    ModalResult = 2
  end
end
