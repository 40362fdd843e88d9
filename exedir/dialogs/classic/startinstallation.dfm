object startinstallation: TForm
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
    Caption = 'Ready to Install'
    WordWrap = True
  end
  object Body: TLabel
    Left = 16
    Top = 40
    Width = 465
    Height = 60
    AutoSize = False
    Caption = 'Setup is ready to begin installing $TITLE$. Click Install to begin, or Back to review or change any of your settings.'
    WordWrap = True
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
    Caption = '&Install'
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
