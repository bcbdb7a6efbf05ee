/*
 * ptyshim: stand-in for the serial cable's modem-control lines (LD_PRELOAD library).
 *
 * A pseudo-terminal has no RTS/DTR/CTS lines, so ioctl TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC
 * fail on it with ENOTTY or EINVAL, and Mono 6.8's SerialPort.Open gives up with
 * "Inappropriate ioctl for device". Preloaded, this library lets those four calls succeed on
 * any terminal: the line bits are kept here (per process) instead of in the missing hardware.
 * Every other ioctl, and these four on a real serial port, go through unchanged.
 *
 * Build: gcc -shared -fPIC -o ptyshim.so ptyshim.c -ldl
 * Use:   LD_PRELOAD=/path/to/ptyshim.so mono Program.exe ...
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <termios.h>
#include <unistd.h>

static int (*real_ioctl)(int, unsigned long, ...);
/* Lines a connected device would show: carrier, DSR and CTS up; DTR/RTS as last set. */
static int modem_bits = TIOCM_CAR | TIOCM_DSR | TIOCM_CTS;

int ioctl(int fd, unsigned long request, ...)
{
    va_list ap;
    void *arg;
    int ret, saved;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");

    ret = real_ioctl(fd, request, arg);
    if (ret == 0 || (errno != ENOTTY && errno != EINVAL))
        return ret;
    if (request != TIOCMGET && request != TIOCMSET && request != TIOCMBIS && request != TIOCMBIC)
        return ret;
    saved = errno;
    if (!isatty(fd) || arg == NULL)
    {
        errno = saved;
        return ret;
    }
    switch (request)
    {
    case TIOCMGET: *(int *)arg = modem_bits; break;
    case TIOCMSET: modem_bits = *(int *)arg; break;
    case TIOCMBIS: modem_bits |= *(int *)arg; break;
    case TIOCMBIC: modem_bits &= ~*(int *)arg; break;
    }
    errno = saved;
    return 0;
}
