/* Stand-in for mCodexAPI.dll, the product's archiver (001_Elrevia/src/ZalnoZa/Units/Codex.cs):
   compression profiles and CreateMergedArchive. The archives it makes (the build's *.7zip) are in
   a plain container of zlib streams, which libmia (mia.c) extracts:
     "MIAZ1\n", then per file: u32 name length, name (UTF-8, '/' separators),
     u64 size, u64 packed size, packed size bytes of one zlib stream (all numbers little-endian).
   Profiles are lines "Name=zlib level" in ~/.config/Elrevia/compression.profiles; "Structured"
   (level 9) always exists and is the default. Without a profile editor, EditCompressionProfile
   adds a new profile with the default level (6) and keeps an existing one as it is. */
#define _GNU_SOURCE
#include <dirent.h>
#include <fnmatch.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <zlib.h>
#include "winpath.h"

static FILE *profiles(const char *mode) {
  char p[1024]; const char *h = getenv("HOME");
  snprintf(p, sizeof p, "%s/.config", h ? h : "."); mkdir(p, 0755);
  strcat(p, "/Elrevia"); mkdir(p, 0755); strcat(p, "/compression.profiles");
  return fopen(p, mode);
}

/* The level of a profile, or -2 when there is none of that name. */
static int level(const char *name) {
  char line[512]; int l = -2; FILE *f = profiles("r");
  if (name && !strcmp(name, "Structured")) l = 9;
  while (f && fgets(line, sizeof line, f)) {
    char *eq = strrchr(line, '='); if (!eq) continue; *eq = 0;
    if (name && !strcmp(line, name)) l = atoi(eq + 1);
  }
  if (f) fclose(f); return l;
}

int LoadPlugIns(void) { return 1; } /* the one built-in archive format */
void FreePlugIns(void) {}

/* The profile names as comma text; with no buffer only its length. */
int GetCompressionProfilesEx(const char *archive, char *buf) {
  char line[512], out[8192] = "Structured"; FILE *f = profiles("r");
  while (f && fgets(line, sizeof line, f)) {
    char *eq = strrchr(line, '='); if (!eq || eq == line) continue; *eq = 0;
    if (strcmp(line, "Structured") && strlen(out) + strlen(line) + 4 < sizeof out)
      sprintf(out + strlen(out), strpbrk(line, " ,\"") ? ",\"%s\"" : ",%s", line);
  }
  if (f) fclose(f);
  if (buf) strcpy(buf, out);
  return strlen(out);
}

void EditCompressionProfile(const char *archive, const char *profile) {
  FILE *f;
  if (!profile || !*profile || strchr(profile, '\n') || level(profile) != -2 || !(f = profiles("a"))) return;
  fprintf(f, "%s=6\n", profile); fclose(f);
}

static void u32(FILE *f, uint32_t v) { for (int i = 0; i < 4; i++) fputc(v >> 8 * i & 255, f); }
static void u64(FILE *f, uint64_t v) { for (int i = 0; i < 8; i++) fputc(v >> 8 * i & 255, f); }

/* Appends one file under the entry name. */
static int add(FILE *out, const char *path, const char *name, int lvl) {
  unsigned char in[65536], buf[65536]; z_stream z = {0}; FILE *f = fopen(path, "rb"); struct stat st;
  if (!f || fstat(fileno(f), &st)) { if (f) fclose(f); return 0; }
  u32(out, strlen(name)); fwrite(name, 1, strlen(name), out); u64(out, st.st_size);
  long at = ftell(out); u64(out, 0);
  deflateInit(&z, lvl); int flush;
  do {
    z.avail_in = fread(in, 1, sizeof in, f); z.next_in = in; flush = feof(f) ? Z_FINISH : Z_NO_FLUSH;
    do { z.avail_out = sizeof buf; z.next_out = buf; deflate(&z, flush); fwrite(buf, 1, sizeof buf - z.avail_out, out); } while (!z.avail_out);
  } while (flush != Z_FINISH);
  uint64_t packed = z.total_out; deflateEnd(&z); fclose(f);
  fseek(out, at, SEEK_SET); u64(out, packed); fseek(out, 0, SEEK_END);
  return 1;
}

/* Every file under dir whose name matches mask, named prefix/relative path. */
static void addtree(FILE *out, const char *dir, const char *prefix, const char *mask, int lvl) {
  DIR *d = opendir(dir); struct dirent *e; struct stat st;
  while (d && (e = readdir(d))) {
    if (!strcmp(e->d_name, ".") || !strcmp(e->d_name, "..")) continue;
    char *p = malloc(strlen(dir) + strlen(e->d_name) + 2), *n = malloc(strlen(prefix) + strlen(e->d_name) + 2);
    sprintf(p, "%s/%s", dir, e->d_name); sprintf(n, "%s%s%s", prefix, *prefix ? "/" : "", e->d_name);
    if (!stat(p, &st) && S_ISDIR(st.st_mode)) addtree(out, p, n, mask, lvl);
    else if (!fnmatch(mask, e->d_name, FNM_CASEFOLD)) add(out, p, n, lvl);
    free(p); free(n);
  }
  if (d) closedir(d);
}

/* The next item of Delphi comma text (comma or blank separated, "" quoting), or NULL. */
static char *item(const char **s) {
  const char *p = *s; char *o, *r;
  while (*p && (unsigned char)*p <= ' ') p++;
  if (!*p) return NULL;
  r = o = malloc(strlen(p) + 1);
  if (*p == '"') { for (p++; *p && !(*p == '"' && p[1] != '"'); p++) { if (*p == '"') p++; *o++ = *p; } if (*p) p++; }
  else while (*p && *p != ',' && (unsigned char)*p > ' ') *o++ = *p++;
  *o = 0;
  while (*p && (unsigned char)*p <= ' ') p++;
  if (*p == ',') p++;
  *s = p; return r;
}

/* recurseFiles: folder specs "folder\mask" taken with their subfolders, each file named
   "<folder's name>/<path under folder>"; normalFiles: files named by their own name. */
void CreateMergedArchive(const char *archive, const char *recurseFiles, const char *normalFiles, const char *profile) {
  char a[1024], *it; const char *s; int lvl = level(profile);
  if (lvl == -2) lvl = 9;
  snprintf(a, sizeof a, "%s", archive ? archive : ""); native_path(a);
  char *tmp = malloc(strlen(a) + 6); sprintf(tmp, "%s.part", a);
  FILE *out = fopen(tmp, "wb");
  if (!out) { free(tmp); return; }
  fputs("MIAZ1\n", out);
  for (s = recurseFiles ? recurseFiles : ""; (it = item(&s)); free(it)) {
    native_path(it); char *sl = strrchr(it, '/'); if (!sl) continue;
    const char *mask = sl[1] && strcmp(sl + 1, "*.*") ? sl + 1 : "*";
    *sl = 0; while (sl > it && sl[-1] == '/') *--sl = 0;
    char *b = strrchr(it, '/'); addtree(out, it, b ? b + 1 : it, mask, lvl);
  }
  for (s = normalFiles ? normalFiles : ""; (it = item(&s)); free(it)) {
    native_path(it); char *b = strrchr(it, '/'); add(out, it, b ? b + 1 : it, lvl);
  }
  if (fclose(out) == 0) rename(tmp, a); else remove(tmp);
  free(tmp);
}
