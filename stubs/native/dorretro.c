/* Stand-in for the ActiveX advert control that Interop.DorreTro serves (an ad service that can't
   be had). A COM object to the runtime: IConnectionPointContainer over connection points for
   IIxraNia_ADEvents only, each keeping a table of advised sinks, and DorreTro_Raise, which calls
   one of the eight events on every advised sink through IIxraNia_ADEvents. */
#include <stdint.h>
#include <string.h>
#include <stdlib.h>

typedef int32_t HRESULT;
typedef struct { uint32_t d1; uint16_t d2, d3; uint8_t d4[8]; } GUID;
typedef struct { void **vtbl; } IUnknown;

#define S_OK 0
#define E_NOTIMPL ((HRESULT)0x80004001)
#define E_NOINTERFACE ((HRESULT)0x80004002)
#define CONNECT_E_NOCONNECTION ((HRESULT)0x80040200)
#define CONNECT_E_ADVISELIMIT ((HRESULT)0x80040201)
#define MAX_SINKS 64
#define MAX_POINTS 64

static const GUID IID_IUnknown = { 0x00000000, 0x0000, 0x0000, { 0xC0, 0, 0, 0, 0, 0, 0, 0x46 } };
static const GUID IID_IConnectionPointContainer = { 0xB196B284, 0xBAB4, 0x101A, { 0xB6, 0x9C, 0x00, 0xAA, 0x00, 0x34, 0x1D, 0x07 } };
static const GUID IID_IConnectionPoint = { 0xB196B286, 0xBAB4, 0x101A, { 0xB6, 0x9C, 0x00, 0xAA, 0x00, 0x34, 0x1D, 0x07 } };
static const GUID IID_IIxraNia_ADEvents = { 0x83491CAB, 0x2349, 0x4107, { 0x85, 0xBF, 0x4C, 0x42, 0xA0, 0x6A, 0x0E, 0x89 } };

typedef struct Control Control;
typedef struct {
    void **vtbl;
    Control *control;
    int refs;
    IUnknown *sinks[MAX_SINKS];
    uint32_t cookies[MAX_SINKS];
} Point;

struct Control {
    void **vtbl;
    int refs;
    uint32_t nextCookie;
    /* Released points are kept, never freed, so the runtime never sees an address used twice. */
    Point *points[MAX_POINTS];
    int pointCount;
};

#define SAME(a, b) (memcmp((a), (b), sizeof(GUID)) == 0)
#define CALL(p, slot, type) ((type)((IUnknown *)(p))->vtbl[slot])

static HRESULT ControlQueryInterface(Control *self, const GUID *iid, void **out)
{
    if (!SAME(iid, &IID_IUnknown) && !SAME(iid, &IID_IConnectionPointContainer)) {
        *out = NULL;
        return E_NOINTERFACE;
    }
    self->refs++;
    *out = self;
    return S_OK;
}
static uint32_t ControlAddRef(Control *self) { return ++self->refs; }
static uint32_t ControlRelease(Control *self) { return --self->refs; }
static HRESULT EnumConnectionPoints(Control *self, void **out) { *out = NULL; return E_NOTIMPL; }
static HRESULT FindConnectionPoint(Control *self, const GUID *iid, Point **out);

static void *ControlVtbl[] = { ControlQueryInterface, ControlAddRef, ControlRelease, EnumConnectionPoints, FindConnectionPoint };

static HRESULT PointQueryInterface(Point *self, const GUID *iid, void **out)
{
    if (!SAME(iid, &IID_IUnknown) && !SAME(iid, &IID_IConnectionPoint)) {
        *out = NULL;
        return E_NOINTERFACE;
    }
    self->refs++;
    *out = self;
    return S_OK;
}
static uint32_t PointAddRef(Point *self) { return ++self->refs; }
static uint32_t PointRelease(Point *self) { return --self->refs; }
static HRESULT GetConnectionInterface(Point *self, GUID *iid) { *iid = IID_IIxraNia_ADEvents; return S_OK; }
static HRESULT GetConnectionPointContainer(Point *self, Control **out)
{
    self->control->refs++;
    *out = self->control;
    return S_OK;
}

