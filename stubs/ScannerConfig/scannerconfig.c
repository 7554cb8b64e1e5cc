/* Stand-in for the scanner configuration DLL (ScannerConfig.dll) that the scanning library's
 * ScannerSource imports: it finds one connected scanner, the stand-in scanner that the driver
 * stand-in (stubs/KPM/KPM.Scanner.cs) drives, and keeps, for this process, the scanner the driver
 * is configured for, the sources made for it and the rescan source. Built by build.sh as
 * libScannerConfig.so. */
#include <stdio.h>
#include <string.h>

#define SCANNER_NAME "Stand-in Feeder Scanner"
#define DRIVER_NAME "standin-feeder"
#define SCANNER_TYPE_TWAIN 2

static char current_scanner[100];
static char sources[1000];
static char source_types[1000];
static char rescan_source[100];

static void copy(char *to, int size, const char *from)
{
    if (to && size > 0)
        snprintf(to, (size_t)size, "%s", from);
}

int FindConnectedScannerSource_Filtered(unsigned int filter)
{
    (void)filter;
    return 1;
}

/* The one scanner on the first call (0); -1, no more, after it. */
int FindConnectedScannerSource_GetSourceInfoEx(int first, char *source, int source_size,
    char *maker, int maker_size, char *scanner, int scanner_size,
    int *driver_installed, int *compatible, int *certified, int *scanner_type)
{
    if (!first)
        return -1;
    copy(source, source_size, DRIVER_NAME);
    copy(maker, maker_size, "Stand-in");
    copy(scanner, scanner_size, SCANNER_NAME);
    *driver_installed = 1;
    *compatible = 1;
    *certified = 1;
    *scanner_type = SCANNER_TYPE_TWAIN;
    return 0;
}

int FindConnectedScannerSource_GetNameFromDeviceManager(char *name, int size)
{
    copy(name, size, SCANNER_NAME);
    return 0;
}

int ScannerConfig_GetCurrentScanner(char *name, int size)
{
    copy(name, size, current_scanner);
    return 0;
}

int ScannerConfig_ConfigScanner(const char *scanner, const char *driver, int is_default, int warn, int silent)
{
    (void)driver; (void)is_default; (void)warn; (void)silent;
    if (strcmp(scanner, SCANNER_NAME) != 0)
        return -1;
    copy(current_scanner, sizeof current_scanner, scanner);
    sources[0] = source_types[0] = 0;
    return 0;
}

/* The sources made for the scanner, as lists separated by ';'. */
int ScannerConfig_GetScannerSources(const char *scanner, char *names, int names_size, char *types, int types_size)
{
    int known = strcmp(scanner, current_scanner) == 0;
    copy(names, names_size, known ? sources : "");
    copy(types, types_size, known ? source_types : "");
    return known ? 0 : -1;
}

int ScannerConfig_CreateSource(const char *scanner, const char *source, const char *driver, int type, int certified)
{
    char kind[16];
    (void)driver; (void)certified;
    if (strcmp(scanner, current_scanner) != 0)
        return -1;
    if (strlen(sources) + strlen(source) + 2 > sizeof sources)
        return -1;
    snprintf(kind, sizeof kind, "%d", type);
    if (sources[0]) {
        strcat(sources, ";");
        strcat(source_types, ";");
    }
    strcat(sources, source);
    strcat(source_types, kind);
    return 0;
}

int ScannerConfig_SetVirtualReScanSourceName(const char *source)
{
    copy(rescan_source, sizeof rescan_source, source);
    return 0;
}
