/*
 * Stand-in support for a meter on a serial port: an LD_PRELOAD shim for Mono's SerialPort.
 * A pseudo-terminal has no modem lines, so the TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC calls that
 * DtrEnable makes fail with ENOTTY and SerialPort.Open throws "Inappropriate ioctl for device".
 * Where the real call fails that way, this ioctl answers those four requests with success (no
 * lines set); every other call goes to the real ioctl unchanged.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    void *arg;
    int result;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    result = real_ioctl(fd, request, arg);
    if (result == -1 && errno == ENOTTY &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET && arg)
            *(int *)arg = 0;
        errno = 0;
        return 0;
    }
    return result;
}
