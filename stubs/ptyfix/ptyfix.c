/* Pty fix: an LD_PRELOAD library for the stand-in link. Mono's SerialPort sets the modem lines
 * (DTR, RTS) with ioctls that a pty refuses ("Inappropriate ioctl for device"); on a terminal
 * that refuses them, TIOCMGET, TIOCMSET, TIOCMBIS and TIOCMBIC answer success here (no lines
 * set). Every other ioctl, and these on a real serial port, go through unchanged.
 * Build: gcc -shared -fPIC -o ptyfix.so ptyfix.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <unistd.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    void *arg;
    int rc;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    rc = real_ioctl(fd, request, arg);
    if (rc < 0 && isatty(fd) && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET && arg)
            *(int *)arg = 0;
        rc = 0;
    }
    return rc;
}
