/* Stand-in for the scanner driver (SCNAPI32.dll) and the Windows CE kernel calls (COREDLL.dll):
 * what its C files share. Not the real driver: it simulates two scanners for the library's tests. */
#ifndef SCNSTUB_H
#define SCNSTUB_H

#include <stddef.h>
#include <stdint.h>

typedef uint32_t DWORD;
typedef int32_t BOOL;
typedef intptr_t HANDLE;

/* Result codes of the driver, as Symbol.Barcode2.Results numbers them. */
#define SUCCESS                 0x00000000u
#define E_SCN_NOTENOUGHMEMORY   0xA0000005u
#define E_SCN_INVALIDDEVICE     0xA000000Au
#define E_SCN_NOTSTARTED        0xA000000Eu
#define E_SCN_ALREADYSTARTED    0xA000000Fu
#define E_SCN_NOTENABLED        0xA0000010u
#define E_SCN_ALREADYENABLED    0xA0000011u
#define E_SCN_INVALIDIOCTRL     0xA0000012u
#define E_SCN_NULLPTR           0xA0000013u
#define E_SCN_INVALIDARG        0xA0000014u
#define E_SCN_BUFFERSIZEOUT     0xA0000016u
#define E_SCN_STRUCTSIZE        0xA0000017u
#define E_SCN_INVALIDHANDLE     0xA0000019u
#define E_SCN_INVALIDPARAM      0xA000001Au
#define E_SCN_READCANCELLED     0xA000001Du
#define E_SCN_READTIMEOUT       0xA000001Eu
#define E_SCN_READNOTPENDING    0xA000001Fu
#define E_SCN_READPENDING       0xA0000020u
#define E_SCN_BUFFERTOOSMALL    0xA0000021u
#define E_SCN_INVALIDSCANBUFFER 0xA0000022u
#define E_SCN_NOFEEDBACK        0xA0000024u
#define E_SCN_NOTSUPPORTED      0xA0000026u
#define E_SCN_NOMOREITEMS       0xA0000028u
#define E_SCN_ALREADYINUSE      0xA000002Du
#define E_SCN_RSMATTRIBINVALID  0xA000003Au

/* The two simulated scanners. */
enum { DEVICE_IMAGER = 0, DEVICE_LASER = 1, DEVICE_COUNT = 2 };

/* Which simulated scanner an open handle names: DEVICE_IMAGER or DEVICE_LASER, or -1 when the
 * handle is not open. */
int stub_device_of(HANDLE hReader);

/* Non-zero while the scanner behind the handle is enabled. */
int stub_is_enabled(HANDLE hReader);

/* Memory the driver hands out for the caller to free with SCAN_DeallocateBuffer_W (scnapi32.c
 * defines it with the allocator of SCAN_AllocateBuffer_W: zeroed, below 2 GB); NULL when none is
 * left. */
void *stub_alloc(size_t size);

/* Kernel side (kernel.c): events that the driver side creates and signals, and the calling
 * thread's last error. */
HANDLE CreateEvent(void *lpEventAttributes, DWORD bManualReset, DWORD bInitialState, const char *lpName);
BOOL EventModify(HANDLE hEvent, int32_t action);
BOOL CloseHandle(HANDLE hObject);
void stub_event_set(HANDLE hEvent);
void stub_set_last_error(DWORD error);

#endif
