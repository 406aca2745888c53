/*
 * Collects the inputs for a reconciliation request into an object whose properties have private
 * setters, so values can be set only through the nested Builder. A caller gets a Builder from
 * NewBuilder and chains setter calls. Each call stores one value, an array with its count, or a
 * destination address, and returns the same Builder. Build then copies every stored field into a
 * new ReconciliationParam. Nothing is validated or derived along the way: unset strings and arrays
 * stay null, unset counts and flags stay 0 and false, and the six enum fields start at -1. Several
 * inputs can be given both as a string and as an enum, and each form is kept in its own field.
 */
namespace VeldaTec
{
    //Data Type Definition for ReconciliationParam
    public class ReconciliationParam
    {
        /// <summary>
        /// Every property has a private setter, so outside code fills it only through
        /// Builder.Build, which can reach these setters because Builder is nested here. An instance
        /// made with the implicit parameterless constructor, new ReconciliationParam(), leaves
        /// every property at its type's default, including 0 rather than -1 for the enum
        /// properties.
        /// </summary>
        public string exchangeIdentification { get; private set; }
        public string cashierIdentification { get; private set; }
        public bool runInBackground { get; private set; }
        /// <summary>
        /// valueAddedTax is paired with vatNum, and both are set by whichever Builder.valueAddedTax
        /// overload ran last. With the array overload, vatNum is the number the caller passed, not
        /// the array's Length, so the two need not agree.
        /// </summary>
        public DetailedAmount[] valueAddedTax { get; private set; }
        public int vatNum { get; private set; }
        /// <summary>
        /// fees is paired with feesNum in the same way as valueAddedTax and vatNum; the count comes
        /// from the caller with the array overload, or from the list's Count with the list
        /// overload.
        /// </summary>
        public DetailedAmount[] fees { get; private set; }
        public int feesNum { get; private set; }
        public string additionalSaleData { get; private set; }
        public string additionalSaleData1 { get; private set; }
        public string additionalSaleData2 { get; private set; }
        public string cardBrand { get; private set; }
        public string cardDataEntryMode { get; private set; }
        public bool forceOnlineFlag { get; private set; }
        public bool partialApproval { get; private set; }
        /// <summary>
        /// receiptConstruct is paired with receiptItemNum, and both are filled together by one of
        /// the two Builder.receiptConstruct overloads.
        /// </summary>
        public MsgDisplayCapabilities[] receiptConstruct { get; private set; }
        public int receiptItemNum { get; private set; }
        /// <summary>
        /// mobilePhone is paired with mobileNum, and both are filled together by one of the two
        /// Builder.mobilePhone overloads.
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
        /// Amounts are held as strings and passed through unchanged, with no parsing or format
        /// check, so a value given as "12.50" arrives as exactly "12.50".
        /// </summary>
        public string requestedAmount { get; private set; }
        public string totalAmount { get; private set; }
        public string gratuity { get; private set; }
        /// <summary>
        /// saleItems and saleItemNum are filled by Builder.addSaleItem, which replaces both on each
        /// call instead of accumulating items.
        /// </summary>
        public RetailerSaleItem[] saleItems { get; private set; }
        public int saleItemNum { get; private set; }
        public string cashBack { get; private set; }
        public string currency { get; private set; }
        public string accountType { get; private set; }
        public string maskedPAN { get; private set; }
        public string expiryDate { get; private set; }
        public string pan { get; private set; }
        public string postCode { get; private set; }
        public string addressLine { get; private set; }
        public string cvv2 { get; private set; }
        public string track1 { get; private set; }
        public string track2 { get; private set; }
        public string track3 { get; private set; }
        public string orgAuthorisationCode { get; private set; }
        public string orgAuthorisationIdentification { get; private set; }
        public string orgIssuerReferenceData { get; private set; }
        public string orgPoiIdentificationId { get; private set; }
        public string orgPoiTransactionIdentification { get; private set; }
        public string orgTransactionDateTime { get; private set; }
        public string orgTransactionReference { get; private set; }
        public string orgExchangeIdentification { get; private set; }
        /// <summary>
        /// Defaults to false unless the Builder's isFullReversal was called; nothing ties it to
        /// reversedAmount or reversalReason.
        /// </summary>
        public bool isFullReversal { get; private set; }
        public string reversalReason { get; private set; }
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
        /// The six enum properties mirror string properties: Ccy and currency, AcctTp and
        /// accountType, TxTp and transactionType, AmtQlfr and amountQualifier, RcncltnTp and
        /// reconciliationType, CrdDataEntryMd and cardDataEntryMode. Through the Builder, each enum
        /// holds -1 unless its enum overload was called, and the string and enum forms are set
        /// independently.
        /// </summary>
        public ISO4217ActiveCurrency Ccy { get; private set; }
        public CardAccountType3Code AcctTp { get; private set; }
        public TransactionType TxTp { get; private set; }
        public TypeOfAmount8Code AmtQlfr { get; private set; }
        public ReconciliationType1Code RcncltnTp { get; private set; }
        public CardDataReadingCode CrdDataEntryMd { get; private set; }
        /// <summary>
        /// The dest properties hold whatever was passed to the Builder's terminal,
        /// serviceDestination and terminalOn methods. More than one of them can be filled at once,
        /// and nothing in this class chooses among them.
        /// </summary>
        public string destSN { get; private set; }
        public string destServiceId { get; private set; }
        public string destIp { get; private set; }
        public string destPort { get; private set; }
        public string destSerialPort { get; private set; }
        public string destBtMac { get; private set; }

