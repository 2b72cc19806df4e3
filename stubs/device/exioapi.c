/* Stand-in for exioapi.dll, the terminal board's I/O library (LEDs, buzzer, relay, backlight,
   battery), written from the P/Invoke declarations in 011 KizoneIO.cs. Each output switch is a
   line in device.log, e.g. "relay on". */
#include <dirent.h>
#include <stdint.h>
#include <stdlib.h>
#include "device.h"

static const char *output_name(uint8_t type)
{
    switch (type) {
    case 0xA0: return "blue LED";
    case 0xA1: return "red LED";
    case 0xA2: return "green LED";
    case 0xA3: return "buzzer";
    case 0xA4: return "relay";
    case 0xA5: return "backlight";
    }
    return NULL;
}

int32_t ExIO_Init(void)
{
    device_log("io init");
    return 0;
}

int32_t ExIO_DeInit(void)
{
    device_log("io deinit");
    return 0;
}

int32_t ExIO_Operate(uint8_t type, uint8_t state)
{
    const char *name = output_name(type);
    if (name == NULL) return -1;
    device_log("%s %s", name, state ? "on" : "off");
    return 0;
}

/* volts * 100 of this machine's battery (/sys/class/power_supply, type Battery);
   -3 (read error) with 0 when there is none */
int32_t Read_BatVoltage(int32_t *batVoltage)
{
    if (batVoltage == NULL) return -1;
    *batVoltage = 0;
    DIR *dir = opendir("/sys/class/power_supply");
    if (dir == NULL) return -3;
    struct dirent *e;
    int32_t result = -3;
    while ((e = readdir(dir)) != NULL && result != 0) {
        char path[512], buf[64] = "";
        snprintf(path, sizeof path, "/sys/class/power_supply/%s/type", e->d_name);
        FILE *f = fopen(path, "r");
        if (f == NULL) continue;
        fgets(buf, sizeof buf, f);
        fclose(f);
        if (strncmp(buf, "Battery", 7) != 0) continue;
        snprintf(path, sizeof path, "/sys/class/power_supply/%s/voltage_now", e->d_name);
        f = fopen(path, "r");
        if (f == NULL) continue;
        if (fgets(buf, sizeof buf, f) != NULL) {
            *batVoltage = (int32_t)(atoll(buf) / 10000); /* microvolts to volts * 100 */
            result = 0;
        }
        fclose(f);
    }
    closedir(dir);
    return result;
}
