/* Stand-in for the browser's URL cache (wininet.dll), which doesn't exist off Windows. The cache
   is the folder named by the environment variable FLASHMAGIC_URLCACHE: it holds the cached files
   and index.txt, one "source URL<TAB>local file name" line per entry. The calls fill the caller's
   buffer with INTERNET_CACHE_ENTRY_INFO and its strings, as IECacheCapture reads it, and report
   their errors through errno (Mono's GetLastWin32Error). */
#include <errno.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

#define ERROR_FILE_NOT_FOUND 2
#define ERROR_INSUFFICIENT_BUFFER 122
#define ERROR_NO_MORE_ITEMS 259

typedef struct { uint32_t low, high; } FILETIME;

typedef struct {
    int32_t dwStructSize;
    char *lpszSourceUrlName;
    char *lpszLocalFileName;
    int32_t CacheEntryType, dwUseCount, dwHitRate, dwSizeLow, dwSizeHigh;
    FILETIME LastModifiedTime, ExpireTime, LastAccessTime, LastSyncTime;
    char *lpHeaderInfo;
    int32_t dwHeaderInfoSize;
    char *lpszFileExtension;
    int32_t dwExemptDelta;
} INTERNET_CACHE_ENTRY_INFO;

typedef struct { char url[2048]; char local[2048]; } ENTRY;
typedef struct { ENTRY *entries; int count, pos; } FIND;

static int LoadIndex(ENTRY **entries)
{
    const char *dir = getenv("FLASHMAGIC_URLCACHE");
    char path[2048], line[4200];
    int count = 0;
    *entries = NULL;
    if (!dir) return 0;
    snprintf(path, sizeof path, "%s/index.txt", dir);
    FILE *f = fopen(path, "r");
    if (!f) return 0;
    while (fgets(line, sizeof line, f)) {
        char *tab = strchr(line, '\t');
        if (!tab) continue;
        *tab = 0;
        tab[strcspn(tab + 1, "\r\n") + 1] = 0;
        *entries = realloc(*entries, (count + 1) * sizeof(ENTRY));
        snprintf((*entries)[count].url, 2048, "%s", line);
        snprintf((*entries)[count].local, 2048, "%s/%s", dir, tab + 1);
        count++;
    }
    fclose(f);
    return count;
}

static FILETIME ToFileTime(time_t t)
{
    uint64_t ft = ((uint64_t)t + 11644473600ULL) * 10000000ULL;
    FILETIME r = { (uint32_t)ft, (uint32_t)(ft >> 32) };
    return r;
}

/* Writes one entry, its strings after the struct; returns 0 and the size needed when too small. */
static int Fill(const ENTRY *e, void *buffer, int *size)
{
    const char *dot = strrchr(e->local, '.');
    const char *ext = dot && !strchr(dot, '/') ? dot + 1 : "";
    int need = sizeof(INTERNET_CACHE_ENTRY_INFO) + strlen(e->url) + strlen(e->local) + strlen(ext) + 4;
    if (!buffer || *size < need) {
        *size = need;
        errno = ERROR_INSUFFICIENT_BUFFER;
        return 0;
    }
    INTERNET_CACHE_ENTRY_INFO *info = buffer;
    struct stat st;
    memset(info, 0, sizeof *info);
    if (stat(e->local, &st) == 0) {
        info->dwSizeLow = (int32_t)st.st_size;
        info->LastModifiedTime = info->LastAccessTime = info->LastSyncTime = ToFileTime(st.st_mtime);
    }
    info->dwStructSize = sizeof *info;
    info->CacheEntryType = 1;
    char *p = (char *)(info + 1);
    info->lpszSourceUrlName = strcpy(p, e->url);
    p += strlen(p) + 1;
    info->lpszLocalFileName = strcpy(p, e->local);
    p += strlen(p) + 1;
    info->lpHeaderInfo = strcpy(p, "");
    p += 1;
    info->lpszFileExtension = strcpy(p, ext);
    *size = need;
    return 1;
}

void *FindFirstUrlCacheEntry(const char *pattern, void *buffer, int *size)
{
    FIND *find = calloc(1, sizeof(FIND));
    find->count = LoadIndex(&find->entries);
    if (find->count == 0 || !Fill(&find->entries[0], buffer, size)) {
        int error = find->count == 0 ? ERROR_NO_MORE_ITEMS : ERROR_INSUFFICIENT_BUFFER;
        free(find->entries);
        free(find);
        errno = error;
        return NULL;
    }
    find->pos = 1;
    return find;
}

int FindNextUrlCacheEntry(FIND *find, void *buffer, int *size)
{
    if (!find || find->pos >= find->count) {
        errno = ERROR_NO_MORE_ITEMS;
        return 0;
    }
    if (!Fill(&find->entries[find->pos], buffer, size)) return 0;
    find->pos++;
    return 1;
}

int GetUrlCacheEntryInfo(const char *url, void *buffer, int *size)
{
    ENTRY *entries;
    int count = LoadIndex(&entries), found = 0;
    errno = ERROR_FILE_NOT_FOUND;
    for (int i = 0; i < count && !found; i++)
        if (strcmp(entries[i].url, url) == 0) found = 1 + Fill(&entries[i], buffer, size);
    free(entries);
    return found == 2;
}

int FindCloseUrlCache(FIND *find)
{
    if (find) {
        free(find->entries);
        free(find);
    }
    return 1;
}
