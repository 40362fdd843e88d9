/* Stand-in for miaforms.dll, the product's dialog runtime that the script engine drives
   (001_Elrevia/src/uDlgAPIIntfOp/Units/uDlgAPIIntfOp.cs, mia* exports). It keeps the state the
   engine reads back (the designs loaded, the internal structs, the MSI property cache). A design
   (the project's .dfm) is shown by the program that loaded this library, through its class
   miaforms.Designs (stubs/native/miaforms.cs, called through Mono's embedding API); where that
   class is not loaded a modal ShowDesign answers Next (6), as a non-interactive run, and nothing
   is cancelled.
   Installed products: a product counts as installed (5) when its maintenance folder
   "<Common Files>/ZalnoZa/[SyteTor ]Installation Information/<product>" exists, a revision when
   "<...>/<product>/<revision>" does (Common Files as libmiainfo answers it).
   MSI properties and tables are written into the .msi through Debian's libmsi. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <libmsi.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <unistd.h>
#include "winpath.h"

static char *structs[5], *root;
static const char *kinds[5] = {"Variables", "Components", "Selections", "Hints", "Sizes"};
static char *designs[256], *files[256]; /* the names and files of the designs loaded */
static int ndesigns;
static char **cache; static int ncache;

static void set(char **s, const char *v) { free(*s); *s = v ? strdup(v) : NULL; }

void miaInitializeDlgAPI(const char *rootFolder) { set(&root, rootFolder); }

void miaFinalizeDlgAPI(void) {
  for (int i = 0; i < 5; i++) set(&structs[i], NULL);
  for (int i = 0; i < ndesigns; i++) { free(designs[i]); set(&files[i], NULL); }
  for (int i = 0; i < ncache; i++) free(cache[i]);
  free(cache); cache = NULL; ndesigns = ncache = 0; set(&root, NULL);
}

void miaSetInternalStructs(const char *vars, const char *compts, const char *sel, const char *hints, const char *sizes) {
  const char *v[5] = {vars, compts, sel, hints, sizes};
  for (int i = 0; i < 5; i++) set(&structs[i], v[i]);
}

/* The comma text of one kind; with no buffer only its length. */
int miaGetInternalStructs(char *buf, const char *kind) {
  for (int i = 0; i < 5; i++) if (kind && !strcmp(kind, kinds[i])) {
    int n = structs[i] ? strlen(structs[i]) : 0;
    if (buf) memcpy(buf, structs[i] ? structs[i] : "", n + 1);
    return n;
  }
  if (buf) *buf = 0;
  return 0;
}

/* Calls miaforms.Designs.<method>(string, int) in the program that loaded this library; 0 when
   that class is not there (then *result is left alone). */
static int managed(const char *method, const char *s, int n, int *result) {
  void *(*domain_get)(void) = dlsym(RTLD_DEFAULT, "mono_domain_get");
  void *(*image_loaded)(const char *) = dlsym(RTLD_DEFAULT, "mono_image_loaded");
  void *(*class_from_name)(void *, const char *, const char *) = dlsym(RTLD_DEFAULT, "mono_class_from_name");
  void *(*method_from_name)(void *, const char *, int) = dlsym(RTLD_DEFAULT, "mono_class_get_method_from_name");
  void *(*string_new)(void *, const char *) = dlsym(RTLD_DEFAULT, "mono_string_new");
  void *(*invoke)(void *, void *, void **, void **) = dlsym(RTLD_DEFAULT, "mono_runtime_invoke");
  void *(*unbox)(void *) = dlsym(RTLD_DEFAULT, "mono_object_unbox");
  void *img, *cls, *m, *exc = NULL, *r;
  if (!domain_get || !invoke || !unbox || !(img = image_loaded("Elrevia")) || !(cls = class_from_name(img, "miaforms", "Designs"))
      || !(m = method_from_name(cls, method, 2))) return 0;
  void *args[2] = {string_new(domain_get(), s ? s : ""), &n};
  r = invoke(m, NULL, args, &exc);
  if (!r || exc) return 0;
  *result = *(int *)unbox(r);
  return 1;
}

/* -1 once the modeless design shown was cancelled (its Cancel button); the progress goes to it. */
int miaIsCancelled(void) { int r = 0; managed("Cancelled", NULL, 0, &r); return r; }
void miaDelegateBindProgress(const char *text, int percent, int max, int min) { int r; managed("Progress", text, percent, &r); }

static int find(const char *name) {
  for (int i = 0; i < ndesigns; i++) if (name && !strcasecmp(designs[i], name)) return i;
  return -1;
}

/* A design's window handle is 0x1000 + its index. */
int miaLoadDesign(const char *name, const char *file) {
  int i = find(name);
  if (!name) return 0;
  if (i < 0) { if (ndesigns == 256) return 0; i = ndesigns++; designs[i] = strdup(name); }
  set(&files[i], file);
  return 0x1000 + i;
}

int miaShowDesign(const char *name, int modal) {
  int i = find(name), r = modal ? 6 : 0x1000 + i;
  if (i < 0) return 0;
  managed("Show", files[i], modal, &r);
  return r;
}

