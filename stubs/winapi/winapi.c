/*
 * Stand-in for the Windows HID API on Linux: exactly the setupapi.dll, hid.dll, kernel32.dll and
 * user32.dll functions that Win32Declarations declares. Built as libsetupapi.so, libhid.so,
 * libkernel32.so and libuser32.so, which Mono finds on LD_LIBRARY_PATH for those DLL names.
 *
 * The one HID device it knows is the thermostat stand-in (stubs/Thermostat), reached over TCP on
 * 127.0.0.1, port THERMOSTAT_STANDIN_PORT (default 38250). On connecting, the stand-in sends six
 * bytes: VID, PID and report length, each 16 bits, low byte first; after that every report is
 * exactly that long, both ways. The device is listed while the stand-in answers, and reads fail
 * with ERROR_DEVICE_NOT_CONNECTED once it has gone. Win32 errors go out through errno, which Mono
 * reads for SetLastError.
 *
 * Plugging in: RegisterDeviceNotificationW watches for the stand-in to appear, however soon after
 * it went, and then posts WM_DEVICECHANGE/DBT_DEVICEARRIVAL to the registered window through the
 * X server (DISPLAY), over an xcb connection of its own that shares no state with Mono's Xlib.
 *
 * Not stood in: user32's LoadCursorFromFileW, which CursorFactory imports; Mono finds no such
 * function here, so the clock screens show the default cursor.
 */
#include <arpa/inet.h>
#include <errno.h>
#include <netinet/in.h>
#include <poll.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <unistd.h>
#include <xcb/xcb.h>

#define ERROR_FILE_NOT_FOUND 2
#define ERROR_INVALID_HANDLE 6
#define ERROR_INSUFFICIENT_BUFFER 122
#define ERROR_NO_MORE_ITEMS 259
#define ERROR_DEVICE_NOT_CONNECTED 1167
#define GENERIC_READ 0x80000000u
#define GENERIC_WRITE 0x40000000u
#define HIDP_STATUS_SUCCESS 0x00110000

typedef struct { uint32_t d1; uint16_t d2, d3; uint8_t d4[8]; } GUID;

typedef struct {
    uint32_t cbSize;
    GUID InterfaceClassGuid;
    uint32_t Flags;
    uintptr_t Reserved;
} SP_DEVICE_INTERFACE_DATA;

typedef struct {
    uint16_t Usage, UsagePage, InputReportByteLength, OutputReportByteLength, FeatureReportByteLength;
    uint16_t Reserved[17];
    uint16_t Counts[10];
} HIDP_CAPS;

static const GUID hidGuid = { 0x4d1e55b2, 0xf16f, 0x11cf, { 0x88, 0xcb, 0x00, 0x11, 0x11, 0x00, 0x00, 0x30 } };

/* One connection to the stand-in; a read handle and a write handle opened one after the other
 * share it, as two handles on one device share the device. */
typedef struct connection {
    int fd;
    int refs;
    int hasReader, hasWriter;
    /* A synchronous handle on Windows completes one write before the next begins. */
    pthread_mutex_t writeLock;
    uint16_t vid, pid, reportLength;
    struct connection *next;
} connection;

typedef struct { int magic; connection *conn; } file_handle;
#define HANDLE_MAGIC 0x48494448

typedef struct { int count; char path[128]; } device_info_set;

static connection *connections = NULL;
static pthread_mutex_t connectionsLock = PTHREAD_MUTEX_INITIALIZER;

static int connect_standin(uint16_t *vid, uint16_t *pid, uint16_t *reportLength)
{
    const char *portText = getenv("THERMOSTAT_STANDIN_PORT");
    int port = portText ? atoi(portText) : 38250;
    struct sockaddr_in addr;
    memset(&addr, 0, sizeof addr);
    addr.sin_family = AF_INET;
    addr.sin_port = htons((uint16_t)port);
    addr.sin_addr.s_addr = htonl(INADDR_LOOPBACK);
    int fd = socket(AF_INET, SOCK_STREAM, 0);
    if (fd < 0)
        return -1;
    uint8_t hello[6];
    size_t got = 0;
    if (connect(fd, (struct sockaddr *)&addr, sizeof addr) == 0) {
        while (got < sizeof hello) {
            ssize_t n = recv(fd, hello + got, sizeof hello - got, 0);
            if (n <= 0)
                break;
            got += (size_t)n;
        }
    }
    if (got < sizeof hello) {
        close(fd);
        return -1;
    }
    *vid = (uint16_t)(hello[0] | hello[1] << 8);
    *pid = (uint16_t)(hello[2] | hello[3] << 8);
    *reportLength = (uint16_t)(hello[4] | hello[5] << 8);
    return fd;
}

static void to_utf8(const uint16_t *wide, char *out, size_t size)
{
    size_t i = 0;
    for (; wide && wide[i] && i + 1 < size; i++)
        out[i] = (char)wide[i];
    out[i] = 0;
}

/* ---- setupapi.dll ---- */

