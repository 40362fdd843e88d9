object registration: TForm
  Left = 0
  Top = 0
  BorderStyle = bsDialog
  Caption = '$TITLE$ Setup'
  ClientHeight = 314
  ClientWidth = 497
  Position = poScreenCenter
  object Heading: TLabel
    Left = 16
    Top = 16
    Width = 465
    Height = 20
    AutoSize = False
    Caption = 'Customer Information'
    WordWrap = True
  end
  object Body: TLabel
    Left = 16
    Top = 40
    Width = 465
    Height = 20
    AutoSize = False
    Caption = 'Please enter your information.'
    WordWrap = True
  end
  object UserNameLabel: TLabel
    Left = 16
    Top = 72
    Width = 465
    Height = 16
    AutoSize = False
    Caption = '&User Name:'
    WordWrap = True
  end
  object UserName: TEdit
    Left = 16
    Top = 90
    Width = 465
    Height = 21
    Text = '$USERNAME$'
  end
  object UserCompanyLabel: TLabel
    Left = 16
    Top = 128
    Width = 465
    Height = 16
    AutoSize = False
    Caption = '&Organization:'
    WordWrap = True
  end
  object UserCompany: TEdit
    Left = 16
    Top = 146
    Width = 465
    Height = 21
    Text = '$USERCOMPANY$'
  end
  object Back: TButton
    Left = 240
    Top = 280
    Width = 75
    Height = 23
    Caption = '< &Back'
    ModalResult = 7
  end
  object Next: TButton
    Left = 320
    Top = 280
    Width = 75
    Height = 23
    Caption = '&Next >'
    Default = True
    ModalResult = 6
  end
  object Cancel: TButton
    Left = 408
    Top = 280
    Width = 75
    Height = 23
    Cancel = True
    Caption = 'Cancel'
    ModalResult = 2
  end
end
