library mIDEPlug;

{ Design-time part of an IDE plug-in. The IDE calls these exports through mext.dll.
  Build this project into the project folder (mIDEPlug.dll), then merge register.reg. }

uses
  Windows, SysUtils;

{ Called when the user inserts or edits the plug-in's command. State is the command's saved
  state (nil for a new command). Called once with NewState = nil to ask for the length of the
  new state (-1 cancels), then once more with a buffer of that length plus one to fill. }
function Plug_DesignTime(Window: Integer; State: PChar; NewState: PChar): Integer; stdcall;
const
  Edited = 'TRUE';
begin
  if NewState <> nil then StrCopy(NewState, Edited);
  Result := Length(Edited);
end;

{ Called at build time for each command of this kind. Set Fetch to True when the run-time
  file (2copy\mIDEPlugExec.dll) must go into the setup. Return 0 on success. }
function Plug_CompileTime(MSIHandle: Integer; State, BuildPath: PChar; Build: Integer;
  var Fetch: Integer): Integer; stdcall;
begin
  Fetch := 1;
  Result := 0;
end;

{ Shows the plug-in's About box. }
procedure Plug_AboutPlug(Window: Integer); stdcall;
begin
  MessageBox(Window, 'IDE plug-in', 'About', MB_OK);
end;

exports
  Plug_DesignTime, Plug_CompileTime, Plug_AboutPlug;

begin
end.
