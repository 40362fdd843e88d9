object WizardBrowse: TWizardBrowse
  Left = 200
  Top = 120
  BorderStyle = bsDialog
  Caption = 'Shortcut Target'
  ClientHeight = 261
  ClientWidth = 400
  Position = poScreenCenter
  OnShow = FormShow
  object Label1: TLabel
    Left = 8
    Top = 8
    Width = 384
    Height = 13
    Caption = 'Create a shortcut to:'
  end
  object Files: TListBox
    Left = 8
    Top = 26
    Width = 384
    Height = 192
    ItemHeight = 13
    TabOrder = 0
    OnDblClick = BitBtn1Click
  end
  object BitBtn1: TBitBtn
    Left = 236
    Top = 226
    Width = 75
    Height = 25
    Caption = 'OK'
    Default = True
    TabOrder = 1
    OnClick = BitBtn1Click
  end
  object BitBtn2: TBitBtn
    Left = 317
    Top = 226
    Width = 75
    Height = 25
    Caption = 'Cancel'
    Cancel = True
    ModalResult = 2
    TabOrder = 2
  end
end
