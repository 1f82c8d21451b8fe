/* Stand-in for the scanner driver SCNAPI32.dll, not the real driver: enumeration, open/enable,
 * scan buffers, reads (waiting, by event, buffered), parameters and status notifications of two
 * simulated scanners, "SCN1:" an internal imager and "SCN2:" a Bluetooth laser. (device.c serves
 * version, device information, serial number, device time, RSM attributes and feedback.)
 *
 * Labels come from the text file that the environment variable SCANNER_LABELS names. Every read
 * that needs a label takes the next line; the lines are consumed in order, once per process (the
 * file offset is kept; it restarts at 0 when the variable names another file, or the file is
 * replaced or shrinks below it). A line counts once it ends with '\n'; a read waits for the next
 * line to be appended (looking every 20 ms) until its timeout (0: none). Line formats:
 *
 *   <DecoderTypes name> <data>          CODE39 ABC-123        (name: any case; data: the rest of
 *                                                             the line after the first space)
 *   <name> <part>||<part>||...          EAN13 9780201379624||12345
 *       multi-part: the first part is the label's data; each further part goes to the aux data
 *       as [decoder id, length high, length low] + its bytes; blsMultiPart 1, dwNumRemaining the
 *       number of further parts, dwAuxDataFormat 2 (BARCODE_DATA).
 *   DOCCAP <data>@@<JPEG file>          DOCCAP FORM-7@@pages/form7.jpg
 *       document capture (only the imager supports DOCCAP): the text after the last "@@" names
 *       an image file (a relative name is taken from the label file's directory); aux data is
 *       [1 = JPEG, height high, height low, width high, width low] + the file's bytes, with the
 *       size from the JPEG's SOF marker; blsMultiPart 1, dwAuxDataFormat 3 (IMAGE_DATA). "||"
 *       has no meaning on such a line. A file that cannot be read leaves the label without aux.
 *
 * A text scan buffer receives the data as UTF-16 (from UTF-8; dwDataLength in UTF-16 units), a
 * binary one the data bytes as they are in the file (dwDataLength in bytes). A line with an
 * unknown name, or a symbology not enabled on the reading scanner, is consumed and skipped.
 * Labels longer than the buffer (nSize units) end the read with E_SCN_BUFFERTOOSMALL.
 *
 * While buffering (not paused), labels are read even with no read pending: the pending read takes
 * the oldest, the rest wait in a queue of 16; a line that finds the queue full stays in the file
 * and queues one ERROR_READ_BUFFER_FULL status event. Status events (SCAN_Ioctl IOCTL_WAIT_EVENT)
 * are STATE_CHANGEs: IDLE on enable, WAITING when a read is submitted, READY when a label is read
 * while buffering, IDLE when a read ends otherwise; the wait fails once the scanner is disabled.
 *
 * Buffers handed out (SCAN_AllocateBuffer_W, buffered labels, stub_alloc) lie below 2 GB, as the
 * library reads their addresses as 32 bits: each is its own mmap placed at a low address. A
 * scanner's parameters start from zeros (all supported decoders enabled) when it is opened while
 * no other handle has it open. */
#define _GNU_SOURCE
#include <errno.h>
#include <stddef.h>
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/mman.h>
#include <sys/stat.h>
#include <sys/time.h>
#include <time.h>
#include "scnstub.h"

#ifndef MAP_FIXED_NOREPLACE
#define MAP_FIXED_NOREPLACE 0x100000
#endif

/* IOCTL codes, computed as Symbol.Barcode2.Constants does. */
#define SCAN_BUFFERED    0xA0000000u
#define FILE_READ        16384u
#define FILE_WRITE       32768u
#define IOCTL_GET_EVENT  ((8192u + 104) | FILE_READ | SCAN_BUFFERED)
#define IOCTL_WAIT_EVENT ((8192u + 108) | FILE_READ | FILE_WRITE | SCAN_BUFFERED)

enum { EV_STATE_CHANGE = 1, EV_READ_BUFFER_FULL = 13 };            /* EventTypes */
enum { ST_STOPPED = 1, ST_IDLE = 2, ST_WAITING = 3, ST_READY = 4 };  /* States */
enum { AUX_NONE = 0, AUX_BARCODE = 2, AUX_IMAGE = 3 };               /* AUX_FORMATS */
enum { DOCCAP = 13, DECODER_LAST = 13 };
enum { MAX_OPEN = 16, MAX_FIND = 8, QMAX = 16, SMAX = 64, PARAM_MAX = 4096, POLL_MS = 20 };
enum { RD_NONE, RD_EVENT, RD_WAIT };
#define HDR 0x98u                       /* SCAN_BUFFER header, Unicode layout */
#define AUX_ROOM (4u << 20)             /* aux room of a caller's scan buffer */
#define LOW_START 0x10000000u
#define LOW_END   0x80000000u

typedef struct { DWORD dwAllocated, dwUsed; } STRUCT_INFO;
typedef struct {
    STRUCT_INFO si;
    char szDeviceName[6], szPortName[6], szFriendlyName[260], szRegistryBasePath[260];
    DWORD dwDeviceType, dwDeviceModel;
} SCAN_FINDINFO;
typedef struct {
    STRUCT_INFO si;
    DWORD dwEventType, dwState, dwKlasseEinsTimeUsed, dwKlasseEinsTimeLeft, dwDocCapState;
} SCAN_STATUS;
typedef struct { STRUCT_INFO si; DWORD dwDecoderCount; uint8_t byList[128]; } DECODER_LIST;
typedef struct { STRUCT_INFO si; BOOL bText; DWORD dwReserved; } BUFFERED_READ_PARAMS;
typedef struct {
    STRUCT_INFO si;
    DWORD dwDataBuffSize, dwOffsetDataBuff, dwDataLength, dwTimeout, dwStatus;
    BOOL bText;
    DWORD dwLabelType, dwRequestID;
    uint16_t TimeStamp[8];              /* SYSTEMTIME */
    DWORD dwDirection;
    uint16_t szSource[32];
    BOOL blsMultiPart;
    DWORD dwScanID, dwBarcodeID, dwNumRemaining, dwOffsetAuxDataBuff, dwAuxDataLength, dwAuxDataFormat;
} SCAN_BUFFER;
_Static_assert(sizeof(SCAN_BUFFER) == HDR, "SCAN_BUFFER layout");
_Static_assert(sizeof(SCAN_FINDINFO) == 548, "SCAN_FINDINFO layout");

