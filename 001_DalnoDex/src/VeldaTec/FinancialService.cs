/*
 * Works as a factory for payment-related exchanges, from payments and refunds to
 * pre-authorisation, reconciliation and reversal. Every method passes its param straight to the
 * matching exchange constructor and returns a new instance. The service holds no state, so its
 * methods can be called in any order.
 */
namespace VeldaTec
{
    public class FinancialService
    {
        public PaymentExchange NewPaymentExchange(PaymentParam param)
        {
            return new PaymentExchange(param);
        }
        public AuthAdjustmentExchange NewAuthAdjustmentExchange(AuthorizationAdjustmentParam param)
        {
            return new AuthAdjustmentExchange(param);
        }
        public BalanceInquiryExchange NewBalanceInquiryExchange(BalanceInquiryParam param)
        {
            return new BalanceInquiryExchange(param);
        }
        /// <summary>
        /// Unlike the other methods, this one takes a CardAcquisitionParam, so the param type does
        /// not follow the exchange's name.
        /// </summary>
        public CardAuthenticationExchange NewCardAuthenticationExchange(CardAcquisitionParam param)
        {
            return new CardAuthenticationExchange(param);
        }
        public RefundExchange NewRefundExchange(RefundParam param)
        {
            return new RefundExchange(param);
        }
        public PreAuthExchange NewPreAuthExchange(PreAuthParam param)
        {
            return new PreAuthExchange(param);
        }
        public PreAuthCompletionExchange NewPreAuthCompletionExchange(PreAuthCompletionParam param)
        {
            return new PreAuthCompletionExchange(param);
        }
        public ReconciliationExchange NewReconciliationExchange(ReconciliationParam param)
        {
            return new ReconciliationExchange(param);
        }
        public ReversalExchange NewReversalExchange(ReversalParam param)
        {
            return new ReversalExchange(param);
        }



    }
}
