/*
 * Stand-in for the device's coredll.dll (Windows CE), built into libcoredll.so beside
 * BELLATIA.UI.exe, where Mono finds it for DllImport("coredll.dll"). Only what the program
 * calls: a screen device context and gradient fill drawn through libgdiplus (Mono's
 * System.Drawing hands libgdiplus graphics around as device contexts), the platform type, a
 * combo box that is always closed, and a small window tree standing for the Today screen, whose
 * plugin window prints each message posted to it on stderr.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

/* libgdiplus, the library under Mono's System.Drawing. */
typedef struct { int X, Y, Width, Height; } GpRect;
extern int GdipCreateBitmapFromScan0(int width, int height, int stride, int format, void *scan0, void **bitmap);
extern int GdipGetImageGraphicsContext(void *image, void **graphics);
extern int GdipCreateLineBrushFromRectI(const GpRect *rect, uint32_t color1, uint32_t color2, int mode, int wrapMode, void **brush);
extern int GdipFillRectangleI(void *graphics, void *brush, int x, int y, int width, int height);
extern int GdipDeleteBrush(void *brush);
extern int GdipGetDC(void *graphics, void **hdc);
extern int GdipReleaseDC(void *graphics, void *hdc);

#define PixelFormat32bppARGB 0x26200A
#define SPI_GETPLATFORMTYPE 257

/* The screen: a small in-memory bitmap that text is measured on. */
void *GetDC(void *hwnd)
{
    static void *screen;
    void *bitmap;
    if (screen == NULL && GdipCreateBitmapFromScan0(16, 16, 0, PixelFormat32bppARGB, NULL, &bitmap) == 0)
        GdipGetImageGraphicsContext(bitmap, &screen);
    return screen;
}

/* The screen stays for the next GetDC: releasing it frees nothing. */
int ReleaseDC(void *hwnd, void *hdc)
{
    return 1;
}

typedef struct { int32_t x, y; uint16_t red, green, blue, alpha; } TRIVERTEX;
typedef struct { uint32_t upperLeft, lowerRight; } GRADIENT_RECT;

static uint32_t vertex_color(const TRIVERTEX *v)
{
    return 0xFF000000u | (uint32_t)(v->red >> 8) << 16 | (uint32_t)(v->green >> 8) << 8 | (v->blue >> 8);
}

/*
 * Fills each rectangle between its two vertices: mode 0 left to right, 1 top to bottom. The
 * device context is a libgdiplus graphics that the caller holds (busy), so it is let go for the
 * drawing and taken again afterwards, for the caller to release.
 */
int GradientFill(void *hdc, TRIVERTEX *vertices, uint32_t vertexCount, GRADIENT_RECT *mesh, uint32_t meshCount, uint32_t mode)
{
    void *held;
    int result = 1;
    GdipReleaseDC(hdc, hdc);
    for (uint32_t i = 0; i < meshCount; i++) {
        if (mesh[i].upperLeft >= vertexCount || mesh[i].lowerRight >= vertexCount) {
            result = 0;
            break;
        }
        const TRIVERTEX *from = &vertices[mesh[i].upperLeft], *to = &vertices[mesh[i].lowerRight];
        GpRect rect = { from->x, from->y, to->x - from->x, to->y - from->y };
        void *brush;
        if (rect.Width <= 0 || rect.Height <= 0)
            continue;
        if (GdipCreateLineBrushFromRectI(&rect, vertex_color(from), vertex_color(to), mode == 1, 0, &brush) != 0) {
            result = 0;
            break;
        }
        GdipFillRectangleI(hdc, brush, rect.X, rect.Y, rect.Width, rect.Height);
        GdipDeleteBrush(brush);
    }
    GdipGetDC(hdc, &held);
    return result;
}

/* "PocketPC", or the device family named by BELLATIA_PLATFORM, as UTF-16 text. */
int SystemParametersInfo(uint32_t action, uint32_t size, uint16_t *text, uint32_t winIni)
{
    if (action != SPI_GETPLATFORMTYPE || text == NULL || size == 0)
        return 0;
    const char *platform = getenv("BELLATIA_PLATFORM");
    if (platform == NULL || *platform == '\0')
        platform = "PocketPC";
    uint32_t i = 0;
    for (; platform[i] != '\0' && i + 1 < size; i++)
        text[i] = (unsigned char)platform[i];
    text[i] = 0;
    return 1;
}

/* No native control answers: a combo box asked for its dropped state is closed. */
intptr_t SendMessage(void *hwnd, int msg, intptr_t wParam, intptr_t lParam)
{
    return 0;
}

/* The Today screen: the desktop holds a plain child, and below that the plugin's receiver. */
#define GW_HWNDNEXT 2
#define GW_CHILD 5
static const struct { const char *className; int firstChild, next; } windows[] = {
    { NULL, 0, 0 },
    { "DesktopExplorerWindow", 2, 0 },
    { "TodayScreenItem", 4, 3 },
    { "TodayScreenItem", 0, 0 },
    { "BELLATIA_C++_RECEIVER_WINDOW", 0, 0 },
};
#define WINDOW_COUNT (int)(sizeof(windows) / sizeof(windows[0]))

static int valid_window(intptr_t hwnd)
{
    return hwnd > 0 && hwnd < WINDOW_COUNT;
}

intptr_t FindWindow(const char *className, const char *windowName)
{
    if (className != NULL && strcasecmp(className, windows[1].className) == 0
        && (windowName == NULL || strcasecmp(windowName, "Desktop") == 0))
        return 1;
    return 0;
}

intptr_t GetWindow(intptr_t hwnd, int cmd)
{
    if (!valid_window(hwnd))
        return 0;
    if (cmd == GW_CHILD)
        return windows[hwnd].firstChild;
    if (cmd == GW_HWNDNEXT)
        return windows[hwnd].next;
    return 0;
}

intptr_t GetClassName(intptr_t hwnd, char *buffer, int maxCount)
{
    if (!valid_window(hwnd) || buffer == NULL || maxCount <= 0)
        return 0;
    snprintf(buffer, maxCount, "%s", windows[hwnd].className);
    return strlen(buffer);
}

int PostMessage(intptr_t hwnd, int message, int wParam, int lParam)
{
    if (!valid_window(hwnd))
        return 0;
    fprintf(stderr, "PostMessage to %s: %d\n", windows[hwnd].className, message);
    return 1;
}
