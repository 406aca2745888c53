/*
 * Stand-in for the vendor's native terminal library: the settings manager, routing and event
 * notification. Not the vendor's code. One process-wide state holds the default destination,
 * the remember strategy and what it remembered, the enabled connection methods and the access
 * list; discovery and the service list report the stand-in terminals through their callbacks.
 */
#include "terminal.h"
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <pthread.h>
#include <time.h>

typedef void (*DiscoveryCallback)(DiscoveredTerminal *terminals, int *count);
typedef void (*ServiceListCallback)(ServiceInfo *services, int *count);
typedef void (*EventCallback)(EventParam event);

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static Req defaults = { SETTINGS };
static int strategy;                 /* 0 choose every time, 1 remember the service, 2 remember the terminal */
static char remembered[64];          /* strategy 2 */
static char rememberedByService[40][64]; /* strategy 1, by ServiceTypes number */
static unsigned connectionMethods;   /* bit n for ConnectionMethod n; none set means all */
static WhiteDevice accessList[100];
static int accessCount;
static bool showRememberOption, showSettingOption;
static EventCallback eventCallbacks[16];
static int eventCallbackCount;

static const char *LINKS[] = { "", "USB", "LAN", "UART", "BT" };

/* ServiceTypes number of the service a request kind asks for. */
static const int KIND_SERVICES[] = { 0, 6, 7, 4, 5, 11, 17, 13, 16, 8, 14, 19, 24, 10, 26 };

static int link_method(const Terminal *t)
{
    for (int m = 1; m < 5; m++)
        if (!strcmp(t->link, LINKS[m])) return m;
    return 0;
}

static bool on_access_list(const char *sn)
{
    if (!accessCount) return true;
    for (int i = 0; i < accessCount; i++)
        if (!strcmp(accessList[i].sn, sn)) return true;
    return false;
}

static const Terminal *find(const char *sn, const char *link, const char *address)
{
    int count;
    const Terminal *all = terminals(&count);
    for (int i = 0; i < count; i++)
        if ((!sn || !strcmp(all[i].sn, sn)) && (!link || (!strcmp(all[i].link, link) &&
                (!strcmp(all[i].address, address) || !strcmp(address, "AUTO")))))
            return &all[i];
    return NULL;
}

/* The terminal a destination names: SN, else the first of its LAN, USB, UART or Bluetooth addresses
   that a terminal has, else the first terminal that offers the service id named alone. */
static const Terminal *destination(const Req *r, bool *named)
{
    static const char *KEYS[] = { "dest.LAN", "dest.USB", "dest.UART", "dest.BT" };
    int count;
    const Terminal *all = terminals(&count);
    *named = true;
    if (*get(r, "dest.sn")) return find(get(r, "dest.sn"), NULL, NULL);
    bool address = false;
    for (int i = 0; i < 4; i++) {
        const Terminal *t = *get(r, KEYS[i]) ? find(NULL, KEYS[i] + 5, get(r, KEYS[i])) : NULL;
        address |= *get(r, KEYS[i]) != 0;
        if (t) return t;
    }
    for (int i = 0; i < count && !address && *get(r, "dest.serviceId"); i++)
        if (offers(&all[i], get(r, "dest.serviceId"))) return &all[i];
    *named = address || *get(r, "dest.serviceId");
    return NULL;
}

/* The request's own destination, else the settings manager's, else the remembered terminal, else
   the only one there is; then the checks that end an exchange in its error callback. */
const Terminal *route(const Req *r, int *code, const char **msg)
{
    bool named;
    char service[40], serviceId[64];
    int count, kind_service = KIND_SERVICES[r->kind];
    const Terminal *all = terminals(&count), *t;
    pthread_mutex_lock(&lock);
    const Req *source = r;
    t = destination(r, &named);
    if (!named) t = destination(source = &defaults, &named);
    snprintf(serviceId, sizeof serviceId, "%s", get(source, "dest.serviceId"));
    const char *kept = *rememberedByService[kind_service] ? rememberedByService[kind_service] : remembered;
    if (!named && *kept) t = find(kept, NULL, NULL), named = true;
    if (!named) t = count == 1 ? all : NULL;
    bool allowed = t && on_access_list(t->sn);
    pthread_mutex_unlock(&lock);
    if (!t) *code = 1001, *msg = named ? "No stand-in terminal at this destination" : "No destination and no single terminal";
    else if (!offers(t, code_name(SERVICE_TYPES, kind_service, service)) || (*serviceId && !offers(t, serviceId)))
        *code = 1002, *msg = "The terminal does not offer this service";
    else if (!allowed)
        *code = 1003, *msg = "The terminal is not on the access list";
    else
        return t;
    return NULL;
}

void remember(const Req *r, const Terminal *t)
{
    pthread_mutex_lock(&lock);
    if (strategy == 1) strcpy(rememberedByService[KIND_SERVICES[r->kind]], t->sn);
    if (strategy == 2) strcpy(remembered, t->sn);
    pthread_mutex_unlock(&lock);
}

