/* Stand-in (tests only) for the ELVAVEL Sica mouse, VID 0x0B05 / PID 0x18F3, firmware 1.05: SICA's Protocol opens
   it with CreateFile and talks to it with the family's feature reports (hid.dll; report 0x0c, as 004's
   evolvemouse.c, the 0x13 block read answering as report 0x0e), which read and write its memory, kept here.
   Built by refs.props into libsicamouse.so together with stubs/kernel32.c, since SICA.dll.config maps all of the
   plug-in's kernel32 and hid.dll calls to it. */
#include <stdint.h>
#include <string.h>

static uint8_t memory[0x8000], answer[4 + 2048];
static int answer_id;
static const char path[] = "\\\\?\\hid#vid_0b05&pid_18f3#sica";

uint8_t *SicaStub_Memory(void) { return memory; }

void *CreateFile(const uint16_t *name, unsigned a, unsigned s, void *sa, unsigned d, unsigned f, void *t) {
    for (int i = 0; i <= (int)sizeof path - 1; i++)
        if (name[i] != (uint8_t)path[i]) return (void *)-1;
    return (void *)0x5C;
}
int CloseHandle(void *h) { return 1; }
int HidD_GetAttributes(void *h, uint16_t *a) { a[2] = 0x0B05; a[3] = 0x18F3; a[4] = 0x0105; return 1; }

int HidD_SetFeature(void *h, const uint8_t *r, int length) {
    int address = r[2] | r[3] << 8;
    if (r[0] != 0x0c) return 0;
    memset(answer, 0, sizeof answer);
    answer_id = 0x0c;
    answer[0] = 0xb0;
    switch (r[1]) {
    case 0xde: if (address >= (int)sizeof memory) return 0; memory[address] = r[4]; break;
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