void *SetupDiGetClassDevsW(const GUID *classGuid, const uint16_t *enumerator, void *parent, uint32_t flags)
{
    device_info_set *set = calloc(1, sizeof *set);
    uint16_t vid, pid, reportLength;
    int fd = connect_standin(&vid, &pid, &reportLength);
    if (fd >= 0) {
        close(fd);
        set->count = 1;
        snprintf(set->path, sizeof set->path,
                 "\\\\?\\hid#vid_%04x&pid_%04x#standin#{4d1e55b2-f16f-11cf-88cb-001111000030}", vid, pid);
    }
    return set;
}

int SetupDiDestroyDeviceInfoList(void *set)
{
    free(set);
    return 1;
}

int SetupDiEnumDeviceInterfaces(void *set, void *devInfo, const GUID *classGuid, uint32_t index, SP_DEVICE_INTERFACE_DATA *data)
{
    device_info_set *s = set;
    if ((int)index >= s->count) {
        errno = ERROR_NO_MORE_ITEMS;
        return 0;
    }
    data->InterfaceClassGuid = *classGuid;
    data->Flags = 1;
    data->Reserved = index;
    return 1;
}

int SetupDiGetDeviceInterfaceDetailW(void *set, SP_DEVICE_INTERFACE_DATA *data, void *detail, uint32_t size, uint32_t *required, void *devInfo)
{
    device_info_set *s = set;
    size_t len = strlen(s->path);
    uint32_t need = (uint32_t)(4 + (len + 1) * 2);
    if (required)
        *required = need;
    if (detail == NULL || size < need) {
        errno = ERROR_INSUFFICIENT_BUFFER;
        return 0;
    }
    uint16_t *path = (uint16_t *)((uint8_t *)detail + 4);
    for (size_t i = 0; i <= len; i++)
        path[i] = (uint8_t)s->path[i];
    return 1;
}

/* ---- hid.dll ---- */

void HidD_GetHidGuid(GUID *guid)
{
    *guid = hidGuid;
}

static connection *connection_of(void *handle)
{
    file_handle *h = handle;
    if (h == NULL || h == (void *)-1 || h->magic != HANDLE_MAGIC)
        return NULL;
    return h->conn;
}

int HidD_GetPreparsedData(void *handle, void **data)
{
    connection *c = connection_of(handle);
    if (c == NULL) {
        errno = ERROR_INVALID_HANDLE;
        return 0;
    }
    uint16_t *length = malloc(sizeof *length);
    *length = c->reportLength;
    *data = length;
    return 1;
}

int HidD_FreePreparsedData(void *data)
{
    free(data);
    return 1;
}

int HidP_GetCaps(void *data, HIDP_CAPS *caps)
{
    memset(caps, 0, sizeof *caps);
    caps->UsagePage = 0xff00;
    caps->Usage = 1;
    caps->InputReportByteLength = *(uint16_t *)data;
    caps->OutputReportByteLength = *(uint16_t *)data;
    return HIDP_STATUS_SUCCESS;
}

/* ---- kernel32.dll ---- */

void *CreateFileW(const uint16_t *name, uint32_t access, uint32_t share, void *security, uint32_t disposition, uint32_t flags, void *templ)
{
    char path[256];
    to_utf8(name, path, sizeof path);
    if (strstr(path, "#standin#") == NULL) {
        errno = ERROR_FILE_NOT_FOUND;
        return (void *)-1;
    }
    int reads = (access & GENERIC_READ) != 0, writes = (access & GENERIC_WRITE) != 0;
    pthread_mutex_lock(&connectionsLock);
    connection *c = connections;
    while (c && !((!reads || !c->hasReader) && (!writes || !c->hasWriter)))
        c = c->next;
    if (c == NULL) {
        c = calloc(1, sizeof *c);
        c->fd = connect_standin(&c->vid, &c->pid, &c->reportLength);
        if (c->fd < 0) {
            free(c);
            pthread_mutex_unlock(&connectionsLock);
            errno = ERROR_FILE_NOT_FOUND;
            return (void *)-1;
        }
        pthread_mutex_init(&c->writeLock, NULL);
        c->next = connections;
        connections = c;
    }
    c->refs++;
    c->hasReader |= reads;
    c->hasWriter |= writes;
    pthread_mutex_unlock(&connectionsLock);
    file_handle *h = malloc(sizeof *h);
    h->magic = HANDLE_MAGIC;
    h->conn = c;
    return h;
}

int ReadFile(void *handle, uint8_t *buffer, uint32_t toRead, uint32_t *read, void *overlapped)
{
    connection *c = connection_of(handle);
    uint32_t got = 0;
    if (read)
        *read = 0;
    if (c == NULL) {
        errno = ERROR_INVALID_HANDLE;
        return 0;
    }
    while (got < toRead) {
        ssize_t n = recv(c->fd, buffer + got, toRead - got, 0);
        if (n <= 0) {
            errno = ERROR_DEVICE_NOT_CONNECTED;
            return 0;
        }
        got += (uint32_t)n;
    }
    if (read)
        *read = got;
    return 1;
}

