/* Stand-in for the scanner driver's imaging DLLs (KImagingServices.dll, ImgConv.dll), which
   cannot be had here: TIFF (libtiff) and uncompressed BMP reading and writing for both. */
#include "image.h"
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>
#include <tiffio.h>

int stride(const image_t *img) { return (img->width * img->spp * img->bps + 7) / 8; }

void free_image(image_t *img) { free(img->data); img->data = NULL; }

void utf16_to_utf8(const wchar16 *in, char *out, int outlen)
{
    int n = 0;
    for (; in && *in && n < outlen - 4; in++) {
        unsigned c = *in;
        if (c < 0x80) out[n++] = (char)c;
        else if (c < 0x800) { out[n++] = 0xC0 | (c >> 6); out[n++] = 0x80 | (c & 0x3F); }
        else { out[n++] = 0xE0 | (c >> 12); out[n++] = 0x80 | ((c >> 6) & 0x3F); out[n++] = 0x80 | (c & 0x3F); }
    }
    out[n] = 0;
}

void utf8_to_utf16(const char *in, wchar16 *out, int outlen)
{
    int n = 0;
    const unsigned char *s = (const unsigned char *)in;
    while (*s && n < outlen - 1) {
        unsigned c = *s++;
        if (c >= 0xE0 && s[0] && s[1]) { c = ((c & 0x0F) << 12) | ((s[0] & 0x3F) << 6) | (s[1] & 0x3F); s += 2; }
        else if (c >= 0xC0 && s[0]) { c = ((c & 0x1F) << 6) | (s[0] & 0x3F); s++; }
        out[n++] = (wchar16)c;
    }
    out[n] = 0;
}

static int file_kind(const char *path)     /* 1 TIFF, 8 BMP, or an error */
{
    struct stat st;
    unsigned char magic[4] = {0};
    FILE *f;
    if (stat(path, &st) != 0) return ERR_NOTFOUND;
    if (st.st_size == 0) return ERR_EMPTY;
    if (!(f = fopen(path, "rb"))) return ERR_READ;
    fread(magic, 1, 4, f);
    fclose(f);
    if (magic[0] == 'B' && magic[1] == 'M') return 8;
    if ((magic[0] == 'I' && magic[1] == 'I') || (magic[0] == 'M' && magic[1] == 'M')) return 1;
    return ERR_UNSUPPORTED;
}

static unsigned rd(const unsigned char *p, int n) { unsigned v = 0; while (n--) v = (v << 8) | p[n]; return v; }
static void wr(unsigned char *p, unsigned v, int n) { while (n--) { *p++ = v & 0xFF; v >>= 8; } }

