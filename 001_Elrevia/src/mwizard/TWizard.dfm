object Wizard: TWizard
  Left = 200
  Top = 100
  BorderStyle = bsDialog
  Caption = 'Project Wizard'
  ClientHeight = 346
  ClientWidth = 616
  Position = poScreenCenter
  OnCloseQuery = FormCloseQuery
  OnCreate = FormCreate
  OnShow = FormShow
  object ListPanel: TPanel
    Left = 8
    Top = 8
    Width = 160
    Height = 330
    BevelOuter = bvLowered
    object ListView: TListView
      Left = 0
      Top = 0
      Width = 160
      Height = 330
      Align = alClient
      HideSelection = False
      LargeImages = ImageList
      ReadOnly = True
      OnChange = ListViewChange
      Items.Data = {
        2B0100000A00000000000000FFFFFFFFFFFFFFFF000000000000000004426163
        6B01000000FFFFFFFFFFFFFFFF00000000000000001350726F6475637420496E
        666F726D6174696F6E02000000FFFFFFFFFFFFFFFF00000000000000000C5265
        71756972656D656E747303000000FFFFFFFFFFFFFFFF00000000000000000846
        6561747572657304000000FFFFFFFFFFFFFFFF00000000000000000546696C65
        7305000000FFFFFFFFFFFFFFFF00000000000000000953686F72746375747306
        000000FFFFFFFFFFFFFFFF000000000000000008526567697374727907000000
        FFFFFFFFFFFFFFFF0000000000000000074469616C6F677308000000FFFFFFFF
        FFFFFFFF0000000000000000054275696C6409000000FFFFFFFFFFFFFFFF0000
        000000000000044E657874}
    end
  end
  object Notebook: TNotebook
    Left = 172
    Top = 8
    Width = 436
    Height = 330
    OnPageChanged = NotebookPageChanged
    object TPage
      Left = 0
      Top = 0
      Caption = 'Product Information'
      object Image1: TImage
        Left = 8
        Top = 8
        Width = 32
        Height = 32
      end
      object Label1: TLabel
        Left = 48
        Top = 16
        Width = 380
        Height = 13
        Caption = 'Product Information'
      end
      object Label2: TLabel
        Left = 16
        Top = 63
        Width = 130
        Height = 13
        Caption = 'Product name:'
      end
      object ProductName: TEdit
        Left = 150
        Top = 60
        Width = 260
        Height = 21
      end
      object Label3: TLabel
        Left = 16
        Top = 91
        Width = 130
        Height = 13
        Caption = 'Manufacturer:'
      end
      object Manufacturer: TEdit
        Left = 150
        Top = 88
        Width = 260
        Height = 21
      end
      object Label4: TLabel
        Left = 16
        Top = 119
        Width = 130
        Height = 13
        Caption = 'Copyright:'
      end
      object Copyright: TEdit
        Left = 150
        Top = 116
        Width = 260
        Height = 21
      end
      object Label5: TLabel
        Left = 16
        Top = 147
        Width = 130
        Height = 13
        Caption = 'Website:'
      end
      object Website: TEdit
        Left = 150
        Top = 144
        Width = 260
        Height = 21
      end
      object Label7: TLabel
        Left = 16
        Top = 175
        Width = 130
        Height = 13
        Caption = 'Version:'
      end
      object Version: TEdit
        Left = 150
        Top = 172
        Width = 120
        Height = 21
      end
      object Label8: TLabel
        Left = 16
        Top = 210
        Width = 400
        Height = 13
        Caption = ''
      end
    end
    object TPage
      Left = 0
      Top = 0
      Caption = 'Requirements'
      object Image2: TImage
        Left = 8
        Top = 8
        Width = 32
        Height = 32
      end
      object Label10: TLabel
        Left = 48
        Top = 16
        Width = 380
        Height = 13
        Caption = 'Requirements'
      end
      object Bevel2: TBevel
        Left = 8
        Top = 46
        Width = 420
        Height = 2
        Shape = bsTopLine
      end
      object Label11: TLabel
        Left = 16
        Top = 63
        Width = 130
        Height = 13
        Caption = 'Minimum Windows:'
      end
      object MinimumOS: TComboBox
        Left = 150
        Top = 60
        Width = 260
        Height = 21
        Style = csDropDownList
        Items.Strings = (
            'Any version of Windows'
            'Windows 95 or later'
            'Windows 98 or later'
            'Windows 98 SE or later'
            'Windows Me or later'
            'Windows NT 4.0 or later'
            'Windows 2000 or later'
            'Windows XP or later'
            'Windows Server 2003 or later'
            'Windows 95/98/Me'
            'Windows NT/2000/XP')
      end
      object Label9: TLabel
        Left = 16
        Top = 91
        Width = 130
        Height = 13
        Caption = 'Minimum IE:'
      end
      object MinimumIE: TComboBox
        Left = 150
        Top = 88
        Width = 260
        Height = 21
        Style = csDropDownList
        Items.Strings = (
            'Any version of Internet Explorer'
            'Internet Explorer 6.0.2800.1106'
            'Internet Explorer 6.0.2600.0'
            'Internet Explorer 5.5.4807.2300'
            'Internet Explorer 5.5.4522.1800'
            'Internet Explorer 5.5.4134.100'
            'Internet Explorer 5.0.3502.5400'
            'Internet Explorer 5.0.3314.2100'
            'Internet Explorer 5.0.2919.6307'
            'Internet Explorer 5.0.2014.213'
            'Internet Explorer 4.72.3612.1707'
            'Internet Explorer 4.72.3110.3'
            'Internet Explorer 4.72.2106.7'
            'Internet Explorer 4.71.1712.5'
            'Internet Explorer 4.70.1300.0'
            'Internet Explorer 4.70.1215.0'
            'Internet Explorer 4.70.1155.0')
      end
      object Label13: TLabel
        Left = 16
        Top = 119
        Width = 130
        Height = 13
        Caption = 'Minimum disk space:'
      end
      object MinimumMem: TComboBox
        Left = 150
        Top = 116
        Width = 260
        Height = 21
        Style = csDropDownList
        Items.Strings = (
            'No minimum'
            '32 MB of free disk space'
            '64 MB of free disk space'
            '128 MB of free disk space'
            '256 MB of free disk space'
            '512 MB of free disk space'
            '1024 MB of free disk space'
            '2048 MB of free disk space')
      end
      object Label14: TLabel
        Left = 16
        Top = 147
        Width = 130
        Height = 13
        Caption = 'Minimum resolution:'
      end
      object MinimumRes: TComboBox
        Left = 150
        Top = 144
        Width = 260
        Height = 21
        Style = csDropDownList
        Items.Strings = (
            'Any screen resolution'
            '800x600'
            '1024x768'
            '1280x1024'
            '1600x1200'
            '1920x1200')
      end
      object Image3: TImage
        Left = 8
        Top = 176
        Width = 32
        Height = 32
      end
      object Label15: TLabel
        Left = 48
        Top = 180
        Width = 300
        Height = 13
        Caption = 'Runtimes to install:'
      end
      object Image4: TImage
        Left = 8
        Top = 300
        Width = 32
        Height = 32
      end
      object msi20: TCheckBox
        Left = 48
        Top = 200
        Width = 300
        Height = 17
        Caption = 'Windows Installer'
        Checked = True
      end
      object dotNET: TCheckBox
        Left = 48
        Top = 220
        Width = 300
        Height = 17
        Caption = '.NET Framework'
        OnClick = dotNETClick
      end
      object JSharp: TCheckBox
        Left = 48
        Top = 240
        Width = 300
        Height = 17
        Caption = 'J# Runtime'
        OnClick = JSharpClick
      end
      object DirectX: TCheckBox
        Left = 240
        Top = 200
        Width = 300
        Height = 17
        Caption = 'DirectX Runtime'
        Width = 180
        OnClick = DirectXClick
      end
      object MDAC: TCheckBox
        Left = 240
        Top = 220
        Width = 300
        Height = 17
        Caption = 'MDAC Refresh'
        Width = 180
      end
      object VB: TCheckBox
        Left = 240
        Top = 240
        Width = 300
        Height = 17
        Caption = 'Visual Basic Runtime'
        Width = 180
      end
      object VC: TCheckBox
        Left = 240
        Top = 260
        Width = 300
        Height = 17
        Caption = 'Visual C++ Runtime'
        Width = 180
      end
      object Label12: TLabel
        Left = 48
        Top = 290
        Width = 380
        Height = 13
        Caption = 'Only runtimes whose plug-in is installed can be chosen.'
      end
    end
    object TPage
      Left = 0
      Top = 0
      Caption = 'Features'
      object Image5: TImage
        Left = 8
        Top = 8
        Width = 32
        Height = 32
      end
      object Label17: TLabel
        Left = 48
        Top = 16
        Width = 380
        Height = 13
        Caption = 'Features'
      end
      object Bevel3: TBevel
        Left = 8
        Top = 46
        Width = 420
        Height = 2
        Shape = bsTopLine
      end
      object Features: TTreeView
        Left = 8
        Top = 56
        Width = 330
        Height = 250
        HideSelection = False
        Images = FeatureImages
        OnEditing = FeaturesEditing
        Items.Data = {
          01000000250000000200000002000000FFFFFFFFFFFFFFFF0000000000000000
          0C416C6C204665617475726573}
      end
      object NewFeature: TBitBtn
        Left = 346
        Top = 56
        Width = 75
        Height = 25
        Caption = 'New'
        OnClick = NewFeatureClick
      end
      object RenameFeature: TBitBtn
        Left = 346
        Top = 86
        Width = 75
        Height = 25
        Caption = 'Rename'
        OnClick = RenameFeatureClick
      end
      object DeleteFeature: TBitBtn
        Left = 346
        Top = 116
        Width = 75
        Height = 25
        Caption = 'Delete'
        OnClick = DeleteFeatureClick
      end
      object Image6: TImage
        Left = 346
        Top = 250
        Width = 32
        Height = 32
      end
      object Label16: TLabel
        Left = 8
        Top = 312
        Width = 420
        Height = 13
        Caption = 'Files and registry values are installed with the feature they belong to.'
      end
    end
    object TPage
      Left = 0
      Top = 0
      Caption = 'Files'
      object Image7: TImage
        Left = 8
        Top = 8
        Width = 32
        Height = 32
      end
      object Label20: TLabel
        Left = 48
        Top = 16
        Width = 380
        Height = 13
        Caption = 'Files'
      end
      object Bevel4: TBevel
        Left = 8
        Top = 46
        Width = 420
        Height = 2
        Shape = bsTopLine
      end
      object Label22: TLabel
        Left = 8
        Top = 59
        Width = 60
        Height = 13
        Caption = 'Feature:'
      end
      object FilesFeatures: TComboBoxEx
        Left = 70
        Top = 56
        Width = 268
        Height = 22
        Style = csExDropDownList
        OnChange = FilesFeaturesChange
      end
      object Folders: TTreeView
        Left = 8
        Top = 84
        Width = 150
        Height = 222
        HideSelection = False
        Images = FileImages
        ReadOnly = True
        OnChange = FoldersChange
        Items.Data = {
          010000002D000000FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF0000000002000000
          1444657374696E6174696F6E20436F6D707574657226000000FFFFFFFFFFFFFF
          FFFFFFFFFFFFFFFFFF00000000020000000D50726F6772616D2046696C657325
          000000FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF00000000000000000C436F6D6D
          6F6E2046696C65732B000000FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF00000000
          00000000124170706C69636174696F6E20466F6C64657220000000FFFFFFFFFF
          FFFFFFFFFFFFFFFFFFFFFF00000000010000000757696E646F77731F000000FF
          FFFFFFFFFFFFFFFFFFFFFFFFFFFFFF00000000000000000653797374656D}
      end
      object Files: TListView
        Left = 164
        Top = 84
        Width = 174
        Height = 222
        Columns = <
          item
            Caption = 'File'
            Width = 160
          end>
        MultiSelect = True
        ReadOnly = True
        ViewStyle = vsReport
      end
      object AddFiles: TBitBtn
        Left = 346
        Top = 84
        Width = 75
        Height = 25
        Caption = 'Add Files'
        OnClick = AddFilesClick
      end
      object AddFolder: TBitBtn
        Left = 346
        Top = 114
        Width = 75
        Height = 25
        Caption = 'Add Folder'
        OnClick = AddFolderClick
      end
      object DeleteFiles: TBitBtn
        Left = 346
        Top = 144
        Width = 75
        Height = 25
        Caption = 'Delete'
        OnClick = DeleteFilesClick
      end
      object Image8: TImage
        Left = 346
        Top = 270
        Width = 32
        Height = 32
      end
    end
    object TPage
      Left = 0
      Top = 0
      Caption = 'Shortcuts'
      object Image9: TImage
        Left = 8
        Top = 8
        Width = 32
        Height = 32
      end
      object Label24: TLabel
        Left = 48
        Top = 16
        Width = 380
        Height = 13
        Caption = 'Shortcuts'
      end
      object Bevel5: TBevel
        Left = 8
        Top = 46
        Width = 420
        Height = 2
        Shape = bsTopLine
      end
      object Shortcuts: TListView
        Left = 8
        Top = 56
        Width = 330
        Height = 170
        Columns = <
          item
            Caption = 'Shortcut'
            Width = 150
          end
          item
            Caption = 'Target'
            Width = 170
          end>
        HideSelection = False
        RowSelect = True
        ViewStyle = vsReport
        OnChange = ShortcutsChange
        OnEdited = ShortcutsEdited
      end
      object NewIcon: TBitBtn
        Left = 346
        Top = 56
        Width = 75
        Height = 25
        Caption = 'New'
        OnClick = NewIconClick
      end
      object RenameIcon: TBitBtn
        Left = 346
        Top = 86
        Width = 75
        Height = 25
        Caption = 'Rename'
        OnClick = RenameIconClick
      end
      object DeleteIcon: TBitBtn
        Left = 346
        Top = 116
        Width = 75
        Height = 25
        Caption = 'Delete'
        OnClick = DeleteIconClick
      end
      object StartMenu: TCheckBox
        Left = 8
        Top = 236
        Width = 300
        Height = 17
        Caption = 'Start menu'
        OnClick = StartMenuClick
      end
      object Desktop: TCheckBox
        Left = 8
        Top = 256
        Width = 300
        Height = 17
        Caption = 'Desktop'
        OnClick = DesktopClick
      end
      object FileType: TCheckBox
        Left = 8
        Top = 276
        Width = 300
        Height = 17
        Caption = 'Open files of type:'
        Width = 130
        OnClick = FileTypeClick
      end
      object FileTypeText: TEdit
        Left = 140
        Top = 274
        Width = 198
        Height = 21
        OnChange = FileTypeTextChange
      end
      object Image10: TImage
        Left = 346
        Top = 270
        Width = 32
        Height = 32
      end
      object Label26: TLabel
        Left = 8
        Top = 304
        Width = 330
        Height = 13
        Caption = ''
      end
    end
    object TPage
      Left = 0
      Top = 0
      Caption = 'Registry'
      object Image11: TImage
        Left = 8
        Top = 8
        Width = 32
        Height = 32
      end
      object Label27: TLabel
        Left = 48
        Top = 16
        Width = 380
        Height = 13
        Caption = 'Registry'
      end
      object Bevel6: TBevel
        Left = 8
        Top = 46
        Width = 420
        Height = 2
        Shape = bsTopLine
      end
      object Label34: TLabel
        Left = 8
        Top = 59
        Width = 60
        Height = 13
        Caption = 'Feature:'
      end
      object RegFeatures: TComboBoxEx
        Left = 70
        Top = 56
        Width = 268
        Height = 22
        Style = csExDropDownList
        OnChange = RegFeaturesChange
      end
      object RegKeys: TTreeView
        Left = 8
        Top = 84
        Width = 150
        Height = 222
        HideSelection = False
        Images = RegImages
        OnChange = RegKeysChange
        OnEdited = RegKeysEdited
        OnEditing = RegKeysEditing
        Items.Data = {
          0100000021000000FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF0000000004000000
          0852656769737472792A000000FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF000000
          000000000011484B45595F434C41535345535F524F4F542A000000FFFFFFFFFF
          FFFFFFFFFFFFFFFFFFFFFF000000000000000011484B45595F43555252454E54
          5F555345522B000000FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF00000000000000
          0012484B45595F4C4F43414C5F4D414348494E4523000000FFFFFFFFFFFFFFFF
          FFFFFFFFFFFFFFFF00000000000000000A484B45595F5553455253}
      end
      object RegValues: TListView
        Left = 164
        Top = 84
        Width = 174
        Height = 222
        Columns = <
          item
            Caption = 'Name'
            Width = 80
          end
          item
            Caption = 'Data'
            Width = 90
          end>
        MultiSelect = True
        ReadOnly = True
        RowSelect = True
        ViewStyle = vsReport
        OnDblClick = RegValuesDblClick
      end
      object NewRegKey: TBitBtn
        Left = 346
        Top = 84
        Width = 75
        Height = 25
        Caption = 'New Key'
        OnClick = NewRegKeyClick
      end
      object DelRegKey: TBitBtn
        Left = 346
        Top = 114
        Width = 75
        Height = 25
        Caption = 'Delete Key'
        OnClick = DelRegKeyClick
      end
      object NewRegVal: TBitBtn
        Left = 346
        Top = 154
        Width = 75
        Height = 25
        Caption = 'New Value'
        OnClick = NewRegValClick
      end
      object RenRegVal: TBitBtn
        Left = 346
        Top = 184
        Width = 75
        Height = 25
        Caption = 'Edit Value'
        OnClick = RenRegValClick
      end
      object DelRegVal: TBitBtn
        Left = 346
        Top = 214
        Width = 75
        Height = 25
        Caption = 'Delete Value'
        OnClick = DelRegValClick
      end
      object Image14: TImage
        Left = 346
        Top = 270
        Width = 32
        Height = 32
      end
      object Label23: TLabel
        Left = 8
        Top = 312
        Width = 330
        Height = 13
        Caption = ''
      end
    end
    object TPage
      Left = 0
      Top = 0
      Caption = 'Dialogs'
      object Image13: TImage
        Left = 8
        Top = 8
        Width = 32
        Height = 32
      end
      object Label31: TLabel
        Left = 48
        Top = 16
        Width = 380
        Height = 13
        Caption = 'Dialogs'
      end
      object Bevel7: TBevel
        Left = 8
        Top = 46
        Width = 420
        Height = 2
        Shape = bsTopLine
      end
      object Label28: TLabel
        Left = 8
        Top = 63
        Width = 60
        Height = 13
        Caption = 'Theme:'
      end
      object Theme: TComboBox
        Left = 70
        Top = 60
        Width = 180
        Height = 21
        Style = csDropDownList
        OnChange = ThemeChange
      end
      object BitBtn9: TBitBtn
        Left = 256
        Top = 58
        Width = 82
        Height = 25
        Caption = 'Sampler...'
        OnClick = BitBtn9Click
      end
      object GroupBox1: TGroupBox
        Left = 8
        Top = 90
        Width = 250
        Height = 160
        Caption = 'Preview'
        object DlgPreview: TImage
          Left = 8
          Top = 16
          Width = 234
          Height = 136
          Stretch = True
        end
      end
      object Image12: TImage
        Left = 346
        Top = 90
        Width = 32
        Height = 32
      end
      object Label29: TLabel
        Left = 8
        Top = 256
        Width = 330
        Height = 13
        Caption = ''
      end
      object Maintenance: TRadioButton
        Left = 266
        Top = 100
        Width = 300
        Height = 17
        Caption = 'Maintenance mode'
        Width = 160
        Checked = True
      end
      object Uninstall: TRadioButton
        Left = 266
        Top = 120
        Width = 300
        Height = 17
        Caption = 'Uninstall only'
        Width = 160
      end
      object WarnPanel: TPanel
        Left = 8
        Top = 276
        Width = 420
        Height = 40
        BevelOuter = bvNone
        Visible = False
        object Image20: TImage
          Left = 0
          Top = 4
          Width = 32
          Height = 32
        end
        object Label6: TLabel
          Left = 40
          Top = 12
          Width = 370
          Height = 13
          Caption = 'The Impact theme has no custom setup dialog.'
        end
      end
      object CustomPanel: TPanel
        Left = 266
        Top = 150
        Width = 160
        Height = 60
        BevelOuter = bvNone
        object Label18: TLabel
          Left = 0
          Top = 0
          Width = 150
          Height = 13
          Caption = 'Setup type:'
        end
        object CustomSetup: TRadioButton
          Left = 0
          Top = 18
          Width = 300
          Height = 17
          Caption = 'Custom setup'
          Width = 150
          Checked = True
        end
        object SingleSetup: TRadioButton
          Left = 0
          Top = 38
          Width = 300
          Height = 17
          Caption = 'Typical setup only'
          Width = 150
        end
      end
    end
    object TPage
      Left = 0
      Top = 0
      Caption = 'Build'
      object Image15: TImage
        Left = 8
        Top = 8
        Width = 32
        Height = 32
      end
      object Label35: TLabel
        Left = 48
        Top = 16
        Width = 380
        Height = 13
        Caption = 'Build'
      end
      object Bevel8: TBevel
        Left = 8
        Top = 46
        Width = 420
        Height = 2
        Shape = bsTopLine
      end
      object Image16: TImage
        Left = 8
        Top = 56
        Width = 32
        Height = 32
      end
      object Label37: TLabel
        Left = 48
        Top = 64
        Width = 380
        Height = 13
        Caption = 'Build layout:'
      end
      object Image17: TImage
        Left = 8
        Top = 96
        Width = 32
        Height = 32
      end
      object CDBuild: TRadioButton
        Left = 48
        Top = 100
        Width = 300
        Height = 17
        Caption = 'CD-ROM'
        Checked = True
      end
      object Label30: TLabel
        Left = 64
        Top = 118
        Width = 360
        Height = 13
        Caption = 'Setup with an external archive.'
      end
      object Image18: TImage
        Left = 8
        Top = 140
        Width = 32
        Height = 32
      end
      object SFXBuild: TRadioButton
        Left = 48
        Top = 144
        Width = 300
        Height = 17
        Caption = 'Single self-extracting file'
      end
      object Label38: TLabel
        Left = 64
        Top = 162
        Width = 360
        Height = 13
        Caption = 'One executable holds everything.'
      end
      object Image19: TImage
        Left = 8
        Top = 184
        Width = 32
        Height = 32
      end
      object WebBuild: TRadioButton
        Left = 48
        Top = 188
        Width = 300
        Height = 17
        Caption = 'Web'
      end
      object Label39: TLabel
        Left = 64
        Top = 206
        Width = 360
        Height = 13
        Caption = 'Media downloaded on demand.'
      end
      object Label36: TLabel
        Left = 8
        Top = 236
        Width = 200
        Height = 13
        Caption = 'Build folder:'
      end
      object CustomBuild: TCheckBox
        Left = 8
        Top = 254
        Width = 300
        Height = 17
        Caption = 'Custom build folder:'
        Width = 140
      end
      object BuildFolder: TEdit
        Left = 150
        Top = 252
        Width = 196
        Height = 21
      end
      object BuildFolderBrowse: TBitBtn
        Left = 350
        Top = 250
        Width = 78
        Height = 25
        Caption = 'Browse...'
        OnClick = BuildFolderBrowseClick
      end
      object BuildNow: TCheckBox
        Left = 8
        Top = 284
        Width = 300
        Height = 17
        Caption = 'Build the setup now'
      end
    end
  end
  object Bevel1: TBevel
    Left = 0
    Top = 340
    Width = 616
    Height = 2
    Shape = bsTopLine
  end
  object Timer: TTimer
    Enabled = False
    OnTimer = TimerTimer
  end
  object FilesAddDialog: TOpenDialog
    Options = [ofHideReadOnly, ofAllowMultiSelect, ofEnableSizing]
  end
  object ImageList: TImageList
    Height = 32
    Width = 32
  end
  object FeatureImages: TImageList
  end
  object FileImages: TImageList
  end
  object RegImages: TImageList
  end
end
