/* Stand-in for the auto-profile DLL (AutoProfileUtil.dll), which cannot be had here: its
   configuration calls (APCFG_*) and its classifier calls (fnprelim, APCLS_Retrain). Built by build.sh with gcc
   as libAutoProfileUtil.so. Its data lives in the folder named by GALTARIX_AUTOPROFILE_FOLDER
   (default /tmp/galtarix-autoprofile):
     project/autoprofile.apj   the settings, "id=value" lines (read by APCFG_Initialize,
                               written by APCFG_Terminate)
     project/autoprofile.log   what retraining did
     project/classifier.dat    one "class ink colour" line per class, written by APCLS_Retrain
     trainset/<class>/         the training samples of each class (TIFF or BMP images)
     features.dat              the samples' measures, the non-project data
   A class is described by the mean share of dark (ink) pixels and of coloured pixels of its
   samples; the processing server stand-in (stubs/VrsServer) gives a page the class nearest to
   its own shares. */
#include <dirent.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include "../imaging/image.h"

#define SETTINGS 5
enum { OK = 0, NOTLOADED = 1, ERR_FOLDER = 2, ERR_IMAGE = 3 };
static int settings[SETTINGS];
static int loaded;

static const char *root(void)
{
    const char *r = getenv("GALTARIX_AUTOPROFILE_FOLDER");
    return (r && *r) ? r : "/tmp/galtarix-autoprofile";
}

static void path(char *out, int size, const char *name)
{
    snprintf(out, size, "%s/%s", root(), name);
}

static int copy_out(char *buffer, int size, const char *name)
{
    char p[4096];
    path(p, sizeof p, name);
    snprintf(buffer, size, "%s", p);
    return OK;
}

int APCFG_GetProjectFolderName(char *b, int n) { return copy_out(b, n, "project"); }
int APCFG_GetProjectFileName(char *b, int n) { return copy_out(b, n, "project/autoprofile.apj"); }
int APCFG_GetLogFileName(char *b, int n) { return copy_out(b, n, "project/autoprofile.log"); }
int APCFG_GetTrainSetFolderName(char *b, int n) { return copy_out(b, n, "trainset"); }

int APCFG_Initialize(const char *unused)
{
    char p[4096];
    int id, value;
    FILE *f;
    mkdir(root(), 0755);
    path(p, sizeof p, "project"); mkdir(p, 0755);
    path(p, sizeof p, "trainset"); mkdir(p, 0755);
    memset(settings, 0, sizeof settings);
    path(p, sizeof p, "project/autoprofile.apj");
    if ((f = fopen(p, "r"))) {
        while (fscanf(f, "%d=%d\n", &id, &value) == 2)
            if (id > 0 && id < SETTINGS) settings[id] = value;
        fclose(f);
    }
    loaded = 1;
    return OK;
}

int APCFG_Terminate(void)
{
    char p[4096];
    int id;
    FILE *f;
    if (!loaded) return NOTLOADED;
    path(p, sizeof p, "project/autoprofile.apj");
    if (!(f = fopen(p, "w"))) return ERR_FOLDER;
    for (id = 1; id < SETTINGS; id++) fprintf(f, "%d=%d\n", id, settings[id]);
    fclose(f);
    loaded = 0;
    return OK;
}

int APCFG_GetSettingDword(int id, int *value)
{
    if (!loaded) return NOTLOADED;
    *value = (id > 0 && id < SETTINGS) ? settings[id] : 0;
    return OK;
}

int APCFG_SetSettingDword(int id, int value)
{
    if (!loaded) return NOTLOADED;
    if (id > 0 && id < SETTINGS) settings[id] = value;
    return OK;
}

/* Removes the non-project data (option 2) or, for option 1, also the classifier. */
int APCFG_RemoveData(int option)
{
    char p[4096];
    path(p, sizeof p, "features.dat"); remove(p);
    if (option == 1) { path(p, sizeof p, "project/classifier.dat"); remove(p); }
    return OK;
}

/* The shares of dark and of coloured pixels of an image file. */
static int measure(const char *file, double *ink, double *colour)
{
    image_t img;
    long dark = 0, coloured = 0, total;
    int x, y;
    if (read_page(file, 0, &img) != 0) return ERR_IMAGE;
    for (y = 0; y < img.height; y++) {
        const unsigned char *row = img.data + (long)y * stride(&img);
        for (x = 0; x < img.width; x++) {
            int r, g, b;
            if (img.bps == 1) {
                int bit = (row[x / 8] >> (7 - x % 8)) & 1;
                r = g = b = (bit ^ img.minisblack) ? 0 : 255;
            } else if (img.spp == 1) {
                r = g = b = img.minisblack ? row[x] : 255 - row[x];
            } else {
                r = row[3 * x]; g = row[3 * x + 1]; b = row[3 * x + 2];
            }
            if (r * 299 + g * 587 + b * 114 < 128000) dark++;
            if ((r > g ? (r > b ? r : b) : (g > b ? g : b)) - (r < g ? (r < b ? r : b) : (g < b ? g : b)) > 48) coloured++;
        }
    }
    total = (long)img.width * img.height;
    *ink = total ? (double)dark / total : 0;
    *colour = total ? (double)coloured / total : 0;
    free_image(&img);
    return OK;
}

/* The classifier database is the classifier file; it is there once a retraining wrote it. */
int fnprelim(void)
{
    return OK;
}

/* Measures every sample of every class and writes the classifier and the samples' measures. */
int APCLS_Retrain(void)
{
    char p[4096], dirpath[4096], file[8192];
    DIR *classes, *samples;
    struct dirent *c, *s;
    FILE *out, *features, *log;
    int count = 0;
    path(dirpath, sizeof dirpath, "trainset");
    if (!(classes = opendir(dirpath))) return ERR_FOLDER;
    path(p, sizeof p, "project/classifier.dat");
    out = fopen(p, "w");
    path(p, sizeof p, "features.dat");
    features = fopen(p, "w");
    if (!out || !features) { closedir(classes); return ERR_FOLDER; }
    while ((c = readdir(classes))) {
        double ink_sum = 0, colour_sum = 0, ink, colour;
        int n = 0;
        if (c->d_name[0] == '.') continue;
        snprintf(p, sizeof p, "%s/%s", dirpath, c->d_name);
        if (!(samples = opendir(p))) continue;
        while ((s = readdir(samples))) {
            if (s->d_name[0] == '.') continue;
            snprintf(file, sizeof file, "%s/%s", p, s->d_name);
            if (measure(file, &ink, &colour) != OK) continue;
            fprintf(features, "%s %s %f %f\n", c->d_name, s->d_name, ink, colour);
            ink_sum += ink; colour_sum += colour; n++;
        }
        closedir(samples);
        if (n) { fprintf(out, "%s %f %f\n", c->d_name, ink_sum / n, colour_sum / n); count++; }
    }
    closedir(classes);
    fclose(out); fclose(features);
    path(p, sizeof p, "project/autoprofile.log");
    if ((log = fopen(p, "a"))) { fprintf(log, "Retrained %d classes\n", count); fclose(log); }
    return OK;
}
