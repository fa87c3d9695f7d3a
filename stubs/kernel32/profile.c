/*
 * Stand-in for the INI ("private profile") functions of Windows' kernel32, for Mono on Linux:
 * GetPrivateProfileString and WritePrivateProfileString with the signatures that
 * 005 PrintControl.Common IniHelper declares ([DllImport("kernel32")]; Mono passes the strings as
 * UTF-8 char*, the StringBuilder as a char buffer, and IniHelper's `long` return is 64 bit).
 * Sections and keys are matched case-insensitively, values are trimmed and lose one pair of
 * enclosing quotes, as the Windows functions do.
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

/* The file split into lines (without their line ends). */
typedef struct
{
    char **lines;
    int count;
    int crlf;
} ini_file;

static void ini_free(ini_file *f)
{
    int i;
    for (i = 0; i < f->count; i++)
    {
        free(f->lines[i]);
    }
    free(f->lines);
    f->lines = NULL;
    f->count = 0;
}

/* Read the file into lines; a missing file gives no lines. Returns 0 on an allocation failure. */
static int ini_load(const char *path, ini_file *f)
{
    FILE *fp;
    char *buf = NULL;
    long size = 0;
    long start = 0;
    long i;
    f->lines = NULL;
    f->count = 0;
    f->crlf = 0;
    fp = fopen(path, "rb");
    if (fp == NULL)
    {
        return 1;
    }
    if (fseek(fp, 0, SEEK_END) == 0)
    {
        size = ftell(fp);
        fseek(fp, 0, SEEK_SET);
    }
    buf = malloc(size > 0 ? size + 1 : 1);
    if (buf == NULL)
    {
        fclose(fp);
        return 0;
    }
    size = (long)fread(buf, 1, size > 0 ? size : 0, fp);
    fclose(fp);
    buf[size] = '\0';
    /* skip a UTF-8 byte order mark */
    if (size >= 3 && (unsigned char)buf[0] == 0xEF && (unsigned char)buf[1] == 0xBB && (unsigned char)buf[2] == 0xBF)
    {
        start = 3;
    }
    f->lines = malloc(sizeof(char *) * (size + 1));
    if (f->lines == NULL)
    {
        free(buf);
        return 0;
    }
    for (i = start; i <= size; i++)
    {
        if (i == size || buf[i] == '\n')
        {
            long end = i;
            if (i == size && i == start)
            {
                break;
            }
            if (end > start && buf[end - 1] == '\r')
            {
                end--;
                f->crlf = 1;
            }
            f->lines[f->count] = malloc(end - start + 1);
            if (f->lines[f->count] == NULL)
            {
                free(buf);
                ini_free(f);
                return 0;
            }
            memcpy(f->lines[f->count], buf + start, end - start);
            f->lines[f->count][end - start] = '\0';
            f->count++;
            start = i + 1;
        }
    }
    free(buf);
    return 1;
}

/* Pointer to the first non-blank char and the length without trailing blanks. */
static const char *trim(const char *s, size_t *len)
{
    size_t n;
    while (*s == ' ' || *s == '\t')
    {
        s++;
    }
    n = strlen(s);
    while (n > 0 && (s[n - 1] == ' ' || s[n - 1] == '\t'))
    {
        n--;
    }
    *len = n;
    return s;
}

static int same(const char *a, size_t alen, const char *b)
{
    return alen == strlen(b) && strncasecmp(a, b, alen) == 0;
}

/* If the line is a section header, its name (trimmed) and 1; else 0. */
static int is_section(const char *line, const char **name, size_t *len)
{
    size_t n;
    const char *s = trim(line, &n);
    const char *close;
    if (n == 0 || *s != '[')
    {
        return 0;
    }
    close = memchr(s, ']', n);
    if (close == NULL)
    {
        return 0;
    }
    *name = trim(s + 1, len);
    /* trim() stopped at the end of the line; cut at the bracket instead */
    *len = (size_t)(close - *name);
    while (*len > 0 && ((*name)[*len - 1] == ' ' || (*name)[*len - 1] == '\t'))
    {
        (*len)--;
    }
    return 1;
}

/* Index of the section's header line, or -1. */
static int find_section(const ini_file *f, const char *section)
{
    int i;
    const char *name;
    size_t len;
    for (i = 0; i < f->count; i++)
    {
        if (is_section(f->lines[i], &name, &len) && same(name, len, section))
        {
            return i;
        }
    }
    return -1;
}

/* Index of the line after the section's last line. */
static int section_end(const ini_file *f, int header)
{
    int i;
    const char *name;
    size_t len;
    for (i = header + 1; i < f->count; i++)
    {
        if (is_section(f->lines[i], &name, &len))
        {
            break;
        }
    }
    return i;
}

/* Index of the key's line within the section, or -1; *value gets the raw text after '='. */
static int find_key(const ini_file *f, int header, const char *key, const char **value)
{
    int i;
    int end = section_end(f, header);
    for (i = header + 1; i < end; i++)
    {
        const char *eq = strchr(f->lines[i], '=');
        size_t len;
        const char *k;
        if (eq == NULL || f->lines[i][0] == ';')
        {
            continue;
        }
        k = f->lines[i];
        while (*k == ' ' || *k == '\t')
        {
            k++;
        }
        len = (size_t)(eq - k);
        while (len > 0 && (k[len - 1] == ' ' || k[len - 1] == '\t'))
        {
            len--;
        }
        if (same(k, len, key))
        {
            *value = eq + 1;
            return i;
        }
    }
    return -1;
}

