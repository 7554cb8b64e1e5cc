/* Stand-in for the scanner driver's ImgConv.dll, which cannot be had here: page counts and
   sizes of TIFF/BMP files, conversion to TIFF or BMP with a chosen compression, clipping. */
#include "image.h"
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

static char open_path[4096];                /* the one implicitly open image */
static int open_pages;

int ICOpenImage(const wchar16 *name)
{
    int rc;
    utf16_to_utf8(name, open_path, sizeof open_path);
    if ((rc = page_count(open_path, &open_pages)) != 0) open_path[0] = 0;
    return rc;
}

int ICCloseImage(void) { open_path[0] = 0; open_pages = 0; return 0; }

int ICGetImageAttrInt(int page, int attr, int *value)
{
    image_t img;
    int rc;
    *value = 0;
    if (!open_path[0]) return ERR_HANDLE;
    if (attr == -2) { *value = open_pages; return 0; }
    if ((rc = read_page(open_path, page, &img)) != 0) return rc;
    switch (attr) {
    case 10: *value = img.width; break;
    case 11: *value = img.height; break;
    case 15: *value = img.hdpi; break;
    case 16: *value = img.vdpi; break;
    case 25: *value = img.spp; break;
    case 26: *value = img.bps; break;
    default: rc = ERR_UNSUPPORTED;
    }
    free_image(&img);
    return rc;
}

/* Output types: 1 single-page TIFF (one file per page), 3 multi-page TIFF (one file for all
   inputs, named after the first), 5 BMP (first page of each input). Others are not served.
   Rotation: 0 or 1 none, 2 90, 4 180, 8 270 degrees clockwise. */
int ImgConvSameNameExWithCompr(const wchar16 *inNames, const wchar16 *outDir, int outType,
                               int quality, int rotType, int *numProcessed, wchar16 *outBuf,
                               int outBufLen, int nameType, int cmpfmt, int bag)
{
    char *names = malloc(65536), dir[4096], out[4096], *list = malloc(65536), *name, *save;
    int rc = 0, pages, p, first = 1;
    image_t img;
    *numProcessed = 0;
    list[0] = 0;
    int turns = rotType == 2 ? 1 : rotType == 4 ? 2 : rotType == 8 ? 3 : 0;
    if (outType != 1 && outType != 3 && outType != 5) rc = ERR_UNSUPPORTED;
    if (rotType > 1 && turns == 0) rc = ERR_UNSUPPORTED;
    utf16_to_utf8(inNames, names, 65536);
    utf16_to_utf8(outDir, dir, sizeof dir);
    for (name = strtok_r(names, ";", &save); name && rc == 0; name = strtok_r(NULL, ";", &save)) {
        const char *base = strrchr(name, '/') ? strrchr(name, '/') + 1 : name;
        int len = strrchr(base, '.') ? (int)(strrchr(base, '.') - base) : (int)strlen(base);
        if ((rc = page_count(name, &pages)) != 0) break;
        if (outType == 5) pages = 1;
        for (p = 0; p < pages && rc == 0; p++) {
            if (outType != 3 || first) {
                const char *ext = outType == 5 ? "bmp" : "tif";
                if (p == 0) snprintf(out, sizeof out, "%s/%.*s.%s", dir, len, base, ext);
                else snprintf(out, sizeof out, "%s/%.*s_%d.%s", dir, len, base, p + 1, ext);
                if (strlen(list) + strlen(out) + 2 < 65536) { if (list[0]) strcat(list, ";"); strcat(list, out); }
            }
            if ((rc = read_page(name, p, &img)) == 0) {
                rotate_image(&img, turns);
                rc = write_image(out, &img, cmpfmt, outType == 3 && !first);
                free_image(&img);
            }
            first = 0;
        }
        if (rc == 0) (*numProcessed)++;
    }
    if (rc == 0 && (int)strlen(list) >= outBufLen) rc = ERR_BUFFER;
    if (outBuf && outBufLen > 0) utf8_to_utf16(list, outBuf, outBufLen);
    free(names);
    free(list);
    return rc;
}

int ImgConvSameNameEx(const wchar16 *inNames, const wchar16 *outDir, int outType, int quality,
                      int rotType, int *numProcessed, wchar16 *outBuf, int outBufLen, int nameType)
{
    return ImgConvSameNameExWithCompr(inNames, outDir, outType, quality, rotType, numProcessed,
                                      outBuf, outBufLen, nameType, 0, 0);
}

int ClipFileToBMP(const wchar16 *inName, const wchar16 *outName, int top, int left, int width, int height)
{
    char in[4096], out[4096];
    image_t img, clip;
    int rc, y, x;
    utf16_to_utf8(inName, in, sizeof in);
    utf16_to_utf8(outName, out, sizeof out);
    if ((rc = read_page(in, 0, &img)) != 0) return rc;
    if (left < 0) { width += left; left = 0; }
    if (top < 0) { height += top; top = 0; }
    if (left + width > img.width) width = img.width - left;
    if (top + height > img.height) height = img.height - top;
    if (width <= 0 || height <= 0) { free_image(&img); return ERR_GENERAL; }
    clip = img;
    clip.width = width; clip.height = height;
    clip.data = calloc((size_t)stride(&clip), height);
    for (y = 0; y < height; y++) {
        const unsigned char *src = img.data + (size_t)(top + y) * stride(&img);
        unsigned char *dst = clip.data + (size_t)y * stride(&clip);
        if (img.bps == 8) memcpy(dst, src + left * img.spp, (size_t)width * img.spp);
        else for (x = 0; x < width; x++)
            if (src[(left + x) >> 3] & (0x80 >> ((left + x) & 7))) dst[x >> 3] |= 0x80 >> (x & 7);
    }
    rc = write_image(out, &clip, 0, 0);
    free_image(&img);
    free_image(&clip);
    return rc;
}
