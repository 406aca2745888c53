using System;

namespace DalnoDex
{
    /// <summary>
    /// 从POI取卡四要素服务的调用参数类，由Service层向POI做出
    /// </summary>
    public sealed class CardAcquisitionParam : BaseFinancialParam
    {
        public String TransactionReference { get; set; }
        public String ExpiryDate { get; set; }
        public String Pan { get; set; }
        public String Cvv { get; set; }

        public void SetTransactionReference(String value) { TransactionReference = value; }
        public void SetExpiryDate(String value) { ExpiryDate = value; }
        public void SetPan(String value) { Pan = value; }
        public void SetCvv(String value) { Cvv = value; }

        private CardAcquisitionParam Clone()
        {
            var copy = new CardAcquisitionParam();
            CopyTo(copy);
            copy.TransactionReference = TransactionReference;
            copy.ExpiryDate = ExpiryDate;
            copy.Pan = Pan;
            copy.Cvv = Cvv;

            return copy;
        }

        /// <summary>
        /// Builder builds a CardAcquisitionParam instance, which will be processed by DalnoDex.
        /// </summary>
        public sealed class Builder : BaseFinancialParamBuilder<Builder, CardAcquisitionParam>
        {
            /// <summary>
            /// Sets the value for attribute TransactionReference.
            /// </summary>
            public Builder TransactionReference(string value)
            {
                Param.SetTransactionReference(value);
                return this;
            }

            /// <summary>
            /// Sets the value for attribute ExpiryDate.
            /// </summary>
            public Builder ExpiryDate(string value)
            {
                Param.SetExpiryDate(value);
                return this;
            }

            /// <summary>
            /// Sets the value for attribute Pan.
            /// </summary>
            public Builder Pan(string value)
            {
                Param.SetPan(value);
                return this;
            }

            /// <summary>
            /// Sets the value for attribute Cvv.
            /// </summary>
            public Builder Cvv(string value)
            {
                Param.SetCvv(value);
                return this;
            }

            /// <summary>
            /// Builds the CardAcquisitionParam instance.
            /// </summary>
            public CardAcquisitionParam Build()
            {
                // Build returns a copy of the CardAcquisitionParam to break the reference back to the Builder.
                return Param.Clone();
            }
        }
    }
}
