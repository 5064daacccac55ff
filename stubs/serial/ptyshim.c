/*
 * Stand-in support for a meter on a serial port: an LD_PRELOAD shim for Mono's SerialPort.
 * A pseudo-terminal has no modem lines and no UART, so the TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC
 * calls that DtrEnable makes, and the TIOCGSERIAL/TIOCSSERIAL calls that set a custom baud rate
 * (19230), fail there with ENOTTY and SerialPort.Open throws "Inappropriate ioctl for device".
 * A pty also keeps only part of the 7 data bits and odd parity that it is asked for, so the next
 * tcsetattr on it fails with EINVAL ("Invalid argument") and the port opens only once.
 * On a pty, this shim answers those calls with success (no lines set, zeroed serial settings);
 * every other call goes to the real function unchanged.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <string.h>
#include <termios.h>
#include <linux/serial.h>
#include <sys/ioctl.h>
#include <sys/stat.h>
#include <sys/sysmacros.h>

/* Pty slaves are character devices of majors 136 to 143. */
static int is_pty(int fd)
{
    struct stat st;
    return fstat(fd, &st) == 0 && S_ISCHR(st.st_mode) && major(st.st_rdev) >= 136 && major(st.st_rdev) <= 143;
}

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
    if (result == -1 && errno == ENOTTY && is_pty(fd) &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC ||
         request == TIOCGSERIAL || request == TIOCSSERIAL)) {
        if (request == TIOCMGET && arg)
            *(int *)arg = 0;
        if (request == TIOCGSERIAL && arg)
            memset(arg, 0, sizeof(struct serial_struct));
        errno = 0;
        return 0;
    }
    return result;
}

int tcsetattr(int fd, int actions, const struct termios *termios)
{
    static int (*real_tcsetattr)(int, int, const struct termios *);
    int result;

    if (!real_tcsetattr)
        real_tcsetattr = (int (*)(int, int, const struct termios *))dlsym(RTLD_NEXT, "tcsetattr");
    result = real_tcsetattr(fd, actions, termios);
    if (result == -1 && errno == EINVAL && is_pty(fd)) {
        errno = 0;
        return 0;
    }
    return result;
}
