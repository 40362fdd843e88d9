/* Stand-in for MSIDBWrap.dll, the product's Windows Installer database writer
   (001_Elrevia/src/MSIDBWrap/Units/MSIDBWrap.cs). It writes a real .msi through Debian's libmsi:
   every entry point adds the rows of the standard MSI tables that its arguments name.
   Status: 0 = success, 100-107 the library's own codes, 1627 (ERROR_FUNCTION_FAILED) when libmsi
   refuses a row. Paths are Windows-style: a target "TARGETDIR\sub\app" (or "[PROP]sub", "$PROP$\sub")
   names the directory property first, then the subfolders (Directory rows are made as needed).
   Each context action gets its own component, linked to the context's feature.
   The C# records passed by ref are sequential, ANSI strings:
     TMSIDBActionCtx          { int hMSIDBHandle; string lpFeature; string lpCondition; uint dwAttributes; }
     TMSIDBWrapFileInfo       { string lpFileVersion; long uiFileSize; }
     TMSIDBRegValue           { uint dwType; int iValue; string lpValue; uint cbData; IntPtr lpData; }
                              (string arrays: items separated by '\n'; binary: cbData bytes at lpData)
     TMSIDBWrapShortcutHotKey { uint wVirtualKey; uint wModifiers; }
   ODBC attribute blocks are "key=value\0key=value\0\0". */
#include <libmsi.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <limits.h>
#include <unistd.h>
#include "winpath.h"

typedef struct { int hDB; const char *lpFeature, *lpCondition; unsigned dwAttributes; } Ctx;
typedef struct { const char *lpFileVersion; long long uiFileSize; } FileInfo;
typedef struct { unsigned dwType; int iValue; const char *lpValue; unsigned cbData; const unsigned char *lpData; } RegValue;
typedef struct { unsigned wVirtualKey, wModifiers; } HotKey;

#define NUL INT_MIN /* a null integer column */
#define FAIL 1627
static struct H { LibmsiDatabase *db; LibmsiSummaryInfo *si; unsigned made; int seq, n; } hs[64];

/* Table schemas: name, key column count, columns (type letter: s char, S nullable char, i int,
   I nullable int, h short, H nullable short, v binary; then width). */
static const char *schema[][3] = {
 {"Property", "1", "Property s72,Value s0"},
 {"Feature", "1", "Feature s38,Feature_Parent S38,Title S64,Description S255,Display H,Level h,Directory_ S72,Attributes h"},
 {"Media", "1", "DiskId h,LastSequence h,DiskPrompt S64,Cabinet S255,VolumeLabel S32,Source S72"},
 {"Directory", "1", "Directory s72,Directory_Parent S72,DefaultDir s255"},
 {"Component", "1", "Component s72,ComponentId S38,Directory_ s72,Attributes h,Condition S255,KeyPath S72"},
 {"FeatureComponents", "2", "Feature_ s38,Component_ s72"},
 {"File", "1", "File s72,Component_ s72,FileName s255,FileSize i,Version S72,Language S20,Attributes H,Sequence h"},
 {"CreateFolder", "2", "Directory_ s72,Component_ s72"},
 {"Registry", "1", "Registry s72,Root h,Key s255,Name S255,Value S0,Component_ s72"},
 {"RemoveRegistry", "1", "RemoveRegistry s72,Root h,Key s255,Name S255,Component_ s72"},
 {"Shortcut", "1", "Shortcut s72,Directory_ s72,Name s128,Component_ s72,Target s72,Arguments S255,Description S255,Hotkey H,Icon_ S72,IconIndex H,ShowCmd H,WkDir S72"},
 {"Icon", "1", "Name s72,Data v"},
 {"IniFile", "1", "IniFile s72,FileName s255,DirProperty S72,Section s96,Key s128,Value s255,Action h,Component_ s72"},
 {"RemoveIniFile", "1", "RemoveIniFile s72,FileName s255,DirProperty S72,Section s96,Key s128,Value S255,Action h,Component_ s72"},
 {"MoveFile", "1", "FileKey s72,Component_ s72,SourceName S255,DestName S255,SourceFolder S72,DestFolder s72,Options h"},
 {"RemoveFile", "1", "FileKey s72,Component_ s72,FileName S255,DirProperty s72,InstallMode h"},
 {"ServiceInstall", "1", "ServiceInstall s72,Name s255,DisplayName S255,ServiceType i,StartType i,ErrorControl i,LoadOrderGroup S255,Dependencies S255,StartName S255,Password S255,Arguments S255,Component_ s72,Description S255"},
 {"ServiceControl", "1", "ServiceControl s72,Name s255,Event h,Arguments S255,Wait H,Component_ s72"},
 {"ODBCDriver", "1", "Driver s72,Component_ s72,Description s255,File_ s72,File_Setup S72"},
 {"ODBCAttribute", "2", "Driver_ s72,Attribute s40,Value S255"},
 {"ODBCDataSource", "1", "DataSource s72,Component_ s72,Description s255,DriverDescription s255,Registration h"},
 {"ODBCSourceAttribute", "2", "DataSource_ s72,Attribute s32,Value S255"},
};
#define NT (int)(sizeof schema / sizeof *schema)

