object scrWebMediaBlock: TscrWebMediaBlock
  Left = 200
  Top = 120
  BorderStyle = bsDialog
  Caption = 'Web Media Block'
  ClientHeight = 169
  ClientWidth = 380
  Position = poScreenCenter
  OnShow = FormShow
  object Image1: TImage
    Left = 332
    Top = 12
    Width = 32
    Height = 32
  end
  object Label1: TLabel
    Left = 8
    Top = 12
    Width = 364
    Height = 13
    Caption = 'Files of this block are downloaded when the setup needs them.'
  end
  object Bevel1: TBevel
    Left = 8
    Top = 34
    Width = 364
    Height = 2
    Shape = bsTopLine
  end
  object Label2: TLabel
    Left = 8
    Top = 47
    Width = 100
    Height = 13
    Caption = 'Block name:'
  end
  object BlockName: TEdit
    Left = 120
    Top = 44
    Width = 250
    Height = 21
    TabOrder = 3
    OnChange = BlockNameChange
  end
  object DownURLText: TLabel
    Left = 8
    Top = 75
    Width = 100
    Height = 13
    Caption = 'Download URL:'
  end
  object DownURL: TEdit
    Left = 120
    Top = 72
    Width = 250
    Height = 21
    TabOrder = 4
  end
  object Skip: TCheckBox
    Left = 120
    Top = 100
    Width = 250
    Height = 17
    Caption = 'Skip it when it cannot be downloaded'
    TabOrder = 5
  end
  object BitBtn1: TBitBtn
    Left = 210
    Top = 132
    Width = 75
    Height = 25
    Caption = 'OK'
    Default = True
    ModalResult = 1
    TabOrder = 6
  end
  object BitBtn2: TBitBtn
    Left = 293
    Top = 132
    Width = 75
    Height = 25
    Caption = 'Cancel'
    Cancel = True
    ModalResult = 2
    TabOrder = 7
  end
end
