/*
 * Defines a read-only parameter object for a reversal request and the fluent builder that fills
 * it. Callers get a Builder from NewBuilder and call any of its setter methods in any order. Each
 * setter overwrites one or two private fields and returns the same builder, so calls chain. Build
 * then copies every builder field into a new ReversalParam through its private setters. Plain
 * strings, flags, four item arrays with their counts, six enum-typed fields and a group of
 * destination fields all pass through unchanged. Nothing is parsed, validated or converted between
 * what the builder holds and what the built object exposes.
 */
using System;
using System.Collections.Generic;

namespace VeldaTec
{
    /// <summary>
    /// Every property has a private setter, so values set through Build can only be read
    /// afterwards. The class still has the implicit public parameterless constructor. An instance
    /// made that way has null strings and arrays, zero counts, false flags and enum properties at
    /// 0, not the -1 that Builder gives unset enums.
    /// </summary>
    public class ReversalParam
    {
        /// <summary>
        /// Each string property is null unless its builder method was called, because the builder
        /// starts every string field at null and Build copies it across unchanged.
        /// </summary>
        public string exchangeIdentification { get; private set; }
        public string cashierIdentification { get; private set; }
        /// <summary>
        /// Boolean options such as this one are false unless the matching builder method was called
        /// with true.
        /// </summary>
        public bool runInBackground { get; private set; }
        /// <summary>
        /// valueAddedTax and vatNum travel as a pair. The list overload of the builder sets vatNum
        /// to the list's length, while the array overload takes it from the caller unchecked. Read
        /// vatNum instead of assuming it equals valueAddedTax.Length.
        /// </summary>
        public DetailedAmount[] valueAddedTax { get; private set; }
        public int vatNum { get; private set; }
        /// <summary>
        /// fees and feesNum follow the same pairing as valueAddedTax and vatNum. The count comes
        /// either from a list's Count or from the caller's own number.
        /// </summary>
        public DetailedAmount[] fees { get; private set; }
        public int feesNum { get; private set; }
        public string additionalSaleData { get; private set; }
        public string additionalSaleData1 { get; private set; }
        public string additionalSaleData2 { get; private set; }
        /// <summary>
        /// cardBrand is a free-form string copied from the builder with no lookup or normalising.
        /// </summary>
        public string cardBrand { get; private set; }
        /// <summary>
        /// This string entry mode and the typed CrdDataEntryMd below are filled by two different
        /// builder overloads and never derived from each other.
        /// </summary>
        public string cardDataEntryMode { get; private set; }
        public bool forceOnlineFlag { get; private set; }
        public bool partialApproval { get; private set; }
        /// <summary>
        /// receiptConstruct is paired with receiptItemNum in the same way as the other array and
        /// count pairs. An unset pair is a null array with count 0.
        /// </summary>
        public MsgDisplayCapabilities[] receiptConstruct { get; private set; }
        public int receiptItemNum { get; private set; }
        /// <summary>
        /// mobilePhone is paired with mobileNum. A list passed to the builder yields a new array
        /// whose length equals mobileNum.
        /// </summary>
        public mobilePhoneNumber[] mobilePhone { get; private set; }
        public int mobileNum { get; private set; }
        public string emailAddress { get; private set; }
        public string merchantIdentification { get; private set; }
        public string merchantIdentificationName { get; private set; }
        public string poiIdentificationId { get; private set; }
        public string tokenIdentification { get; private set; }
        public bool requiredESignFlag { get; private set; }
        public string transactionReference { get; private set; }
        public string transactionType { get; private set; }
        /// <summary>
        /// Amounts are kept as the strings the caller supplied. Neither this class nor its builder
        /// parses them, checks their format or compares one amount with another.
        /// </summary>
        public string requestedAmount { get; private set; }
        public string totalAmount { get; private set; }
        public string gratuity { get; private set; }
        /// <summary>
        /// saleItems and saleItemNum describe whatever the last addSaleItem call stored, since that
        /// method replaces rather than appends.
        /// </summary>
        public RetailerSaleItem[] saleItems { get; private set; }
        public int saleItemNum { get; private set; }
        public string cashBack { get; private set; }
        /// <summary>
        /// currency here and Ccy below are independent. A caller can set either, both or neither,
        /// and one is never filled in from the other.
        /// </summary>
        public string currency { get; private set; }
        public string accountType { get; private set; }
        /// <summary>
        /// maskedPAN and pan are separate fields with separate setters; the builder does not
        /// produce one from the other.
        /// </summary>
        public string maskedPAN { get; private set; }
        public string expiryDate { get; private set; }
        public string pan { get; private set; }
        public string postCode { get; private set; }
        public string addressLine { get; private set; }
        public string cvv2 { get; private set; }
        public string track1 { get; private set; }
        public string track2 { get; private set; }
        public string track3 { get; private set; }
        /// <summary>
        /// Each org-prefixed property is set one-for-one by the builder method of the same name.
        /// Like the rest, each stays null when that method is not called.
        /// </summary>
        public string orgAuthorisationCode { get; private set; }
        public string orgAuthorisationIdentification { get; private set; }
        public string orgIssuerReferenceData { get; private set; }
        public string orgPoiIdentificationId { get; private set; }
        public string orgPoiTransactionIdentification { get; private set; }
        public string orgTransactionDateTime { get; private set; }
        public string orgTransactionReference { get; private set; }
        public string orgExchangeIdentification { get; private set; }        
        /// <summary>
        /// False unless the builder's isFullReversal method was called with true; no other field is
        /// consulted to decide it.
        /// </summary>
        public bool isFullReversal { get; private set; }
        public string reversalReason { get; private set; }
        /// <summary>
        /// reversedAmount is stored independently of requestedAmount and totalAmount; no relation
        /// between them is enforced here.
        /// </summary>
        public string reversedAmount { get; private set; }
        public string amountQualifier { get; private set; }
        public string cumulativeAmount { get; private set; }
        public string invoiceNumber { get; private set; }
        public string merchantCategoryCode { get; private set; }
        public string additionalService { get; private set; }
        public string accountReference { get; private set; }
        public string reconciliationType { get; private set; }
        public string acquirerIdentification { get; private set; }
        public string poiReconciliationIdentification { get; private set; }

