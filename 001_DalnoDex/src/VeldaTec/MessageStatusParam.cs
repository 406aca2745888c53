/*
 * Holds the inputs of a message-status request as an object that is filled once through the nested
 * Builder and then only read. Callers start with NewBuilder and chain setter calls, each of which
 * stores one value and returns the same builder. They then call Build, which copies every staged
 * value into a new instance. The properties have private setters, so only code inside this class,
 * including the nested Builder, can assign them. Request fields, including the org-prefixed ones,
 * come first, followed by routing fields that name the target by serial number, service id,
 * network address, serial port or Bluetooth address.
 */
namespace VeldaTec
{
    public class MessageStatusParam
    {

        /// <summary>
        /// Request fields left unset by the builder come out as null or false, and orgTxTp comes
        /// out as the cast value -1.
        /// </summary>
        public string exchangeIdentification { get; private set; }
        public string cashierIdentification { get; private set; }
        public bool runInBackground { get; private set; }
        public string transactionReference { get; private set; }
        public string orgTransactionReference { get; private set; }
        public string orgExchangeIdentification { get; private set; }
        public string initiatingPartyIdentification { get; private set; }
        public bool receiptReprintFlag { get; private set; }
        public string documentQualifier { get; private set; }
        public string orgTransactionType { get; private set; }
        /// <summary>
        /// Typed counterpart of the string orgTransactionType; each is set by its own builder call,
        /// and Build does not keep the two in step.
        /// </summary>
        public TransactionType orgTxTp { get; private set; }

        /// <summary>
        /// Several routing fields may be set together, since Build neither checks nor chooses among
        /// them.
        /// </summary>
        public string destSN { get; private set; }
        public string destServiceId { get; private set; }
        public string destIp { get; private set; }
        public string destPort { get; private set; }
        public string destSerialPort { get; private set; }
        public string destBtMac { get; private set; }



        /// <summary>
        /// Each call returns an independent builder with every field at its default.
        /// </summary>
        public static Builder NewBuilder()
        {
            return new Builder();
        }
        /// <summary>
        /// Mutable staging area where each setter overwrites one field, so calling a setter twice
        /// keeps only the last value. Build may be called more than once, and each call yields a
        /// separate object holding the values staged at that moment.
        /// </summary>
        public class Builder
        {
            private string _exchangeIdentification = null;
            private string _cashierIdentification = null;
            private bool _runInBackground = false;
            private string _transactionReference = null;
            private string _orgTransactionReference = null;
            private string _orgExchangeIdentification = null;
            private string _initiatingPartyIdentification = null;
            private bool _receiptReprintFlag = false;
            private string _documentQualifier = null;
            private string _orgTransactionType = null;
            /// <summary>
            /// Starts at (TransactionType)(-1) instead of the enum's zero default, so an unset
            /// value differs from whatever member has the value 0.
            /// </summary>
            private TransactionType _orgTxTp = (TransactionType)(-1);

            private string _destSN = null;
            private string _destServiceId = null;
            private string _destIp = null;
            private string _destPort = null;
            private string _destSerialPort = null;
            private string _destBtMac = null;


            public Builder exchangeIdentification(string exchangeIdentification)
            {
                _exchangeIdentification = exchangeIdentification;
                return this;
            }
            public Builder cashierIdentification(string cashierIdentification)
            {
                _cashierIdentification = cashierIdentification;
                return this;
            }
            public Builder runInBackground(bool runInBackground)
            {
                _runInBackground = runInBackground;
                return this;
            }
            public Builder transactionReference(string transactionReference)
            {
                _transactionReference = transactionReference;
                return this;
            }
            public Builder orgTransactionReference(string orgTransactionReference)
            {
                _orgTransactionReference = orgTransactionReference;
                return this;
            }
            public Builder orgExchangeIdentification(string orgExchangeIdentification)
            {
                _orgExchangeIdentification = orgExchangeIdentification;
                return this;
            }
            public Builder initiatingPartyIdentification(string initiatingPartyIdentification)
            {
                _initiatingPartyIdentification = initiatingPartyIdentification;
                return this;
            }
            public Builder receiptReprintFlag(bool receiptReprintFlag)
            {
                _receiptReprintFlag = receiptReprintFlag;
                return this;
            }
            public Builder documentQualifier(string documentQualifier)
            {
                _documentQualifier = documentQualifier;
                return this;
            }
            public Builder orgTransactionType(string transactionType)
            {
                _orgTransactionType = transactionType;
                return this;
            }
            public Builder orgTxTp(TransactionType TxTp)
            {
                _orgTxTp = TxTp;
                return this;
            }
            /// <summary>
            /// Sets only the serial number and leaves any staged service id untouched.
            /// </summary>
            public Builder terminal(string strInSn)
            {
                _destSN = strInSn;
                return this;
            }

            /// <summary>
            /// Sets both the service id and the serial number, so it overwrites a serial number set
            /// earlier by terminal; call order decides which one is kept.
            /// </summary>
            public Builder serviceDestination(string strInServiceId, string strInSn)
            {
                _destSN = strInSn;
                _destServiceId = strInServiceId;
                return this;
            }

            /// <summary>
            /// Changes only the service id; a serial number staged earlier is kept.
            /// </summary>
            public Builder serviceDestination(string strInServiceId)
            {
                _destServiceId = strInServiceId;
                return this;
            }
            /// <summary>
            /// Stores the address and port together, both as strings, with no parsing or range
            /// check.
            /// </summary>
            public Builder terminalOnLan(string strInIp, string strInPort)
            {
                _destIp = strInIp;
                _destPort = strInPort;
                return this;
            }

            /// <summary>
            /// Writes the same field as terminalOnUart, so the later of the two calls wins and the
            /// built object cannot tell USB from UART.
            /// </summary>
            public Builder terminalOnUsb(string strInSerialPort)
            {
                _destSerialPort = strInSerialPort;
                return this;
            }
            public Builder terminalOnUart(string strInSerialPort)
            {
                _destSerialPort = strInSerialPort;
                return this;
            }
            public Builder terminalOnBluetooth(string strInMac)
            {
                _destBtMac = strInMac;
                return this;
            }
            /// <summary>
            /// Copies each staged field into a new instance through an object initializer, which
            /// works because a nested class can reach the enclosing class's private setters.
            /// </summary>
            public MessageStatusParam Build()
            {
                return new MessageStatusParam
                {
                    exchangeIdentification = _exchangeIdentification,
                    cashierIdentification = _cashierIdentification,
                    runInBackground = _runInBackground,
                    transactionReference = _transactionReference,
                    orgTransactionReference = _orgTransactionReference,
                    orgExchangeIdentification = _orgExchangeIdentification,
                    initiatingPartyIdentification = _initiatingPartyIdentification,
                    receiptReprintFlag = _receiptReprintFlag,
                    documentQualifier = _documentQualifier,
                    orgTransactionType = _orgTransactionType,
                    orgTxTp = _orgTxTp,

                    destSN = _destSN,
                    destServiceId = _destServiceId,
                    destIp = _destIp,
                    destPort = _destPort,
                    destSerialPort = _destSerialPort,
                    destBtMac = _destBtMac
                };
            }
        }
    }
}
