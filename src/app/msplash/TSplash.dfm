object Splash: TSplash
  Left = 300
  Top = 200
  BorderStyle = bsNone
  Caption = 'SyteTor'
  ClientHeight = 160
  ClientWidth = 380
  Color = clWhite
  FormStyle = fsStayOnTop
  Position = poScreenCenter
  object Panel1: TPanel
    Left = 0
    Top = 0
    Width = 380
    Height = 160
    Align = alClient
    BevelInner = bvLowered
    Color = clWhite
    TabOrder = 0
    object Title: TLabel
      Left = 24
      Top = 40
      Width = 332
      Height = 32
      AutoSize = False
      Caption = 'SyteTor'
      Font.Height = -24
      Font.Name = 'Tahoma'
      Font.Style = [fsBold]
      ParentFont = False
    end
    object Status: TLabel
      Left = 24
      Top = 110
      Width = 332
      Height = 16
      AutoSize = False
      Caption = 'Loading...'
    end
  end
end
