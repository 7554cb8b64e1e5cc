/* Stand-in for the scanner driver's KImagingServices.dll, which cannot be had here: image
   handles opened from TIFF/BMP files, their attributes, and writing them as TIFF pages. */
#include "image.h"
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

#define MAX_HANDLES 1024
static image_t *handles[MAX_HANDLES];       /* handle n is handles[n - 1] */
static int users, last_error;

static int fail(int code) { last_error = code; return code; }

static image_t *get(int hid)
{
    return hid > 0 && hid <= MAX_HANDLES ? handles[hid - 1] : NULL;
}

void KISInitialize(void) { users++; }

void KISTerminate(void)
{
    int i;
    if (users > 0 && --users == 0)
        for (i = 0; i < MAX_HANDLES; i++)
            if (handles[i]) { free_image(handles[i]); free(handles[i]); handles[i] = NULL; }
}

int KISImageOpen(const wchar16 *name, int *hid)
{
    char path[4096];
    image_t img;
    int i, rc;
    utf16_to_utf8(name, path, sizeof path);
    if ((rc = read_page(path, 0, &img)) != 0) return fail(rc);
    for (i = 0; i < MAX_HANDLES && handles[i]; i++) ;
    if (i == MAX_HANDLES) { free_image(&img); return fail(ERR_HANDLE); }
    handles[i] = malloc(sizeof img);
    *handles[i] = img;
    *hid = i + 1;
    return 0;
}

int KISImageClose(int hid)
{
    image_t *img = get(hid);
    if (!img) return fail(ERR_HANDLE);
    free_image(img);
    free(img);
    handles[hid - 1] = NULL;
    return 0;
}

/* An image-id file is opened and closed as any other image file. */
int KISHidOpen(const wchar16 *name, int *hid) { return KISImageOpen(name, hid); }
int KISHidClose(int hid) { return KISImageClose(hid); }

int KISGetLastErrorCode(int *value) { *value = last_error; return 0; }

int KISGetImageAttribute(int hid, int attr, int *value)
{
    image_t *img = get(hid);
    if (!img) return fail(ERR_HANDLE);
    switch (attr) {
    case 10: *value = img->width; break;
    case 11: *value = img->height; break;
    case 15: *value = img->hdpi; break;
    case 16: *value = img->vdpi; break;
    case 25: *value = img->spp; break;
    case 26: *value = img->bps; break;
    case 133: *value = stride(img) * img->height; break;
    case 143: *value = img->cmpfmt; break;
    case 144: *value = img->filetype; break;
    case 225: *value = img->frontside; break;
    default: return fail(ERR_UNSUPPORTED);
    }
    return 0;
}

int KISSetImageAttribute(int hid, int attr, int value)
{
    image_t *img = get(hid);
    if (!img) return fail(ERR_HANDLE);
    switch (attr) {
    case 15: img->hdpi = value; break;
    case 16: img->vdpi = value; break;
    case 143: img->cmpfmt = value; break;
    case 225: img->frontside = value; break;
    default: return fail(ERR_UNSUPPORTED);   /* size and sample layout follow the pixels */
    }
    return 0;
}

/* Writes the image as a page of the file, after the pages already there, in its own
   compression; the settings bag (handle 0 here) holds nothing that changes this. */
int KISImageWritePage(const wchar16 *name, int hid, int bag)
{
    char path[4096];
    image_t *img = get(hid);
    int rc;
    if (!img) return fail(ERR_HANDLE);
    utf16_to_utf8(name, path, sizeof path);
    rc = write_image(path, img, img->cmpfmt, access(path, F_OK) == 0);
    return rc ? fail(rc) : 0;
}
