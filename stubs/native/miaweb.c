/* Stand-in for miaweb.dll, the product's downloader (001_Elrevia/src/uDlgAPIIntfOp/Units/uDlgAPIIntfOp.cs,
   miaPrepDownload/miaDownloadFile/miaCleanDownload). A local path or a file:// URL is copied; an
   http:// URL is fetched with a plain HTTP/1.0 GET on a socket, through the proxy server and port
   when given (with Basic proxy authorisation when a user is given), and with "Range: bytes=n-"
   to resume a partial local file. The progress callback gets the percentage done and the URL,
   and cancels by returning false. Returns true when the whole file arrived. No https here. */
#define _GNU_SOURCE
#include <fcntl.h>
#include <netdb.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <sys/stat.h>
#include <unistd.h>
#include "winpath.h"

typedef int (*Progress)(int position, const char *text);

/* Plain sockets keep no session between downloads. */
void miaPrepDownload(void) {}
void miaCleanDownload(void) {}

static void b64(const char *s, char *o) {
  static const char *t = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/";
  size_t n = strlen(s), i;
  for (i = 0; i + 2 < n; i += 3, o += 4)
    sprintf(o, "%c%c%c%c", t[s[i] >> 2 & 63], t[(s[i] << 4 | (s[i + 1] & 255) >> 4) & 63], t[(s[i + 1] << 2 | (s[i + 2] & 255) >> 6) & 63], t[s[i + 2] & 63]);
  if (n - i == 1) sprintf(o, "%c%c==", t[s[i] >> 2 & 63], t[s[i] << 4 & 63]);
  else if (n - i == 2) sprintf(o, "%c%c%c=", t[s[i] >> 2 & 63], t[(s[i] << 4 | (s[i + 1] & 255) >> 4) & 63], t[s[i + 1] << 2 & 63]);
  else *o = 0;
}

static int dial(const char *host, const char *port) {
  struct addrinfo hint = {0}, *a, *p; int s = -1;
  hint.ai_socktype = SOCK_STREAM;
  if (getaddrinfo(host, port, &hint, &a)) return -1;
  for (p = a; p && s < 0; p = p->ai_next)
    if ((s = socket(p->ai_family, p->ai_socktype, p->ai_protocol)) >= 0 && connect(s, p->ai_addr, p->ai_addrlen)) { close(s); s = -1; }
  freeaddrinfo(a); return s;
}

/* Copies from fd (a file or a socket past its headers) into out, reporting progress. */
static int pump(int fd, FILE *out, const char *pre, size_t npre, long long have, long long total, const char *url, Progress cb) {
  char buf[65536]; ssize_t n; long long got = have;
  if (npre) { fwrite(pre, 1, npre, out); got += npre; }
  for (;;) {
    if (cb && !cb(total > 0 ? (int)(got * 100 / total) : 0, url)) return 0;
    if ((n = read(fd, buf, sizeof buf)) <= 0) break;
    if (fwrite(buf, 1, n, out) != (size_t)n) return 0;
    got += n;
  }
  return n == 0 && (total < 0 || got == total);
}

int miaDownloadFile(const char *url, const char *local, const char *server, const char *port, const char *user,
                    const char *pass, int resume, Progress cb) {
  char lp[1024], host[256], prt[16] = "80", req[4096], hdr[16384], *path; struct stat st; long long have = 0;
  if (!url || !local) return 0;
  snprintf(lp, sizeof lp, "%s", local); native_path(lp);
  if (strncasecmp(url, "http://", 7)) { /* a local file */
    char src[1024]; snprintf(src, sizeof src, "%s", strncasecmp(url, "file://", 7) ? url : url + 7);
    native_path(src);
    FILE *out; int fd = open(src, 0), ok;
    if (fd < 0 || fstat(fd, &st) || !(out = fopen(lp, "wb"))) { if (fd >= 0) close(fd); return 0; }
    ok = pump(fd, out, NULL, 0, 0, st.st_size, url, cb); close(fd);
    return fclose(out) == 0 && ok;
  }
  const char *h = url + 7, *e = h + strcspn(h, "/");
  snprintf(host, sizeof host, "%.*s", (int)(e - h), h);
  if ((path = strrchr(host, ':'))) { snprintf(prt, sizeof prt, "%s", path + 1); *path = 0; }
  if (resume && !stat(lp, &st)) have = st.st_size;
  int proxy = server && *server, s = proxy ? dial(server, port && *port ? port : "8080") : dial(host, prt);
  if (s < 0) return 0;
  int n = snprintf(req, sizeof req, "GET %s HTTP/1.0\r\nHost: %s\r\nUser-Agent: miaweb\r\n", proxy ? url : *e ? e : "/", host);
  if (have) n += snprintf(req + n, sizeof req - n, "Range: bytes=%lld-\r\n", have);
  if (proxy && user && *user) {
    char up[512], enc[700]; snprintf(up, sizeof up, "%s:%s", user, pass ? pass : ""); b64(up, enc);
    n += snprintf(req + n, sizeof req - n, "Proxy-Authorization: Basic %s\r\n", enc);
  }
  n += snprintf(req + n, sizeof req - n, "\r\n");
  if (send(s, req, n, MSG_NOSIGNAL) != n) { close(s); return 0; }
  size_t got = 0; char *end = NULL; ssize_t r;
  while (!end && got < sizeof hdr - 1 && (r = read(s, hdr + got, sizeof hdr - 1 - got)) > 0) { got += r; hdr[got] = 0; end = strstr(hdr, "\r\n\r\n"); }
  int code = 0; if (end) sscanf(hdr, "HTTP/%*s %d", &code);
  if (code != 200 && code != 206) { close(s); return 0; }
  *end = 0; long long len = -1; char *cl = strcasestr(hdr, "\nContent-Length:"); if (cl) len = atoll(cl + 16);
  if (code == 200) have = 0;
  FILE *out = fopen(lp, have ? "ab" : "wb");
  if (!out) { close(s); return 0; }
  int ok = pump(s, out, end + 4, got - (end + 4 - hdr), have, len < 0 ? -1 : have + len, url, cb);
  close(s);
  return fclose(out) == 0 && ok;
}

/* The other copy of the binding (001_Elrevia/src/uDlgAPIIntfOp/Unit.cs) names them welbevio*. */
extern __typeof(miaPrepDownload) welbevioPrepDownload __attribute__((alias("miaPrepDownload")));
extern __typeof(miaCleanDownload) welbevioCleanDownload __attribute__((alias("miaCleanDownload")));
extern __typeof(miaDownloadFile) welbevioDownloadFile __attribute__((alias("miaDownloadFile")));
