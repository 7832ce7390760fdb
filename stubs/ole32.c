/* Stand-in for Windows' CoCreateInstance (ole32) and for the BeauGauge V2 ActiveX
 * Trial control, so that the interop assembly runs under Mono on Linux. It renders
 * nothing: it keeps the gauge's named items, their values and plots, and fires the
 * control's events to the sinks advised on its connection point. It grants no licence.
 * Build: gcc -shared -fPIC -o stubs/libole32.so stubs/ole32.c */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef int32_t HRESULT;
typedef uint16_t *BSTR;
typedef struct { uint32_t a; uint16_t b, c; uint8_t d[8]; } GUID;
typedef struct Unknown { void **vtbl; } Unknown;
typedef struct Part { void **vtbl; struct Control *control; } Part; /* one of the control's interfaces */
typedef HRESULT (*QueryFn)(void *, const GUID *, void **);
typedef uint32_t (*RefFn)(void *);
#define E_NOTIMPL ((HRESULT)0x80004001)
#define E_NOINTERFACE ((HRESULT)0x80004002)
#define REGDB_E_CLASSNOTREG ((HRESULT)0x80040154)
#define CONNECT_E_NOCONNECTION ((HRESULT)0x80040200)

static const GUID CLSID_Gauge = {0xE6E4F07D, 0x732F, 0x4E80, {0x94, 0x97, 0xBF, 0xD7, 0x40, 0x3D, 0xEE, 0x10}};
static const GUID IID_IUnknown = {0x00000000, 0x0000, 0x0000, {0xC0, 0, 0, 0, 0, 0, 0, 0x46}};
static const GUID IID_Gauge = {0xD9381619, 0xE4E3, 0x4163, {0x94, 0x31, 0xFA, 0x71, 0x15, 0x7A, 0x0F, 0x10}};
static const GUID IID_Events = {0x1F6BC7D1, 0x80A6, 0x44E8, {0xB5, 0x96, 0x3B, 0xA4, 0x4D, 0x52, 0xCD, 0x10}};
static const GUID IID_ConnectionPointContainer = {0xB196B284, 0xBAB4, 0x101A, {0xB6, 0x9C, 0x00, 0xAA, 0x00, 0x34, 0x1D, 0x07}};
static const GUID IID_ConnectionPoint = {0xB196B286, 0xBAB4, 0x101A, {0xB6, 0x9C, 0x00, 0xAA, 0x00, 0x34, 0x1D, 0x07}};

typedef struct Item { BSTR name; double value; int valued, points, capacity; double *plot; struct Item *next; } Item;
typedef struct Sink { Unknown *events; int cookie; struct Sink *next; } Sink;

typedef struct Control {
    Part gauge, container, point; /* _BeauGaugeCtrlTrial, IConnectionPointContainer, IConnectionPoint */
    uint32_t refs;
    int id, cookies;
    Item *items;
    Sink *sinks;
    struct Control *next;
} Control;

static Control *controls;
static int controlCount;

static int same(const GUID *a, const GUID *b) { return !memcmp(a, b, sizeof(GUID)); }
static uint32_t bytes(BSTR s) { return s ? ((uint32_t *)s)[-1] : 0; }

static uint32_t AddRef(Part *p) { return ++p->control->refs; }

static uint32_t Release(Part *p)
{
    Control *c = p->control;
    if (--c->refs) return c->refs;
    for (Control **at = &controls; *at; at = &(*at)->next)
        if (*at == c) { *at = c->next; break; }
    while (c->items) { Item *i = c->items; c->items = i->next; free((uint32_t *)i->name - 1); free(i->plot); free(i); }
    while (c->sinks) { Sink *s = c->sinks; c->sinks = s->next; ((RefFn)s->events->vtbl[2])(s->events); free(s); }
    free(c);
    return 0;
}

static HRESULT Query(Part *self, const GUID *iid, void **out)
{
    Control *c = self->control;
    *out = NULL;
    if (self == &c->point) {
        if (same(iid, &IID_IUnknown) || same(iid, &IID_ConnectionPoint)) *out = self;
    } else if (same(iid, &IID_IUnknown) || same(iid, &IID_Gauge)) *out = &c->gauge;
    else if (same(iid, &IID_ConnectionPointContainer)) *out = &c->container;
    if (!*out) return E_NOINTERFACE;
    AddRef(self);
    return 0;
}

static HRESULT NotImplemented(void) { return E_NOTIMPL; }

/* The item under name, made if new; NULL for an empty name. */
static Item *Find(Control *c, BSTR name)
{
    if (!bytes(name)) return NULL;
    for (Item *i = c->items; i; i = i->next)
        if (bytes(i->name) == bytes(name) && !memcmp(i->name, name, bytes(name))) return i;
    Item *i = calloc(1, sizeof(Item));
    uint32_t *copy = malloc(4 + bytes(name) + 2);
    copy[0] = bytes(name);
    memcpy(copy + 1, name, bytes(name) + 2);
    i->name = (BSTR)(copy + 1);
    i->next = c->items;
    return c->items = i;
}

