/* Stands in for the modem-control lines of a real serial port. A pty has none, so Mono's
 * SerialPort.Open (and RtsEnable/DtrEnable) fail there with "Inappropriate ioctl for device".
 * LD_PRELOAD this library: TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC that the real ioctl refuses
 * are answered from a line state kept in memory; every other request goes to the real ioctl.
 * Build: gcc -shared -fPIC -o libfakemodem.so fakemodem.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

static int lines;

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real)(int, unsigned long, void *);
    va_list ap;
    va_start(ap, request);
    void *arg = va_arg(ap, void *);
    va_end(ap);
    if (!real)
        real = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    int r = real(fd, request, arg);
    if (r == 0 || errno != ENOTTY)
        return r;
    switch (request)
    {
    case TIOCMGET: *(int *)arg = lines; return 0;
    case TIOCMSET: lines = *(int *)arg; return 0;
    case TIOCMBIS: lines |= *(int *)arg; return 0;
    case TIOCMBIC: lines &= ~*(int *)arg; return 0;
    }
    return r;
}
