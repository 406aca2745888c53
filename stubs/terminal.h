/*
 * Stand-in for the vendor's native terminal library "DalnoDex.dll" and the terminal behind it,
 * which cannot be had here. Not the vendor's code: a small replacement written from the calls
 * that the VeldaTec and DalnoDex layers make. This header holds the record layouts that cross
 * the boundary (the one layout of DESIGN.md) and what the parts of the stand-in share.
 */
#ifndef STUB_TERMINAL_H
#define STUB_TERMINAL_H

#include <stdbool.h>
#include <stddef.h>

#define EXPORT __attribute__((visibility("default")))

typedef struct { char amount[16], label[16]; } Amount;
typedef struct { char documentQualifier[64], format[64], messageContent[64]; } Receipt;
typedef struct { char destination[16], availableFormat[16]; unsigned lineWidth, numberOfLines; char availableLanguage[16]; } Capability;
typedef struct { char productAmount[16], productCode[32], productDescription[64], productQuantity[16], taxType[16], unitOfMeasure[16], unitPrice[16], valueAddedTax[16]; } SaleItem;
typedef struct { char phoneNo[32]; } Phone;
typedef struct { char format[16], messageDestination[16], minimumDisplayTime[16], messageContent[20480]; bool responseRequiredFlag; } ActionMessage;
typedef struct { char sn[64]; } WhiteDevice;

#define S(n) char n[64];
#define HEADER S(exchangeIdentification) S(cashierIdentification) S(recipientPartyIdentification) S(response) \
    S(responseReason) S(authRspnReason) char additionalResponseInformation[256]; S(issuerReferenceData)
#define FIN_FIELDS S(transactionReference) S(transactionType) S(transactionDateTime) S(totalAmount) S(currency) \
    S(poiTransactionIdentification) S(merchantIdentification) S(merchantIdentificationName) S(poiIdentificationId) \
    S(maskedPAN) S(cardDataEntryMode) S(cardBrand) S(expiryDate) S(pan) S(invoiceNumber) S(acquirerShortName) \
    S(gratuity) S(poiReconciliationIdentification) S(accountType) S(authorisationCode) \
    S(authorisationIdentification) S(aid) S(additionalSaleData) S(tokenIdentification)
#define FIN_TAIL char iccRelatedData[256]; Receipt printReceipts[8]; int receiptsNum; \
    Amount fees[8]; int feesNum; Amount valueAddedTax[8]; int vatNum;

typedef struct { HEADER } Header;
typedef struct { HEADER FIN_FIELDS } FinHead;
typedef struct { HEADER FIN_FIELDS bool endFlag; S(requestedAmount) S(authorisedAmount) S(cumulativeAmount) S(cashback) FIN_TAIL } PaymentResult;
typedef struct { HEADER FIN_FIELDS S(requestedAmount) S(authorisedAmount) FIN_TAIL } PreAuthResult;
typedef struct { HEADER FIN_FIELDS bool endFlag; S(requestedAmount) S(authorisedAmount) S(cumulativeAmount) S(cashback)
    S(orgTransactionReference) S(orgTransactionDateTime) FIN_TAIL } RefundResult;
typedef struct { HEADER FIN_FIELDS FIN_TAIL } ReversalResult;
typedef struct { HEADER FIN_FIELDS S(requestedAmount) S(authorisedAmount) S(cumulativeAmount) FIN_TAIL } AdjustmentResult;
typedef struct { HEADER S(transactionDateTime) S(currency) S(currentBalance) S(poiTransactionIdentification)
    S(merchantIdentification) S(merchantIdentificationName) S(poiIdentificationId) S(maskedPAN) S(cardBrand) } BalanceResult;
typedef struct { HEADER S(transactionReference) S(transactionDateTime) S(poiTransactionIdentification) S(merchantIdentification)
    S(merchantIdentificationName) S(poiIdentificationId) S(maskedPAN) S(cardBrand) S(tokenIdentification) } CardAuthResult;
