/*
 * Stand-in for the vendor's native terminal library and for the terminal behind it. Not the
 * vendor's code, and no real terminal: the stand-in terminals are read from a plain text file
 * (terminals.txt beside the library, or the file DALNODEX_STUB_TERMINALS names), and every
 * result is computed from the request, that file and an in-memory journal of approved
 * financial results. startAsyncExchange answers at once; the result follows from another thread
 * after DALNODEX_STUB_DELAY_MS milliseconds (0 by default), unless an Abort ends it first.
 */
#define _GNU_SOURCE
#include "terminal.h"
#include <dlfcn.h>
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>

typedef void (*ErrorCallback)(int code, const char *msg);

typedef struct Exchange {
    Req *req;
    const Terminal *terminal;
    Callbacks cb;
    char id[64];
    int number, code;
    const char *msg;
    bool found;
    volatile bool aborted;
    struct Exchange *next;
} Exchange;

typedef struct Entry {
    int kind;
    char exchangeId[64], reference[64], sn[64], pan[32], brand[32], type[16];
    double amount;
    bool approved, reconciled, reversed;
    void *result;
    size_t size;
    struct Entry *next;
} Entry;

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static Terminal *all;
static int terminalCount = -1;
static Exchange *inProgress;
static Entry *journal;
static int sequence, period = 1;

const Terminal *terminals(int *count)
{
    pthread_mutex_lock(&lock);
    if (terminalCount < 0) {
        char path[4096], line[1024];
        Dl_info self;
        const char *named = getenv("DALNODEX_STUB_TERMINALS");
        if (named && *named) snprintf(path, sizeof path, "%s", named);
        else if (dladdr((void *)terminals, &self) && strrchr(self.dli_fname, '/'))
            snprintf(path, sizeof path, "%.*s/terminals.txt", (int)(strrchr(self.dli_fname, '/') - self.dli_fname), self.dli_fname);
        else snprintf(path, sizeof path, "terminals.txt");
        FILE *f = fopen(path, "r");
        terminalCount = 0;
        while (f && fgets(line, sizeof line, f)) {
            Terminal t = { 0 };
            if (line[0] == '#' || sscanf(line, "%63s %63s %7s %31s %63s %511s %31s %31s %7s %lf", t.sn, t.model, t.link,
                    t.address, t.alias, t.services, t.pan, t.brand, t.expiry, &t.balance) != 10) continue;
            all = realloc(all, sizeof(Terminal) * (terminalCount + 1));
            all[terminalCount++] = t;
        }
        if (f) fclose(f);
    }
    *count = terminalCount;
    pthread_mutex_unlock(&lock);
    return all;
}

bool offers(const Terminal *t, const char *service)
{
    size_t n = strlen(service);
    const char *list = strcmp(t->services, "ALL") ? t->services : SERVICE_TYPES;
    for (const char *p = list; n && (p = strstr(p, service)); p += n)
        if ((p == list || p[-1] == ',' || p[-1] == ' ') && (p[n] == ',' || p[n] == ' ' || !p[n])) return true;
    return false;
}

/* A positive decimal: digits with at most one point, above zero. */
static bool positive_decimal(const char *s)
{
    size_t digits = strspn(s, "0123456789");
    if (s[digits] == '.') digits += 1 + strspn(s + digits + 1, "0123456789");
    return *s && !s[digits] && strcmp(s, ".") && atof(s) > 0;
}

static void put(char *dst, size_t size, const char *src) { snprintf(dst, size, "%s", src ? src : ""); }
#define PUT(dst, src) put(dst, sizeof(dst), src)

static void now(char *out)
{
    time_t t = time(NULL);
    strftime(out, 64, "%Y-%m-%dT%H:%M:%S", localtime(&t));
}

static void mask(char *out, const char *pan)
{
    size_t n = strlen(pan);
    snprintf(out, 64, "%.6s%.*s%s", pan, n > 10 ? (int)(n - 10) : 0, "**********************", n > 10 ? pan + n - 4 : "");
}

static Entry *find_entry(const char *exchangeId, const char *reference)
{
    for (Entry *e = journal; e; e = e->next)
        if ((*exchangeId && !strcmp(e->exchangeId, exchangeId)) || (!*exchangeId && *reference && !strcmp(e->reference, reference)))
            return e;
    return NULL;
}

