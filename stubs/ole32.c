/*
 * Stand-in for the part of the Windows COM runtime (ole32) that this library needs under Mono:
 * CoCreateInstance, which Mono calls when a ComImport class is created, CoRegisterClassObject,
 * through which the stand-in servers register their class factories, and a native connection
 * point whose advised sinks a server reads back with ConnectionPointSink.
 * Built into libole32.so and found through LD_LIBRARY_PATH.
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

typedef int32_t HRESULT;
typedef struct { uint32_t data1; uint16_t data2, data3; uint8_t data4[8]; } GUID;
typedef struct IUnknown IUnknown;
typedef struct {
    HRESULT (*QueryInterface)(IUnknown *self, const GUID *iid, void **object);
    uint32_t (*AddRef)(IUnknown *self);
    uint32_t (*Release)(IUnknown *self);
} IUnknownVtbl;
struct IUnknown { const IUnknownVtbl *vtbl; };

typedef struct IClassFactory IClassFactory;
typedef struct {
    IUnknownVtbl unknown;
    HRESULT (*CreateInstance)(IClassFactory *self, IUnknown *outer, const GUID *iid, void **object);
    HRESULT (*LockServer)(IClassFactory *self, int lock);
} IClassFactoryVtbl;
struct IClassFactory { const IClassFactoryVtbl *vtbl; };

#define S_OK 0
#define E_NOTIMPL ((HRESULT)0x80004001)
#define E_NOINTERFACE ((HRESULT)0x80004002)
#define E_POINTER ((HRESULT)0x80004003)
#define E_OUTOFMEMORY ((HRESULT)0x8007000E)
#define CLASS_E_CLASSNOTAVAILABLE ((HRESULT)0x80040111)
#define REGDB_E_CLASSNOTREG ((HRESULT)0x80040154)
#define CONNECT_E_NOCONNECTION ((HRESULT)0x80040200)

static const GUID IID_IUnknown = {0x00000000, 0x0000, 0x0000, {0xC0, 0, 0, 0, 0, 0, 0, 0x46}};
static const GUID IID_IClassFactory = {0x00000001, 0x0000, 0x0000, {0xC0, 0, 0, 0, 0, 0, 0, 0x46}};
static const GUID IID_IConnectionPoint = {0xB196B286, 0xBAB4, 0x101A, {0xB6, 0x9C, 0x00, 0xAA, 0x00, 0x34, 0x1D, 0x07}};

/* Class objects registered by CoRegisterClassObject, newest first. */
typedef struct Registration { GUID clsid; IUnknown *factory; struct Registration *next; } Registration;
static Registration *registrations;

HRESULT CoRegisterClassObject(const GUID *clsid, IUnknown *factory, uint32_t context, uint32_t flags, uint32_t *cookie)
{
    Registration *entry = malloc(sizeof *entry);
    if (!entry) return E_OUTOFMEMORY;
    entry->clsid = *clsid;
    entry->factory = factory;
    entry->next = registrations;
    factory->vtbl->AddRef(factory);
    registrations = entry;
    if (cookie) *cookie = (uint32_t)(uintptr_t)entry;
    return S_OK;
}

HRESULT CoCreateInstance(const GUID *clsid, IUnknown *outer, uint32_t context, const GUID *iid, void **object)
{
    if (!object) return E_POINTER;
    *object = NULL;
    for (Registration *entry = registrations; entry; entry = entry->next) {
        if (memcmp(&entry->clsid, clsid, sizeof(GUID)) != 0) continue;
        IClassFactory *factory = NULL;
        HRESULT hr = entry->factory->vtbl->QueryInterface(entry->factory, &IID_IClassFactory, (void **)&factory);
        if (hr < 0) return CLASS_E_CLASSNOTAVAILABLE;
        hr = factory->vtbl->CreateInstance(factory, outer, iid, object);
        factory->vtbl->unknown.Release((IUnknown *)factory);
        return hr;
    }
    return REGDB_E_CLASSNOTREG;
}

/* The connection point: a sink's cookie is its index in sinks plus one; an unadvised slot is NULL. */
typedef struct ConnectionPoint {
    const void *vtbl;
    uint32_t references;
    IUnknown **sinks;
    uint32_t count;
} ConnectionPoint;

static HRESULT point_query_interface(ConnectionPoint *self, const GUID *iid, void **object)
{
    if (memcmp(iid, &IID_IUnknown, sizeof(GUID)) != 0 && memcmp(iid, &IID_IConnectionPoint, sizeof(GUID)) != 0) {
        *object = NULL;
        return E_NOINTERFACE;
    }
    self->references++;
    *object = self;
    return S_OK;
}

static uint32_t point_add_ref(ConnectionPoint *self) { return ++self->references; }

static uint32_t point_release(ConnectionPoint *self)
{
    uint32_t left = --self->references;
    if (left == 0) {
        for (uint32_t i = 0; i < self->count; i++)
            if (self->sinks[i]) self->sinks[i]->vtbl->Release(self->sinks[i]);
        free(self->sinks);
        free(self);
    }
    return left;
}

static HRESULT point_not_implemented(ConnectionPoint *self, void *argument) { return E_NOTIMPL; }

static HRESULT point_advise(ConnectionPoint *self, IUnknown *sink, uint32_t *cookie)
{
    IUnknown **sinks = realloc(self->sinks, (self->count + 1) * sizeof *sinks);
    if (!sinks) return E_OUTOFMEMORY;
    sink->vtbl->AddRef(sink);
    sinks[self->count] = sink;
    self->sinks = sinks;
    *cookie = ++self->count;
    return S_OK;
}

static HRESULT point_unadvise(ConnectionPoint *self, uint32_t cookie)
{
    if (cookie == 0 || cookie > self->count || !self->sinks[cookie - 1]) return CONNECT_E_NOCONNECTION;
    self->sinks[cookie - 1]->vtbl->Release(self->sinks[cookie - 1]);
    self->sinks[cookie - 1] = NULL;
    return S_OK;
}

/* IConnectionPoint: IUnknown, GetConnectionInterface, GetConnectionPointContainer, Advise,
   Unadvise, EnumConnections. */
static const void *point_vtbl[] = {
    (void *)point_query_interface, (void *)point_add_ref, (void *)point_release,
    (void *)point_not_implemented, (void *)point_not_implemented,
    (void *)point_advise, (void *)point_unadvise, (void *)point_not_implemented,
};

/* A new connection point with no sinks, held once by the caller. */
void *ConnectionPointCreate(void)
{
    ConnectionPoint *point = calloc(1, sizeof *point);
    if (!point) return NULL;
    point->vtbl = point_vtbl;
    point->references = 1;
    return point;
}

/* The index-th sink still advised, AddRef'ed for the caller, or NULL past the last one. */
IUnknown *ConnectionPointSink(ConnectionPoint *point, int32_t index)
{
    for (uint32_t i = 0; i < point->count; i++) {
        if (point->sinks[i] && index-- == 0) {
            point->sinks[i]->vtbl->AddRef(point->sinks[i]);
            return point->sinks[i];
        }
    }
    return NULL;
}