        //Builder for ReconciliationParam
        public class Builder
        {
            /// <summary>
            /// Each private field mirrors one property of the outer class and holds the last value
            /// passed to its setter. Setters can run in any order and any number of times, and
            /// Build reads whatever is stored when it is called.
            /// </summary>
            private string _exchangeIdentification;
            private string _cashierIdentification;
            /// <summary>
            /// Bool fields start false, so a built object cannot tell an explicit false from a
            /// setter that was never called.
            /// </summary>
            private bool _runInBackground;
            /// <summary>
            /// Array fields stay null and their counts stay 0 until one of the paired overloads
            /// runs.
            /// </summary>
            private DetailedAmount[] _valueAddedTax;
            private int _vatNum;
            private DetailedAmount[] _fees;
            private int _feesNum;
            private string _additionalSaleData;
            private string _additionalSaleData1;
            private string _additionalSaleData2;
            private string _cardBrand;
            private string _cardDataEntryMode;
            private bool _forceOnlineFlag;
            private bool _partialApproval;
            private MsgDisplayCapabilities[] _receiptConstruct;
            private int _receiptItemNum;
            private mobilePhoneNumber[] _mobilePhone;
            private int _mobileNum;
            private string _emailAddress;
            private string _merchantIdentification;
            private string _merchantIdentificationName;
            private string _poiIdentificationId;
            private string _tokenIdentification;
            private bool _requiredESignFlag;
            private string _transactionReference;
            private string _transactionType;
            private string _requestedAmount;
            private string _totalAmount;
            private string _gratuity;
            private RetailerSaleItem[] _saleItems;
            private int _saleItemNum;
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
            private bool _isFullReversal;
            private string _reversalReason;
            private string _reversedAmount;
            private string _amountQualifier;
            private string _cumulativeAmount;
            private string _invoiceNumber;
            private string _merchantCategoryCode;
            private string _additionalService;
            private string _accountReference;
            private string _reconciliationType;
            private string _acquirerIdentification;
            private string _poiReconciliationIdentification;
            /// <summary>
            /// These enum fields start at -1 instead of the default 0; C# allows this cast even
            /// when no member has that value. Build copies -1 unless the matching enum overload of
            /// currency, accountType, transactionType, amountQualifier, reconciliationType or
            /// cardDataEntryMode was called.
            /// </summary>
            private ISO4217ActiveCurrency _Ccy = (ISO4217ActiveCurrency)(-1);
            private CardAccountType3Code _AcctTp = (CardAccountType3Code)(-1);
            private TransactionType _TxTp = (TransactionType)(-1);
            private TypeOfAmount8Code _AmtQlfr = (TypeOfAmount8Code)(-1);
            private ReconciliationType1Code _RcncltnTp = (ReconciliationType1Code)(-1);
            private CardDataReadingCode _CrdDataEntryMd = (CardDataReadingCode)(-1);
            /// <summary>
            /// Destination fields stay null until a terminal, serviceDestination or terminalOn
            /// method writes them.
            /// </summary>
            private string _destSN;
            private string _destServiceId;
            private string _destIp;
            private string _destPort;
            private string _destSerialPort;
            private string _destBtMac;

