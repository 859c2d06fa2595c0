/*
 * Stand-in for the two kernel32 INI functions that ConfigIni declares, GetPrivateProfileString and
 * WritePrivateProfileString, which Mono has no library for. The library's build compiles it with
 * gcc into libkernel32.so beside the assembly, where Mono finds it for "kernel32". It does the INI
 * work as Windows does: [section] headers and key=value lines, names compared without case, values
 * trimmed; a path may use '\' as its separator.
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

static char *trim(char *s)
{
    char *end;
    while (isspace((unsigned char)*s)) s++;
    end = s + strlen(s);
    while (end > s && isspace((unsigned char)end[-1])) *--end = '\0';
    return s;
}

static FILE *open_ini(const char *filePath, const char *mode)
{
    char path[4096], *p;
    snprintf(path, sizeof path, "%s", filePath);
    for (p = path; *p; p++) if (*p == '\\') *p = '/';
    return fopen(path, mode);
}

/* Reads the file into *text and splits it at line ends into *lines; returns the count of lines. */
static int load(const char *filePath, char **text, char ***lines)
{
    FILE *f = open_ini(filePath, "rb");
    long size;
    int n = 0;
    char *p;
    *text = NULL;
    *lines = NULL;
    if (!f) return 0;
    fseek(f, 0, SEEK_END);
    size = ftell(f);
    rewind(f);
    *text = calloc(size + 1, 1);
    size = (long)fread(*text, 1, size, f);
    fclose(f);
    *lines = malloc((size + 1) * sizeof(char *));
    for (p = *text; *p;) {
        (*lines)[n++] = p;
        p += strcspn(p, "\n");
        if (*p) *p++ = '\0';
    }
    return n;
}

/* 1 for a [section] header, 2 for a key=value line, 0 else; name and value point into buf. */
static int parse(const char *line, char *buf, size_t size, char **name, char **value)
{
    char *s, *end;
    snprintf(buf, size, "%s", line);
    s = trim(buf);
    if (*s == '[' && (end = strchr(s, ']'))) {
        *end = '\0';
        *name = trim(s + 1);
        return 1;
    }
    if (*s == ';' || !(end = strchr(s, '='))) return 0;
    *end = '\0';
    *name = trim(s);
    *value = trim(end + 1);
    return 2;
}

int GetPrivateProfileString(const char *sectionName, const char *key, const char *defaultValue,
                            char *returnBuffer, int size, const char *filePath)
{
    char *text, **lines, buf[4096], *name, *value;
    const char *found = defaultValue ? defaultValue : "";
    int n = load(filePath, &text, &lines), i, in = 0, len, kind;
    for (i = 0; i < n; i++) {
        kind = parse(lines[i], buf, sizeof buf, &name, &value);
        if (kind == 1) in = !strcasecmp(name, sectionName);
        else if (kind == 2 && in && !strcasecmp(name, key)) { found = value; break; }
    }
    len = (int)strlen(found);
    if (len > size - 1) len = size - 1;
    memcpy(returnBuffer, found, len);
    returnBuffer[len] = '\0';
    free(lines);
    free(text);
    return len;
}

long long WritePrivateProfileString(const char *sectionName, const char *key, const char *value,
                                    const char *filePath)
{
    char *text, **lines, buf[4096], *name, *old;
    int n = load(filePath, &text, &lines), i, in = 0, found = 0, at = -1, kind;
    FILE *f;
    /* at: the key's line when found, else the line of its section after which it goes */
    for (i = 0; i < n && !found; i++) {
        kind = parse(lines[i], buf, sizeof buf, &name, &old);
        if (kind == 1 && (in = !strcasecmp(name, sectionName))) at = i;
        else if (kind == 2 && in) { at = i; found = !strcasecmp(name, key); }
    }
    f = open_ini(filePath, "wb");
    if (f) {
        for (i = 0; i < n; i++) {
            if (!found || i != at) fprintf(f, "%s\n", lines[i]);
            if (i == at) fprintf(f, "%s=%s\r\n", key, value);
        }
        if (at < 0) fprintf(f, "[%s]\r\n%s=%s\r\n", sectionName, key, value);
        fclose(f);
    }
    free(lines);
    free(text);
    return f != NULL;
}