static int read_bmp(const char *path, image_t *img)
{
    FILE *f = fopen(path, "rb");
    unsigned char h[54], pal[1024];
    int bits, top_down, srcstride, y, x, ok = 0, gray = 1, i;
    unsigned char *row = NULL;
    if (!f) return ERR_READ;
    if (fread(h, 1, 54, f) != 54 || rd(h + 30, 4) != 0) goto done;   /* BI_RGB only */
    img->width = (int)rd(h + 18, 4);
    img->height = (int)rd(h + 22, 4);
    top_down = img->height < 0;
    if (top_down) img->height = -img->height;
    bits = (int)rd(h + 28, 2);
    img->hdpi = (int)(rd(h + 38, 4) * 0.0254 + 0.5);
    img->vdpi = (int)(rd(h + 42, 4) * 0.0254 + 0.5);
    if (bits <= 8) {
        fseek(f, 14 + rd(h + 14, 4), SEEK_SET);
        fread(pal, 4, 1 << bits, f);
        for (i = 0; i < (1 << bits); i++)
            if (pal[4 * i] != pal[4 * i + 1] || pal[4 * i] != pal[4 * i + 2]) gray = 0;
    }
    if (bits == 1 && gray) { img->spp = 1; img->bps = 1; img->minisblack = pal[0] < pal[4]; }
    else if (bits == 8 && gray) { img->spp = 1; img->bps = 8; img->minisblack = 1; }
    else if (bits == 8 || bits == 24 || bits == 32) { img->spp = 3; img->bps = 8; img->minisblack = 1; }
    else goto done;
    srcstride = ((img->width * bits + 31) / 32) * 4;
    img->data = calloc((size_t)stride(img), img->height);
    row = malloc(srcstride);
    fseek(f, rd(h + 10, 4), SEEK_SET);
    for (y = 0; y < img->height; y++) {
        unsigned char *out = img->data + (size_t)stride(img) * (top_down ? y : img->height - 1 - y);
        if (fread(row, 1, srcstride, f) != (size_t)srcstride) goto done;
        if (img->spp == 1 && bits == 8)
            for (x = 0; x < img->width; x++) out[x] = pal[4 * row[x]];
        else if (img->spp == 1) memcpy(out, row, stride(img));
        else for (x = 0; x < img->width; x++) {
            const unsigned char *p = bits == 8 ? pal + 4 * row[x] : row + x * (bits / 8);
            out[3 * x] = p[2]; out[3 * x + 1] = p[1]; out[3 * x + 2] = p[0];
        }
    }
    img->filetype = 8;
    ok = 1;
done:
    free(row);
    fclose(f);
    if (!ok) { free_image(img); return ERR_READ; }
    return 0;
}

static int tiff_to_cmpfmt(int c)
{
    switch (c) {
    case COMPRESSION_CCITTRLE: case COMPRESSION_CCITTFAX3: return CF_G31D;
    case COMPRESSION_CCITTFAX4: return CF_G4;
    case COMPRESSION_PACKBITS: return CF_PACKBITS;
    case COMPRESSION_LZW: return CF_LZW;
    case COMPRESSION_JPEG: case COMPRESSION_OJPEG: return CF_JPEG;
    case COMPRESSION_ADOBE_DEFLATE: case COMPRESSION_DEFLATE: return CF_ZLIB;
    default: return 0;
    }
}

static int read_tiff(const char *path, int page, image_t *img)
{
    TIFF *t = TIFFOpen(path, "r");
    uint32_t w, h;
    uint16_t spp = 1, bps = 1, photo = 0, comp = 1, unit = RESUNIT_INCH, planar = PLANARCONFIG_CONTIG;
    float xr = 0, yr = 0;
    int y, rc = 0;
    if (!t) return ERR_READ;
    if (!TIFFSetDirectory(t, (uint16_t)page)) { TIFFClose(t); return ERR_PAGE; }
    TIFFGetField(t, TIFFTAG_IMAGEWIDTH, &w);
    TIFFGetField(t, TIFFTAG_IMAGELENGTH, &h);
    TIFFGetFieldDefaulted(t, TIFFTAG_SAMPLESPERPIXEL, &spp);
    TIFFGetFieldDefaulted(t, TIFFTAG_BITSPERSAMPLE, &bps);
    TIFFGetFieldDefaulted(t, TIFFTAG_PLANARCONFIG, &planar);
    TIFFGetField(t, TIFFTAG_PHOTOMETRIC, &photo);
    TIFFGetField(t, TIFFTAG_COMPRESSION, &comp);
    TIFFGetField(t, TIFFTAG_XRESOLUTION, &xr);
    TIFFGetField(t, TIFFTAG_YRESOLUTION, &yr);
    TIFFGetFieldDefaulted(t, TIFFTAG_RESOLUTIONUNIT, &unit);
    if (!((spp == 1 && (bps == 1 || bps == 8)) || (spp == 3 && bps == 8)) || planar != PLANARCONFIG_CONTIG) {
        TIFFClose(t);
        return ERR_UNSUPPORTED;
    }
    if (comp == COMPRESSION_JPEG && photo == PHOTOMETRIC_YCBCR)
        TIFFSetField(t, TIFFTAG_JPEGCOLORMODE, JPEGCOLORMODE_RGB);
    img->width = (int)w; img->height = (int)h; img->spp = spp; img->bps = bps;
    if (unit == RESUNIT_CENTIMETER) { xr *= 2.54f; yr *= 2.54f; }
    img->hdpi = (int)(xr + 0.5f); img->vdpi = (int)(yr + 0.5f);
    img->minisblack = photo != PHOTOMETRIC_MINISWHITE;
    img->cmpfmt = tiff_to_cmpfmt(comp);
    img->filetype = 1;
    img->data = calloc((size_t)stride(img), h);
    for (y = 0; y < (int)h && rc == 0; y++)
        if (TIFFReadScanline(t, img->data + (size_t)y * stride(img), y, 0) < 0) rc = ERR_READ;
    TIFFClose(t);
    if (rc) free_image(img);
    return rc;
}