static struct H *get(int h) { return h > 0 && h <= 64 && hs[h - 1].db ? &hs[h - 1] : NULL; }

static int sql(LibmsiDatabase *db, const char *q, LibmsiRecord *r) {
  GError *e = NULL; LibmsiQuery *v = libmsi_query_new(db, q, &e); int ok = v && libmsi_query_execute(v, r, &e);
  if (v) g_object_unref(v); g_clear_error(&e); return ok;
}

/* Builds the CREATE (mode 0) or INSERT (mode 1) statement of table t. */
static void stmt(int t, int mode, char *q) {
  char cols[1024], *c, *save = NULL; int k = 0, keys = atoi(schema[t][1]);
  strcpy(cols, schema[t][2]);
  q += sprintf(q, mode ? "INSERT INTO `%s` (" : "CREATE TABLE `%s` (", schema[t][0]);
  char pk[256] = "";
  for (c = strtok_r(cols, ",", &save); c; c = strtok_r(NULL, ",", &save), k++) {
    char *sp = strchr(c, ' '); *sp = 0; char ty = sp[1]; int w = atoi(sp + 2);
    if (mode) { q += sprintf(q, "%s`%s`", k ? "," : "", c); continue; }
    char def[32];
    if (ty == 's' || ty == 'S') sprintf(def, w ? "CHAR(%d)" : "LONGCHAR", w);
    else strcpy(def, ty == 'v' ? "OBJECT" : (ty == 'i' || ty == 'I') ? "LONG" : "SHORT");
    q += sprintf(q, "%s`%s` %s%s", k ? ", " : "", c, def, (ty >= 'a' && ty != 'v') ? " NOT NULL" : "");
    if (k < keys) sprintf(pk + strlen(pk), "%s`%s`", k ? ", " : "", c);
  }
  if (mode) { q += sprintf(q, ") VALUES ("); for (int i = 0; i < k; i++) q += sprintf(q, i ? ",?" : "?"); strcpy(q, ")"); }
  else sprintf(q, " PRIMARY KEY %s)", pk);
}

static int table(struct H *d, const char *name) {
  for (int t = 0; t < NT; t++) if (!strcmp(schema[t][0], name)) {
    if (!(d->made & 1u << t)) { char q[2048]; GError *e = NULL; /* made unless _Tables has it */
      sprintf(q, "SELECT `Name` FROM `_Tables` WHERE `Name` = '%s'", name);
      LibmsiQuery *v = libmsi_query_new(d->db, q, &e); LibmsiRecord *r = v && libmsi_query_execute(v, NULL, &e) ? libmsi_query_fetch(v, &e) : NULL;
      g_clear_error(&e); if (v) g_object_unref(v);
      if (r) g_object_unref(r); else { stmt(t, 0, q); sql(d->db, q, NULL); }
      d->made |= 1u << t; }
    return t;
  }
  return -1;
}