            //exchangeIdentification
            public Builder exchangeIdentification(string exchangeIdentification)
            {
                // Like every setter in Builder, this stores the argument as given, null included,
                // and returns this so calls can be chained. A second call overwrites the first.
                _exchangeIdentification = exchangeIdentification;
                return this;
            }


            //cashierIdentification
            public Builder cashierIdentification(string cashierIdentification)
            {
                _cashierIdentification = cashierIdentification;
                return this;
            }


            //runInBackground
            public Builder runInBackground(bool runInBackground)
            {
                // Passing false here yields the same built value as never calling the setter.
                _runInBackground = runInBackground;
                return this;
            }

            //valueAddedTax
            public Builder valueAddedTax(DetailedAmount[] taxList, int nCount)
            {
                // Keeps the caller's array itself, not a copy, so later changes to its elements
                // show up in every object built from this Builder. nCount is stored unchanged and
                // is not compared with taxList.Length.
                _valueAddedTax = taxList;
                _vatNum = nCount;
                return this;
            }
            public Builder valueAddedTax(System.Collections.Generic.List<DetailedAmount> taxList)
            {
                // Takes the count from the list and copies its elements into a new array, so
                // adding or removing list entries afterwards does not affect the Builder. For
                // example, a list of 3 gives _vatNum 3 and a 3-element array, and an empty list
                // gives 0 and an empty array. A null list throws NullReferenceException on
                // taxList.Count.
                _vatNum = taxList.Count;
                _valueAddedTax = new DetailedAmount[taxList.Count];
                for(int i = 0; i < taxList.Count; i++)
                {
                    _valueAddedTax[i] = taxList[i];
                }
                return this;
            }

            //fees
            public Builder fees(DetailedAmount[] fees, int nCount)
            {
                // Works like the valueAddedTax array overload: the array reference and the
                // caller's count are stored as given.
                _fees = fees;
                _feesNum = nCount;
                return this;
            }
            public Builder fees(System.Collections.Generic.List<DetailedAmount> fees)
            {
                // Works like the valueAddedTax list overload: the count comes from fees.Count and
                // the elements are copied into a new array, so later list edits are not seen.
                _feesNum = fees.Count;
                _fees = new DetailedAmount[fees.Count];
                for (int i = 0; i < fees.Count; i++)
                {
                    _fees[i] = fees[i];
                }
                return this;
            }


            //additionalSaleData
            public Builder additionalSaleData(string additionalSaleData)
            {
                // additionalSaleData, additionalSaleData1 and additionalSaleData2 fill three
                // independent fields; setting one neither clears nor appends to the others.
                _additionalSaleData = additionalSaleData;
                return this;
            }


            //additionalSaleData1
            public Builder additionalSaleData1(string additionalSaleData1)
            {
                _additionalSaleData1 = additionalSaleData1;
                return this;
            }


            //additionalSaleData2
            public Builder additionalSaleData2(string additionalSaleData2)
            {
                _additionalSaleData2 = additionalSaleData2;
                return this;
            }


            //cardBrand
            public Builder cardBrand(string cardBrand)
            {
                _cardBrand = cardBrand;
                return this;
            }


            //cardDataEntryMode
            public Builder cardDataEntryMode(string cardDataEntryMode)
            {
                // Writes only the string field; the cardDataEntryMode overload that takes
                // CardDataReadingCode writes _CrdDataEntryMd, so both can end up set.
                _cardDataEntryMode = cardDataEntryMode;
                return this;
            }


            //forceOnlineFlag
            public Builder forceOnlineFlag(bool forceOnlineFlag)
            {
                _forceOnlineFlag = forceOnlineFlag;
                return this;
            }


            //partialApproval
            public Builder partialApproval(bool partialApproval)
            {
                _partialApproval = partialApproval;
                return this;
            }

            //receiptConstruct
            public Builder receiptConstruct(MsgDisplayCapabilities[] receiptConstruct, int nCount)
            {
                // Stores the caller's array and count without copying or comparing them, the same
                // as the other array overloads.
                _receiptConstruct = receiptConstruct;
                _receiptItemNum = nCount;
                return this;
            }
            public Builder receiptConstruct(System.Collections.Generic.List<MsgDisplayCapabilities> receiptConstruct)
            {
                // Copies the list into a new array sized by its Count; an empty list gives a
                // zero-length array and _receiptItemNum 0.
                _receiptItemNum = receiptConstruct.Count;
                _receiptConstruct = new MsgDisplayCapabilities[receiptConstruct.Count];
                for(int i = 0; i < receiptConstruct.Count; i++)
                {
                    _receiptConstruct[i] = receiptConstruct[i];
                }
                return this;
            }

