/* Stand-in for the scanner driver's imaging DLLs (KImagingServices.dll, ImgConv.dll), which
   cannot be had here: shared image code for the two stand-in libraries. Reads and writes TIFF
   (through libtiff) and uncompressed BMP files. */
#ifndef GALTARIX_IMAGE_H
#define GALTARIX_IMAGE_H
#include <stdint.h>

typedef uint16_t wchar16;           /* the UTF-16 strings that LPWStr marshals */

typedef struct {
    int width, height;              /* pixels */
    int spp, bps;                   /* 1/1 bitonal, 1/8 gray, 3/8 colour */
    int hdpi, vdpi;
    int minisblack;                 /* 1 when a 0 sample is black */
    int cmpfmt;                     /* CompressionFormat flag of the file it came from */
    int filetype;                   /* FileTypeFlagsAttribute: 1 TIFF, 8 BMP */
    int frontside;
    unsigned char *data;            /* rows of stride(img) bytes, top row first */
} image_t;

enum { ERR_GENERAL = -1, ERR_UNSUPPORTED = -2, ERR_BUFFER = -3, ERR_READ = -4, ERR_WRITE = -5,
       ERR_HANDLE = -6, ERR_PAGE = -7, ERR_NOTFOUND = -135, ERR_EMPTY = -136 };

enum { CF_G31D = 0x1, CF_G32D = 0x2, CF_G4 = 0x8, CF_PACKBITS = 0x20, CF_LZW = 0x80,
       CF_JPEG = 0x2000, CF_ZLIB = 0x20000 };

int  stride(const image_t *img);
void utf16_to_utf8(const wchar16 *in, char *out, int outlen);
void utf8_to_utf16(const char *in, wchar16 *out, int outlen);
int  page_count(const char *path, int *count);
int  read_page(const char *path, int page, image_t *img);      /* 0 or ERR_* */
int  write_image(const char *path, const image_t *img, int cmpfmt, int append);
void free_image(image_t *img);
void rotate_image(image_t *img, int turns);
#endif