/* Inserts a row: fmt has one letter a column: s string (NULL = null), i int (NUL = null),
   f file to load as a stream. Returns 0 or FAIL. */
static int row(struct H *d, const char *name, const char *fmt, ...) {
  char q[2048]; va_list a; int t = table(d, name), n = strlen(fmt);
  LibmsiRecord *r = libmsi_record_new(n);
  va_start(a, fmt);
  for (int i = 0; i < n; i++) {
    if (fmt[i] == 'i') { int v = va_arg(a, int); if (v != NUL) libmsi_record_set_int(r, i + 1, v); }
    else { const char *s = va_arg(a, const char *);
      if (s && fmt[i] == 'f') libmsi_record_load_stream(r, i + 1, s);
      else if (s) libmsi_record_set_string(r, i + 1, s); }
  }
  va_end(a);
  stmt(t, 1, q); int ok = sql(d->db, q, r); g_object_unref(r);
  return ok ? 0 : FAIL;
}

/* A fresh key prefix<n> that is not yet in the table's key column. */
static const char *key(struct H *d, const char *tab, const char *col, const char *prefix, char *out) {
  char q[256]; GError *e = NULL;
  for (;;) {
    sprintf(out, "%s%d", prefix, ++d->n);
    sprintf(q, "SELECT `%s` FROM `%s` WHERE `%s` = '%s'", col, tab, col, out);
    table(d, tab);
    LibmsiQuery *v = libmsi_query_new(d->db, q, &e); LibmsiRecord *r = NULL;
    if (v && libmsi_query_execute(v, NULL, &e)) r = libmsi_query_fetch(v, &e);
    g_clear_error(&e); if (v) g_object_unref(v);
    if (!r) return out; g_object_unref(r);
  }
}

static void guid(char *g) {
  unsigned char b[16]; FILE *f = fopen("/dev/urandom", "rb"); fread(b, 1, 16, f); fclose(f);
  b[6] = (b[6] & 15) | 64; b[8] = (b[8] & 63) | 128;
  sprintf(g, "{%02X%02X%02X%02X-%02X%02X-%02X%02X-%02X%02X-%02X%02X%02X%02X%02X%02X}", b[0], b[1], b[2], b[3],
          b[4], b[5], b[6], b[7], b[8], b[9], b[10], b[11], b[12], b[13], b[14], b[15]);
}

static const char *base(const char *p) { const char *s = strrchr(p, '\\'), *t = strrchr(p, '/'); if (t > s) s = t; return s ? s + 1 : p; }

/* Directory id of a Windows-style folder path; the part after the last separator is dropped
   when file is set. */
static int dir(struct H *d, const char *path, int file, char *id) {
  char p[1024], *seg, *save = NULL, q[512]; GError *e = NULL; int first = 1;
  snprintf(p, sizeof p, "%s", path ? path : "");
  for (char *c = p; *c; c++) if (*c == '/') *c = '\\';
  if (file) { char *s = strrchr(p, '\\'); if (s) *s = 0; else *p = 0; }
  table(d, "Directory");
  LibmsiRecord *r = libmsi_record_new(3);
  libmsi_record_set_string(r, 1, "TARGETDIR"); libmsi_record_set_string(r, 3, "SourceDir");
  sql(d->db, "INSERT INTO `Directory` (`Directory`,`Directory_Parent`,`DefaultDir`) VALUES (?,?,?)", r);
  g_object_unref(r);
  strcpy(id, "TARGETDIR");
  for (seg = strtok_r(p, "\\", &save); seg; seg = strtok_r(NULL, "\\", &save), first = 0) {
    if (first) { /* the directory property */
      char *s = seg, *t; while (*s == '[' || *s == '$') s++;
      t = s + strlen(s); while (t > s && (t[-1] == ']' || t[-1] == '$')) *--t = 0;
      if (*s && !strchr(s, ':') && strcmp(s, "TARGETDIR")) {
        r = libmsi_record_new(3); libmsi_record_set_string(r, 1, s); libmsi_record_set_string(r, 2, "TARGETDIR");
        libmsi_record_set_string(r, 3, ".");
        sql(d->db, "INSERT INTO `Directory` (`Directory`,`Directory_Parent`,`DefaultDir`) VALUES (?,?,?)", r);
        g_object_unref(r); snprintf(id, 73, "%s", s);
      }
      continue;
    }
    if (!strcmp(seg, ".")) continue;
    LibmsiQuery *v = libmsi_query_new(d->db, "SELECT `Directory` FROM `Directory` WHERE `Directory_Parent` = ? AND `DefaultDir` = ?", &e);
    r = libmsi_record_new(2); libmsi_record_set_string(r, 1, id); libmsi_record_set_string(r, 2, seg);
    LibmsiRecord *f = v && libmsi_query_execute(v, r, &e) ? libmsi_query_fetch(v, &e) : NULL;
    g_clear_error(&e); g_object_unref(r); if (v) g_object_unref(v);
    if (f) { char *s = libmsi_record_get_string(f, 1); strcpy(id, s); g_free(s); g_object_unref(f); continue; }
    char nid[80]; key(d, "Directory", "Directory", "DIR", nid);
    if (row(d, "Directory", "sss", nid, id, seg)) return FAIL;
    strcpy(id, nid);
  }
  return 0;
}

