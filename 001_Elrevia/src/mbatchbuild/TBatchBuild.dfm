object BatchBuild: TBatchBuild
  Left = 200
  Top = 120
  BorderStyle = bsDialog
  Caption = 'Batch Build'
  ClientHeight = 177
  ClientWidth = 300
  Position = poScreenCenter
  object Label1: TLabel
    Left = 8
    Top = 8
    Width = 284
    Height = 13
    Caption = 'Build these layouts:'
  end
  object Image2: TImage
    Left = 16
    Top = 32
    Width = 32
    Height = 32
  end
  object CD: TCheckBox
    Left = 56
    Top = 40
    Width = 230
    Height = 17
    Caption = 'CD-ROM'
    Checked = True
    State = cbChecked
    TabOrder = 0
  end
  object Image1: TImage
    Left = 16
    Top = 70
    Width = 32
    Height = 32
  end
  object SFX: TCheckBox
    Left = 56
    Top = 78
    Width = 230
    Height = 17
    Caption = 'Single self-extracting file'
    TabOrder = 1
  end
  object Image4: TImage
    Left = 16
    Top = 108
    Width = 32
    Height = 32
  end
  object Web: TCheckBox
    Left = 56
    Top = 116
    Width = 230
    Height = 17
    Caption = 'Web'
    TabOrder = 2
  end
  object BitBtn1: TBitBtn
    Left = 136
    Top = 144
    Width = 75
    Height = 25
    Caption = 'Build'
    Default = True
    TabOrder = 3
    OnClick = BitBtn1Click
  end
  object BitBtn2: TBitBtn
    Left = 217
    Top = 144
    Width = 75
    Height = 25
    Caption = 'Cancel'
    Cancel = True
    ModalResult = 2
    TabOrder = 4
  end
end
