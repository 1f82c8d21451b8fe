/* Stand-in for the scanner driver (SCNAPI32.dll), not the real driver: the version, device
 * information, remote scanner (RSM) attribute and remote feedback entry points. Each simulated
 * scanner answers from its own description below; the laser keeps its attribute values here. */
#include <pthread.h>
#include <stdio.h>
#include <string.h>
#include <sys/time.h>
#include <time.h>
#include "scnstub.h"

/* The stand-in's own version: Version.Revision reads "major.minor", and the build type is DEBUG
 * when compiled with -DSTUB_DEBUG. */
#define STUB_VERSION_MAJOR 1
#define STUB_VERSION_MINOR 2

enum { BUILD_RELEASE = 0, BUILD_DEBUG = 1 };
enum { T_UNTYPED, T_BYTE, T_CHAR, T_FLAG, T_USHORT, T_STRING, T_ARRAY, T_ACTION };  /* ATTRIB_TYPE */
enum { ATTR_LAST = 39, ATTR_MAX = 64, ATTR_BLOCK = 84 };   /* ATTRIB_NUMBER 1..39; value bytes */

typedef struct { DWORD dwAllocated, dwUsed; } STRUCT_INFO;
typedef struct { int32_t left, top, right, bottom; } RECT;
typedef struct {
    STRUCT_INFO StructInfo;
    DWORD dwSupportedBeamWidths;            /* bits: NARROW 1, WIDE 2 */
    BOOL bAimMode, bDirection, bFeedback;
    DWORD dwSupportedImageFormats;          /* bit 1: JPEG */
    RECT MaxImageRect;
    DWORD dwDPMCapable;
    BOOL bViewfinder, bAdaptiveScanning;
    int32_t dwDocumentCapture;              /* -1 none, 0 unspecified, 1, 2 */
} DEVICE_INFO;
typedef struct {
    STRUCT_INFO StructInfo;
    DWORD dwBeepTime, dwBeepFrequency, dwBeepPattern, dwLedTime, dwLedPattern;
    char szWaveFile[260];
} FEEDBACK_PARAMS;
typedef struct { uint16_t w[8]; } SYSTEMTIME; /* year, month, dayOfWeek, day, hour, min, s, ms */

/* One RSM attribute: STRING values are ASCII text (handed out as UTF-16), ARRAY values hex text
 * (byte elements), the other types take v[]; index 0 current, 1 factory, 2 custom default. */
typedef struct { int num, type, readonly; const char *s[3]; unsigned v[3]; } attr_desc;

typedef struct {
    const char *model, *serial;
    int uuid_serial;        /* SCAN_GetSerialNumber answers; else only SCAN_GetSerialNumberBytes */
    DWORD firmware;         /* 16 bits, decoded by DeviceInfo.GetFirmwareVersion */
    uint8_t hardware[2];    /* major, minor */
    DEVICE_INFO info;
    const attr_desc *attrs; /* a remote scanner has attributes; NULL for none */
} device_desc;

#define LASER_MODEL  "STUB-BTL-200"
#define LASER_SERIAL "BTL0471123"
#define S3(a) { a, a, a }