/* A new component in directory dirid, with the context's attributes, condition and feature. */
static int comp(struct H *d, Ctx *c, const char *dirid, const char *keypath, char *id) {
  char g[40]; if (!c->lpFeature || !*c->lpFeature) return 101;
  guid(g); key(d, "Component", "Component", "COMP", id);
  if (row(d, "Component", "sssiss", id, g, dirid, (int)c->dwAttributes, c->lpCondition, keypath)) return FAIL;
  return row(d, "FeatureComponents", "ss", c->lpFeature, id);
}

#define CTX struct H *d = c ? get(c->hDB) : NULL; if (!d) return 101;

static int setprop(struct H *d, const char *p, const char *v) {
  char q[256]; if (!p || !*p) return 102;
  table(d, "Property");
  snprintf(q, sizeof q, "DELETE FROM `Property` WHERE `Property` = '%s'", p); sql(d->db, q, NULL);
  return row(d, "Property", "ss", p, v ? v : "");
}

static unsigned opendb(const char *name, int *h, int create) {
  GError *e = NULL; int i = 0; char p[1024];
  snprintf(p, sizeof p, "%s", name ? name : ""); native_path(p);
  while (i < 64 && hs[i].db) i++;
  if (i == 64 || !*p || !h) return 100;
  if (create) unlink(p); else if (access(p, R_OK | W_OK)) return 100;
  LibmsiDatabase *db = libmsi_database_new(p, create ? LIBMSI_DB_FLAGS_CREATE : LIBMSI_DB_FLAGS_TRANSACT, NULL, &e);
  g_clear_error(&e); if (!db) return 100;
  memset(&hs[i], 0, sizeof *hs); hs[i].db = db; *h = i + 1;
  return 0;
}

unsigned MSIDBWrap_OpenMSIDatabase(const char *name, int *h) { return opendb(name, h, 0); }
unsigned MSIDBWrap_CreateMSIDatabase(const char *name, int *h) { return opendb(name, h, 1); }

static LibmsiSummaryInfo *si(int h) {
  struct H *d = get(h); GError *e = NULL;
  if (d && !d->si) d->si = libmsi_summary_info_new(d->db, 20, &e);
  g_clear_error(&e); return d ? d->si : NULL;
}
static unsigned sis(int h, int p, const char *v) { GError *e = NULL; LibmsiSummaryInfo *s = si(h); if (!s) return 101;
  int ok = libmsi_summary_info_set_string(s, p, v ? v : "", &e); g_clear_error(&e); return ok ? 0 : FAIL; }
static unsigned sii(int h, int p, int v) { GError *e = NULL; LibmsiSummaryInfo *s = si(h); if (!s) return 101;
  int ok = libmsi_summary_info_set_int(s, p, v, &e); g_clear_error(&e); return ok ? 0 : FAIL; }
