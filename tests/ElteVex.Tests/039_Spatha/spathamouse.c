/* Stand-in (tests only) for a wired ELVAVEL Spatha mouse, VID 0x0B05 / PID 0x181C, vendor collection 0xFF01:
   the setupapi, hid.dll and CreateFile calls of SPATHALib list and open it, and its feature reports read and
   write its settings memory (kept here), set its profile, give firmware 79 and the battery. It also stands in
   for "SPATHA SYNC Dll.dll": in key-data mode SpathaStub_Click counts clicks that SPATHAGetKData returns.
   Built by refs.props into libspathamouse.so; SPATHALib.dll.config and Spatha.dll.config map the DLLs to it. */
#include <stdint.h>
#include <string.h>

static uint8_t memory[0x8000], answer[64];
static int profile, kdata_mode, kdata[11];
static const char path[] = "\\\\?\\hid#vid_0b05&pid_181c&col02#spatha";

void HidD_GetHidGuid(uint8_t *guid) { memset(guid, 0, 16); }
void *SetupDiGetClassDevs(void *g, void *e, void *p, unsigned f) { return (void *)1; }
int SetupDiEnumDeviceInterfaces(void *set, void *info, void *g, unsigned index, void *data) { return index == 0; }
int SetupDiGetDeviceInterfaceDetail(void *set, void *data, char *detail, unsigned size, void *req, void *info) {
    strcpy(detail + 4, path);
    return 1;
}
int SetupDiDestroyDeviceInfoList(void *set) { return 1; }
void *CreateFile(const uint16_t *name, unsigned a, unsigned s, void *sa, unsigned d, unsigned f, void *t) {
    for (int i = 0; path[i]; i++)
        if (name[i] != (uint8_t)path[i]) return (void *)-1;
    return (void *)0x5A;
}
int CloseHandle(void *h) { return 1; }
int HidD_GetAttributes(void *h, uint16_t *a) { a[2] = 0x0B05; a[3] = 0x181C; return 1; }
int HidD_GetPreparsedData(void *h, void **p) { *p = (void *)1; return 1; }
int HidP_GetCaps(void *p, uint16_t *caps) { caps[0] = 0x0001; caps[1] = 0xFF01; return 0x110000; }
int HidD_FreePreparsedData(void *p) { return 1; }

int HidD_SetFeature(void *h, const uint8_t *report, int length) {
    const uint8_t *r = report + 1;
    int address = r[1] | r[2] << 8, n = r[3];
    memset(answer, 0, sizeof answer);
    answer[0] = r[0];
    answer[1] = 1;
    switch (r[0]) {
    case 0x01: if (address + n > (int)sizeof memory || n > 56) return 0; memcpy(answer + 4, memory + address, n); break;
    case 0x02: if (address + n > (int)sizeof memory || n > 56) return 0; memcpy(memory + address, r + 4, n); break;
    case 0x03: answer[4] = 79; break;
    case 0x04: return 0;                                      /* a wired mouse has no dock */
    case 0x05: profile = r[1]; break;
    case 0x06: answer[4] = 1; answer[5] = 0; answer[6] = 64; break;
    default: return 0;
    }
    return 1;
}

int HidD_GetFeature(void *h, uint8_t *report, int length) { memcpy(report + 1, answer, 64); return 1; }

int SPATHAEnterKDataMode(const char *device) { kdata_mode = 1; memset(kdata, 0, sizeof kdata); return 1; }
int SPATHALeaveKDataMode(const char *device) { kdata_mode = 0; return 1; }
int *SPATHAGetKData(const char *device) { return kdata; }
void SpathaStub_Click(int button, int distance) { if (kdata_mode) { kdata[2 + button]++; kdata[1] += distance; } }
int SpathaStub_Profile(void) { return profile; }