/* The Bluetooth laser's attributes: numbers 4, 15, 32 and 33 are left out (not supported). */
static const attr_desc laser_attrs[] = {
    { 1, T_STRING, 1, S3(LASER_MODEL) },                        /* MODEL_NUMBER */
    { 2, T_STRING, 1, S3(LASER_SERIAL) },                       /* SERIAL_NUMBER */
    { 3, T_STRING, 1, S3("2021-03-12") },                       /* DATE_OF_MANUFACTURE */
    { 5, T_ARRAY, 0, { "0C1D2E3F4A5B", "0C1D2E3F4A5B", "0C1D2E3F4A5C" } }, /* BT_ADDR */
    { 6, T_FLAG, 0, {0}, { 1, 0, 1 } },                         /* BT_AUTHENTICATION */
    { 7, T_FLAG, 0, {0}, { 0, 0, 1 } },                         /* BT_ENCRYPTION */
    { 8, T_STRING, 0, { "4711", "12345", "0000" } },            /* BT_PINCODE */
    { 9, T_USHORT, 0, {0}, { 300, 30, 60 } },                   /* RECONNECT_ATTEMPTS */
    { 10, T_FLAG, 0, {0}, { 1, 1, 0 } },                        /* BEEP_ON_RECON_ATTEMPT */
    { 11, T_BYTE, 0, {0}, { 2, 0, 1 } },                        /* HID_AUTO_RECON */
    { 12, T_STRING, 0, { "Stub Laser", "BT Laser", "Dock Laser" } }, /* BT_FRIENDLY_NAME */
    { 13, T_FLAG, 0, {0}, { 0, 0, 1 } },                        /* PIN_CODE_TYPE */
    { 14, T_FLAG, 0, {0}, { 1, 0, 0 } },                        /* BT_INQUIRY_MODE */
    { 16, T_FLAG, 0, {0}, { 0, 0, 1 } },                        /* PROXIMITY_ENABLE */
    { 17, T_BYTE, 0, {0}, { 5, 3, 4 } },                        /* PROXIMITY_DISTANCE */
    { 18, T_FLAG, 0, {0}, { 1, 1, 1 } },                        /* PAGING_ENABLE */
    { 19, T_BYTE, 0, {0}, { 3, 0, 7 } },                        /* PAGING_BEEP_SEQ */
    { 20, T_FLAG, 0, {0}, { 1, 1, 0 } },                        /* LOW_BATTERY_IND_EN */
    { 21, T_FLAG, 0, {0}, { 0, 1, 1 } },                        /* SCAN_TRIG_WAKEUP_EN */
    { 22, T_BYTE, 0, {0}, { 1, 1, 2 } },                        /* BLUETOOTH_AUTO_RECON */
    { 23, T_BYTE, 0, {0}, { 2, 1, 3 } },                        /* LOW_BATTERY_IND_CYCLE */
    { 24, T_ACTION, 0, {0}, { 0, 0, 0 } },                      /* PAGING_ACTIVATE */
    { 25, T_STRING, 1, S3("80124") },     /* FIRM_VERSION: what its firmware value decodes to */
    { 26, T_STRING, 1, S3("RSM1") },                            /* DEVICE_CLASS */
    { 27, T_BYTE, 1, {0}, { 0x21, 0x21, 0x21 } },  /* HARDWARE_VERSION: 2.1 as two nibbles */
    { 28, T_BYTE, 0, {0}, { 1, 0, 2 } },                        /* PREFERRED_WIRELESSHOST */
    { 29, T_BYTE, 0, {0}, { 1, 0, 1 } },                        /* SCANLINE_WIDTH */
    { 30, T_ACTION, 0, {0}, { 0, 0, 0 } },                      /* BT_DISCONNECT */
    { 31, T_ACTION, 0, {0}, { 0, 0, 0 } },                      /* BT_UNPAIR */
    { 34, T_BYTE, 0, {0}, { 10, 0, 5 } },                       /* GOOD_SCANS_DELAY */
    { 35, T_FLAG, 0, {0}, { 0, 0, 1 } },                        /* DISABLE_GOOD_DECODE_LED_BEEP */
    { 36, T_FLAG, 0, {0}, { 1, 0, 1 } },                        /* FORCE_PAIRING_SAVE */
    { 37, T_BYTE, 1, {0}, { 2, 0, 0 } },                        /* BATTERY_STATUS */
    { 38, T_USHORT, 1, {0}, { 2400, 2400, 2400 } },             /* BATTERY_CAPACITY */
    { 39, T_BYTE, 1, {0}, { 7, 7, 7 } },                        /* BATTERY_ID */
    { 0 }
};

static const device_desc devices[DEVICE_COUNT] = {
    [DEVICE_IMAGER] = {
        "STUB-IMG-100", "5f1c2a7e-0b3d-4c61-9e2a-7d4b8c0f1a23", 1,
        /* 0x0312: high byte 0x03 starts in the ASCII case and stays there, so FirmwareVersion is
         * the six control characters "\u0003\u0006\u000C\u0002\u0004\u0008". */
        0x0312, { 3, 2 },
        { { 0, 0 }, 0, 1, 0, 0, 1, { 0, 0, 1280, 960 }, 1, 1, 0, 0 },
        NULL },
    [DEVICE_LASER] = {
        LASER_MODEL, LASER_SERIAL, 0,
        /* 0xF261: high byte 0xF2 starts in the numeric case and both bytes keep their top bits
         * set, so each nibble reads as a digit: FirmwareVersion is "248124". */
        0xF261, { 2, 1 },
        { { 0, 0 }, 3, 0, 1, 1, 0, { 0, 0, 0, 0 }, 0, 0, 1, -1 },
        laser_attrs },
};

