/*
 * Stand-in for the keyboard and mouse functions of Windows' user32, for running under Mono on
 * Linux, where there is no such device to drive. Mono loads it as libuser32.so (user32.dll) and
 * libUser32.so (User32.dll). The cursor position and the keys' and buttons' up/down state are
 * kept in the process; the screen is taken as 1920 x 1080 for absolute mouse moves. Each key
 * event sent with keybd_event is appended as "vk scan flags" to the file that the environment
 * variable USER32_KEY_LOG names, when it is set.
 */
#include <stdio.h>
#include <stdlib.h>

#define SCREEN_W 1920
#define SCREEN_H 1080
#define KEYEVENTF_KEYUP 0x2

typedef struct { int x, y; } POINT;

static POINT cursor;
static unsigned char down[256];

void keybd_event(unsigned char vk, unsigned char scan, int flags, int extra)
{
    const char *log = getenv("USER32_KEY_LOG");
    down[vk] = !(flags & KEYEVENTF_KEYUP);
    if (log) {
        FILE *f = fopen(log, "a");
        if (f) { fprintf(f, "%d %d %d\n", vk, scan, flags); fclose(f); }
    }
}

int mouse_event(int flags, int dx, int dy, int buttons, int extra)
{
    if (flags & 0x0001) {                     /* MOUSEEVENTF_MOVE */
        if (flags & 0x8000) {                 /* MOUSEEVENTF_ABSOLUTE: 0..65535 over the screen */
            cursor.x = (int)((long)dx * SCREEN_W / 65536);
            cursor.y = (int)((long)dy * SCREEN_H / 65536);
        } else {
            cursor.x += dx;
            cursor.y += dy;
        }
    }
    if (flags & 0x0002) down[0x01] = 1;       /* left */
    if (flags & 0x0004) down[0x01] = 0;
    if (flags & 0x0008) down[0x02] = 1;       /* right */
    if (flags & 0x0010) down[0x02] = 0;
    if (flags & 0x0020) down[0x04] = 1;       /* middle */
    if (flags & 0x0040) down[0x04] = 0;
    return 0;
}

short GetAsyncKeyState(int vk)
{
    return down[vk & 0xFF] ? (short)0x8000 : 0;
}

int GetCursorPos(POINT *p)
{
    *p = cursor;
    return 1;
}

int SetCursorPos(int x, int y)
{
    cursor.x = x;
    cursor.y = y;
    return 1;
}
