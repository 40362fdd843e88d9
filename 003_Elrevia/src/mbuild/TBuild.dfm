object Build: TBuild
  Left = 200
  Top = 120
  BorderStyle = bsDialog
  Caption = 'Build'
  ClientHeight = 401
  ClientWidth = 520
  Position = poScreenCenter
  OnShow = FormShow
  object GroupBox1: TGroupBox
    Left = 8
    Top = 8
    Width = 504
    Height = 120
    Caption = 'Settings'
    TabOrder = 0
    object Settings: TMemo
      Left = 8
      Top = 18
      Width = 488
      Height = 94
      ReadOnly = True
      ScrollBars = ssVertical
      TabOrder = 0
    end
  end
  object Output: TMemo
    Left = 8
    Top = 136
    Width = 504
    Height = 222
    ReadOnly = True
    ScrollBars = ssBoth
    TabOrder = 1
  end
  object Cancel: TBitBtn
    Left = 437
    Top = 366
    Width = 75
    Height = 25
    Caption = 'Cancel'
    TabOrder = 2
    OnClick = CancelClick
  end
  object Timer: TTimer
    Enabled = False
    Interval = 100
    OnTimer = TimerTimer
  end
  object CancelTimer: TTimer
    Enabled = False
    Interval = 100
    OnTimer = CancelTimerTimer
  end
end