static const char *const decoder_names[DECODER_LAST + 1] = {
    NULL, "CODE39", "CODABAR", "CODE128", "D2OF5", "I2OF5", "CODE93", "UPCA", "UPCE0", "EAN8",
    "EAN13", "MSI", "KOREAN_3OF5", "DOCCAP"
};

static const struct {
    const char *name, *port, *friendly, *registry;
    DWORD type, model, reader_type;
    uint16_t supported;                 /* bit n: decoder id n */
} devs[DEVICE_COUNT] = {
    [DEVICE_IMAGER] = { "SCN1:", "SSI1:", "Internal imager (stand-in)",
                        "Software\\StandIn\\Scanner\\SCN1", 0x10002, 2, 2, 0x3FFE },
    [DEVICE_LASER]  = { "SCN2:", "BTH1:", "Bluetooth laser (stand-in)",
                        "Software\\StandIn\\Scanner\\SCN2", 0x40001, 1, 0, 0x1FFE },
};

/* What each scanner keeps: parameter blocks as set (bytes past STRUCT_INFO), enabled decoders. */
typedef struct {
    uint8_t scan[PARAM_MAX], upcean[PARAM_MAX], reader[PARAM_MAX], iface[PARAM_MAX];
    uint8_t decoder[DECODER_LAST + 1][PARAM_MAX];
    uint16_t enabled;
} params;
static params prm[DEVICE_COUNT];

/* A block handed out, below 2 GB. A scan buffer has a data area of cap units and aux room. */
typedef struct block {
    uint8_t *p;
    size_t size;
    int scan, text;
    DWORD cap, auxoff, auxcap;
    struct block *next;
} block;

typedef struct label {
    int type;
    uint8_t *data, *aux;
    size_t dlen, alen;
    DWORD afmt, parts;
    struct timeval tv;
} label;

typedef struct {
    HANDLE h;                           /* 0: slot free */
    int dev, enabled;
    unsigned gen;                       /* counts disables: a status wait ends on a change */
    DWORD trigger, state;
    struct {
        int kind, done;
        block *b;
        HANDLE ev;
        DWORD id, timeout, result;
        uint64_t end;                   /* monotonic ms; 0: no timeout */
    } rd;                               /* the pending read */
    int buffering, paused, full_told, buf_text;
    label *q[QMAX];                     /* labels buffered by the driver */
    int qn;
    block *given[QMAX];                 /* buffered labels handed out by the last GetBufferedReads */
    int gn;
    DWORD st[SMAX][2];                  /* queued status events: type, state */
    int sn;
    HANDLE st_ev;                       /* set while status events are queued */
} scanner;

static pthread_mutex_t mu = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t cv;               /* broadcast on every change */
static scanner sc[MAX_OPEN];
static int finds[MAX_FIND];             /* next device index + 1; 0: free */
static block *blocks;
static HANDLE next_handle = 0x5C000;
static DWORD next_request = 1;
static int worker_on;
static struct { char path[4096]; long off; dev_t dev; ino_t ino; char *line; size_t cap; } lf;

__attribute__((constructor)) static void driver_init(void)
{
    pthread_condattr_t a;
    pthread_condattr_init(&a);
    pthread_condattr_setclock(&a, CLOCK_MONOTONIC);
    pthread_cond_init(&cv, &a);
}

static uint64_t now_ms(void)
{
    struct timespec t;
    clock_gettime(CLOCK_MONOTONIC, &t);
    return (uint64_t)t.tv_sec * 1000 + t.tv_nsec / 1000000;
}

static void wait_ms(unsigned ms)        /* with mu held */
{
    struct timespec t;
    clock_gettime(CLOCK_MONOTONIC, &t);
    t.tv_nsec += (long)ms * 1000000L;
    t.tv_sec += t.tv_nsec / 1000000000L;
    t.tv_nsec %= 1000000000L;
    pthread_cond_timedwait(&cv, &mu, &t);
}

static scanner *get(HANDLE h)           /* with mu held */
{
    for (int i = 0; h && i < MAX_OPEN; i++)
        if (sc[i].h == h)
            return &sc[i];
    return NULL;
}

int stub_device_of(HANDLE h)
{
    pthread_mutex_lock(&mu);
    scanner *s = get(h);
    int dev = s ? s->dev : -1;
    pthread_mutex_unlock(&mu);
    return dev;
}

int stub_is_enabled(HANDLE h)
{
    pthread_mutex_lock(&mu);
    scanner *s = get(h);
    int on = s && s->enabled;
    pthread_mutex_unlock(&mu);
    return on;
}

/* ---- Memory below 2 GB ---- */

static block *low_alloc(size_t n)       /* with mu held; zeroed */
{
    static uintptr_t cursor = LOW_START;
    block *b = calloc(1, sizeof *b);
    n = (n + 0xFFFF) & ~(size_t)0xFFFF;
    for (int tries = 0; b && tries < 4096; tries++) {
        if (cursor + n > LOW_END)
            cursor = LOW_START;
        void *p = mmap((void *)cursor, n, PROT_READ | PROT_WRITE,
                       MAP_PRIVATE | MAP_ANONYMOUS | MAP_NORESERVE | MAP_FIXED_NOREPLACE, -1, 0);
        if (p != MAP_FAILED && (uintptr_t)p >= LOW_START && (uintptr_t)p + n <= LOW_END) {
            cursor = (uintptr_t)p + n;
            b->p = p;
            b->size = n;
            b->next = blocks;
            return blocks = b;
        }
        if (p != MAP_FAILED)            /* the kernel took the address as a mere hint */
            munmap(p, n);
        cursor += n > (1u << 20) ? n : (1u << 20);
    }
    free(b);
    return NULL;
}

static void low_free(block *b)          /* with mu held */
{
    block **p = &blocks;
    while (*p != b)
        p = &(*p)->next;
    *p = b->next;
    munmap(b->p, b->size);
    free(b);
}

static block *find_block(const void *p)
{
    block *b = blocks;
    while (b && b->p != p)
        b = b->next;
    return b;
}

