/* Stand-in for miainfo.dll, the product's system-information library
   (001_Elrevia/src/uMIASysInfo/Units/uMIASysInfo.cs): the facts come from this machine.
   Special folders: the user's own folders are those of $HOME (Documents, Desktop, .config ...);
   the Windows-only ones (Program Files, Common Files, Windows, Start Menu ...) live in a Windows-like
   tree under ~/.local/share/Elrevia/drive_c/, made on first use. Paths end with '/'.
   Windows version: answered as Windows XP SP3 (NT 5.1), the newest the product knows.
   File versions: the VS_FIXEDFILEINFO of a Windows executable's version resource (0 when none).
   Screen: the X display's, through libX11 loaded at run time. No 8.3 names exist here: short and
   long paths are the path itself. */
#include <libmsi.h>
#include <ctype.h>
#include <dlfcn.h>
#include <pwd.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <unistd.h>
#include "winpath.h"

#define MAXP 260
static void put(char *buf, const char *s) { snprintf(buf, MAXP, "%s", s ? s : ""); }
static const char *home(void) { const char *h = getenv("HOME"); return h ? h : getpwuid(geteuid())->pw_dir; }

static void mkdirs(const char *p) {
  char b[1024]; snprintf(b, sizeof b, "%s", p);
  for (char *c = b + 1; *c; c++) if (*c == '/') { *c = 0; mkdir(b, 0755); *c = '/'; }
}

static const struct { int id; const char *path; } folders[] = {
  {0, "~/Desktop"}, {16, "~/Desktop"}, {5, "~/Documents"}, {13, "~/Music"}, {14, "~/Videos"}, {39, "~/Pictures"},
  {40, "~"}, {21, "~/Templates"}, {26, "~/.config"}, {28, "~/.local/share"}, {32, "~/.cache"},
  {20, "~/.local/share/fonts"}, {2, "Start Menu/Programs"}, {6, "Favorites"}, {7, "Start Menu/Programs/Startup"},
  {8, "Recent"}, {9, "SendTo"}, {11, "Start Menu"}, {19, "NetHood"}, {27, "PrintHood"}, {33, "Cookies"},
  {48, "Start Menu/Programs/Administrative Tools"}, {59, "CD Burning"}, {22, "All Users/Start Menu"},
  {23, "All Users/Start Menu/Programs"}, {24, "All Users/Start Menu/Programs/Startup"},
  {25, "All Users/Desktop"}, {31, "All Users/Favorites"}, {35, "All Users/Application Data"},
  {46, "All Users/Documents"}, {47, "All Users/Start Menu/Programs/Administrative Tools"},
  {53, "All Users/Documents/My Music"}, {54, "All Users/Documents/My Pictures"},
  {55, "All Users/Documents/My Videos"}, {36, "Windows"}, {37, "Windows/System32"}, {41, "Windows/System32"},
  {38, "Program Files"}, {42, "Program Files"}, {43, "Program Files/Common Files"}, {44, "Program Files/Common Files"},
  {62, "Users"}, {-1, ""} /* -1: the root, drive C: */
};

static void folder(int csidl, char *buf) {
  char p[1024]; *buf = 0;
  for (int i = 0; i < (int)(sizeof folders / sizeof *folders); i++) if (folders[i].id == csidl) {
    if (*folders[i].path == '~') snprintf(p, sizeof p, "%s%s/", home(), folders[i].path + 1);
    else snprintf(p, sizeof p, "%s/.local/share/Elrevia/drive_c/%s%s", home(), folders[i].path, *folders[i].path ? "/" : "");
    mkdirs(p); put(buf, p); return;
  }
}

void miaGetSpecialFolder(int csidl, char *buf) { folder(csidl & 0xff, buf); }
void miaGetBootPath(char *buf) { folder(-1, buf); }

void miaGetCDROMPath(char *buf) {
  char dev[256], dir[MAXP], type[64]; FILE *f = fopen("/proc/mounts", "r"); *buf = 0;
  while (f && fscanf(f, "%255s %259s %63s %*[^\n]", dev, dir, type) == 3)
    if (!strcmp(type, "iso9660") || !strcmp(type, "udf")) { snprintf(buf, MAXP, "%s/", dir); break; }
  if (f) fclose(f);
}

