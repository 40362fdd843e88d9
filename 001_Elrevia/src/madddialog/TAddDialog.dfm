object AddDialog: TAddDialog
  Left = 200
  Top = 120
  BorderStyle = bsDialog
  Caption = 'Add Dialogs'
  ClientHeight = 169
  ClientWidth = 360
  Position = poScreenCenter
  OnCreate = FormCreate
  OnShow = FormShow
  object Label1: TLabel
    Left = 8
    Top = 8
    Width = 344
    Height = 13
    Caption = 'Add the dialogs of a theme, or a single dialog:'
  end
  object Auto: TRadioButton
    Left = 8
    Top = 32
    Width = 120
    Height = 17
    Caption = 'Whole theme:'
    Checked = True
    TabOrder = 0
    TabStop = True
    OnClick = AutoClick
  end
  object Themes: TComboBox
    Left = 136
    Top = 30
    Width = 216
    Height = 21
    Style = csDropDownList
    TabOrder = 1
  end
  object Manual: TRadioButton
    Left = 8
    Top = 64
    Width = 120
    Height = 17
    Caption = 'Single dialog:'
    TabOrder = 2
    OnClick = AutoClick
  end
  object SingleDialog: TEdit
    Left = 136
    Top = 62
    Width = 136
    Height = 21
    TabOrder = 3
  end
  object BrowseSingleDialog: TButton
    Left = 277
    Top = 61
    Width = 75
    Height = 23
    Caption = 'Browse...'
    TabOrder = 4
    OnClick = BrowseSingleDialogClick
  end
  object OK: TBitBtn
    Left = 196
    Top = 134
    Width = 75
    Height = 25
    Caption = 'OK'
    Default = True
    ModalResult = 1
    TabOrder = 5
    OnClick = OKClick
  end
  object BitBtn2: TBitBtn
    Left = 277
    Top = 134
    Width = 75
    Height = 25
    Caption = 'Cancel'
    Cancel = True
    ModalResult = 2
    TabOrder = 6
  end
  object OpenDialog: TOpenDialog
    Filter = 'Dialogs (*.dfm)|*.dfm'
  end
end