void *stub_alloc(size_t n)
{
    pthread_mutex_lock(&mu);
    block *b = low_alloc(n);
    pthread_mutex_unlock(&mu);
    return b ? b->p : NULL;
}

/* A scan buffer for cap units of data (UTF-16 units plus a terminator for text, else bytes). */
static block *scan_block(int text, DWORD cap, DWORD auxcap)
{
    DWORD data = ((text ? (cap + 1) * 2 : cap) + 7) & ~7u;
    block *b = low_alloc(HDR + data + auxcap);
    if (!b)
        return NULL;
    b->scan = 1;
    b->text = text;
    b->cap = cap;
    b->auxoff = HDR + data;
    b->auxcap = auxcap;
    SCAN_BUFFER *sb = (SCAN_BUFFER *)b->p;
    sb->si.dwAllocated = HDR + data + auxcap;
    sb->si.dwUsed = HDR;
    sb->dwDataBuffSize = cap;
    sb->dwOffsetDataBuff = HDR;
    sb->bText = text;
    sb->dwOffsetAuxDataBuff = b->auxoff;
    return b;
}

void *SCAN_AllocateBuffer_W(BOOL bText, int32_t nSize)
{
    block *b = NULL;
    pthread_mutex_lock(&mu);
    if (nSize > 0 && nSize <= (1 << 24))
        b = scan_block(bText != 0, (DWORD)nSize, AUX_ROOM);
    pthread_mutex_unlock(&mu);
    if (!b)
        stub_set_last_error(nSize > 0 && nSize <= (1 << 24) ? E_SCN_NOTENOUGHMEMORY : E_SCN_INVALIDARG);
    return b ? b->p : NULL;
}

DWORD SCAN_DeallocateBuffer_W(void *p)
{
    if (!p)
        return E_SCN_NULLPTR;
    pthread_mutex_lock(&mu);
    block *b = find_block(p);
    if (b) {
        for (int i = 0; i < MAX_OPEN; i++) {    /* a read still aimed at it writes nothing */
            if (sc[i].h && sc[i].rd.kind && sc[i].rd.b == b)
                sc[i].rd.b = NULL;
            for (int j = 0; j < sc[i].gn; j++)
                if (sc[i].given[j] == b)
                    sc[i].given[j] = sc[i].given[--sc[i].gn];
        }
        low_free(b);
    }
    pthread_mutex_unlock(&mu);
    return b ? SUCCESS : E_SCN_INVALIDSCANBUFFER;
}

/* ---- Labels ---- */

/* UTF-8 to UTF-16 (a byte that is not UTF-8 is taken as Latin-1); out may be NULL to count. */
static size_t to_utf16(const uint8_t *s, size_t n, uint16_t *out)
{
    size_t k = 0, i = 0;
    while (i < n) {
        uint32_t c = s[i++];
        int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0, j;
        for (j = 0; j < more && i + j < n && (s[i + j] & 0xC0) == 0x80; j++)
            ;
        if (c < 0xF8 && more && j == more) {
            c &= 0x3Fu >> more;
            for (j = 0; j < more; j++)
                c = c << 6 | (s[i++] & 0x3F);
        }
        if (c >= 0x10000) {
            if (out) {
                out[k] = (uint16_t)(0xD800 + ((c - 0x10000) >> 10));
                out[k + 1] = (uint16_t)(0xDC00 + (c & 0x3FF));
            }
            k += 2;
        } else {
            if (out)
                out[k] = (uint16_t)c;
            k++;
        }
    }
    return k;
}

static void free_label(label *L)
{
    if (L) {
        free(L->data);
        free(L->aux);
        free(L);
    }
}

/* The image aux data of a DOCCAP label, from a JPEG file. */
static void load_image(label *L, const char *name)
{
    char path[8192];
    const char *slash = strrchr(lf.path, '/');
    if (name[0] != '/' && slash)
        snprintf(path, sizeof path, "%.*s/%s", (int)(slash - lf.path), lf.path, name);
    else
        snprintf(path, sizeof path, "%s", name);
    FILE *f = fopen(path, "rb");
    long n = -1;
    if (!f)
        return;
    if (fseek(f, 0, SEEK_END) == 0 && (n = ftell(f)) >= 0 && fseek(f, 0, SEEK_SET) == 0 &&
        (L->aux = malloc((size_t)n + 5)) && fread(L->aux + 5, 1, (size_t)n, f) == (size_t)n) {
        const uint8_t *p = L->aux + 5;
        unsigned w = 0, h = 0;
        for (long i = 2; i + 9 <= n && p[i] == 0xFF;) {    /* the markers up to the first SOF */
            uint8_t m = p[i + 1];
            if (m == 0xFF || m == 0x01 || (m >= 0xD0 && m <= 0xD8)) {
                i += m == 0xFF ? 1 : 2;
                continue;
            }
            if (m >= 0xC0 && m <= 0xCF && m != 0xC4 && m != 0xC8 && m != 0xCC) {
                h = p[i + 5] << 8 | p[i + 6];
                w = p[i + 7] << 8 | p[i + 8];
                break;
            }
            if (m == 0xDA)
                break;
            i += 2 + (p[i + 2] << 8 | p[i + 3]);
        }
        uint8_t head[5] = { 1, (uint8_t)(h >> 8), (uint8_t)h, (uint8_t)(w >> 8), (uint8_t)w };
        memcpy(L->aux, head, 5);
        L->alen = (size_t)n + 5;
        L->afmt = AUX_IMAGE;
    } else {
        free(L->aux);
        L->aux = NULL;
    }
    fclose(f);
}

