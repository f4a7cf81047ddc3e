/* Stand-in for the modem lines (DTR, RTS...) of a real serial cable, for the pseudo-terminal pair that stands
 * in for the cable here: Mono's SerialPort.Open sets the lines with ioctls that a pseudo-terminal refuses
 * (ENOTTY). Loaded with LD_PRELOAD, this answers TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC with success when the
 * real call fails so, and keeps the lines' state. Every other call goes to the real ioctl.
 *   gcc -shared -fPIC -o modemlines.so modemlines.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    static int lines;
    va_list args;
    void *arg;
    int result;

    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");

    result = real_ioctl(fd, request, arg);
    if (result != -1 || errno != ENOTTY)
        return result;
    switch (request)
    {
    case TIOCMGET: *(int *)arg = lines; return 0;
    case TIOCMSET: lines = *(int *)arg; return 0;
    case TIOCMBIS: lines |= *(int *)arg; return 0;
    case TIOCMBIC: lines &= ~*(int *)arg; return 0;
    default: return result;
    }
}