static Entry *original(const Req *r)
{
    for (Entry *e = journal; e; e = e->next)
        if (e->approved && e->kind <= COMPLETION && *get(r, "orgTransactionReference") &&
            !strcmp(e->reference, get(r, "orgTransactionReference"))) return e;
    return NULL;
}

static void header(Header *h, const Exchange *x, const char *reason)
{
    PUT(h->exchangeIdentification, x->id);
    PUT(h->cashierIdentification, get(x->req, "cashierIdentification"));
    PUT(h->recipientPartyIdentification, x->terminal->sn);
    PUT(h->response, reason ? "FAIL" : "SUCC");
    PUT(h->responseReason, reason);
}

static const char *DEFAULT_TYPES[] = { "CRDP", "RESA", "RESA", "RFND", "", "CRDP" };

/* What every financial result holds; org is the original a follow-up refers to, if any. */
static void financial(FinHead *h, const Exchange *x, const Entry *org, const char *reason)
{
    const Req *r = x->req;
    const Terminal *t = x->terminal;
    const FinHead *o = org ? org->result : NULL;
    header((Header *)h, x, reason);
    PUT(h->transactionReference, get(r, "transactionReference"));
    PUT(h->transactionType, *get(r, "transactionType") ? get(r, "transactionType") : o && r->kind != REFUND ? o->transactionType :
        DEFAULT_TYPES[r->kind]);
    now(h->transactionDateTime);
    PUT(h->totalAmount, *get(r, "totalAmount") || !o ? get(r, "totalAmount") : o->totalAmount);
    PUT(h->currency, *get(r, "currency") || !o ? get(r, "currency") : o->currency);
    snprintf(h->poiTransactionIdentification, 64, "%s-%06d", t->sn, x->number);
    PUT(h->merchantIdentification, get(r, "merchantIdentification"));
    PUT(h->merchantIdentificationName, get(r, "merchantIdentificationName"));
    PUT(h->poiIdentificationId, *get(r, "poiIdentificationId") ? get(r, "poiIdentificationId") : t->sn);
    mask(h->maskedPAN, t->pan);
    PUT(h->cardDataEntryMode, get(r, "cardDataEntryMode"));
    PUT(h->cardBrand, t->brand);
    PUT(h->expiryDate, t->expiry);
    PUT(h->invoiceNumber, get(r, "invoiceNumber"));
    PUT(h->gratuity, get(r, "gratuity"));
    snprintf(h->poiReconciliationIdentification, 64, "%d", period);
    PUT(h->accountType, get(r, "accountType"));
    if (!reason) snprintf(h->authorisationCode, 64, "%06d", (x->number * 7919) % 1000000);
    PUT(h->additionalSaleData, get(r, "additionalSaleData"));
    PUT(h->tokenIdentification, get(r, "tokenIdentification"));
}

#define AMOUNTS(res, r) (PUT((res)->requestedAmount, get(r, "requestedAmount")), \
    PUT((res)->authorisedAmount, strcmp((res)->response, "SUCC") ? "" : (res)->totalAmount))
#define TAIL(res, r) tail(r, (FinHead *)(res), (res)->printReceipts, &(res)->receiptsNum, (res)->fees, &(res)->feesNum, \
    (res)->valueAddedTax, &(res)->vatNum)

static void tail(const Req *r, const FinHead *h, Receipt *receipts, int *receiptsNum, Amount *fees, int *feesNum,
    Amount *vats, int *vatNum)
{
    const Capability *caps = r->arrays[RECEIPTS];
    *receiptsNum = r->counts[RECEIPTS] < 8 ? r->counts[RECEIPTS] : 8;
    for (int i = 0; i < *receiptsNum; i++) {
        PUT(receipts[i].documentQualifier, caps[i].destination);
        PUT(receipts[i].format, caps[i].availableFormat);
        snprintf(receipts[i].messageContent, 64, "%s %s %s REF %s", *h->merchantIdentificationName ?
            h->merchantIdentificationName : h->poiIdentificationId, h->totalAmount, h->currency, h->transactionReference);
    }
    *feesNum = r->counts[FEES] < 8 ? r->counts[FEES] : 8;
    if (*feesNum) memcpy(fees, r->arrays[FEES], sizeof(Amount) * *feesNum);
    *vatNum = r->counts[VATS] < 8 ? r->counts[VATS] : 8;
    if (*vatNum) memcpy(vats, r->arrays[VATS], sizeof(Amount) * *vatNum);
}