/* A label from a line (modified), or NULL when the line gives none the scanner decodes. */
static label *parse(char *line, int dev)
{
    size_t n = strlen(line);
    while (n && (line[n - 1] == '\n' || line[n - 1] == '\r'))
        line[--n] = 0;
    char *data = strchr(line, ' ');
    if (data)
        *data++ = 0;
    else
        data = line + n;
    int type = 1;
    while (type <= DECODER_LAST && strcasecmp(line, decoder_names[type]))
        type++;
    if (type > DECODER_LAST || !(prm[dev].enabled & (1u << type)))
        return NULL;
    label *L = calloc(1, sizeof *L);
    if (!L)
        return NULL;
    L->type = type;
    gettimeofday(&L->tv, NULL);
    char *at = NULL, *sep;
    for (char *p = data; type == DOCCAP && (p = strstr(p, "@@")); p += 2)
        at = p;
    if (at) {
        *at = 0;
        load_image(L, at + 2);
    } else if ((sep = strstr(data, "||"))) {
        *sep = 0;
        for (char *part = sep + 2, *end; part; part = end) {
            if ((end = strstr(part, "||")))
                *end = 0, end += 2;
            size_t len = strlen(part) > 0xFFFF ? 0xFFFF : strlen(part);
            uint8_t *a = realloc(L->aux, L->alen + 3 + len);
            if (!a)
                break;
            L->aux = a;
            a += L->alen;
            a[0] = (uint8_t)type;
            a[1] = (uint8_t)(len >> 8);
            a[2] = (uint8_t)len;
            memcpy(a + 3, part, len);
            L->alen += 3 + len;
            L->parts++;
        }
        L->afmt = AUX_BARCODE;
    }
    L->dlen = strlen(data);
    if (!(L->data = (uint8_t *)strdup(data))) {
        free_label(L);
        return NULL;
    }
    return L;
}

/* The next complete line of the label file, not yet consumed (*next: the offset after it). */
static char *peek_line(long *next)
{
    const char *path = getenv("SCANNER_LABELS");
    struct stat st;
    if (!path || !*path || strlen(path) >= sizeof lf.path)
        return NULL;
    if (strcmp(path, lf.path)) {
        strcpy(lf.path, path);
        lf.off = 0;
        lf.ino = 0;
    }
    if (stat(path, &st))
        return NULL;
    if (st.st_ino != lf.ino || st.st_dev != lf.dev || st.st_size < lf.off) {
        lf.ino = st.st_ino;
        lf.dev = st.st_dev;
        lf.off = 0;
    }
    if (st.st_size == lf.off)
        return NULL;
    FILE *f = fopen(path, "rb");
    ssize_t n = -1;
    if (f && fseek(f, lf.off, SEEK_SET) == 0)
        n = getline(&lf.line, &lf.cap, f);
    if (f)
        fclose(f);
    if (n <= 0 || lf.line[n - 1] != '\n')
        return NULL;
    *next = lf.off + n;
    return lf.line;
}

/* Fills a scan buffer with a label (or, L NULL, with the status alone); returns its status. */
static DWORD fill(scanner *s, block *b, const label *L, DWORD status, DWORD id, DWORD timeout)
{
    SCAN_BUFFER *sb = (SCAN_BUFFER *)b->p;
    struct timeval tv;
    struct tm tm;
    char src[32];
    memset((uint8_t *)sb + 4, 0, HDR - 4);
    sb->si.dwUsed = HDR;
    sb->dwDataBuffSize = b->cap;
    sb->dwOffsetDataBuff = HDR;
    sb->dwOffsetAuxDataBuff = b->auxoff;
    sb->dwTimeout = timeout;
    sb->bText = b->text;
    sb->dwRequestID = id;
    if (L) {
        size_t n = b->text ? to_utf16(L->data, L->dlen, NULL) : L->dlen;
        if (n > b->cap || L->alen > b->auxcap) {
            status = E_SCN_BUFFERTOOSMALL;
        } else {
            uint8_t *d = b->p + HDR;
            if (b->text) {
                to_utf16(L->data, L->dlen, (uint16_t *)d);
                ((uint16_t *)d)[n] = 0;
            } else {
                memcpy(d, L->data, n);
            }
            memcpy(b->p + b->auxoff, L->aux, L->alen);
            sb->dwDataLength = (DWORD)n;
            sb->dwLabelType = (DWORD)L->type;
            sb->blsMultiPart = L->alen != 0;
            sb->dwNumRemaining = L->parts;
            sb->dwAuxDataLength = (DWORD)L->alen;
            sb->dwAuxDataFormat = L->alen ? L->afmt : AUX_NONE;
            sb->si.dwUsed = L->alen ? b->auxoff + (DWORD)L->alen : HDR + (DWORD)(b->text ? 2 * n + 2 : n);
        }
    }
    if (L)
        tv = L->tv;
    else
        gettimeofday(&tv, NULL);
    localtime_r(&tv.tv_sec, &tm);
    uint16_t t[8] = { (uint16_t)(tm.tm_year + 1900), (uint16_t)(tm.tm_mon + 1), (uint16_t)tm.tm_wday,
                      (uint16_t)tm.tm_mday, (uint16_t)tm.tm_hour, (uint16_t)tm.tm_min,
                      (uint16_t)tm.tm_sec, (uint16_t)(tv.tv_usec / 1000) };
    memcpy(sb->TimeStamp, t, sizeof t);
    snprintf(src, sizeof src, "%s%s", devs[s->dev].name, L ? decoder_names[L->type] : "");
    for (int i = 0; src[i]; i++)
        sb->szSource[i] = (uint8_t)src[i];
    sb->dwStatus = status;
    return status;
}

/* ---- Status events, reads ---- */

static void status(scanner *s, DWORD type, DWORD state)     /* with mu held */
{
    if (type == EV_STATE_CHANGE) {
        if (state == s->state)
            return;
        s->state = state;
    }
    if (s->sn == SMAX)
        memmove(s->st[0], s->st[1], sizeof s->st[0] * --s->sn);
    s->st[s->sn][0] = type;
    s->st[s->sn++][1] = state;
    stub_event_set(s->st_ev);
    pthread_cond_broadcast(&cv);
}

/* Ends the pending read with a label or a status. */
static void complete(scanner *s, const label *L, DWORD result)
{
    if (s->rd.b)
        result = fill(s, s->rd.b, L, result, s->rd.id, s->rd.timeout);
    if (s->rd.kind == RD_WAIT) {
        s->rd.result = result;
        s->rd.done = 1;                 /* SCAN_ReadLabelWait_W collects it */
    } else {
        stub_event_set(s->rd.ev);
        s->rd.kind = RD_NONE;
    }
    status(s, EV_STATE_CHANGE, L && s->buffering ? ST_READY : ST_IDLE);
    pthread_cond_broadcast(&cv);
}