        /// <summary>
        /// These six enum properties are typed counterparts of string properties above. When the
        /// matching typed builder method was never called, Build leaves the value at the enum cast
        /// of -1.
        /// </summary>
        public ISO4217ActiveCurrency Ccy { get; private set; }            // 通貨タイプ
        public CardAccountType3Code AcctTp { get; private set; }          // カードの種類
        public TransactionType TxTp { get; private set; }                 // POSからのメッセージ ¶通類
        public TypeOfAmount8Code AmtQlfr { get; private set; }            // AOC
        public ReconciliationType1Code RcncltnTp { get; private set; }    // 初回要求・再開
        public CardDataReadingCode CrdDataEntryMd { get; private set; }


        // UID16397 2019/04/26 Add New Test Enviorenment  Start
        public string destSN { get; private set; }              /**< 宛先のシリアル番号   */
        /// <summary>
        /// The destination properties describe where the request is to go. Several builder methods
        /// write overlapping ones, and the last call made before Build decides each value.
        /// </summary>
        public string destServiceId { get; private set; }       /**< 宛先のサービスID/ローカルポート番号 */
        public string destIp { get; private set; }              /**< 宛先のIPアドレス    */
        public string destPort { get; private set; }            /**< 宛先のポート番号    */
        /// <summary>
        /// Filled by both terminalOnUsb and terminalOnUart, so this value alone does not show which
        /// of the two methods was used.
        /// </summary>
        public string destSerialPort { get; private set; }      /**< 宛先のシリアルポート*/
        public string destBtMac { get; private set; }           /**< 宛先のBluetoothMAC */
        // UID16397 2019/04/26 Add New Test Enviorenment  End

        public static Builder NewBuilder()
        {
            // Each call returns a new builder with all defaults, so settings from one request
            // never leak into another through this method.
            return new Builder();
        }
        /// <summary>
        /// Mutable accumulator for ReversalParam in which each setter writes its field or fields
        /// and returns this. A chain such as NewBuilder().currency(x).requestedAmount(y).Build()
        /// therefore works. The builder keeps its state after Build, so it can be adjusted and
        /// built again.
        /// </summary>
        public class Builder
        {

