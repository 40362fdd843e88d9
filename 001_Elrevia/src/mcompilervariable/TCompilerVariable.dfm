object CompilerVariable: TCompilerVariable
  Left = 200
  Top = 120
  BorderStyle = bsDialog
  Caption = 'Compiler Variable'
  ClientHeight = 113
  ClientWidth = 380
  Position = poScreenCenter
  OnShow = FormShow
  object Label1: TLabel
    Left = 8
    Top = 15
    Width = 100
    Height = 13
    Caption = 'Variable:'
  end
  object Variable: TEdit
    Left = 120
    Top = 12
    Width = 250
    Height = 21
    TabOrder = 0
  end
  object Label2: TLabel
    Left = 8
    Top = 43
    Width = 100
    Height = 13
    Caption = 'Default value:'
  end
  object Default: TEdit
    Left = 120
    Top = 40
    Width = 250
    Height = 21
    TabOrder = 1
  end
  object BitBtn1: TBitBtn
    Left = 210
    Top = 76
    Width = 75
    Height = 25
    Caption = 'OK'
    Default = True
    ModalResult = 0
    TabOrder = 2
    OnClick = BitBtn1Click
  end
  object BitBtn2: TBitBtn
    Left = 293
    Top = 76
    Width = 75
    Height = 25
    Caption = 'Cancel'
    Cancel = True
    ModalResult = 2
    TabOrder = 3
  end
end
