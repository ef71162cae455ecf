/*
 * ptyfix.c - LD_PRELOAD 用の小さなライブラリ（受信機スタンドインの「ケーブル」用）
 *
 * Mono 6.8 の SerialPort.Open は、モデム制御線の ioctl（TIOCMGET など）が ENOTTY で
 * 失敗すると例外になります。Linux の pty はこれらに ENOTTY を返すため、pty を
 * シリアルポートとして開けません。このライブラリは pty に対するモデム制御線の
 * ioctl だけを成功させ（TIOCMGET は制御線なしを返す）、それ以外は本来の ioctl に渡します。
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <unistd.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...) = 0;
    va_list ap;
    void *arg;
    int ret;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);

    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");

    ret = real_ioctl(fd, request, arg);
    if (ret == -1 && errno == ENOTTY && isatty(fd) &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC))
    {
        if (request == TIOCMGET)
            *(int *)arg = 0;
        return 0;
    }
    return ret;
}
