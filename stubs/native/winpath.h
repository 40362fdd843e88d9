/* Shared by the native stand-ins (the .c files beside it): a path of the program as the file
   system takes it, changed in place as the Win32 stand-in's Native (stubs/Win32/Kernel32.cs) does:
   off Windows the drive C: is this machine's root, and backslashes are slashes. */
#include <string.h>

static char *native_path(char *p) {
  if ((*p == 'C' || *p == 'c') && p[1] == ':') { if (p[2]) memmove(p, p + 2, strlen(p + 2) + 1); else strcpy(p, "/"); }
  for (char *c = p; *c; c++) if (*c == '\\') *c = '/';
  return p;
}