/* The controls are bound to the variables when the design is shown. */
void miaBindControls(const char *name) {}
void miaHideDesign(const char *name) { int r; managed("Hide", name, 0, &r); }

static int installed(const char *product, const char *revision) {
  const char *h = getenv("HOME"), *kinds[2] = {"", "SyteTor "}; struct stat st;
  for (int k = 0; k < (revision ? 1 : 2); k++) {
    char *p = g_strdup_printf("%s/.local/share/Elrevia/drive_c/Program Files/Common Files/ZalnoZa/%sInstallation Information/%s%s%s",
                              h ? h : "", kinds[k], product ? product : "", revision ? "/" : "", revision ? revision : "");
    int ok = product && *product && !stat(p, &st) && S_ISDIR(st.st_mode); g_free(p);
    if (ok) return 1;
  }
  return 0;
}

unsigned miaQueryProductState(const char *product) { return installed(product, NULL) ? 5 : (unsigned)-1; }
unsigned miaQueryRevisionState(const char *product, const char *revision) { return revision && installed(product, revision) ? 5 : 0; }

static LibmsiDatabase *open_msi(const char *msi) {
  GError *e = NULL; char *p = native_path(g_strdup(msi ? msi : ""));
  LibmsiDatabase *db = access(p, R_OK | W_OK) ? NULL : libmsi_database_new(p, LIBMSI_DB_FLAGS_TRANSACT, NULL, &e);
  g_clear_error(&e); g_free(p); return db;
}

static int exec(LibmsiDatabase *db, const char *sql, LibmsiRecord *r) {
  GError *e = NULL; LibmsiQuery *q = libmsi_query_new(db, sql, &e);
  int ok = q && libmsi_query_execute(q, r, &e);
  g_clear_error(&e); if (q) g_object_unref(q); return ok;
}

static void put_property(LibmsiDatabase *db, const char *prop, const char *value) {
  LibmsiRecord *r = libmsi_record_new(2);
  GError *e = NULL; LibmsiQuery *q = libmsi_query_new(db, "SELECT `Name` FROM `_Tables` WHERE `Name` = 'Property'", &e);
  LibmsiRecord *t = q && libmsi_query_execute(q, NULL, &e) ? libmsi_query_fetch(q, &e) : NULL;
  g_clear_error(&e); if (q) g_object_unref(q);
  if (t) g_object_unref(t);
  else exec(db, "CREATE TABLE `Property` (`Property` CHAR(72) NOT NULL, `Value` LONGCHAR NOT NULL PRIMARY KEY `Property`)", NULL);
  libmsi_record_set_string(r, 1, prop);
  exec(db, "DELETE FROM `Property` WHERE `Property` = ?", r);
  libmsi_record_set_string(r, 2, value ? value : "");
  exec(db, "INSERT INTO `Property` (`Property`,`Value`) VALUES (?,?)", r);
  g_object_unref(r);
}

static void commit(LibmsiDatabase *db) { GError *e = NULL; libmsi_database_commit(db, &e); g_clear_error(&e); g_object_unref(db); }

void miaSetMSIProperty(const char *msi, const char *prop, const char *value) {
  LibmsiDatabase *db = prop && *prop ? open_msi(msi) : NULL;
  if (db) { put_property(db, prop, value); commit(db); }
}

void miaCacheSetMSIProperty(const char *prop, const char *value) {
  if (!prop || !*prop) return;
  cache = realloc(cache, (ncache + 2) * sizeof *cache);
  cache[ncache++] = strdup(prop); cache[ncache++] = strdup(value ? value : "");
}

void miaFlushMSICache(const char *msi) {
  LibmsiDatabase *db = ncache ? open_msi(msi) : NULL;
  if (!db) return;
  for (int i = 0; i < ncache; i += 2) put_property(db, cache[i], cache[i + 1]);
  commit(db);
  for (int i = 0; i < ncache; i++) free(cache[i]);
  ncache = 0;
}

void miaDropMSITable(const char *msi, const char *table) {
  LibmsiDatabase *db = table && *table && !strchr(table, '`') ? open_msi(msi) : NULL;
  if (!db) return;
  char *sql = g_strdup_printf("DROP TABLE `%s`", table);
  exec(db, sql, NULL); g_free(sql); commit(db);
}

/* The other copy of the binding (001_Elrevia/src/uDlgAPIIntfOp/Unit.cs) names the same entry points welbevio*. */
#define ALIAS(n) extern __typeof(mia##n) welbevio##n __attribute__((alias("mia" #n)));
ALIAS(InitializeDlgAPI) ALIAS(FinalizeDlgAPI) ALIAS(SetInternalStructs) ALIAS(GetInternalStructs) ALIAS(IsCancelled)
ALIAS(DelegateBindProgress) ALIAS(LoadDesign) ALIAS(BindControls) ALIAS(ShowDesign) ALIAS(HideDesign)
ALIAS(QueryProductState) ALIAS(QueryRevisionState) ALIAS(SetMSIProperty) ALIAS(CacheSetMSIProperty)
ALIAS(FlushMSICache) ALIAS(DropMSITable)
