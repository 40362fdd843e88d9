object CustomizeFrm: TCustomizeFrm
  Left = 250
  Top = 150
  BorderIcons = [biSystemMenu]
  Caption = 'Customize'
  ClientHeight = 380
  ClientWidth = 360
  Position = poScreenCenter
  OnClose = FormClose
  OnCreate = FormCreate
  OnResize = FormResize
  object Tabs: TPageControl
    Left = 4
    Top = 4
    Width = 352
    Height = 336
    Anchors = [akLeft, akTop, akRight, akBottom]
    TabOrder = 0
    object ToolbarsTab: TTabSheet
      Caption = 'Toolbars'
      object ToolbarsLbl: TLabel
        Left = 8
        Top = 8
        Width = 60
        Height = 13
        Caption = 'Toolb&ars:'
        FocusControl = ActionBarList
      end
      object ActionBarList: TCheckListBox
        Left = 8
        Top = 24
        Width = 230
        Height = 272
        Anchors = [akLeft, akTop, akRight, akBottom]
        ItemHeight = 13
        TabOrder = 0
        OnClick = ActionBarListClick
        OnClickCheck = ActionBarListClickCheck
      end
      object ResetBtn: TButton
        Left = 248
        Top = 24
        Width = 88
        Height = 25
        Action = ResetActn
        Anchors = [akTop, akRight]
        TabOrder = 1
      end
      object CaptionOptionsGrp: TGroupBox
        Left = 248
        Top = 60
        Width = 88
        Height = 110
        Anchors = [akTop, akRight]
        Caption = 'Toolbar Options'
        TabOrder = 2
        object Label4: TLabel
          Left = 6
          Top = 18
          Width = 76
          Height = 13
          Caption = '&Text Options:'
          FocusControl = CaptionOptionsCombo
        end
        object CaptionOptionsCombo: TComboBox
          Left = 6
          Top = 34
          Width = 76
          Height = 21
          Style = csDropDownList
          ItemHeight = 13
          TabOrder = 0
          OnChange = CaptionOptionsComboChange
          Items.Strings = (
            'No Text Labels'
            'Selective Text'
            'Show Text Labels')
        end
        object ApplyToAllChk: TCheckBox
          Left = 6
          Top = 64
          Width = 76
          Height = 17
          Action = ApplyToAllActn
          TabOrder = 1
        end
      end
    end
    object ActionsTab: TTabSheet
      Caption = 'Actions'
      object InfoLbl: TLabel
        Left = 8
        Top = 4
        Width = 330
        Height = 26
        AutoSize = False
        Caption = 'To add actions to your application simply drag and drop from either Categories or Actions onto an existing ActionBar.'
        WordWrap = True
      end
      object ComboPanel: TPanel
        Left = 8
        Top = 32
        Width = 330
        Height = 26
        BevelOuter = bvNone
        TabOrder = 0
        object Label2: TLabel
          Left = 0
          Top = 6
          Width = 40
          Height = 13
          Caption = 'Sho&w:'
          FocusControl = ListCombo
        end
        object ListCombo: TComboBox
          Left = 48
          Top = 2
          Width = 280
          Height = 21
          Style = csDropDownList
          ItemHeight = 13
          TabOrder = 0
          OnSelect = ListComboSelect
        end
      end
      object ListPanel: TPanel
        Left = 8
        Top = 60
        Width = 330
        Height = 186
        BevelOuter = bvNone
        TabOrder = 1
        object ActionsCatLbl: TLabel
          Left = 0
          Top = 0
          Width = 60
          Height = 13
          Caption = 'C&ategories:'
          FocusControl = CatList
        end
        object ActionsActionsLbl: TLabel
          Left = 130
          Top = 0
          Width = 60
          Height = 13
          Caption = 'Actio&ns:'
          FocusControl = ActionsList
        end
        object CatList: TListBox
          Left = 0
          Top = 16
          Width = 124
          Height = 168
          DragMode = dmAutomatic
          ItemHeight = 13
          TabOrder = 0
          OnClick = CatListClick
          OnStartDrag = CatListStartDrag
        end
        object ActionsList: TListBox
          Left = 130
          Top = 16
          Width = 198
          Height = 168
          DragMode = dmAutomatic
          ItemHeight = 20
          MultiSelect = True
          Style = lbOwnerDrawVariable
          TabOrder = 1
          OnClick = ActionsListClick
          OnDrawItem = ActionsListDrawItem
          OnMeasureItem = ActionsListMeasureItem
          OnStartDrag = ActionsListStartDrag
        end
      end
      object DescGroupBox: TGroupBox
        Left = 8
        Top = 250
        Width = 250
        Height = 52
        Caption = 'Description'
        TabOrder = 2
        object HintLbl: TLabel
          Left = 8
          Top = 16
          Width = 234
          Height = 30
          AutoSize = False
          WordWrap = True
        end
      end
      object SeparatorBtn: TButton
        Left = 264
        Top = 258
        Width = 74
        Height = 25
        Caption = 'Separator'
        DragMode = dmAutomatic
        TabOrder = 3
        OnStartDrag = SeparatorBtnStartDrag
      end
    end
    object OptionsTab: TTabSheet
      Caption = 'Options'
      object PersonalizeLbl: TLabel
        Left = 8
        Top = 8
        Width = 150
        Height = 13
        Caption = 'Personalized Menus and Toolbars'
      end
      object OptionsBevel2: TBevel
        Left = 170
        Top = 14
        Width = 166
        Height = 2
        Shape = bsTopLine
      end
      object RecentlyUsedChk: TCheckBox
        Left = 16
        Top = 28
        Width = 300
        Height = 17
        Action = RecentlyUsedActn
        TabOrder = 0
      end
      object ResetUsageBtn: TButton
        Left = 16
        Top = 52
        Width = 120
        Height = 25
        Action = ResetUsageDataActn
        TabOrder = 1
      end
      object OtherLbl: TLabel
        Left = 8
        Top = 92
        Width = 30
        Height = 13
        Caption = 'Other'
      end
      object OptionsBevel1: TBevel
        Left = 44
        Top = 98
        Width = 292
        Height = 2
        Shape = bsTopLine
      end
      object LargeIconsChk: TCheckBox
        Left = 16
        Top = 112
        Width = 300
        Height = 17
        Action = LargeIconsActn
        TabOrder = 2
      end
      object ShowTipsChk: TCheckBox
        Left = 16
        Top = 134
        Width = 300
        Height = 17
        Action = ShowHintsActn
        TabOrder = 3
      end
      object ShortCutTipsChk: TCheckBox
        Left = 32
        Top = 156
        Width = 284
        Height = 17
        Action = ShowShortCutsInTipsActn
        TabOrder = 4
      end
      object Label1: TLabel
        Left = 16
        Top = 186
        Width = 90
        Height = 13
        Caption = '&Menu animations:'
        FocusControl = MenuAnimationStyles
      end
      object MenuAnimationStyles: TComboBox
        Left = 112
        Top = 182
        Width = 120
        Height = 21
        Style = csDropDownList
        ItemHeight = 13
        TabOrder = 5
        OnChange = MenuAnimationStylesChange
        Items.Strings = (
          '(None)'
          'Random'
          'Unfold'
          'Slide'
          'Fade')
      end
    end
  end
  object CloseBtn: TButton
    Left = 280
    Top = 348
    Width = 75
    Height = 25
    Anchors = [akRight, akBottom]
    Cancel = True
    Caption = 'Close'
    TabOrder = 1
    OnClick = CloseBtnClick
  end
  object ActionImages: TImageList
  end
  object CloseMenu: TPopupMenu
    object CloseItem: TMenuItem
      Action = CloseActn
    end
  end
  object ActionList1: TActionList
    object ResetActn: TAction
      Caption = '&Reset...'
      OnExecute = ResetActnExecute
      OnUpdate = ResetActnUpdate
    end
    object CloseActn: TAction
      Caption = '&Close'
      OnExecute = CloseBtnClick
    end
    object ResetUsageDataActn: TAction
      Caption = '&Reset my usage data'
      OnExecute = ResetUsageDataActnExecute
    end
    object RecentlyUsedActn: TAction
      Caption = 'M&enus show recently used commands first'
      OnExecute = RecentlyUsedActnExecute
      OnUpdate = RecentlyUsedActnUpdate
    end
    object FullMenusActn: TAction
      Caption = 'Show f&ull menus after a short delay'
    end
    object ShowHintsActn: TAction
      Caption = 'Show scree&n tips on toolbars'
      OnExecute = ShowHintsActnExecute
      OnUpdate = ShowHintsActnUpdate
    end
    object ShowShortCutsInTipsActn: TAction
      Caption = 'Show &shortcut keys in screen tips'
      OnExecute = ShowShortCutsInTipsActnExecute
    end
    object ApplyToAllActn: TAction
      Caption = 'Apply to all'
      OnUpdate = ApplyToAllActnUpdate
    end
    object LargeIconsActn: TAction
      Caption = '&Large icons'
      OnExecute = LargeIconsActnExecute
      OnUpdate = LargeIconsActnUpdate
    end
  end
end