static double balance(const Terminal *t)
{
    double left = t->balance;
    for (Entry *e = journal; e; e = e->next)
        if (e->approved && !e->reversed && !strcmp(e->pan, t->pan)) {
            if (e->kind == PAYMENT || e->kind == COMPLETION) left -= e->amount;
            if (e->kind == REFUND) left += e->amount;
        }
    return left;
}

/* Totals per card brand and transaction type of what settled on the terminal since its last
   reconciliation, which then starts a new period. */
static void reconcile(ReconciliationResult *res)
{
    char types[5][5][16] = { { "" } };
    for (Entry *e = journal; e; e = e->next) {
        if (!e->approved || e->reconciled || e->reversed || strcmp(e->sn, res->poiIdentificationId) ||
            (e->kind != PAYMENT && e->kind != COMPLETION && e->kind != REFUND)) continue;
        int s = 0, k = 0;
        while (s < res->transTotalsSetsNum && strcmp(res->transTotalsSets[s].brand, e->brand)) s++;
        if (s == 5) continue;
        TotalsSet *set = &res->transTotalsSets[s];
        if (s == res->transTotalsSetsNum) res->transTotalsSetsNum++, PUT(set->brand, e->brand), PUT(set->poiIdentification, res->poiIdentificationId);
        while (k < set->transTotalsNum && strcmp(types[s][k], e->type)) k++;
        if (k == 5) continue;
        if (k == set->transTotalsNum) set->transTotalsNum++, PUT(types[s][k], e->type);
        snprintf(set->transTotals[k].totalAmount, 64, "%.2f", atof(set->transTotals[k].totalAmount) + e->amount);
        snprintf(set->transTotals[k].totalNum, 64, "%d", atoi(set->transTotals[k].totalNum) + 1);
        e->reconciled = true;
    }
    snprintf(res->poiReconciliationIdentification, 64, "%d", period++);
}

