// Global aliases of the flat (Elrevia.Vcl) ComCtrls classes, for files that import
// Elrevia.Vcl.ComCtrls but not Elrevia.Vcl (001 muix/T_W.cs, ...).
global using TCustomTreeView = Elrevia.Vcl.TCustomTreeView;
global using TTreeView = Elrevia.Vcl.TTreeView;
global using TTreeNode = Elrevia.Vcl.TTreeNode;
global using TTreeNodes = Elrevia.Vcl.TTreeNodes;
global using TCustomListView = Elrevia.Vcl.TCustomListView;
global using TListView = Elrevia.Vcl.TListView;
global using TListItem = Elrevia.Vcl.TListItem;
global using TListItems = Elrevia.Vcl.TListItems;
global using TListColumn = Elrevia.Vcl.TListColumn;
global using TListColumns = Elrevia.Vcl.TListColumns;
global using TToolBar = Elrevia.Vcl.TToolBar;
global using TToolButton = Elrevia.Vcl.TToolButton;
global using TToolButtonStyle = Elrevia.Vcl.TToolButtonStyle;
global using TViewStyle = Elrevia.Vcl.TViewStyle;
global using TCustomComboBoxEx = Elrevia.Vcl.TCustomComboBoxEx;
global using TComboBoxEx = Elrevia.Vcl.TComboBoxEx;
global using TComboExItem = Elrevia.Vcl.TComboExItem;
global using TComboExItems = Elrevia.Vcl.TComboExItems;
global using THotKey = Elrevia.Vcl.THotKey;
