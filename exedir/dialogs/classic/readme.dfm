object readme: TForm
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
    Caption = 'Readme Information'
    WordWrap = True
  end
  object Body: TLabel
    Left = 16
    Top = 40
    Width = 465
    Height = 20
    AutoSize = False
    Caption = 'Please read the following information about $TITLE$.'
    WordWrap = True
  end
  object ReadmeText: TMemo
    Left = 16
    Top = 64
    Width = 465
    Height = 200
    Lines.Strings = (
      'Place the readme of $TITLE$ here.')
    ReadOnly = True
    ScrollBars = ssVertical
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
