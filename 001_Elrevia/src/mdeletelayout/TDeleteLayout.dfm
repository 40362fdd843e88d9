object DeleteLayout: TDeleteLayout
  Left = 200
  Top = 120
  BorderStyle = bsDialog
  Caption = 'Delete Layout'
  ClientHeight = 201
  ClientWidth = 260
  Position = poScreenCenter
  OnShow = FormShow
  object Layout: TListBox
    Left = 8
    Top = 8
    Width = 244
    Height = 150
    ItemHeight = 13
    TabOrder = 0
  end
  object BitBtn1: TBitBtn
    Left = 96
    Top = 168
    Width = 75
    Height = 25
    Caption = 'Delete'
    ModalResult = 7
    TabOrder = 1
  end
  object BitBtn2: TBitBtn
    Left = 177
    Top = 168
    Width = 75
    Height = 25
    Caption = 'Cancel'
    Cancel = True
    ModalResult = 2
    TabOrder = 2
  end
end
