object startmenu: TForm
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
    Caption = 'Start Menu Folder'
    WordWrap = True
  end
  object Body: TLabel
    Left = 16
    Top = 40
    Width = 465
    Height = 20
    AutoSize = False
    Caption = 'Setup will add the shortcuts of $TITLE$ to the following Start Menu folder.'
    WordWrap = True
  end
  object StartMenuLabel: TLabel
    Left = 16
    Top = 72
    Width = 465
    Height = 16
    AutoSize = False
    Caption = '&Start Menu folder:'
    WordWrap = True
  end
  object StartMenu: TEdit
    Left = 16
    Top = 90
    Width = 465
    Height = 21
    Text = '$STARTMENU$'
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
