/* Stand-in for the vendor InterruptTransfer.dll that the keyboard Protocol (009_DordeLix) loads with
   LoadLibrary from <host>\Protocol\Interrupt (not the vendor DLL; there is no HID device here). It plays a
   keyboard: GetHidHandle opens it for VID 0x0B05 / PID 0x18AF, 0x18CF (007) or 0x1821 (009), InterruptTransfer_Write takes a
   64-byte report, and the read thread started by SetInterruptTransferReadEvent hands each reply to the callback. The keyboard keeps what is written with 0x51 <sub-code> (set writable data) and gives it back to
   0x52 <sub-code>; 0x12 replies with its firmware version or layout, 0x40 with its constant values, and the
   other commands (0x41, 0x43, 0x50, 0x53) are acknowledged with their first two bytes. While the key log is on
   (0x43 0x01, off with 0x43 0x00) it counts the keys pressed, and 0x43 0x80..0x82 reply with the counts, one
   byte a key in matrix order (column * 8 + row), 56 a page. For tests: ITStub_LastWrite and ITStub_WriteCount
   read back the reports written; ITStub_PressKey presses a key of the 16x8 matrix (for the key log);
   ITStub_SetLayout sets the keyboard's layout bytes and ITStub_SetVersionOn its firmware version;
   ITStub_Stored reads back what 0x51 <sub-code> last wrote; the keyboard also keeps the macro report last written
   with 0x53 <key> (a macro or Windows shortcut assigned to that key), which ITStub_Macro reads back.
   A second keyboard of the same kind, 047's XA03 (PID 0x1900), has its own handles and state; the ...On(pid, ...)
   hooks act on the keyboard of that PID, the others on 009's.
   It also plays the P506 mouse (030, PID 0x18E1, its own handle and read thread): three profiles (0x50 0x02 picks
   one), each with three lighting zones (0x51 0x28 <zone, 3 = all>: effect, brightness, red, green, blue), nine
   performance values (0x51 0x31 <type>) and eight buttons (0x51 0x21 <button's own code> <new code>), which 0x12 0x03,
   0x12 0x04 and 0x12 0x05 give back; 0x12 0x00 answers its version, profile count and current profile;
   ITStub_LastWriteOn(0x18E1, ...) reads back the last report written to it.
   It also plays the wired P704 mouse (034/015, PID 0x18E3, its own handle and read thread): three profiles (0x50 0x02),
   each with three lighting zones (0x51 0x28 <zone, 3 = all>: effect, brightness, red, green, blue, then direction and
   random flag), which 0x12 0x03 gives back (direction and random at bytes 20, 21); 0x12 0x00 0x00 answers its version,
   profile and DPI, while 0x12 0x00 0x01 / 0x02 (the RF dongle's versions and mouse state) go unanswered, as no dongle
   is there; 0x60 0x01 sets the animation frame that 0x60 0x00 gives back; the other commands are acknowledged. */
#include <pthread.h>
#include <stdint.h>
#include <string.h>

typedef struct { uint32_t internal, internal_high; uint64_t offset; void *event; } overlapped;
typedef void (*read_cb)(uint8_t *data, int length);

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t ready = PTHREAD_COND_INITIALIZER;
static uint8_t queue[6][64][64];     /* replies waiting, per interface */
static int head[6], tail[6], opened[6];   /* opened: the interface's handle is open; its reader waits while it is */
static uint8_t stored[2][256][64];    /* writable data by sub-code, per keyboard */
static uint8_t macro[2][256][64];     /* last macro report (0x53) by key, per keyboard */
static uint8_t last[3][64];           /* last report, per keyboard and the mouse (2) */
static int writes;
static uint8_t version[2][4] = {{0x05, 0x02, 0x01, 0x00}, {0x05, 0x02, 0x01, 0x00}};   /* per keyboard; the mice answer the first */
static uint8_t layout[2][2] = {{0x01, 0x02}, {0x01, 0x02}};
static uint8_t counts[2][3 * 56];                         /* key log, column * 8 + row */
static int keylog[2];
static const uint8_t sizes[6] = {6, 16, 7, 16, 12, 4};   /* profiles, macros, groups, modes, menu order, records */
static char device[6];        /* 009's keyboard's control and 0xFFC0 interfaces, the mouse, the XA03 keyboard's two, P704 */
#define KB(handle) ((char *)(handle) - device >= 3)       /* 0: 009's keyboard (and the mouse), 1: the XA03 */