/* Keeps the sink's IIxraNia_ADEvents interface, through which the events are called. */
static HRESULT Advise(Point *self, IUnknown *sink, uint32_t *cookie)
{
    void *events;
    HRESULT hr = CALL(sink, 0, HRESULT (*)(void *, const GUID *, void **))(sink, &IID_IIxraNia_ADEvents, &events);
    if (hr != S_OK) return hr;
    for (int i = 0; i < MAX_SINKS; i++) {
        if (!self->sinks[i]) {
            self->sinks[i] = events;
            *cookie = self->cookies[i] = ++self->control->nextCookie;
            return S_OK;
        }
    }
    CALL(events, 2, uint32_t (*)(void *))(events);
    return CONNECT_E_ADVISELIMIT;
}

static HRESULT Unadvise(Point *self, uint32_t cookie)
{
    for (int i = 0; i < MAX_SINKS; i++) {
        if (self->sinks[i] && self->cookies[i] == cookie) {
            CALL(self->sinks[i], 2, uint32_t (*)(void *))(self->sinks[i]);
            self->sinks[i] = NULL;
            return S_OK;
        }
    }
    return CONNECT_E_NOCONNECTION;
}
static HRESULT EnumConnections(Point *self, void **out) { *out = NULL; return E_NOTIMPL; }

static void *PointVtbl[] = { PointQueryInterface, PointAddRef, PointRelease, GetConnectionInterface,
                             GetConnectionPointContainer, Advise, Unadvise, EnumConnections };

/* Hands out the live connection point, or a fresh one once the last was released. */
static HRESULT FindConnectionPoint(Control *self, const GUID *iid, Point **out)
{
    *out = NULL;
    if (!SAME(iid, &IID_IIxraNia_ADEvents)) return CONNECT_E_NOCONNECTION;
    for (int i = 0; i < self->pointCount; i++) {
        if (self->points[i]->refs > 0) {
            self->points[i]->refs++;
            *out = self->points[i];
            return S_OK;
        }
    }
    if (self->pointCount == MAX_POINTS) return E_NOINTERFACE;
    Point *point = calloc(1, sizeof(Point));
    point->vtbl = PointVtbl;
    point->control = self;
    point->refs = 1;
    self->points[self->pointCount++] = point;
    *out = point;
    return S_OK;
}

void *DorreTro_CreateControl(void)
{
    Control *control = calloc(1, sizeof(Control));
    control->vtbl = ControlVtbl;
    control->refs = 1;
    return control;
}

/* Raises event 0..7 (OnActivate, OnClick, OnCreate, OnDblClick, OnDeactivate, OnDestroy,
   OnKeyPress, OnPaint) on every advised sink; key goes to OnKeyPress by reference. Returns how
   many sinks were called. */
int DorreTro_Raise(Control *self, int event, int16_t *key)
{
    int called = 0;
    for (int p = 0; p < self->pointCount; p++) {
        for (int i = 0; i < MAX_SINKS; i++) {
            void *sink = self->points[p]->sinks[i];
            if (!sink) continue;
            if (event == 6)
                CALL(sink, 3 + event, HRESULT (*)(void *, int16_t *))(sink, key);
            else
                CALL(sink, 3 + event, HRESULT (*)(void *))(sink);
            called++;
        }
    }
    return called;
}

/* How many sinks are advised on all connection points. */
int DorreTro_AdvisedCount(Control *self)
{
    int count = 0;
    for (int p = 0; p < self->pointCount; p++)
        for (int i = 0; i < MAX_SINKS; i++)
            count += self->points[p]->sinks[i] != NULL;
    return count;
}

/* How many connection points are handed out and not yet released; the number ever made goes to
   *made. */
int DorreTro_LivePoints(Control *self, int *made)
{
    int live = 0;
    for (int p = 0; p < self->pointCount; p++)
        live += self->points[p]->refs > 0;
    *made = self->pointCount;
    return live;
}
