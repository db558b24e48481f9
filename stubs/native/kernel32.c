/*
 * Stand-in for the Windows kernel32 INI calls (GetPrivateProfileString, WritePrivateProfileString)
 * that every ini class of the suite P/Invokes from "kernel32". Built by the build into bin/libkernel32.so,
 * where Mono finds it. Not Windows' code: written from what the callers pass and expect.
 *
 * - Sections and keys are matched without regard to case; blanks around names and values are dropped,
 *   and a value in matching quotes loses them.
 * - GetPrivateProfileString: a null section lists all section names, a null key all keys of the section,
 *   each ended by a 0 and the list by a second 0; a missing key gives the default (null: "").
 *   The result is cut to fit the buffer; the return value is the number of characters copied.
 * - WritePrivateProfileString: creates the file and the section as needed; a null value removes the key,
 *   a null key removes the section. Returns nonzero on success.
 * - A file lock (flock) serialises readers and writers, so two programs can write one file.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>
#include <fcntl.h>
#include <unistd.h>
#include <sys/file.h>
#include <sys/stat.h>

typedef struct { char *text; size_t len; } Buffer;

/* Reads the whole file under the given lock; the descriptor stays open and locked for the caller. */
static int read_locked(const char *path, int write, Buffer *buf)
{
    int fd = open(path, write ? (O_RDWR | O_CREAT) : O_RDONLY, 0644);
    if (fd < 0) return -1;
    if (flock(fd, write ? LOCK_EX : LOCK_SH) != 0) { close(fd); return -1; }
    struct stat st;
    if (fstat(fd, &st) != 0) { close(fd); return -1; }
    buf->len = (size_t)st.st_size;
    buf->text = malloc(buf->len + 1);
    size_t got = 0;
    while (got < buf->len)
    {
        ssize_t n = read(fd, buf->text + got, buf->len - got);
        if (n <= 0) break;
        got += (size_t)n;
    }
    buf->len = got;
    buf->text[got] = 0;
    return fd;
}

/* Gives the next line of text from *pos: start and length without its line end; 0 at the end. */
static int next_line(const Buffer *buf, size_t *pos, const char **start, size_t *len, size_t *line_begin)
{
    if (*pos >= buf->len) return 0;
    *line_begin = *pos;
    const char *s = buf->text + *pos;
    const char *nl = memchr(s, '\n', buf->len - *pos);
    size_t l = nl ? (size_t)(nl - s) : buf->len - *pos;
    *pos += l + (nl ? 1 : 0);
    if (l > 0 && s[l - 1] == '\r') l--;
    *start = s;
    *len = l;
    return 1;
}

static void trim(const char **s, size_t *len)
{
    while (*len > 0 && isspace((unsigned char)**s)) { (*s)++; (*len)--; }
    while (*len > 0 && isspace((unsigned char)(*s)[*len - 1])) (*len)--;
}

/* Section header "[name]": gives the trimmed name. */
static int is_section(const char *s, size_t len, const char **name, size_t *nlen)
{
    trim(&s, &len);
    if (len < 2 || s[0] != '[') return 0;
    const char *close = memchr(s, ']', len);
    if (!close) return 0;
    *name = s + 1;
    *nlen = (size_t)(close - s - 1);
    trim(name, nlen);
    return 1;
}

/* "key=value" line: gives the trimmed key and value. Comments and blank lines are not entries. */
static int is_entry(const char *s, size_t len, const char **key, size_t *klen, const char **val, size_t *vlen)
{
    trim(&s, &len);
    if (len == 0 || s[0] == ';' || s[0] == '[') return 0;
    const char *eq = memchr(s, '=', len);
    *key = s;
    *klen = eq ? (size_t)(eq - s) : len;
    trim(key, klen);
    *val = eq ? eq + 1 : s + len;
    *vlen = eq ? len - (size_t)(eq + 1 - s) : 0;
    trim(val, vlen);
    return 1;
}

static int same(const char *a, size_t alen, const char *b)
{
    if (!b) return 0;
    size_t blen = strlen(b);
    trim(&b, &blen);   /* the caller's name too, as Windows does ("FieldBus " finds [FIELDBUS]) */
    return blen == alen && strncasecmp(a, b, alen) == 0;
}

/* Appends text to a double-zero list in out; returns 0 once the buffer is full. */
static int list_add(char *out, unsigned size, unsigned *used, const char *s, size_t len)
{
    if (size < 2) return 0;
    if (*used + len + 2 > size)
    {
        size_t room = size - 2 - *used;
        memcpy(out + *used, s, room);
        *used += (unsigned)room;
        out[(*used)++] = 0;
        out[*used] = 0;
        return 0;
    }
    memcpy(out + *used, s, len);
    *used += (unsigned)len;
    out[(*used)++] = 0;
    out[*used] = 0;
    return 1;
}

