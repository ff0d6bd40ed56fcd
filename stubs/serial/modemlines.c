/* Stand-in for a serial port's line control (LD_PRELOAD): a pty refuses the modem lines (TIOCM*), custom baud
   (TIOC[GS]SERIAL) and parity or data bits (glibc's tcsetattr then says EINVAL); accept them on a pty. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <string.h>
#include <linux/serial.h>
#include <sys/ioctl.h>
#include <sys/stat.h>
#include <sys/sysmacros.h>
#include <termios.h>

static int lines[1024];

int ioctl(int fd, unsigned long req, ...)
{
    static int (*real)(int, unsigned long, ...);
    va_list ap;
    va_start(ap, req);
    void *arg = va_arg(ap, void *);
    va_end(ap);
    if (!real)
        real = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    int e = errno, r = real(fd, req, arg);
    if (r != -1 || errno != ENOTTY || fd < 0 || fd >= 1024 || !arg)
        return r;
    int *v = arg;
    switch (req)
    {
    case TIOCMGET: *v = lines[fd]; break;
    case TIOCMSET: lines[fd] = *v; break;
    case TIOCMBIS: lines[fd] |= *v; break;
    case TIOCMBIC: lines[fd] &= ~*v; break;
    case TIOCGSERIAL: memset(arg, 0, sizeof(struct serial_struct)); break;
    case TIOCSSERIAL: break;
    default: return r;
    }
    errno = e;
    return 0;
}

int tcsetattr(int fd, int act, const struct termios *t)
{
    static int (*real)(int, int, const struct termios *);
    struct stat st;
    if (!real)
        real = (int (*)(int, int, const struct termios *))dlsym(RTLD_NEXT, "tcsetattr");
    int r = real(fd, act, t);
    if (r == -1 && errno == EINVAL && fstat(fd, &st) == 0 && major(st.st_rdev) >= 136 && major(st.st_rdev) <= 143)
        return 0;
    return r;
}
