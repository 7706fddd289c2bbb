/* Stand-in for Windows' user32.dll on Linux: the two functions that ixdevel.Win32 calls,
 * answered from the X server (Xvfb in the tests) that Mono's Windows Forms also uses. */
#include <X11/Xlib.h>

static Display *display;

/* Virtual-key codes of letters, digits and space equal their X keysyms. */
short GetAsyncKeyState(int vKey)
{
	char keys[32];
	KeyCode code;

	if (!display && !(display = XOpenDisplay(NULL)))
		return 0;
	code = XKeysymToKeycode(display, (KeySym)vKey);
	if (!code)
		return 0;
	XQueryKeymap(display, keys);
	return (keys[code / 8] & (1 << (code % 8))) ? (short)0x8000 : 0;
}

/* A device context belongs to a renderer; this plain stand-in hands the window handle back. */
void *GetDC(void *hWnd)
{
	return hWnd;
}
