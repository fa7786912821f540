/*
 * ptyshim.c - LD_PRELOAD shim for running the program against the plain stand-in for the fiscal
 * cash register device (stubs/kasa.py) over a pseudo-terminal made by socat (stubs/serial.sh).
 * It stands in for the modem-control lines and parity support that a real serial port has and a
 * pty lacks, so that Mono's SerialPort.Open works on a pty:
 *   - ioctl TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC on a tty that refuses them (ENOTTY/EINVAL)
 *     return 0; TIOCMGET reports the lines last set (DTR/RTS) plus CTS, DSR and CD;
 *   - tcsetattr failing with EINVAL is retried without PARENB (a pty rejects even parity).
 * Build: gcc -shared -fPIC -o stubs/ptyshim.so stubs/ptyshim.c -ldl
 * Use:   LD_PRELOAD=$PWD/stubs/ptyshim.so mono AnalizaSprzedazy.exe
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <termios.h>
#include <unistd.h>

static int lines = TIOCM_DTR | TIOCM_RTS; /* what TIOCMSET/BIS/BIC last left */

int ioctl(int fd, unsigned long request, ...)
{
	static int (*real)(int, unsigned long, ...);
	va_list ap;
	void *arg;
	int r, saved;

	va_start(ap, request);
	arg = va_arg(ap, void *);
	va_end(ap);
	if (!real)
		real = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
	r = real(fd, request, arg);
	if (r == 0 || (request != TIOCMGET && request != TIOCMSET && request != TIOCMBIS && request != TIOCMBIC))
		return r;
	saved = errno;
	if ((saved != ENOTTY && saved != EINVAL) || !isatty(fd)) {
		errno = saved;
		return r;
	}
	if (arg) {
		int *v = (int *)arg;
		if (request == TIOCMGET) *v = lines | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
		else if (request == TIOCMSET) lines = *v;
		else if (request == TIOCMBIS) lines |= *v;
		else lines &= ~*v;
	}
	errno = saved;
	return 0;
}

int tcsetattr(int fd, int action, const struct termios *t)
{
	static int (*real)(int, int, const struct termios *);
	struct termios copy;
	int r;

	if (!real)
		real = (int (*)(int, int, const struct termios *))dlsym(RTLD_NEXT, "tcsetattr");
	r = real(fd, action, t);
	if (r == -1 && errno == EINVAL && t && (t->c_cflag & PARENB)) {
		copy = *t;
		copy.c_cflag &= ~(PARENB | PARODD);
		r = real(fd, action, &copy);
	}
	return r;
}
