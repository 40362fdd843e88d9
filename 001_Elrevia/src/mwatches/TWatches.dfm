object Watches: TWatches
  Left = 300
  Top = 200
  Caption = 'Watches'
  ClientHeight = 160
  ClientWidth = 360
  DragKind = dkDock
  DragMode = dmAutomatic
  OnClose = FormClose
  OnResize = FormResize
  object Variable: TListView
    Left = 0
    Top = 0
    Width = 180
    Height = 160
    Align = alLeft
    Columns = <
      item
        Caption = 'Variable'
        Width = 170
      end>
    ReadOnly = True
    RowSelect = True
    TabOrder = 0
    ViewStyle = vsReport
    OnKeyUp = VariableKeyUp
  end
  object Splitter1: TSplitter
    Left = 180
    Top = 0
    Width = 3
    Height = 160
  end
  object Value: TListView
    Left = 183
    Top = 0
    Width = 177
    Height = 160
    Align = alClient
    Columns = <
      item
        Caption = 'Value'
        Width = 170
      end>
    TabOrder = 1
    ViewStyle = vsReport
    OnChange = ValueChange
    OnChanging = ValueChanging
  end
end