int WriteFile(void *handle, const uint8_t *buffer, uint32_t toWrite, uint32_t *written, void *overlapped)
{
    connection *c = connection_of(handle);
    uint32_t sent = 0;
    if (written)
        *written = 0;
    if (c == NULL) {
        errno = ERROR_INVALID_HANDLE;
        return 0;
    }
    pthread_mutex_lock(&c->writeLock);
    while (sent < toWrite) {
        ssize_t n = send(c->fd, buffer + sent, toWrite - sent, MSG_NOSIGNAL);
        if (n <= 0)
            break;
        sent += (uint32_t)n;
    }
    pthread_mutex_unlock(&c->writeLock);
    if (sent < toWrite) {
        errno = ERROR_DEVICE_NOT_CONNECTED;
        return 0;
    }
    if (written)
        *written = sent;
    return 1;
}

int CloseHandle(void *handle)
{
    connection *c = connection_of(handle);
    if (c == NULL) {
        errno = ERROR_INVALID_HANDLE;
        return 0;
    }
    pthread_mutex_lock(&connectionsLock);
    ((file_handle *)handle)->magic = 0;
    free(handle);
    if (--c->refs == 0) {
        /* Shutting down wakes a read that is still blocked on the connection. */
        shutdown(c->fd, SHUT_RDWR);
        close(c->fd);
        connection **p = &connections;
        while (*p != c)
            p = &(*p)->next;
        *p = c->next;
        pthread_mutex_destroy(&c->writeLock);
        free(c);
    }
    pthread_mutex_unlock(&connectionsLock);
    return 1;
}

/* ---- user32.dll: device notifications ----
 * Registering keeps the recipient window and watches, with the same connect that
 * SetupDiGetClassDevsW uses, whether the thermostat stand-in can be reached: while it is there the
 * watcher holds a connection of its own, whose closing is the unplugging, so a stand-in started
 * again at once still counts as plugged in again. Each change from absent to present posts
 * WM_DEVICECHANGE with DBT_DEVICEARRIVAL to the window, as the X ClientMessage (atom
 * _SWF_PostMessageAtom: handle, message, wParam, lParam) through which Mono's WinForms posts a
 * message; the recipient, Form.Handle, is an X window id. The state at registration is the start,
 * so a thermostat that is already there brings nothing. Unregistering stops the watching. */

#define WM_DEVICECHANGE 0x0219
#define DBT_DEVICEARRIVAL 0x8000

typedef struct {
    xcb_window_t window;
    int fd; /* the held connection while the stand-in is there, else -1 */
    volatile int stop;
    pthread_t watcher;
} notification;

static int standin_connection(void)
{
    uint16_t vid, pid, reportLength;
    return connect_standin(&vid, &pid, &reportLength);
}

static void *watch_standin(void *arg)
{
    notification *n = arg;
    xcb_connection_t *x = xcb_connect(NULL, NULL);
    if (xcb_connection_has_error(x)) {
        xcb_disconnect(x);
        return NULL;
    }
    while (!n->stop) {
        if (n->fd >= 0) {
            struct pollfd watched = { n->fd, POLLIN, 0 };
            char byte;
            if (poll(&watched, 1, 200) > 0 && recv(n->fd, &byte, 1, 0) <= 0) {
                close(n->fd);
                n->fd = -1;
            }
            continue;
        }
        usleep(200000);
        n->fd = standin_connection();
        if (n->fd >= 0) {
            const char *name = "_SWF_PostMessageAtom";
            xcb_intern_atom_reply_t *atom =
                xcb_intern_atom_reply(x, xcb_intern_atom(x, 0, strlen(name), name), NULL);
            xcb_client_message_event_t event;
            memset(&event, 0, sizeof event);
            event.response_type = XCB_CLIENT_MESSAGE;
            event.format = 32;
            event.window = n->window;
            event.type = atom ? atom->atom : XCB_ATOM_NONE;
            event.data.data32[0] = n->window;
            event.data.data32[1] = WM_DEVICECHANGE;
            event.data.data32[2] = DBT_DEVICEARRIVAL;
            xcb_send_event(x, 0, n->window, XCB_EVENT_MASK_NO_EVENT, (const char *)&event);
            xcb_flush(x);
            free(atom);
        }
    }
    xcb_disconnect(x);
    return NULL;
}

void *RegisterDeviceNotificationW(void *recipient, void *filter, uint32_t flags)
{
    notification *n = calloc(1, sizeof *n);
    n->window = (xcb_window_t)(uintptr_t)recipient;
    n->fd = standin_connection();
    pthread_create(&n->watcher, NULL, watch_standin, n);
    return n;
}

int UnregisterDeviceNotification(void *handle)
{
    notification *n = handle;
    n->stop = 1;
    pthread_join(n->watcher, NULL);
    if (n->fd >= 0)
        close(n->fd);
    free(n);
    return 1;
}