/* Gives the pending read a label (buffered first, else from the file), buffers what is read
 * meanwhile, and times the read out. With mu held. */
static void serve(scanner *s)
{
    long next;
    char *line;
    if (s->qn < QMAX)
        s->full_told = 0;
    for (;;) {
        int reading = s->rd.kind && !s->rd.done;
        if (reading && s->qn) {
            label *L = s->q[0];
            memmove(s->q, s->q + 1, sizeof s->q[0] * --s->qn);
            complete(s, L, SUCCESS);
            free_label(L);
            continue;
        }
        if (!reading && !(s->buffering && !s->paused))
            break;
        if (!(line = peek_line(&next)))
            break;
        if (!reading && s->qn == QMAX) {
            if (!s->full_told)
                status(s, EV_READ_BUFFER_FULL, s->state);
            s->full_told = 1;
            break;
        }
        lf.off = next;
        label *L = parse(line, s->dev);
        if (!L)
            continue;
        if (reading) {
            complete(s, L, SUCCESS);
            free_label(L);
        } else {
            s->q[s->qn++] = L;
            status(s, EV_STATE_CHANGE, ST_READY);
        }
    }
    if (s->rd.kind && !s->rd.done && s->rd.end && now_ms() >= s->rd.end)
        complete(s, NULL, E_SCN_READTIMEOUT);
}

static void *worker(void *arg)
{
    pthread_mutex_lock(&mu);
    for (;;) {
        int open = 0;
        for (int i = 0; i < MAX_OPEN; i++)
            if (sc[i].h) {
                open = 1;
                if (sc[i].enabled)
                    serve(&sc[i]);
            }
        if (!open)
            break;
        wait_ms(POLL_MS);
    }
    worker_on = 0;
    pthread_mutex_unlock(&mu);
    return arg;
}

static void clear_buffered(scanner *s)
{
    while (s->qn)
        free_label(s->q[--s->qn]);
    while (s->gn)
        low_free(s->given[--s->gn]);
}

/* Cancels the pending read; a waiting reader is let go before this returns. */
static void cancel_read(scanner *s)
{
    if (s->rd.kind && !s->rd.done)
        complete(s, NULL, E_SCN_READCANCELLED);
    while (s->rd.kind == RD_WAIT)
        pthread_cond_wait(&cv, &mu);
}

/* Validates and records a read; answers SUCCESS or why not. With mu held. */
static DWORD submit(scanner *s, void *buf, int kind, HANDLE ev, DWORD timeout)
{
    block *b = find_block(buf);
    if (!s)
        return E_SCN_INVALIDHANDLE;
    if (!buf)
        return E_SCN_NULLPTR;
    if (!b || !b->scan)
        return E_SCN_INVALIDSCANBUFFER;
    if (!s->enabled)
        return E_SCN_NOTENABLED;
    if (s->rd.kind)
        return E_SCN_READPENDING;
    s->rd.kind = kind;
    s->rd.done = 0;
    s->rd.b = b;
    s->rd.ev = ev;
    s->rd.id = next_request++;
    s->rd.timeout = timeout;
    s->rd.end = timeout ? now_ms() + timeout : 0;
    status(s, EV_STATE_CHANGE, ST_WAITING);
    serve(s);
    return SUCCESS;
}

DWORD SCAN_ReadLabelWait_W(HANDLE h, void *lpScanBuffer, DWORD dwTimeOut)
{
    pthread_mutex_lock(&mu);
    scanner *s = get(h);
    DWORD r = submit(s, lpScanBuffer, RD_WAIT, 0, dwTimeOut);
    if (r == SUCCESS) {
        while (!s->rd.done)
            pthread_cond_wait(&cv, &mu);
        r = s->rd.result;
        s->rd.kind = RD_NONE;
        pthread_cond_broadcast(&cv);
    }
    pthread_mutex_unlock(&mu);
    return r;
}

DWORD SCAN_ReadLabelEvent_W(HANDLE h, void *lpScanBuffer, HANDLE hEvent, DWORD dwTimeOut, DWORD *lpdwRequestID)
{
    DWORD r;
    pthread_mutex_lock(&mu);
    scanner *s = get(h);
    if (s && (!hEvent || !lpdwRequestID))
        r = E_SCN_NULLPTR;
    else if ((r = submit(s, lpScanBuffer, RD_EVENT, hEvent, dwTimeOut)) == SUCCESS)
        *lpdwRequestID = s->rd.id;   /* also when the read was served at once */
    pthread_mutex_unlock(&mu);
    return r;
}

DWORD SCAN_CancelRead(HANDLE h, DWORD dwRequestID)
{
    DWORD r = E_SCN_READNOTPENDING;
    pthread_mutex_lock(&mu);
    scanner *s = get(h);
    if (!s)
        r = E_SCN_INVALIDHANDLE;
    else if (s->rd.kind && !s->rd.done && s->rd.id == dwRequestID) {
        complete(s, NULL, E_SCN_READCANCELLED);
        r = SUCCESS;
    } else if (s->buffering && s->rd.id == dwRequestID) {
        r = SUCCESS;    /* buffering: the read ended just before; pause and stop take it as cancelled */
    }
    pthread_mutex_unlock(&mu);
    return r;
}

/* ---- Enumeration, open, enable ---- */

static DWORD find_fill(SCAN_FINDINFO *fi, int slot)
{
    int d = finds[slot] - 1;
    if (d >= DEVICE_COUNT)
        return E_SCN_NOMOREITEMS;
    finds[slot]++;
    memset((uint8_t *)fi + sizeof fi->si, 0, sizeof *fi - sizeof fi->si);
    fi->si.dwUsed = sizeof *fi;
    strcpy(fi->szDeviceName, devs[d].name);
    strcpy(fi->szPortName, devs[d].port);
    strcpy(fi->szFriendlyName, devs[d].friendly);
    strcpy(fi->szRegistryBasePath, devs[d].registry);
    fi->dwDeviceType = devs[d].type;
    fi->dwDeviceModel = devs[d].model;
    return SUCCESS;
}