int page_count(const char *path, int *count)
{
    int kind = file_kind(path);
    TIFF *t;
    *count = 0;
    if (kind == 8) { *count = 1; return 0; }
    if (kind != 1) return kind;
    if (!(t = TIFFOpen(path, "r"))) return ERR_READ;
    *count = TIFFNumberOfDirectories(t);
    TIFFClose(t);
    return 0;
}

int read_page(const char *path, int page, image_t *img)
{
    int kind = file_kind(path);
    memset(img, 0, sizeof *img);
    img->frontside = 1;
    if (kind == 8) return page == 0 ? read_bmp(path, img) : ERR_PAGE;
    if (kind == 1) return read_tiff(path, page, img);
    return kind;
}

static int write_bmp(const char *path, const image_t *img)
{
    int bits = img->spp * img->bps, ncolors = bits <= 8 ? 1 << bits : 0;
    int outstride = ((img->width * bits + 31) / 32) * 4, y, x, i;
    unsigned char h[54] = {'B', 'M'}, *row;
    FILE *f = fopen(path, "wb");
    if (!f) return ERR_WRITE;
    wr(h + 2, 54 + 4 * ncolors + outstride * img->height, 4);
    wr(h + 10, 54 + 4 * ncolors, 4);
    wr(h + 14, 40, 4); wr(h + 18, img->width, 4); wr(h + 22, img->height, 4);
    wr(h + 26, 1, 2); wr(h + 28, bits, 2);
    wr(h + 38, (unsigned)(img->hdpi / 0.0254 + 0.5), 4); wr(h + 42, (unsigned)(img->vdpi / 0.0254 + 0.5), 4);
    wr(h + 46, ncolors, 4);
    fwrite(h, 1, 54, f);
    for (i = 0; i < ncolors; i++) {          /* a gray ramp, reversed for min-is-white */
        unsigned char v = (unsigned char)(i * 255 / (ncolors - 1)), q[4];
        if (!img->minisblack) v = 255 - v;
        q[0] = q[1] = q[2] = v; q[3] = 0;
        fwrite(q, 1, 4, f);
    }
    row = calloc(outstride, 1);
    for (y = img->height - 1; y >= 0; y--) {
        const unsigned char *in = img->data + (size_t)y * stride(img);
        if (img->spp == 1) memcpy(row, in, stride(img));
        else for (x = 0; x < img->width; x++) {
            row[3 * x] = in[3 * x + 2]; row[3 * x + 1] = in[3 * x + 1]; row[3 * x + 2] = in[3 * x];
        }
        fwrite(row, 1, outstride, f);
    }
    free(row);
    return fclose(f) == 0 ? 0 : ERR_WRITE;
}

static int cmpfmt_to_tiff(int cmpfmt, const image_t *img)
{
    if (img->bps == 1) {
        if (cmpfmt & CF_G4) return COMPRESSION_CCITTFAX4;
        if (cmpfmt & (CF_G31D | CF_G32D)) return COMPRESSION_CCITTFAX3;
    } else if (cmpfmt & CF_JPEG) return COMPRESSION_JPEG;
    if (cmpfmt & CF_LZW) return COMPRESSION_LZW;
    if (cmpfmt & CF_PACKBITS) return COMPRESSION_PACKBITS;
    if (cmpfmt & CF_ZLIB) return COMPRESSION_ADOBE_DEFLATE;
    if (cmpfmt == 0) return img->bps == 1 ? COMPRESSION_CCITTFAX4 : COMPRESSION_LZW;  /* auto select */
    return COMPRESSION_NONE;
}

