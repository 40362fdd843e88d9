object scrCheckFileVersion: TscrCheckFileVersion
  Left = 200
  Top = 120
  BorderStyle = bsDialog
  Caption = 'Check File Version'
  ClientHeight = 217
  ClientWidth = 380
  Position = poScreenCenter
  OnShow = FormShow
  object Label1: TLabel
    Left = 8
    Top = 15
    Width = 100
    Height = 13
    Caption = 'File:'
  end
  object File1: TEdit
    Left = 120
    Top = 12
    Width = 250
    Height = 21
    TabOrder = 0
  end
  object WithFile: TRadioButton
    Left = 120
    Top = 40
    Width = 250
    Height = 17
    Caption = 'Compare with the file'
    Checked = True
    TabOrder = 1
    OnClick = WithFileClick
  end
  object File2: TEdit
    Left = 136
    Top = 64
    Width = 234
    Height = 21
    TabOrder = 2
  end
  object WithVersion: TRadioButton
    Left = 120
    Top = 92
    Width = 250
    Height = 17
    Caption = 'Compare with the version'
    TabOrder = 3
    OnClick = WithFileClick
  end
  object Text: TEdit
    Left = 136
    Top = 116
    Width = 234
    Height = 21
    TabOrder = 4
  end
  object Label2: TLabel
    Left = 8
    Top = 147
    Width = 100
    Height = 13
    Caption = 'Result variable:'
  end
  object Variable: TComboBox
    Left = 120
    Top = 144
    Width = 250
    Height = 21
    TabOrder = 5
  end
  object BitBtn1: TBitBtn
    Left = 210
    Top = 180
    Width = 75
    Height = 25
    Caption = 'OK'
    Default = True
    ModalResult = 1
    TabOrder = 6
  end
  object BitBtn2: TBitBtn
    Left = 293
    Top = 180
    Width = 75
    Height = 25
    Caption = 'Cancel'
    Cancel = True
    ModalResult = 2
    TabOrder = 7
  end
end