            /// <summary>
            /// The explicit defaults here (null strings, false flags, zero counts) are exactly what
            /// a built object shows for anything the caller never set.
            /// </summary>
            private string _exchangeIdentification = null;
            private string _cashierIdentification = null;
            private bool _runInBackground = false;
            private DetailedAmount[] _valueAddedTax = null;
            private int _vatNum = 0;
            private DetailedAmount[] _fees = null;
            private int _feesNum = 0;
            private string _additionalSaleData = null;
            private string _additionalSaleData1 = null;
            private string _additionalSaleData2 = null;
            private string _cardBrand = null;
            private string _cardDataEntryMode = null;
            private bool _forceOnlineFlag = false;
            private bool _partialApproval = false;
            private MsgDisplayCapabilities[] _receiptConstruct = null;
            private int _receiptItemNum = 0;
            private mobilePhoneNumber[] _mobilePhone = null;
            private int _mobileNum = 0;
            private string _emailAddress = null;
            private string _merchantIdentification = null;
            private string _merchantIdentificationName = null;
            private string _poiIdentificationId = null;
            private string _tokenIdentification = null;
            private bool _requiredESignFlag = false;
            private string _transactionReference = null;
            private string _transactionType = null;
            private string _requestedAmount = null;
            private string _totalAmount = null;
            private string _gratuity = null;
            private RetailerSaleItem[] _saleItems = null;
            private int _saleItemNum = 0;
            /// <summary>
            /// From here the string fields have no initializer. As C# fields they still default to
            /// null, so they behave the same as the explicitly null fields above.
            /// </summary>
            private string _cashBack;
            private string _currency;
            private string _accountType;
            private string _maskedPAN;
            private string _expiryDate;
            private string _pan;
            private string _postCode;
            private string _addressLine;
            private string _cvv2;
            private string _track1;
            private string _track2;
            private string _track3;
            private string _orgAuthorisationCode;
            private string _orgAuthorisationIdentification;
            private string _orgIssuerReferenceData;
            private string _orgPoiIdentificationId;
            private string _orgPoiTransactionIdentification;
            private string _orgTransactionDateTime;
            private string _orgTransactionReference;
            private string _orgExchangeIdentification;            
            private bool _isFullReversal = false;
            private string _reversalReason = null;
            private string _reversedAmount = null;
            private string _amountQualifier = null;
            private string _cumulativeAmount = null;
            private string _invoiceNumber = null;
            private string _merchantCategoryCode = null;
            private string _additionalService = null;
            private string _accountReference = null;
            private string _reconciliationType = null;
            private string _acquirerIdentification = null;
            private string _poiReconciliationIdentification = null;

            // Secured
            private ISO4217ActiveCurrency _Ccy = (ISO4217ActiveCurrency)(-1);                 // 通貨タイプ
            /// <summary>
            /// Each enum field starts at the enum cast of -1 rather than the default 0. A typed
            /// value that was never set therefore reaches the built object as -1, distinct from the
            /// zero value.
            /// </summary>
            private CardAccountType3Code _AcctTp = (CardAccountType3Code)(-1);                 // カード種別
            private TransactionType _TxTp = (TransactionType)(-1);                 // POSからのメッセージタイプ
            private TypeOfAmount8Code _AmtQlfr = (TypeOfAmount8Code)(-1);                     // AOC
            private ReconciliationType1Code _RcncltnTp = (ReconciliationType1Code)(-1);    // 初回要求・再開
            private CardDataReadingCode _CrdDataEntryMd = (CardDataReadingCode)(-1);        // FT

