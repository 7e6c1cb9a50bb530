/* Stands in for kernel32's settings-file entries GetPrivateProfileString and
 * WritePrivateProfileString that 021's add-in calls (021_DnAutoTranslation.dll.config maps its
 * kernel32 imports here). They read and write a real INI file: [section] lines, key=value lines,
 * names compared without case. GetPrivateProfileString is declared with Unicode strings (UTF-16)
 * and WritePrivateProfileString with ANSI ones (UTF-8 here); the file is written as UTF-8.
 * Enumerating sections or keys (a null section or key name) is not done here. */
#include <ctype.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <unistd.h>

static char *utf16_to_utf8(const uint16_t *s)
{
    size_t n = 0, i, o = 0;
    char *r;
    if (!s) return 0;
    while (s[n]) n++;
    r = malloc(n * 3 + 1);
    for (i = 0; i < n; i++) {
        uint16_t c = s[i];
        if (c < 0x80) r[o++] = (char)c;
        else if (c < 0x800) { r[o++] = 0xC0 | (c >> 6); r[o++] = 0x80 | (c & 0x3F); }
        else { r[o++] = 0xE0 | (c >> 12); r[o++] = 0x80 | ((c >> 6) & 0x3F); r[o++] = 0x80 | (c & 0x3F); }
    }
    r[o] = 0;
    return r;
}

static size_t utf8_to_utf16(const char *s, uint16_t *out, size_t size)
{
    const unsigned char *p = (const unsigned char *)s;
    size_t o = 0;
    while (*p && o + 1 < size) {
        if (*p < 0x80) out[o++] = *p++;
        else if ((*p & 0xE0) == 0xC0 && p[1]) { out[o++] = ((p[0] & 0x1F) << 6) | (p[1] & 0x3F); p += 2; }
        else if ((*p & 0xF0) == 0xE0 && p[1] && p[2]) { out[o++] = ((p[0] & 0x0F) << 12) | ((p[1] & 0x3F) << 6) | (p[2] & 0x3F); p += 3; }
        else p++;
    }
    if (size) out[o] = 0;
    return o;
}

static char *trim(char *s)
{
    char *e;
    while (isspace((unsigned char)*s)) s++;
    e = s + strlen(s);
    while (e > s && isspace((unsigned char)e[-1])) *--e = 0;
    return s;
}

/* The file's lines, each without its line end. */
static char **read_lines(const char *file, size_t *count)
{
    FILE *f = fopen(file, "r");
    char buf[4096], **lines = 0;
    *count = 0;
    if (!f) return 0;
    while (fgets(buf, sizeof buf, f)) {
        buf[strcspn(buf, "\r\n")] = 0;
        lines = realloc(lines, (*count + 1) * sizeof *lines);
        lines[(*count)++] = strdup(buf);
    }
    fclose(f);
    return lines;
}

/* Whether a line is the header of that section (or, with a null name, of any section). */
static int is_section(const char *line, const char *name)
{
    char tmp[4096], *t, *end;
    strncpy(tmp, line, sizeof tmp - 1);
    tmp[sizeof tmp - 1] = 0;
    t = trim(tmp);
    if (*t != '[' || !(end = strchr(t, ']'))) return 0;
    *end = 0;
    return !name || strcasecmp(trim(t + 1), name) == 0;
}

/* The value of key in a key=value line, or null. */
static char *key_value(char *line, const char *key)
{
    char tmp[4096], *eq;
    strncpy(tmp, line, sizeof tmp - 1);
    tmp[sizeof tmp - 1] = 0;
    if (!(eq = strchr(tmp, '='))) return 0;
    *eq = 0;
    if (strcasecmp(trim(tmp), key) != 0) return 0;
    return trim(line + (eq - tmp) + 1);
}

uint32_t GetPrivateProfileString(const uint16_t *app, const uint16_t *key, const uint16_t *def,
                                 uint16_t *buffer, uint32_t size, const uint16_t *file)
{
    char *a = utf16_to_utf8(app), *k = utf16_to_utf8(key), *f = utf16_to_utf8(file);
    char *d = utf16_to_utf8(def), *found = 0;
    size_t count = 0, i;
    char **lines = (a && k && f) ? read_lines(f, &count) : 0;
    int in = 0;
    uint32_t n;
    for (i = 0; i < count && !found; i++) {
        if (is_section(lines[i], 0)) in = is_section(lines[i], a);
        else if (in) found = key_value(lines[i], k);
    }
    n = (uint32_t)utf8_to_utf16(found ? found : (d ? d : ""), buffer, size);
    for (i = 0; i < count; i++) free(lines[i]);
    free(lines); free(a); free(k); free(f); free(d);
    return n;
}

int32_t WritePrivateProfileString(const char *app, const char *key, const char *value, const char *file)
{
    size_t count = 0, i, section = (size_t)-1, insert = 0, replace = (size_t)-1;
    char **lines, tmp[4096];
    FILE *f;
    if (!app || !key || !file) return 0;
    lines = read_lines(file, &count);
    for (i = 0; i < count && section == (size_t)-1; i++)
        if (is_section(lines[i], app)) section = i;
    /* insert: where the section ends; replace: the key's line in it */
    if (section != (size_t)-1) {
        insert = count;
        for (i = section + 1; i < count; i++)
            if (is_section(lines[i], 0)) { insert = i; break; }
        replace = (size_t)-1;
        for (i = section + 1; i < insert; i++)
            if (key_value(lines[i], key)) { replace = i; break; }
    }
    /* written to a file beside it, then renamed over it: a reader sees the old or the new file */
    snprintf(tmp, sizeof tmp, "%s.%ld.tmp", file, (long)getpid());
    if (!(f = fopen(tmp, "w"))) return 0;
    for (i = 0; i < count; i++) {
        if (i == replace) { if (value) fprintf(f, "%s=%s\n", key, value); continue; }
        if (section != (size_t)-1 && replace == (size_t)-1 && i == insert && value) fprintf(f, "%s=%s\n", key, value);
        fprintf(f, "%s\n", lines[i]);
    }
    if (section != (size_t)-1 && replace == (size_t)-1 && insert == count && value) fprintf(f, "%s=%s\n", key, value);
    if (section == (size_t)-1 && value) fprintf(f, "[%s]\n%s=%s\n", app, key, value);
    fclose(f);
    rename(tmp, file);
    for (i = 0; i < count; i++) free(lines[i]);
    free(lines);
    return 1;
}
