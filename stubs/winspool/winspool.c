/* Stand-in for the Windows print spooler (winspool.drv): the raw-job calls that the Toolkit's
 * RawPrinterHelper makes. A printer is one named in the printer table Win32_Printer.txt beside
 * this library (the System.Management stand-in's table: a header line, then one printer a line,
 * its name before the first '|'; '#' lines are comments). Each document is spooled to the file
 * spool/<printer>/<n>-<document name>.prn beside this library, its pages' bytes as written.
 * Built by build.sh as libwinspool.Drv.so, the name Mono looks for when the code imports
 * "winspool.Drv". */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <libgen.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

typedef struct { char *pDocName; char *pOutputFile; char *pDataType; } DOC_INFO_1A;
typedef struct { char name[256]; FILE *job; } Printer;

static void here(char *dir, size_t size)
{
    Dl_info info;
    char path[4096];
    dladdr((void *)here, &info);
    snprintf(path, sizeof path, "%s", info.dli_fname);
    snprintf(dir, size, "%s", dirname(path));
}

static int listed(const char *name)
{
    char dir[4096], path[4200], line[1024];
    int header = 1, found = 0;
    FILE *table;
    here(dir, sizeof dir);
    snprintf(path, sizeof path, "%s/Win32_Printer.txt", dir);
    if (!(table = fopen(path, "r")))
        return 0;
    while (!found && fgets(line, sizeof line, table)) {
        if (line[0] == '#')
            continue;
        if (header) { header = 0; continue; }
        line[strcspn(line, "|\r\n")] = 0;
        found = strcmp(line, name) == 0;
    }
    fclose(table);
    return found;
}

int OpenPrinterA(const char *name, Printer **printer, void *defaults)
{
    if (!name || !listed(name))
        return 0;
    *printer = calloc(1, sizeof(Printer));
    snprintf((*printer)->name, sizeof (*printer)->name, "%s", name);
    return 1;
}

int ClosePrinter(Printer *printer)
{
    if (!printer)
        return 0;
    if (printer->job)
        fclose(printer->job);
    free(printer);
    return 1;
}

int StartDocPrinterA(Printer *printer, int level, DOC_INFO_1A *info)
{
    char dir[4096], path[4600], doc[128];
    int n = 1;
    FILE *probe;
    if (!printer || printer->job || level != 1)
        return 0;
    snprintf(doc, sizeof doc, "%s", info && info->pDocName ? info->pDocName : "document");
    for (char *c = doc; *c; c++)
        if (*c == '/')
            *c = '_';
    here(dir, sizeof dir);
    snprintf(path, sizeof path, "%s/spool", dir);
    mkdir(path, 0755);
    snprintf(path, sizeof path, "%s/spool/%s", dir, printer->name);
    mkdir(path, 0755);
    for (;; n++) {
        snprintf(path, sizeof path, "%s/spool/%s/%d-%s.prn", dir, printer->name, n, doc);
        if (!(probe = fopen(path, "r")))
            break;
        fclose(probe);
    }
    printer->job = fopen(path, "wb");
    return printer->job ? n : 0;
}

int StartPagePrinter(Printer *printer) { return printer && printer->job ? 1 : 0; }
int EndPagePrinter(Printer *printer) { return printer && printer->job ? 1 : 0; }

int WritePrinter(Printer *printer, const void *bytes, int count, int *written)
{
    *written = 0;
    if (!printer || !printer->job)
        return 0;
    *written = (int)fwrite(bytes, 1, count, printer->job);
    return *written == count;
}

int EndDocPrinter(Printer *printer)
{
    if (!printer || !printer->job)
        return 0;
    fclose(printer->job);
    printer->job = NULL;
    return 1;
}
