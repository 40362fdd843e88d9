object finish: TForm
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
    Caption = 'Completing the $TITLE$ Setup Wizard'
    WordWrap = True
  end
  object Body: TLabel
    Left = 176
    Top = 72
    Width = 305
    Height = 80
    AutoSize = False
    Caption = 'Setup has finished. Click Finish to exit Setup.'
    WordWrap = True
  end
  object RunApp: TCheckBox
    Left = 176
    Top = 168
    Width = 305
    Height = 17
    Caption = '&Launch $TITLE$'
    Checked = True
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
    Caption = '&Finish'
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
    Enabled = False
    ModalResult = 2
  end
end