static void forget(const char *sn)
{
    if (!sn || !strcmp(remembered, sn)) remembered[0] = 0;
    for (int i = 0; i < 40; i++)
        if (!sn || !strcmp(rememberedByService[i], sn)) rememberedByService[i][0] = 0;
}

void notify_event(const char *exchangeId, const char *cashier, const char *code, const char *sn)
{
    EventParam e = { 0 };
    time_t now = time(NULL);
    snprintf(e.exchangeIdentification, 64, "%s", exchangeId);
    snprintf(e.cashierIdentification, 64, "%s", cashier);
    snprintf(e.EventToNotifyCode, 64, "%s", code);
    strftime(e.eventTime, 64, "%Y-%m-%dT%H:%M:%S", localtime(&now));
    snprintf(e.initiatingPartyIdentification, 64, "%s", sn);
    pthread_mutex_lock(&lock);
    int count = eventCallbackCount;
    pthread_mutex_unlock(&lock);
    for (int i = 0; i < count; i++) eventCallbacks[i](e);
}

EXPORT Req *CreateEventToNotify(void) { return calloc(1, sizeof(Req)); }
EXPORT void DestroyEventToNotify(Req *r) { free_request(r); }

/* A registration outlives its request object: the channel is the library's, not the handle's. */
EXPORT bool EventToNotify_startAsyncExchange(Req *r, EventCallback callback)
{
    if (!r || !callback) return false;
    pthread_mutex_lock(&lock);
    int i = 0;
    while (i < eventCallbackCount && eventCallbacks[i] != callback) i++;
    if (i == eventCallbackCount && i < 16) eventCallbacks[eventCallbackCount++] = callback;
    pthread_mutex_unlock(&lock);
    return true;
}

EXPORT Req *CreateRetailerSettingManager(void) { return calloc(1, sizeof(Req)); }
EXPORT void DestroyRetailerSettingManager(Req *r) { free(r); }

#define SETTER(F, ...) EXPORT bool RetailerSettingManager_##F(Req *r, __VA_ARGS__)
#define LOCKED(statement) do { if (!r) return false; pthread_mutex_lock(&lock); statement; pthread_mutex_unlock(&lock); return true; } while (0)

static void set_destination(const char *key, const char *value)
{
    clear_request(&defaults);
    set_str(&defaults, key, value);
}

SETTER(terminal, const char *sn) { LOCKED(set_destination("dest.sn", sn)); }
SETTER(serviceDestination, const char *id) { LOCKED(set_destination("dest.serviceId", id)); }
SETTER(serviceIdSNDestination, const char *id, const char *sn)
    { LOCKED((set_destination("dest.sn", sn), set_str(&defaults, "dest.serviceId", id))); }
SETTER(terminalOnLan, const char *ip, const char *port)
{
    char a[160];
    snprintf(a, sizeof a, "%s:%s", ip ? ip : "", port ? port : "");
    LOCKED(set_destination("dest.LAN", a));
}
SETTER(terminalOnUsb, const char *port) { LOCKED(set_destination("dest.USB", port)); }
SETTER(terminalOnUart, const char *port) { LOCKED(set_destination("dest.UART", port)); }
SETTER(terminalOnBluetooth, const char *address) { LOCKED(set_destination("dest.BT", address)); }

/* type orders a terminal's links; a stand-in terminal has one link, so the SN alone decides. */
SETTER(terminalTargetByType, const char *type, const char *sn) { (void)type; LOCKED(set_destination("dest.sn", sn)); }

SETTER(chooseRememberStrategy, const char *words)
{
    int chosen;
    if (!words) return false;
    if (!strcmp(words, "0") || !strcmp(words, "ONCE") || !strcmp(words, "DEFAULT")) chosen = 0;
    else if (!strcmp(words, "1") || !strcmp(words, "SERVICE")) chosen = 1;
    else if (!strcmp(words, "2") || !strcmp(words, "SINGLE") || !strcmp(words, "TEMP") || !strcmp(words, "ALWAYS")) chosen = 2;
    else return false;
    LOCKED((strategy = chosen, forget(NULL)));
}

SETTER(clearRememberOption, const char *sn) { LOCKED(forget(sn)); }
/* ServiceTypes ALL (35) clears what was remembered for every service. */
SETTER(clearRememberOptionBySerivceType, int type)
    { LOCKED(for (int i = 0; i < 40; i++) if (i == type || type == 35) rememberedByService[i][0] = 0); }

/* ServiceCategory: financial, administrative, system, device, general, unknown; by request kind. */
SETTER(clearRememberOptionBySerivceCategory, int category)
{
    static const int FIRST[] = { PAYMENT, 1, MESSAGESTATUS, DISPLAY, 1, 1 }, LAST[] = { RECONCILIATION, 0, ABORT, NFCTAG, 0, 0 };
    if (category < 0 || category > 5) return false;
    LOCKED(for (int k = FIRST[category]; k <= LAST[category]; k++) rememberedByService[KIND_SERVICES[k]][0] = 0);
}

