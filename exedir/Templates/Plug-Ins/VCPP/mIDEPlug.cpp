// Design-time and run-time parts of an IDE plug-in. The IDE calls these exports through
// mext.dll. Build the project (mIDEPlug.def names the exports) into the project folder as
// mIDEPlug.dll, then merge register.reg.
#include <windows.h>
#include <string.h>

typedef int (__stdcall *TProgress)(int Position, const char *Text);

// Called when the user inserts or edits the plug-in's command. State is the command's saved
// state (NULL for a new command). Called once with NewState = NULL to ask for the length of the
// new state (-1 cancels), then once more with a buffer of that length plus one to fill.
extern "C" int __stdcall Plug_DesignTime(int Window, const char *State, char *NewState)
{
    const char *Edited = "TRUE";
    if (NewState) strcpy(NewState, Edited);
    return (int)strlen(Edited);
}

// Called at build time for each command of this kind. Set Fetch when the run-time file must go
// into the setup. Return 0 on success.
extern "C" int __stdcall Plug_CompileTime(int MSIHandle, const char *State, const char *BuildPath, int Build, int *Fetch)
{
    *Fetch = 1;
    return 0;
}

// Called by the setup for each command of this kind. Variables is the comma text NAME=VALUE of
// the script's variables; called once with NewVariables = NULL for the length, then to fill.
extern "C" int __stdcall Plug_RunTime(int Window, const char *Variables, const char *State, TProgress Progress, int *Return, char *NewVariables)
{
    Progress(100, "Done");
    *Return = 0;
    if (NewVariables) strcpy(NewVariables, Variables);
    return (int)strlen(Variables);
}

// Shows the plug-in's About box.
extern "C" void __stdcall Plug_AboutPlug(int Window)
{
    MessageBox((HWND)Window, "IDE plug-in", "About", MB_OK);
}
