/* Stand-in for Windows' User32.dll GetKeyState, for running under Mono on Linux (X11). */
#include <X11/Xlib.h>
#include <X11/XKBlib.h>
#include <pthread.h>

/* Win32 virtual-key codes; GetKeyState maps each to the X keyboard indicator (LED) index that shows it. */
#define VK_CAPITAL 0x14
#define VK_NUMLOCK 0x90
#define VK_SCROLL  0x91

static Display *dpy;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER; /* timer ticks run on pool threads */

/* Returns 1 (low bit set) when the lock key is toggled on, else 0; 0 too without a display. */
short GetKeyState(int nVirtKey)
{
    unsigned int state = 0;
    int bit;

    switch (nVirtKey) {
    case VK_CAPITAL: bit = 0; break;
    case VK_NUMLOCK: bit = 1; break;
    case VK_SCROLL:  bit = 2; break;
    default: return 0;
    }
    pthread_mutex_lock(&lock);
    if (!dpy)
        dpy = XOpenDisplay(NULL);
    if (dpy && XkbGetIndicatorState(dpy, XkbUseCoreKbd, &state) != Success)
        state = 0;
    pthread_mutex_unlock(&lock);
    return (state >> bit) & 1;
}
