/*
 * Holds the settings of one message: destination, format, text, whether a response is required and
 * a minimum display time. They can be set through the properties, the Set methods or the nested
 * Builder. Copy gives an independent instance, which DisplayParam uses so that a message list it
 * holds does not change when the caller later edits its own objects.
 */
namespace DalnoDex
{
    public sealed class ActionMessageParam
    {
        public ActionMessageParam()
        { }

        public ReceiptOutputTarget MessageDestination
        {
            get;
            set;
        }

        public OutputFormatCode Format
        {
            get;
            set;
        }

        public string MessageContent
        {
            get;
            set;
        }

        public bool ResponseRequiredFlag
        {
            get;
            set;
        }

        public long MinimumDisplayTime
        {
            get;
            set;
        }

        public void SetMessageDestination(ReceiptOutputTarget value)
            => MessageDestination = value;

        public void SetFormat(OutputFormatCode value)
            => Format = value;

        public void SetMessageContent(string value)
            => MessageContent = value;

        public void SetResponseRequiredFlag(bool value)
            => ResponseRequiredFlag = value;

        public void SetMinimumDisplayTime(long seconds)
            => MinimumDisplayTime = seconds;

        /// <summary>
        /// Copies all five values member by member; strings are immutable, so the copy shares
        /// nothing that can change under it.
        /// </summary>
        internal ActionMessageParam Copy()
            => new ActionMessageParam
            {
                MessageDestination = MessageDestination,
                Format = Format,
                MessageContent = MessageContent,
                ResponseRequiredFlag = ResponseRequiredFlag,
                MinimumDisplayTime = MinimumDisplayTime
            };

        /// <summary>
        /// Fields not set before Build keep their type defaults: the first enum member, null
        /// content, false and zero. Each Build returns a new object, so one builder can produce
        /// several messages without them sharing state.
        /// </summary>
        public sealed class Builder
        {
            private ReceiptOutputTarget _messageDestination;
            private OutputFormatCode _format;
            private string _messageContent;
            private bool _responseRequiredFlag;
            private long _minimumDisplayTime;

            public Builder MessageDestination(ReceiptOutputTarget value)
            {
                _messageDestination = value;
                return this;
            }

            public Builder Format(OutputFormatCode value)
            {
                _format = value;
                return this;
            }

            public Builder MessageContent(string value)
            {
                _messageContent = value;
                return this;
            }

            public Builder ResponseRequiredFlag(bool value)
            {
                _responseRequiredFlag = value;
                return this;
            }

            public Builder MinimumDisplayTime(long seconds)
            {
                _minimumDisplayTime = seconds;
                return this;
            }

            public ActionMessageParam Build()
                => new ActionMessageParam
                {
                    MessageDestination = _messageDestination,
                    Format = _format,
                    MessageContent = _messageContent,
                    ResponseRequiredFlag = _responseRequiredFlag,
                    MinimumDisplayTime = _minimumDisplayTime
                };
        }
    }
}
