object maintenance: TForm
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
    Caption = 'Program Maintenance'
    WordWrap = True
  end
  object Body: TLabel
    Left = 16
    Top = 40
    Width = 465
    Height = 20
    AutoSize = False
    Caption = 'Modify, repair or remove $TITLE$.'
    WordWrap = True
  end
  object Modify: TRadioButton
    Left = 16
    Top = 80
    Width = 465
    Height = 17
    Caption = '&Modify: change which program features are installed.'
    Checked = True
  end
  object Repair: TRadioButton
    Left = 16
    Top = 112
    Width = 465
    Height = 17
    Caption = 'Re&pair: fix missing or corrupt files.'
  end
  object Remove: TRadioButton
    Left = 16
    Top = 144
    Width = 465
    Height = 17
    Caption = '&Remove: remove $TITLE$ from your computer.'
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
