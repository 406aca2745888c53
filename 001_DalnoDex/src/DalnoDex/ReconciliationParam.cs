/*
 * Holds the inputs for a reconciliation: a reconciliation type code, an acquirer identification
 * and a POI reconciliation identification on top of the base financial fields. As in the other
 * params, values can be set through the properties, the Set methods or the nested Builder, and
 * Build returns a copy made by Clone.
 */
using System;
using DalnoDex.Internal;

namespace DalnoDex
{
    public sealed class ReconciliationParam : BaseFinancialParam
    {
        /// <summary>
        /// Left at the enum's default value unless set; nothing here requires a value.
        /// </summary>
        public ReconciliationTypeCode ReconciliationType { get; set; }

        public string AcquirerIdentification { get; set; }

        public string PoiReconciliationIdentification { get; set; }

        /// <summary>
        /// The Set methods only assign, with no checks; null strings are stored as given.
        /// </summary>
        public void SetReconciliationType(ReconciliationTypeCode value)
        {
            this.ReconciliationType = value;
        }

        public void SetAcquirerIdentification(string value)
        {
            this.AcquirerIdentification = value;
        }

        public void SetPoiReconciliationIdentification(string value)
        {
            this.PoiReconciliationIdentification = value;
        }

        /// <summary>
        /// CopyTo brings over the base class's fields, and the three lines after it cover each
        /// field of this class; a new field must be added here too.
        /// </summary>
        private ReconciliationParam Clone()
        {
            var clone = new ReconciliationParam();
            this.CopyTo(clone);
            clone.ReconciliationType = this.ReconciliationType;
            clone.AcquirerIdentification = this.AcquirerIdentification;
            clone.PoiReconciliationIdentification = this.PoiReconciliationIdentification;
            return clone;
        }

        public sealed class Builder : BaseFinancialParamBuilder<ReconciliationParam.Builder, ReconciliationParam>
        {
            public ReconciliationParam.Builder ReconciliationType(ReconciliationTypeCode value)
            {
                this.Param.SetReconciliationType(value);
                return this;
            }

            public ReconciliationParam.Builder AcquirerIdentification(string value)
            {
                this.Param.SetAcquirerIdentification(value);
                return this;
            }

            public ReconciliationParam.Builder PoiReconciliationIdentification(string value)
            {
                this.Param.SetPoiReconciliationIdentification(value);
                return this;
            }

            /// <summary>
            /// Returns a fresh copy each call, so later builder calls leave params already built
            /// unchanged.
            /// </summary>
            public ReconciliationParam Build()
            {
                return this.Param.Clone();
            }
        }
    }
}
