/*
 * Stand-in for Windows' Shell32.dll on Linux under Mono. It is not Windows' library: it exports
 * only the two functions that PelriLio.Common.Utilities.Win32.Shell32 calls, with Windows' order
 * and meaning of their parameters, and hands icons back the way Mono's System.Drawing takes an
 * HICON: as a libgdiplus bitmap. It also stands in for User32.dll's DestroyIcon, which frees them.
 *
 * ExtractIconEx reads .ico files (reserved 0, type 1) and decodes the file's own uncompressed
 * 1, 4, 8, 24 and 32 bit images; PNG-compressed images are not read. Any other file has no icons.
 * SHGetFileInfo answers SHGFI_ICON with a blank icon of the asked size, as this machine has no
 * shell file associations.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef void GpBitmap;

typedef struct
{
    uint32_t GdiplusVersion;
    void *DebugEventCallback;
    int SuppressBackgroundThread;
    int SuppressExternalCodecs;
} GdiplusStartupInput;

extern int GdiplusStartup(uintptr_t *token, const GdiplusStartupInput *input, void *output);
extern int GdipCreateBitmapFromScan0(int width, int height, int stride, int format, uint8_t *scan0, GpBitmap **bitmap);
extern int GdipBitmapSetPixel(GpBitmap *bitmap, int x, int y, uint32_t argb);
extern int GdipDisposeImage(GpBitmap *image);

#define PIXEL_FORMAT_32BPP_ARGB 0x0026200A
#define SHGFI_SMALLICON 0x1
#define SHGFI_ICON 0x100

/* SHFILEINFO as Mono marshals it: CharSet.Unicode, so the names are UTF-16. */
typedef struct
{
    void *hIcon;
    int32_t iIcon;
    uint32_t dwAttributes;
    uint16_t szDisplayName[256];
    uint16_t szTypeName[80];
} SHFILEINFO;

static void start_gdiplus(void)
{
    static int started = 0;
    uintptr_t token;
    GdiplusStartupInput input = { 1, NULL, 0, 0 };

    if (!started)
    {
        GdiplusStartup(&token, &input, NULL);
        started = 1;
    }
}

static uint32_t read16(const uint8_t *p) { return p[0] | (p[1] << 8); }
static uint32_t read32(const uint8_t *p) { return p[0] | (p[1] << 8) | (p[2] << 16) | ((uint32_t)p[3] << 24); }

static uint8_t *read_file(const char *path, long *size)
{
    FILE *f = fopen(path, "rb");
    uint8_t *data = NULL;

    if (f == NULL)
        return NULL;
    if (fseek(f, 0, SEEK_END) == 0 && (*size = ftell(f)) > 0 && fseek(f, 0, SEEK_SET) == 0)
    {
        data = malloc(*size);
        if (data != NULL && fread(data, 1, *size, f) != (size_t)*size)
        {
            free(data);
            data = NULL;
        }
    }
    fclose(f);
    return data;
}

/* Number of images in an .ico file, or 0 when the data is no icon file. */
static int ico_image_count(const uint8_t *data, long size)
{
    int count;

    if (size < 6 || read16(data) != 0 || read16(data + 2) != 1)
        return 0;
    count = read16(data + 4);
    return (6 + 16L * count <= size) ? count : 0;
}

/* The entry whose width is nearest to size, the deeper colour first among equals. */
static const uint8_t *nearest_entry(const uint8_t *data, int count, int size)
{
    const uint8_t *best = NULL;
    int bestDistance = 0, bestBits = 0, i;

    for (i = 0; i < count; i++)
    {
        const uint8_t *entry = data + 6 + 16 * i;
        int width = entry[0] ? entry[0] : 256;
        int distance = abs(width - size);
        int bits = read16(entry + 6);

        if (best == NULL || distance < bestDistance || (distance == bestDistance && bits > bestBits))
        {
            best = entry;
            bestDistance = distance;
            bestBits = bits;
        }
    }
    return best;
}

