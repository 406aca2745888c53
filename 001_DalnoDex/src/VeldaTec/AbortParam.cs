/*
 * Carries the inputs for an abort request as an object whose values cannot change once built.
 * Callers get a Builder from NewBuilder, chain its setters in any order and call Build, which
 * copies whatever the builder holds at that moment into a new AbortParam. Any field never set
 * keeps its type default: null for strings and false for the two flags. The destination fields
 * record where the request goes; the builder stores every one it is given and does not choose
 * between them.
 */
namespace VeldaTec
{
    /// <summary>
    /// The implicit public constructor still exists, so new AbortParam() gives an instance with
    /// every property at its default. Because each setter is private, the nested Builder, which may
    /// use private members of its enclosing class, is the only way to fill in values.
    /// </summary>
    public class AbortParam
    {
        public string exchangeIdentification { get; private set; }
        public string cashierIdentification { get; private set; }
        public bool runInBackground { get; private set; }
        public string orgExchangeIdentification { get; private set; }
        public string abortReason { get; private set; }
        public string orgTransactionReference { get; private set; }
        public bool transactionSuccess { get; private set; }

        public string destSN { get; private set; }
        public string destServiceId { get; private set; }
        public string destIp { get; private set; }
        public string destPort { get; private set; }
        public string destSerialPort { get; private set; }
        public string destBtMac { get; private set; }

        /// <summary>
        /// Each call returns a separate, empty builder; two builders share no state, so two
        /// requests can be prepared side by side.
        /// </summary>
        public static Builder NewBuilder()
        {
            return new Builder();
        }

        public class Builder
        {
            /// <summary>
            /// These fields match the public properties one to one and hold the last value passed
            /// to the matching setter until Build copies them.
            /// </summary>
            private string _exchangeIdentification;
            private string _cashierIdentification;
            private bool _runInBackground;
            private string _orgExchangeIdentification;
            private string _abortReason;
            private string _orgTransactionReference;
            private bool _transactionSuccess;

            private string _destSN;
            private string _destServiceId;
            private string _destIp;
            private string _destPort;
            private string _destSerialPort;
            private string _destBtMac;

            /// <summary>
            /// Each setter overwrites its field and returns the same builder so calls can be
            /// chained; calling a setter twice keeps only the second value.
            /// </summary>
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

            public Builder orgExchangeIdentification(string orgExchangeIdentification)
            {
                _orgExchangeIdentification = orgExchangeIdentification;
                return this;
            }

            public Builder abortReason(string abortReason)
            {
                _abortReason = abortReason;
                return this;
            }

            public Builder orgTransactionReference(string orgTransactionReference)
            {
                _orgTransactionReference = orgTransactionReference;
                return this;
            }

            public Builder transactionSuccess(bool transactionSuccess)
            {
                _transactionSuccess = transactionSuccess;
                return this;
            }

            /// <summary>
            /// Sets only the serial number; a later two-argument serviceDestination call overwrites
            /// it with its second argument.
            /// </summary>
            public Builder terminal(string strInSn)
            {
                _destSN = strInSn;
                return this;
            }

            public Builder serviceDestination(string strInServiceId, string strInSn)
            {
                _destSN = strInSn;
                _destServiceId = strInServiceId;
                return this;
            }

            /// <summary>
            /// Unlike the two-argument overload this leaves _destSN as it was, so a serial number
            /// set earlier by terminal survives.
            /// </summary>
            public Builder serviceDestination(string strInServiceId)
            {
                _destServiceId = strInServiceId;
                return this;
            }

            public Builder terminalOnLan(string strInIp, string strInPort)
            {
                _destIp = strInIp;
                _destPort = strInPort;
                return this;
            }

            /// <summary>
            /// terminalOnUsb and terminalOnUart write the same field, so whichever is called last
            /// decides _destSerialPort.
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
            /// Copies the current values into a new instance and leaves the builder untouched, so
            /// Build can be called again to produce further requests, for example after changing
            /// only exchangeIdentification between calls.
            /// </summary>
            public AbortParam Build()
            {
                return new AbortParam
                {
                    exchangeIdentification = _exchangeIdentification,
                    cashierIdentification = _cashierIdentification,
                    runInBackground = _runInBackground,
                    orgExchangeIdentification = _orgExchangeIdentification,
                    abortReason = _abortReason,
                    orgTransactionReference = _orgTransactionReference,
                    transactionSuccess = _transactionSuccess,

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
