object miaProxyEx: TmiaProxyEx
  Left = 200
  Top = 120
  BorderStyle = bsDialog
  Caption = 'Retry Download?'
  ClientHeight = 230
  ClientWidth = 400
  Position = poScreenCenter
  OnShow = FormShow
  object Image3: TImage
    Left = 12
    Top = 12
    Width = 32
    Height = 32
  end
  object Label1: TLabel
    Left = 52
    Top = 12
    Width = 336
    Height = 32
    AutoSize = False
    WordWrap = True
  end
  object Label2: TLabel
    Left = 52
    Top = 52
    Width = 336
    Height = 13
  end
  object Resume: TRadioButton
    Left = 64
    Top = 72
    Width = 324
    Height = 17
    Checked = True
    TabOrder = 0
    TabStop = True
  end
  object NewCopy: TRadioButton
    Left = 64
    Top = 96
    Width = 324
    Height = 17
    TabOrder = 1
  end
  object Image2: TImage
    Left = 12
    Top = 128
    Width = 32
    Height = 32
  end
  object Label4: TLabel
    Left = 52
    Top = 128
    Width = 336
    Height = 56
    AutoSize = False
    WordWrap = True
  end
  object BitBtn1: TBitBtn
    Left = 232
    Top = 194
    Width = 75
    Height = 25
    Default = True
    ModalResult = 1
    TabOrder = 2
  end
  object BitBtn2: TBitBtn
    Left = 313
    Top = 194
    Width = 75
    Height = 25
    Cancel = True
    ModalResult = 2
    TabOrder = 3
  end
end
