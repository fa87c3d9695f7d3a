/*
 * Stand-in for the vendor library ZLibHelp.dll, for Mono on Linux: ZipDir as 008
 * PrintControl.Web.Common.CompressHelper declares it ([DllImport("ZLibHelp.dll")]
 * int ZipDir(string lpszDirectory, string lpszSipPathName); Mono passes UTF-8 char*).
 * It writes every file and folder under lpszDirectory into the zip file lpszSipPathName
 * (names relative to the folder, deflated with zlib). Returns 0 on success, -1 on failure
 * (the folder can't be read or the zip can't be written; no zip is left behind then).
 */
#include <dirent.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <time.h>
#include <zlib.h>

#define CHUNK 65536

/* What the central directory needs to know of each entry. */
typedef struct
{
    char *name;
    unsigned long crc;
    unsigned long csize;
    unsigned long usize;
    unsigned long offset;
    unsigned short method;
    unsigned short dtime;
    unsigned short ddate;
    int is_dir;
} zip_entry;

typedef struct
{
    FILE *out;
    zip_entry *entries;
    int count;
    int cap;
    dev_t skip_dev;
    ino_t skip_ino;
} zip_writer;

static void put16(unsigned char *p, unsigned v)
{
    p[0] = (unsigned char)v;
    p[1] = (unsigned char)(v >> 8);
}

static void put32(unsigned char *p, unsigned long v)
{
    p[0] = (unsigned char)v;
    p[1] = (unsigned char)(v >> 8);
    p[2] = (unsigned char)(v >> 16);
    p[3] = (unsigned char)(v >> 24);
}

static void dos_time(time_t t, unsigned short *dtime, unsigned short *ddate)
{
    struct tm tm;
    localtime_r(&t, &tm);
    if (tm.tm_year < 80)
    {
        tm.tm_year = 80;
        tm.tm_mon = 0;
        tm.tm_mday = 1;
        tm.tm_hour = tm.tm_min = tm.tm_sec = 0;
    }
    *dtime = (unsigned short)((tm.tm_hour << 11) | (tm.tm_min << 5) | (tm.tm_sec / 2));
    *ddate = (unsigned short)(((tm.tm_year - 80) << 9) | ((tm.tm_mon + 1) << 5) | tm.tm_mday);
}

/* Local file header of e (sizes and CRC as known so far). */
static int write_local_header(FILE *out, const zip_entry *e)
{
    unsigned char h[30];
    size_t n = strlen(e->name);
    put32(h, 0x04034b50UL);
    put16(h + 4, 20);
    put16(h + 6, 0x0800); /* names are UTF-8 */
    put16(h + 8, e->method);
    put16(h + 10, e->dtime);
    put16(h + 12, e->ddate);
    put32(h + 14, e->crc);
    put32(h + 18, e->csize);
    put32(h + 22, e->usize);
    put16(h + 26, (unsigned)n);
    put16(h + 28, 0);
    return fwrite(h, 1, 30, out) == 30 && fwrite(e->name, 1, n, out) == n;
}

static zip_entry *new_entry(zip_writer *w, const char *name, const struct stat *st, int is_dir)
{
    zip_entry *e;
    if (w->count == w->cap)
    {
        int cap = w->cap ? w->cap * 2 : 64;
        zip_entry *grown = realloc(w->entries, sizeof(zip_entry) * cap);
        if (grown == NULL)
        {
            return NULL;
        }
        w->entries = grown;
        w->cap = cap;
    }
    e = &w->entries[w->count];
    memset(e, 0, sizeof(*e));
    e->name = strdup(name);
    if (e->name == NULL)
    {
        return NULL;
    }
    e->is_dir = is_dir;
    e->method = is_dir ? 0 : 8;
    dos_time(st->st_mtime, &e->dtime, &e->ddate);
    w->count++;
    return e;
}

/* Deflate one file into the zip, then go back and fill in its header's CRC and sizes. */
static int add_file(zip_writer *w, const char *path, const char *name, const struct stat *st)
{
    FILE *in;
    zip_entry *e;
    z_stream zs;
    unsigned char *ibuf;
    unsigned char *obuf;
    long header_pos;
    long end_pos;
    int flush;
    int ok = 1;
    in = fopen(path, "rb");
    if (in == NULL)
    {
        return 0;
    }
    e = new_entry(w, name, st, 0);
    if (e == NULL)
    {
        fclose(in);
        return 0;
    }
    header_pos = ftell(w->out);
    e->offset = (unsigned long)header_pos;
    if (!write_local_header(w->out, e))
    {
        fclose(in);
        return 0;
    }
    ibuf = malloc(CHUNK);
    obuf = malloc(CHUNK);
    memset(&zs, 0, sizeof(zs));
    if (ibuf == NULL || obuf == NULL || deflateInit2(&zs, Z_DEFAULT_COMPRESSION, Z_DEFLATED, -MAX_WBITS, 8, Z_DEFAULT_STRATEGY) != Z_OK)
    {
        free(ibuf);
        free(obuf);
        fclose(in);
        return 0;
    }
    e->crc = crc32(0L, Z_NULL, 0);
    do
    {
        size_t got = fread(ibuf, 1, CHUNK, in);
        if (ferror(in))
        {
            ok = 0;
            break;
        }
        e->crc = crc32(e->crc, ibuf, (uInt)got);
        e->usize += got;
        flush = feof(in) ? Z_FINISH : Z_NO_FLUSH;
        zs.next_in = ibuf;
        zs.avail_in = (uInt)got;
        do
        {
            size_t have;
            zs.next_out = obuf;
            zs.avail_out = CHUNK;
            deflate(&zs, flush);
            have = CHUNK - zs.avail_out;
            if (fwrite(obuf, 1, have, w->out) != have)
            {
                ok = 0;
                break;
            }
            e->csize += have;
        } while (zs.avail_out == 0);
    } while (ok && flush != Z_FINISH);
    deflateEnd(&zs);
    free(ibuf);
    free(obuf);
    fclose(in);
    if (!ok)
    {
        return 0;
    }
    end_pos = ftell(w->out);
    return fseek(w->out, header_pos, SEEK_SET) == 0 && write_local_header(w->out, e) &&
           fseek(w->out, end_pos, SEEK_SET) == 0;
}