void miaGetLicenseInfo(char *user, char *org) {
  struct passwd *p = getpwuid(geteuid()); char n[MAXP] = "";
  if (p) { snprintf(n, sizeof n, "%s", p->pw_gecos); n[strcspn(n, ",")] = 0; if (!*n) put(n, p->pw_name); }
  put(user, n); put(org, getenv("ORGANIZATION"));
}

int miaIsUserAdmin(void) { return geteuid() == 0; }
void miaGetShortPath(const char *name, char *buf) { put(buf, name); }
void miaGetLongPath(const char *name, char *buf) { put(buf, name); }

static long long mem(const char *key) {
  char line[256]; long long v = 0; FILE *f = fopen("/proc/meminfo", "r"); size_t n = strlen(key);
  while (f && fgets(line, sizeof line, f)) if (!strncmp(line, key, n) && line[n] == ':') { v = atoll(line + n + 1) * 1024; break; }
  if (f) fclose(f); return v;
}

void miaGetFreeMemory(int total, long long *phys, long long *paging, long long *virt) {
  *phys = mem(total ? "MemTotal" : "MemAvailable");
  *paging = mem(total ? "SwapTotal" : "SwapFree");
  *virt = *phys + *paging;
}

/* The default screen of $DISPLAY: width, height and depth, or 0s without a display. */
static void screen(int *w, int *h, int *depth) {
  void *x = dlopen("libX11.so.6", RTLD_LAZY); *w = *h = *depth = 0;
  if (!x) return;
  void *(*open)(const char *) = dlsym(x, "XOpenDisplay"); int (*scr)(void *) = dlsym(x, "XDefaultScreen");
  int (*dw)(void *, int) = dlsym(x, "XDisplayWidth"), (*dh)(void *, int) = dlsym(x, "XDisplayHeight");
  int (*dd)(void *, int) = dlsym(x, "XDefaultDepth"), (*close)(void *) = dlsym(x, "XCloseDisplay");
  void *d = open && scr && dw && dh && dd && close ? open(NULL) : NULL;
  if (d) { int s = scr(d); *w = dw(d, s); *h = dh(d, s); *depth = dd(d, s); close(d); }
}

void miaGetScreenResolution(int *x, int *y) { int d; screen(x, y, &d); }
void miaGetColorCount(long long *colors, int *bits) { int w, h; screen(&w, &h, bits); *colors = *bits ? 1LL << *bits : 0; }

void miaGetWindowsVersion(int *nt, int *major, int *minor, int *sp) { *nt = 1; *major = 5; *minor = 1; *sp = 3; }

static const struct { const char *code; int id; const char *name; } langs[] = {
  {"en", 1033, "English"}, {"de", 1031, "German"}, {"fr", 1036, "French"}, {"es", 1034, "Spanish"},
  {"it", 1040, "Italian"}, {"nl", 1043, "Dutch"}, {"pt", 2070, "Portuguese"}, {"ja", 1041, "Japanese"},
  {"zh", 2052, "Chinese"}, {"ru", 1049, "Russian"}, {"pl", 1045, "Polish"}, {"sv", 1053, "Swedish"},
  {"tr", 1055, "Turkish"}, {"ko", 1042, "Korean"}, {"cs", 1029, "Czech"}, {"da", 1030, "Danish"},
  {"fi", 1035, "Finnish"}, {"el", 1032, "Greek"}, {"hu", 1038, "Hungarian"}, {"nb", 1044, "Norwegian"},
  {"no", 1044, "Norwegian"}, {"eu", 1069, "Basque"}, {"ar", 1025, "Arabic"}, {"he", 1037, "Hebrew"}};

/* The language of the user's locale (LC_ALL, LC_MESSAGES, LANG); C and POSIX are English. */
void miaGetLanguage(char *text, int *id) {
  const char *l = getenv("LC_ALL"); int i = 0, n = sizeof langs / sizeof *langs;
  if (!l || !*l) l = getenv("LC_MESSAGES"); if (!l || !*l) l = getenv("LANG"); if (!l) l = "";
  while (i < n && strncmp(l, langs[i].code, 2)) i++;
  if (i == n) i = 0;
  if (!strncmp(l, "pt_BR", 5)) *id = 1046; else *id = langs[i].id;
  put(text, langs[i].name);
}