#define FIND_BASE 0x7F00
DWORD SCAN_FindFirst_W(SCAN_FINDINFO *fi, HANDLE *phFind)
{
    DWORD r = E_SCN_NOTENOUGHMEMORY;
    if (!fi || !phFind)
        return E_SCN_NULLPTR;
    if (fi->si.dwAllocated < sizeof *fi)
        return E_SCN_STRUCTSIZE;
    pthread_mutex_lock(&mu);
    for (int i = 0; i < MAX_FIND; i++)
        if (!finds[i]) {
            finds[i] = 1;
            *phFind = FIND_BASE + i;
            r = find_fill(fi, i);
            break;
        }
    pthread_mutex_unlock(&mu);
    return r;
}

DWORD SCAN_FindNext_W(SCAN_FINDINFO *fi, HANDLE hFind)
{
    DWORD r = E_SCN_INVALIDHANDLE;
    HANDLE i = hFind - FIND_BASE;
    if (!fi)
        return E_SCN_NULLPTR;
    if (fi->si.dwAllocated < sizeof *fi)
        return E_SCN_STRUCTSIZE;
    pthread_mutex_lock(&mu);
    if (i >= 0 && i < MAX_FIND && finds[i])
        r = find_fill(fi, (int)i);
    pthread_mutex_unlock(&mu);
    return r;
}

DWORD SCAN_FindClose(HANDLE hFind)
{
    HANDLE i = hFind - FIND_BASE;
    DWORD r = E_SCN_INVALIDHANDLE;
    pthread_mutex_lock(&mu);
    if (i >= 0 && i < MAX_FIND && finds[i]) {
        finds[i] = 0;
        r = SUCCESS;
    }
    pthread_mutex_unlock(&mu);
    return r;
}

DWORD SCAN_Open(const char *name, HANDLE *ph)
{
    int d, i = MAX_OPEN, others = 0;
    if (!name || !ph)
        return E_SCN_NULLPTR;
    for (d = 0; d < DEVICE_COUNT; d++)         /* "SCN1:", or "SCN1" */
        if (!strcasecmp(name, devs[d].name) ||
            (strlen(name) == 4 && !strncasecmp(name, devs[d].name, 4)))
            break;
    if (d == DEVICE_COUNT)
        return E_SCN_INVALIDDEVICE;
    pthread_mutex_lock(&mu);
    for (int j = MAX_OPEN - 1; j >= 0; j--)
        if (!sc[j].h)
            i = j;
        else
            others += sc[j].dev == d;
    if (i == MAX_OPEN) {
        pthread_mutex_unlock(&mu);
        return E_SCN_ALREADYINUSE;
    }
    if (!others) {                              /* a scanner opened afresh starts from defaults */
        memset(&prm[d], 0, sizeof prm[d]);
        prm[d].enabled = devs[d].supported;
    }
    scanner *s = &sc[i];
    memset(s, 0, sizeof *s);
    s->dev = d;
    s->state = ST_STOPPED;
    s->st_ev = CreateEvent(NULL, 1, 0, NULL);
    s->h = *ph = next_handle++;
    if (!worker_on) {
        pthread_t t;
        pthread_attr_t a;
        pthread_attr_init(&a);
        pthread_attr_setdetachstate(&a, PTHREAD_CREATE_DETACHED);
        worker_on = pthread_create(&t, &a, worker, NULL) == 0;
    }
    pthread_mutex_unlock(&mu);
    return SUCCESS;
}

static DWORD disable(scanner *s)                /* with mu held */
{
    if (!s->enabled)
        return E_SCN_NOTENABLED;
    cancel_read(s);
    clear_buffered(s);
    s->buffering = s->paused = 0;
    s->enabled = 0;
    s->gen++;
    s->state = ST_STOPPED;
    s->sn = 0;
    EventModify(s->st_ev, 2);
    pthread_cond_broadcast(&cv);
    return SUCCESS;
}

DWORD SCAN_Close(HANDLE h)
{
    pthread_mutex_lock(&mu);
    scanner *s = get(h);
    if (s) {
        disable(s);
        clear_buffered(s);
        CloseHandle(s->st_ev);
        s->h = 0;
        pthread_cond_broadcast(&cv);
    }
    pthread_mutex_unlock(&mu);
    return s ? SUCCESS : E_SCN_INVALIDHANDLE;
}

DWORD SCAN_Enable(HANDLE h)
{
    DWORD r = SUCCESS;
    pthread_mutex_lock(&mu);
    scanner *s = get(h);
    if (!s)
        r = E_SCN_INVALIDHANDLE;
    else if (s->enabled)
        r = E_SCN_ALREADYENABLED;
    else {
        s->enabled = 1;
        status(s, EV_STATE_CHANGE, ST_IDLE);
    }
    pthread_mutex_unlock(&mu);
    return r;
}

DWORD SCAN_Disable(HANDLE h)
{
    pthread_mutex_lock(&mu);
    scanner *s = get(h);
    DWORD r = s ? disable(s) : E_SCN_INVALIDHANDLE;
    pthread_mutex_unlock(&mu);
    return r;
}

static DWORD trigger(HANDLE h, DWORD *p, int set)
{
    pthread_mutex_lock(&mu);
    scanner *s = get(h);
    if (s && p) {
        if (set)
            s->trigger = *p != 0;
        else
            *p = s->trigger;
    }
    pthread_mutex_unlock(&mu);
    return !s ? E_SCN_INVALIDHANDLE : !p ? E_SCN_NULLPTR : SUCCESS;
}

DWORD SCAN_GetSoftTrigger(HANDLE h, DWORD *p) { return trigger(h, p, 0); }
DWORD SCAN_SetSoftTrigger(HANDLE h, DWORD *p) { return trigger(h, p, 1); }

/* ---- Buffered reads ---- */

