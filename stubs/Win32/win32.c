/*
 * Stand-in for the eight Win32 functions (kernel32.dll, wtsapi32.dll, advapi32.dll) that
 * ProcessAsLoggedUser calls, which this machine lacks. It does their work on POSIX: a token stands
 * for the current user, a process handle carries the pid of a child started with fork and exec,
 * and the exit status of each child that has ended is kept for later calls.
 */
#define _GNU_SOURCE
#include <errno.h>
#include <fcntl.h>
#include <signal.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <sys/wait.h>
#include <time.h>
#include <unistd.h>

#define WAIT_TIMEOUT 258u
#define STILL_ACTIVE 259u
#define MAX_ENDED 64

typedef struct { intptr_t hProcess, hThread; uint32_t dwProcessId, dwThreadId; } PROCESS_INFORMATION;

static struct { pid_t pid; uint32_t code; } ended[MAX_ENDED];
static int endedCount;

static void record(pid_t pid, uint32_t code)
{
    ended[endedCount % MAX_ENDED].pid = pid;
    ended[endedCount % MAX_ENDED].code = code;
    endedCount++;
}

/* Reaps the child if it has ended; returns 1 and its exit code when it has, 0 while it runs. */
static int poll_child(pid_t pid, uint32_t *code)
{
    int status;
    for (int i = 0; i < MAX_ENDED; i++)
    {
        if (ended[i].pid == pid)
        {
            *code = ended[i].code;
            return 1;
        }
    }
    if (waitpid(pid, &status, WNOHANG) != pid)
    {
        return 0;
    }
    *code = WIFEXITED(status) ? (uint32_t)WEXITSTATUS(status) : 128u + (uint32_t)WTERMSIG(status);
    record(pid, *code);
    return 1;
}

uint32_t WTSGetActiveConsoleSessionId(void)
{
    return (uint32_t)getsid(0);
}

int WTSQueryUserToken(uint32_t sessionId, intptr_t *token)
{
    (void)sessionId;
    *token = (intptr_t)getuid() + 1;
    return 1;
}

int DuplicateTokenEx(intptr_t token, uint32_t access, void *attributes, int level, int type, intptr_t *newToken)
{
    (void)access; (void)attributes; (void)level; (void)type;
    *newToken = token;
    return 1;
}

int CloseHandle(intptr_t handle)
{
    (void)handle;
    return 1;
}

/* Splits the command line into words, double quotes grouping words, and runs it. */
int CreateProcessAsUser(intptr_t token, const char *applicationName, const char *commandLine,
    void *processAttributes, void *threadAttributes, int inheritHandles, int creationFlags,
    void *environment, const char *currentDirectory, void *startupInfo, PROCESS_INFORMATION *info)
{
    (void)token; (void)applicationName; (void)processAttributes; (void)threadAttributes;
    (void)inheritHandles; (void)creationFlags; (void)environment; (void)currentDirectory; (void)startupInfo;
    size_t length = strlen(commandLine);
    char *words = malloc(length + 1), *out = words;
    char **argv = calloc(length / 2 + 2, sizeof(char *));
    int argc = 0, quoted = 0, inWord = 0;
    for (const char *c = commandLine; *c; c++)
    {
        if (*c == ' ' && !quoted)
        {
            if (inWord)
            {
                *out++ = '\0';
                inWord = 0;
            }
            continue;
        }
        if (!inWord)
        {
            argv[argc++] = out;
            inWord = 1;
        }
        if (*c == '"')
        {
            quoted = !quoted;
        }
        else
        {
            *out++ = *c;
        }
    }
    *out = '\0';

    /* The child reports a failed exec through a pipe that closes on a successful one. */
    int report[2], error = 0;
    if (argc == 0 || pipe2(report, O_CLOEXEC) != 0)
    {
        free(argv);
        free(words);
        errno = argc == 0 ? ENOENT : errno;
        return 0;
    }
    pid_t pid = fork();
    if (pid == 0)
    {
        execvp(argv[0], argv);
        error = errno;
        (void)!write(report[1], &error, sizeof error);
        _exit(127);
    }
    error = pid < 0 ? errno : 0;
    close(report[1]);
    if (pid > 0 && read(report[0], &error, sizeof error) == sizeof error)
    {
        waitpid(pid, NULL, 0);
    }
    close(report[0]);
    free(argv);
    free(words);
    if (error != 0)
    {
        errno = error;
        return 0;
    }
    info->hProcess = info->hThread = pid;
    info->dwProcessId = info->dwThreadId = (uint32_t)pid;
    return 1;
}

uint32_t WaitForSingleObject(intptr_t handle, uint32_t milliseconds)
{
    uint32_t code;
    struct timespec tick = { 0, 1000000 };
    for (uint32_t waited = 0; !poll_child((pid_t)handle, &code); waited++)
    {
        if (milliseconds != 0xFFFFFFFFu && waited >= milliseconds)
        {
            return WAIT_TIMEOUT;
        }
        nanosleep(&tick, NULL);
    }
    return 0;
}

int GetExitCodeProcess(intptr_t handle, uint32_t *exitCode)
{
    if (!poll_child((pid_t)handle, exitCode))
    {
        *exitCode = STILL_ACTIVE;
    }
    return 1;
}

int TerminateProcess(intptr_t handle, uint32_t exitCode)
{
    if (kill((pid_t)handle, SIGKILL) != 0)
    {
        return 0;
    }
    waitpid((pid_t)handle, NULL, 0);
    record((pid_t)handle, exitCode);
    return 1;
}