            //mobilePhone
            public Builder mobilePhone(mobilePhoneNumber[] mPhoneNo, int nCount)
            {
                // Stores the array reference and nCount as given, so later edits to mPhoneNo's
                // elements are visible in built objects.
                _mobilePhone = mPhoneNo;
                _mobileNum = nCount;
                return this;
            }
            public Builder mobilePhone(System.Collections.Generic.List<mobilePhoneNumber> mPhoneNo)
            {
                // Copies the list so that _mobileNum always equals the new array's length; a null
                // list throws when Count is read.
                _mobileNum = mPhoneNo.Count;
                _mobilePhone = new mobilePhoneNumber[mPhoneNo.Count];
                for(int i = 0; i < mPhoneNo.Count; i++)
                {
                    _mobilePhone[i] = mPhoneNo[i];
                }
                return this;
            }


            //emailAddress
            public Builder emailAddress(string emailAddress)
            {
                _emailAddress = emailAddress;
                return this;
            }


            //merchantIdentification
            public Builder merchantIdentification(string merchantIdentification)
            {
                _merchantIdentification = merchantIdentification;
                return this;
            }


            //merchantIdentificationName
            public Builder merchantIdentificationName(string merchantIdentificationName)
            {
                _merchantIdentificationName = merchantIdentificationName;
                return this;
            }


            //poiIdentificationId
            public Builder poiIdentificationId(string poiIdentificationId)
            {
                _poiIdentificationId = poiIdentificationId;
                return this;
            }


            //tokenIdentification
            public Builder tokenIdentification(string tokenIdentification)
            {
                _tokenIdentification = tokenIdentification;
                return this;
            }


            //requiredESignFlag
            public Builder requiredESignFlag(bool requiredESignFlag)
            {
                _requiredESignFlag = requiredESignFlag;
                return this;
            }


            //transactionReference
            public Builder transactionReference(string transactionReference)
            {
                _transactionReference = transactionReference;
                return this;
            }


            //transactionType
            public Builder transactionType(string transactionType)
            {
                // Writes only the string field; the transactionType overload that takes
                // TransactionType writes _TxTp, so both can be set.
                _transactionType = transactionType;
                return this;
            }

            //requestedAmount
            public Builder requestedAmount(string requestedAmount)
            {
                _requestedAmount = requestedAmount;
                return this;
            }

            //totalAmount
            public Builder totalAmount(string totalAmount)
            {
                // totalAmount is not computed from requestedAmount, gratuity or cashBack. Each
                // amount is a separate string the caller supplies.
                _totalAmount = totalAmount;
                return this;
            }

            //gratuity
            public Builder gratuity(string gratuity)
            {
                _gratuity = gratuity;
                return this;
            }

            //saleItems
            public Builder addSaleItem(RetailerSaleItem[] SaleItems, int nCount)
            {
                // Despite its name, this replaces any earlier sale items rather than appending:
                // the array reference and nCount overwrite _saleItems and _saleItemNum.
                _saleItems = SaleItems;
                _saleItemNum = nCount;
                return this;
            }
            public Builder addSaleItem(System.Collections.Generic.List<RetailerSaleItem> SaleItems)
            {
                // The list overload also replaces. Two calls with lists of 2 and 3 items leave
                // _saleItemNum at 3 and only the second list's items in a fresh array.
                _saleItemNum = SaleItems.Count;
                _saleItems = new RetailerSaleItem[SaleItems.Count];
                for(int i = 0; i < SaleItems.Count; i++)
                {
                    _saleItems[i] = SaleItems[i];
                }
                return this;
            }


            //cashBack
            public Builder cashBack(string cashBack)
            {
                _cashBack = cashBack;
                return this;
            }


            //currency
            public Builder currency(string currency)
            {
                // Writes only _currency; the currency overload that takes ISO4217ActiveCurrency
                // writes _Ccy, and Build copies each into its own property.
                _currency = currency;
                return this;
            }


