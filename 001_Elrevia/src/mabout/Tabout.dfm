object about: Tabout
  Left = 200
  Top = 120
  BorderStyle = bsDialog
  Caption = 'About'
  ClientHeight = 250
  ClientWidth = 360
  Position = poScreenCenter
  OnClose = FormClose
  OnShow = FormShow
  object Image1: TImage
    Left = 8
    Top = 8
    Width = 32
    Height = 32
  end
  object Panel: TPanel
    Left = 48
    Top = 8
    Width = 304
    Height = 190
    BevelOuter = bvLowered
    TabOrder = 0
    object Image: TImage
      Left = 1
      Top = 1
      Width = 302
      Height = 188
      Align = alClient
    end
    object Label1: TLabel
      Left = 8
      Top = 8
      Width = 200
      Height = 13
      Caption = 'Elrevia'
      OnClick = Label1Click
    end
    object Label2: TLabel
      Left = 8
      Top = 26
      Width = 200
      Height = 13
      Caption = 'Installer authoring IDE'
      OnClick = Label2Click
    end
    object Label3: TLabel
      Left = 8
      Top = 44
      Width = 200
      Height = 13
      Caption = 'Version'
      OnClick = Label3Click
    end
    object Label4: TLabel
      Left = 8
      Top = 62
      Width = 200
      Height = 13
      Caption = 'Copyright'
      OnClick = Label4Click
    end
    object Label5: TLabel
      Left = 8
      Top = 80
      Width = 200
      Height = 13
      Caption = 'All rights reserved.'
      OnClick = Label5Click
    end
    object Label6: TLabel
      Left = 8
      Top = 104
      Width = 200
      Height = 13
    end
    object Label7: TLabel
      Left = 8
      Top = 120
      Width = 200
      Height = 13
    end
    object Label8: TLabel
      Left = 8
      Top = 136
      Width = 200
      Height = 13
    end
    object Label9: TLabel
      Left = 8
      Top = 152
      Width = 200
      Height = 13
    end
    object Label14: TLabel
      Left = 8
      Top = 168
      Width = 140
      Height = 13
    end
    object Label15: TLabel
      Left = 150
      Top = 168
      Width = 140
      Height = 13
    end
  end
  object Bevel1: TBevel
    Left = 8
    Top = 204
    Width = 344
    Height = 2
    Shape = bsTopLine
  end
  object BitBtn1: TBitBtn
    Left = 277
    Top = 214
    Width = 75
    Height = 25
    Caption = 'OK'
    Default = True
    TabOrder = 1
    OnClick = BitBtn1Click
  end
end
