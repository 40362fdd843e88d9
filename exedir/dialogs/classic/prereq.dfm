object prereq: TForm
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
    Caption = 'Setup Requirements'
    WordWrap = True
  end
  object Body: TLabel
    Left = 16
    Top = 40
    Width = 465
    Height = 20
    AutoSize = False
    Caption = '$TITLE$ needs the following to be installed first:'
    WordWrap = True
  end
  object PreList: TLabel
    Left = 16
    Top = 72
    Width = 465
    Height = 150
    AutoSize = False
    Caption = '$PRELIST$'
    WordWrap = True
  end
  object Hint: TLabel
    Left = 16
    Top = 232
    Width = 465
    Height = 40
    AutoSize = False
    Caption = 'Click Next to install them, or Cancel to exit Setup.'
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
