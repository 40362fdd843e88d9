object licensecheck: TForm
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
    Caption = 'License Agreement'
    WordWrap = True
  end
  object Body: TLabel
    Left = 16
    Top = 40
    Width = 465
    Height = 20
    AutoSize = False
    Caption = 'Please read the following license agreement carefully.'
    WordWrap = True
  end
  object LicenseText: TMemo
    Left = 16
    Top = 64
    Width = 465
    Height = 168
    Lines.Strings = (
      'Place the license agreement of $TITLE$ here.')
    ReadOnly = True
    ScrollBars = ssVertical
  end
  object Accept: TCheckBox
    Left = 16
    Top = 240
    Width = 465
    Height = 17
    Caption = 'I &accept the terms in the license agreement'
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
