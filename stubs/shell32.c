/*
 * Stand-in for shell32.dll, the Windows shell, which this machine lacks. Mono loads it as
 * libshell32.so for Shell.OpenPropertiesOf. In place of the shell's properties dialog,
 * ShellExecuteEx prints the verb with the file's path, size and last change time.
 * Build: gcc -shared -fPIC -o stubs/libshell32.so stubs/shell32.c
 */
#include <stdint.h>
#include <stdio.h>
#include <sys/stat.h>
#include <time.h>

/* SHELLEXECUTEINFO as the Windows SDK lays it out: handles are pointer-sized. */
typedef struct {
    int32_t cbSize;
    int32_t fMask;
    void *hwnd;
    const char *lpVerb;
    const char *lpFile;
    const void *lpParameters;
    const void *lpDirectory;
    int32_t nShow;
    void *hInstApp;
    void *lpIDList;
    const void *lpClass;
    void *hkeyClass;
    int32_t hotkey;
    void *hIconOrMonitor;
    void *hProcess;
} SHELLEXECUTEINFO;

/* Non-zero on success, 0 when cbSize is not the structure's size, as the shell refuses it then,
 * or when the file can't be read. */
int ShellExecuteEx(SHELLEXECUTEINFO *info)
{
    struct stat status;
    char changed[32];

    if (info->cbSize != sizeof(SHELLEXECUTEINFO) || stat(info->lpFile, &status) != 0)
        return 0;

    strftime(changed, sizeof changed, "%Y-%m-%d %H:%M:%S", localtime(&status.st_mtime));
    printf("%s: %s, %lld bytes, changed %s\n", info->lpVerb, info->lpFile, (long long)status.st_size, changed);
    fflush(stdout);
    return 1;
}