static void deliver(Exchange *x)
{
    Req *r = x->req;
    const Terminal *t = x->terminal;
    Entry *org = NULL;
    const char *reason = NULL;
    union {
        Header plain; PaymentResult payment; PreAuthResult preAuth; RefundResult refund; ReversalResult reversal;
        AdjustmentResult adjustment; BalanceResult balance; CardAuthResult cardAuth; ReconciliationResult reconciliation;
        MessageStatusResult status; DisplayResult display; NFCTagResult nfc; TransmissionResult transmission;
    } *res = calloc(1, sizeof *res);
    size_t size = 0;
    pthread_mutex_lock(&lock);
    if (r->kind == COMPLETION || r->kind == REFUND || r->kind == REVERSAL || r->kind == ADJUSTMENT)
        if (!(org = original(r))) reason = "Original transaction not found";
    if (r->kind <= ADJUSTMENT && !reason && (r->kind != REVERSAL || *get(r, "totalAmount")) && !positive_decimal(get(r, "totalAmount")))
        reason = "Invalid amount";
    switch (r->kind) {
    case PAYMENT:
        financial((FinHead *)res, x, NULL, reason);
        AMOUNTS(&res->payment, r), TAIL(&res->payment, r), size = sizeof(PaymentResult);
        PUT(res->payment.cumulativeAmount, get(r, "cumulativeAmount")), PUT(res->payment.cashback, get(r, "cashback"));
        res->payment.endFlag = true;
        break;
    case PREAUTH: case COMPLETION:
        financial((FinHead *)res, x, org, reason);
        AMOUNTS(&res->preAuth, r), TAIL(&res->preAuth, r), size = sizeof(PreAuthResult);
        break;
    case REFUND:
        financial((FinHead *)res, x, org, reason);
        AMOUNTS(&res->refund, r), TAIL(&res->refund, r), size = sizeof(RefundResult);
        PUT(res->refund.cumulativeAmount, get(r, "cumulativeAmount")), PUT(res->refund.cashback, get(r, "cashback"));
        PUT(res->refund.orgTransactionReference, get(r, "orgTransactionReference"));
        PUT(res->refund.orgTransactionDateTime, get(r, "orgTransactionDateTime"));
        res->refund.endFlag = true;
        break;
    case REVERSAL:
        financial((FinHead *)res, x, org, reason);
        TAIL(&res->reversal, r), size = sizeof(ReversalResult);
        break;
    case ADJUSTMENT:
        financial((FinHead *)res, x, org, reason);
        AMOUNTS(&res->adjustment, r), TAIL(&res->adjustment, r), size = sizeof(AdjustmentResult);
        PUT(res->adjustment.cumulativeAmount, get(r, "cumulativeAmount"));
        break;
    case BALANCE:
        header(&res->plain, x, NULL);
        now(res->balance.transactionDateTime);
        PUT(res->balance.currency, get(r, "currency"));
        snprintf(res->balance.currentBalance, 64, "%.2f", balance(t));
        snprintf(res->balance.poiTransactionIdentification, 64, "%s-%06d", t->sn, x->number);
        PUT(res->balance.merchantIdentification, get(r, "merchantIdentification"));
        PUT(res->balance.merchantIdentificationName, get(r, "merchantIdentificationName"));
        PUT(res->balance.poiIdentificationId, t->sn);
        mask(res->balance.maskedPAN, t->pan);
        PUT(res->balance.cardBrand, t->brand);
        break;
    case CARDAUTH:
        header(&res->plain, x, NULL);
        PUT(res->cardAuth.transactionReference, get(r, "transactionReference"));
        now(res->cardAuth.transactionDateTime);
        snprintf(res->cardAuth.poiTransactionIdentification, 64, "%s-%06d", t->sn, x->number);
        PUT(res->cardAuth.merchantIdentification, get(r, "merchantIdentification"));
        PUT(res->cardAuth.merchantIdentificationName, get(r, "merchantIdentificationName"));
        PUT(res->cardAuth.poiIdentificationId, t->sn);
        mask(res->cardAuth.maskedPAN, t->pan);
        PUT(res->cardAuth.cardBrand, t->brand);
        unsigned long hash = 5381;
        for (const char *p = t->pan; *p; p++) hash = hash * 33 + *p;
        snprintf(res->cardAuth.tokenIdentification, 64, "TK%016lX", hash);
        break;
    case RECONCILIATION:
        header(&res->plain, x, NULL);
        PUT(res->reconciliation.reconciliationType, get(r, "reconciliationType"));
        PUT(res->reconciliation.transactionReference, get(r, "transactionReference"));
        now(res->reconciliation.transactionDateTime);
        PUT(res->reconciliation.merchantIdentification, get(r, "merchantIdentification"));
        PUT(res->reconciliation.merchantIdentificationName, get(r, "merchantIdentificationName"));
        PUT(res->reconciliation.poiIdentificationId, t->sn);
        reconcile(&res->reconciliation);
        break;
    case MESSAGESTATUS: {
        const Entry *e = find_entry(get(r, "orgExchangeIdentification"), get(r, "orgTransactionReference"));
        MessageStatusResult *m = &res->status;
        void *slots[] = { &m->paymentResult, &m->preAuthResult, &m->preAuthCompletionResult, &m->refundResult,
            &m->reversalResult, &m->authAdjustmentResult };
        PUT(m->exchangeIdentification, x->id);
        PUT(m->cashierIdentification, get(r, "cashierIdentification"));
        PUT(m->recipientPartyIdentification, t->sn);
        PUT(m->response, e ? "SUCC" : "FAIL");
        PUT(m->responseReason, e ? "" : "Unknown exchange");
        PUT(m->orgExchangeIdentification, e ? e->exchangeId : get(r, "orgExchangeIdentification"));
        PUT(m->initiatingPartyIdentification, get(r, "initiatingPartyIdentification"));
        if (e) {
            const Header *h = e->result;
            PUT(m->transactionResponse, h->response);
            PUT(m->transactionResponseReason, h->responseReason);
            PUT(m->processStatus, "COMP");
            memcpy(slots[e->kind], e->result, e->size);
        }
        break;
    }
    case ABORT:
        header(&res->plain, x, x->found ? NULL : "No exchange in progress with this identification");
        break;
    case DISPLAY: {
        const ActionMessage *messages = r->arrays[MESSAGES];
        int n = r->counts[MESSAGES] < 10 ? r->counts[MESSAGES] : 10;
        header(&res->plain, x, NULL);
        for (int i = 0; i < n; i++) PUT(res->display.outputResults[i].Content, messages[i].messageContent);
        if (*get(r, "messageContent") && n < 10) PUT(res->display.outputResults[n++].Content, get(r, "messageContent"));
        res->display.outputResultsNum = n;
        break;
    }
    case PRINT:
        header(&res->plain, x, *get(r, "escCommand") || *get(r, "html") || *get(r, "image") ? NULL : "Nothing to print");
        break;
    case TRANSMISSION:
        header(&res->plain, x, *get(r, "messageToSend") ? NULL : "No message to send");
        PUT(res->transmission.receivedMessage, get(r, "messageToSend"));
        break;
    case NFCTAG:
        header(&res->plain, x, NULL);
        res->nfc.detectCount = atoi(get(r, "detectCount")) > 0;
        break;
    }
    if (size) {
        Entry *e = calloc(1, sizeof *e);
        const FinHead *h = (FinHead *)res;
        e->kind = r->kind;
        PUT(e->exchangeId, x->id);
        PUT(e->reference, h->transactionReference);
        PUT(e->sn, t->sn);
        PUT(e->pan, t->pan);
        PUT(e->brand, t->brand);
        PUT(e->type, h->transactionType);
        e->amount = atof(h->totalAmount);
        e->approved = !reason;
        if (r->kind == REVERSAL && !reason) org->reversed = true;
        e->result = memcpy(malloc(size), res, size);
        e->size = size;
        e->next = journal;
        journal = e;
    }
    pthread_mutex_unlock(&lock);
#define CALL(T, m) ((void (*)(T))x->cb.onResult)(res->m); break;
    switch (r->kind) {
    case PAYMENT: CALL(PaymentResult, payment)
    case PREAUTH: case COMPLETION: CALL(PreAuthResult, preAuth)
    case REFUND: CALL(RefundResult, refund)
    case REVERSAL: CALL(ReversalResult, reversal)
    case ADJUSTMENT: CALL(AdjustmentResult, adjustment)
    case BALANCE: CALL(BalanceResult, balance)
    case CARDAUTH: CALL(CardAuthResult, cardAuth)
    case RECONCILIATION: CALL(ReconciliationResult, reconciliation)
    case MESSAGESTATUS: CALL(MessageStatusResult, status)
    case DISPLAY: CALL(DisplayResult, display)
    case NFCTAG: CALL(NFCTagResult, nfc)
    case TRANSMISSION: CALL(TransmissionResult, transmission)
    default: CALL(Header, plain)
    }
    free(res);
}