typedef struct { S(totalAmount) S(totalNum) Amount fees[8]; int feesNum; Amount valueAddedTax[8]; int vatNum; } Totals;
typedef struct { S(brand) S(acquirerIdentification) S(poiIdentification) S(saleIdentification) S(shiftNumber)
    Totals transTotals[5]; int transTotalsNum; } TotalsSet;
typedef struct { HEADER S(reconciliationType) S(poiReconciliationIdentification) S(transactionReference) S(transactionDateTime)
    S(merchantIdentification) S(merchantIdentificationName) S(poiIdentificationId) S(shiftNumber) S(invoiceNumber)
    TotalsSet transTotalsSets[5]; int transTotalsSetsNum; } ReconciliationResult;
typedef struct { S(exchangeIdentification) S(cashierIdentification) S(recipientPartyIdentification) S(response) S(responseReason)
    S(refusalReason) S(authRspnReason) char additionalResponseInformation[256]; S(issuerReferenceData)
    S(orgExchangeIdentification) S(initiatingPartyIdentification) S(transactionResponse) S(transactionResponseReason)
    S(transactionAddInformation) S(processStatus) PaymentResult paymentResult; ReversalResult reversalResult;
    RefundResult refundResult; PreAuthResult preAuthResult; PreAuthResult preAuthCompletionResult;
    AdjustmentResult authAdjustmentResult; } MessageStatusResult;
typedef struct { HEADER struct { S(Content) } outputResults[10]; int outputResultsNum; } DisplayResult;
typedef struct { HEADER int detectCount; } NFCTagResult;
typedef struct { HEADER char receivedMessage[10240]; } TransmissionResult;
typedef struct { S(exchangeIdentification) S(cashierIdentification) bool runInBackground; S(EventToNotifyCode) S(eventTime)
    S(initiatingPartyIdentification) } EventParam;
typedef struct { int commtype; S(sn) char serialport[16], address[32]; S(model) char parameter[16], isPeripheral[8], isP2p[8],
    msgType[32], authType[32], code[32], message[32], authStatus[8]; S(time) S(signature) S(aliasName)
    char isCommuincationDevice[8], requireResponse[16], contentType[16], protocolVersion[16]; } DiscoveredTerminal;
typedef struct { S(sn) char serviceType[32], serviceTypeName[32]; S(packageName) S(serviceId) S(serviceName) } ServiceInfo;

/* Request kinds; the first nine are financial. Their service types are numbered as ServiceTypes. */
enum Kind { PAYMENT, PREAUTH, COMPLETION, REFUND, REVERSAL, ADJUSTMENT, BALANCE, CARDAUTH, RECONCILIATION,
    MESSAGESTATUS, ABORT, DISPLAY, PRINT, TRANSMISSION, NFCTAG, EVENT, ITEM, SETTINGS };
enum Array { FEES, VATS, RECEIPTS, SALEITEMS, PHONES, MESSAGES, ARRAYS };

typedef struct Field { char *name, *value; struct Field *next; } Field;
typedef struct Req { int kind; Field *fields; void *arrays[ARRAYS]; int counts[ARRAYS]; char exchangeId[64], targetSN[64]; } Req;
typedef struct { void *onError, *onResult; } Callbacks;

typedef struct Terminal { char sn[64], model[64], link[8], address[32], alias[64], services[512], pan[32], brand[32],
    expiry[8]; double balance; } Terminal;

/* request.c */
const char *get(const Req *r, const char *name);
bool set_str(Req *r, const char *name, const char *value);
bool set_code(Req *r, const char *name, const char *table, int value);
void clear_request(Req *r);
Req *copy_request(const Req *r);
void free_request(Req *r);
extern const char TRANSACTION_TYPES[], CURRENCIES[], SERVICE_TYPES[], SERVICE_CODES[];
const char *code_name(const char *table, int value, char *out);

/* terminal.c */
bool start_exchange(Req *r, Callbacks cb);
const Terminal *terminals(int *count);
bool offers(const Terminal *t, const char *serviceType);

/* settings.c */
const Terminal *route(const Req *r, int *code, const char **msg);
void remember(const Req *r, const Terminal *t);
void notify_event(const char *exchangeId, const char *cashier, const char *code, const char *sn);

#endif
