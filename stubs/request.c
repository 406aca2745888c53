/*
 * Stand-in for the vendor's native terminal library: request objects. Not the vendor's code.
 * Create/Destroy make and free a request; every setter stores what it is given under its field
 * name (enum values as their code names, flags as 1/0, arrays with their count) and answers
 * true, or false for a null handle. The nine financial kinds share one list of setters.
 */
#include "terminal.h"
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

const char TRANSACTION_TYPES[] = "SCDP QRCP CSHP HCEP CRDP RFND SCDR PCDR CSHB RESA SCPP PCPP CACT";
const char CURRENCIES[] = "AFN ALL DZD USD AOA XCD ARS AMD AWG AUD AZN BSD BHD BDT BBD BYN BZD XOF BMD INR BTN BOB BOV "
    "BAM BWP NOK BRL BND BGN BIF CVE KHR XAF CAD KYD CLP CLF CNY COP COU KMF CDF NZD CRC CUP CUC ANG CZK DKK DJF DOP EGP "
    "SVC ERN SZL ETB EUR FKP FJD XPF GMD GEL GHS GIP GTQ GBP GNF GYD HTG HNL HKD HUF ISK IDR XDR IRR IQD ILS JMD JPY JOD "
    "KZT KES KPW KRW KWD KGS LAK LBP LSL ZAR LRD LYD CHF MOP MKD MGA MWK MYR MVR MRU MUR XUA MXN MXV MDL MNT MAD MZN MMK "
    "NAD NPR NIO NGN OMR PKR PAB PGK PYG PEN PHP PLN QAR RON RUB RWF SHP WST STN SAR RSD SCR SLL SLE SGD XSU SBD SOS SSP "
    "LKR SDG SRD SEK CHE CHW SYP TWD TJS TZS THB TOP TTD TND TRYC TMT UGX UAH AED USNC UYU UYI UYW UZS VUV VES VED VND "
    "YER ZMW ZWL XBA XBB XBC XBD XTS XXX XAU XPD XPT XAG";
const char SERVICE_TYPES[] = "CARD_PAYMENT CASH_PAYMENT SCAN_CODE_PAYMENT QR_CODE_PAYMENT REFUND REVERSAL PRE_AUTH "
    "PRE_AUTH_COMPLETION MESSAGE_STATUS REPRINT TRANSMIT_MESSAGE AUTH_ADJUSTMENT TIP_ADJUSTMENT CARD_AUTH ABORT "
    "CLEAR_REVERSAL_FLAG RECONCILIATION BALANCE_INQUIRY VICE_DISPLAY DISPLAY CASTING AD_DISPLAY ABORT_NFC_TAG "
    "ABORT_DISPLAY_TAG PRINTER INPUT NFC_TAG TTS VOICE PASS_THROUGH EVENT_NOTIFICATION INIT_CARD_READER CARD_READER_APDU "
    "POWER_OFF_CARD_READER ACTIVATE_CARD_BRAND";
/* What the service list calls each of SERVICE_TYPES, in the same order. */
const char SERVICE_CODES[] = "Purchase,Cash Purchase,Scan Code Purchase,QR Code Purchase,Refund,Reversal,PreAuth,"
    "PreAuth Completion,Message Status,Reprint,Transmit Message,Auth Adjustment,Tip Adjustment,Card Auth,Abort,"
    "Clear Reversal Flag,Reconciliation,BalanceInquiry,Vice Display,Display,Casting,AD Display,AbortNFCTag,AbortDisplayTag,"
    "Printer,Input,NFCTag,Tts,Voice,PassThrough,EventNotification,InitCardReader,CardReaderAPDU,PowerOffCardReader,"
    "Activate Card Brand";
static const char ACCOUNT_TYPES[] = "CTDP CHCK CRDT CURR CDBT DFLT EPRS HEQL ISTL INVS LCDT MBNW MNMK MNMC MTGL RTRM RVLV "
    "SVNG STBD UVRL PRPD FLTC EBTC EBTF EBTCS EBTCW";
static const char AMOUNT_QUALIFIERS[] = "ACTL ESTM MAXI DFAM RPLT INCR DECR RESD";
static const char ENTRY_MODES[] = "TAGC PHYS BRCD MGST CICC DFLE CTLS ECTL CDFL SICC UNKW QRCD OPTC MANU";
static const char RECONCILIATION_TYPES[] = "AREC ASYN PREC SREC";
static const char ATTENDANCE_CONTEXTS[] = "ATTD SATT UATT";

