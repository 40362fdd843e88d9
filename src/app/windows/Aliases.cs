// Bare names the windows' forms use for classes of the ExtCtrls namespace (Delphi's ExtCtrls unit).
global using TNotebook = Elrevia.Vcl.ExtCtrls.TNotebook;
