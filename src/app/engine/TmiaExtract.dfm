object miaExtract: TmiaExtract
  Left = 200
  Top = 120
  BorderStyle = bsDialog
  Caption = 'Retry Extraction?'
  ClientHeight = 200
  ClientWidth = 400
  Position = poScreenCenter
  OnShow = FormShow
  object Label1: TLabel
    Left = 12
    Top = 12
    Width = 376
    Height = 32
    AutoSize = False
    WordWrap = True
  end
  object Download: TRadioButton
    Left = 24
    Top = 56
    Width = 364
    Height = 17
    Checked = True
    TabOrder = 0
    TabStop = True
  end
  object Extract: TRadioButton
    Left = 24
    Top = 80
    Width = 364
    Height = 17
    TabOrder = 1
  end
  object Label4: TLabel
    Left = 12
    Top = 112
    Width = 376
    Height = 40
    AutoSize = False
    WordWrap = True
  end
  object BitBtn1: TBitBtn
    Left = 232
    Top = 164
    Width = 75
    Height = 25
    Default = True
    ModalResult = 1
    TabOrder = 2
  end
  object BitBtn2: TBitBtn
    Left = 313
    Top = 164
    Width = 75
    Height = 25
    Cancel = True
    ModalResult = 2
    TabOrder = 3
  end
end