            // UID16397 2019/04/26 Add New Test Enviorenment  Start
            private string  _destSN=null;                /**< 宛先のシリアル番号   */
            /// <summary>
            /// All destination fields start null; none is required before Build.
            /// </summary>
            private string  _destServiceId=null;         /**< 宛先のサービスID/ローカルポート番号 */
            private string  _destIp=null;                /**< 宛先のIPアドレス    */
            private string  _destPort=null;              /**< 宛先のポート番号    */
            private string  _destSerialPort=null;        /**< 宛先のシリアルポート*/
            private string  _destBtMac=null;             /**< 宛先のBluetoothMAC */
            // UID16397 2019/04/26 Add New Test Enviorenment  End


            public Builder exchangeIdentification(String exchangeIdentification)
            {
                // Like every single-value setter in this builder, it overwrites without checks.
                // Calling it twice keeps only the second value, and passing null clears an earlier
                // one.
                this._exchangeIdentification = exchangeIdentification;
                return this;
            }

            public Builder cashierIdentification(String cashierIdentification)
            {
                this._cashierIdentification = cashierIdentification;
                return this;
            }

            public Builder runInBackground(bool runInBackground)
            {
                this._runInBackground = runInBackground;
                return this;
            }

            /// <summary>
            /// Stores the caller's array reference and nCount as given, with no copy and no
            /// comparison of nCount against taxList.Length. For example, an array of 3 items with
            /// nCount 2 gives vatNum 2 and valueAddedTax.Length 3. Later edits to that array also
            /// show in the built object.
            /// </summary>
            public Builder valueAddedTax(DetailedAmount[] taxList, int nCount)
            {
                this._valueAddedTax = taxList;
                this._vatNum = nCount;
                return this;
            }

            /// <summary>
            /// Copies the list into a new array of equal length and sets vatNum to the list's
            /// Count, so the two always agree. An empty list gives a zero-length array and vatNum
            /// 0, not null. A null list throws a NullReferenceException at taxList.Count.
            /// </summary>
            public Builder valueAddedTax(List<DetailedAmount> taxList)
            {
                this._vatNum = taxList.Count;
                // Only the container is new; each element is assigned as it is, so later changes
                // to the list itself do not reach the builder.
                this._valueAddedTax = new DetailedAmount[taxList.Count];
                for (int i = 0; i < taxList.Count; i++)
                {
                    this._valueAddedTax[i] = taxList[i];
                }
                return this;
            }

            /// <summary>
            /// Same contract as the array form of valueAddedTax: the reference and count are kept
            /// exactly as passed.
            /// </summary>
            public Builder fees(DetailedAmount[] fees, int nCount)
            {
                this._fees = fees;
                this._feesNum = nCount;
                return this;
            }

            /// <summary>
            /// For a list of 2 fees this leaves feesNum 2 and a new 2-element array. Adding to the
            /// list afterwards does not change either.
            /// </summary>
            public Builder fees(List<DetailedAmount> fees)
            {
                this._feesNum = fees.Count;
                this._fees = new DetailedAmount[fees.Count];
                for (int i = 0; i < fees.Count; i++)
                {
                    this._fees[i] = fees[i];
                }
                return this;
            }

            public Builder additionalSaleData(String additionalSaleData)
            {
                this._additionalSaleData = additionalSaleData;
                return this;
            }

            public Builder additionalSaleData1(String additionalSaleData1)
            {
                this._additionalSaleData1 = additionalSaleData1;
                return this;
            }

            public Builder additionalSaleData2(String additionalSaleData2)
            {
                this._additionalSaleData2 = additionalSaleData2;
                return this;
            }

            public Builder cardBrand(String cardBrand)
            {
                this._cardBrand = cardBrand;
                return this;
            }

            public Builder cardDataEntryMode(String cardDataEntryMode)
            {
                this._cardDataEntryMode = cardDataEntryMode;
                return this;
            }

            public Builder forceOnlineFlag(bool forceOnlineFlag)
            {
                this._forceOnlineFlag = forceOnlineFlag;
                return this;
            }

            public Builder partialApproval(bool partialApproval)
            {
                this._partialApproval = partialApproval;
                return this;
            }

            /// <summary>
            /// The caller's array is shared, not copied, and receiptItemNum is whatever nCount was
            /// passed.
            /// </summary>
            public Builder receiptConstruct(MsgDisplayCapabilities[] receiptConstruct, int nCount)
            {
                this._receiptConstruct = receiptConstruct;
                this._receiptItemNum = nCount;
                return this;
            }

