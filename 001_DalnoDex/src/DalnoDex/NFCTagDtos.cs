/*
 * Request and result types for an NFC tag operation: message content, detection count and maximum
 * waiting time, plus the base cashier and background settings. The Builder fills one working
 * instance through BaseRetailerParamBuilder, and Build returns a clone, so later builder calls
 * leave built objects unchanged.
 */
namespace DalnoDex
{
    public sealed class NFCTagParam : BaseRetailerParam
    {
        public string MessageContent { get; set; }

        public long DetectCount { get; set; }

        public long MaximumWaitingTime { get; set; }

        public void SetMessageContent(string value) => MessageContent = value;

        public void SetDetectCount(long value) => DetectCount = value;

        public void SetMaximumWaitingTime(long value) => MaximumWaitingTime = value;

        /// <summary>
        /// Private, yet the nested Builder can call it; the base fields go through CopyTo and the
        /// three own fields are copied here.
        /// </summary>
        private NFCTagParam Clone()
        {
            var copy = new NFCTagParam();
            CopyTo(copy);
            copy.MessageContent = MessageContent;
            copy.DetectCount = DetectCount;
            copy.MaximumWaitingTime = MaximumWaitingTime;
            return copy;
        }

        public sealed class Builder : BaseRetailerParamBuilder<Builder, NFCTagParam>
        {
            public Builder MessageContent(string value)
            {
                Param.SetMessageContent(value);
                return this;
            }

            public Builder DetectCount(long value)
            {
                Param.SetDetectCount(value);
                return this;
            }

            public Builder MaximumWaitingTime(long value)
            {
                Param.SetMaximumWaitingTime(value);
                return this;
            }

            public NFCTagParam Build() => Param.Clone();
        }
    }

    public sealed class NFCTagResult : BaseRetailerResult
    {
        public int DetectCount
        {
            get;
            internal set;
        }
    }
}