/* The value-th word of a table separated by spaces (or, where it has any, by commas), or NULL when
   there is none (negative: no code). */
const char *code_name(const char *table, int value, char *out)
{
    const char *p = table, *separator = strchr(table, ',') ? "," : " ";
    for (int i = 0; value >= 0 && *p; i++) {
        size_t n = strcspn(p, separator);
        if (i == value) {
            memcpy(out, p, n);
            out[n] = 0;
            return out;
        }
        p += n + (p[n] != 0);
    }
    return NULL;
}

const char *get(const Req *r, const char *name)
{
    for (Field *f = r ? r->fields : NULL; f; f = f->next)
        if (!strcmp(f->name, name)) return f->value;
    return "";
}

bool set_str(Req *r, const char *name, const char *value)
{
    if (!r) return false;
    for (Field *f = r->fields; f; f = f->next)
        if (!strcmp(f->name, name)) {
            free(f->value);
            f->value = strdup(value ? value : "");
            return true;
        }
    Field *f = malloc(sizeof *f);
    f->name = strdup(name);
    f->value = strdup(value ? value : "");
    f->next = r->fields;
    r->fields = f;
    return true;
}

bool set_code(Req *r, const char *name, const char *table, int value)
{
    char code[16];
    if (!r) return false;
    return code_name(table, value, code) ? set_str(r, name, code) : true;
}

static bool set_num(Req *r, const char *name, long long value)
{
    char text[32];
    snprintf(text, sizeof text, "%lld", value);
    return set_str(r, name, text);
}

static bool set_array(Req *r, int slot, const void *items, int count, size_t size)
{
    if (!r) return false;
    free(r->arrays[slot]);
    r->arrays[slot] = NULL;
    r->counts[slot] = items && count > 0 ? count : 0;
    if (r->counts[slot]) r->arrays[slot] = memcpy(malloc(size * count), items, size * count);
    return true;
}

void clear_request(Req *r)
{
    while (r->fields) {
        Field *f = r->fields;
        r->fields = f->next;
        free(f->name);
        free(f->value);
        free(f);
    }
    for (int i = 0; i < ARRAYS; i++) {
        free(r->arrays[i]);
        r->arrays[i] = NULL;
        r->counts[i] = 0;
    }
}

static const size_t ARRAY_SIZES[ARRAYS] = { sizeof(Amount), sizeof(Amount), sizeof(Capability), sizeof(SaleItem),
    sizeof(Phone), sizeof(ActionMessage) };

Req *copy_request(const Req *r)
{
    Req *c = calloc(1, sizeof *c);
    c->kind = r->kind;
    for (Field *f = r->fields; f; f = f->next) set_str(c, f->name, f->value);
    for (int i = 0; i < ARRAYS; i++) set_array(c, i, r->arrays[i], r->counts[i], ARRAY_SIZES[i]);
    return c;
}

void free_request(Req *r)
{
    if (!r) return;
    clear_request(r);
    free(r);
}

static Req *create(int kind)
{
    Req *r = calloc(1, sizeof *r);
    r->kind = kind;
    return r;
}

static bool read_back(const char *value, char *out)
{
    if (!out || !*value) return false;
    strcpy(out, value);
    return true;
}

/* What every request kind has: destinations, the cashier, start and the read-back of ids. */
#define COMMON(K, E) \
    EXPORT Req *Create##K(void) { return create(E); } \
    EXPORT void Destroy##K(Req *r) { free_request(r); } \
    EXPORT bool K##_cashierIdentification(Req *r, const char *v) { return set_str(r, "cashierIdentification", v); } \
    EXPORT bool K##_runInBackground(Req *r, bool v) { return set_num(r, "runInBackground", v); } \
    EXPORT bool K##_terminal(Req *r, const char *v) { return set_str(r, "dest.sn", v); } \
    EXPORT bool K##_serviceDestination(Req *r, const char *v) { return set_str(r, "dest.serviceId", v); } \
    EXPORT bool K##_serviceIdSNDestination(Req *r, const char *id, const char *sn) \
        { return set_str(r, "dest.serviceId", id) && set_str(r, "dest.sn", sn); } \
    EXPORT bool K##_terminalOnLan(Req *r, const char *ip, const char *port) \
        { char a[160]; snprintf(a, sizeof a, "%s:%s", ip ? ip : "", port ? port : ""); return set_str(r, "dest.LAN", a); } \
    EXPORT bool K##_terminalOnUsb(Req *r, const char *v) { return set_str(r, "dest.USB", v); } \
    EXPORT bool K##_terminalOnUart(Req *r, const char *v) { return set_str(r, "dest.UART", v); } \
    EXPORT bool K##_terminalOnBluetooth(Req *r, const char *v) { return set_str(r, "dest.BT", v); } \
    EXPORT bool K##_startAsyncExchange(Req *r, Callbacks cb) { return r && start_exchange(r, cb); } \
    EXPORT bool K##_exchangeIdentification(Req *r, char *out) { return r && read_back(r->exchangeId, out); } \
    EXPORT bool K##_targetSN(Req *r, char *out) { return r && read_back(r->targetSN, out); }

