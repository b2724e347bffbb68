/* Stand-in (tests only) for the setupapi, hid.dll and CreateFile calls of the host library's CustomSetupAPI: one HID
   device, VID 0x1234 / PID 0x5678, usage 0x0001 on usage page 0xFF01, is present. Built by refs.props into
   libhiddevice.so together with stubs/kernel32.c, since ElteVex.dll.config maps all of the library's kernel32, setupapi
   and hid.dll calls to it. HidStub_PreparsedHeld counts the preparsed data handed out and not yet freed. */
#include <stdint.h>

void *SetupDiGetClassDevs(void *g, void *e, void *p, unsigned f) { return (void *)1; }
int SetupDiEnumDeviceInterfaces(void *set, void *info, void *g, unsigned index, void *data) { return index == 0; }
int SetupDiGetDeviceInterfaceDetail(void *set, void *data, void *detail, unsigned size, void *req, void *info) { return detail != 0; }
int SetupDiDestroyDeviceInfoList(void *set) { return 1; }
unsigned GetLastError(void) { return 0; }
void *CreateFile(const char *name, unsigned a, unsigned s, void *sa, unsigned d, unsigned f, void *t) { return (void *)0x5B; }
int CloseHandle(void *h) { return 1; }
int HidD_GetAttributes(void *h, uint16_t *a) { a[2] = 0x1234; a[3] = 0x5678; return 1; }
static char preparsed;
static int held;
int HidD_GetPreparsedData(void *h, void **p) { *p = &preparsed; held++; return 1; }
int HidP_GetCaps(void *p, uint16_t *caps) { caps[0] = 0x0001; caps[1] = 0xFF01; return 0x110000; }
int HidD_FreePreparsedData(void *p) { if (p != &preparsed) return 0; held--; return 1; }
int HidStub_PreparsedHeld(void) { return held; }