/* A little-endian number of n bytes at the file's offset at (0 when the file is shorter). */
static unsigned le(FILE *f, long at, int n) {
  unsigned char b[4] = {0};
  if (fseek(f, at, SEEK_SET) || fread(b, 1, n, f) != (size_t)n) return 0;
  return b[0] | b[1] << 8 | b[2] << 16 | (unsigned)b[3] << 24;
}

/* The file offset of a relative virtual address, through the section holding it (0 when none). */
static long offset(FILE *f, long sec, int nsec, unsigned rva) {
  for (int i = 0; i < nsec; i++, sec += 40) {
    unsigned va = le(f, sec + 12, 4), size = le(f, sec + 8, 4), raw = le(f, sec + 16, 4);
    if (rva >= va && rva < va + (size > raw ? size : raw)) return le(f, sec + 20, 4) + rva - va;
  }
  return 0;
}

/* What the entry of id (the first entry when id is 0) of the resource directory at dir points to. */
static unsigned entry(FILE *f, long res, unsigned dir, unsigned id) {
  int n = le(f, res + dir + 12, 2) + le(f, res + dir + 14, 2);
  for (int i = 0; i < n; i++) if (!id || le(f, res + dir + 16 + 8 * i, 4) == id) return le(f, res + dir + 20 + 8 * i, 4);
  return 0;
}

/* The VS_FIXEDFILEINFO of the executable's version resource (RT_VERSION, its first name and
   language): the file version (four parts) and the product version's major and minor. */
void miaGetFileVersion(const char *name, int *a, int *b, int *c, int *d, int *pa, int *pb) {
  char p[1024]; FILE *f; unsigned pe, node = 0x80000000;
  *a = *b = *c = *d = *pa = *pb = 0;
  snprintf(p, sizeof p, "%s", name ? name : ""); native_path(p);
  if (!(f = fopen(p, "rb"))) return;
  pe = le(f, 0x3c, 4);
  if (le(f, 0, 2) == 0x5a4d && le(f, pe, 4) == 0x4550) {
    int nsec = le(f, pe + 6, 2); long opt = pe + 24, sec = opt + le(f, pe + 20, 2);
    long res = offset(f, sec, nsec, le(f, opt + (le(f, opt, 2) == 0x20b ? 112 : 96) + 16, 4)), v;
    for (int level = 0; level < 3; level++) node = res && node >> 31 ? entry(f, res, node & 0x7fffffff, level ? 0 : 16) : 0;
    /* The data entry's block: VS_VERSIONINFO's header and key, then the fixed part at 40. */
    if (node && !(node >> 31) && (v = offset(f, sec, nsec, le(f, res + node, 4))) && le(f, v + 40, 4) == 0xFEEF04BD) {
      unsigned ms = le(f, v + 48, 4), ls = le(f, v + 52, 4), pm = le(f, v + 56, 4);
      *a = ms >> 16; *b = ms & 0xffff; *c = ls >> 16; *d = ls & 0xffff; *pa = pm >> 16; *pb = pm & 0xffff;
    }
  }
  fclose(f);
}

/* Version "0.0.0.0" (a file without a version resource) becomes null in the File table. */
void miaRemoveNullFileTableVersions(const char *msi) {
  char p[1024]; GError *e = NULL;
  snprintf(p, sizeof p, "%s", msi ? msi : ""); native_path(p);
  LibmsiDatabase *db = access(p, R_OK | W_OK) ? NULL : libmsi_database_new(p, LIBMSI_DB_FLAGS_TRANSACT, NULL, &e);
  if (!db) { g_clear_error(&e); return; }
  LibmsiQuery *q = libmsi_query_new(db, "UPDATE `File` SET `Version` = ? WHERE `Version` = '0.0.0.0'", &e);
  LibmsiRecord *r = libmsi_record_new(1);
  if (q && libmsi_query_execute(q, r, &e)) libmsi_database_commit(db, &e);
  g_clear_error(&e); g_object_unref(r); if (q) g_object_unref(q); g_object_unref(db);
}
