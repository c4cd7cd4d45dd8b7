/*
 * Stand-in for kernel32.dll's profile (INI file) functions, built as libkernel32.so so that
 * Mono's DllImport("kernel32") finds it. Only the two calls FormSimulation imports are here,
 * doing the INI work as Windows does: sections and keys matched without regard to case, the
 * default when a key is missing, the count of characters copied, '\' in the path as a
 * separator, and a NULL value deleting the key. A byte-order mark at the top of the file is
 * kept and passed over.
 */
#include <stdio.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

#define MAX_LINES 1024
#define MAX_LINE 1024

static const char bom[] = "\xEF\xBB\xBF";

static void unix_path(const char *path, char *out)
{
    size_t i;
    for (i = 0; path[i] && i < MAX_LINE - 1; i++)
        out[i] = path[i] == '\\' ? '/' : path[i];
    out[i] = '\0';
}

/* Reads the file into lines without their line ends; returns the count, or -1 if it can't open. */
static int read_lines(const char *path, char lines[][MAX_LINE], int *has_bom)
{
    char file[MAX_LINE];
    FILE *f;
    int n = 0;

    unix_path(path, file);
    *has_bom = 0;
    f = fopen(file, "rb");
    if (!f)
        return -1;
    while (n < MAX_LINES && fgets(lines[n], MAX_LINE, f)) {
        lines[n][strcspn(lines[n], "\r\n")] = '\0';
        if (n == 0 && strncmp(lines[0], bom, 3) == 0) {
            *has_bom = 1;
            memmove(lines[0], lines[0] + 3, strlen(lines[0] + 3) + 1);
        }
        n++;
    }
    fclose(f);
    return n;
}

static char *trim(char *s)
{
    char *end;
    while (isspace((unsigned char)*s))
        s++;
    end = s + strlen(s);
    while (end > s && isspace((unsigned char)end[-1]))
        *--end = '\0';
    return s;
}

/* Is this line "[section]"? */
static int is_section(const char *line, const char *section)
{
    char buf[MAX_LINE];
    char *s, *close;

    strcpy(buf, line);
    s = trim(buf);
    if (*s != '[' || !(close = strchr(s, ']')))
        return 0;
    *close = '\0';
    return section == NULL || strcasecmp(trim(s + 1), section) == 0;
}

/* Is this line "key=value"? Sets *value to the trimmed value. */
static int is_key(char *line, const char *key, char **value)
{
    char buf[MAX_LINE];
    char *eq;

    strcpy(buf, line);
    eq = strchr(buf, '=');
    if (!eq)
        return 0;
    *eq = '\0';
    if (strcasecmp(trim(buf), key) != 0)
        return 0;
    *value = trim(strchr(line, '=') + 1);
    return 1;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *retVal, int size, const char *filePath)
{
    static char lines[MAX_LINES][MAX_LINE];
    int n, i, has_bom, in_section = 0;
    const char *found = def ? def : "";
    char *value;
    size_t len;

    n = read_lines(filePath, lines, &has_bom);
    for (i = 0; i < n; i++) {
        if (is_section(lines[i], NULL))
            in_section = is_section(lines[i], section);
        else if (in_section && is_key(lines[i], key, &value)) {
            found = value;
            break;
        }
    }
    if (size <= 0)
        return 0;
    len = strlen(found);
    if (len > (size_t)size - 1)
        len = size - 1;
    memcpy(retVal, found, len);
    retVal[len] = '\0';
    return (int)len;
}

long WritePrivateProfileString(const char *section, const char *key, const char *val,
                               const char *filePath)
{
    static char lines[MAX_LINES][MAX_LINE];
    char file[MAX_LINE];
    int n, i, has_bom, start = -1, end, at = -1;
    char *value;
    FILE *f;

    n = read_lines(filePath, lines, &has_bom);
    if (n < 0)
        n = 0;
    for (i = 0; i < n && start < 0; i++)
        if (is_section(lines[i], section))
            start = i;
    end = n;
    if (start >= 0) {
        for (end = start + 1; end < n && !is_section(lines[end], NULL); end++)
            if (at < 0 && is_key(lines[end], key, &value))
                at = end;
    }

    if (at >= 0 && val == NULL) {
        memmove(lines[at], lines[at + 1], (size_t)(n - at - 1) * MAX_LINE);
        n--;
    } else if (at >= 0) {
        snprintf(lines[at], MAX_LINE, "%s=%s", key, val);
    } else if (val != NULL) {
        if (n + 2 > MAX_LINES)
            return 0;
        if (start < 0) {
            start = n;
            snprintf(lines[n++], MAX_LINE, "[%s]", section);
            end = n;
        }
        while (end > start + 1 && trim(lines[end - 1])[0] == '\0')
            end--;
        memmove(lines[end + 1], lines[end], (size_t)(n - end) * MAX_LINE);
        snprintf(lines[end], MAX_LINE, "%s=%s", key, val);
        n++;
    }

    unix_path(filePath, file);
    f = fopen(file, "wb");
    if (!f)
        return 0;
    if (has_bom)
        fputs(bom, f);
    for (i = 0; i < n; i++) {
        if (i == 0 && lines[0][0] == '\0' && n > 1)
            continue;
        fprintf(f, "%s\r\n", lines[i]);
    }
    fclose(f);
    return 1;
}
