/* Stand-in (tests only) for the ELVAVEL Evolve mouse, VID 0x0B05 / PID 0x185B, vendor collection 0xFF01: the
   CreateFile and hid.dll calls of EvolveLib open it, and its feature reports (report 0x0c; the 0x13 block read
   answers as report 0x0e) read and write its memory, kept here: 0x19 holds profile count << 4 | current profile.
   Its HID version number 0x0112 is its firmware. It also stands in for "EVOLVE SYNC Dll.dll": in key-data mode
   EvolveStub_Click counts clicks that EVOLVEGetKData returns, and the LED sync frame is kept.
   Built by refs.props into libevolvemouse.so; EvolveLib.dll.config and Evolve.dll.config map the DLLs to it. */
#include <stdint.h>
#include <string.h>

static uint8_t memory[0x8000] = { [0x19] = 0x30 };
static uint8_t answer[4 + 2048];
static int answer_id, frame, kdata_mode, kdata[11];
static const char path[] = "\\\\?\\hid#vid_0b05&pid_185b&mi_01&col03#evolve";

uint8_t *EvolveStub_Memory(void) { return memory; }

void *CreateFile(const uint16_t *name, unsigned a, unsigned s, void *sa, unsigned d, unsigned f, void *t) {
    for (int i = 0; i <= (int)strlen(path); i++)
        if (name[i] != (uint8_t)path[i]) return (void *)-1;
    return (void *)0x5A;
}
int CloseHandle(void *h) { return 1; }
int HidD_GetAttributes(void *h, uint16_t *a) { a[2] = 0x0B05; a[3] = 0x185B; a[4] = 0x0112; return 1; }
int HidD_GetPreparsedData(void *h, void **p) { *p = (void *)1; return 1; }
int HidP_GetCaps(void *p, uint16_t *caps) { caps[0] = 0x0001; caps[1] = 0xFF01; caps[4] = 1 + sizeof answer; return 0x110000; }
int HidD_FreePreparsedData(void *p) { return 1; }

int HidD_SetFeature(void *h, const uint8_t *r, int length) {
    int address = r[2] | r[3] << 8;
    if (r[0] != 0x0c) return 0;
    memset(answer, 0, sizeof answer);
    answer_id = 0x0c;
    answer[0] = 0xb0;
    switch (r[1]) {
    case 0xdf: answer[1] = 0xc0; answer[2] = r[2]; answer[3] = r[3]; answer[4] = memory[address]; break;
    case 0xde: if (address >= (int)sizeof memory) return 0; memory[address] = r[4]; break;
    case 0xc4:
        if (r[2] == 0x13) {
            if (r[3] >= sizeof memory / 2048) return 0;
            answer_id = 0x0e;
            memcpy(answer + 1, r + 1, 3);
            memcpy(answer + 4, memory + 2048 * r[3], 2048);
        }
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

int EVOLVEEnterKDataMode(const char *device) { kdata_mode = 1; memset(kdata, 0, sizeof kdata); return 1; }
int EVOLVELeaveKDataMode(const char *device) { kdata_mode = 0; return 1; }
int *EVOLVEGetKData(const char *device) { return kdata; }
void EvolveStub_Click(int button, int distance) { if (kdata_mode) { kdata[2 + button]++; kdata[1] += distance; } }
int EVOLVESetLEDSYNCFRAME(const char *device, uint8_t data) { frame = data; return 1; }
int EVOLVEGetLEDSYNCFRAME(const char *device) { return device && strcmp(device, path) == 0 ? frame : -1; }
