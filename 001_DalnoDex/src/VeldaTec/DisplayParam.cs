/*
 * Collects the inputs for a display request into an object whose properties are set only through
 * its Builder. These are the message content and its format, where on the device it goes, a
 * minimum display time, a response flag and the terminal destination. Callers chain setters on a
 * builder from NewBuilder and call Build, which copies the current values into a new DisplayParam.
 * Every value except runInBackground is a string kept exactly as passed: the builder neither
 * parses minimumDisplayTime nor checks responseRequiredFlag. Anything never set is null or false
 * in the result.
 */
namespace VeldaTec
{
    /// <summary>
    /// The implicit public constructor gives an instance with every property at its default.
    /// Because each setter is private, values reach an instance only through the nested Builder's
    /// Build.
    /// </summary>
    public class DisplayParam
    {
        public string exchangeIdentification { get; private set; }
        public string cashierIdentification { get; private set; }
        public bool runInBackground { get; private set; }
        public string format { get; private set; }
        public string messageContent { get; private set; }
        public string messageDestination { get; private set; }
        public string minimumDisplayTime { get; private set; }
        public string responseRequiredFlag { get; private set; }

        public string destSN { get; private set; }
        public string destServiceId { get; private set; }
        public string destIp { get; private set; }
        public string destPort { get; private set; }
        public string destSerialPort { get; private set; }
        public string destBtMac { get; private set; }

        /// <summary>
        /// Each call returns a new, independent builder, so building one display request never
        /// alters another in progress.
        /// </summary>
        public static Builder NewBuilder()
        {
            return new Builder();
        }

        /// <summary>
        /// Holds one private field per property, filled by the setters and read only by Build.
        /// </summary>
        public class Builder
        {
            private string _exchangeIdentification;
            private string _cashierIdentification;
            private bool _runInBackground;
            private string _format;
            private string _messageContent;
            private string _messageDestination;
            private string _minimumDisplayTime;
            private string _responseRequiredFlag;

            private string _destSN;
            private string _destServiceId;
            private string _destIp;
            private string _destPort;
            private string _destSerialPort;
            private string _destBtMac;

            /// <summary>
            /// Each setter overwrites its field and returns the builder for chaining; a second call
            /// to the same setter replaces the first value.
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

            public Builder format(string format)
            {
                _format = format;
                return this;
            }

            public Builder messageContent(string messageContent)
            {
                _messageContent = messageContent;
                return this;
            }

            public Builder messageDestination(string messageDestination)
            {
                _messageDestination = messageDestination;
                return this;
            }

            /// <summary>
            /// The time is stored as a string, so a value that is not a number passes through here
            /// unchanged.
            /// </summary>
            public Builder minimumDisplayTime(string minimumDisplayTime)
            {
                _minimumDisplayTime = minimumDisplayTime;
                return this;
            }

            public Builder responseRequiredFlag(string responseRequiredFlag)
            {
                _responseRequiredFlag = responseRequiredFlag;
                return this;
            }

            /// <summary>
            /// Sets only the serial number, which a later two-argument serviceDestination call
            /// overwrites with its second argument.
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
            /// Changes the service id alone and keeps any serial number given earlier by terminal.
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
            /// terminalOnUsb and terminalOnUart share _destSerialPort, so whichever runs last wins.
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
            /// Returns a new instance holding the builder's current values and leaves the builder
            /// unchanged, so calling Build twice gives two separate objects with equal contents.
            /// </summary>
            public DisplayParam Build()
            {
                return new DisplayParam
                {
                    exchangeIdentification = _exchangeIdentification,
                    cashierIdentification = _cashierIdentification,
                    runInBackground = _runInBackground,
                    format = _format,
                    messageContent = _messageContent,
                    messageDestination = _messageDestination,
                    minimumDisplayTime = _minimumDisplayTime,
                    responseRequiredFlag = _responseRequiredFlag,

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