static unsigned sit(int h, int p, unsigned long long v) { GError *e = NULL; LibmsiSummaryInfo *s = si(h); if (!s) return 101;
  int ok = libmsi_summary_info_set_filetime(s, p, v, &e); g_clear_error(&e); return ok ? 0 : FAIL; }

unsigned MSIDBWrap_SetSummaryInfo_Codepage(int h, int v) { return sii(h, LIBMSI_PROPERTY_CODEPAGE, v); }
unsigned MSIDBWrap_SetSummaryInfo_Title(int h, const char *v) { return sis(h, LIBMSI_PROPERTY_TITLE, v); }
unsigned MSIDBWrap_SetSummaryInfo_Subject(int h, const char *v) { return sis(h, LIBMSI_PROPERTY_SUBJECT, v); }
unsigned MSIDBWrap_SetSummaryInfo_Author(int h, const char *v) { return sis(h, LIBMSI_PROPERTY_AUTHOR, v); }
unsigned MSIDBWrap_SetSummaryInfo_Keywords(int h, const char *v) { return sis(h, LIBMSI_PROPERTY_KEYWORDS, v); }
unsigned MSIDBWrap_SetSummaryInfo_Comments(int h, const char *v) { return sis(h, LIBMSI_PROPERTY_COMMENTS, v); }
unsigned MSIDBWrap_SetSummaryInfo_Template(int h, const char *v) { return sis(h, LIBMSI_PROPERTY_TEMPLATE, v); }
unsigned MSIDBWrap_SetSummaryInfo_LastSavedBy(int h, const char *v) { return sis(h, LIBMSI_PROPERTY_LASTAUTHOR, v); }
unsigned MSIDBWrap_SetSummaryInfo_RevisionNumber(int h, const char *v) { return sis(h, LIBMSI_PROPERTY_UUID, v); }
unsigned MSIDBWrap_SetSummaryInfo_LastPrinted(int h, unsigned long long v) { return sit(h, LIBMSI_PROPERTY_LASTPRINTED, v); }
unsigned MSIDBWrap_SetSummaryInfo_CreateTimeDate(int h, unsigned long long v) { return sit(h, LIBMSI_PROPERTY_CREATED_TM, v); }
unsigned MSIDBWrap_SetSummaryInfo_LastSaveTimeDate(int h, unsigned long long v) { return sit(h, LIBMSI_PROPERTY_LASTSAVED_TM, v); }
unsigned MSIDBWrap_SetSummaryInfo_PageCount(int h, int v) { return sii(h, LIBMSI_PROPERTY_VERSION, v); }
unsigned MSIDBWrap_SetSummaryInfo_WordCount(int h, int v) { return sii(h, LIBMSI_PROPERTY_SOURCE, v); }
unsigned MSIDBWrap_SetSummaryInfo_CharacterCount(int h, int v) { return sii(h, LIBMSI_PROPERTY_RESTRICT, v); }
unsigned MSIDBWrap_SetSummaryInfo_CreatingApplication(int h, const char *v) { return sis(h, LIBMSI_PROPERTY_APPNAME, v); }
unsigned MSIDBWrap_SetSummaryInfo_Security(int h, int v) { return sii(h, LIBMSI_PROPERTY_SECURITY, v); }

unsigned MSIDBWrap_CreateMSIDatabaseWithInfo(const char *name, int *h, const char *manufacturer, const char *product,
    const char *code, const char *version, const char *language, const char *upgrade) {
  unsigned r = MSIDBWrap_CreateMSIDatabase(name, h); if (r) return r;
  struct H *d = get(*h); char t[64], g[40];
  const char *p[] = {"Manufacturer", manufacturer, "ProductName", product, "ProductCode", code,
                     "ProductVersion", version, "ProductLanguage", language, "UpgradeCode", upgrade};
  for (int i = 0; i < 12; i += 2) if (p[i + 1] && *p[i + 1] && (r = setprop(d, p[i], p[i + 1]))) return r;
  snprintf(t, sizeof t, "Intel;%s", language ? language : "1033"); guid(g);
  sis(*h, LIBMSI_PROPERTY_TEMPLATE, t); sis(*h, LIBMSI_PROPERTY_UUID, g); sis(*h, LIBMSI_PROPERTY_SUBJECT, product);
  sis(*h, LIBMSI_PROPERTY_AUTHOR, manufacturer); sii(*h, LIBMSI_PROPERTY_VERSION, 200); sii(*h, LIBMSI_PROPERTY_SOURCE, 2);
  return 0;
}