int write_image(const char *path, const image_t *img, int cmpfmt, int append)
{
    const char *dot = strrchr(path, '.');
    TIFF *t;
    int y, rc = 0, comp;
    if (dot && strcasecmp(dot, ".bmp") == 0) return write_bmp(path, img);
    if (!(t = TIFFOpen(path, append ? "a" : "w"))) return ERR_WRITE;
    comp = cmpfmt_to_tiff(cmpfmt, img);
    TIFFSetField(t, TIFFTAG_IMAGEWIDTH, (uint32_t)img->width);
    TIFFSetField(t, TIFFTAG_IMAGELENGTH, (uint32_t)img->height);
    TIFFSetField(t, TIFFTAG_SAMPLESPERPIXEL, (uint16_t)img->spp);
    TIFFSetField(t, TIFFTAG_BITSPERSAMPLE, (uint16_t)img->bps);
    TIFFSetField(t, TIFFTAG_PLANARCONFIG, PLANARCONFIG_CONTIG);
    TIFFSetField(t, TIFFTAG_PHOTOMETRIC, img->spp == 3 ? PHOTOMETRIC_RGB
                 : img->minisblack ? PHOTOMETRIC_MINISBLACK : PHOTOMETRIC_MINISWHITE);
    TIFFSetField(t, TIFFTAG_COMPRESSION, comp);
    if (comp == COMPRESSION_JPEG) TIFFSetField(t, TIFFTAG_JPEGQUALITY, 80);
    TIFFSetField(t, TIFFTAG_XRESOLUTION, (float)img->hdpi);
    TIFFSetField(t, TIFFTAG_YRESOLUTION, (float)img->vdpi);
    TIFFSetField(t, TIFFTAG_RESOLUTIONUNIT, RESUNIT_INCH);
    TIFFSetField(t, TIFFTAG_ROWSPERSTRIP, TIFFDefaultStripSize(t, 0));
    for (y = 0; y < img->height && rc == 0; y++)
        if (TIFFWriteScanline(t, img->data + (size_t)y * stride(img), y, 0) < 0) rc = ERR_WRITE;
    if (rc == 0 && !TIFFWriteDirectory(t)) rc = ERR_WRITE;
    TIFFClose(t);
    return rc;
}

/* Turns the image clockwise by quarter turns (1 to 3), swapping its size and resolutions. */
void rotate_image(image_t *img, int turns)
{
    image_t out = *img;
    int x, y, c, bytes = img->spp * img->bps / 8;
    turns &= 3;
    if (turns == 0) return;
    if (turns != 2) { out.width = img->height; out.height = img->width; out.hdpi = img->vdpi; out.vdpi = img->hdpi; }
    out.data = calloc((size_t)stride(&out), out.height);
    for (y = 0; y < img->height; y++)
        for (x = 0; x < img->width; x++) {
            int nx = turns == 1 ? img->height - 1 - y : turns == 2 ? img->width - 1 - x : y;
            int ny = turns == 1 ? x : turns == 2 ? img->height - 1 - y : img->width - 1 - x;
            const unsigned char *src = img->data + (size_t)y * stride(img);
            unsigned char *dst = out.data + (size_t)ny * stride(&out);
            if (img->bps == 1) { if (src[x >> 3] & (0x80 >> (x & 7))) dst[nx >> 3] |= 0x80 >> (nx & 7); }
            else for (c = 0; c < bytes; c++) dst[nx * bytes + c] = src[x * bytes + c];
        }
    free(img->data);
    *img = out;
}
