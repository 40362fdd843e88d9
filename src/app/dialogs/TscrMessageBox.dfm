object scrMessageBox: TscrMessageBox
  Left = 200
  Top = 120
  BorderStyle = bsDialog
  Caption = 'Message Box'
  ClientHeight = 241
  ClientWidth = 380
  Position = poScreenCenter
  OnShow = FormShow
  object Label1: TLabel
    Left = 8
    Top = 15
    Width = 100
    Height = 13
    Caption = 'Title:'
  end
  object Title: TEdit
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
    Caption = 'Message:'
  end
  object Message: TMemo
    Left = 120
    Top = 40
    Width = 250
    Height = 64
    ScrollBars = ssVertical
    TabOrder = 1
  end
  object Label3: TLabel
    Left = 8
    Top = 115
    Width = 100
    Height = 13
    Caption = 'Icon:'
  end
  object Icon: TComboBox
    Left = 120
    Top = 112
    Width = 250
    Height = 21
    Style = csDropDownList
    ItemHeight = 13
    TabOrder = 2
    Items.Strings = (
      'Information'
      'Question'
      'Warning'
      'Stop')
  end
  object Label4: TLabel
    Left = 8
    Top = 143
    Width = 100
    Height = 13
    Caption = 'Buttons:'
  end
  object Buttons: TComboBox
    Left = 120
    Top = 140
    Width = 250
    Height = 21
    Style = csDropDownList
    ItemHeight = 13
    TabOrder = 3
    Items.Strings = (
      'Abort, Retry, Ignore'
      'OK'
      'OK, Cancel'
      'Retry, Cancel'
      'Yes, No'
      'Yes, No, Cancel')
  end
  object Label5: TLabel
    Left = 8
    Top = 171
    Width = 100
    Height = 13
    Caption = 'Answer variable:'
  end
  object Variable: TEdit
    Left = 120
    Top = 168
    Width = 250
    Height = 21
    TabOrder = 4
  end
  object BitBtn1: TBitBtn
    Left = 210
    Top = 204
    Width = 75
    Height = 25
    Caption = 'OK'
    Default = True
    ModalResult = 1
    TabOrder = 5
  end
  object BitBtn2: TBitBtn
    Left = 293
    Top = 204
    Width = 75
    Height = 25
    Caption = 'Cancel'
    Cancel = True
    ModalResult = 2
    TabOrder = 6
  end
end