#define STR(K, F) EXPORT bool K##_##F(Req *r, const char *v) { return set_str(r, #F, v); }
#define STR_AS(K, F, N) EXPORT bool K##_##F(Req *r, const char *v) { return set_str(r, N, v); }
#define FLAG(K, F) EXPORT bool K##_##F(Req *r, bool v) { return set_num(r, #F, v); }
#define CODE(K, F, T) EXPORT bool K##_##F(Req *r, int v) { return set_code(r, #F, T, v); }
#define ARRAY(K, F, A, T) EXPORT bool K##_##F(Req *r, const T *v, int n) { return set_array(r, A, v, n, sizeof(T)); }

#define FINANCIAL_SETTERS(K) \
    STR(K, accountReference) STR_AS(K, accountTypeByString, "accountType") STR(K, acquireManagerPwd) \
    STR(K, acquirerIdentification) STR(K, additionalSaleData) STR(K, additionalSaleData1) STR(K, additionalSaleData2) \
    STR(K, additionalService) STR(K, addressLine) STR_AS(K, amountQualifierByString, "amountQualifier") \
    STR_AS(K, attendanceContextByString, "attendanceContext") STR(K, cardBrand) \
    STR_AS(K, cardDataEntryModeByString, "cardDataEntryMode") STR(K, cashback) STR(K, cumulativeAmount) \
    STR_AS(K, currencyByString, "currency") STR(K, cvv2) STR(K, emailAddress) STR(K, expiryDate) STR(K, gratuity) \
    STR(K, invoiceNumber) STR(K, maskedPAN) STR(K, merchantCategoryCode) STR(K, merchantIdentification) \
    STR(K, merchantIdentificationName) STR(K, orgAuthorisationCode) STR(K, orgAuthorisationIdentification) \
    STR(K, orgExchangeIdentification) STR(K, orgIssuerReferenceData) STR(K, orgPoiIdentificationId) \
    STR(K, orgPoiTransactionIdentification) STR(K, orgTransactionDateTime) STR(K, orgTransactionReference) STR(K, pan) \
    STR(K, poiIdentificationId) STR(K, poiReconciliationIdentification) STR(K, postCode) \
    STR_AS(K, reconciliationTypeByString, "reconciliationType") STR(K, requestedAmount) STR(K, reversalReason) \
    STR(K, reversedAmount) STR(K, tokenIdentification) STR(K, totalAmount) STR(K, track1) STR(K, track2) \
    STR(K, track3) STR(K, transactionReference) STR_AS(K, transactionTypeByString, "transactionType") \
    FLAG(K, forceOnlineFlag) FLAG(K, isFullReversal) FLAG(K, partialApproval) FLAG(K, requiredESignFlag) \
    CODE(K, accountType, ACCOUNT_TYPES) CODE(K, amountQualifier, AMOUNT_QUALIFIERS) \
    CODE(K, attendanceContext, ATTENDANCE_CONTEXTS) CODE(K, cardDataEntryMode, ENTRY_MODES) \
    CODE(K, currency, CURRENCIES) CODE(K, reconciliationType, RECONCILIATION_TYPES) \
    CODE(K, transactionType, TRANSACTION_TYPES) \
    ARRAY(K, fees, FEES, Amount) ARRAY(K, valueAddedTax, VATS, Amount) ARRAY(K, receiptConstruct, RECEIPTS, Capability) \
    ARRAY(K, addSaleItem, SALEITEMS, SaleItem) ARRAY(K, mobilePhone, PHONES, Phone) \
    EXPORT void K##_InitParameters(Req *r) { if (r) clear_request(r); } \
    EXPORT void K##_DestroyParameters(Req *r) { if (r) clear_request(r); }