static void *run(void *arg)
{
    Exchange *x = arg;
    const char *delay = getenv("DALNODEX_STUB_DELAY_MS");
    long left = delay ? atol(delay) : 0;
    notify_event(x->id, get(x->req, "cashierIdentification"), "ONPR", x->terminal ? x->terminal->sn : "");
    for (; left > 0 && !x->aborted; left -= 10) usleep(10000);
    pthread_mutex_lock(&lock);
    for (Exchange **p = &inProgress; *p; p = &(*p)->next)
        if (*p == x) { *p = x->next; break; }
    pthread_mutex_unlock(&lock);
    if (x->aborted) x->code = 1004, x->msg = "The exchange was aborted";
    if (x->terminal && !x->aborted) deliver(x);
    else if (x->cb.onError) ((ErrorCallback)x->cb.onError)(x->code, x->msg);
    notify_event(x->id, get(x->req, "cashierIdentification"), "COMP", x->terminal ? x->terminal->sn : "");
    free_request(x->req);
    free(x);
    return NULL;
}

bool start_exchange(Req *r, Callbacks cb)
{
    pthread_t thread;
    Exchange *x = calloc(1, sizeof *x);
    x->req = copy_request(r);
    x->cb = cb;
    x->terminal = route(r, &x->code, &x->msg);
    pthread_mutex_lock(&lock);
    x->number = ++sequence;
    snprintf(x->id, sizeof x->id, "%ld%06d", (long)getpid(), x->number);
    PUT(r->exchangeId, x->id);
    PUT(r->targetSN, x->terminal ? x->terminal->sn : "");
    if (r->kind == ABORT && x->terminal) {
        Exchange *target = inProgress;
        while (target && strcmp(target->id, get(r, "orgExchangeIdentification"))) target = target->next;
        if (target) target->aborted = true;
        x->found = target != NULL;
    }
    x->next = inProgress;
    inProgress = x;
    pthread_mutex_unlock(&lock);
    if (x->terminal) remember(r, x->terminal);
    pthread_create(&thread, NULL, run, x);
    pthread_detach(thread);
    return true;
}
