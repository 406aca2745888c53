/*
 * Holds the card-acquisition reply from the POI: transaction and merchant identifiers, terminal
 * id, masked PAN and card brand. It derives from BaseRetailerResult rather than
 * BaseFinancialResult, and its setters are internal, so callers can only read it.
 */
using System;

namespace DalnoDex
{
    /// <summary>
    /// 从POI取卡四要素服务的返回值类，由POI响应给Service层
    /// </summary>
    public sealed class CardAcquisitionResult : BaseRetailerResult
    {
        public String TransactionReference { get; internal set; }
        public String MerchantIdentification { get; internal set; }
        public String MerchantIdentificationName { get; internal set; }
        public String PoiIdentificationId { get; internal set; }
        public String MaskedPAN { get; internal set; }
        public String CardBrand { get; internal set; }
        public String TransactionDateTime { get; internal set; }
        public String PoiTransactionIdentification { get; internal set; }
    }
}
