/*
 * Stand-in for the Windows system libraries (shell32, user32, kernel32) that the program calls
 * through DllImport. Mono loads this library in their place through the dllmap entries of
 * LorsaZo.exe.config. It is not a Windows API: it gives blank icons (on Mono an icon handle is a
 * libgdiplus image, which Icon.FromHandle clones), the processor count, and no-op messages.
 */
#include <stdint.h>
#include <string.h>
#include <unistd.h>

/* libgdiplus */
extern int GdipCreateBitmapFromScan0(int width, int height, int stride, int format, void *scan0, void **bitmap);
extern int GdipDisposeImage(void *image);
#define PixelFormat32bppARGB 0x0026200A

static void *blank_icon(int size)
{
    void *bitmap = NULL;
    GdipCreateBitmapFromScan0(size, size, 0, PixelFormat32bppARGB, NULL, &bitmap);
    return bitmap;
}

/* shell32: SHFILEINFO begins with the icon handle; the rest is left as given */
void *SHGetFileInfo(const char *path, uint32_t attributes, void **info, int size, uint32_t flags)
{
    if (info != NULL && (flags & 0x100)) {
        info[0] = blank_icon((flags & 0x1) ? 16 : 32);
    }
    return (void *)1;
}

uint32_t ExtractIconEx(const char *file, int index, void **large, void **small, uint32_t count)
{
    uint32_t i;
    for (i = 0; i < count; i++) {
        if (large != NULL) large[i] = blank_icon(32);
        if (small != NULL) small[i] = blank_icon(16);
    }
    return count;
}

/* user32 */
int DestroyIcon(void *icon)
{
    return icon != NULL && GdipDisposeImage(icon) == 0;
}

intptr_t SendMessage(void *hwnd, uint32_t msg, intptr_t wparam, intptr_t lparam)
{
    return 0;
}

/* kernel32: SYSTEM_INFO */
typedef struct {
    uint16_t processorArchitecture;
    uint16_t reserved;
    uint32_t pageSize;
    void *minimumApplicationAddress;
    void *maximumApplicationAddress;
    uintptr_t activeProcessorMask;
    uint32_t numberOfProcessors;
    uint32_t processorType;
    uint32_t allocationGranularity;
    uint16_t processorLevel;
    uint16_t processorRevision;
} SYSTEM_INFO;

void GetSystemInfo(SYSTEM_INFO *info)
{
    memset(info, 0, sizeof(*info));
    info->pageSize = (uint32_t)sysconf(_SC_PAGESIZE);
    info->numberOfProcessors = (uint32_t)sysconf(_SC_NPROCESSORS_ONLN);
    info->allocationGranularity = info->pageSize;
}