static struct { uint8_t zone[3][5]; uint16_t perf[9]; uint16_t key[8]; } mouse[3];
static const uint16_t button[8] = {496, 497, 498, 484, 485, 486, 488, 489};   /* the mouse's buttons, in 0x12 0x05 order */
static int profile, mouse_ready;

static void mouse_write(const uint8_t *out, uint8_t *r) {
    if (!mouse_ready) { for (int p = 0; p < 3; p++) memcpy(mouse[p].key, button, sizeof button); mouse_ready = 1; }
    r[2] = out[2];
    switch (out[0] << 8 | out[1]) {
    case 0x1200: memcpy(r + 4, version[0], 3); r[8] = 3; r[9] = 4; r[10] = (uint8_t)profile; break;
    case 0x1203: for (int z = 0; z < 3; z++) memcpy(r + 4 + 5 * z, mouse[profile].zone[z], 5); break;
    case 0x1204: memcpy(r + 4, mouse[profile].perf, sizeof mouse[profile].perf); break;
    case 0x1205: memcpy(r + 4, mouse[profile].key, sizeof mouse[profile].key); break;
    case 0x5002: if (out[2] < 3) profile = out[2]; break;
    case 0x5121:
        for (int i = 0; i < 8; i++) if (button[i] == (out[4] | out[5] << 8)) mouse[profile].key[i] = (uint16_t)(out[6] | out[7] << 8);
        break;
    case 0x5128: for (int z = 0; z < 3; z++) if (out[2] == z || out[2] == 3) memcpy(mouse[profile].zone[z], out + 4, 5); break;
    case 0x5131: if (out[2] < 9) mouse[profile].perf[out[2]] = (uint16_t)(out[4] | out[5] << 8); break;
    }
}

void *GetHidHandle(int vid, int pid, int usage, int usage_page, uint8_t *report_id) {
    char *h;
    if (vid != 0x0B05 || (pid != 0x18AF && pid != 0x18CF && pid != 0x1821 && pid != 0x1900 && pid != 0x18E1 && pid != 0x18E3)) return NULL;
    if (pid == 0x18E3) h = &device[5];
    else if (pid == 0x18E1) h = &device[2];
    else if (pid == 0x1900) h = usage_page == 0xFFC0 ? &device[4] : &device[3];
    else h = usage_page == 0xFFC0 ? &device[1] : &device[0];
    pthread_mutex_lock(&lock);
    opened[h - device] = 1;
    pthread_mutex_unlock(&lock);
    return h;
}

overlapped CreateReadEvent(void) { overlapped o; memset(&o, 0, sizeof o); return o; }

void CloseHidHandle(void *handle, overlapped ol) {
    pthread_mutex_lock(&lock);
    opened[(char *)handle - device] = 0;   /* its reader returns */
    pthread_cond_broadcast(&ready);
    pthread_mutex_unlock(&lock);
}

static void reply(int i, const uint8_t *r) {
    memcpy(queue[i][tail[i] % 64], r, 64);
    tail[i]++;
    pthread_cond_broadcast(&ready);
}

static int p704_write(const uint8_t *out, uint8_t *r);

int InterruptTransfer_Write(void *handle, uint8_t report_id, const uint8_t *out) {
    if (!handle || !out) return 0;
    uint8_t r[64];
    memset(r, 0, sizeof r);
    r[0] = out[0];
    r[1] = out[1];
    int k = KB(handle);
    pthread_mutex_lock(&lock);
    if ((char *)handle == &device[5]) { writes++; if (p704_write(out, r)) reply(5, r); pthread_mutex_unlock(&lock); return 1; }
    memcpy(last[(char *)handle == &device[2] ? 2 : k], out, 64);
    writes++;
    if ((char *)handle == &device[2]) mouse_write(out, r);
    else switch (out[0]) {
    case 0x51: memcpy(stored[k][out[1]], out, 64); break;
    case 0x52: memcpy(r + 2, stored[k][out[1]] + 2, 62); break;
    case 0x53: memcpy(macro[k][out[1]], out, 64); break;
    case 0x12: if (out[1] == 0x12) memcpy(r + 4, layout[k], 2); else memcpy(r + 4, version[k], 4); break;
    case 0x40: if (out[1] == 0x20) memcpy(r + 4, sizes, 6); break;
    case 0x43:
        if (out[1] <= 1) keylog[k] = out[1];
        else if (out[1] >= 0x80 && out[1] <= 0x82) memcpy(r + 4, counts[k] + (out[1] - 0x80) * 56, 56);
        break;
    }
    reply((char *)handle - device, r);
    pthread_mutex_unlock(&lock);
    return 1;
}

