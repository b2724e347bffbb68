/* Stand-in for the vendor InterruptTransfer.dll that the keyboard Protocol (009_DordeLix) loads with
   LoadLibrary from <host>\Protocol\Interrupt (not the vendor DLL; there is no HID device here). It plays a
   keyboard: GetHidHandle opens it for VID 0x0B05 / PID 0x18AF or 0x1821, InterruptTransfer_Write takes a
   64-byte report, and the read thread started by SetInterruptTransferReadEvent hands each reply to the
   callback. The keyboard keeps what is written with 0x51 <sub-code> (set writable data) and gives it back to
   0x52 <sub-code>; 0x12 replies with its firmware version or layout, 0x40 with its constant values, and the
   other commands (0x41, 0x43, 0x50, 0x53) are acknowledged with their first two bytes. ITStub_LastWrite and
   ITStub_WriteCount read back the reports written, for tests. */
#include <pthread.h>
#include <stdint.h>
#include <string.h>

typedef struct { uint32_t internal, internal_high; uint64_t offset; void *event; } overlapped;
typedef void (*read_cb)(uint8_t *data, int length);

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t ready = PTHREAD_COND_INITIALIZER;
static uint8_t queue[2][64][64];     /* replies waiting, per interface */
static int head[2], tail[2], open_handles;
static uint8_t stored[256][64];       /* writable data by sub-code */
static uint8_t last[64];
static int writes;
static const uint8_t version[4] = {0x05, 0x02, 0x01, 0x00};
static const uint8_t layout[2] = {0x01, 0x02};
static const uint8_t sizes[6] = {6, 16, 7, 16, 12, 4};   /* profiles, macros, groups, modes, menu order, records */
static char device[2];                                    /* the two interfaces: control and 0xFFC0 */

void *GetHidHandle(int vid, int pid, int usage, int usage_page, uint8_t *report_id) {
    if (vid != 0x0B05 || (pid != 0x18AF && pid != 0x1821)) return NULL;
    pthread_mutex_lock(&lock);
    open_handles++;
    pthread_mutex_unlock(&lock);
    return usage_page == 0xFFC0 ? &device[1] : &device[0];
}

overlapped CreateReadEvent(void) { overlapped o; memset(&o, 0, sizeof o); return o; }

void CloseHidHandle(void *handle, overlapped ol) {
    pthread_mutex_lock(&lock);
    if (open_handles) open_handles--;
    pthread_cond_broadcast(&ready);
    pthread_mutex_unlock(&lock);
}

static void reply(int i, const uint8_t *r) {
    memcpy(queue[i][tail[i] % 64], r, 64);
    tail[i]++;
    pthread_cond_broadcast(&ready);
}

int InterruptTransfer_Write(void *handle, uint8_t report_id, const uint8_t *out) {
    if (!handle || !out) return 0;
    uint8_t r[64];
    memset(r, 0, sizeof r);
    r[0] = out[0];
    r[1] = out[1];
    pthread_mutex_lock(&lock);
    memcpy(last, out, 64);
    writes++;
    switch (out[0]) {
    case 0x51: memcpy(stored[out[1]], out, 64); break;
    case 0x52: memcpy(r + 2, stored[out[1]] + 2, 62); break;
    case 0x12: if (out[1] == 0x12) memcpy(r + 4, layout, 2); else memcpy(r + 4, version, 4); break;
    case 0x40: if (out[1] == 0x20) memcpy(r + 4, sizes, 6); break;
    }
    reply((char *)handle - device, r);
    pthread_mutex_unlock(&lock);
    return 1;
}

void SetInterruptTransferReadEvent(void *handle, overlapped *ol, read_cb cb) {
    int i = (char *)handle - device;
    pthread_mutex_lock(&lock);
    for (;;) {
        while (head[i] == tail[i] && open_handles > 0) pthread_cond_wait(&ready, &lock);
        if (head[i] == tail[i]) break;
        uint8_t r[64];
        memcpy(r, queue[i][head[i] % 64], 64);
        head[i]++;
        pthread_mutex_unlock(&lock);
        cb(r, 64);
        pthread_mutex_lock(&lock);
    }
    pthread_mutex_unlock(&lock);
}

void ITStub_LastWrite(uint8_t *out) { pthread_mutex_lock(&lock); memcpy(out, last, 64); pthread_mutex_unlock(&lock); }

int ITStub_WriteCount(void) { return writes; }
