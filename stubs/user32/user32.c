/*
 * A stand-in for Windows' user32.dll, built as libuser32.so for Mono's DllImport: GetKeyState and
 * GetAsyncKeyState for the Shift, Ctrl and Alt keys that Key.cs asks for, read from the keyboard
 * of the X server that DISPLAY names. Any other key answers 0.
 */
#include <X11/Xlib.h>
#include <X11/keysym.h>

static Display *display;

static int is_down(const char keys[32], KeySym sym)
{
    KeyCode code = XKeysymToKeycode(display, sym);
    return code != 0 && (keys[code / 8] & (1 << (code % 8)));
}

/* The high bit set (a negative value) while the key, left or right, is down. */
short GetKeyState(int vKey)
{
    KeySym left, right;
    char keys[32];

    switch (vKey) {
    case 0x10: left = XK_Shift_L; right = XK_Shift_R; break;     /* VK_SHIFT */
    case 0x11: left = XK_Control_L; right = XK_Control_R; break; /* VK_CONTROL */
    case 0x12: left = XK_Alt_L; right = XK_Alt_R; break;         /* VK_MENU */
    default: return 0;
    }
    if (!display) display = XOpenDisplay(NULL);
    if (!display) return 0;
    XQueryKeymap(display, keys);
    return is_down(keys, left) || is_down(keys, right) ? (short)0x8000 : 0;
}

short GetAsyncKeyState(int vKey)
{
    return GetKeyState(vKey);
}
