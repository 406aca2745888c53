/*
 * Common response fields of every retailer operation result. Setters are internal, so callers only
 * read them; the exchange classes fill them from the native reply, with Response mapped from its
 * protocol form.
 */
namespace DalnoDex
{
    public abstract class BaseRetailerResult
    {
        public string ExchangeIdentification
        {
            get;
            internal set;
        }

        public string CashierIdentification
        {
            get;
            internal set;
        }

        public string RecipientPartyIdentification
        {
            get;
            internal set;
        }

        public ResponseCode Response
        {
            get;
            internal set;
        }

        public string ResponseReason
        {
            get;
            internal set;
        }

        public string AuthRspnReason
        {
            get;
            internal set;
        }

        public string AdditionalResponseInformation
        {
            get;
            internal set;
        }

        public string IssuerReferenceData
        {
            get;
            internal set;
        }
    }
}