void SetInterruptTransferReadEvent(void *handle, overlapped *ol, read_cb cb) {
    int i = (char *)handle - device;
    pthread_mutex_lock(&lock);
    for (;;) {
        while (head[i] == tail[i] && opened[i]) pthread_cond_wait(&ready, &lock);
        if (!opened[i]) break;
        uint8_t r[64];
        memcpy(r, queue[i][head[i] % 64], 64);
        head[i]++;
        pthread_mutex_unlock(&lock);
        cb(r, 64);
        pthread_mutex_lock(&lock);
    }
    pthread_mutex_unlock(&lock);
}

void ITStub_LastWriteOn(int pid, uint8_t *out) { pthread_mutex_lock(&lock); memcpy(out, last[pid == 0x18E1 ? 2 : pid == 0x1900], 64); pthread_mutex_unlock(&lock); }

void ITStub_LastWrite(uint8_t *out) { ITStub_LastWriteOn(0x18AF, out); }

int ITStub_WriteCount(void) { return writes; }

void ITStub_PressKeyOn(int pid, int col, int row) {
    int k = pid == 0x1900;
    pthread_mutex_lock(&lock);
    if (keylog[k] && counts[k][col * 8 + row] < 255) counts[k][col * 8 + row]++;
    pthread_mutex_unlock(&lock);
}

void ITStub_PressKey(int col, int row) { ITStub_PressKeyOn(0x18AF, col, row); }

void ITStub_SetLayoutOn(int pid, uint8_t size, uint8_t language) { layout[pid == 0x1900][0] = size; layout[pid == 0x1900][1] = language; }

void ITStub_SetLayout(uint8_t size, uint8_t language) { ITStub_SetLayoutOn(0x18AF, size, language); }

void ITStub_SetVersionOn(int pid, uint8_t major, uint8_t minor, uint8_t revision) { uint8_t *v = version[pid == 0x1900]; v[2] = major; v[1] = minor; v[0] = revision; }

void ITStub_StoredOn(int pid, int code, uint8_t *out) { pthread_mutex_lock(&lock); memcpy(out, stored[pid == 0x1900][code & 0xFF], 64); pthread_mutex_unlock(&lock); }

void ITStub_Stored(int code, uint8_t *out) { ITStub_StoredOn(0x18AF, code, out); }

void ITStub_MacroOn(int pid, int key, uint8_t *out) { pthread_mutex_lock(&lock); memcpy(out, macro[pid == 0x1900][key & 0xFF], 64); pthread_mutex_unlock(&lock); }

void ITStub_Macro(int key, uint8_t *out) { ITStub_MacroOn(0x18AF, key, out); }

/* The P704 mouse (PID 0x18E3): its reply to a report, 0 for none. */
static struct { uint8_t zone[3][5], direction, random; } p704[3];
static int p704_profile, p704_frame;

static int p704_write(const uint8_t *out, uint8_t *r) {
    r[2] = out[2];
    switch (out[0] << 8 | out[1]) {
    case 0x1200:
        if (out[2] != 0) return 0;
        memcpy(r + 4, version[0], 3); r[8] = 3; r[9] = 8; r[10] = (uint8_t)p704_profile; r[12] = 15;
        break;
    case 0x1203:
        for (int z = 0; z < 3; z++) memcpy(r + 4 + 5 * z, p704[p704_profile].zone[z], 5);
        r[20] = p704[p704_profile].direction; r[21] = p704[p704_profile].random;
        break;
    case 0x5002: if (out[2] < 3) p704_profile = out[2]; break;
    case 0x5128:
        for (int z = 0; z < 3; z++) if (out[2] == z || out[2] == 3) memcpy(p704[p704_profile].zone[z], out + 4, 5);
        p704[p704_profile].direction = out[9]; p704[p704_profile].random = out[10];
        break;
    case 0x6000: r[4] = (uint8_t)p704_frame; break;
    case 0x6001: p704_frame = out[4]; break;
    }
    return 1;
}