/* Add the entries of the folder path (named under prefix), recursing into subfolders. */
static int add_dir(zip_writer *w, const char *path, const char *prefix)
{
    DIR *d = opendir(path);
    struct dirent *de;
    int ok = 1;
    if (d == NULL)
    {
        return 0;
    }
    while (ok && (de = readdir(d)) != NULL)
    {
        char *full;
        char *name;
        struct stat st;
        if (strcmp(de->d_name, ".") == 0 || strcmp(de->d_name, "..") == 0)
        {
            continue;
        }
        full = malloc(strlen(path) + strlen(de->d_name) + 2);
        name = malloc(strlen(prefix) + strlen(de->d_name) + 2);
        if (full == NULL || name == NULL)
        {
            free(full);
            free(name);
            ok = 0;
            break;
        }
        sprintf(full, "%s/%s", path, de->d_name);
        sprintf(name, "%s%s", prefix, de->d_name);
        if (stat(full, &st) != 0)
        {
            ok = 0;
        }
        else if (S_ISDIR(st.st_mode))
        {
            strcat(name, "/");
            zip_entry *e = new_entry(w, name, &st, 1);
            ok = e != NULL;
            if (ok)
            {
                e->offset = (unsigned long)ftell(w->out);
                ok = write_local_header(w->out, e) && add_dir(w, full, name);
            }
        }
        else if (S_ISREG(st.st_mode) && !(st.st_dev == w->skip_dev && st.st_ino == w->skip_ino))
        {
            ok = add_file(w, full, name, &st);
        }
        free(full);
        free(name);
    }
    closedir(d);
    return ok;
}

static int write_central_directory(zip_writer *w)
{
    unsigned char h[46];
    unsigned char end[22];
    unsigned long start = (unsigned long)ftell(w->out);
    unsigned long size = 0;
    int i;
    for (i = 0; i < w->count; i++)
    {
        const zip_entry *e = &w->entries[i];
        size_t n = strlen(e->name);
        put32(h, 0x02014b50UL);
        put16(h + 4, (3 << 8) | 20); /* made on Unix */
        put16(h + 6, 20);
        put16(h + 8, 0x0800);
        put16(h + 10, e->method);
        put16(h + 12, e->dtime);
        put16(h + 14, e->ddate);
        put32(h + 16, e->crc);
        put32(h + 20, e->csize);
        put32(h + 24, e->usize);
        put16(h + 28, (unsigned)n);
        put16(h + 30, 0);
        put16(h + 32, 0);
        put16(h + 34, 0);
        put16(h + 36, 0);
        put32(h + 38, e->is_dir ? ((0040755UL << 16) | 0x10) : (0100644UL << 16));
        put32(h + 42, e->offset);
        if (fwrite(h, 1, 46, w->out) != 46 || fwrite(e->name, 1, n, w->out) != n)
        {
            return 0;
        }
        size += 46 + n;
    }
    put32(end, 0x06054b50UL);
    put16(end + 4, 0);
    put16(end + 6, 0);
    put16(end + 8, (unsigned)w->count);
    put16(end + 10, (unsigned)w->count);
    put32(end + 12, size);
    put32(end + 16, start);
    put16(end + 20, 0);
    return fwrite(end, 1, 22, w->out) == 22;
}

/*
 * Zip the folder lpszDirectory (its contents, recursively) into the file lpszSipPathName,
 * replacing it. Returns 0 on success, -1 on failure.
 */
int ZipDir(const char *lpszDirectory, const char *lpszSipPathName)
{
    zip_writer w;
    struct stat st;
    char *dir;
    size_t n;
    int ok;
    int i;
    if (lpszDirectory == NULL || lpszSipPathName == NULL || stat(lpszDirectory, &st) != 0 || !S_ISDIR(st.st_mode))
    {
        return -1;
    }
    dir = strdup(lpszDirectory);
    if (dir == NULL)
    {
        return -1;
    }
    n = strlen(dir);
    while (n > 1 && dir[n - 1] == '/')
    {
        dir[--n] = '\0';
    }
    memset(&w, 0, sizeof(w));
    w.out = fopen(lpszSipPathName, "wb");
    if (w.out == NULL)
    {
        free(dir);
        return -1;
    }
    if (fstat(fileno(w.out), &st) == 0)
    {
        w.skip_dev = st.st_dev;
        w.skip_ino = st.st_ino;
    }
    ok = add_dir(&w, dir, "") && write_central_directory(&w);
    ok = (fclose(w.out) == 0) && ok;
    if (!ok)
    {
        remove(lpszSipPathName);
    }
    for (i = 0; i < w.count; i++)
    {
        free(w.entries[i].name);
    }
    free(w.entries);
    free(dir);
    return ok ? 0 : -1;
}
