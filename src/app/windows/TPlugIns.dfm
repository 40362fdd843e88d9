object PlugIns: TPlugIns
  Left = 200
  Top = 120
  BorderStyle = bsDialog
  Caption = 'Plug-Ins'
  ClientHeight = 281
  ClientWidth = 380
  Position = poScreenCenter
  OnShow = FormShow
  object Label1: TLabel
    Left = 8
    Top = 8
    Width = 120
    Height = 13
    Caption = 'Installed plug-ins:'
  end
  object List: TListBox
    Left = 8
    Top = 26
    Width = 364
    Height = 190
    ItemHeight = 13
    TabOrder = 0
    OnClick = ListClick
  end
  object Path: TLabel
    Left = 8
    Top = 222
    Width = 364
    Height = 13
    AutoSize = False
  end
  object About: TButton
    Left = 8
    Top = 248
    Width = 75
    Height = 25
    Caption = 'About...'
    TabOrder = 1
    OnClick = AboutClick
  end
  object BitBtn1: TBitBtn
    Left = 297
    Top = 248
    Width = 75
    Height = 25
    Cancel = True
    Caption = 'Close'
    Default = True
    ModalResult = 1
    TabOrder = 2
  end
end