            /// <summary>
            /// Count and array are taken from the same list, so receiptItemNum always equals the
            /// new array's length.
            /// </summary>
            public Builder receiptConstruct(List<MsgDisplayCapabilities> receiptConstruct)
            {
                this._receiptItemNum = receiptConstruct.Count;
                this._receiptConstruct = new MsgDisplayCapabilities[receiptConstruct.Count];
                for (int i = 0; i < receiptConstruct.Count; i++)
                {
                    this._receiptConstruct[i] = receiptConstruct[i];
                }
                return this;
            }

            /// <summary>
            /// Keeps the caller's array and count unchanged; a later call of either mobilePhone
            /// overload replaces both.
            /// </summary>
            public Builder mobilePhone(mobilePhoneNumber[] mPhoneNo, int nCount)
            {
                this._mobilePhone = mPhoneNo;
                this._mobileNum = nCount;
                return this;
            }

            /// <summary>
            /// Builds a fresh array sized to the list and sets mobileNum to match. A null list
            /// fails at mPhoneNo.Count before anything is written.
            /// </summary>
            public Builder mobilePhone(List<mobilePhoneNumber> mPhoneNo)
            {
                this._mobileNum = mPhoneNo.Count;
                this._mobilePhone = new mobilePhoneNumber[mPhoneNo.Count];
                for (int i = 0; i < mPhoneNo.Count; i++)
                {
                    this._mobilePhone[i] = mPhoneNo[i];
                }
                return this;
            }

            public Builder emailAddress(String emailAddress)
            {
                this._emailAddress = emailAddress;
                return this;
            }

            public Builder merchantIdentification(String merchantIdentification)
            {
                this._merchantIdentification = merchantIdentification;
                return this;
            }

            public Builder merchantIdentificationName(String merchantIdentificationName)
            {
                this._merchantIdentificationName = merchantIdentificationName;
                return this;
            }

            public Builder poiIdentificationId(String poiIdentificationId)
            {
                this._poiIdentificationId = poiIdentificationId;
                return this;
            }

            public Builder tokenIdentification(String tokenIdentification)
            {
                this._tokenIdentification = tokenIdentification;
                return this;
            }

            public Builder requiredESignFlag(bool requiredESignFlag)
            {
                this._requiredESignFlag = requiredESignFlag;
                return this;
            }

            public Builder transactionReference(String transactionReference)
            {
                this._transactionReference = transactionReference;
                return this;
            }

            /// <summary>
            /// Sets only the string transaction type; the TransactionType overload further down
            /// writes _TxTp instead.
            /// </summary>
            public Builder transactionType(String transactionType)
            {
                this._transactionType = transactionType;
                return this;
            }

            public Builder requestedAmount(String requestedAmount)
            {
                this._requestedAmount = requestedAmount;
                return this;
            }

            public Builder totalAmount(String totalAmount)
            {
                this._totalAmount = totalAmount;
                return this;
            }

            public Builder gratuity(string gratuity)
            {
                this._gratuity = gratuity;
                return this;
            }

            /// <summary>
            /// Replaces, rather than appends to, any sale items set earlier. A second call discards
            /// the first call's array and count.
            /// </summary>
            public Builder addSaleItem(RetailerSaleItem[] SaleItems, int nCount)
            {
                this._saleItems = SaleItems;
                this._saleItemNum = nCount;
                return this;
            }

            /// <summary>
            /// For a list of 4 items this leaves saleItemNum 4 and a new 4-element array. As with
            /// the array form, earlier sale items are discarded rather than merged.
            /// </summary>
            public Builder addSaleItem(List<RetailerSaleItem> SaleItems)
            {
                this._saleItemNum = SaleItems.Count;
                this._saleItems = new RetailerSaleItem[SaleItems.Count];
                for (int i = 0; i < SaleItems.Count; i++)
                {
                    this._saleItems[i] = SaleItems[i];
                }
                return this;
            }
            public Builder cashBack(String cashBack)
            {
                this._cashBack = cashBack;
                return this;
            }