unsigned MSIDBWrap_CloseMSIDatabase(int h) {
  struct H *d = get(h); GError *e = NULL; if (!d) return 101;
  if (d->si) { libmsi_summary_info_persist(d->si, &e); g_clear_error(&e); g_object_unref(d->si); }
  int ok = libmsi_database_commit(d->db, &e); g_clear_error(&e);
  g_object_unref(d->db); d->db = NULL; return ok ? 0 : FAIL;
}

unsigned MSIDBWrap_SetProperty(int h, const char *p, const char *v) { struct H *d = get(h); return d ? setprop(d, p, v) : 101; }

unsigned MSIDBWrap_CreateFeature(int h, const char *name, const char *parent, const char *title, const char *desc, int level) {
  struct H *d = get(h); if (!d) return 101; if (!name || !*name) return 102;
  return row(d, "Feature", "ssssiisi", name, parent && *parent ? parent : NULL, title, desc, 1, level, NULL, 0);
}

unsigned MSIDBWrap_CreateMedia(int h, unsigned disk, const char *prompt, const char *label) {
  struct H *d = get(h); if (!d) return 101;
  return row(d, "Media", "iissss", (int)disk, d->seq, prompt, NULL, label, NULL);
}

unsigned MSIDBWrap_CreateFolder(Ctx *c, const char *folder) {
  CTX char id[80], cp[80]; int r;
  if ((r = dir(d, folder, 0, id)) || (r = comp(d, c, id, NULL, cp))) return r;
  return row(d, "CreateFolder", "ss", id, cp);
}

/* The File row of one installed file (its own component, the file as key path). */
static int file(struct H *d, Ctx *c, unsigned disk, const char *src, const char *target, FileInfo *fi,
                const char *langs, unsigned attrs, char *fk, char *cp) {
  char id[80], q[160]; int r;
  if (!src || !*src || !fi) return 102;
  if ((r = dir(d, target, 0, id))) return r;
  key(d, "File", "File", "FILE", fk);
  if ((r = comp(d, c, id, fk, cp))) return r;
  const char *v = fi->lpFileVersion && *fi->lpFileVersion ? fi->lpFileVersion : NULL;
  if ((r = row(d, "File", "sssissii", fk, cp, base(src), (int)fi->uiFileSize, v, langs && *langs ? langs : NULL, (int)attrs, ++d->seq))) return r;
  snprintf(q, sizeof q, "UPDATE `Media` SET `LastSequence` = %d WHERE `DiskId` = %u", d->seq, disk);
  table(d, "Media"); sql(d->db, q, NULL);
  return 0;
}

unsigned MSIDBWrap_InstallFile(Ctx *c, unsigned disk, const char *src, const char *target, FileInfo *fi, const char *langs, unsigned attrs) {
  CTX char fk[80], cp[80]; return file(d, c, disk, src, target, fi, langs, attrs, fk, cp);
}

unsigned MSIDBWrap_SetINIEntryValue(Ctx *c, const char *fn, const char *sec, const char *k, const char *v, unsigned act) {
  CTX char id[80], cp[80], ik[80]; int r;
  if (!fn || !sec || act > 4) return act > 4 ? 103 : 102;
  if ((act == 2 || act == 4) && !k) return 102;
  if ((r = dir(d, fn, 1, id)) || (r = comp(d, c, id, NULL, cp))) return r;
  const char *t = act == 2 || act == 4 ? "RemoveIniFile" : "IniFile";
  key(d, t, t, "INI", ik);
  if (act == 3 && !k) k = v;
  return row(d, t, "ssssssis", ik, base(fn), id, sec, k ? k : "", act == 2 ? NULL : v ? v : "", (int)act, cp);
}

