/* Stand-in for the Windows CE kernel calls the library makes (COREDLL.dll), not the real kernel:
 * events (CreateEvent, EventModify, CloseHandle), WaitForSingleObject, WaitForMultipleObjects and
 * a per-thread GetLastError, over one pthread mutex and condition variable. Handles are small
 * numbers (they fit a DWORD, as IOCTL_GET_EVENT hands one out) and are never reused. */
#include <errno.h>
#include <pthread.h>
#include <stdlib.h>
#include <time.h>
#include "scnstub.h"

#define WAIT_OBJECT_0           0u
#define WAIT_TIMEOUT            258u
#define WAIT_FAILED             0xFFFFFFFFu
#define INFINITE                0xFFFFFFFFu
#define ERROR_INVALID_HANDLE    6u
#define ERROR_INVALID_PARAMETER 87u
#define MAXIMUM_WAIT_OBJECTS    64
enum { EVENT_PULSE = 1, EVENT_RESET = 2, EVENT_SET = 3 };

typedef struct event {
    HANDLE h;
    int manual, signaled, waiters, closed;
    unsigned pulses;        /* counts pulses: a waiter that saw the count change was released */
    int pulse_take;         /* an auto-reset pulse not yet taken by a waiter */
    struct event *next;
} event;

static pthread_mutex_t kmu = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t kcv;
static event *events;
static HANDLE next_handle = 0x1000;
static __thread DWORD last_error;

__attribute__((constructor)) static void kernel_init(void)
{
    pthread_condattr_t a;
    pthread_condattr_init(&a);
    pthread_condattr_setclock(&a, CLOCK_MONOTONIC);
    pthread_cond_init(&kcv, &a);
}

DWORD GetLastError(void) { return last_error; }
void stub_set_last_error(DWORD e) { last_error = e; }

/* With kmu held. */
static event *find(HANDLE h)
{
    for (event *e = events; e; e = e->next)
        if (e->h == h)
            return e;
    return NULL;
}

HANDLE CreateEvent(void *lpEventAttributes, DWORD bManualReset, DWORD bInitialState, const char *lpName)
{
    event *e = calloc(1, sizeof *e);
    if (!e)
        return 0;
    e->manual = bManualReset != 0;
    e->signaled = bInitialState != 0;
    pthread_mutex_lock(&kmu);
    e->h = next_handle;
    next_handle += 4;
    e->next = events;
    events = e;
    pthread_mutex_unlock(&kmu);
    return e->h;
}

BOOL EventModify(HANDLE hEvent, int32_t action)
{
    BOOL ok = 1;
    pthread_mutex_lock(&kmu);
    event *e = find(hEvent);
    if (!e) {
        last_error = ERROR_INVALID_HANDLE;
        ok = 0;
    } else if (action == EVENT_SET) {
        e->signaled = 1;
    } else if (action == EVENT_RESET) {
        e->signaled = 0;
    } else if (action == EVENT_PULSE) {
        /* Releases the threads waiting now (an auto-reset event: one of them), then is reset. */
        if (e->waiters) {
            e->pulses++;
            e->pulse_take = !e->manual;
        }
        e->signaled = 0;
    } else {
        last_error = ERROR_INVALID_PARAMETER;
        ok = 0;
    }
    pthread_cond_broadcast(&kcv);
    pthread_mutex_unlock(&kmu);
    return ok;
}

void stub_event_set(HANDLE hEvent) { EventModify(hEvent, EVENT_SET); }

BOOL CloseHandle(HANDLE hObject)
{
    pthread_mutex_lock(&kmu);
    event **p = &events;
    while (*p && (*p)->h != hObject)
        p = &(*p)->next;
    event *e = *p;
    if (e) {
        *p = e->next;
        e->closed = 1;
        if (!e->waiters)        /* else the last waiter frees it */
            free(e);
    } else {
        last_error = ERROR_INVALID_HANDLE;
    }
    pthread_mutex_unlock(&kmu);
    return e != NULL;
}

/* Whether a waiter that started at pulse count `seen` may take the event now. */
static int ready(const event *e, unsigned seen)
{
    return e->signaled || (e->pulses != seen && (e->manual || e->pulse_take));
}

static void take(event *e, unsigned seen)
{
    if (e->manual)
        return;
    if (e->signaled)
        e->signaled = 0;
    else if (e->pulses != seen)
        e->pulse_take = 0;
}

static DWORD wait_objects(DWORD n, const HANDLE *hs, int all, DWORD ms)
{
    event *ev[MAXIMUM_WAIT_OBJECTS];
    unsigned seen[MAXIMUM_WAIT_OBJECTS];
    DWORD r = WAIT_TIMEOUT, i;
    struct timespec end;

    if (n == 0 || n > MAXIMUM_WAIT_OBJECTS || !hs) {
        last_error = ERROR_INVALID_PARAMETER;
        return WAIT_FAILED;
    }
    clock_gettime(CLOCK_MONOTONIC, &end);
    end.tv_sec += ms / 1000;
    end.tv_nsec += (long)(ms % 1000) * 1000000L;
    if (end.tv_nsec >= 1000000000L) {
        end.tv_sec++;
        end.tv_nsec -= 1000000000L;
    }
    pthread_mutex_lock(&kmu);
    for (i = 0; i < n; i++)
        if (!(ev[i] = find(hs[i]))) {
            last_error = ERROR_INVALID_HANDLE;
            pthread_mutex_unlock(&kmu);
            return WAIT_FAILED;
        }
    for (i = 0; i < n; i++) {
        ev[i]->waiters++;
        seen[i] = ev[i]->pulses;
    }
    for (;;) {
        if (all) {
            for (i = 0; i < n && ready(ev[i], seen[i]); i++)
                ;
            if (i == n) {
                for (i = 0; i < n; i++)
                    take(ev[i], seen[i]);
                r = WAIT_OBJECT_0;
                break;
            }
        } else {
            for (i = 0; i < n && !ready(ev[i], seen[i]); i++)
                ;
            if (i < n) {
                take(ev[i], seen[i]);
                r = WAIT_OBJECT_0 + i;
                break;
            }
        }
        if (ms == 0)
            break;
        if (ms == INFINITE)
            pthread_cond_wait(&kcv, &kmu);
        else if (pthread_cond_timedwait(&kcv, &kmu, &end) == ETIMEDOUT)
            ms = 0;             /* one last look, then WAIT_TIMEOUT */
    }
    for (i = 0; i < n; i++)
        if (--ev[i]->waiters == 0 && ev[i]->closed)
            free(ev[i]);        /* closed while waited on: the last waiter frees it */
    pthread_mutex_unlock(&kmu);
    return r;
}

DWORD WaitForSingleObject(HANDLE hHandle, DWORD dwMilliseconds)
{
    return wait_objects(1, &hHandle, 0, dwMilliseconds);
}

DWORD WaitForMultipleObjects(DWORD nCount, const HANDLE *lpHandles, BOOL bWaitAll, DWORD dwMilliseconds)
{
    return wait_objects(nCount, lpHandles, bWaitAll != 0, dwMilliseconds);
}