/* Attribute values as held by the scanner: raw bytes (STRING as UTF-16LE without terminator,
 * USHORT low byte first), per device, attribute number and value kind. */
typedef struct { DWORD len; uint8_t b[ATTR_MAX]; } attr_val;
static attr_val values[DEVICE_COUNT][ATTR_LAST + 1][3];
static int values_ready;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

static DWORD rd32(const uint8_t *p) { DWORD v; memcpy(&v, p, 4); return v; }
static void wr32(uint8_t *p, DWORD v) { memcpy(p, &v, 4); }

static const device_desc *desc_of(HANDLE h)
{
    int dev = stub_device_of(h);
    return dev < 0 ? NULL : &devices[dev];
}

static const attr_desc *attr_of(const device_desc *d, DWORD num)
{
    for (const attr_desc *a = d->attrs; a && a->num; a++)
        if ((DWORD)a->num == num)
            return a;
    return NULL;
}

/* Fills the value table from the descriptions once; called with the lock held. */
static void load_values(void)
{
    if (values_ready)
        return;
    for (int dev = 0; dev < DEVICE_COUNT; dev++)
        for (const attr_desc *a = devices[dev].attrs; a && a->num; a++)
            for (int k = 0; k < 3; k++) {
                attr_val *v = &values[dev][a->num][k];
                if (a->type == T_STRING) {
                    for (v->len = 0; a->s[k][v->len / 2]; v->len += 2) {
                        v->b[v->len] = (uint8_t)a->s[k][v->len / 2];
                        v->b[v->len + 1] = 0;
                    }
                } else if (a->type == T_ARRAY) {
                    unsigned x;
                    for (v->len = 0; sscanf(a->s[k] + 2 * v->len, "%2x", &x) == 1; v->len++)
                        v->b[v->len] = (uint8_t)x;
                } else {
                    v->b[0] = (uint8_t)a->v[k];
                    v->b[1] = (uint8_t)(a->v[k] >> 8);
                    v->len = a->type == T_USHORT ? 2 : 1;
                }
            }
    values_ready = 1;
}

DWORD SCAN_GetVersionRevision(uint8_t *lpRevision, DWORD dwSize)
{
    char rev[16];
    int n = snprintf(rev, sizeof rev, "%d.%d", STUB_VERSION_MAJOR, STUB_VERSION_MINOR);
    if (!lpRevision)
        return E_SCN_NULLPTR;
    if ((DWORD)n + 1 > dwSize)
        return E_SCN_BUFFERTOOSMALL;
    memcpy(lpRevision, rev, n + 1);
    return SUCCESS;
}

DWORD SCAN_GetBuildType(void)
{
#ifdef STUB_DEBUG
    return BUILD_DEBUG;
#else
    return BUILD_RELEASE;
#endif
}

DWORD SCAN_GetFirmwareVersion(HANDLE hReader, DWORD *lpdwFirmwareVersion)
{
    const device_desc *d = desc_of(hReader);
    if (!d)
        return E_SCN_INVALIDHANDLE;
    if (!lpdwFirmwareVersion)
        return E_SCN_NULLPTR;
    *lpdwFirmwareVersion = d->firmware;
    return SUCCESS;
}

DWORD SCAN_GetHardwareVersion(HANDLE hReader, uint8_t *lpVersion)
{
    const device_desc *d = desc_of(hReader);
    if (!d)
        return E_SCN_INVALIDHANDLE;
    if (!lpVersion)
        return E_SCN_NULLPTR;
    memcpy(lpVersion, d->hardware, 2);
    return SUCCESS;
}

/* The serial number as a UTF-16 string the caller frees with SCAN_DeallocateBuffer_W. */
DWORD SCAN_GetSerialNumber(HANDLE hReader, uint16_t **lpSerialNumber)
{
    const device_desc *d = desc_of(hReader);
    size_t n;
    if (!d)
        return E_SCN_INVALIDHANDLE;
    if (!lpSerialNumber)
        return E_SCN_NULLPTR;
    *lpSerialNumber = NULL;
    if (!d->uuid_serial)
        return E_SCN_NOTSUPPORTED;
    n = strlen(d->serial);
    if (!(*lpSerialNumber = stub_alloc((n + 1) * sizeof(uint16_t))))
        return E_SCN_BUFFERTOOSMALL;
    for (size_t i = 0; i <= n; i++)
        (*lpSerialNumber)[i] = (uint8_t)d->serial[i];
    return SUCCESS;
}

