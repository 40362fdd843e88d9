object scrGetSystemSettings: TscrGetSystemSettings
  Left = 200
  Top = 120
  BorderStyle = bsDialog
  Caption = 'Get System Settings'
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
    Caption = 'Setting:'
  end
  object Capability: TComboBox
    Left = 120
    Top = 40
    Width = 250
    Height = 21
    Style = csDropDownList
    ItemHeight = 13
    TabOrder = 1
    Items.Strings = (
      'Administrative permissions'
      'Free disk space of 32 MB or more'
      'Free disk space of 64 MB or more'
      'Free disk space of 128 MB or more'
      'Free disk space of 256 MB or more'
      'Free disk space of 512 MB or more'
      'Free disk space of 1024 MB or more'
      'Free disk space of 2048 MB or more'
      'Screen resolution of 800x600 or more'
      'Screen resolution of 1024x768 or more'
      'Screen resolution of 1280x1024 or more'
      'Screen resolution of 1600x1200 or more'
      'Screen resolution of 1920x1200 or more'
      'Color depth of 8 bits or more'
      'Color depth of 16 bits or more'
      'Color depth of 24 bits or more'
      'Color depth of 32 bits or more'
      'Windows 95/98/Me'
      'Windows NT/2000/XP'
      'Windows 95 or later'
      'Windows 98 or later'
      'Windows 98 SE or later'
      'Windows Me or later'
      'Windows NT 4.0 or later'
      'Windows 2000 or later'
      'Windows XP or later'
      'Windows Server 2003 or later'
      'Internet Explorer 1 or later'
      'Internet Explorer 2 or later'
      'Internet Explorer 3 or later'
      'Internet Explorer 4 or later'
      'Internet Explorer 5 or later'
      'Internet Explorer 6 or later'
      'Internal language'
      'Language'
      'User name'
      'Company name'
      'Internet Explorer (shdocvw.dll) 6.0.2800.1106 or later'
      'Internet Explorer (shdocvw.dll) 6.0.2600.0 or later'
      'Internet Explorer (shdocvw.dll) 5.5.4807.2300 or later'
      'Internet Explorer (shdocvw.dll) 5.5.4522.1800 or later'
      'Internet Explorer (shdocvw.dll) 5.5.4134.100 or later'
      'Internet Explorer (shdocvw.dll) 5.0.3502.5400 or later'
      'Internet Explorer (shdocvw.dll) 5.0.3314.2100 or later'
      'Internet Explorer (shdocvw.dll) 5.0.2919.6307 or later'
      'Internet Explorer (shdocvw.dll) 5.0.2014.213 or later'
      'Internet Explorer (shdocvw.dll) 4.72.3612.1707 or later'
      'Internet Explorer (shdocvw.dll) 4.72.3110.3 or later'
      'Internet Explorer (shdocvw.dll) 4.72.2106.7 or later'
      'Internet Explorer (shdocvw.dll) 4.71.1712.5 or later'
      'Internet Explorer (shdocvw.dll) 4.70.1300.0 or later'
      'Internet Explorer (shdocvw.dll) 4.70.1215.0 or later'
      'Internet Explorer (shdocvw.dll) 4.70.1155.0 or later'
      'IIS 6 or later'
      'IIS 5 or later'
      'IIS 4 or later'
      'IIS 3 or later'
      'IIS 2 or later')
  end
  object BitBtn1: TBitBtn
    Left = 210
    Top = 76
    Width = 75
    Height = 25
    Caption = 'OK'
    Default = True
    ModalResult = 1
    TabOrder = 2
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
