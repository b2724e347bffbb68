/* Stand-in (tests only) for the ELVAVEL Sica mouse, VID 0x0B05 / PID 0x18F3, firmware 1.05: SICA's Protocol opens
   it with CreateFile and talks to it with 64-byte feature reports (hid.dll), which keep its five buttons (three
   codes each; buttons 1-5 have codes 0x1F0, 0x1F1, 0x1F3, 0x1F2, 0x1F4), its performance settings and each
   button's macro here. Built by refs.props into libsicamouse.so together with stubs/kernel32.c, since
   SICA.dll.config maps all of the plug-in's kernel32 and hid.dll calls to it. */
#include <stdint.h>
#include <string.h>

static uint8_t buttons[5][6], performance[6], macros[5][256], answer[64];
static const char path[] = "\\\\?\\hid#vid_0b05&pid_18f3#sica";

void *CreateFile(const uint16_t *name, unsigned a, unsigned s, void *sa, unsigned d, unsigned f, void *t) {
    for (int i = 0; i <= (int)sizeof path - 1; i++)
        if (name[i] != (uint8_t)path[i]) return (void *)-1;
    return (void *)0x5C;
}
int CloseHandle(void *h) { return 1; }
int HidD_GetAttributes(void *h, uint16_t *a) { a[2] = 0x0B05; a[3] = 0x18F3; a[4] = 0x0105; return 1; }

static int button_of(const uint8_t *code) {
    int k = (code[0] | code[1] << 8) - 0x1F0;
    return k == 2 ? 3 : k == 3 ? 2 : k >= 0 && k < 5 ? k : -1;
}

int HidD_SetFeature(void *h, const uint8_t *report, int length) {
    const uint8_t *r = report + 1;
    int b = button_of(r + 4);
    memset(answer, 0, sizeof answer);
    answer[0] = r[0];
    switch (r[0]) {
    case 0x41: memcpy(answer + 4, buttons, sizeof buttons); break;
    case 0x11: memcpy(answer + 4, performance, sizeof performance); break;
    case 0x10: performance[0] = r[4]; performance[1] = r[5]; break;
    case 0x12: performance[2] = r[4]; break;
    case 0x13: performance[3] = r[4]; performance[4] = r[5]; break;
    case 0x14: performance[5] = r[4]; break;
    case 0x42: case 0x43: if (b < 0) return 0; memcpy(buttons[b], r + 6, 6); break;
    case 0x44: if (b < 0 || r[2] * 58 + r[3] > 256) return 0; memcpy(macros[b] + r[2] * 58, r + 6, r[3]); break;
    case 0x72: break;
    default: return 0;
    }
    return 1;
}

int HidD_GetFeature(void *h, uint8_t *report, int length) { memcpy(report + 1, answer, 64); return 1; }

const uint8_t *SicaStub_Macro(int button) { return macros[button]; }
