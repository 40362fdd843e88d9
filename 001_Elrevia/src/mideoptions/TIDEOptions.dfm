object IDEOptions: TIDEOptions
  Left = 200
  Top = 120
  BorderStyle = bsDialog
  Caption = 'IDE Options'
  ClientHeight = 321
  ClientWidth = 420
  Position = poScreenCenter
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  OnShow = FormShow
  object PageControl1: TPageControl
    Left = 8
    Top = 8
    Width = 404
    Height = 268
    ActivePage = TabSheet1
    TabOrder = 0
    object TabSheet1: TTabSheet
      Caption = 'Editor'
      object Label1: TLabel
        Left = 8
        Top = 8
        Width = 100
        Height = 13
        Caption = 'Script font:'
      end
      object Sample: TPanel
        Left = 8
        Top = 28
        Width = 380
        Height = 60
        BevelOuter = bvLowered
        Caption = 'AaBbYyZz'
        TabOrder = 0
      end
      object ChangeFont: TButton
        Left = 8
        Top = 96
        Width = 100
        Height = 25
        Caption = 'Change Font...'
        TabOrder = 1
        OnClick = ChangeFontClick
      end
    end
    object TabSheet2: TTabSheet
      Caption = 'Colors'
      object Label2: TLabel
        Left = 8
        Top = 8
        Width = 60
        Height = 13
        Caption = 'Element:'
      end
      object Element: TComboBox
        Left = 8
        Top = 24
        Width = 150
        Height = 21
        Style = csDropDownList
        TabOrder = 0
        OnChange = ElementChange
        Items.Strings = (
          'Comment'
          'Statement'
          'Label'
          'Flow Control'
          'Directive'
          'Plug-In'
          'Windows Installer'
          'Modify System')
      end
      object Label3: TLabel
        Left = 8
        Top = 52
        Width = 60
        Height = 13
        Caption = 'Color:'
      end
      object Color: TColorBox
        Left = 8
        Top = 68
        Width = 150
        Height = 22
        TabOrder = 1
        OnChange = ColorChange
      end
      object GroupBox1: TGroupBox
        Left = 8
        Top = 96
        Width = 150
        Height = 80
        Caption = 'Style'
        TabOrder = 2
        object Bold: TCheckBox
          Left = 8
          Top = 16
          Width = 130
          Height = 17
          Caption = 'Bold'
          TabOrder = 0
          OnClick = BoldClick
        end
        object Italic: TCheckBox
          Left = 8
          Top = 36
          Width = 130
          Height = 17
          Caption = 'Italic'
          TabOrder = 1
          OnClick = ItalicClick
        end
        object Underline: TCheckBox
          Left = 8
          Top = 56
          Width = 130
          Height = 17
          Caption = 'Underline'
          TabOrder = 2
          OnClick = UnderlineClick
        end
      end
      object Label4: TLabel
        Left = 8
        Top = 184
        Width = 80
        Height = 13
        Caption = 'Background:'
      end
      object ColorBack: TColorBox
        Left = 8
        Top = 200
        Width = 150
        Height = 22
        TabOrder = 3
        OnChange = ColorBackChange
      end
      object Script: TListBox
        Left = 168
        Top = 8
        Width = 220
        Height = 214
        Style = lbOwnerDrawFixed
        ItemHeight = 16
        TabOrder = 4
        OnClick = ScriptClick
        OnDrawItem = ScriptDrawItem
        Items.Strings = (
          '// Sample script'
          'IF $VERSION$ = 2.0'
          'CHECK/INSTALL .NET FRAMEWORK'
          '[DEFINE WEB MEDIA Setup.cab]'
          'INSTALL FILES $TARGETDIR$'
          'APPLY CHANGES'
          'END'
          'LABEL: Done'
          'SET VARIABLE TITLE')
      end
    end
  end
  object BitBtn1: TBitBtn
    Left = 256
    Top = 286
    Width = 75
    Height = 25
    Caption = 'OK'
    Default = True
    ModalResult = 1
    TabOrder = 1
  end
  object BitBtn2: TBitBtn
    Left = 337
    Top = 286
    Width = 75
    Height = 25
    Caption = 'Cancel'
    Cancel = True
    ModalResult = 2
    TabOrder = 2
  end
  object FontDialog: TFontDialog
  end
end
