/* Stand-in (tests only) for a wired ELVAVEL Spatha mouse, VID 0x0B05 / PID 0x181C, vendor collection 0xFF01:
   the setupapi, hid.dll and CreateFile calls of SPATHALib list and open it, and its feature reports (report 0x0c,
   as 004's evolvemouse.c; the 0x13 block read answers as report 0x0e) read and write its memory, kept here: 0x19
   holds profile count << 4 | current profile, 0x1a the battery level, 0x1b charging. Its HID version number 0x014F
   is firmware 79; a wired mouse has no dock (c4 12 is refused). It also stands in for "SPATHA SYNC Dll.dll": in
   key-data mode SpathaStub_Click counts clicks that SPATHAGetKData returns.
   Built by refs.props into libspathamouse.so; SPATHALib.dll.config and Spatha.dll.config map the DLLs to it. */
#include <stdint.h>
#include <string.h>

static uint8_t memory[0x10000] = { [0x19] = 0x60, [0x1a] = 64 }, answer[4 + 2048];
static int answer_id, kdata_mode, kdata[11];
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
int HidD_GetAttributes(void *h, uint16_t *a) { a[2] = 0x0B05; a[3] = 0x181C; a[4] = 0x014F; return 1; }
int HidD_GetPreparsedData(void *h, void **p) { *p = (void *)1; return 1; }
int HidP_GetCaps(void *p, uint16_t *caps) { caps[0] = 0x0001; caps[1] = 0xFF01; return 0x110000; }
int HidD_FreePreparsedData(void *p) { return 1; }

int HidD_SetFeature(void *h, const uint8_t *r, int length) {
    int address = r[2] | r[3] << 8;
    if (r[0] != 0x0c) return 0;
    memset(answer, 0, sizeof answer);
    answer_id = 0x0c;
    answer[0] = 0xb0;
    switch (r[1]) {
    case 0xdf: answer[1] = 0xc0; answer[2] = r[2]; answer[3] = r[3]; answer[4] = memory[address]; break;
    case 0xde: memory[address] = r[4]; break;
    case 0xc4:
        if (r[2] == 0x13) {
            if (r[3] >= sizeof memory / 2048) return 0;
            answer_id = 0x0e;
            memcpy(answer + 1, r + 1, 3);
            memcpy(answer + 4, memory + 2048 * r[3], 2048);
        } else if (r[2] != 0x14) return 0;
        break;
    default: return 0;
    }
    return 1;
}

int HidD_GetFeature(void *h, uint8_t *report, int length) {
    if (report[0] != answer_id) return 0;
    memcpy(report + 1, answer, length - 1 < (int)sizeof answer ? length - 1 : (int)sizeof answer);
    return 1;
}

int SPATHAEnterKDataMode(const char *device) { kdata_mode = 1; memset(kdata, 0, sizeof kdata); return 1; }
int SPATHALeaveKDataMode(const char *device) { kdata_mode = 0; return 1; }
int *SPATHAGetKData(const char *device) { return kdata; }
void SpathaStub_Click(int button, int distance) { if (kdata_mode) { kdata[2 + button]++; kdata[1] += distance; } }
uint8_t *SpathaStub_Memory(void) { return memory; }