static void AboutBox(Part *p) { puts("BeauGauge V2 ActiveX Trial: stand-in control (stubs/ole32.c), draws nothing"); fflush(stdout); }
static void SetBackgroundColor(Part *p, int r, int g, int b) {}
static int GetCtrlPtr(Part *p) { return p->control->id; }

static int SetValue(Part *p, BSTR name, double value)
{
    Item *i = Find(p->control, name);
    if (!i) return 0;
    int changed = !i->valued || i->value != value;
    i->value = value;
    i->valued = 1;
    for (Sink *s = p->control->sinks; changed && s; s = s->next) /* ValueChanged */
        ((HRESULT (*)(void *, BSTR, double))s->events->vtbl[7])(s->events, i->name, value);
    return 1;
}

static int AddPlotPoint(Part *p, BSTR name, double x, double y)
{
    Item *i = Find(p->control, name);
    if (!i) return 0;
    if (i->points == i->capacity) i->plot = realloc(i->plot, (i->capacity = 2 * i->capacity + 8) * 2 * sizeof(double));
    i->plot[2 * i->points] = x;
    i->plot[2 * i->points + 1] = y;
    return ++i->points;
}

static int ClearPlot(Part *p)
{
    int removed = 0;
    for (Item *i = p->control->items; i; i = i->next) { removed += i->points; i->points = 0; }
    return removed;
}

static int InitLicense(Part *p, BSTR s1, BSTR s2, BSTR s3, BSTR s4) { return 0; }
static int EnableAbout(Part *p, int show) { return 1; }
static int SetTransparent(Part *p, int transparent) { return 1; }
static int SetDateTime(Part *p, BSTR name, int year, int month, int day, int hour, int minute, int second) { return bytes(name) ? 1 : 0; }
static int SetRange(Part *p, BSTR name, double start, double span, int majorCount) { return bytes(name) ? 1 : 0; }
static int SetBackgroundImage(Part *p, BSTR path, int type) { return 1; }
static int SetFillColor(Part *p, BSTR name, int a1, int r1, int g1, int b1, int a2, int r2, int g2, int b2) { return bytes(name) ? 1 : 0; }

static void *gaugeVtbl[] = {
    Query, AddRef, Release,
    NotImplemented, NotImplemented, NotImplemented, NotImplemented, /* IDispatch */
    AboutBox, SetBackgroundColor, GetCtrlPtr, SetValue, AddPlotPoint, ClearPlot, InitLicense,
    EnableAbout, SetTransparent, SetDateTime, SetRange, SetBackgroundImage, SetFillColor,
};

static HRESULT FindConnectionPoint(Part *p, const GUID *iid, void **out)
{
    *out = NULL;
    if (!same(iid, &IID_Events)) return CONNECT_E_NOCONNECTION;
    return Query(&p->control->point, &IID_ConnectionPoint, out);
}

static void *containerVtbl[] = { Query, AddRef, Release, NotImplemented, FindConnectionPoint };

static HRESULT Advise(Part *p, Unknown *sink, int *cookie)
{
    Control *c = p->control;
    Sink *s = calloc(1, sizeof(Sink)), **end = &c->sinks;
    HRESULT hr = ((QueryFn)sink->vtbl[0])(sink, &IID_Events, (void **)&s->events);
    if (hr) { free(s); return hr; }
    s->cookie = *cookie = ++c->cookies;
    while (*end) end = &(*end)->next;
    *end = s;
    return 0;
}

static HRESULT Unadvise(Part *p, int cookie)
{
    for (Sink **s = &p->control->sinks; *s; s = &(*s)->next)
        if ((*s)->cookie == cookie) {
            Sink *gone = *s;
            *s = gone->next;
            ((RefFn)gone->events->vtbl[2])(gone->events);
            free(gone);
            return 0;
        }
    return CONNECT_E_NOCONNECTION;
}

static void *pointVtbl[] = { Query, AddRef, Release, NotImplemented, NotImplemented, Advise, Unadvise, NotImplemented };

/* Stands in for the mouse: a right click at (x, y) on the control whose GetCtrlPtr() is ctrl. */
void RightClick(int ctrl, int x, int y)
{
    for (Control *c = controls; c; c = c->next)
        for (Sink *s = c->sinks; c->id == ctrl && s; s = s->next)
            ((HRESULT (*)(void *, int, int))s->events->vtbl[8])(s->events, x, y);
}

HRESULT CoCreateInstance(const GUID *clsid, void *outer, uint32_t context, const GUID *iid, void **out)
{
    *out = NULL;
    if (!same(clsid, &CLSID_Gauge)) return REGDB_E_CLASSNOTREG;
    Control *c = calloc(1, sizeof(Control));
    c->gauge = (Part){gaugeVtbl, c};
    c->container = (Part){containerVtbl, c};
    c->point = (Part){pointVtbl, c};
    c->id = ++controlCount;
    c->refs = 1;
    c->next = controls;
    controls = c;
    HRESULT hr = Query(&c->gauge, iid, out);
    Release(&c->gauge);
    return hr;
}