/* Decodes one icon image (a DIB with doubled height, then its AND mask) into a bitmap. */
static GpBitmap *decode_image(const uint8_t *data, long size, const uint8_t *entry)
{
    uint32_t offset = read32(entry + 12);
    const uint8_t *dib = data + offset, *palette, *pixels, *mask;
    int width, height, bits, colors, stride, maskStride, x, y, anyAlpha = 0;
    GpBitmap *bitmap = NULL;

    if (offset + 40L > size || read32(dib) < 40 || read32(dib + 16) != 0)
        return NULL;
    width = (int32_t)read32(dib + 4);
    height = (int32_t)read32(dib + 8) / 2;
    bits = read16(dib + 14);
    if (width <= 0 || height <= 0 || width > 256 || height > 256
        || (bits != 1 && bits != 4 && bits != 8 && bits != 24 && bits != 32))
        return NULL;

    colors = bits <= 8 ? (read32(dib + 32) ? (int)read32(dib + 32) : 1 << bits) : 0;
    palette = dib + read32(dib);
    pixels = palette + 4 * colors;
    stride = ((width * bits + 31) / 32) * 4;
    mask = pixels + (long)stride * height;
    maskStride = ((width + 31) / 32) * 4;
    if (mask + (long)maskStride * height > data + size)
        return NULL;

    if (bits == 32)
        for (y = 0; y < height; y++)
            for (x = 0; x < width; x++)
                anyAlpha |= pixels[y * stride + 4 * x + 3];

    start_gdiplus();
    if (GdipCreateBitmapFromScan0(width, height, 0, PIXEL_FORMAT_32BPP_ARGB, NULL, &bitmap) != 0)
        return NULL;

    /* Rows are stored bottom-up. */
    for (y = 0; y < height; y++)
    {
        const uint8_t *row = pixels + (long)(height - 1 - y) * stride;
        const uint8_t *maskRow = mask + (long)(height - 1 - y) * maskStride;

        for (x = 0; x < width; x++)
        {
            uint32_t b, g, r, a;
            int transparent = (maskRow[x / 8] >> (7 - x % 8)) & 1;

            if (bits <= 8)
            {
                int index = (row[x * bits / 8] >> (8 - bits - (x * bits) % 8)) & ((1 << bits) - 1);
                const uint8_t *c = palette + 4 * (index < colors ? index : 0);
                b = c[0]; g = c[1]; r = c[2];
            }
            else
            {
                const uint8_t *c = row + x * (bits / 8);
                b = c[0]; g = c[1]; r = c[2];
            }
            a = (bits == 32 && anyAlpha) ? row[4 * x + 3] : (transparent ? 0 : 255);
            GdipBitmapSetPixel(bitmap, x, y, (a << 24) | (r << 16) | (g << 8) | b);
        }
    }
    return bitmap;
}

/*
 * An .ico file holds one icon. Index -1 with both arrays null counts the icons; otherwise the
 * icon at nIconIndex goes into phiconLarge (its 32x32 image) and phiconSmall (its 16x16 image),
 * and the number of icons extracted is returned.
 */
uint32_t ExtractIconEx(const char *lpszFile, int nIconIndex, void **phiconLarge, void **phiconSmall, uint32_t nIcons)
{
    long size = 0;
    uint8_t *data = read_file(lpszFile, &size);
    int count = data ? ico_image_count(data, size) : 0;
    uint32_t extracted = 0;

    if (count > 0)
    {
        if (nIconIndex == -1 && phiconLarge == NULL && phiconSmall == NULL)
            extracted = 1;
        else if (nIconIndex == 0 && nIcons > 0)
        {
            if (phiconLarge != NULL)
                phiconLarge[0] = decode_image(data, size, nearest_entry(data, count, 32));
            if (phiconSmall != NULL)
                phiconSmall[0] = decode_image(data, size, nearest_entry(data, count, 16));
            extracted = ((phiconLarge == NULL || phiconLarge[0] != NULL)
                && (phiconSmall == NULL || phiconSmall[0] != NULL)) ? 1 : 0;
        }
    }
    free(data);
    return extracted;
}

uintptr_t SHGetFileInfo(const char *pszPath, uint32_t dwFileAttributes, SHFILEINFO *psfi, uint32_t cbFileInfo, uint32_t uFlags)
{
    int side = (uFlags & SHGFI_SMALLICON) ? 16 : 32;
    GpBitmap *bitmap = NULL;

    if (psfi == NULL || !(uFlags & SHGFI_ICON))
        return 0;

    start_gdiplus();
    if (GdipCreateBitmapFromScan0(side, side, 0, PIXEL_FORMAT_32BPP_ARGB, NULL, &bitmap) != 0)
        return 0;
    psfi->hIcon = bitmap;
    psfi->iIcon = 0;
    return 1;
}

int DestroyIcon(void *hIcon)
{
    return hIcon != NULL && GdipDisposeImage(hIcon) == 0;
}
