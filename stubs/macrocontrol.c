/* Stand-in for the macro filter-driver client MacroControl.dll (not the vendor DLL; there is no filter driver here).
   GetFilterHandle opens a handle on a device path, SendKeyboardKey / SendMouseKey record each key event that would go
   to the driver, CloseFilterHandle closes the handle, and GetSymbolicLink forms the device path from the device type,
   VID and PID. MacroControlReadEvents reads the recorded events back ("K make flags" / "M data flags", one a line).
   Built by the test build as MacroControl.dll in the test output; the host code loads it with LoadLibrary. */
#include <stdint.h>
#include <stdio.h>
#include <string.h>

typedef uint16_t wchar16;

static char events[65536];
static int open_handles;

void *GetFilterHandle(const wchar16 *device_path) {
    if (!device_path || !device_path[0]) return NULL;
    open_handles++;
    return (void *)device_path; /* any non-zero value; the caller only hands it back */
}

static int record(char kind, unsigned a, unsigned b, void *device) {
    if (!device) return 0;
    size_t n = strlen(events);
    snprintf(events + n, sizeof events - n, "%c %u %u\n", kind, a, b);
    return 1;
}

int SendKeyboardKey(void *device, uint16_t make_code, uint16_t flags) { return record('K', make_code, flags, device); }

int SendMouseKey(void *device, uint16_t button_data, uint16_t button_flags) { return record('M', button_data, button_flags, device); }

void CloseFilterHandle(void *device) { if (device && open_handles) open_handles--; }

void GetSymbolicLink(int type, int vid, int pid, wchar16 *buf) {
    char s[128];
    snprintf(s, sizeof s, "\\\\?\\HID#VID_%04X&PID_%04X#%d", vid, pid, type);
    int i = 0;
    for (; s[i]; i++) buf[i] = (wchar16)s[i];
    buf[i] = 0;
}

/* read back: copies the recorded events into out and clears them; returns the number of open handles */
int MacroControlReadEvents(char *out, int size) {
    snprintf(out, size, "%s", events);
    events[0] = 0;
    return open_handles;
}