            //accountType
            public Builder accountType(string accountType)
            {
                // Writes only the string _accountType; the CardAccountType3Code overload writes
                // _AcctTp independently.
                _accountType = accountType;
                return this;
            }


            //maskedPAN
            public Builder maskedPAN(string maskedPAN)
            {
                // maskedPAN and pan are separate fields; the Builder does not derive one from the
                // other.
                _maskedPAN = maskedPAN;
                return this;
            }


            //expiryDate
            public Builder expiryDate(string expiryDate)
            {
                _expiryDate = expiryDate;
                return this;
            }


            //pan
            public Builder pan(string pan)
            {
                _pan = pan;
                return this;
            }


            //postCode
            public Builder postCode(string postCode)
            {
                _postCode = postCode;
                return this;
            }


            //addressLine
            public Builder addressLine(string addressLine)
            {
                _addressLine = addressLine;
                return this;
            }


            //cvv2
            public Builder cvv2(string cvv2)
            {
                _cvv2 = cvv2;
                return this;
            }


            //track1
            public Builder track1(string track1)
            {
                // track1, track2 and track3 are stored independently, and any combination may be
                // left null.
                _track1 = track1;
                return this;
            }


            //track2
            public Builder track2(string track2)
            {
                _track2 = track2;
                return this;
            }


            //track3
            public Builder track3(string track3)
            {
                _track3 = track3;
                return this;
            }


            //orgAuthorisationCode
            public Builder orgAuthorisationCode(string orgAuthorisationCode)
            {
                // Each org setter, through orgExchangeIdentification, stores one independent
                // string. Build requires none of them.
                _orgAuthorisationCode = orgAuthorisationCode;
                return this;
            }


            //orgAuthorisationIdentification
            public Builder orgAuthorisationIdentification(string orgAuthorisationIdentification)
            {
                _orgAuthorisationIdentification = orgAuthorisationIdentification;
                return this;
            }


            //orgIssuerReferenceData
            public Builder orgIssuerReferenceData(string orgIssuerReferenceData)
            {
                _orgIssuerReferenceData = orgIssuerReferenceData;
                return this;
            }


            //orgPoiIdentificationId
            public Builder orgPoiIdentificationId(string orgPoiIdentificationId)
            {
                _orgPoiIdentificationId = orgPoiIdentificationId;
                return this;
            }


            //orgPoiTransactionIdentification
            public Builder orgPoiTransactionIdentification(string orgPoiTransactionIdentification)
            {
                _orgPoiTransactionIdentification = orgPoiTransactionIdentification;
                return this;
            }


            //orgTransactionDateTime
            public Builder orgTransactionDateTime(string orgTransactionDateTime)
            {
                // The date-time is kept as a string with no parsing, so its format is whatever the
                // caller passed.
                _orgTransactionDateTime = orgTransactionDateTime;
                return this;
            }


            //orgTransactionReference
            public Builder orgTransactionReference(string orgTransactionReference)
            {
                _orgTransactionReference = orgTransactionReference;
                return this;
            }


            //orgExchangeIdentification
            public Builder orgExchangeIdentification(string orgExchangeIdentification)
            {
                _orgExchangeIdentification = orgExchangeIdentification;
                return this;
            }


            //isFullReversal
            public Builder isFullReversal(bool isFullReversal)
            {
                // Stored independently of reversedAmount; Build does not relate a full-reversal
                // flag to the amount.
                _isFullReversal = isFullReversal;
                return this;
            }


            //reversalReason
            public Builder reversalReason(string reversalReason)
            {
                _reversalReason = reversalReason;
                return this;
            }


            //reversedAmount
            public Builder reversedAmount(string reversedAmount)
            {
                _reversedAmount = reversedAmount;
                return this;
            }


            //amountQualifier
            public Builder amountQualifier(string amountQualifier)
            {
                // Writes only the string form; the TypeOfAmount8Code overload writes _AmtQlfr
                // separately.
                _amountQualifier = amountQualifier;
                return this;
            }


            //cumulativeAmount
            public Builder cumulativeAmount(string cumulativeAmount)
            {
                _cumulativeAmount = cumulativeAmount;
                return this;
            }


            //invoiceNumber
            public Builder invoiceNumber(string invoiceNumber)
            {
                _invoiceNumber = invoiceNumber;
                return this;
            }


            //merchantCategoryCode
            public Builder merchantCategoryCode(string merchantCategoryCode)
            {
                _merchantCategoryCode = merchantCategoryCode;
                return this;
            }


