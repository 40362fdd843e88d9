object scrService: TscrService
  Left = 200
  Top = 120
  BorderStyle = bsDialog
  Caption = 'Install Service'
  ClientHeight = 290
  ClientWidth = 380
  Position = poScreenCenter
  OnShow = FormShow
  object PageControl: TPageControl
    Left = 8
    Top = 8
    Width = 364
    Height = 236
    ActivePage = TabSheet1
    TabOrder = 0
    object TabSheet1: TTabSheet
      Caption = 'File'
      object Label1: TLabel
        Left = 8
        Top = 13
        Width = 110
        Height = 13
        Caption = 'Service file:'
      end
      object ServiceFile: TEdit
        Left = 124
        Top = 10
        Width = 200
        Height = 21
        TabOrder = 0
      end
      object Button1: TButton
        Left = 329
        Top = 9
        Width = 25
        Height = 23
        Caption = '...'
        TabOrder = 20
        OnClick = Button1Click
      end
      object Label2: TLabel
        Left = 8
        Top = 41
        Width = 110
        Height = 13
        Caption = 'Target folder:'
      end
      object TargetPath: TEdit
        Left = 124
        Top = 38
        Width = 230
        Height = 21
        TabOrder = 1
      end
      object Label3: TLabel
        Left = 8
        Top = 69
        Width = 110
        Height = 13
        Caption = 'Languages:'
      end
      object Languages: TEdit
        Left = 124
        Top = 66
        Width = 230
        Height = 21
        TabOrder = 2
      end
    end
    object TabSheet2: TTabSheet
      Caption = 'Service'
      object Label4: TLabel
        Left = 8
        Top = 13
        Width = 110
        Height = 13
        Caption = 'Service name:'
      end
      object ServiceName: TEdit
        Left = 124
        Top = 10
        Width = 230
        Height = 21
        TabOrder = 0
      end
      object Label5: TLabel
        Left = 8
        Top = 41
        Width = 110
        Height = 13
        Caption = 'Display name:'
      end
      object DisplayName: TEdit
        Left = 124
        Top = 38
        Width = 230
        Height = 21
        TabOrder = 1
      end
      object Label6: TLabel
        Left = 8
        Top = 69
        Width = 110
        Height = 13
        Caption = 'Service type:'
      end
      object ServiceType: TComboBox
        Left = 124
        Top = 66
        Width = 230
        Height = 21
        Style = csDropDownList
        ItemHeight = 13
        TabOrder = 2
        Items.Strings = (
          'Own process'
          'Shared process')
      end
      object ServiceInteracts: TCheckBox
        Left = 124
        Top = 94
        Width = 230
        Height = 17
        Caption = 'Interacts with the desktop'
        TabOrder = 3
      end
      object Label7: TLabel
        Left = 8
        Top = 121
        Width = 110
        Height = 13
        Caption = 'Startup:'
      end
      object ServiceStartup: TComboBox
        Left = 124
        Top = 118
        Width = 230
        Height = 21
        Style = csDropDownList
        ItemHeight = 13
        TabOrder = 4
        Items.Strings = (
          'Automatic'
          'On demand'
          'Disabled')
      end
      object Label8: TLabel
        Left = 8
        Top = 149
        Width = 110
        Height = 13
        Caption = 'Error handling:'
      end
      object ErrorHandling: TComboBox
        Left = 124
        Top = 146
        Width = 230
        Height = 21
        Style = csDropDownList
        ItemHeight = 13
        TabOrder = 5
        Items.Strings = (
          'Ignore'
          'Normal'
          'Critical')
      end
    end
    object TabSheet3: TTabSheet
      Caption = 'Dependencies'
      object Label9: TLabel
        Left = 8
        Top = 13
        Width = 110
        Height = 13
        Caption = 'Load order group:'
      end
      object LoadOrderGroup: TEdit
        Left = 124
        Top = 10
        Width = 230
        Height = 21
        TabOrder = 0
      end
      object LabelDependencies: TLabel
        Left = 8
        Top = 41
        Width = 110
        Height = 13
        Caption = 'Dependencies:'
      end
      object Dependencies: TEdit
        Left = 124
        Top = 38
        Width = 230
        Height = 21
        TabOrder = 1
      end
      object Label11: TLabel
        Left = 8
        Top = 66
        Width = 346
        Height = 13
        Caption = 'Separate several services or groups with commas;'
      end
      object Label12: TLabel
        Left = 8
        Top = 86
        Width = 346
        Height = 13
        Caption = 'a group name starts with +.'
      end
    end
    object TabSheet4: TTabSheet
      Caption = 'Account'
      object Label13: TLabel
        Left = 8
        Top = 13
        Width = 110
        Height = 13
        Caption = 'Account name:'
      end
      object AccountName: TEdit
        Left = 124
        Top = 10
        Width = 230
        Height = 21
        TabOrder = 0
      end
      object Label14: TLabel
        Left = 8
        Top = 41
        Width = 110
        Height = 13
        Caption = 'Password:'
      end
      object AccountPassword: TEdit
        Left = 124
        Top = 38
        Width = 230
        Height = 21
        TabOrder = 1
      end
      object Label15: TLabel
        Left = 8
        Top = 69
        Width = 110
        Height = 13
        Caption = 'Arguments:'
      end
      object Arguments: TEdit
        Left = 124
        Top = 66
        Width = 230
        Height = 21
        TabOrder = 2
      end
      object Label17: TLabel
        Left = 8
        Top = 97
        Width = 110
        Height = 13
        Caption = 'Description:'
      end
      object ServiceDescription: TEdit
        Left = 124
        Top = 94
        Width = 230
        Height = 21
        TabOrder = 3
      end
    end
  end
  object BitBtn1: TBitBtn
    Left = 210
    Top = 254
    Width = 75
    Height = 25
    Caption = 'OK'
    Default = True
    ModalResult = 1
    TabOrder = 1
  end
  object BitBtn2: TBitBtn
    Left = 293
    Top = 254
    Width = 75
    Height = 25
    Caption = 'Cancel'
    Cancel = True
    ModalResult = 2
    TabOrder = 2
  end
  object OpenDialog: TOpenDialog
  end
end
