/* Stand-in for mia.dll, the product's extractor (001_Elrevia/src/SevenZipLight/Units/SevenZipLight.cs):
   ExtractArchive unpacks an archive made by libmCodexAPI (mCodexAPI.c describes the container:
   "MIAZ1\n", then per file u32 name length, name, u64 size, u64 packed size, zlib stream) into
   the destination folder. Flags: 1 drops the stored folders, 4 skips existing files (otherwise
   they are overwritten). The progress callback gets the file, the bytes done and the total, and
   stops the extraction by returning false; the file and error callbacks are called when given.
   This format has no passwords, and the selection of target files (always null) is not read. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <unistd.h>
#include <zlib.h>
#include "winpath.h"

typedef int (*FileCb)(const char *name, int dir);
typedef int (*ProgressCb)(const char *name, long long done, long long total);
typedef int (*ErrorCb)(const char *name, unsigned code);

static int rd(FILE *f, uint64_t *v, int n) {
  unsigned char b[8]; if (fread(b, 1, n, f) != (size_t)n) return 0;
  *v = 0; for (int i = n - 1; i >= 0; i--) *v = *v << 8 | b[i]; return 1;
}

/* Reads an entry header; the name is malloc'd. */
static char *header(FILE *f, uint64_t *size, uint64_t *packed) {
  uint64_t n; char *name;
  if (!rd(f, &n, 4) || n > 65535 || !(name = malloc(n + 1))) return NULL;
  if (fread(name, 1, n, f) != n || !rd(f, size, 8) || !rd(f, packed, 8)) { free(name); return NULL; }
  name[n] = 0; return name;
}

static void mkdirs(char *p) { for (char *c = p + 1; *c; c++) if (*c == '/') { *c = 0; mkdir(p, 0755); *c = '/'; } }

int ExtractArchive(const char *archive, unsigned recurse, const char *dest, void *targets, unsigned flags, const char *password,
                   void *pwcb, FileCb filecb, ProgressCb progress, ErrorCb errcb, void *askcb) {
  char a[1024], magic[6], *name; uint64_t size, packed; long long total = 0, done = 0; int ok = 1;
  snprintf(a, sizeof a, "%s", archive ? archive : ""); native_path(a);
  FILE *f = fopen(a, "rb");
  if (!f || fread(magic, 1, 6, f) != 6 || memcmp(magic, "MIAZ1\n", 6)) { if (f) fclose(f); if (errcb) errcb(archive, f ? 0x3eb : 0x3e9); return 0; }
  while ((name = header(f, &size, &packed))) { total += size; free(name); fseek(f, packed, SEEK_CUR); }
  fseek(f, 6, SEEK_SET);
  while (ok && (name = header(f, &size, &packed))) {
    const char *rel = name; if (flags & 1) { char *b = strrchr(name, '/'); if (b) rel = b + 1; }
    char *out = malloc(strlen(dest ? dest : "") + strlen(rel) + 2);
    sprintf(out, "%s/%s", dest ? dest : ".", rel); native_path(out);
    long next = ftell(f) + packed;
    if (filecb) filecb(name, 0);
    if ((flags & 4) && !access(out, F_OK)) { done += size; if (progress && !progress(name, done, total)) ok = 0; }
    else {
      mkdirs(out);
      FILE *o = fopen(out, "wb"); z_stream z = {0}; unsigned char in[65536], buf[65536]; uint64_t left = packed; int r = Z_OK;
      if (!o) { if (errcb) errcb(name, 0x41a); ok = 0; }
      inflateInit(&z);
      while (o && ok && r != Z_STREAM_END && left) {
        z.avail_in = fread(in, 1, left < sizeof in ? left : sizeof in, f); z.next_in = in; left -= z.avail_in;
        if (!z.avail_in) break;
        do {
          z.avail_out = sizeof buf; z.next_out = buf; r = inflate(&z, Z_NO_FLUSH);
          if (r != Z_OK && r != Z_STREAM_END && r != Z_BUF_ERROR) { if (errcb) errcb(name, 0x41d); ok = 0; break; }
          fwrite(buf, 1, sizeof buf - z.avail_out, o);
          done += sizeof buf - z.avail_out;
        } while (!z.avail_out);
        if (ok && progress && !progress(name, done, total)) ok = 0;
      }
      if (ok && o && r != Z_STREAM_END) { if (errcb) errcb(name, 0x41d); ok = 0; }
      inflateEnd(&z); if (o) fclose(o);
    }
    fseek(f, next, SEEK_SET); free(out); free(name);
  }
  fclose(f);
  return ok;
}