            //additionalService
            public Builder additionalService(string additionalService)
            {
                _additionalService = additionalService;
                return this;
            }


            //accountReference
            public Builder accountReference(string accountReference)
            {
                _accountReference = accountReference;
                return this;
            }


            //reconciliationType
            public Builder reconciliationType(string reconciliationType)
            {
                // Writes only the string form; the ReconciliationType1Code overload writes
                // _RcncltnTp separately.
                _reconciliationType = reconciliationType;
                return this;
            }


            //acquirerIdentification
            public Builder acquirerIdentification(string acquirerIdentification)
            {
                _acquirerIdentification = acquirerIdentification;
                return this;
            }


            //poiReconciliationIdentification
            public Builder poiReconciliationIdentification(string poiReconciliationIdentification)
            {
                _poiReconciliationIdentification = poiReconciliationIdentification;
                return this;
            }


            //Ccy
            public Builder currency(ISO4217ActiveCurrency Ccy)
            {
                // Writes only _Ccy, leaving the string _currency as it was, so calling both
                // currency overloads leaves both fields set.
                _Ccy = Ccy;
                return this;
            }


            //AcctTp
            public Builder accountType(CardAccountType3Code AcctTp)
            {
                // Sets _AcctTp, replacing its -1 start value; the string accountType stays
                // untouched.
                _AcctTp = AcctTp;
                return this;
            }


            //TxTp
            public Builder transactionType(TransactionType TxTp)
            {
                // Sets _TxTp only; without this call Build copies -1 cast to TransactionType.
                _TxTp = TxTp;
                return this;
            }


            //AmtQlfr
            public Builder amountQualifier(TypeOfAmount8Code AmtQlfr)
            {
                // Sets _AmtQlfr only; the string amountQualifier remains independent.
                _AmtQlfr = AmtQlfr;
                return this;
            }


            //RcncltnTp
            public Builder reconciliationType(ReconciliationType1Code RcncltnTp)
            {
                // Sets _RcncltnTp only; the string reconciliationType remains independent.
                _RcncltnTp = RcncltnTp;
                return this;
            }


            //CrdDataEntryMd
            public Builder cardDataEntryMode(CardDataReadingCode CrdDataEntryMd)
            {
                // Sets _CrdDataEntryMd only; the string cardDataEntryMode remains independent.
                _CrdDataEntryMd = CrdDataEntryMd;
                return this;
            }


            /// <summary>
            /// Sets only the serial number; a service id from an earlier serviceDestination call is
            /// kept.
            /// </summary>
            public Builder terminal(string strInSn)
            {
                _destSN = strInSn;
                return this;
            }


            /// <summary>
            /// The service id comes first and the serial number second, the reverse of the order in
            /// which the fields are assigned. This replaces any serial number set earlier by
            /// terminal.
            /// </summary>
            public Builder serviceDestination(string strInServiceId, string strInSn)
            {
                _destSN = strInSn;
                _destServiceId = strInServiceId;
                return this;
            }


            /// <summary>
            /// Leaves _destSN as it was, so terminal("X") followed by serviceDestination("Y") ends
            /// with both X and Y set.
            /// </summary>
            public Builder serviceDestination(string strInServiceId)
            {
                _destServiceId = strInServiceId;
                return this;
            }


            /// <summary>
            /// Sets address and port together, both kept as strings without parsing, so a port
            /// passed as "8080" stays "8080". Fields written by the other destination methods are
            /// not cleared.
            /// </summary>
            public Builder terminalOnLan(string strInIp, string strInPort)
            {
                _destIp = strInIp;
                _destPort = strInPort;
                return this;
            }


            /// <summary>
            /// terminalOnUsb and terminalOnUart both write _destSerialPort, so whichever is called
            /// last wins, and the built object cannot show which of the two was used.
            /// </summary>
            public Builder terminalOnUsb(string strInSerialPort)
            {
                _destSerialPort = strInSerialPort;
                return this;
            }


            /// <summary>
            /// Same effect as terminalOnUsb; only the method name differs.
            /// </summary>
            public Builder terminalOnUart(string strInSerialPort)
            {
                _destSerialPort = strInSerialPort;
                return this;
            }


            /// <summary>
            /// Independent of the other destination fields; setting it clears none of them.
            /// </summary>
            public Builder terminalOnBluetooth(string strInMac)
            {
                _destBtMac = strInMac;
                return this;
            }

