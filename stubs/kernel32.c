/* Stand-in for the kernel32 calls that the tested code makes under Mono (not the Windows DLL):
   GetPrivateProfileString, WritePrivateProfileString (A and W forms), OutputDebugString and GetTickCount.
   The profile calls do the real work on real ini files: sections and keys match without case, white space
   around keys and values is trimmed, a missing file or key gives the default, and a write adds or replaces
   the key (a NULL value removes it), creating the section and file as needed. Backslashes in paths are read
   as '/'. Built by .ci/run as stubs/libkernel32.so and mapped to "kernel32.dll" by stubs/dllmap.config. */
#include <ctype.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <time.h>

typedef uint16_t wchar16;

static char *path_of(const char *p) {
    char *s = strdup(p);
    for (char *c = s; *c; c++) if (*c == '\\') *c = '/';
    return s;
}

static char *read_all(const char *file) {
    char *path = path_of(file);
    FILE *f = fopen(path, "rb");
    free(path);
    if (!f) return NULL;
    fseek(f, 0, SEEK_END);
    long n = ftell(f);
    fseek(f, 0, SEEK_SET);
    char *buf = malloc(n + 1);
    n = (long)fread(buf, 1, n, f);
    buf[n] = 0;
    fclose(f);
    /* skip a UTF-8 byte-order mark */
    if ((unsigned char)buf[0] == 0xEF && (unsigned char)buf[1] == 0xBB && (unsigned char)buf[2] == 0xBF)
        memmove(buf, buf + 3, n - 2);
    return buf;
}

/* copies s[0..n) without surrounding white space into out */
static void trimmed(const char *s, size_t n, char *out, size_t cap) {
    while (n && isspace((unsigned char)*s)) { s++; n--; }
    while (n && isspace((unsigned char)s[n - 1])) n--;
    if (n >= cap) n = cap - 1;
    memcpy(out, s, n);
    out[n] = 0;
}

/* Finds key in section: returns the value's line bounds through *line_start and *line_end (or the end of the
   section where the key is missing, with *found 0); *section_found tells whether the section exists. */
static void locate(const char *text, const char *section, const char *key, const char **line_start,
                   const char **line_end, int *found, int *section_found) {
    const char *p = text, *section_end = NULL;
    int in = 0;
    char want_section[4096], want_key[4096]; /* the profile API ignores white space around the names asked for */
    trimmed(section, strlen(section), want_section, sizeof want_section);
    trimmed(key, strlen(key), want_key, sizeof want_key);
    section = want_section; key = want_key;
    *found = 0; *section_found = 0;
    while (*p) {
        const char *eol = strchr(p, '\n');
        if (!eol) eol = p + strlen(p);
        char line[4096];
        trimmed(p, eol - p, line, sizeof line);
        if (line[0] == '[') {
            if (in) break;
            char *close = strchr(line, ']');
            if (close) { *close = 0; char name[4096]; trimmed(line + 1, strlen(line + 1), name, sizeof name);
                in = strcasecmp(name, section) == 0; if (in) *section_found = 1; }
            section_end = *eol ? eol + 1 : eol;
        } else if (in && line[0] && line[0] != ';') {
            char *eq = strchr(line, '=');
            if (eq) {
                char name[4096];
                trimmed(line, eq - line, name, sizeof name);
                if (strcasecmp(name, key) == 0) { *found = 1; *line_start = p; *line_end = eol; return; }
            }
            section_end = *eol ? eol + 1 : eol;
        } else if (in) {
            section_end = *eol ? eol + 1 : eol;
        }
        p = *eol ? eol + 1 : eol;
    }
    *line_start = *line_end = section_end ? section_end : p;
}

static unsigned get_profile(const char *section, const char *key, const char *def, char *out, size_t cap,
                            const char *file) {
    char *text = file ? read_all(file) : NULL;
    const char *value = def ? def : "";
    char found_value[4096];
    if (text && section && key) {
        const char *s, *e; int found, section_found;
        locate(text, section, key, &s, &e, &found, &section_found);
        if (found) { const char *eq = memchr(s, '=', e - s); trimmed(eq + 1, e - eq - 1, found_value, sizeof found_value);
            value = found_value; }
    }
    size_t n = strlen(value);
    if (cap == 0) { free(text); return 0; }
    if (n >= cap) n = cap - 1;
    memcpy(out, value, n);
    out[n] = 0;
    free(text);
    return (unsigned)n;
}

static int write_profile(const char *section, const char *key, const char *value, const char *file) {
    if (!section || !file) return 0;
    char *text = read_all(file);
    if (!text) text = strdup("");
    const char *s, *e; int found, section_found;
    size_t len = strlen(text);
    char *add = malloc(strlen(section) + (key ? strlen(key) : 0) + (value ? strlen(value) : 0) + 16);
    add[0] = 0;
    if (key) {
        locate(text, section, key, &s, &e, &found, &section_found);
        if (found && *e == '\n') e++;
        if (!found) e = s;
        if (!section_found) { s = e = text + len; sprintf(add, "%s[%s]\r\n", len && text[len - 1] != '\n' ? "\r\n" : "", section); }
        if (value) sprintf(add + strlen(add), "%s=%s\r\n", key, value);
    } else {
        s = e = text + len; /* removing whole sections is not needed by the callers */
    }
    char *path = path_of(file);
    FILE *f = fopen(path, "wb");
    free(path);
    if (!f) { free(text); free(add); return 0; }
    fwrite(text, 1, s - text, f);
    fputs(add, f);
    fputs(e, f);
    fclose(f);
    free(text); free(add);
    return 1;
}