static unsigned copy_value(char *out, unsigned size, const char *s, size_t len)
{
    if (size == 0) return 0;
    if (len >= 2 && (s[0] == '"' || s[0] == '\'') && s[len - 1] == s[0]) { s++; len -= 2; }
    if (len > size - 1) len = size - 1;
    memcpy(out, s, len);
    out[len] = 0;
    return (unsigned)len;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def, char *out, unsigned size, const char *file)
{
    if (!out || size == 0) return 0;
    out[0] = 0;
    if (size > 1) out[1] = 0;
    Buffer buf = { 0, 0 };
    int fd = file ? read_locked(file, 0, &buf) : -1;
    unsigned used = 0;
    int found = 0, in_section = 0;
    size_t pos = 0, lb, len, nlen, klen, vlen;
    const char *line, *name, *k, *v;

    if (fd >= 0)
    {
        while (next_line(&buf, &pos, &line, &len, &lb))
        {
            if (is_section(line, len, &name, &nlen))
            {
                if (!section) { if (!list_add(out, size, &used, name, nlen)) break; continue; }
                in_section = same(name, nlen, section);
                continue;
            }
            if (!section || !in_section || !is_entry(line, len, &k, &klen, &v, &vlen)) continue;
            if (!key) { if (!list_add(out, size, &used, k, klen)) break; continue; }
            if (same(k, klen, key)) { used = copy_value(out, size, v, vlen); found = 1; break; }
        }
        free(buf.text);
        flock(fd, LOCK_UN);
        close(fd);
    }
    if (!section || !key) return (int)used;
    if (!found)
    {
        const char *d = def ? def : "";
        size_t dlen = strlen(d);
        while (dlen > 0 && d[dlen - 1] == ' ') dlen--;
        used = copy_value(out, size, d, dlen);
    }
    return (int)used;
}

int WritePrivateProfileString(const char *section, const char *key, const char *value, const char *file)
{
    if (!section || !file) return 0;
    Buffer buf = { 0, 0 };
    int fd = read_locked(file, 1, &buf);
    if (fd < 0) return 0;

    /* The new text is the old one with the section's key line replaced, removed or added. */
    size_t cap = buf.len + strlen(section) + (key ? strlen(key) : 0) + (value ? strlen(value) : 0) + 16;
    char *res = malloc(cap);
    size_t rlen = 0, pos = 0, lb, len, nlen, klen, vlen;
    const char *line, *name, *k, *v;
    int in_section = 0, seen_section = 0, done = 0;
    size_t insert_at = 0; /* end of the section's last entry */

#define PUT(p, n) do { memcpy(res + rlen, (p), (n)); rlen += (n); } while (0)
#define PUT_ENTRY() do { PUT(key, strlen(key)); PUT("=", 1); PUT(value, strlen(value)); PUT("\r\n", 2); } while (0)

    while (next_line(&buf, &pos, &line, &len, &lb))
    {
        const char *raw = buf.text + lb;
        size_t rawlen = pos - lb;
        if (is_section(line, len, &name, &nlen))
        {
            in_section = !done && same(name, nlen, section);
            if (in_section) { seen_section = 1; if (!key) continue; }
            PUT(raw, rawlen);
            if (in_section) insert_at = rlen;
            continue;
        }
        if (in_section && !key) continue;
        if (in_section && is_entry(line, len, &k, &klen, &v, &vlen) && same(k, klen, key))
        {
            if (value) PUT_ENTRY();
            done = 1;
            in_section = 0;
            continue;
        }
        if (rawlen > 0 && raw[rawlen - 1] != '\n') { PUT(raw, rawlen); PUT("\r\n", 2); }
        else PUT(raw, rawlen);
        if (in_section && len > 0) insert_at = rlen;
    }

    if (key && value && !done)
    {
        if (seen_section)
        {
            size_t tail = rlen - insert_at;
            char *rest = malloc(tail + 1);
            memcpy(rest, res + insert_at, tail);
            rlen = insert_at;
            PUT_ENTRY();
            PUT(rest, tail);
            free(rest);
        }
        else
        {
            PUT("[", 1); PUT(section, strlen(section)); PUT("]\r\n", 3);
            PUT_ENTRY();
        }
    }
#undef PUT_ENTRY
#undef PUT

    int ok = 1;
    if (lseek(fd, 0, SEEK_SET) != 0 || ftruncate(fd, 0) != 0) ok = 0;
    size_t written = 0;
    while (ok && written < rlen)
    {
        ssize_t n = write(fd, res + written, rlen - written);
        if (n <= 0) ok = 0; else written += (size_t)n;
    }
    free(res);
    free(buf.text);
    flock(fd, LOCK_UN);
    close(fd);
    return ok;
}
