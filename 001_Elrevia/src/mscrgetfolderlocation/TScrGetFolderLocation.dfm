object ScrGetFolderLocation: TScrGetFolderLocation
  Left = 200
  Top = 120
  BorderStyle = bsDialog
  Caption = 'Get Folder Location'
  ClientHeight = 137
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
  object Variable: TComboBox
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
    Caption = 'Folder:'
  end
  object Folder: TComboBox
    Left = 120
    Top = 40
    Width = 250
    Height = 21
    Style = csDropDownList
    ItemHeight = 13
    TabOrder = 1
    Items.Strings = (
      'Internet Cache'
      'Cookies'
      'My Documents'
      'Favorites'
      'My Music'
      'My Pictures'
      'My Videos'
      'Network Neighborhood'
      'Printers Neighborhood'
      'Boot Drive'
      'CD-ROM Drive'
      'Administrative Tools'
      'Start Menu'
      'Startup'
      'Programs'
      'Application Data'
      'CD Burning Area'
      'Desktop'
      'Fonts'
      'User Profile'
      'Program Files'
      'Recent Documents'
      'Send To'
      'System Folder'
      'Templates'
      'Windows Folder'
      'Quick Launch'
      'Web Root')
  end
  object AllUsers: TCheckBox
    Left = 120
    Top = 68
    Width = 250
    Height = 17
    Caption = 'All users'
    TabOrder = 2
  end
  object BitBtn1: TBitBtn
    Left = 210
    Top = 100
    Width = 75
    Height = 25
    Caption = 'OK'
    Default = True
    ModalResult = 1
    TabOrder = 3
  end
  object BitBtn2: TBitBtn
    Left = 293
    Top = 100
    Width = 75
    Height = 25
    Caption = 'Cancel'
    Cancel = True
    ModalResult = 2
    TabOrder = 4
  end
end
