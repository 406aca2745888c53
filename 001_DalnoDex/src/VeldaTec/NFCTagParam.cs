/*
 * Collects the settings for an NFC tag exchange into an object built through a chained Builder:
 * call NewBuilder, then the setters, then Build. Besides the identification fields and the
 * background flag, it carries a waiting time, message content and two counts. It also has the same
 * routing fields as the other param classes. The properties have private setters, so after Build
 * only the builder's copy step has written them.
 */
using System;

namespace VeldaTec
{
    public class NFCTagParam
    {

        public string exchangeIdentification { get; private set; }
        public string cashierIdentification { get; private set; }
        public bool runInBackground { get; private set; }

        /// <summary>
        /// These integers default to 0 when their setters are not called, and Build applies no
        /// bounds, so negative values pass through unchanged.
        /// </summary>
        public int maximumWaitingTime { get; private set; }
        public string messageContent { get; private set; }
        public int readCount { get; private set; }
        public int detectCount { get; private set; }

        /// <summary>
        /// Any number of routing fields can be set at once, because Build does not choose among
        /// them.
        /// </summary>
        public string destSN { get; private set; }
        public string destServiceId { get; private set; }
        public string destIp { get; private set; }
        public string destPort { get; private set; }
        public string destSerialPort { get; private set; }
        public string destBtMac { get; private set; }

        public static Builder NewBuilder()
        {
            return new Builder();
        }
        /// <summary>
        /// Each setter overwrites one staged field and returns this, so calls can be chained and
        /// repeated, with the last value winning.
        /// </summary>
        public class Builder
        {
            /// <summary>
            /// String and string are the same type, so these fields behave like the lowercase-typed
            /// ones below.
            /// </summary>
            private String _exchangeIdentification = null;
            private String _cashierIdentification = null;
            private bool _runInBackground = false;
            private int _maximumWaitingTime = 0;
            private string _messageContent = null;
            private int _readCount = 0;
            private int _detectCount = 0;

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
            public Builder maximumWaitingTime(int maximumWaitingTime)
            {
                _maximumWaitingTime = maximumWaitingTime;
                return this;
            }
            public Builder messageContent(string messageContent)
            {
                _messageContent = messageContent;
                return this;
            }
            public Builder readCount(int readCount)
            {
                _readCount = readCount;
                return this;
            }
            public Builder detectCount(int detectCount)
            {
                _detectCount = detectCount;
                return this;
            }


            public Builder terminal(string strInSn)
            {
                _destSN = strInSn;
                return this;
            }

            /// <summary>
            /// Replaces both the service id and the serial number, so a serial number set earlier
            /// through terminal is overwritten.
            /// </summary>
            public Builder serviceDestination(string strInServiceId, string strInSn)
            {
                _destSN = strInSn;
                _destServiceId = strInServiceId;
                return this;
            }

            /// <summary>
            /// Touches only the service id and keeps any serial number already staged.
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
            /// Shares _destSerialPort with terminalOnUart, so whichever is called last determines
            /// the stored port.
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
            /// Copies the staged values into a fresh instance; calling Build again yields another,
            /// separate object with the values staged at that time.
            /// </summary>
            public NFCTagParam Build()
            {
                return new NFCTagParam
                {
                    exchangeIdentification = _exchangeIdentification,
                    cashierIdentification = _cashierIdentification,
                    runInBackground = _runInBackground,
                    maximumWaitingTime = _maximumWaitingTime,
                    messageContent = _messageContent,
                    readCount = _readCount,
                    detectCount = _detectCount,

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