            //Build for ReconciliationParam
            public ReconciliationParam Build()
            {
                // Copies every builder field into a new ReconciliationParam through an object
                // initializer, which may use the private setters because Builder is nested in the
                // class. Each call returns a separate object, but arrays are shared: two Builds
                // from one Builder refer to the same array instances. Nothing is checked, so Build
                // succeeds even with no setter called, giving nulls, zero counts, false flags and
                // -1 enums.
                return new ReconciliationParam
                {
                    exchangeIdentification = _exchangeIdentification,
                    cashierIdentification = _cashierIdentification,
                    runInBackground = _runInBackground,
                    valueAddedTax = _valueAddedTax,
                    vatNum = _vatNum,
                    fees = _fees,
                    feesNum = _feesNum,
                    additionalSaleData = _additionalSaleData,
                    additionalSaleData1 = _additionalSaleData1,
                    additionalSaleData2 = _additionalSaleData2,
                    cardBrand = _cardBrand,
                    cardDataEntryMode = _cardDataEntryMode,
                    forceOnlineFlag = _forceOnlineFlag,
                    partialApproval = _partialApproval,
                    receiptConstruct = _receiptConstruct,
                    receiptItemNum = _receiptItemNum,
                    mobilePhone = _mobilePhone,
                    mobileNum = _mobileNum,
                    emailAddress = _emailAddress,
                    merchantIdentification = _merchantIdentification,
                    merchantIdentificationName = _merchantIdentificationName,
                    poiIdentificationId = _poiIdentificationId,
                    tokenIdentification = _tokenIdentification,
                    requiredESignFlag = _requiredESignFlag,
                    transactionReference = _transactionReference,
                    transactionType = _transactionType,
                    requestedAmount = _requestedAmount,
                    totalAmount = _totalAmount,
                    gratuity = _gratuity,
                    saleItems = _saleItems,
                    saleItemNum = _saleItemNum,
                    cashBack = _cashBack,
                    currency = _currency,
                    accountType = _accountType,
                    maskedPAN = _maskedPAN,
                    expiryDate = _expiryDate,
                    pan = _pan,
                    postCode = _postCode,
                    addressLine = _addressLine,
                    cvv2 = _cvv2,
                    track1 = _track1,
                    track2 = _track2,
                    track3 = _track3,
                    orgAuthorisationCode = _orgAuthorisationCode,
                    orgAuthorisationIdentification = _orgAuthorisationIdentification,
                    orgIssuerReferenceData = _orgIssuerReferenceData,
                    orgPoiIdentificationId = _orgPoiIdentificationId,
                    orgPoiTransactionIdentification = _orgPoiTransactionIdentification,
                    orgTransactionDateTime = _orgTransactionDateTime,
                    orgTransactionReference = _orgTransactionReference,
                    orgExchangeIdentification = _orgExchangeIdentification,
                    isFullReversal = _isFullReversal,
                    reversalReason = _reversalReason,
                    reversedAmount = _reversedAmount,
                    amountQualifier = _amountQualifier,
                    cumulativeAmount = _cumulativeAmount,
                    invoiceNumber = _invoiceNumber,
                    merchantCategoryCode = _merchantCategoryCode,
                    additionalService = _additionalService,
                    accountReference = _accountReference,
                    reconciliationType = _reconciliationType,
                    acquirerIdentification = _acquirerIdentification,
                    poiReconciliationIdentification = _poiReconciliationIdentification,
                    Ccy = _Ccy,
                    AcctTp = _AcctTp,
                    TxTp = _TxTp,
                    AmtQlfr = _AmtQlfr,
                    RcncltnTp = _RcncltnTp,
                    CrdDataEntryMd = _CrdDataEntryMd,
                    destSN = _destSN,
                    destServiceId = _destServiceId,
                    destIp = _destIp,
                    destPort = _destPort,
                    destSerialPort = _destSerialPort,
                    destBtMac = _destBtMac
                };
            }
        }

        //Create a New Builder for ReconciliationParam
        public static Builder NewBuilder()
        {
            // Returns a Builder with every field at its initial value. It is equivalent to new
            // ReconciliationParam.Builder(), since Builder is public with an implicit constructor;
            // each call gives an independent Builder.
            return new Builder();
        }

    }
}