/* Copy at most size-1 bytes (not splitting a UTF-8 sequence) and a terminator; returns bytes copied. */
static int copy_out(char *dest, int size, const char *src, size_t len)
{
    if (dest == NULL || size <= 0)
    {
        return 0;
    }
    if (len > (size_t)(size - 1))
    {
        len = (size_t)(size - 1);
        while (len > 0 && ((unsigned char)src[len] & 0xC0) == 0x80)
        {
            len--;
        }
    }
    memcpy(dest, src, len);
    dest[len] = '\0';
    return (int)len;
}

/*
 * Copy the value of key in section of file into ret (size bytes), or def when the file, section or
 * key is missing. Returns the number of bytes copied, not counting the terminator.
 * (A NULL section or key, which lists names on Windows, is answered with def: IniHelper always names both.)
 */
int GetPrivateProfileString(const char *section, const char *key, const char *def, char *ret, int size, const char *file)
{
    ini_file f;
    int header;
    const char *value;
    size_t len;
    const char *v;
    /* the default loses its trailing blanks */
    if (def == NULL)
    {
        def = "";
    }
    v = def;
    len = strlen(def);
    while (len > 0 && def[len - 1] == ' ')
    {
        len--;
    }
    if (section == NULL || key == NULL || file == NULL || !ini_load(file, &f))
    {
        return copy_out(ret, size, v, len);
    }
    header = find_section(&f, section);
    if (header >= 0 && find_key(&f, header, key, &value) >= 0)
    {
        v = trim(value, &len);
        if (len >= 2 && (v[0] == '"' || v[0] == '\'') && v[len - 1] == v[0])
        {
            v++;
            len -= 2;
        }
        len = (size_t)copy_out(ret, size, v, len);
        ini_free(&f);
        return (int)len;
    }
    ini_free(&f);
    return copy_out(ret, size, v, len);
}

static int ini_save(const char *path, const ini_file *f, char **extra, int extra_at, int extra_count)
{
    FILE *fp = fopen(path, "wb");
    const char *eol = f->crlf ? "\r\n" : "\n";
    int i;
    int j;
    if (fp == NULL)
    {
        return 0;
    }
    for (i = 0; i <= f->count; i++)
    {
        if (i == extra_at)
        {
            for (j = 0; j < extra_count; j++)
            {
                fputs(extra[j], fp);
                fputs(eol, fp);
            }
        }
        if (i < f->count)
        {
            fputs(f->lines[i], fp);
            fputs(eol, fp);
        }
    }
    return fclose(fp) == 0;
}

static char *key_line(const char *key, const char *val)
{
    char *line = malloc(strlen(key) + strlen(val) + 2);
    if (line != NULL)
    {
        sprintf(line, "%s=%s", key, val);
    }
    return line;
}

/*
 * Set key in section of file to val, adding the section and the key when missing and creating
 * the file. A NULL key removes the section, a NULL val removes the key. Returns nonzero on success.
 */
long WritePrivateProfileString(const char *section, const char *key, const char *val, const char *file)
{
    ini_file f;
    int header;
    int ok = 0;
    if (section == NULL || file == NULL || !ini_load(file, &f))
    {
        return 0;
    }
    header = find_section(&f, section);
    if (key == NULL)
    {
        if (header >= 0)
        {
            int end = section_end(&f, header);
            int i;
            for (i = header; i < end; i++)
            {
                free(f.lines[i]);
            }
            memmove(f.lines + header, f.lines + end, sizeof(char *) * (f.count - end));
            f.count -= end - header;
        }
        ok = ini_save(file, &f, NULL, -1, 0);
    }
    else if (header < 0)
    {
        if (val == NULL)
        {
            ok = 1;
        }
        else
        {
            char *extra[2];
            extra[0] = malloc(strlen(section) + 3);
            extra[1] = key_line(key, val);
            if (extra[0] != NULL && extra[1] != NULL)
            {
                sprintf(extra[0], "[%s]", section);
                ok = ini_save(file, &f, extra, f.count, 2);
            }
            free(extra[0]);
            free(extra[1]);
        }
    }
    else
    {
        const char *old;
        int line = find_key(&f, header, key, &old);
        if (line >= 0)
        {
            free(f.lines[line]);
            if (val == NULL)
            {
                memmove(f.lines + line, f.lines + line + 1, sizeof(char *) * (f.count - line - 1));
                f.count--;
                ok = ini_save(file, &f, NULL, -1, 0);
            }
            else
            {
                f.lines[line] = key_line(key, val);
                ok = f.lines[line] != NULL && ini_save(file, &f, NULL, -1, 0);
            }
        }
        else if (val == NULL)
        {
            ok = 1;
        }
        else
        {
            /* after the section's last non-blank line */
            int at = section_end(&f, header);
            char *extra[1];
            while (at > header + 1 && trim(f.lines[at - 1], &(size_t){0})[0] == '\0')
            {
                at--;
            }
            extra[0] = key_line(key, val);
            ok = extra[0] != NULL && ini_save(file, &f, extra, at, 1);
            free(extra[0]);
        }
    }
    ini_free(&f);
    return ok ? 1 : 0;
}