unsigned MSIDBWrap_SetRegistryEntryValue(Ctx *c, unsigned root, const char *k, const char *name, RegValue *val, unsigned act) {
  CTX char id[80], cp[80], rk[80]; int r; char *v = NULL;
  if (!k || root > 4) return 102; if (act > 4) return 103;
  if ((r = comp(d, c, "TARGETDIR", NULL, cp))) return r;
  if (act == 3) { key(d, "RemoveRegistry", "RemoveRegistry", "REG", rk);
    return row(d, "RemoveRegistry", "sisss", rk, (int)root - 1, k, "-", cp); }
  if (act == 0 && val) switch (val->dwType) {
    case 1: v = g_strdup_printf("#%d", val->iValue); break;
    case 2: v = g_strdup_printf("%s%s", val->lpValue && *val->lpValue == '#' ? "#" : "", val->lpValue ? val->lpValue : ""); break;
    case 3: { gchar **it = g_strsplit(val->lpValue ? val->lpValue : "", "\n", -1); v = g_strjoinv("[~]", it); g_strfreev(it); break; }
    case 4: v = g_malloc(val->cbData * 2 + 3); strcpy(v, "#x");
      for (unsigned i = 0; i < val->cbData; i++) sprintf(v + 2 + 2 * i, "%02X", val->lpData[i]); break;
    default: return 102;
  }
  key(d, "Registry", "Registry", "REG", rk);
  r = row(d, "Registry", "sissss", rk, (int)root - 1, k, act == 0 ? name : act == 1 ? "+" : act == 2 ? "-" : "*", v, cp);
  g_free(v); return r;
}

unsigned MSIDBWrap_CreateShortcut(Ctx *c, const char *lnk, const char *target, const char *args, const char *wkdir,
    const char *desc, const char *icon, int iconnr, int show, HotKey *hk) {
  CTX char id[80], cp[80], sk[80], tid[80], wid[80], ik[90] = "", nm[256], tg[512], ip[1024]; int r;
  if (!lnk || !target) return 102;
  if ((r = dir(d, lnk, 1, id)) || (r = dir(d, target, 1, tid))) return r;
  if (wkdir && *wkdir && (r = dir(d, wkdir, 0, wid))) return r;
  if ((r = comp(d, c, id, NULL, cp))) return r;
  snprintf(nm, sizeof nm, "%s", base(lnk)); char *e = strrchr(nm, '.'); if (e && !strcasecmp(e, ".lnk")) *e = 0;
  snprintf(tg, sizeof tg, "[%s]%s", tid, base(target));
  if (icon && *icon) { snprintf(ip, sizeof ip, "%s", icon); native_path(ip);
    if (!access(ip, R_OK)) { char n[80]; key(d, "Icon", "Name", "ICON", n); e = strrchr(ip, '.');
      snprintf(ik, sizeof ik, "%s%s", n, e && !strchr(e, '/') ? e : ".exe");
      if ((r = row(d, "Icon", "sf", ik, ip))) return r; } }
  key(d, "Shortcut", "Shortcut", "SC", sk);
  return row(d, "Shortcut", "ssssssiisiis", sk, id, nm, cp, tg, args && *args ? args : NULL, desc,
             hk && hk->wVirtualKey ? (int)(hk->wVirtualKey | hk->wModifiers << 8) : NUL, *ik ? ik : NULL,
             *ik ? iconnr : NUL, show ? show : 1, wkdir && *wkdir ? wid : NULL);
}

unsigned MSIDBWrap_MoveLocalFiles(Ctx *c, const char *src, const char *dest, const char *destname, unsigned act) {
  CTX char sid[80], did[80], cp[80], k[80]; int r;
  if (!src || !dest) return 102; if (act > 1) return 103;
  if ((r = dir(d, src, 1, sid)) || (r = dir(d, dest, 0, did)) || (r = comp(d, c, did, NULL, cp))) return r;
  key(d, "MoveFile", "FileKey", "MOVE", k);
  return row(d, "MoveFile", "ssssssi", k, cp, base(src), destname && *destname ? destname : NULL, sid, did, (int)act);
}

