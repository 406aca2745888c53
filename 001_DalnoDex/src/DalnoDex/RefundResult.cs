/*
 * A refund result that adds no members to BaseFinancialResult.
 */
namespace DalnoDex
{
    public sealed class RefundResult : BaseFinancialResult
    {
    }
}