/* UTF-16 <-> UTF-8 for the W forms */
static char *to_utf8(const wchar16 *w) {
    if (!w) return NULL;
    size_t n = 0; while (w[n]) n++;
    char *s = malloc(n * 3 + 1), *o = s;
    for (size_t i = 0; i < n; i++) {
        uint32_t c = w[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n) c = 0x10000 + ((c - 0xD800) << 10) + (w[++i] - 0xDC00);
        if (c < 0x80) *o++ = (char)c;
        else if (c < 0x800) { *o++ = 0xC0 | (c >> 6); *o++ = 0x80 | (c & 0x3F); }
        else if (c < 0x10000) { *o++ = 0xE0 | (c >> 12); *o++ = 0x80 | ((c >> 6) & 0x3F); *o++ = 0x80 | (c & 0x3F); }
        else { *o++ = 0xF0 | (c >> 18); *o++ = 0x80 | ((c >> 12) & 0x3F); *o++ = 0x80 | ((c >> 6) & 0x3F); *o++ = 0x80 | (c & 0x3F); }
    }
    *o = 0;
    return s;
}

static unsigned to_utf16(const char *s, wchar16 *out, unsigned cap) {
    unsigned n = 0;
    const unsigned char *p = (const unsigned char *)s;
    while (*p && n + 1 < cap) {
        uint32_t c = *p++;
        if (c >= 0xF0) { c = ((c & 7) << 18) | ((p[0] & 0x3F) << 12) | ((p[1] & 0x3F) << 6) | (p[2] & 0x3F); p += 3; }
        else if (c >= 0xE0) { c = ((c & 0xF) << 12) | ((p[0] & 0x3F) << 6) | (p[1] & 0x3F); p += 2; }
        else if (c >= 0xC0) { c = ((c & 0x1F) << 6) | (p[0] & 0x3F); p += 1; }
        if (c >= 0x10000) { if (n + 2 >= cap) break; c -= 0x10000; out[n++] = 0xD800 + (c >> 10); out[n++] = 0xDC00 + (c & 0x3FF); }
        else out[n++] = (wchar16)c;
    }
    if (cap) out[n] = 0;
    return n;
}

unsigned GetPrivateProfileStringA(const char *section, const char *key, const char *def, char *out, unsigned size,
                                  const char *file) {
    return get_profile(section, key, def, out, size, file);
}

int WritePrivateProfileStringA(const char *section, const char *key, const char *value, const char *file) {
    return write_profile(section, key, value, file);
}

unsigned GetPrivateProfileStringW(const wchar16 *section, const wchar16 *key, const wchar16 *def, wchar16 *out,
                                  unsigned size, const wchar16 *file) {
    char *s = to_utf8(section), *k = to_utf8(key), *d = to_utf8(def), *f = to_utf8(file);
    char *buf = malloc(size * 4 + 1);
    get_profile(s, k, d, buf, size * 4 + 1, f);
    unsigned n = to_utf16(buf, out, size);
    free(s); free(k); free(d); free(f); free(buf);
    return n;
}

int WritePrivateProfileStringW(const wchar16 *section, const wchar16 *key, const wchar16 *value, const wchar16 *file) {
    char *s = to_utf8(section), *k = to_utf8(key), *v = to_utf8(value), *f = to_utf8(file);
    int r = write_profile(s, k, v, f);
    free(s); free(k); free(v); free(f);
    return r;
}

void OutputDebugStringA(const char *text) { if (text) fprintf(stderr, "%s\n", text); }

void OutputDebugStringW(const wchar16 *text) { char *s = to_utf8(text); if (s) fprintf(stderr, "%s\n", s); free(s); }

unsigned GetTickCount(void) {
    struct timespec t;
    clock_gettime(CLOCK_MONOTONIC, &t);
    return (unsigned)(t.tv_sec * 1000u + t.tv_nsec / 1000000u);
}

/* LoadLibrary / GetProcAddress / FreeLibrary over dlopen, for the vendor DLLs that code loads by path
   (a stand-in such as stubs/macrocontrol.c, built as the named file, loads the same way). */
#include <dlfcn.h>

void *LoadLibraryA(const char *file) {
    if (!file) return NULL;
    char *path = path_of(file);
    void *h = dlopen(path, RTLD_NOW);
    free(path);
    return h;
}

void *LoadLibraryW(const wchar16 *file) {
    char *s = to_utf8(file);
    void *h = LoadLibraryA(s);
    free(s);
    return h;
}

void *GetProcAddress(void *module, const char *name) { return module && name ? dlsym(module, name) : NULL; }

int FreeLibrary(void *module) { return module && dlclose(module) == 0; }
