/*
 * Stand-in for the Windows profile (INI) API of kernel32, for running under Mono on Linux.
 * Mono loads this as libkernel32.so for [DllImport("kernel32")]. It holds the two functions the
 * program calls, GetPrivateProfileString and WritePrivateProfileString, working on real INI files:
 * sections and keys match without regard to case, values are trimmed, lines end in CR LF.
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

/* The file's text, or an empty string when it cannot be read; the caller frees it. */
static char *read_all(const char *path, size_t *len)
{
    FILE *f = fopen(path, "rb");
    char *text;
    *len = 0;
    if (!f) return calloc(1, 1);
    fseek(f, 0, SEEK_END);
    *len = (size_t)ftell(f);
    fseek(f, 0, SEEK_SET);
    text = malloc(*len + 1);
    *len = fread(text, 1, *len, f);
    text[*len] = 0;
    fclose(f);
    return text;
}

/* Trims blanks from both ends of [*s, *e). */
static void trim(const char **s, const char **e)
{
    while (*s < *e && isspace((unsigned char)**s)) (*s)++;
    while (*e > *s && isspace((unsigned char)(*e)[-1])) (*e)--;
}

static int same(const char *s, const char *e, const char *name)
{
    return strlen(name) == (size_t)(e - s) && strncasecmp(s, name, e - s) == 0;
}

/*
 * Walks the lines of text. For the section's header, *section_end is set past the section's last
 * line; for the key's line in that section, *key_line and *key_end are set and the value returned
 * through *value and *value_end. Returns 1 when the section is there.
 */
static int find(const char *text, const char *section, const char *key,
                const char **section_end, const char **key_line, const char **key_end,
                const char **value, const char **value_end)
{
    const char *line = text;
    int in = 0, found = 0;
    *key_line = NULL;
    while (*line) {
        const char *end = strchr(line, '\n');
        const char *next = end ? end + 1 : line + strlen(line);
        const char *s = line, *e = end ? end : next;
        trim(&s, &e);
        if (s < e && *s == '[') {
            const char *close = memchr(s, ']', e - s);
            const char *ns = s + 1, *ne = close ? close : e;
            trim(&ns, &ne);
            in = same(ns, ne, section);
            if (in) { found = 1; *section_end = next; }
        } else if (in) {
            const char *eq = s < e ? memchr(s, '=', (size_t)(e - s)) : NULL;
            if (s < e) *section_end = next;
            if (eq && !*key_line) {
                const char *ks = s, *ke = eq;
                trim(&ks, &ke);
                if (same(ks, ke, key)) {
                    *key_line = line;
                    *key_end = next;
                    *value = eq + 1;
                    *value_end = e;
                    trim(value, value_end);
                }
            }
        }
        line = next;
    }
    return found;
}

int GetPrivateProfileString(const char *app, const char *key, const char *def,
                            char *buf, int size, const char *file)
{
    size_t len;
    char *text = read_all(file, &len);
    const char *section_end, *key_line, *key_end, *value, *value_end;
    int n;
    if (find(text, app, key, &section_end, &key_line, &key_end, &value, &value_end) && key_line) {
        /* A value in matching quotes comes back without them. */
        if (value_end - value >= 2 && (*value == '"' || *value == '\'') && value_end[-1] == *value) {
            value++;
            value_end--;
        }
    } else {
        value = def ? def : "";
        value_end = value + strlen(value);
    }
    if (size <= 0) { free(text); return 0; }
    n = (int)(value_end - value);
    if (n > size - 1) n = size - 1;
    memcpy(buf, value, n);
    buf[n] = 0;
    free(text);
    return n;
}

int WritePrivateProfileString(const char *app, const char *key, const char *value, const char *file)
{
    size_t len;
    char *text = read_all(file, &len);
    const char *section_end = NULL, *key_line, *key_end, *v, *ve;
    const char *cut, *resume;
    char *entry;
    FILE *f;
    int found = find(text, app, key, &section_end, &key_line, &key_end, &v, &ve);

    /* What goes in: "key=value" in place of the key's line, or after the section's last line;
       a new section at the end of the file. A null value removes the key. */
    entry = malloc(strlen(app) + strlen(key) + (value ? strlen(value) : 0) + 16);
    if (found && key_line) {
        cut = key_line;
        resume = key_end;
        sprintf(entry, value ? "%s=%s\r\n" : "", key, value);
    } else if (found) {
        cut = resume = section_end;
        sprintf(entry, value ? "%s%s=%s\r\n" : "",
                section_end > text && section_end[-1] != '\n' ? "\r\n" : "", key, value);
    } else {
        cut = resume = text + len;
        sprintf(entry, value ? "%s[%s]\r\n%s=%s\r\n" : "",
                len && text[len - 1] != '\n' ? "\r\n" : "", app, key, value);
    }
    f = fopen(file, "wb");
    if (!f) { free(entry); free(text); return 0; }
    fwrite(text, 1, cut - text, f);
    fputs(entry, f);
    fputs(resume, f);
    fclose(f);
    free(entry);
    free(text);
    return 1;
}
