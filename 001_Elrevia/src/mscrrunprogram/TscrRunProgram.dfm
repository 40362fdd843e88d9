object scrRunProgram: TscrRunProgram
  Left = 200
  Top = 120
  BorderStyle = bsDialog
  Caption = 'Run Program'
  ClientHeight = 189
  ClientWidth = 380
  Position = poScreenCenter
  OnShow = FormShow
  object Label1: TLabel
    Left = 8
    Top = 15
    Width = 100
    Height = 13
    Caption = 'Program:'
  end
  object RunProgram: TEdit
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
    Caption = 'Command line:'
  end
  object CommandLine: TEdit
    Left = 120
    Top = 40
    Width = 250
    Height = 21
    TabOrder = 1
  end
  object WaitFor: TCheckBox
    Left = 120
    Top = 68
    Width = 250
    Height = 17
    Caption = 'Wait for the program to end'
    TabOrder = 2
  end
  object HideWindow: TCheckBox
    Left = 120
    Top = 92
    Width = 250
    Height = 17
    Caption = 'Hide the program window'
    TabOrder = 3
  end
  object Label3: TLabel
    Left = 8
    Top = 119
    Width = 100
    Height = 13
    Caption = 'Exit code variable:'
  end
  object Variable: TComboBox
    Left = 120
    Top = 116
    Width = 250
    Height = 21
    TabOrder = 4
  end
  object BitBtn1: TBitBtn
    Left = 210
    Top = 152
    Width = 75
    Height = 25
    Caption = 'OK'
    Default = True
    ModalResult = 1
    TabOrder = 5
  end
  object BitBtn2: TBitBtn
    Left = 293
    Top = 152
    Width = 75
    Height = 25
    Caption = 'Cancel'
    Cancel = True
    ModalResult = 2
    TabOrder = 6
  end
end