unsigned MSIDBWrap_DeleteLocalFiles(Ctx *c, const char *path, unsigned mode) {
  CTX char id[80], cp[80], k[80]; int r;
  if (!path) return 102; if (mode < 1 || mode > 3) return 103;
  if ((r = dir(d, path, 1, id)) || (r = comp(d, c, id, NULL, cp))) return r;
  key(d, "RemoveFile", "FileKey", "DEL", k);
  return row(d, "RemoveFile", "ssssi", k, cp, *base(path) ? base(path) : NULL, id, (int)mode);
}

unsigned MSIDBWrap_InstallService(Ctx *c, unsigned disk, const char *src, FileInfo *fi, const char *target, const char *langs,
    unsigned attrs, const char *name, const char *display, unsigned type, unsigned start, unsigned err, const char *group,
    const char *deps, const char *user, const char *pass, const char *args, const char *desc) {
  CTX char fk[80], cp[80], k[80]; int r;
  if (!name || !*name) return 102;
  if ((r = file(d, c, disk, src, target, fi, langs, attrs, fk, cp))) return r;
  key(d, "ServiceInstall", "ServiceInstall", "SVC", k);
  return row(d, "ServiceInstall", "sssiiisssssss", k, name, display, (int)type, (int)start, (int)err, group, deps, user, pass, args, cp, desc);
}

unsigned MSIDBWrap_ControlService(Ctx *c, const char *name, unsigned ev, const char *args) {
  CTX char cp[80], k[80]; int r;
  if (!name || !*name) return 102;
  if ((r = comp(d, c, "TARGETDIR", NULL, cp))) return r;
  key(d, "ServiceControl", "ServiceControl", "SVCC", k);
  return row(d, "ServiceControl", "ssisis", k, name, (int)(ev & 255), args, ev & 256 ? 1 : 0, cp);
}

/* Rows of "key=value\0...\0\0" for the attribute table tab. */
static int attrs(struct H *d, const char *tab, const char *owner, const char *a) {
  for (int r; a && *a; a += strlen(a) + 1) {
    char *k = g_strdup(a), *v = strchr(k, '='); if (v) *v++ = 0;
    r = row(d, tab, "sss", owner, k, v); g_free(k); if (r) return r;
  }
  return 0;
}

unsigned MSIDBWrap_InstallODBCDriver(Ctx *c, unsigned disk, const char *src, FileInfo *fi, const char *setup, FileInfo *sfi,
    const char *target, const char *langs, unsigned attr, const char *desc, const char *drvattrs) {
  CTX char fk[80], cp[80], sk[80], scp[80], k[80]; int r;
  if (!desc || !*desc) return 102;
  if ((r = file(d, c, disk, src, target, fi, langs, attr, fk, cp))) return r;
  if (setup && sfi && (r = file(d, c, disk, setup, target, sfi, langs, attr, sk, scp))) return r;
  key(d, "ODBCDriver", "Driver", "ODBC", k);
  if ((r = row(d, "ODBCDriver", "sssss", k, cp, desc, fk, setup && sfi ? sk : NULL))) return r;
  return attrs(d, "ODBCAttribute", k, drvattrs);
}

unsigned MSIDBWrap_InstallODBCDataSource(Ctx *c, const char *desc, const char *drv, unsigned reg, const char *a) {
  CTX char cp[80], k[80]; int r;
  if (!desc || !drv) return 102;
  if ((r = comp(d, c, "TARGETDIR", NULL, cp))) return r;
  key(d, "ODBCDataSource", "DataSource", "DSN", k);
  if ((r = row(d, "ODBCDataSource", "ssssi", k, cp, desc, drv, (int)reg))) return r;
  return attrs(d, "ODBCSourceAttribute", k, a);
}
