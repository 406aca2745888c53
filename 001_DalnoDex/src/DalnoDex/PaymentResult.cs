/*
 * Payment outcome: the fields of BaseFinancialResult plus EndFlag and the requested, authorised,
 * cumulative and cashback amounts as strings, all with internal setters.
 */
using System;

namespace DalnoDex
{
    /// <summary>
    /// 负载消费的返回值类
    /// </summary>
    public sealed class PaymentResult : BaseFinancialResult
    {
        /// <summary>
        /// POI是否支持本次Transaction的取消
        /// </summary>
        public Boolean EndFlag { get; internal set; }

        public String RequestedAmount { get; internal set; }

        public String AuthorisedAmount { get; internal set; }

        public String CumulativeAmount { get; internal set; }

        public String Cashback { get; internal set; }
    }
}
