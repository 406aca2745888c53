/*
 * Holds the settings of a transmission exchange: identification, a destination address, a message
 * to send and two time limits. It also carries the terminal routing fields shared with the other
 * param classes. Instances are read-only from outside. They are produced by chaining Builder
 * setters and calling Build, which copies each staged value into a new object.
 */
using System;

namespace VeldaTec
{
    public class TransmissionParam
    {
        public string exchangeIdentification { get; private set; }
        public string cashierIdentification { get; private set; }
        public bool runInBackground { get; private set; }
        /// <summary>
        /// destinationAddress is separate from the routing fields below, and no builder method sets
        /// one from the other.
        /// </summary>
        public string destinationAddress { get; private set; }
        /// <summary>
        /// Both time limits are long and default to 0 when not set; Build passes them through
        /// without range checks, so negative values are kept.
        /// </summary>
        public long maximumTransmissionTime { get; private set; }
        public string messageToSend { get; private set; }

        public long maximumWaitingTime { get; private set; }

        /// <summary>
        /// Several routing fields can be filled at once, and none of them is required.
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
        /// Each setter stores one value and returns the builder, so repeated calls leave only the
        /// last value.
        /// </summary>
        public class Builder
        {
            /// <summary>
            /// String here is System.String, the same type as the lowercase string used for the
            /// other fields.
            /// </summary>
            private String _exchangeIdentification = null;
            private String _cashierIdentification = null;
            private bool _runInBackground = false;
            private string _destinationAddress = null;
            private long _maximumTransmissionTime = 0;
            private string _messageToSend = null;
            private long _maximumWaitingTime = 0;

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
            public Builder destinationAddress(string destinationAddress)
            {
                _destinationAddress = destinationAddress;
                return this;
            }
            public Builder maximumTransmissionTime(long maximumTransmissionTime)
            {
                _maximumTransmissionTime = maximumTransmissionTime;
                return this;
            }
            public Builder messageToSend(string messageToSend)
            {
                _messageToSend = messageToSend;
                return this;
            }
            /// <summary>
            /// This limit is separate from maximumTransmissionTime; each has its own setter, and
            /// neither is derived from the other.
            /// </summary>
            public Builder maximumWaitingTime(long maximumWaitingTime)
            {
                _maximumWaitingTime = maximumWaitingTime;
                return this;
            }


            public Builder terminal(string strInSn)
            {
                _destSN = strInSn;
                return this;
            }

            /// <summary>
            /// Overwrites both the service id and any serial number staged earlier through
            /// terminal.
            /// </summary>
            public Builder serviceDestination(string strInServiceId, string strInSn)
            {
                _destSN = strInSn;
                _destServiceId = strInServiceId;
                return this;
            }

            /// <summary>
            /// Updates only the service id, so a staged serial number is kept.
            /// </summary>
            public Builder serviceDestination(string strInServiceId)
            {
                _destServiceId = strInServiceId;
                return this;
            }
            /// <summary>
            /// Stores the address and port together as unparsed strings.
            /// </summary>
            public Builder terminalOnLan(string strInIp, string strInPort)
            {
                _destIp = strInIp;
                _destPort = strInPort;
                return this;
            }

            /// <summary>
            /// Writes the same field as terminalOnUart, so the later of the two calls decides the
            /// stored port.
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
            /// Builds a fresh instance from the staged values through the private setters, which
            /// are reachable because Builder is nested. Later builder changes do not reach an
            /// object that is already built.
            /// </summary>
            public TransmissionParam Build()
            {
                return new TransmissionParam
                {
                    exchangeIdentification = _exchangeIdentification,
                    cashierIdentification = _cashierIdentification,
                    runInBackground = _runInBackground,
                    destinationAddress = _destinationAddress,
                    maximumTransmissionTime = _maximumTransmissionTime,
                    messageToSend = _messageToSend,
                    maximumWaitingTime = _maximumWaitingTime,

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
