/* Stand-in for mext.dll, the product's plug-in caller (001_Elrevia/src/mextend/Unit.cs): each
   ext_Plug_* call loads the plug-in library the call names (a Windows path; "x.dll" is also
   looked for as "x.so" and "libx.so" beside it) and hands the call, less the library path, to
   the plug-in's export of the same name without "ext_":
     int Plug_DesignTime(int Window, const char *State, char *NewState);
     int Plug_RunTime(int Window, const char *Variables, const char *State,
                      int (*Progress)(int Position, const char *Text), int *Return, char *NewVariables);
     int Plug_CompileTime(int MSIHandle, const char *State, const char *BuildPath, int Build, int *Fetch);
     void Plug_AboutPlug(int Window);
   A plug-in that cannot be loaded, or lacks the export, answers -1 (for design time: cancelled)
   and shows no About. */
#include <dlfcn.h>
#include <stdio.h>
#include <string.h>
#include "winpath.h"

typedef int (*Progress)(int position, const char *text);

static void *plug(const char *dll, const char *fn, void **lib) {
  char p[1024], q[1100]; *lib = NULL;
  snprintf(p, sizeof p, "%s", dll ? dll : ""); native_path(p);
  if (!(*lib = dlopen(p, RTLD_NOW))) {
    char *e = strrchr(p, '.'), *b = strrchr(p, '/');
    if (e && !strcasecmp(e, ".dll")) {
      strcpy(e, ".so"); *lib = dlopen(p, RTLD_NOW);
      if (!*lib) { snprintf(q, sizeof q, "%.*slib%s", b ? (int)(b - p + 1) : 0, p, b ? b + 1 : p); *lib = dlopen(q, RTLD_NOW); }
    }
  }
  void *f = *lib ? dlsym(*lib, fn) : NULL;
  if (!f && *lib) { dlclose(*lib); *lib = NULL; }
  return f;
}

int ext_Plug_DesignTime(const char *dll, int window, const char *state, char *newState) {
  void *lib; int (*f)(int, const char *, char *) = plug(dll, "Plug_DesignTime", &lib);
  int r = f ? f(window, state, newState) : -1;
  if (lib) dlclose(lib); return r;
}

int ext_Plug_RunTime(int window, const char *dll, const char *vars, const char *state, Progress cb, int *ret, char *newVars) {
  void *lib; int (*f)(int, const char *, const char *, Progress, int *, char *) = plug(dll, "Plug_RunTime", &lib);
  int r = f ? f(window, vars, state, cb, ret, newVars) : -1;
  if (lib) dlclose(lib); return r;
}

int ext_Plug_CompileTime(const char *dll, int msi, const char *state, const char *buildPath, int build, int *fetch) {
  void *lib; int (*f)(int, const char *, const char *, int, int *) = plug(dll, "Plug_CompileTime", &lib);
  int r = f ? f(msi, state, buildPath, build, fetch) : -1;
  if (lib) dlclose(lib); return r;
}

void ext_Plug_AboutPlug(const char *dll, int window) {
  void *lib; void (*f)(int) = plug(dll, "Plug_AboutPlug", &lib);
  if (f) f(window);
  if (lib) dlclose(lib);
}