            /// <summary>
            /// Sets only the string currency; the ISO4217ActiveCurrency overload writes _Ccy.
            /// Because that enum is a value type, a call with a null literal binds to this string
            /// overload.
            /// </summary>
            public Builder currency(String currency)
            {
                this._currency = currency;
                return this;
            }

            /// <summary>
            /// Writes the string account type only; accountType(CardAccountType3Code) keeps its own
            /// separate field.
            /// </summary>
            public Builder accountType(String accountType)
            {
                this._accountType = accountType;
                return this;
            }

            public Builder maskedPAN(String maskedPAN)
            {
                this._maskedPAN = maskedPAN;
                return this;
            }

            public Builder expiryDate(String expiryDate)
            {
                this._expiryDate = expiryDate;
                return this;
            }

            public Builder pan(String pan)
            {
                this._pan = pan;
                return this;
            }

            public Builder postCode(String postCode)
            {
                this._postCode = postCode;
                return this;
            }

            public Builder addressLine(String addressLine)
            {
                this._addressLine = addressLine;
                return this;
            }

            public Builder cvv2(String cvv2)
            {
                this._cvv2 = cvv2;
                return this;
            }

            public Builder track1(String track1)
            {
                this._track1 = track1;
                return this;
            }

            public Builder track2(String track2)
            {
                this._track2 = track2;
                return this;
            }

            public Builder track3(String track3)
            {
                this._track3 = track3;
                return this;
            }

            public Builder orgAuthorisationCode(String orgAuthorisationCode)
            {
                this._orgAuthorisationCode = orgAuthorisationCode;
                return this;
            }

            public Builder orgAuthorisationIdentification(String orgAuthorisationIdentification)
            {
                this._orgAuthorisationIdentification = orgAuthorisationIdentification;
                return this;
            }

            public Builder orgIssuerReferenceData(String orgIssuerReferenceData)
            {
                this._orgIssuerReferenceData = orgIssuerReferenceData;
                return this;
            }

            public Builder orgPoiIdentificationId(String orgPoiIdentificationId)
            {
                this._orgPoiIdentificationId = orgPoiIdentificationId;
                return this;
            }

            public Builder orgPoiTransactionIdentification(String orgPoiTransactionIdentification)
            {
                this._orgPoiTransactionIdentification = orgPoiTransactionIdentification;
                return this;
            }

            public Builder orgTransactionDateTime(String orgTransactionDateTime)
            {
                this._orgTransactionDateTime = orgTransactionDateTime;
                return this;
            }

            public Builder orgTransactionReference(String orgTransactionReference)
            {
                this._orgTransactionReference = orgTransactionReference;
                return this;
            }

            public Builder orgExchangeIdentification(String orgExchangeIdentification)
            {
                this._orgExchangeIdentification = orgExchangeIdentification;
                return this;
            }

            /// <summary>
            /// Passing false leaves the default unchanged; only true alters what Build copies.
            /// </summary>
            public Builder isFullReversal(bool isFullReversal)
            {
                this._isFullReversal = isFullReversal;
                return this;
            }

            public Builder reversalReason(String reversalReason)
            {
                this._reversalReason = reversalReason;
                return this;
            }

            public Builder reversedAmount(String reversedAmount)
            {
                this._reversedAmount = reversedAmount;
                return this;
            }

            /// <summary>
            /// The string qualifier and the TypeOfAmount8Code overload fill different fields, and
            /// Build copies both.
            /// </summary>
            public Builder amountQualifier(String amountQualifier)
            {
                this._amountQualifier = amountQualifier;
                return this;
            }

            public Builder cumulativeAmount(String cumulativeAmount)
            {
                this._cumulativeAmount = cumulativeAmount;
                return this;
            }

            public Builder invoiceNumber(String invoiceNumber)
            {
                this._invoiceNumber = invoiceNumber;
                return this;
            }

            public Builder merchantCategoryCode(String merchantCategoryCode)
            {
                this._merchantCategoryCode = merchantCategoryCode;
                return this;
            }

            public Builder additionalService(String additionalService)
            {
                this._additionalService = additionalService;
                return this;
            }

