/* Stand-in for Windows' user32.dll, which this machine lacks: the two calls the program imports,
 * done with Xlib, since under Mono a control's handle is its X window. SendMessage with
 * WM_SYSCOMMAND and SC_MOVE | HTCAPTION moves the form's top-level window with the pointer while
 * mouse button 1 stays down, as Windows' move loop does. run.sh builds it into libuser32.so. */
#include <X11/Xlib.h>
#include <unistd.h>

int ReleaseCapture(void)
{
    return 1;
}

int SendMessage(void *hwnd, int msg, int wparam, int lparam)
{
    Display *display;
    Window window = (Window)hwnd, root, parent, child, *kids;
    unsigned int count, mask;
    int startx, starty, x, y, windowx, windowy, unused;

    if (msg != 0x0112 || wparam != 0xF012 || !(display = XOpenDisplay(NULL)))
        return 0;
    /* The form's top-level X window is the ancestor whose parent is the root. */
    while (XQueryTree(display, window, &root, &parent, &kids, &count)) {
        if (kids)
            XFree(kids);
        if (parent == root)
            break;
        window = parent;
    }
    XTranslateCoordinates(display, window, root, 0, 0, &windowx, &windowy, &child);
    XQueryPointer(display, root, &root, &child, &startx, &starty, &unused, &unused, &mask);
    x = startx;
    y = starty;
    while (mask & Button1Mask) {
        XMoveWindow(display, window, windowx + x - startx, windowy + y - starty);
        XFlush(display);
        usleep(10000);
        XQueryPointer(display, root, &root, &child, &x, &y, &unused, &unused, &mask);
    }
    XCloseDisplay(display);
    return 0;
}
