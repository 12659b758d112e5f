/*
 * Stand-in for the Windows console API call SetConsoleCtrlHandler (Kernel32), written from
 * this project's caller (005_VirtualMeterDevice/src/VirtualMeterDevice/main.cs), so that the
 * program's [DllImport("Kernel32")] works unchanged under Mono on Linux:
 *
 *   [DllImport("Kernel32")] static extern bool SetConsoleCtrlHandler(HandlerRoutine h, bool add);
 *   delegate bool HandlerRoutine(CtrlTypes t);   // CtrlTypes : int, CTRL_C_EVENT = 0
 *
 * SIGINT stands for the console's Ctrl-C event. The first call installs a SIGINT handler that
 * only writes one byte to a pipe, and starts a thread that waits on that pipe. When SIGINT
 * arrives, that thread calls the registered handler with CTRL_C_EVENT (Mono attaches the
 * foreign thread when it calls the delegate), then ends the process: status 0 if the handler
 * returned TRUE, 130 otherwise (also when none is registered).
 * (Windows lets the process go on when a handler returns TRUE for CTRL_C_EVENT; this stand-in
 * ends it anyway, as the project wants the program to stop on SIGINT.)
 * main.cs registers one handler once, so there is one handler slot, and each call stores its
 * handler there whatever Add says (no NULL-handler or remove forms).
 * The handler is installed even if SIGINT was ignored (e.g. a background job of a script).
 *
 * Mono's terminal console driver installs its own SIGINT handler when the console is first
 * read on a tty (it would end the process with status 58); the thread checks twice a second
 * and puts this one back whenever it finds it replaced.
 *
 * Build: gcc -shared -fPIC -O2 -o libKernel32.so kernel32.c -lpthread
 */
#define _GNU_SOURCE
#include <errno.h>
#include <fcntl.h>
#include <poll.h>
#include <pthread.h>
#include <signal.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

typedef int BOOL;                          /* Win32 BOOL: 4 bytes, how Mono marshals C# bool */
typedef BOOL (*HandlerRoutine)(int ctrl_type);

#define CTRL_C_EVENT 0

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_once_t once = PTHREAD_ONCE_INIT;
static HandlerRoutine registered;
static int pipe_fds[2] = { -1, -1 };
static int started;

static void on_sigint(int sig)
{
    int saved = errno;
    char b = 1;
    ssize_t r = write(pipe_fds[1], &b, 1); /* non-blocking; a full pipe already holds a wake-up */
    (void)r;
    (void)sig;
    errno = saved;
}

static void install_sigint(void)
{
    struct sigaction sa;
    memset(&sa, 0, sizeof sa);
    sa.sa_handler = on_sigint;
    sa.sa_flags = SA_RESTART;
    sigemptyset(&sa.sa_mask);
    sigaction(SIGINT, &sa, NULL);
}

static void deliver_ctrl_c(void)
{
    HandlerRoutine handler;
    int handled;

    pthread_mutex_lock(&lock);
    handler = registered;
    pthread_mutex_unlock(&lock);

    handled = handler != NULL && handler(CTRL_C_EVENT) != 0;
    /* exit() rather than _exit(): it runs atexit handlers, among them Mono's, which puts a
       terminal it set up back the way it was. */
    exit(handled ? 0 : 130);
}

static void *watch(void *arg)
{
    (void)arg;
    for (;;) {
        struct pollfd p = { pipe_fds[0], POLLIN, 0 };
        int r = poll(&p, 1, 500);
        if (r > 0) {
            char buf[64];
            if (read(pipe_fds[0], buf, sizeof buf) > 0)
                deliver_ctrl_c();
        } else if (r == 0) {
            struct sigaction cur;
            if (sigaction(SIGINT, NULL, &cur) == 0 && cur.sa_handler != on_sigint)
                install_sigint();
        }
    }
    return NULL;
}

static void start_watcher(void)
{
    pthread_t t;
    pthread_attr_t attr;

    if (pipe2(pipe_fds, O_CLOEXEC) != 0)
        return;
    fcntl(pipe_fds[1], F_SETFL, fcntl(pipe_fds[1], F_GETFL) | O_NONBLOCK);
    install_sigint();
    pthread_attr_init(&attr);
    pthread_attr_setdetachstate(&attr, PTHREAD_CREATE_DETACHED);
    started = pthread_create(&t, &attr, watch, NULL) == 0;
    pthread_attr_destroy(&attr);
}

BOOL SetConsoleCtrlHandler(HandlerRoutine handler, BOOL add)
{
    (void)add;
    pthread_once(&once, start_watcher);
    if (!started)
        return 0;

    pthread_mutex_lock(&lock);
    registered = handler;
    pthread_mutex_unlock(&lock);
    return 1;
}
