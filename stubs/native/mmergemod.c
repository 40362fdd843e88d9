/* Stand-in for mmergemod.dll, the product's merge-module merger (001_Elrevia/src/umergemod/Units/umergemod.cs).
   MergeMSMWithMSI merges every table of the module (.msm) into the database (.msi) through
   Debian's libmsi, links the module's components to the given feature, renumbers the module's
   files after the database's last file sequence (and the last medium with them), moves the
   module's folders from TARGETDIR under the Redirect directory when given, and extracts the
   module's cabinet (the MergeModule.CABinet stream) into Path through libgcab. Each file (named
   by its File key in the cabinet) is placed where an uncompressed medium's source tree holds it:
   Path stands for the module's root folder, then each folder's source name and the file's long
   name. Each step is logged to Log when given. True on success. */
#include <libmsi.h>
#include <libgcab.h>
#include <stdio.h>
#include <string.h>
#include "winpath.h"

static FILE *logf;
static int say(int ok, const char *what, const char *arg) { if (logf) fprintf(logf, "%s %s%s\n", ok ? "Merged" : "Failed:", what, arg ? arg : ""); return ok; }

static char *unix_path(const char *p) { return native_path(g_strdup(p ? p : "")); }

/* The first column (and the second, as integers, when ints is given) of a query's rows. */
static GPtrArray *rows(LibmsiDatabase *db, const char *sql, GArray *ints) {
  GError *e = NULL; GPtrArray *a = g_ptr_array_new_with_free_func(g_free); LibmsiRecord *r;
  LibmsiQuery *q = libmsi_query_new(db, sql, &e);
  if (q && libmsi_query_execute(q, NULL, &e))
    while ((r = libmsi_query_fetch(q, &e))) {
      g_ptr_array_add(a, libmsi_record_get_string(r, 1));
      if (ints) { int v = libmsi_record_get_int(r, 2); g_array_append_val(ints, v); }
      g_object_unref(r);
    }
  g_clear_error(&e); if (q) g_object_unref(q); return a;
}

static int exec(LibmsiDatabase *db, const char *sql, const char *a, const char *b) {
  GError *e = NULL; LibmsiQuery *q = libmsi_query_new(db, sql, &e); LibmsiRecord *r = a ? libmsi_record_new(2) : NULL;
  if (a) libmsi_record_set_string(r, 1, a);
  if (b) libmsi_record_set_string(r, 2, b);
  int ok = q && libmsi_query_execute(q, r, &e);
  g_clear_error(&e); if (r) g_object_unref(r); if (q) g_object_unref(q); return ok;
}

/* Column n of the first row of a query with one parameter, or NULL. */
static char *one(LibmsiDatabase *db, const char *sql, const char *a, int n) {
  GError *e = NULL; LibmsiQuery *q = libmsi_query_new(db, sql, &e); LibmsiRecord *p = libmsi_record_new(1), *r = NULL; char *s = NULL;
  libmsi_record_set_string(p, 1, a);
  if (q && libmsi_query_execute(q, p, &e) && (r = libmsi_query_fetch(q, &e)) && !libmsi_record_is_null(r, n)) s = libmsi_record_get_string(r, n);
  g_clear_error(&e); if (r) g_object_unref(r); g_object_unref(p); if (q) g_object_unref(q); return s;
}

/* The long name of a name ("short|long"), of its source part for a folder ("target:source"). */
static const char *long_name(const char *s) { const char *c = strchr(s, ':'); if (c) s = c + 1; c = strchr(s, '|'); return c ? c + 1 : s; }

/* The source path of a module folder below the module's root ("" for the root itself). */
static char *source_dir(LibmsiDatabase *mod, const char *id, int depth) {
  char *parent = one(mod, "SELECT `Directory_Parent` FROM `Directory` WHERE `Directory` = ?", id, 1);
  char *name = one(mod, "SELECT `DefaultDir` FROM `Directory` WHERE `Directory` = ?", id, 1), *s;
  if (!parent || !name || !strcmp(parent, id) || depth > 64) s = g_strdup("");
  else {
    char *up = source_dir(mod, parent, depth + 1);
    s = strcmp(long_name(name), ".") ? g_build_filename(up, long_name(name), NULL) : g_strdup(up);
    g_free(up);
  }
  g_free(parent); g_free(name); return s;
}

/* Extracts a cabinet file to its place (the map from File key to path), skips the others. */
static gboolean place(GCabFile *f, gpointer map) {
  const char *to = g_hash_table_lookup(map, gcab_file_get_name(f));
  if (to) gcab_file_set_extract_name(f, to);
  return to != NULL;
}