#define FINANCIAL(K, E) COMMON(K, E) FINANCIAL_SETTERS(K)
FINANCIAL(Payment, PAYMENT)
FINANCIAL(PreAuth, PREAUTH)
FINANCIAL(PreAuthCompletion, COMPLETION)
FINANCIAL(Refund, REFUND)
FINANCIAL(Reversal, REVERSAL)
FINANCIAL(AuthorizationAdjustment, ADJUSTMENT)
FINANCIAL(BalanceInquiry, BALANCE)
FINANCIAL(CardAuthentication, CARDAUTH)
FINANCIAL(Reconciliation, RECONCILIATION)

COMMON(Abort, ABORT)
STR(Abort, abortReason) STR(Abort, orgExchangeIdentification) STR(Abort, orgTransactionReference)
FLAG(Abort, transactionSuccess)

COMMON(MessageStatus, MESSAGESTATUS)
STR(MessageStatus, additionalSaleData) STR(MessageStatus, documentQualifier) STR(MessageStatus, initiatingPartyIdentification)
STR(MessageStatus, orgExchangeIdentification) STR(MessageStatus, orgTransactionReference)
STR(MessageStatus, transactionReference) STR_AS(MessageStatus, orgTransactionTypeByString, "orgTransactionType")
CODE(MessageStatus, orgTransactionType, TRANSACTION_TYPES) FLAG(MessageStatus, receiptReprintFlag)

/* DalnoDex names the receipts to reprint as a list; they are kept as one comma-separated value. */
typedef struct { char Content[64]; } OutputTarget;
EXPORT bool MessageStatus_documentQualifiers(Req *r, const OutputTarget *targets, int count)
{
    char joined[64 * 8 + 8] = "";
    for (int i = 0; targets && i < count && i < 8; i++) {
        if (i) strcat(joined, ",");
        strncat(joined, targets[i].Content, 63);
    }
    return set_str(r, "documentQualifier", joined);
}

COMMON(Display, DISPLAY)
STR(Display, format) STR(Display, messageContent) STR(Display, messageDestination) STR(Display, minimumDisplayTime)
STR(Display, responseRequiredFlag) ARRAY(Display, displayContents, MESSAGES, ActionMessage)

COMMON(Print, PRINT)
STR(Print, escCommand) STR(Print, html) STR(Print, image)

COMMON(Transmission, TRANSMISSION)
STR(Transmission, destinationAddress) STR(Transmission, messageToSend)
EXPORT bool Transmission_maximumTransmissionTime(Req *r, long long v) { return set_num(r, "maximumTransmissionTime", v); }
EXPORT bool Transmission_maximumWaitingTime(Req *r, long long v) { return set_num(r, "maximumWaitingTime", v); }

COMMON(NFCTag, NFCTAG)
STR(NFCTag, messageContent)
EXPORT bool NFCTag_detectCount(Req *r, int v) { return set_num(r, "detectCount", v); }
EXPORT bool NFCTag_maximumWaitingTime(Req *r, int v) { return set_num(r, "maximumWaitingTime", v); }
EXPORT bool NFCTag_readCount(Req *r, int v) { return set_num(r, "readCount", v); }

/* Items that a caller fills and then copies into a request's arrays by itself. */
#define ITEM(K) EXPORT Req *Create##K(void) { return create(ITEM); } EXPORT void Destroy##K(Req *r) { free_request(r); }
ITEM(ActionMessageParam) ITEM(RetailerSaleItem) ITEM(ValAddedTaxItem)
STR(ActionMessageParam, format) STR(ActionMessageParam, messageContent) STR(ActionMessageParam, messageDestination)
STR(ActionMessageParam, minimumDisplayTime) STR(ActionMessageParam, responseRequiredFlag)
STR(RetailerSaleItem, productAmount) STR(RetailerSaleItem, productCode) STR(RetailerSaleItem, productDescription)
STR(RetailerSaleItem, productQuantity) STR(RetailerSaleItem, unitOfMeasure) STR(RetailerSaleItem, unitPrice)
STR(RetailerSaleItem, valueAddedTax)
STR(ValAddedTaxItem, amount) STR(ValAddedTaxItem, lable)