            public Builder accountReference(String accountReference)
            {
                this._accountReference = accountReference;
                return this;
            }

            /// <summary>
            /// Independent of reconciliationType(ReconciliationType1Code); setting one does not
            /// clear the other.
            /// </summary>
            public Builder reconciliationType(String reconciliationType)
            {
                this._reconciliationType = reconciliationType;
                return this;
            }

            public Builder acquirerIdentification(String acquirerIdentification)
            {
                this._acquirerIdentification = acquirerIdentification;
                return this;
            }

            public Builder poiReconciliationIdentification(String poiReconciliationIdentification)
            {
                this._poiReconciliationIdentification = poiReconciliationIdentification;
                return this;
            }

            // ************** Secured ****************
            public Builder currency(ISO4217ActiveCurrency Ccy)
            {
                // Stores the typed currency unchecked. A number cast to ISO4217ActiveCurrency that
                // names no member is kept as it is.
                this._Ccy = Ccy;
                return this;
            }

            /// <summary>
            /// Overwrites the -1 default of _AcctTp; calling it again keeps only the latest value.
            /// </summary>
            public Builder accountType(CardAccountType3Code AcctTp)
            {
                this._AcctTp = AcctTp;
                return this;
            }

            /// <summary>
            /// Setting the typed transaction type leaves _transactionType as it was, so both may
            /// reach the built object.
            /// </summary>
            public Builder transactionType(TransactionType TxTp)
            {
                this._TxTp = TxTp;
                return this;
            }

            public Builder amountQualifier(TypeOfAmount8Code AmtQlfr)
            {
                this._AmtQlfr = AmtQlfr;
                return this;
            }

            public Builder reconciliationType(ReconciliationType1Code RcncltnTp)
            {
                this._RcncltnTp = RcncltnTp;
                return this;
            }

            /// <summary>
            /// The typed entry mode; the string cardDataEntryMode overload further up writes a
            /// different field.
            /// </summary>
            public Builder cardDataEntryMode(CardDataReadingCode CrdDataEntryMd)
            {
                this._CrdDataEntryMd = CrdDataEntryMd;
                return this;
            }

            // UID16397 2019/04/26 Add New Test Enviorenment  Start
            public Builder terminal(string strInSn)
            {
                // Sets only the serial-number destination, replacing any serial number stored by
                // serviceDestination(id, sn). The service id is left as it was.
                this._destSN = strInSn;
                return this;
            }

            /// <summary>
            /// Takes the service id first and the serial number second, and sets both in one call.
            /// </summary>
            public Builder serviceDestination(string strInServiceId , string strInSn)
            {
                this._destSN = strInSn;
                this._destServiceId = strInServiceId;
                return this;
            }



            public Builder serviceDestination(string strInServiceId)
            {
                // Changes only the service id, so a serial number set earlier by terminal or the
                // two-argument overload is kept.
                this._destServiceId = strInServiceId;
                return this;
            }

            /// <summary>
            /// Stores IP and port as strings without parsing. Both are always written together, so
            /// passing null for one clears it.
            /// </summary>
            public Builder terminalOnLan(string strInIp, string strInPort)
            {
                this._destIp = strInIp;
                this._destPort = strInPort;
                return this;
            }

            public Builder terminalOnUsb(string strInSerialPort)
            {
                // Writes the same _destSerialPort as terminalOnUart, so whichever of the two runs
                // last decides the value.
                this._destSerialPort = strInSerialPort;
                return this;
            }
            public Builder terminalOnUart(string strInSerialPort)
            {
                this._destSerialPort = strInSerialPort;
                return this;
            }
            public Builder terminalOnBluetooth(string strInMac)
            {
                // Sets only the Bluetooth address. Destination fields set earlier, such as IP and
                // port, are kept, so one built object can carry several destinations at once.
                this._destBtMac = strInMac;
                return this;
            }
            // UID16397 2019/04/26 Add New Test Enviorenment  End