SETTER(enableConnectMethod, int method) { if (method < 1 || method > 4) return false; LOCKED(connectionMethods |= 1u << method); }
/* The list names every method this process may use, so it replaces the ones enabled before. */
SETTER(enableConnectMethods, const int *methods, int count)
{
    unsigned mask = 0;
    for (int i = 0; i < count; i++) {
        if (!methods || methods[i] < 1 || methods[i] > 4) return false;
        mask |= 1u << methods[i];
    }
    LOCKED(connectionMethods = mask);
}
SETTER(isShowRememrberOption, bool show) { LOCKED(showRememberOption = show); }
SETTER(isShowSettingOption, bool show) { LOCKED(showSettingOption = show); }

SETTER(addDeviceAcessList2, const WhiteDevice *list, int count)
{
    if (!r || (count > 0 && !list)) return false;
    pthread_mutex_lock(&lock);
    for (int i = 0; i < count; i++) {
        int j = 0;
        while (j < accessCount && strcmp(accessList[j].sn, list[i].sn)) j++;
        if (j == accessCount && accessCount < 100 && list[i].sn[0]) accessList[accessCount++] = list[i];
    }
    pthread_mutex_unlock(&lock);
    return true;
}

SETTER(delDeviceAcessList2, const WhiteDevice *list, int count)
{
    if (!r || (count > 0 && !list)) return false;
    pthread_mutex_lock(&lock);
    for (int i = 0; i < count; i++)
        for (int j = 0; j < accessCount; j++)
            if (!strcmp(accessList[j].sn, list[i].sn)) accessList[j--] = accessList[--accessCount];
    pthread_mutex_unlock(&lock);
    return true;
}

SETTER(getDeviceAcessList4, WhiteDevice **list, int *count)
{
    if (!r || !list || !count) return false;
    pthread_mutex_lock(&lock);
    *count = accessCount;
    *list = memcpy(malloc(sizeof(WhiteDevice) * (accessCount + 1)), accessList, sizeof(WhiteDevice) * accessCount);
    pthread_mutex_unlock(&lock);
    return true;
}

EXPORT void RetailerSettingManager_freeDeviceList(Req *r, WhiteDevice *list, int count) { free(list); }

SETTER(startDiscoverServices, DiscoveryCallback callback)
{
    static DiscoveredTerminal found[30];
    int count, n = 0;
    const Terminal *all = terminals(&count);
    if (!r || !callback) return false;
    memset(found, 0, sizeof found);
    for (int i = 0; i < count && n < 30; i++) {
        int method = link_method(&all[i]);
        if (connectionMethods && !(connectionMethods & (1u << method))) continue;
        found[n].commtype = method;
        strcpy(found[n].sn, all[i].sn);
        strcpy(found[n].model, all[i].model);
        strcpy(found[n].address, all[i].address);
        strcpy(found[n].aliasName, all[i].alias);
        snprintf(found[n].parameter, 16, "%s", all[i].link);
        n++;
    }
    callback(found, &n);
    return true;
}

EXPORT bool RetailerSettingManager_stopDiscoverServices(Req *r) { return r != NULL; }

SETTER(showAllService, ServiceListCallback callback)
{
    static ServiceInfo services[1000];
    int count, n = 0;
    const Terminal *all = terminals(&count);
    if (!r || !callback) return false;
    memset(services, 0, sizeof services);
    for (int i = 0; i < count; i++) {
        if (!on_access_list(all[i].sn)) continue;
        for (const char *p = strcmp(all[i].services, "ALL") ? all[i].services : SERVICE_TYPES; *p && n < 1000; ) {
            size_t len = strcspn(p, ", ");
            ServiceInfo *s = &services[n++];
            char name[64], code[64];
            int type = 0;
            snprintf(name, sizeof name, "%.*s", (int)len, p);
            while (code_name(SERVICE_TYPES, type, code) && strcmp(code, name)) type++;
            strcpy(s->sn, all[i].sn);
            snprintf(s->serviceType, 32, "%s", code_name(SERVICE_CODES, type, code) ? code : name);
            strcpy(s->serviceTypeName, s->serviceType);
            snprintf(s->packageName, 64, "stand-in.%s", all[i].model);
            strcpy(s->serviceId, name);
            snprintf(s->serviceName, 64, "%s %s", all[i].alias, s->serviceType);
            p += len + (p[len] != 0);
        }
    }
    callback(services, &n);
    return true;
}

EXPORT void ClearSettingOption(void)
{
    pthread_mutex_lock(&lock);
    clear_request(&defaults);
    connectionMethods = 0;
    showRememberOption = showSettingOption = false;
    pthread_mutex_unlock(&lock);
}

EXPORT void ClearWhiteListOption(void) { pthread_mutex_lock(&lock); accessCount = 0; pthread_mutex_unlock(&lock); }
EXPORT void DeleteRememberParameter(void) { pthread_mutex_lock(&lock); forget(NULL); pthread_mutex_unlock(&lock); }