DWORD SCAN_GetSerialNumberBytes(HANDLE hReader, uint8_t *lpBuffer, DWORD dwSize)
{
    const device_desc *d = desc_of(hReader);
    if (!d)
        return E_SCN_INVALIDHANDLE;
    if (!lpBuffer)
        return E_SCN_NULLPTR;
    if (strlen(d->serial) + 1 > dwSize)
        return E_SCN_BUFFERTOOSMALL;
    strcpy((char *)lpBuffer, d->serial);
    return SUCCESS;
}

DWORD SCAN_GetDeviceTime(HANDLE hReader, SYSTEMTIME *lpSystemTime)
{
    struct timeval tv;
    struct tm t;
    if (!desc_of(hReader))
        return E_SCN_INVALIDHANDLE;
    if (!lpSystemTime)
        return E_SCN_NULLPTR;
    gettimeofday(&tv, NULL);
    localtime_r(&tv.tv_sec, &t);
    SYSTEMTIME st = { { t.tm_year + 1900, t.tm_mon + 1, t.tm_wday, t.tm_mday, t.tm_hour,
                        t.tm_min, t.tm_sec, tv.tv_usec / 1000 } };
    *lpSystemTime = st;
    return SUCCESS;
}

/* Fills as many whole fields as dwAllocated leaves room for and reports them in dwUsed. */
DWORD SCAN_GetDeviceInfo(HANDLE hReader, DEVICE_INFO *lpDeviceInfo)
{
    const device_desc *d = desc_of(hReader);
    DWORD n;
    if (!d)
        return E_SCN_INVALIDHANDLE;
    if (!lpDeviceInfo)
        return E_SCN_NULLPTR;
    if (lpDeviceInfo->StructInfo.dwAllocated < sizeof(STRUCT_INFO))
        return E_SCN_STRUCTSIZE;
    n = lpDeviceInfo->StructInfo.dwAllocated;
    if (n > sizeof(DEVICE_INFO))
        n = sizeof(DEVICE_INFO);
    n &= ~3u;
    memcpy((uint8_t *)lpDeviceInfo + sizeof(STRUCT_INFO),
           (const uint8_t *)&d->info + sizeof(STRUCT_INFO), n - sizeof(STRUCT_INFO));
    lpDeviceInfo->StructInfo.dwUsed = n;
    return SUCCESS;
}

/* Two-call pattern: the count always comes back; the list is filled when it has room. */
DWORD SCAN_RSMGetSupportedAttributes(HANDLE hReader, int32_t *lpAttribList, DWORD *lpdwCount)
{
    const device_desc *d = desc_of(hReader);
    DWORD n = 0;
    if (!d)
        return E_SCN_INVALIDHANDLE;
    if (!lpdwCount)
        return E_SCN_NULLPTR;
    for (const attr_desc *a = d->attrs; a && a->num; a++)
        n++;
    if (n && (!lpAttribList || *lpdwCount < n)) {
        *lpdwCount = n;
        return E_SCN_BUFFERTOOSMALL;
    }
    for (DWORD i = 0; i < n; i++)
        lpAttribList[i] = d->attrs[i].num;
    *lpdwCount = n;
    return SUCCESS;
}

/* Checks common to get and set; on success *a is the attribute the block names. */
static DWORD rsm_check(HANDLE hReader, const uint8_t *lpAttrib, const attr_desc **a, int *dev)
{
    const device_desc *d = desc_of(hReader);
    if (!d)
        return E_SCN_INVALIDHANDLE;
    if (!d->attrs)
        return E_SCN_NOTSUPPORTED;
    if (!lpAttrib)
        return E_SCN_NULLPTR;
    if (rd32(lpAttrib) < ATTR_BLOCK)
        return E_SCN_STRUCTSIZE;
    if (!(*a = attr_of(d, rd32(lpAttrib + 8))))
        return E_SCN_RSMATTRIBINVALID;
    *dev = (int)(d - devices);
    return SUCCESS;
}

