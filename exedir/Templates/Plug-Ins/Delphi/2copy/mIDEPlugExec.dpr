library mIDEPlugExec;

{ Run-time part of an IDE plug-in: the file that the build copies into the setup and that the
  setup calls for each command of this kind. }

uses
  Windows, SysUtils;

type
  TProgress = function(Position: Integer; Text: PChar): Integer; stdcall;

{ Variables is the comma text NAME=VALUE of the script's variables, State the command's state.
  Called once with NewVariables = nil to ask for the length of the new variables, then once
  more with a buffer to fill. Progress returns 0 when the user cancels. }
function Plug_RunTime(Window: Integer; Variables, State: PChar; Progress: TProgress;
  var Return: Integer; NewVariables: PChar): Integer; stdcall;
begin
  Progress(100, 'Done');
  Return := 0;
  if NewVariables <> nil then StrCopy(NewVariables, Variables);
  Result := StrLen(Variables);
end;

exports
  Plug_RunTime;

begin
end.