            public ReversalParam Build()
            {
                // Creates a new ReversalParam through an object initializer, which can reach the
                // private setters because Builder is nested inside ReversalParam. Fields are
                // copied as they are, with arrays copied by reference. Two objects built from one
                // builder therefore share array instances, though a later setter call on the
                // builder never changes an object already built.
                return new ReversalParam
                {
                    // add parameter to target construct
                    exchangeIdentification = this._exchangeIdentification,
                    cashierIdentification = this._cashierIdentification,
                    runInBackground = this._runInBackground,
                    valueAddedTax = this._valueAddedTax,
                    vatNum = this._vatNum,
                    fees = this._fees,
                    feesNum = this._feesNum,
                    additionalSaleData = this._additionalSaleData,
                    additionalSaleData1 = this._additionalSaleData1,
                    additionalSaleData2 = this._additionalSaleData2,
                    cardBrand = this._cardBrand,
                    cardDataEntryMode = this._cardDataEntryMode,
                    forceOnlineFlag = this._forceOnlineFlag,
                    partialApproval = this._partialApproval,
                    receiptConstruct = this._receiptConstruct,
                    receiptItemNum = this._receiptItemNum,
                    mobilePhone = this._mobilePhone,
                    mobileNum = this._mobileNum,
                    emailAddress = this._emailAddress,
                    merchantIdentification = this._merchantIdentification,
                    merchantIdentificationName = this._merchantIdentificationName,
                    poiIdentificationId = this._poiIdentificationId,
                    tokenIdentification = this._tokenIdentification,
                    requiredESignFlag = this._requiredESignFlag,
                    transactionReference = this._transactionReference,
                    transactionType = this._transactionType,
                    requestedAmount = this._requestedAmount,
                    totalAmount = this._totalAmount,
                    gratuity = this._gratuity,
                    saleItems = this._saleItems,
                    saleItemNum = this._saleItemNum,
                    cashBack = this._cashBack,
                    currency = this._currency,
                    accountType = this._accountType,
                    maskedPAN = this._maskedPAN,
                    expiryDate = this._expiryDate,
                    pan = this._pan,
                    postCode = this._postCode,
                    addressLine = this._addressLine,
                    cvv2 = this._cvv2,
                    track1 =  this._track1,
                    track2 =  this._track2,
                    track3 =  this._track3,
                    orgAuthorisationCode = this._orgAuthorisationCode,
                    orgAuthorisationIdentification = this._orgAuthorisationIdentification,
                    orgIssuerReferenceData = this._orgIssuerReferenceData,
                    orgPoiIdentificationId = this._orgPoiIdentificationId,
                    orgPoiTransactionIdentification = this._orgPoiTransactionIdentification,
                    orgTransactionDateTime = this._orgTransactionDateTime,
                    orgTransactionReference = this._orgTransactionReference,
                    orgExchangeIdentification = this._orgExchangeIdentification,                    
                    isFullReversal = this._isFullReversal,
                    reversalReason = this._reversalReason,
                    reversedAmount = this._reversedAmount,
                    amountQualifier = this._amountQualifier,
                    cumulativeAmount = this._cumulativeAmount,
                    invoiceNumber = this._invoiceNumber,
                    merchantCategoryCode = this._merchantCategoryCode,
                    additionalService = this._additionalService,
                    accountReference = this._accountReference,
                    reconciliationType = this._reconciliationType,
                    acquirerIdentification = this._acquirerIdentification,
                    poiReconciliationIdentification = this._poiReconciliationIdentification,

                    // Secured
                    Ccy = this._Ccy,
                    AcctTp = this._AcctTp,
                    TxTp = this._TxTp,
                    AmtQlfr = this._AmtQlfr,
                    RcncltnTp = this._RcncltnTp,
                    CrdDataEntryMd = this._CrdDataEntryMd,

                    // UID16397 2019/04/26 Add New Test Enviorenment  Start
                    destSN = this._destSN,
                    destServiceId = this._destServiceId,
                    destIp = this._destIp,
                    destPort = this._destPort,
                    destSerialPort = this._destSerialPort,
                    destBtMac = this._destBtMac,
                    // UID16397 2019/04/26 Add New Test Enviorenment  End
                };
            }
        }
    }
}