enum { B_START, B_PAUSE, B_RESUME, B_STOP, B_CLEAR };
static DWORD buffering(HANDLE h, int op, const BUFFERED_READ_PARAMS *p)
{
    DWORD r = SUCCESS;
    pthread_mutex_lock(&mu);
    scanner *s = get(h);
    if (!s)
        r = E_SCN_INVALIDHANDLE;
    else if (op == B_START) {
        if (!p)
            r = E_SCN_NULLPTR;
        else if (p->si.dwAllocated < 12)
            r = E_SCN_STRUCTSIZE;
        else if (!s->enabled)
            r = E_SCN_NOTENABLED;
        else if (s->buffering)
            r = E_SCN_ALREADYSTARTED;
        else {
            clear_buffered(s);
            s->buffering = 1;
            s->paused = 0;
            s->buf_text = p->bText != 0;
        }
    } else if (op == B_CLEAR)
        clear_buffered(s);
    else if (!s->buffering)
        r = E_SCN_NOTSTARTED;
    else if (op == B_STOP) {
        clear_buffered(s);
        s->buffering = s->paused = 0;
    } else
        s->paused = op == B_PAUSE;
    pthread_cond_broadcast(&cv);
    pthread_mutex_unlock(&mu);
    return r;
}

DWORD SCAN_StartBufferingReads(HANDLE h, const BUFFERED_READ_PARAMS *p) { return buffering(h, B_START, p); }
DWORD SCAN_PauseBufferingReads(HANDLE h) { return buffering(h, B_PAUSE, NULL); }
DWORD SCAN_ResumeBufferingReads(HANDLE h) { return buffering(h, B_RESUME, NULL); }
DWORD SCAN_StopBufferingReads(HANDLE h) { return buffering(h, B_STOP, NULL); }
DWORD SCAN_ClearBufferedReads(HANDLE h) { return buffering(h, B_CLEAR, NULL); }

DWORD SCAN_GetBufferedReadCount(HANDLE h, DWORD *lpdwLabelCount)
{
    pthread_mutex_lock(&mu);
    scanner *s = get(h);
    if (s && lpdwLabelCount)
        *lpdwLabelCount = (DWORD)s->qn;
    pthread_mutex_unlock(&mu);
    return !s ? E_SCN_INVALIDHANDLE : !lpdwLabelCount ? E_SCN_NULLPTR : SUCCESS;
}

/* Without a buffer: the bytes and count needed. With one: as many label addresses (4 bytes each,
 * SCAN_BUFFERs that stay valid until the next such call, clear, stop or close) as fit and are
 * asked for, taken off the queue. */
DWORD SCAN_GetBufferedReads(HANDLE h, void *lpBuffer, DWORD *lpdwBufferSize, DWORD *lpdwLabelCount)
{
    DWORD r = SUCCESS, n = 0;
    pthread_mutex_lock(&mu);
    scanner *s = get(h);
    if (!s)
        r = E_SCN_INVALIDHANDLE;
    else if (!lpdwBufferSize || !lpdwLabelCount)
        r = E_SCN_NULLPTR;
    else if (!s->buffering)
        r = E_SCN_NOTSTARTED;
    else if (!lpBuffer) {
        *lpdwBufferSize = 4 * (DWORD)s->qn;
        *lpdwLabelCount = (DWORD)s->qn;
    } else {
        while (s->gn)
            low_free(s->given[--s->gn]);
        while (n < (DWORD)s->qn && n < *lpdwLabelCount && n < *lpdwBufferSize / 4) {
            label *L = s->q[n];
            DWORD cap = s->buf_text ? (DWORD)to_utf16(L->data, L->dlen, NULL) : (DWORD)L->dlen;
            block *b = scan_block(s->buf_text, cap ? cap : 1, (DWORD)L->alen);
            if (!b) {
                r = E_SCN_NOTENOUGHMEMORY;
                break;
            }
            fill(s, b, L, SUCCESS, 0, 0);
            uint32_t addr = (uint32_t)(uintptr_t)b->p;
            memcpy((uint8_t *)lpBuffer + 4 * n, &addr, 4);
            s->given[s->gn++] = b;
            free_label(L);
            n++;
        }
        s->qn -= (int)n;
        memmove(s->q, s->q + n, sizeof s->q[0] * s->qn);
        *lpdwLabelCount = n;
        *lpdwBufferSize = 4 * n;
    }
    pthread_mutex_unlock(&mu);
    return r;
}

/* ---- Parameters: each block starts with STRUCT_INFO and is kept as bytes ---- */

/* The block at offset off of the scanner's params: Get copies it into the caller's dwAllocated
 * bytes, Set keeps them (up to PARAM_MAX bytes). */
static DWORD param(HANDLE h, size_t off, void *p, int set, int need_enabled)
{
    STRUCT_INFO *si = p;
    DWORD r = SUCCESS;
    pthread_mutex_lock(&mu);
    scanner *s = get(h);
    if (!s)
        r = E_SCN_INVALIDHANDLE;
    else if (!p)
        r = E_SCN_NULLPTR;
    else if (si->dwAllocated < sizeof *si)
        r = E_SCN_STRUCTSIZE;
    else if (set && need_enabled && !s->enabled)
        r = E_SCN_NOTENABLED;
    else {
        uint8_t *store = (uint8_t *)&prm[s->dev] + off;
        DWORD n = si->dwAllocated < PARAM_MAX ? si->dwAllocated : PARAM_MAX;
        if (set)
            memcpy(store + 8, (uint8_t *)p + 8, n - 8);
        else {
            memcpy((uint8_t *)p + 8, store + 8, n - 8);
            si->dwUsed = n;
        }
        if (off == offsetof(params, reader) && n >= 12) {   /* dwReaderType: the scanner's own */
            DWORD t = devs[s->dev].reader_type;
            memcpy(set ? store + 8 : (uint8_t *)p + 8, &t, 4);
        }
    }
    pthread_mutex_unlock(&mu);
    return r;
}

DWORD SCAN_GetScanParameters_W(HANDLE h, void *p) { return param(h, offsetof(params, scan), p, 0, 0); }
DWORD SCAN_SetScanParameters_W(HANDLE h, void *p) { return param(h, offsetof(params, scan), p, 1, 0); }
DWORD SCAN_GetUPCEANParams(HANDLE h, void *p) { return param(h, offsetof(params, upcean), p, 0, 0); }
DWORD SCAN_SetUPCEANParams(HANDLE h, void *p) { return param(h, offsetof(params, upcean), p, 1, 0); }
DWORD SCAN_GetReaderParams(HANDLE h, void *p) { return param(h, offsetof(params, reader), p, 0, 0); }
DWORD SCAN_SetReaderParams(HANDLE h, void *p) { return param(h, offsetof(params, reader), p, 1, 0); }
DWORD SCAN_GetInterfaceParams(HANDLE h, void *p) { return param(h, offsetof(params, iface), p, 0, 0); }
DWORD SCAN_SetInterfaceParams(HANDLE h, void *p) { return param(h, offsetof(params, iface), p, 1, 1); }

