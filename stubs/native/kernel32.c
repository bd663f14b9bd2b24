/* Stand-in for the two kernel32.dll calls that the program makes (Kernel32Unit.GetVolumeInformation
   and IECacheCapture's FileTimeToSystemTime), which don't exist off Windows. Joined to the
   program by the dllmap in FlashMagic.exe.config. */
#include <errno.h>
#include <stdint.h>

/* Linux volumes have no label that this call could read: it writes an empty one. */
int GetVolumeInformation(const char *root, char *label, int labelSize, int *serial,
                         int maxComponentLength, int fileSystemFlags, char *fsName, int fsNameSize)
{
    if (label && labelSize > 0) label[0] = 0;
    if (fsName && fsNameSize > 0) fsName[0] = 0;
    if (serial) *serial = 0;
    return 1;
}

typedef struct { uint16_t wYear, wMonth, wDayOfWeek, wDay, wHour, wMinute, wSecond, wMilliseconds; } SYSTEMTIME;

/* A FILETIME counts 100-ns ticks since 1601-01-01 UTC. */
int FileTimeToSystemTime(const uint64_t *fileTime, SYSTEMTIME *st)
{
    uint64_t t = *fileTime;
    if (t >> 63) { errno = 87; return 0; }
    uint64_t ms = t / 10000, s = ms / 1000;
    int64_t days = (int64_t)(s / 86400);
    st->wMilliseconds = ms % 1000;
    st->wSecond = s % 60;
    st->wMinute = (s / 60) % 60;
    st->wHour = (s / 3600) % 24;
    st->wDayOfWeek = (days + 1) % 7; /* 1601-01-01 was a Monday */
    /* civil date: z counts days since 0000-03-01 (1601-01-01 is day 584694) */
    int64_t z = days + 584694;
    int64_t era = z / 146097, doe = z - era * 146097;
    int64_t yoe = (doe - doe / 1460 + doe / 36524 - doe / 146096) / 365;
    int64_t doy = doe - (365 * yoe + yoe / 4 - yoe / 100), mp = (5 * doy + 2) / 153;
    int64_t d = doy - (153 * mp + 2) / 5 + 1, m = mp < 10 ? mp + 3 : mp - 9;
    st->wYear = (uint16_t)(yoe + era * 400 + (m <= 2));
    st->wMonth = (uint16_t)m;
    st->wDay = (uint16_t)d;
    return 1;
}
