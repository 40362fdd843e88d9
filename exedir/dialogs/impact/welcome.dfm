object welcome: TForm
  Left = 0
  Top = 0
  BorderStyle = bsDialog
  Caption = '$TITLE$ Setup'
  ClientHeight = 314
  ClientWidth = 497
  Position = poScreenCenter
  object Heading: TLabel
    Left = 176
    Top = 16
    Width = 305
    Height = 40
    AutoSize = False
    Caption = 'Welcome to the $TITLE$ Setup Wizard'
    WordWrap = True
  end
  object Body: TLabel
    Left = 176
    Top = 72
    Width = 305
    Height = 120
    AutoSize = False
    Caption = 'The Setup Wizard will install $TITLE$ on your computer. To continue, click Next.'
    WordWrap = True
  end
  object Back: TButton
    Left = 240
    Top = 280
    Width = 75
    Height = 23
    Caption = '< &Back'
    Enabled = False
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
