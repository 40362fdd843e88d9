object Project: TProject
  Left = 300
  Top = 150
  Caption = 'Project Manager'
  ClientHeight = 300
  ClientWidth = 240
  DragKind = dkDock
  DragMode = dmAutomatic
  OnClose = FormClose
  OnCreate = FormCreate
  object Tree: TTreeView
    Left = 0
    Top = 0
    Width = 240
    Height = 300
    Align = alClient
    Images = ImageList
    PopupMenu = PopupMenu
    ReadOnly = True
    TabOrder = 0
    OnDblClick = TreeDblClick
    OnKeyUp = TreeKeyUp
    Items.Data = {
      0100000020000000FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF0000000004000000
      0750726F6A6563741F000000FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF00000000
      000000000653637269707420000000FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF00
      00000000000000074469616C6F677326000000FFFFFFFFFFFFFFFFFFFFFFFFFF
      FFFFFF00000000000000000D537570706F72742046696C657326000000FFFFFF
      FFFFFFFFFFFFFFFFFFFFFFFFFF00000000000000000D4D65726765204D6F6475
      6C6573}
  end
  object ImageList: TImageList
  end
  object PopupMenu: TPopupMenu
    OnPopup = PopupMenuPopup
    object SaveProjectAs1: TMenuItem
      Caption = 'Save Project As...'
      OnClick = SaveProjectAs1Click
    end
    object N1: TMenuItem
      Caption = '-'
    end
    object SaveScriptAs1: TMenuItem
      Caption = 'Save Script As...'
      OnClick = SaveScriptAs1Click
    end
    object ChangeScript1: TMenuItem
      Caption = 'Change Script...'
      OnClick = ChangeScript1Click
    end
    object N2: TMenuItem
      Caption = '-'
    end
    object AddDialogstoProject1: TMenuItem
      Caption = 'Add Dialogs to Project...'
      OnClick = AddDialogstoProject1Click
    end
    object RemoveDialog1: TMenuItem
      Caption = 'Remove Dialog'
      OnClick = RemoveDialog1Click
    end
    object N3: TMenuItem
      Caption = '-'
    end
    object AddFilestoProject1: TMenuItem
      Caption = 'Add Files to Project...'
      OnClick = AddFilestoProject1Click
    end
    object RemoveFiles1: TMenuItem
      Caption = 'Remove Files'
      OnClick = RemoveFiles1Click
    end
    object N4: TMenuItem
      Caption = '-'
    end
    object AddMergeModulestoProject1: TMenuItem
      Caption = 'Add Merge Modules to Project...'
      OnClick = AddMergeModulestoProject1Click
    end
    object RemoveMergeModulesfromProject1: TMenuItem
      Caption = 'Remove Merge Modules from Project'
      OnClick = RemoveMergeModulesfromProject1Click
    end
    object ProjectOptions1: TMenuItem
      Caption = 'Project Options...'
      OnClick = ProjectOptions1Click
    end
  end
  object OpenDialog: TOpenDialog
    Filter = 'Dialogs (*.dfm)|*.dfm'
  end
  object SaveDialog: TSaveDialog
  end
  object OpenDialogSupport: TOpenDialog
    Filter = 'All files (*.*)|*.*'
    Options = [ofHideReadOnly, ofAllowMultiSelect, ofEnableSizing]
  end
  object OpenDialogMergeModule: TOpenDialog
    Filter = 'Merge modules (*.msm)|*.msm'
    Options = [ofHideReadOnly, ofAllowMultiSelect, ofEnableSizing]
  end
end