int MergeMSMWithMSI(const char *msi, const char *msm, const char *log, const char *path, const char *feature, const char *redirect) {
  GError *e = NULL; char *pd = unix_path(msi), *pm = unix_path(msm), *lg = unix_path(log), *px = unix_path(path), sql[256];
  int ok = 0, last = 0;
  logf = *lg ? fopen(lg, "a") : NULL;
  LibmsiDatabase *db = libmsi_database_new(pd, LIBMSI_DB_FLAGS_TRANSACT, NULL, &e); g_clear_error(&e);
  LibmsiDatabase *mod = libmsi_database_new(pm, LIBMSI_DB_FLAGS_READONLY, NULL, &e); g_clear_error(&e);
  if (!say(db && mod, "databases ", msm)) goto out;
  GArray *seqs = g_array_new(0, 0, sizeof(int)), *none = g_array_new(0, 0, sizeof(int));
  GPtrArray *old = rows(db, "SELECT `File`, `Sequence` FROM `File`", none);
  for (guint i = 0; i < none->len; i++) if (g_array_index(none, int, i) > last) last = g_array_index(none, int, i);
  GPtrArray *files = rows(mod, "SELECT `File`, `Sequence` FROM `File`", seqs);
  GPtrArray *comps = rows(mod, "SELECT `Component` FROM `Component`", NULL);
  GPtrArray *dirs = rows(mod, "SELECT `Directory` FROM `Directory` WHERE `Directory_Parent` = 'TARGETDIR'", NULL);
  ok = say(libmsi_database_merge(db, mod, "MergeErrors", &e), "tables of ", msm); g_clear_error(&e);
  if (ok && feature && *feature) {
    GPtrArray *t = rows(db, "SELECT `Name` FROM `_Tables` WHERE `Name` = 'FeatureComponents'", NULL);
    if (!t->len) exec(db, "CREATE TABLE `FeatureComponents` (`Feature_` CHAR(38) NOT NULL, `Component_` CHAR(72) NOT NULL PRIMARY KEY `Feature_`, `Component_`)", NULL, NULL);
    g_ptr_array_unref(t);
    for (guint i = 0; ok && i < comps->len; i++)
      ok = say(exec(db, "INSERT INTO `FeatureComponents` (`Feature_`,`Component_`) VALUES (?,?)", feature, comps->pdata[i]), "component ", comps->pdata[i]);
  }
  int top = last;
  for (guint i = 0; ok && i < files->len; i++) {
    int s = last + g_array_index(seqs, int, i); if (s > top) top = s;
    snprintf(sql, sizeof sql, "UPDATE `File` SET `Sequence` = %d WHERE `File` = '%s'", s, (char *)files->pdata[i]);
    ok = say(!strchr(files->pdata[i], '\'') && exec(db, sql, NULL, NULL), "file ", files->pdata[i]);
  }
  if (ok && files->len) { /* the medium that ended with the database's last file now ends with the module's */
    snprintf(sql, sizeof sql, "UPDATE `Media` SET `LastSequence` = %d WHERE `LastSequence` = %d", top, last);
    exec(db, sql, NULL, NULL);
  }
  for (guint i = 0; ok && redirect && *redirect && i < dirs->len; i++)
    if (strcmp(dirs->pdata[i], "TARGETDIR"))
      ok = say(exec(db, "UPDATE `Directory` SET `Directory_Parent` = ? WHERE `Directory` = ?", redirect, dirs->pdata[i]), "folder ", dirs->pdata[i]);
  if (ok && *px && files->len) { /* the module's files */
    LibmsiQuery *q = libmsi_query_new(mod, "SELECT `Data` FROM `_Streams` WHERE `Name` = 'MergeModule.CABinet'", &e);
    LibmsiRecord *r = q && libmsi_query_execute(q, NULL, &e) ? libmsi_query_fetch(q, &e) : NULL;
    GInputStream *in = r ? libmsi_record_get_stream(r, 1) : NULL; GCabCabinet *cab = gcab_cabinet_new();
    GFile *dir = g_file_new_for_path(px); g_file_make_directory_with_parents(dir, NULL, NULL);
    GHashTable *map = g_hash_table_new_full(g_str_hash, g_str_equal, g_free, g_free);
    for (guint i = 0; i < files->len; i++) {
      char *name = one(mod, "SELECT `FileName` FROM `File` WHERE `File` = ?", files->pdata[i], 1);
      char *comp = one(mod, "SELECT `Component_` FROM `File` WHERE `File` = ?", files->pdata[i], 1);
      char *at = comp ? one(mod, "SELECT `Directory_` FROM `Component` WHERE `Component` = ?", comp, 1) : NULL;
      char *up = at ? source_dir(mod, at, 0) : g_strdup("");
      if (name) g_hash_table_insert(map, g_strdup(files->pdata[i]), g_build_filename(up, long_name(name), NULL));
      g_free(name); g_free(comp); g_free(at); g_free(up);
    }
    ok = say(in && gcab_cabinet_load(cab, in, NULL, &e) && gcab_cabinet_extract_simple(cab, dir, place, map, NULL, &e), "files into ", px);
    g_clear_error(&e); g_hash_table_unref(map); g_object_unref(dir); g_object_unref(cab);
    if (in) g_object_unref(in); if (r) g_object_unref(r); if (q) g_object_unref(q);
  }
  if (ok) { ok = say(libmsi_database_commit(db, &e), "into ", msi); g_clear_error(&e); }
  g_ptr_array_unref(old); g_ptr_array_unref(files); g_ptr_array_unref(comps); g_ptr_array_unref(dirs);
  g_array_unref(seqs); g_array_unref(none);
out:
  if (db) g_object_unref(db); if (mod) g_object_unref(mod); if (logf) fclose(logf);
  g_free(pd); g_free(pm); g_free(lg); g_free(px);
  return ok;
}
