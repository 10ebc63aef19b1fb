/*
 * Stand-in for the Windows user32 library, which Linux lacks: the functions the program's
 * Win32 tooltip classes (Components/BalloonHoverToolTip.cs, BaloonMessageToolTip.cs,
 * NativeTooltipWindow.cs) and Win32/NativeMethods.cs call through P/Invoke. There is no
 * Windows tooltip control under Mono, so these functions only let that code run: messages
 * are accepted and answered with 0, window calls do nothing, GetFocus reports no window.
 * OFSconf.exe.config maps "user32" to this library.
 */
#include <stdint.h>
#include <string.h>

typedef struct { int32_t left, top, right, bottom; } RECT;

intptr_t SendMessage(void *hwnd, int32_t msg, intptr_t wparam, intptr_t lparam)
{
    return 0;
}

int32_t SetWindowPos(void *hwnd, void *after, int32_t x, int32_t y, int32_t cx, int32_t cy, int32_t flags)
{
    return 1;
}

int32_t GetClientRect(void *hwnd, RECT *rect)
{
    memset(rect, 0, sizeof(RECT));
    return 1;
}

int32_t ClientToScreen(void *hwnd, RECT *point)
{
    return 1;
}

void *GetFocus(void)
{
    return 0;
}

void *SetFocus(void *hwnd)
{
    return 0;
}

int32_t ShowWindowAsync(void *hwnd, int32_t command)
{
    return 1;
}

int32_t EnableWindow(void *hwnd, int32_t enable)
{
    return 0;
}