static DWORD decoder_param(HANDLE h, const uint8_t *id, void *p, int set)
{
    if (!id)
        return E_SCN_NULLPTR;
    if (*id < 1 || *id > DECODER_LAST)
        return stub_device_of(h) < 0 ? E_SCN_INVALIDHANDLE : E_SCN_INVALIDARG;
    return param(h, offsetof(params, decoder) + (size_t)*id * PARAM_MAX, p, set, 0);
}

DWORD SCAN_GetDecoderParams(HANDLE h, const uint8_t *id, void *p) { return decoder_param(h, id, p, 0); }
DWORD SCAN_SetDecoderParams(HANDLE h, const uint8_t *id, void *p) { return decoder_param(h, id, p, 1); }

enum { L_SUPPORTED, L_ENABLED, L_SET };
static DWORD decoders(HANDLE h, DECODER_LIST *l, int op)
{
    DWORD r = SUCCESS, i;
    pthread_mutex_lock(&mu);
    scanner *s = get(h);
    if (!s)
        r = E_SCN_INVALIDHANDLE;
    else if (!l)
        r = E_SCN_NULLPTR;
    else if (op == L_SET) {
        uint16_t set = 0;
        if (l->dwDecoderCount > sizeof l->byList || l->si.dwAllocated < 12 + l->dwDecoderCount)
            r = E_SCN_STRUCTSIZE;
        for (i = 0; !r && i < l->dwDecoderCount; i++) {
            if (l->byList[i] < 1 || l->byList[i] > DECODER_LAST ||
                !(devs[s->dev].supported & (1u << l->byList[i])))
                r = E_SCN_INVALIDARG;
            set |= (uint16_t)(1u << (l->byList[i] & 15));
        }
        if (!r)
            prm[s->dev].enabled = set;
    } else {
        uint16_t set = op == L_SUPPORTED ? devs[s->dev].supported : prm[s->dev].enabled;
        DWORD n = 0, room = l->si.dwAllocated < 12 ? 0 : l->si.dwAllocated - 12;
        for (i = 1; i <= DECODER_LAST; i++)
            n += (set >> i) & 1;
        if (l->si.dwAllocated < 12 + n)
            r = E_SCN_STRUCTSIZE;
        else {
            memset(l->byList, 0, room < sizeof l->byList ? room : sizeof l->byList);
            l->dwDecoderCount = 0;
            for (i = 1; i <= DECODER_LAST; i++)
                if (set & (1u << i))
                    l->byList[l->dwDecoderCount++] = (uint8_t)i;
            l->si.dwUsed = 12 + n;
        }
    }
    pthread_mutex_unlock(&mu);
    return r;
}

DWORD SCAN_GetSupportedDecoders(HANDLE h, DECODER_LIST *l) { return decoders(h, l, L_SUPPORTED); }
DWORD SCAN_GetEnabledDecoders(HANDLE h, DECODER_LIST *l) { return decoders(h, l, L_ENABLED); }
DWORD SCAN_SetEnabledDecoders(HANDLE h, DECODER_LIST *l) { return decoders(h, l, L_SET); }

/* ---- Status ---- */

static DWORD put_status(void *out, DWORD size, DWORD type, DWORD state, DWORD *actual)
{
    SCAN_STATUS st = { { 0, 0 }, type, state, 0, 0, 0 };
    DWORD n = size < sizeof st ? size : sizeof st;
    memcpy(&st.si.dwAllocated, out, 4);
    st.si.dwUsed = n;
    memcpy(out, &st, n);
    if (actual)
        *actual = n;
    return SUCCESS;
}

static DWORD ioctl(scanner *s, DWORD code, void *out, DWORD outSize, DWORD *actual)
{
    if (!s)
        return E_SCN_INVALIDHANDLE;
    if (code == IOCTL_GET_EVENT) {
        if (!out || outSize < 4)
            return E_SCN_BUFFERSIZEOUT;
        DWORD ev = (DWORD)s->st_ev;
        memcpy(out, &ev, 4);
        if (actual)
            *actual = 4;
        return SUCCESS;
    }
    if (code != IOCTL_WAIT_EVENT)
        return E_SCN_INVALIDIOCTRL;
    if (!out || outSize < 20)
        return E_SCN_BUFFERSIZEOUT;
    HANDLE h = s->h;
    unsigned gen = s->gen;
    /* In slices, ending as soon as the scanner is disabled or closed. */
    while (s->h == h && s->enabled && s->gen == gen && !s->sn)
        wait_ms(100);
    if (s->h != h || !s->enabled || s->gen != gen)
        return E_SCN_NOTENABLED;
    DWORD type = s->st[0][0], state = s->st[0][1];
    memmove(s->st[0], s->st[1], sizeof s->st[0] * --s->sn);
    if (!s->sn)
        EventModify(s->st_ev, 2);
    return put_status(out, outSize, type, state, actual);
}

DWORD SCAN_Ioctl(HANDLE h, int32_t dwIoctlCode, void *lpvInBuf, DWORD dwInBufSize, void *lpvOutBuf,
                 DWORD dwOutBufSize, DWORD *lpdwActualOut)
{
    pthread_mutex_lock(&mu);
    DWORD r = ioctl(get(h), (DWORD)dwIoctlCode, lpvOutBuf, dwOutBufSize, lpdwActualOut);
    pthread_mutex_unlock(&mu);
    if (r)
        stub_set_last_error(r);
    return r;
}

DWORD SCAN_GetScanStatus(HANDLE h, SCAN_STATUS *st)
{
    DWORD r;
    pthread_mutex_lock(&mu);
    scanner *s = get(h);
    if (!s)
        r = E_SCN_INVALIDHANDLE;
    else if (!st)
        r = E_SCN_NULLPTR;
    else if (st->si.dwAllocated < 20)
        r = E_SCN_STRUCTSIZE;
    else
        r = put_status(st, st->si.dwAllocated, EV_STATE_CHANGE, s->state, NULL);
    pthread_mutex_unlock(&mu);
    return r;
}
