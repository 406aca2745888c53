/*
 * Holds the parameters for a message status query and the fields its result carries.
 * MessageStatusParam.Builder fills its Param, and Build returns a clone. The document-qualifier
 * list is copied into a private read-only list on every assignment, so a param never shares the
 * caller's list, and a clone never shares its source's. MessageStatusResult exposes values that
 * only code inside this assembly can set.
 */
using System;
using System.Collections.Generic;

namespace DalnoDex
{
    /// <summary>
    /// CS equivalent of the JAVA MsgStatusParam.
    /// </summary>
    public sealed class MessageStatusParam : BaseRetailerParam
    {
        #region Functions

        /// <summary>
        /// Read-only, so this one instance can serve every param without any of them changing it
        /// for the others.
        /// </summary>
        private static readonly IReadOnlyList<ReceiptOutputTarget> EmptyQualifiers =
            Array.AsReadOnly(new ReceiptOutputTarget[0]);

        public sealed class Builder : BaseRetailerParamBuilder<Builder, MessageStatusParam>
        {
            public Builder OrgExchangeIdentification(string value)
            {
                Param.SetOrgExchangeIdentification(value);
                return this;
            }

            public Builder InitiatingPartyIdentification(string value)
            {
                Param.SetInitiatingPartyIdentification(value);
                return this;
            }

            public Builder OrgTransactionReference(string value)
            {
                Param.SetOrgTransactionReference(value);
                return this;
            }

            public Builder ReceiptReprintFlag(bool value)
            {
                Param.SetReceiptReprintFlag(value);
                return this;
            }

            public Builder OrgTransactionType(TransactionType value)
            {
                Param.SetOrgTransactionType(value);
                return this;
            }

            public Builder DocumentQualifier(IEnumerable<ReceiptOutputTarget> values)
            {
                Param.SetDocumentQualifier(values);
                return this;
            }

            /// <summary>
            /// Returns a clone, so later builder calls leave params that were already built
            /// untouched.
            /// </summary>
            public MessageStatusParam Build()
            {
                return Param.Clone();
            }
        }

        public void SetOrgExchangeIdentification(string value)
        {
            OrgExchangeIdentification = value;
        }

        public void SetInitiatingPartyIdentification(string value)
        {
            InitiatingPartyIdentification = value;
        }

        public void SetOrgTransactionReference(string value)
        {
            OrgTransactionReference = value;
        }

        public void SetReceiptReprintFlag(bool value)
        {
            ReceiptReprintFlag = value;
        }

        public void SetOrgTransactionType(TransactionType value)
        {
            OrgTransactionType = value;
        }

        public void SetDocumentQualifier(IEnumerable<ReceiptOutputTarget> values)
        {
            _documentQualifier = CopyDocumentQualifier(values);
        }

        /// <summary>
        /// Snapshots values into a new list. Passing a List with two targets and then adding a
        /// third to it leaves this param at two. Null yields the shared empty list, so
        /// DocumentQualifier is never null.
        /// </summary>
        private static IReadOnlyList<ReceiptOutputTarget> CopyDocumentQualifier(
            IEnumerable<ReceiptOutputTarget> values)
        {
            if (values != null)
            {
                var copy = new List<ReceiptOutputTarget>(values);
                return copy.AsReadOnly();
            }

            return EmptyQualifiers;
        }

        /// <summary>
        /// Scalar fields are copied directly. The qualifiers go through SetDocumentQualifier, so
        /// the clone gets its own list copy rather than this instance's list.
        /// </summary>
        private MessageStatusParam Clone()
        {
            var clone = new MessageStatusParam();
            CopyTo(clone);
            clone.OrgExchangeIdentification = OrgExchangeIdentification;
            clone.InitiatingPartyIdentification = InitiatingPartyIdentification;
            clone.OrgTransactionReference = OrgTransactionReference;
            clone.ReceiptReprintFlag = ReceiptReprintFlag;
            clone.OrgTransactionType = OrgTransactionType;
            clone.SetDocumentQualifier(DocumentQualifier);
            return clone;
        }

        #endregion

        #region Properties

        public string OrgExchangeIdentification { get; set; }

        public string InitiatingPartyIdentification { get; set; }

        public string OrgTransactionReference { get; set; }

        public bool ReceiptReprintFlag { get; set; }

        public TransactionType OrgTransactionType { get; set; }

        /// <summary>
        /// The setter and SetDocumentQualifier both go through CopyDocumentQualifier, so either
        /// route gives the same snapshot and the same null handling.
        /// </summary>
        public IReadOnlyList<ReceiptOutputTarget> DocumentQualifier
        {
            get
            {
                return _documentQualifier;
            }
            set
            {
                _documentQualifier = CopyDocumentQualifier(value);
            }
        }

        #endregion

        #region Fields

        private IReadOnlyList<ReceiptOutputTarget> _documentQualifier = EmptyQualifiers;

        #endregion
    }

    /// <summary>
    /// CS equivalent of the JAVA MsgStatusResult.
    /// </summary>
    public sealed class MessageStatusResult : BaseRetailerResult
    {
        #region Properties

        /// <summary>
        /// The setters are internal, so callers only read these values, and code in this assembly
        /// fills them.
        /// </summary>
        public string OrgExchangeIdentification { get; internal set; }

        public string InitiatingPartyIdentification { get; internal set; }

        public string PaymentResult { get; internal set; }

        public string ReversalResult { get; internal set; }

        public string RefundResult { get; internal set; }

        public string PreAuthResult { get; internal set; }

        #endregion
    }
}
