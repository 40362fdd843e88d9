object progress: TForm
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
    Caption = 'Installing $TITLE$'
    WordWrap = True
  end
  object ProgressText: TLabel
    Left = 16
    Top = 72
    Width = 465
    Height = 40
    AutoSize = False
    Caption = '$PROGRESSTEXT$'
    WordWrap = True
  end
  object Progress: TProgressBar
    Left = 16
    Top = 120
    Width = 465
    Height = 17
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
