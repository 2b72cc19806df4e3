/* Stand-in for Windows CE's coredll.dll, written from the P/Invoke declarations in this tree
   (007 Program/KioskForm, 011 Device/NetworkService/AudioService). It answers
   for this machine: there is no CE task bar window, fonts go to fontconfig (which libgdiplus
   reads), sounds and volume are lines in device.log, and a reset or reboot ends the process. */
#include <dlfcn.h>
#include <errno.h>
#include <stdint.h>
#include <stdlib.h>
#include <sys/utsname.h>
#include "device.h"

typedef int BOOL;

static void device_reset(const char *how)
{
    device_log("%s", how);
    _exit(0);
}

/* this machine has no CE windows such as the task bar */
void *FindWindow(const char *lpClassName, const char *lpWindowName)
{
    return NULL;
}

BOOL EnableWindow(void *hWnd, BOOL bEnable)
{
    return 0;
}

BOOL ShowWindow(void *hwnd, int nCmdShow)
{
    return 0;
}

BOOL SetWindowPos(void *hwnd, int hwnd2, int x, int y, int cx, int cy, int uFlags)
{
    return hwnd != NULL;
}

#define SPI_SETFONTSMOOTHING 75
#define SPI_GETPLATFORMTYPE 0x101

BOOL SystemParametersInfo(uint32_t uiAction, uint32_t uiParam, void *pvParam, uint32_t fWinIni)
{
    struct utsname u;
    switch (uiAction) {
    case SPI_SETFONTSMOOTHING:
        return 1;
    case SPI_GETPLATFORMTYPE:
        if (pvParam == NULL || uiParam == 0 || uname(&u) != 0) return 0;
        snprintf((char *)pvParam, uiParam, "%s", u.sysname);
        return 1;
    }
    return 0;
}

/* adds the font file to the fontconfig configuration of this process */
int AddFontResource(const char *lpszFilename)
{
    static void *(*getCurrent)(void);
    static int (*addFile)(void *, const char *);
    if (addFile == NULL) {
        void *fc = dlopen("libfontconfig.so.1", RTLD_NOW | RTLD_GLOBAL);
        if (fc == NULL) return 0;
        getCurrent = (void *(*)(void))dlsym(fc, "FcConfigGetCurrent");
        addFile = (int (*)(void *, const char *))dlsym(fc, "FcConfigAppFontAddFile");
        if (getCurrent == NULL || addFile == NULL) { addFile = NULL; return 0; }
    }
    return addFile(getCurrent(), lpszFilename) ? 1 : 0;
}

/* the registry is Mono's, which writes its own files: nothing to flush here */
int RegFlushKey(uint32_t hKey)
{
    return 0;
}

#define POWER_STATE_OFF 0x00020000
#define POWER_STATE_CRITICAL 0x00040000
#define POWER_STATE_BOOT 0x00080000
#define POWER_STATE_RESET 0x00800000

int SetSystemPowerState(void *psState, uint32_t flags, uint32_t Options)
{
    if (flags & POWER_STATE_RESET) device_reset("reset");
    if (flags & (POWER_STATE_OFF | POWER_STATE_CRITICAL | POWER_STATE_BOOT)) device_reset("power off");
    return 0;
}

#define IOCTL_HAL_REBOOT 0x101003c

BOOL KernelIoControl(int dwIoControlCode, void *inBuf, int inBufSize, void *outBuf, int outBufSize, int *bytesReturned)
{
    if (dwIoControlCode == IOCTL_HAL_REBOOT) device_reset("reboot");
    errno = ENOSYS;
    return 0;
}

BOOL PlaySound(const char *pszSound, void *hmod, uint32_t fdwSound)
{
    if (pszSound == NULL) return 1;
    device_log("sound %s", pszSound);
    return 1;
}

/* volume: low word left, high word right channel, 0xFFFF = full */
uint32_t waveOutSetVolume(void *hwo, uint32_t dwVolume)
{
    device_log("volume %u%% %u%%", (dwVolume & 0xFFFF) * 100 / 0xFFFF, (dwVolume >> 16) * 100 / 0xFFFF);
    return 0;
}
