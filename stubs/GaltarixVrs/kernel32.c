/* Stand-in for the Windows path calls of kernel32.dll that the scanning library makes
   (GetShortPathName, GetLongPathName). Linux has no 8.3 names: the short and the long form of
   an existing path are the path itself. As on Windows, a path that does not exist fails with 0
   and the error "file not found" (errno ENOENT, 2). */
#include <errno.h>
#include <string.h>
#include <unistd.h>

static unsigned path_form(const char *in, char *out, unsigned size)
{
    unsigned len;
    if (!in || access(in, F_OK) != 0) { errno = ENOENT; return 0; }
    len = (unsigned)strlen(in);
    if (len + 1 > size) return len + 1;       /* the size the buffer needs */
    memcpy(out, in, len + 1);
    return len;
}

unsigned GetShortPathName(const char *longPath, char *shortPath, unsigned size) { return path_form(longPath, shortPath, size); }
unsigned GetLongPathName(const char *shortPath, char *longPath, unsigned size) { return path_form(shortPath, longPath, size); }
