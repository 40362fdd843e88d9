object miaProxy: TmiaProxy
  Left = 200
  Top = 120
  BorderStyle = bsDialog
  Caption = 'Retry Download?'
  ClientHeight = 290
  ClientWidth = 400
  Position = poScreenCenter
  OnShow = FormShow
  object Image1: TImage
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
  object GroupBox1: TGroupBox
    Left = 12
    Top = 52
    Width = 376
    Height = 120
    TabOrder = 0
    object Label2: TLabel
      Left = 12
      Top = 24
      Width = 100
      Height = 13
    end
    object Server: TEdit
      Left = 120
      Top = 20
      Width = 244
      Height = 21
      TabOrder = 0
    end
    object Label3: TLabel
      Left = 12
      Top = 48
      Width = 100
      Height = 13
    end
    object Port: TEdit
      Left = 120
      Top = 44
      Width = 60
      Height = 21
      TabOrder = 1
    end
    object Label5: TLabel
      Left = 12
      Top = 72
      Width = 100
      Height = 13
    end
    object User: TEdit
      Left = 120
      Top = 68
      Width = 244
      Height = 21
      TabOrder = 2
    end
    object Label6: TLabel
      Left = 12
      Top = 96
      Width = 100
      Height = 13
    end
    object Password: TEdit
      Left = 120
      Top = 92
      Width = 244
      Height = 21
      PasswordChar = '*'
      TabOrder = 3
    end
  end
  object Image2: TImage
    Left = 12
    Top = 184
    Width = 32
    Height = 32
  end
  object Label4: TLabel
    Left = 52
    Top = 184
    Width = 336
    Height = 56
    AutoSize = False
    WordWrap = True
  end
  object BitBtn1: TBitBtn
    Left = 232
    Top = 254
    Width = 75
    Height = 25
    Default = True
    ModalResult = 6
    TabOrder = 1
  end
  object BitBtn2: TBitBtn
    Left = 313
    Top = 254
    Width = 75
    Height = 25
    Cancel = True
    ModalResult = 7
    TabOrder = 2
  end
end