/* Block: size at 0, attribute number at 8, type at 12 (written back), value at 20. STRING and
 * ARRAY: length at 20 (UTF-16 characters with terminator / bytes), buffer address at 24; the
 * array element type goes to 28 after the address has been used (it overlaps its high half). */
DWORD SCAN_RSMGetAttribute(HANDLE hReader, DWORD eReqType, uint8_t *lpAttrib)
{
    const attr_desc *a;
    int dev;
    DWORD rc = rsm_check(hReader, lpAttrib, &a, &dev);
    if (rc != SUCCESS)
        return rc;
    if (eReqType > 2)
        return E_SCN_INVALIDARG;
    pthread_mutex_lock(&lock);
    load_values();
    const attr_val *v = &values[dev][a->num][eReqType];
    wr32(lpAttrib + 12, a->type);
    if (a->type == T_STRING || a->type == T_ARRAY) {
        DWORD need = a->type == T_STRING ? v->len / 2 + 1 : v->len;
        uint8_t *buf;
        memcpy(&buf, lpAttrib + 24, sizeof buf);
        if (!buf || rd32(lpAttrib + 20) < need) {
            rc = E_SCN_BUFFERTOOSMALL;
        } else {
            memcpy(buf, v->b, v->len);
            if (a->type == T_STRING)
                buf[v->len] = buf[v->len + 1] = 0;
            else
                wr32(lpAttrib + 28, T_BYTE);
        }
        wr32(lpAttrib + 20, need);
    } else {
        wr32(lpAttrib + 20, 0);
        memcpy(lpAttrib + 20, v->b, v->len);
    }
    pthread_mutex_unlock(&lock);
    return rc;
}

/* Sets the current value; read-only attributes refuse, ACTION ones are triggered and keep
 * their value. */
DWORD SCAN_RSMSetAttribute(HANDLE hReader, uint8_t *lpAttrib)
{
    const attr_desc *a;
    int dev;
    attr_val nv = { 0 };
    DWORD rc = rsm_check(hReader, lpAttrib, &a, &dev);
    if (rc != SUCCESS)
        return rc;
    if (a->readonly)
        return E_SCN_RSMATTRIBINVALID;
    if (rd32(lpAttrib + 12) != (DWORD)a->type)
        return E_SCN_INVALIDARG;
    if (a->type == T_STRING || a->type == T_ARRAY) {
        DWORD n = rd32(lpAttrib + 20);
        const uint8_t *buf;
        memcpy(&buf, lpAttrib + 24, sizeof buf);
        if (!buf)
            return E_SCN_NULLPTR;
        nv.len = a->type == T_STRING ? 2 * (n - 1) : n;
        if (n < 1 || nv.len > ATTR_MAX)
            return E_SCN_INVALIDARG;
        memcpy(nv.b, buf, nv.len);
    } else {
        nv.len = a->type == T_USHORT ? 2 : 1;
        memcpy(nv.b, lpAttrib + 20, nv.len);
    }
    if (a->type == T_ACTION)
        return SUCCESS;
    pthread_mutex_lock(&lock);
    load_values();
    values[dev][a->num][0] = nv;
    pthread_mutex_unlock(&lock);
    return SUCCESS;
}

DWORD SCAN_DoRemoteFeedback(HANDLE hReader, FEEDBACK_PARAMS *lpFeedbackParams)
{
    const device_desc *d = desc_of(hReader);
    if (!d)
        return E_SCN_INVALIDHANDLE;
    if (!d->attrs)
        return E_SCN_NOFEEDBACK;
    if (!lpFeedbackParams)
        return E_SCN_NULLPTR;
    if (lpFeedbackParams->StructInfo.dwAllocated < sizeof(FEEDBACK_PARAMS))
        return E_SCN_STRUCTSIZE;
    /* The laser plays only the patterns it has: beep patterns 0 to 3 (BEEPPATTERN), single LED
     * bits up to 0x40 or the whole LED patterns 0x80 to 0x91 (LEDPATTERN). */
    DWORD led = lpFeedbackParams->dwLedPattern;
    if (lpFeedbackParams->dwBeepPattern > 3 || led > 0x91 || (led < 0x80 && (led & (led - 1))))
        return E_SCN_INVALIDPARAM;
    return SUCCESS;
}
